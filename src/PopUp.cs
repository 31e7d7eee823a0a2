using UnityEngine;
using System.Collections;

/// <summary>
/// Grows the object on start and, once told the animation is complete, shrinks it and then
/// deactivates it.
/// </summary>
public class PopUp : MonoBehaviour {

	public Vector3 scaleTo;
	public float scaleToTime;
	public Vector3 scaleBack;
	public float scaleBackTime;
	public float scaleBackTimeDelay;

	void Start () {
		iTween.ScaleTo(gameObject, scaleTo, scaleToTime);
	}

	/// <summary>
	/// Scales back to the original size.
	/// </summary>
	/// <param name="state">stage during the animation</param>
	public void ScaleBackToOri(string state) {
		switch (state) {
			case ("progress"):
				break;
				
			case ("complete"):
				Hashtable ht = iTween.Hash("scale", scaleBack,
					"time", scaleBackTime,
					"delay", scaleBackTimeDelay,
					"oncomplete", "DisablePopUp"); // call DisablePopUp when the scaling completes
				iTween.ScaleTo(gameObject, ht);
				break;

			default:
				break;
		}
	}

	// this method will be called by iTween when the scaling completes
	private void DisablePopUp() {
		gameObject.SetActive(false);
	}
}
