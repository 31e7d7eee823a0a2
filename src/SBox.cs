/*
 * Clicking the box enters solving mode. It clears the solve counter and typed entry, enables
 * Backspace, disables Enter, and enables every letter except those already used. AfterTurn and
 * ResetVariable clear solving.
 */
using UnityEngine;

public class SBox : MonoBehaviour {
	public static bool solving = false;

	void OnMouseDown() {
		ShowAlphabets.solve_counter = 0;
		Solve.solve_enter = string.Empty;
		solving = true;
		MoveBox.currentBox = 1;

		//Enable Backspace
		SetClickable.Enable("Backspace");
		SetClickable.Disable("Enter");
		
		//Enable all Vowel			
		foreach(string V in ShowAlphabets.vowels) { SetClickable.Enable(V); }
			
		//Enable all Consonants			
		foreach(string C in ShowAlphabets.consonants) { SetClickable.Enable(C); }
		
		//Disable Submitted letters
		foreach(string L in ShowAlphabets.used) { SetClickable.Disable(L); }
	}

	public static void ResetVariable() {
		solving = false;
	}
}
