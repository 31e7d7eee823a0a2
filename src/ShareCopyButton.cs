using UnityEngine;
using UnityEngine.UI;

public class ShareCopyButton : MonoBehaviour {
	public Text txt;
	public InputField txtInput;

	void OnEnable() {
		txtInput.text = string.Empty;
	}

	/// <summary>
	/// copy the text to input text field to save the changes
	/// </summary>
	public void copyText() {
		txtInput.text = txt.text;

		// Both methods write to FbSetup's winningString, so copying and editing share one stored
		// text.
		FbSetup.Instance().winningString = txt.text;
	}

	/// <summary>
	/// Completes the edit - set the input text to string in FbSetup
	/// </summary>
	public void completeEdit() {
		FbSetup.Instance().winningString = txtInput.text;
	}
}
