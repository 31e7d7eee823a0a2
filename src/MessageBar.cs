using UnityEngine;
using UnityEngine.UI;

// this is the script for updating the text on the messagebar in game screen for all platform
public class MessageBar : MonoBehaviour {
	
	public TextMesh messageBar;
	
	Text categoryText;
	
	void Start () {
		categoryText = gameObject.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the TextMesh text into the UI Text every frame, so the UI mirrors whatever is
		// written to messageBar.
		categoryText.text = messageBar.text;
	}
}
