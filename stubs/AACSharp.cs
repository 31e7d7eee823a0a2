// Stand-in for the AACSharp account SDK (guest sign-in): makes a guest id locally and calls back at
// once, printing what it does with Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace AACSharp {

	public class AAResult {
		public Dictionary<string, object> value = new Dictionary<string, object>();
	}

	public class DrabeRa {

		private static DrabeRa instance = new DrabeRa();
		private bool guest;

		public static DrabeRa Instance {
			get { return instance; }
		}

		public void loginAsGuest(string appId, Action<AAResult> callback) {
			AAResult result = new AAResult();
			result.value["AAid"] = Guid.NewGuid().ToString();
			guest = true;
			Debug.Log("Sign-in: guest " + result.value["AAid"] + " for " + appId);
			callback(result);
		}

		public bool isGuestLogin() {
			return guest;
		}
	}
}
