/*
 * Clicking this collider sets MoveBox.currentBox to 1 and makes the vowel letters clickable.
 */
using UnityEngine;

public class BuyVowel : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}

	private void OnMouseDown(){
		MoveBox.currentBox = 1;
		foreach(string vowels in ShowAlphabets.vowels){
			SetClickable.Enable(vowels);
		}
		// Runs after the vowels are enabled, so vowels already in ShowAlphabets.used stay
		// disabled.
		foreach(string used in ShowAlphabets.used){
			SetClickable.Disable(used);
		}
	}
}
