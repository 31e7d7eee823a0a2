// Stand-in for the iTween tweening library: a replacement that does the real work for the calls the
// scripts make (Hash, ScaleTo, ValueTo, RotateBy, RotateTo). Each call adds an iTween component to the
// object; its Update moves the value over the frames by Time.deltaTime, lands on the exact end value
// and then sends the callbacks by SendMessage and removes itself.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	private enum Kind { Scale, Value, RotateBy, RotateTo }

	private Kind kind;
	private Hashtable args;
	private float time;
	private float delay;
	private float elapsed;
	private bool begun;
	private Vector3 fromVector;
	private Vector3 toVector;
	private float fromValue;
	private float toValue;

	/// <summary>
	/// Makes a Hashtable of key, value pairs whose keys are read without regard to case.
	/// </summary>
	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable(StringComparer.OrdinalIgnoreCase);
		for (int i = 0; i + 1 < args.Length; i += 2) {
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		ScaleTo(target, Hash("scale", scale, "time", time));
	}

	public static void ScaleTo(GameObject target, Hashtable args) {
		Launch(target, Kind.Scale, args);
	}

	public static void ValueTo(GameObject target, Hashtable args) {
		Launch(target, Kind.Value, args);
	}

	public static void RotateBy(GameObject target, Hashtable args) {
		Launch(target, Kind.RotateBy, args);
	}

	public static void RotateTo(GameObject target, Hashtable args) {
		Launch(target, Kind.RotateTo, args);
	}

	private static void Launch(GameObject target, Kind kind, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
		tween.time = tween.Number("time", 1f);
		tween.delay = tween.Number("delay", 0f);
	}

	private float Number(string key, float otherwise) {
		return args.Contains(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	// The start values are read when the delay is over, so tweens that follow one another chain.
	private void Begin() {
		switch (kind) {
			case Kind.Scale:
				fromVector = transform.localScale;
				toVector = (Vector3)args["scale"];
				break;
			case Kind.Value:
				fromValue = Number("from", 0f);
				toValue = Number("to", 0f);
				break;
			case Kind.RotateBy:
				fromVector = transform.eulerAngles;
				toVector = new Vector3(fromVector.x, fromVector.y + Number("y", 0f) * 360f, fromVector.z);
				break;
			case Kind.RotateTo:
				fromVector = transform.eulerAngles;
				toVector = (Vector3)args["rotation"];
				// Each angle turns the short way round, as a rotation does.
				fromVector = new Vector3(Near(fromVector.x, toVector.x), Near(fromVector.y, toVector.y), Near(fromVector.z, toVector.z));
				break;
		}
	}

	private static float Near(float from, float to) {
		float difference = ((to - from) % 360f + 540f) % 360f - 180f;
		return to - difference;
	}

	void Update() {
		elapsed += Time.deltaTime;
		if (elapsed < delay) {
			return;
		}
		if (!begun) {
			Begin();
			begun = true;
		}
		float t = time <= 0f ? 1f : Math.Min(1f, (elapsed - delay) / time);
		if (t < 1f) {
			Apply(Ease(t));
			return;
		}
		Finish();
	}

	private float Ease(float t) {
		string ease = args.Contains("easetype") ? args["easetype"].ToString().ToLowerInvariant() : "linear";
		switch (ease) {
			case "easeinoutquad":
				return t < .5f ? 2f * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 2) / 2f;
			case "easeinoutcubic":
				return t < .5f ? 4f * t * t * t : 1f - (float)Math.Pow(-2f * t + 2f, 3) / 2f;
			default:
				return t;
		}
	}

	private void Apply(float e) {
		switch (kind) {
			case Kind.Scale:
				transform.localScale = fromVector + (toVector - fromVector) * e;
				break;
			case Kind.Value:
				SendMessage((string)args["onupdate"], fromValue + (toValue - fromValue) * e, SendMessageOptions.DontRequireReceiver);
				break;
			case Kind.RotateBy:
			case Kind.RotateTo:
				transform.eulerAngles = fromVector + (toVector - fromVector) * e;
				break;
		}
	}

	private void Finish() {
		switch (kind) {
			case Kind.Scale:
				transform.localScale = toVector;
				break;
			case Kind.Value:
				SendMessage((string)args["onupdate"], toValue, SendMessageOptions.DontRequireReceiver);
				break;
			case Kind.RotateBy:
			case Kind.RotateTo:
				transform.eulerAngles = toVector;
				break;
		}
		if (args.Contains("oncomplete")) {
			GameObject target = args["oncompletetarget"] as GameObject;
			if (target == null) {
				target = gameObject;
			}
			if (args.Contains("oncompleteparams")) {
				target.SendMessage((string)args["oncomplete"], args["oncompleteparams"]);
			} else {
				target.SendMessage((string)args["oncomplete"]);
			}
		}
		Destroy(this);
	}
}
