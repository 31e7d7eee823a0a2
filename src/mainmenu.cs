/*
 * Main menu buttons share one Click handler that chooses by the clicked object's name. The static
 * totalPlayers and playermenu are shared with Load and other scenes. Guest login disables its
 * button and shows a spinner. Its callback saves the returned id under AAID and hands off to
 * Load.CheckLoadScene.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	
	public static int totalPlayers = 2;
	public static bool playermenu;
	
	// Use this for initialization
	void Start () {
		playermenu=false;
	}
	
	public static void FBLoadLevel(){
			AI.singlePlayer = true;
			totalPlayers = 2;
			playermenu = true;
			nameselect.numberPlayers = totalPlayers;
			Load.Instance().CheckLoadScene("CheckScene");
	}
	
	public void Click(){
		
		// Choosing by object name lets one script serve several buttons. Renaming a button in the
		// scene stops its case from matching.
		switch(gameObject.name){
			case "PlayAsGuestButton" :
				AI.singlePlayer = true;
				totalPlayers = 2;
				playermenu = true;
				nameselect.numberPlayers = totalPlayers;
				gameObject.GetComponent<UnityEngine.UI.Button>().interactable = false;
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
				Handheld.StartActivityIndicator();
				AACSharp.DrabeRa.Instance.loginAsGuest("com.drabera.theamazingwheel",playAsGuestCallback);
				break;
			case "PassPlay" :
				playermenu = true;
				break;
			case "Increase" :
				// Keeps the player count in the range 2 to 3. For example, 3 loads the sprite
				// "Images/MainMenu/3 Players".
				if(totalPlayers < 3){
					totalPlayers++;
					GameObject.Find("NoOfPlayers").GetComponent<SpriteRenderer>().sprite = Resources.Load("Images/MainMenu/" + totalPlayers.ToString() + " Players", typeof(Sprite)) as Sprite;
				}
				break;
			case "Decrease" :
				if(totalPlayers > 2){
					totalPlayers--;
					GameObject.Find("NoOfPlayers").GetComponent<SpriteRenderer>().sprite = Resources.Load("Images/MainMenu/" + totalPlayers.ToString() + " Players", typeof(Sprite)) as Sprite;
				}
				break;
			case "Exit" :
				Application.Quit();
				break;
		}
	}

	public void PlayAsGuest(){
		AI.singlePlayer = true;
		totalPlayers = 2;
		playermenu = true;
	}

	//	Name Validation Checking:
	bool ValidName(string name) {
			// Requires at least one ASCII letter: "abc1" passes, while "123" and the empty string
			// fail.
			System.Text.RegularExpressions.Regex Pattern = new System.Text.RegularExpressions.Regex("^(?=.*[a-zA-Z]).+$");
			return Pattern.IsMatch(name);
	}

	public static void ResetVariable(){
		totalPlayers = 2;
		playermenu = false;
	}

	/// <summary>
	/// A null result skips saving the id, but the spinner still stops and the scene check still
	/// runs.
	/// </summary>
	public void playAsGuestCallback(AACSharp.AAResult result){
		if(result != null){
			if(AACSharp.DrabeRa.Instance.isGuestLogin()){
				PlayerPrefs.SetString("AAID",result.value["AAid"].ToString());
			}
		}

		Handheld.StopActivityIndicator();
		Load.Instance().CheckLoadScene("CheckScene");
	}
}
