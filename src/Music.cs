/*
 * Keeps one persistent music object across scenes. It silences audio by disabling the main
 * camera's AudioListener while the app is paused.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	private static Music instance = null;

	public static Music Instance {
		get{return instance;}
	}

	// Use this for initialization
	void Awake () {

		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		}
		
		instance = this;
		DontDestroyOnLoad(this.gameObject);
	}

	void OnApplicationPause(bool pause){
		if( pause )
			Camera.main.GetComponent<AudioListener>().enabled = false;
		else
			Camera.main.GetComponent<AudioListener>().enabled = true;
	}
	
}
