/*
 * Persistent singleton that picks the scene after login from PlayerPrefs: the guest id, the chosen
 * avatar and the daily bonus state. It also moves to the game scene through a loading scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Load : MonoBehaviour {

	private static Load loadManager;

	public static Load Instance(){
		return loadManager;
	}

	void Awake(){
		if(loadManager != null && loadManager != this){
			Destroy(this.gameObject);
			return;
		}
		
		loadManager = this;
		DontDestroyOnLoad(this.gameObject);
	}

	private AsyncOperation async;

	/// <summary>
	/// Shows LoadingScene at once and waits one frame so it can render. Then it loads the game
	/// scene asynchronously and ends when that load finishes.
	/// </summary>
	IEnumerator LoadingGameScene(){
		Application.LoadLevel("LoadingScene");
		yield return null;
		async = Application.LoadLevelAsync("wheeloffortune");
		yield return async;
		Debug.Log("Loading complete");
	}

	public void LoadGameScene(){
		// Starting the coroutine by name depends on the string matching LoadingGameScene exactly.
		StartCoroutine("LoadingGameScene");
	}

	/// <summary>
	/// Sets single-player defaults: the AI flag on, two total players, and nameselect given the
	/// same count.
	/// </summary>
	void Start () {
		AI.singlePlayer = true;
		mainmenu.totalPlayers = 2;
		mainmenu.playermenu = true;
		nameselect.numberPlayers = mainmenu.totalPlayers;
		Debug.Log("Single Player " + AI.singlePlayer);
	}

	/// <summary>
	/// If an avatar is stored and the bonus flag is 1, the scene is CategoryScene with the stored
	/// avatar and name. With no avatar it is AvatarScene. Otherwise PlayMenu is loaded. PlayAsGuest
	/// first sends players with no stored AAID to mainmenu, and an unknown action loads nothing.
	/// </summary>
	public void CheckLoadScene(string action){
		switch(action){
			case "FBLogin":
				if(CheckIfDailyBonusSpinned() == 1 && !CheckIfHasAvatar().Equals(string.Empty)){
					AvatarNavigation.selectedAvatar = CheckIfHasAvatar();
					nameselect.player1_name = PlayerPrefs.GetString("name");
					Application.LoadLevel("CategoryScene");
				}else if(CheckIfHasAvatar().Equals(string.Empty)){
					Application.LoadLevel("AvatarScene");
				}else if(CheckIfDailyBonusSpinned() == 0 || CheckIfDailyBonusSpinned() == -1){
					Application.LoadLevel("PlayMenu");
				}
				break;
			case "PlayAsGuest":
				string guestID = PlayerPrefs.GetString("AAID",string.Empty);
				if(guestID.Equals(string.Empty)){
					Application.LoadLevel("mainmenu");
				}else{
					if(CheckIfDailyBonusSpinned() == 1 && !CheckIfHasAvatar().Equals(string.Empty)){
						AvatarNavigation.selectedAvatar = CheckIfHasAvatar();
						nameselect.player1_name = PlayerPrefs.GetString("name");
						Application.LoadLevel("CategoryScene");
					}else if(CheckIfHasAvatar().Equals(string.Empty)){
						Application.LoadLevel("AvatarScene");
					}else if(CheckIfDailyBonusSpinned() == 0 || CheckIfDailyBonusSpinned() == -1){
						Application.LoadLevel("PlayMenu");
					}
				}
				break;
			case "CheckScene":
					if(CheckIfDailyBonusSpinned() == 1 && !CheckIfHasAvatar().Equals(string.Empty)){
						AvatarNavigation.selectedAvatar = CheckIfHasAvatar();
						nameselect.player1_name = PlayerPrefs.GetString("name");
						Application.LoadLevel("CategoryScene");
					}else if(CheckIfHasAvatar().Equals(string.Empty)){
						Application.LoadLevel("AvatarScene");
					}else if(CheckIfDailyBonusSpinned() == 0 || CheckIfDailyBonusSpinned() == -1){
						Application.LoadLevel("PlayMenu");
					}
				break;
		}
	}

	/// <summary>
	/// Refreshes DailyBonusSpinned, then returns it. A missing sysTime or flag resets it to 0.
	/// Otherwise one full elapsed day resets it: 30 hours since sysTime gives Days 1 and a reset,
	/// while 20 hours gives Days 0 and keeps the stored value. CheckLoadScene may call this up to
	/// three times.
	/// </summary>
	private int CheckIfDailyBonusSpinned(){
		Debug.Log("Daily Bonus Spinned " +  PlayerPrefs.GetInt("DailyBonusSpinned",-1));
		if(string.Equals(PlayerPrefs.GetString("sysTime",string.Empty),string.Empty) || PlayerPrefs.GetInt("DailyBonusSpinned",-1) == -1)
			PlayerPrefs.SetInt("DailyBonusSpinned",0);
		else{
			// Convert.ToDateTime parses using the current culture and throws FormatException on a
			// string it cannot parse.
			DateTime startDate = Convert.ToDateTime(PlayerPrefs.GetString("sysTime"));
			TimeSpan difference = DateTime.Now.Subtract(startDate);
			Debug.Log("Different " + difference.Days);
			if(difference.Days > 0)
				{
					Debug.Log("Gain Spin");
				PlayerPrefs.SetInt("DailyBonusSpinned",0);
				}
		}
		
		return PlayerPrefs.GetInt("DailyBonusSpinned", -1);
	}

	private string CheckIfHasAvatar(){
			return PlayerPrefs.GetString("playerAvatar",string.Empty);
	}

	public void LoadAvatarScene(){
		Application.LoadLevel("AvatarScene");
	}
}
