/*
 * Holds the shared language flag: true for English, false for Malay.
 */
using UnityEngine;

public class Global {

	public static bool _EN;
}
