/*
 * Toggles whether a named object takes clicks by enabling or disabling its 2D collider and tinting
 * it white or translucent grey. GameObject.Find only finds active objects.
 */
using UnityEngine;

public class SetClickable : MonoBehaviour {
	public static Color disabled_color = new Color(0.4f,0.4f,0.4f,0.5f);

	public static void Enable(string ObjectName) {
		GameObject obj = GameObject.Find(ObjectName);
		obj.collider2D.enabled = true;
		obj.GetComponent<SpriteRenderer>().color = Color.white;
	}
	
	public static void Disable(string ObjectName) {
		GameObject obj = GameObject.Find(ObjectName);
		obj.collider2D.enabled = false;
		obj.GetComponent<SpriteRenderer>().color = disabled_color;
	}
}
