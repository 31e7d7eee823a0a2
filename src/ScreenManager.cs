/*
 * Adjusts scene layout to the screen's height-to-width ratio. Start applies only the Android
 * adjustment, and only in CategoryScene.
 */
using UnityEngine;

/// <summary>
/// Screen manager.
/// All about screen size
/// </summary>
public class ScreenManager : MonoBehaviour {
	public Transform optionPanel;
	public Transform wheel;
	public Transform dailyBonusPanel;
	public GameObject pointer;
	public GameObject dailyBonusPointer;
	public float ratio;
	public Transform winLoseIndication;

	// Use this for initialization
	void Start () {
		Debug.Log("Android Platform");
		if (Application.loadedLevelName.Equals("CategoryScene")) {
			AndroidAdjustSize();
		}
	}

	private void IOSAdjustSize() {
		float w = Screen.width;
		float h = Screen.height;
		
		// Ratio is height over width, so 0.75 or more covers screens no wider than 4:3; for
		// example, 768 / 1024 = 0.75.
		ratio = h / w;
		Debug.Log("Screen ratio: " + Screen.height + " " + Screen.width + " " + ratio.ToString());
		
		if (ratio >= 0.75) {
			Debug.Log("16:9");
			Vector3 temp;
			
			// amplify the option panel everytime it loads
			temp = optionPanel.localScale;
			temp.x = 0.54f;
			temp.y = 0.54f;
			optionPanel.localScale = temp;
			
			// The wheel and daily bonus objects are optional. Each hinge anchor is set to fixed
			// coordinates only when its object is rescaled.
			if (wheel != null) {
				temp = wheel.localScale;
				temp.x = 0.95f;
				temp.y = 0.95f;
				wheel.localScale = temp;
				
				pointer.GetComponent<HingeJoint2D>().connectedAnchor = new Vector2(-5.56675f, 2.77685f);
			}
			
			if (dailyBonusPanel != null) {
				temp = dailyBonusPanel.localScale;
				temp.x = 0.92f;
				temp.y = 0.92f;
				dailyBonusPanel.localScale = temp;
				
				dailyBonusPointer.GetComponent<HingeJoint2D>().connectedAnchor = new Vector2(3.332925f, 3.486203f);
			}
		}
	}

	private void AndroidAdjustSize() {
		float w = Screen.width;
		float h = Screen.height;

		ratio = h / w;
		Debug.Log("Screen ratio: " + Screen.height + " " + Screen.width + " " + ratio.ToString());
		
		// 1080 / 1920 = 0.5625, so 16:9 landscape screens get the indicator moved up 12 units.
		if (ratio < 0.6) {
			winLoseIndication.position = new Vector3(winLoseIndication.position.x, winLoseIndication.position.y + 12f, winLoseIndication.position.z);
		} 
	}
}
