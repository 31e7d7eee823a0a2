/*
 * Maps the static category name to one of five wheel tiers. Each tier swaps in matching sprites
 * for the four wheel renderers, sets the static win, lose and jackpot scores, and records a tier
 * number. Categories are matched in groups of three; a name outside every group leaves sprites,
 * scores and the index unchanged.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class Category : MonoBehaviour {
	public static int winScore;
	public static int loseScore;
	public static int jackpotScore;

	public SpriteRenderer mainWheel;
	public SpriteRenderer wheelAnchor;
	public SpriteRenderer wheelPointerBar;
	public SpriteRenderer wheelPointer;

	/// <summary>
	/// Each list is indexed 0 to 4 by tier, so all four lists need at least five sprites in
	/// matching order.
	/// </summary>
	public List<Sprite> wheelList = new List<Sprite>();
	public List<Sprite> wheelAnchorList = new List<Sprite>();
	public List<Sprite> wheelPointerBarList = new List<Sprite>();
	public List<Sprite> wheelPointerList = new List<Sprite>();
	
	/// <summary>
	/// Must be set before Categorize is called; matching is exact and case-sensitive.
	/// </summary>
	public static string category = String.Empty;
	/// <summary>
	/// The tier number is one more than the sprite index used, and it stays 0 until a category
	/// matches.
	/// </summary>
	private int _categoryIndex = 0;
	
	public void Categorize(){
		if(category.Equals("Animal") || category.Equals("Fruit") || category.Equals("Stationery")){
			mainWheel.sprite = wheelList[0];
			wheelAnchor.sprite = wheelAnchorList[0];
			wheelPointerBar.sprite = wheelPointerBarList[0];
			wheelPointer.sprite = wheelPointerList[0];
			winScore = 5000;
			loseScore = 1000;
			jackpotScore = 5000;

			_categoryIndex = 1;
			return;
		}

		// For example, "Plant" uses sprite index 1, scores of 15000, 3000 and 10000, and
		// CategoryIndex 2.
		if(category.Equals("Occupation") || category.Equals("Country") || category.Equals("Plant")){
			mainWheel.sprite = wheelList[1];
			wheelAnchor.sprite = wheelAnchorList[1];
			wheelPointerBar.sprite = wheelPointerBarList[1];
			wheelPointer.sprite = wheelPointerList[1];
			winScore = 15000;
			loseScore = 3000;
			jackpotScore = 10000;

			_categoryIndex = 2;
			return;
		}

		if(category.Equals("Person") || category.Equals("Brand") || category.Equals("Household")){
			mainWheel.sprite = wheelList[2];
			wheelAnchor.sprite = wheelAnchorList[2];
			wheelPointerBar.sprite = wheelPointerBarList[2];
			wheelPointer.sprite = wheelPointerList[2];
			winScore = 25000;
			loseScore = 5000;
			jackpotScore = 15000;

			_categoryIndex = 3;
			return;
		}

		if(category.Equals("Phrase") || category.Equals("Movie") || category.Equals("Song")){
			mainWheel.sprite = wheelList[3];
			wheelAnchor.sprite = wheelAnchorList[3];
			wheelPointerBar.sprite = wheelPointerBarList[3];
			wheelPointer.sprite = wheelPointerList[3];
			winScore = 50000;
			loseScore = 10000;
			jackpotScore = 20000;

			_categoryIndex = 4;
			return;
		}

		if(category.Equals("Event") || category.Equals("WebOfWords") || category.Equals("Landmark")){
			mainWheel.sprite = wheelList[4];
			wheelAnchor.sprite = wheelAnchorList[4];
			wheelPointerBar.sprite = wheelPointerBarList[4];
			wheelPointer.sprite = wheelPointerList[4];
			winScore = 100000;
			loseScore = 30000;
			jackpotScore = 25000;

			_categoryIndex = 5;
			return;
		}
	}

	public int CategoryIndex{
		get{ 
			return _categoryIndex;
		} 
	}


}
