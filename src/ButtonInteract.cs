/*
 * Sets this object's Button to interactable half a second after the component starts; Invoke finds
 * the method by its name string.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonInteract : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("SetButtonInteract", 0.5f);
	}

	void SetButtonInteract () {
		GetComponent<Button>().interactable = true;
	}
}
