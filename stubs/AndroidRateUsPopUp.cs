// Stand-in for the Android native "rate us" dialog plugin: the dialog is only printed with Debug.Log,
// and the host's `answer` command gives its answer through AndroidRateUsPopUp.Answer.
using System;
using UnityEngine;

public enum AndroidDialogResult {
	RATED,
	REMIND,
	DECLINED
}

public class AndroidRateUsPopUp {

	private static AndroidRateUsPopUp open;

	public event Action<AndroidDialogResult> OnComplete;

	public static AndroidRateUsPopUp Create(string title, string message, string url) {
		open = new AndroidRateUsPopUp();
		Debug.Log("Rate dialog: " + title + " - " + message + " (" + url + ")");
		return open;
	}

	/// <summary>
	/// Answers the open dialog (the host's `answer` command): raises its OnComplete and closes it.
	/// Returns false when no dialog is open.
	/// </summary>
	public static bool Answer(AndroidDialogResult result) {
		if (open == null) {
			return false;
		}
		AndroidRateUsPopUp dialog = open;
		open = null;
		Debug.Log("Rate dialog answered " + result);
		if (dialog.OnComplete != null) dialog.OnComplete(result);
		return true;
	}
}
