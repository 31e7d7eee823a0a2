/*
 * Toggles global audio between mute and full volume on each click, swapping the button sprite
 * loaded from Resources as Volume/0 or Volume/1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Volume : MonoBehaviour {
	bool volume=true;
	private static string imagePath="Volume/";

	public void Click () {
		if(volume)
		{
			AudioListener.volume=0f;
			GetComponent<Image>().sprite=(Sprite)Resources.Load(imagePath+"0",typeof(Sprite));
			volume=false;
		}
		else
		{
			AudioListener.volume=1f;
			gameObject.GetComponent<Image>().sprite=(Sprite)Resources.Load(imagePath+"1",typeof(Sprite));
			volume=true;
		}
	}
}
