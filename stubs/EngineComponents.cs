// Stand-in for the Unity engine's components that the scripts use: renderers and text meshes (names and
// values only, nothing is drawn), 2D physics (angular motion of a rigidbody; colliders carry no geometry,
// the host sends their trigger messages), the Animator (bools and the state the host plays), audio (logged),
// the camera, and the phone's parts: activity indicator, the call-state plugin and a real Ping.
using System;
using System.Threading.Tasks;

namespace UnityEngine {

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component {
		public string text = string.Empty;
	}

	public enum ForceMode2D { Force, Impulse }

	public class Rigidbody2D : Component {
		/// <summary>Degrees per second.</summary>
		public float angularVelocity;
		public float angularDrag = 0.05f;
		public float inertia = 1f;
		public bool isKinematic;

		public void AddTorque(float torque, ForceMode2D mode) {
			if (isKinematic) return;
			float change = torque / inertia * (mode == ForceMode2D.Impulse ? 1f : Time.deltaTime);
			angularVelocity += change * 180f / (float)Math.PI;
		}

		internal void Simulate(float dt) {
			if (isKinematic || dt <= 0) return;
			Vector3 e = transform.eulerAngles;
			e.z = ((e.z + angularVelocity * dt) % 360 + 360) % 360;
			transform.eulerAngles = e;
			angularVelocity *= 1f / (1f + dt * angularDrag);
		}
	}

	public class Collider2D : Behaviour { }

	public class Collision2D { }

	public class HingeJoint2D : Behaviour {
		public Vector2 connectedAnchor;
	}

	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName(string name) { return name == state || name == "Base." + state || name == "Base Layer." + state; }
	}

	/// <summary>Keeps the parameters; the host plays the states that the controller asset would.</summary>
	public class Animator : Behaviour {
		readonly System.Collections.Generic.Dictionary<string, bool> bools = new System.Collections.Generic.Dictionary<string, bool>();
		string state = "New State";

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { bool b; return bools.TryGetValue(name, out b) && b; }
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { state = state }; }
		public static int StringToHash(string name) { return name.GetHashCode(); }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;

		static string Heard { get { return (AudioListener.pause ? " (paused)" : string.Empty) + (AudioListener.volume == 0 ? " (muted)" : string.Empty); } }

		public void Play() { Debug.Log("[audio] " + name + Heard); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Debug.Log("[audio] " + (clip == null ? "clip" : clip.name) + Heard);
		}
	}

	public class AudioListener : Behaviour {
		public static float volume = 1f;
		public static bool pause;
	}

	public class Camera : Behaviour {
		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera")) if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0, InversedLarge = 1, Small = 2, InversedSmall = 3 }

	public static class Handheld {
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) { Debug.Log("[phone] activity indicator style " + style); }
		public static void StartActivityIndicator() { Debug.Log("[phone] activity indicator on"); }
		public static void StopActivityIndicator() { Debug.Log("[phone] activity indicator off"); }
	}

	public static class AndroidJNI {
		public static int AttachCurrentThread() { return 0; }
	}

	/// <summary>
	/// Java calls: only the call-state plugin is here. setCallBack names the object and method to tell of a
	/// change; getCallStatus answers the call state that the host sets with SetCallState.
	/// </summary>
	public class AndroidJavaObject {
		static string callbackObject, callbackMethod;
		static int callState;

		public void CallStatic(string method, params object[] args) {
			if (method == "setCallBack") { callbackObject = (string)args[0]; callbackMethod = (string)args[1]; }
		}

		public T CallStatic<T>(string method, params object[] args) {
			return method == "getCallStatus" ? (T)(object)callState : default(T);
		}

		/// <summary>The phone's call state (0 idle, else in a call); a change is sent to the registered callback.</summary>
		public static void SetCallState(int state) {
			if (state == callState) return;
			callState = state;
			GameObject target = callbackObject == null ? null : GameObject.Find(callbackObject);
			if (target != null) target.SendMessage(callbackMethod, state.ToString());
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) { }
	}

	/// <summary>
	/// Really pings the address in the background; isDone turns true when a reply has come, at the
	/// earliest in the frame after the ping was sent, as on a device. While it waits, game time does
	/// not run ahead of real time, as frames are real time on a device.
	/// </summary>
	public class Ping {
		readonly Task<bool> reply;
		readonly float startTime = Time.time;
		readonly System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();

		public Ping(string address) {
			reply = Task.Run(() => {
				try {
					using (var ping = new System.Net.NetworkInformation.Ping()) {
						return ping.Send(address, 4000).Status == System.Net.NetworkInformation.IPStatus.Success;
					}
				} catch (Exception) { return false; }
			});
		}

		public bool isDone {
			get {
				double ahead = Time.time - startTime - clock.Elapsed.TotalSeconds;
				if (!reply.IsCompleted && ahead > 0) reply.Wait(TimeSpan.FromSeconds(ahead));
				return Time.time > startTime && reply.IsCompleted && reply.Result;
			}
		}
	}
}
