// Stands in for the Facebook SDK for Unity (FB, FBResult): an offline sign-in and feed service that answers at once.
using System;
using UnityEngine;

public class FBResult {
	public string UserId;
	public string UserName;
}

public static class FB {
	// The account the stand-in signs in as
	public static string UserId = "1000000001";
	public static string UserName = "Guest Player";
	public static bool IsLoggedIn;

	public static void Init(Action onInitComplete) {
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback) {
		IsLoggedIn = true;
		callback(new FBResult { UserId = UserId, UserName = UserName });
	}

	public static void Feed(string message, Action<FBResult> callback) {
		Debug.Log("FB feed: " + message);
		callback(new FBResult());
	}
}
