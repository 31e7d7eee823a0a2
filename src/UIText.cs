/*
 * Fills a UI Text on start according to action: "name" shows the current player's name with the
 * lose score, and "ans" shows the original answer from the linked CreateTiles. Any other value
 * leaves the text as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIText : MonoBehaviour {

	public string action=string.Empty;

	// Use this for initialization
	void Start () {
		switch(action)
		{
		case "name":
			if(Global._EN)
			{
				// The score is formatted with group separators, e.g. 5000 shows as 5,000.
				GetComponent<Text>().text=Player.allPlayersName[Player.currentPlayer].text.ToUpper()+" SOLVE THE QUESTION. YOU LOST "+Category.loseScore.ToString("n0");
			}
			else
			{
				GetComponent<Text>().text=Player.allPlayersName[Player.currentPlayer].text.ToUpper()+" TELAH LENGKAPKAN KUIZ INI. ANDA TELAH HILANG "+Category.loseScore.ToString("n0");
			}
			break;
		case "ans":
			if(Global._EN)
			{
				GetComponent<Text>().text="Answer: "+createTiles.OriWordToSolve;
			}
			else
			{
				GetComponent<Text>().text="Jawapan: "+createTiles.OriWordToSolve;
			}
			break;
		}
	}

	public CreateTiles createTiles;
}
