/*
 * Handles the Escape key and scene-change buttons. Escape on the main menu opens a rate-us dialog,
 * on three menu scenes it returns to the main menu, and in the game scene it goes back to the
 * category scene. Leaving the game scene through GoToScene, or moving on with NextQuestion, first
 * clears the static state of the game classes and restores time scale to 1.
 */
using UnityEngine;

public class Back : MonoBehaviour{
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(Application.loadedLevelName.Equals("mainmenu")){
				Quit ();
			}else if ((Application.loadedLevelName.Equals("PlayMenu") ||
				Application.loadedLevelName.Equals("AvatarScene") ||
				Application.loadedLevelName.Equals("CategoryScene"))) {
				Application.LoadLevel("mainmenu");
			}else if (Application.loadedLevelName.Equals("wheeloffortune")){
				GoToScene("CategoryScene");
			}
		}
	}
	
	public void GoToScene(string sceneName){
		if (Application.loadedLevelName.Equals("mainmenu")) {
			Quit();
		}else if(Application.loadedLevelName.Equals("wheeloffortune")){
			// If an object named BuyShieldDialog exists, GameManager's Bankgrupt runs before the
			// state is reset.
			if(GameObject.Find("BuyShieldDialog")){
				GameManager.Instance().Bankgrupt("ExitBeforeProcessBankgrupt");
			}
			Reset();
			// Time scale is restored to 1 in case the game was left paused with it set to 0.
			Time.timeScale = 1;
			GameManager.Instance().DisplayAds();
			Application.LoadLevel(sceneName);
		}else {
			Application.LoadLevel(sceneName);
		}
	}
	
	public void GoToHomeFromMenu(){
		Application.LoadLevel("mainmenu");
	}

	public void GoToAvatarFromCategory(){
		Application.LoadLevel("AvatarScene");
	}
	
	public void Quit(){
		RateDialogPopUp();
	}
	
	private void RateDialogPopUp(){
		AndroidRateUsPopUp dialog = AndroidRateUsPopUp.Create("Rate Us", "If you enjoy this game, please take a moment to rate it. Thank you!", "market://details?id=com.drabera.rodaimpian");
		dialog.OnComplete += OnRatePopUpClose;
	}
	
	/// <summary>
	/// Only REMIND and DECLINED quit the application; RATED just logs and leaves the app running.
	/// </summary>
	private void OnRatePopUpClose(AndroidDialogResult result){
		switch(result){
		case AndroidDialogResult.RATED:
			Debug.Log ("RATED button pressed");
			break;
		case AndroidDialogResult.REMIND:
			Debug.Log ("REMIND button pressed");
			Application.Quit ();
			break;
		case AndroidDialogResult.DECLINED:
			Debug.Log ("DECLINED button pressed");
			Application.Quit ();
			break;
		}
	}
	
	public void NextQuestion(){
		Reset ();
		Time.timeScale = 1;
		GameManager.Instance ().DisplayAds ();
		Load.Instance().LoadGameScene ();
	}
	
	/// <summary>
	/// Static game state survives scene loads, so each listed class's ResetVariable clears it
	/// before a new round or a scene change.
	/// </summary>
	public static void Reset(){
		CreateTiles.ResetVariable();
		AI.ResetVariable();
		mainmenu.ResetVariable();
		Solve.ResetVariable();
		MoveBox.ResetVariable();
		Pointer.ResetVariable();
		SBox.ResetVariable();
		Backspace.ResetVariable();
		Player.ResetVariable();
		ShowAlphabets.ResetVariable ();
		GameUI.ResetVariable ();
	}
}
