/*
 * Shows the saved gold with group separators in a UI Text, at start and whenever RefreshScore is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	void Start () {
		GetComponent<Text>().text = PlayerPrefs.GetFloat("gold").ToString("n0");
	}

	public void RefreshScore() {
		GetComponent<Text>().text = PlayerPrefs.GetFloat("gold").ToString("n0");
	}
}
