// Stand-in for the Google Analytics V3 plugin: records screen hits by printing them with Debug.Log.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour {

	public static GoogleAnalyticsV3 instance;

	void Awake() {
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	public void LogScreen(string title) {
		Debug.Log("Analytics: screen hit " + title);
	}
}
