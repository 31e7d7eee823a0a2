// The engine's part of a run: it builds the scenes, runs frames, turns typed commands into taps and button
// presses, plays the wheel's animation states and reads the wheel segment under the pointer each frame.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the per-run state on top of the engine's statics: two animation timers, and lastScene,
/// which decides when Run adds a scene-change line.
/// </summary>
public class Host {
	/// <summary>
	/// The seconds WheelAssets lets the MoveBack state and the Jackpot flag run before ending them;
	/// moveBackTime and jackpotTime add up Time.deltaTime toward these.
	/// </summary>
	const float moveBackClip = 1f, jackpotClip = 1.5f;
	float moveBackTime, jackpotTime;

	/// <summary>
	/// The order matters: the engine is cleared first, and prefs and the seed are set before any
	/// script runs. The scene builder is hooked up before mainmenu loads, and the persistent
	/// objects join that scene before one frame wakes everything.
	/// </summary>
	public Host(string prefsPath, int? seed = null, bool malay = false) {
		Engine.Reset();
		PlayerPrefs.Open(prefsPath);
		if (seed.HasValue) UnityEngine.Random.seed = seed.Value;
		Engine.sceneBuilder = Scenes.Build;
		Engine.onPhysics = WheelAssets;
		Application.LoadLevel("mainmenu");
		Engine.BuildScene(() => Scenes.Persistent(malay));
		Engine.Frame();
		// Recorded so the first command does not report mainmenu again, since Program prints that
		// line itself.
		lastScene = Application.loadedLevelName;
	}

	public bool Quit { get { return Engine.quitRequested; } }

