/*
 * Checks the letters typed into the solve boxes against the puzzle answer when the solve button is
 * clicked. A match announces the current player as winner, adds the win score (plus the jackpot
 * score when set) to their shown total and locks the controls. A miss passes the turn to the next
 * player, restarts the timer and blanks the typed boxes. Either way the block cursor shared with
 * ShowAlphabets and the bonus shield are reset.
 */
using UnityEngine;

public class Solve : MonoBehaviour {
	
	/// <summary>
	/// Built up letter by letter by ShowAlphabets.SolveEntry and uppercased before comparison on
	/// click.
	/// </summary>
	public static string solve_enter=string.Empty;
	private static TextMesh message;
	// Use this for initialization
	void Start () {
		message = GameObject.Find("Message").GetComponent<TextMesh>();
	}
	
	void OnMouseDown() {		
		SolveIt(solve_enter.ToUpper());
	}
	
	public static void SolveIt(string solvedvalue) {
		Timer.Instance().ResetImage();
		MoveBox.currentBox=0;
		Debug.Log("SolvedAns"+solvedvalue);
		Debug.Log("WordToSolve"+CreateTiles.word_to_solve);
		if(solvedvalue.ToUpper()==CreateTiles.word_to_solve) {
			Timer.timerEnabled=false;
			if(Global._EN){
				message.text = Player.allPlayersName[Player.currentPlayer].text + " wins!";
			}
			else{
				message.text = Player.allPlayersName[Player.currentPlayer].text + " menang!";
			}
			
			SetClickable.Disable("Spin");
			SetClickable.Disable("BuyVowel");
			int score;
			// The total is parsed from the shown text with thousands separators allowed, e.g.
			// "1,200" becomes 1200, then written back in the same format.
			if(GameManager.Instance().jackpot)
				score = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) + Category.winScore + Category.jackpotScore;
			else
				score = int.Parse(Player.allPlayersScore[Player.currentPlayer].text,System.Globalization.NumberStyles.AllowThousands) + Category.winScore;
			Player.allPlayersScore[Player.currentPlayer].text=score.ToString("n0");
			
			if(Player.currentPlayer==0)
				GameManager.Instance().SetWin();
			else
				GameManager.Instance().SetLose();
			if(Player.currentPlayer==0) {
				// Only the first player's total is stored in player preferences.
				PlayerPrefs.SetFloat("gold",score);
				
				if(GameManager.Instance().bonusShield)
					Inventory.Instance().AddShield(1);
				Debug.Log("IS this Player "+Player.currentPlayer);
			}
			foreach(string v in ShowAlphabets.vowels) {
				SetClickable.Disable(v);
			}
			SetClickable.Disable("Solve");			
		}
		else {
		//Lose Scenario
			Timer.timeLeft=Timer.timeGiven;
			Timer.timerEnabled = true;
			Player.currentPlayer++;
			// Wraps to player 0 after the last one, e.g. with 3 players index 2 moves to 0.
			if(Player.currentPlayer>(Player.noOfPlayers-1))
				Player.currentPlayer=0;
			
			if(Global._EN){
				message.text = Player.allPlayersName[Player.currentPlayer].text + "'s turn";
				ShowAlphabets.normalMessageText.text = "Incorrect answer";
			}
			else{
				message.text = "Giliran " + Player.allPlayersName[Player.currentPlayer].text;
				ShowAlphabets.normalMessageText.text = "Jawapan tidak tepat";
			}
			CategoriesText.SwitchText(true);
			
			//AI
			if(AI.singlePlayer) {
				AI.NextTurn();
			}
			
			GameObject enter = GameObject.Find("Enter");
			enter.audio.Play();
			
			foreach(string v in ShowAlphabets.vowels) {
				SetClickable.Disable(v);
			}
			foreach(string c in ShowAlphabets.consonants) {
				SetClickable.Disable(c);
			}
			// Clears the typed boxes, up to solve_counter.
			for(int i=0;i<ShowAlphabets.solve_counter;i++)
			{
				CreateTiles.spawnedText[i].GetComponent<TextMesh>().text=string.Empty;
			}
		}
		// Restarts the block cursor used by ShowAlphabets.SolveEntry so the next entry begins at
		// the first block.
		ShowAlphabets.i=0;
		GameManager.Instance().bonusShield=false;
	}
	
	public static void ResetVariable(){
		solve_enter=string.Empty;
	}
}
