// Stand-in for the GameThrive push notification SDK: records the registration by printing it with
// Debug.Log; no notification ever arrives.
using System.Collections.Generic;
using UnityEngine;

public static class GameThrive {

	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler) {
		Debug.Log("Push: registered app " + appId + " with project " + googleProjectNumber);
	}
}
