/*
 * Copies a TextMesh's text into this object's UI Text every frame. While the switch is on, it
 * shows normalMessage instead, and after just over 2.5 seconds it switches back by itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class CategoriesText : MonoBehaviour {
	
	public TextMesh categoryMessage;
	public Text normalMessage;
	private Text categoryText;
	/// <summary>
	/// Static, so SwitchText affects every instance, while each instance keeps its own timer.
	/// </summary>
	private static bool switchToMessage = false;
	private float timer;
	
	// Use this for initialization
	void Start () {
		categoryText = this.gameObject.GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (switchToMessage == false) {
			categoryText.text = categoryMessage.text;
		} else {
			timer +=Time.deltaTime;
			categoryText.text = normalMessage.text;
			if(timer > 2.5f ){
				timer = 0f;
				SwitchText(false);
			}
		}
	}
	
	public static void SwitchText(bool b){
		switchToMessage = b;
	}

	public void ResetVariable(){
		switchToMessage = false;
	}
}
