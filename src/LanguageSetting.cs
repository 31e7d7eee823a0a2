/*
 * On start, switches a UI Text between its scene-authored English string and the inspector's
 * Malay_1, and moves it to the anchored position set for that language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSetting : MonoBehaviour {

	string English;
	public string Malay_1;
	public string Malay_2;

	RectTransform objectTransform;

	public float malay_posX;
	public float malay_posY;
	public float eng_posX;
	public float eng_posY;

	Text text;

	void Start()
	{
		text=GetComponent<Text>();

		objectTransform = gameObject.GetComponent<RectTransform>();
		// The English position is read from the current layout, so inspector values for eng_posX
		// and eng_posY are overwritten here.
		eng_posX = objectTransform.anchoredPosition.x;
		eng_posY = objectTransform.anchoredPosition.y;
		
		English = text.text;
		if(Global._EN)
		{
			text.text=English;
			
			//Use this for ugui positioning
			objectTransform.anchoredPosition = new Vector2(eng_posX,eng_posY);
		}
		else
		{
			// Turns literal <br> tags into newlines, so "A<br>B" shows on two lines.
			Malay_1=Malay_1.Replace("<br>","\n");
			text.text=Malay_1;
			objectTransform.anchoredPosition = new Vector2(malay_posX,malay_posY);
			
			// This label appends the amount, e.g. Malay_1 + " $" + Category.winScore.
			if(gameObject.name=="WinScoreText")
				text.text = Malay_1+" $"+Category.winScore;
		}
	}
}
