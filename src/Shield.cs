/*
 * Shows the stored shield count, default 0, in a TextMesh when the object is tagged score and
 * otherwise in a UI Text. It refreshes at start and on each Inventory.OnRefreshed while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Shield : MonoBehaviour {
	
	void Start () {
		RefreshShieldCount();
	}

	void OnEnable() {
		Inventory.OnRefreshed += RefreshShieldCount;
	}

	void OnDisable() {
		Inventory.OnRefreshed -= RefreshShieldCount;
	}

	private void RefreshShieldCount() {
		if (gameObject.tag == "score") {
			GetComponent<TextMesh>().text = PlayerPrefs.GetInt("shield", 0).ToString();
		} else {
			GetComponent<Text>().text = PlayerPrefs.GetInt("shield", 0).ToString();
		}
	}
}
