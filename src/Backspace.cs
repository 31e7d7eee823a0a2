/*
 * Clicking this collider removes the last filled letter tile of the player's solve attempt and
 * trims Solve.solve_enter to match. It then moves ShowAlphabets' position back to just after the
 * last remaining filled tile.
 */
using UnityEngine;

public class Backspace : MonoBehaviour {
	static string collectString = null;
	int charCounter;
	public static int removeLetterCount;

	void OnMouseDown () {
		SetClickable.Disable("Enter");
		if(ShowAlphabets.solve_counter>0){
			for(int i=CreateTiles.spawnedText.Count-1; i>=0; i--){
				if(!CreateTiles.spawnedText[i].GetComponent<TextMesh>().text.Equals(string.Empty)){
					charCounter = i;
					break;
				}
			}

			CreateTiles.spawnedText[charCounter].GetComponent<TextMesh>().text = string.Empty;
			
			// When every tile is filled and removeLetterCount is above zero, that many extra
			// characters are trimmed along with the removed letter, and the count is cleared.
			if(removeLetterCount > 0 && ShowAlphabets.solve_counter == CreateTiles.spawnedText.Count){
				Debug.Log ("Run this");
				Solve.solve_enter = Solve.solve_enter.Substring(0,Solve.solve_enter.Length-1-removeLetterCount);
				removeLetterCount = 0;
			}else{
			Solve.solve_enter = Solve.solve_enter.Substring(0,Solve.solve_enter.Length-1);
			}
			if(charCounter >= 0){
				charCounter--;
			}

			Debug.Log("Solve Before " + Solve.solve_enter);

			if(charCounter > -1){
				// Each empty tile before the removed one drops one more character from
				// solve_enter. For example, with tiles A, B, empty, C: C is cleared, the empty
				// tile trims one more character, B stops the loop, and solve_counter becomes 2.
				while(CreateTiles.spawnedText[charCounter].GetComponent<TextMesh>().text.Equals(string.Empty)){
					Solve.solve_enter = Solve.solve_enter.Substring(0,Solve.solve_enter.Length-1);
					charCounter--;
					if(charCounter == -1)
						break;
				}
			}

			ShowAlphabets.solve_counter = charCounter+1;
			ShowAlphabets.i = charCounter+1;
			Debug.Log ("SolveCounter " + ShowAlphabets.solve_counter);
			for(int i=0; i<CreateTiles.spawnedText.Count; i++){
				Debug.Log ("Spawn Text " + CreateTiles.spawnedText[i].GetComponent<TextMesh>().text);
			}
		}
		Debug.Log ("Solve Enter "+Solve.solve_enter);
	}

	public static void ResetVariable(){
		collectString = string.Empty;
	}
}
