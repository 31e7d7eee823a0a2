using UnityEngine;

/// <summary>
/// On "Main Wheel": stops a slowing spin dead so the pointer rests on one segment, and holds the
/// wheel still while it waits at its starting point.
/// </summary>
public class FreezeWheel : MonoBehaviour {

	// Degrees per second under which a spinning wheel is stopped
	const float stopSpeed = 30f;

	private bool freezeWheel;
	private bool freezeAtStartingPoint;
	private Rigidbody2D body;

	void Start () {
		body = GetComponent<Rigidbody2D>();
	}

	void Update () {
		if(freezeAtStartingPoint || (freezeWheel && body.angularVelocity < stopSpeed))
			body.angularVelocity = 0;
	}

	public void SetFreezeWheel(bool b) {
		freezeWheel = b;
	}

	public void SetFreezeAtStartingPoint(bool b) {
		freezeAtStartingPoint = b;
	}
}