	/// <summary>The wheel's Animator states and clip ends, and the pointer's trigger with the segment under it.</summary>
	void WheelAssets() {
		// Runs every frame as Engine.onPhysics. Outside wheeloffortune these objects are missing,
		// so it does nothing.
		GameObject wheelObject = GameObject.Find("Wheel");
		GameObject mainWheel = GameObject.Find("Main Wheel");
		GameObject pointer = GameObject.Find("Pointer");
		if (wheelObject == null || mainWheel == null || pointer == null) return;
		Animator anim = wheelObject.GetComponent<Animator>();
		Wheel wheel = wheelObject.GetComponent<Wheel>();
		// jackpotTime grows only while the Jackpot bool is set. With a 0.5 s frame step it reaches
		// 1.5 on the third frame, goes back to 0, and Wheel.ResetJackpot runs.
		if (anim.GetBool("Jackpot")) {
			jackpotTime += Time.deltaTime;
			if (jackpotTime >= jackpotClip) { jackpotTime = 0; wheel.ResetJackpot(); }
		}
		// MoveBack is tested before Back, so a Back bool that stays set does not restart the clip
		// and zero moveBackTime each frame. After 1 s the wheel goes to New State and idle;
		// moveBackTime is zeroed only when MoveBack starts.
		if (anim.GetCurrentAnimatorStateInfo(0).IsName("MoveBack")) {
			moveBackTime += Time.deltaTime;
			if (moveBackTime >= moveBackClip) { anim.Play("New State"); wheel.SetWheelToIdle(); }
		} else if (anim.GetBool("Back")) {
			moveBackTime = 0;
			anim.Play("MoveBack");
		} else if (anim.GetBool("Move")) {
			anim.Play("Move");
		}
		// Each frame the pointer gets OnTriggerStay2D with the segment under it, and no error is
		// raised if nothing on it handles the message.
		pointer.SendMessage("OnTriggerStay2D", Segment(mainWheel), SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>24 slots of 15 degrees, part01..part24, slot 12 split into three parts of 5 degrees.</summary>
	static Collider2D Segment(GameObject mainWheel) {
		// Brings negative angles into 0..360 too: -30 % 360 is -30, plus 360 gives 330, and 330 %
		// 360 stays 330.
		float z = ((mainWheel.transform.eulerAngles.z % 360) + 360) % 360;
		// The 15-degree band, held at 23 if rounding reaches 360: z = 170 gives slot 11, named
		// part12.
		int slot = Math.Min(23, (int)(z / 15));
		string name = "part" + (slot + 1).ToString("00");
		// Slot 11 spans 165 to 180 degrees. z = 172 gives (172 - 165) / 5 = 1, so part12b; the Min
		// keeps the far edge on c.
		if (slot == 11) name += "abc"[Math.Min(2, (int)((z - 165) / 5))];
		// Depends on the segment names Scenes.Round creates under Main Wheel.
		return GameObject.Find(name).GetComponent<Collider2D>();
	}

	/// <summary>Runs one typed command and returns what it prints.</summary>
	public string Run(string line) {
		// At most two pieces, the command and the rest, so arguments keep their inner spaces.
		// Blank lines and lines whose first word starts with # print nothing.
		string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return string.Empty;
		string rest = words.Length > 1 ? words[1] : string.Empty;
		string output = string.Empty;
		switch (words[0]) {
			// show only reads state, so no frame runs and no scene line is added.
			case "show": return rest.Length > 0 ? ShowObject(rest) : Show();
			// Invariant culture, so 0.5 parses the same under any locale.
			case "wait": Wait(float.Parse(rest, CultureInfo.InvariantCulture)); return Scene();
			case "click": output = Click(rest); break;
			case "press": output = Press(rest); break;
			// The rest is split once more, so type NameInput two words sets the text two words.
			// With no text the field is cleared, and no frame runs.
			case "type": {
				string[] parts = rest.Split(new[] { ' ' }, 2);
				GameObject go = GameObject.Find(parts[0]);
				InputField field = go == null ? null : go.GetComponent<InputField>();
				if (field == null) return "no input field " + parts[0] + "\n";
				field.text = parts.Length > 1 ? parts[1] : string.Empty;
				break;
			}
			case "key":
				if (rest != "escape") return "unknown key " + rest + "\n";
				Step(() => Engine.PressKey(KeyCode.Escape));
				break;
			case "answer": {
				AndroidDialogResult result;
				// This Enum.TryParse overload is case-sensitive, so the word must match a member
				// name exactly.
				if (!Enum.TryParse(rest, out result)) return "answer RATED, REMIND or DECLINED\n";
				bool open = false;
				// The captured open is set inside the frame and read after Step returns.
				Step(() => open = AndroidRateUsPopUp.Answer(result));
				if (!open) output = "no dialog is open\n";
				break;
			}
			case "pause":
				// Every engine object gets OnApplicationPause: true only for on, false for any
				// other word.
				Step(() => { foreach (GameObject go in Engine.Objects) go.SendMessage("OnApplicationPause", rest == "on", SendMessageOptions.DontRequireReceiver); });
				break;
			case "call":
				Step(() => AndroidJavaObject.SetCallState(int.Parse(rest)));
				break;
			default: return "unknown command " + words[0] + "\n";
		}
		// Any message comes first, then the scene line if the command changed the scene or quit.
		return output + Scene();
	}

	string lastScene = string.Empty;

	/// <summary>
	/// Returns a line only on a change, so most commands print nothing extra.
	/// </summary>
	string Scene() {
		string scene = Engine.quitRequested ? "quit" : Application.loadedLevelName;
		if (scene == lastScene) return string.Empty;
		lastScene = scene;
		return "-> " + scene + "\n";
	}

	/// <summary>The frame with the input, then one more (scripts it woke start), and more while it loads levels.</summary>
	void Step(Action input) {
		// The input runs inside the first frame. Frames then follow while each one loads a level;
		// the loop stops after the first frame that loads none, so scripts the input woke still
		// start. It also stops after 10 frames or on quit.
		Engine.Frame(input);
		for (int i = 0; i < 10 && !Engine.quitRequested; i++) {
			int loaded = Engine.levelsLoaded;
			Engine.Frame();
			if (Engine.levelsLoaded == loaded) break;
		}
	}

	public void Wait(float seconds) {
		// Runs about seconds / frameStep frames: with a 0.02 s step, wait 0.05 runs frames at t =
		// 0, 0.02 and 0.04. A wait of 0 runs none.
		for (float t = 0; t < seconds && !Engine.quitRequested; t += Engine.frameStep) Engine.Frame();
	}

	string Click(string name) {
		GameObject go = GameObject.Find(name);
		// A tap lands only on an active object with an enabled Collider2D. Enter and Backspace are
		// built with their colliders off, so a tap on them reports that it did nothing.
		if (go == null || go.collider2D == null || !go.collider2D.enabled) return "the tap on " + name + " did nothing\n";
		Step(() => {
			go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			// A destroyed object tests false, so OnMouseUp is skipped when OnMouseDown destroyed
			// the object.
			if (go) go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
		});
		return string.Empty;
	}

	string Press(string rest) {
		// Up to three pieces, so the argument after the method name can hold spaces.
		string[] parts = rest.Split(new[] { ' ' }, 3);
		if (parts.Length < 2) return "press NAME METHOD [ARG]\n";
		GameObject go = GameObject.Find(parts[0]);
		string arg = parts.Length > 2 ? parts[2] : null;
		if (go == null) return "no active object " + parts[0] + "\n";
		// SetActive is handled before the Button and wheel checks, so those checks never refuse
		// it.
		if (parts[1] == "SetActive") { Step(() => go.SetActive(bool.Parse(arg))); return string.Empty; }
		Button button = go.GetComponent<Button>();
		// The main menu's guest button is built non-interactable, so it is refused here until a
		// script changes that.
		if (button != null && !button.interactable) return parts[0] + " is not interactable yet\n";
		// The same gate AI.Update uses: a swipe spins only from the Move state.
		if (parts[1] == "SpinTheWheel" && !go.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Move"))
			return "the wheel is not in the centre: the swipe did nothing\n";
		bool received = false;
		// If the object has left Engine.Objects, no script is called. Otherwise every
		// MonoBehaviour is tried, and one that has the method is enough.
		Step(() => { foreach (MonoBehaviour mb in Engine.Objects.Contains(go) ? go.GetComponents<MonoBehaviour>() : new MonoBehaviour[0]) received |= Engine.Call(mb, parts[1], arg); });
		return received ? string.Empty : parts[0] + " has no method " + parts[1] + "\n";
	}

	/// <summary>The scene's name, the board, and each active Text, TextMesh and InputField.</summary>
	public string Show() {
		StringBuilder s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		// The board line appears only in the round, once tiles exist.
		if (Application.loadedLevelName == "wheeloffortune" && CreateTiles.spawnedBlock.Count > 0) s.Append("board: " + Board() + "\n");
		foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy)) {
			// The board's text boxes are skipped, since Board already shows their letters.
			if (CreateTiles.spawnedText.Contains(go)) continue;
			Text text = go.GetComponent<Text>();
			TextMesh mesh = go.GetComponent<TextMesh>();
			InputField field = go.GetComponent<InputField>();
			// Text wins over TextMesh, which wins over InputField. Empty values are left out, and
			// newlines become / so each object stays on one line.
			string value = text != null ? text.text : mesh != null ? mesh.text : field != null ? field.text : null;
			if (!string.IsNullOrEmpty(value)) s.Append(go.name + ": " + value.Replace("\n", " / ") + "\n");
		}
		// Lists what Click can reach: active, with an enabled collider, and with some script to
		// get the tap.
		string[] tappable = Engine.Objects.Where(g => g.activeInHierarchy && g.collider2D != null && g.collider2D.enabled && g.GetComponent<MonoBehaviour>() != null)
			.Select(g => g.name).ToArray();
		if (tappable.Length > 0) s.Append("tappable: " + string.Join(" ", tappable) + "\n");
		return s.ToString();
	}

	/// <summary>One object, also while hidden: active or hidden, its picture, its switched-off components.</summary>
	public static string ShowObject(string name) {
		// false sorts before true, so an active object of that name comes first, else the first
		// hidden one.
		GameObject go = Engine.Objects.Where(g => g.name == name).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
		if (go == null) return "no object " + name + "\n";
		StringBuilder s = new StringBuilder(name + ": " + (go.activeInHierarchy ? "active" : "hidden"));
		Image image = go.GetComponent<Image>();
		SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
		Sprite sprite = image != null && image.sprite != null ? image.sprite : renderer != null ? renderer.sprite : null;
		if (sprite != null) s.Append(", picture " + sprite.name);
		foreach (Behaviour b in go.GetComponents<Behaviour>().Where(b => !b.enabled)) s.Append(", " + b.GetType().Name + " off");
		return s.Append("\n").ToString();
	}

	/// <summary>Revealed letters, typed letters in their boxes, _ for hidden tiles; rows split by /.</summary>
	public static string Board() {
		StringBuilder s = new StringBuilder();
		GameObject previous = null;
		// Blocks come in spawn order, row by row and left to right, so a change in y marks a new
		// row.
		foreach (GameObject block in CreateTiles.spawnedBlock) {
			Vector3 p = block.transform.position;
			if (previous != null) {
				Vector3 q = previous.transform.position;
				// Letters of a word sit 1 apart, and a word gap leaves one empty slot, 2 apart. In
				// the row AB CD, B at x -1 and C at 1 get a space between them.
				if (Math.Abs(q.y - p.y) > 0.01f) s.Append(" / ");
				else if (p.x - q.x > 1.5f) s.Append(' ');
			}
			previous = block;
			// The box shares the tile's x and y and lies 0.1 nearer in z, so only x and y are
			// compared.
			GameObject box = CreateTiles.spawnedText.FirstOrDefault(t => t != null && Math.Abs(t.transform.position.x - p.x) < 0.01f && Math.Abs(t.transform.position.y - p.y) < 0.01f);
			string typed = box == null ? string.Empty : box.GetComponent<TextMesh>().text;
			// rotation.y is the quaternion's y part, 1 for a hidden tile's 180-degree turn. A
			// turned tile shows its letter, the first character of its name.
			if (block.transform.rotation.y != 1) s.Append(block.name[0]);
			else s.Append(typed.Length > 0 ? typed : "_");
		}
		return s.ToString();
	}
}
