/*
 * Plays the audio source on this GameObject whenever PlaySound is called, for example from a
 * button event.
 */
using UnityEngine;

public class ButtonAudio : MonoBehaviour {
	
	public void PlaySound () {
		audio.Play ();
	}
}
