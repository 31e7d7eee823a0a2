using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Registers for GameThrive push notifications with separate app ids for the English and Malay
/// builds.
/// </summary>
public class PushNot : MonoBehaviour {
	private static string extraMessage;
	
	// Use this for initialization
	void Start () {
		extraMessage = null;

		if (Global._EN) {
			GameThrive.Init("YOUR_GAMETHRIVE_APP_ID_EN", "YOUR_GOOGLE_PROJECT_NUMBER_EN", HandleNotification);		
		}else {
			GameThrive.Init("YOUR_GAMETHRIVE_APP_ID_MY", "YOUR_GOOGLE_PROJECT_NUMBER_MY", HandleNotification);		
		}
	}

	/// <summary>
	/// Handles a received push notification
	/// </summary>
	/// <param name="message"></param>
	/// <param name="additionalData"></param>
	/// <param name="isActive"></param>
	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive) {
	}
}
