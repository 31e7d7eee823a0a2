using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A run of the game from the start, on its own preferences file, driven by the host's commands.</summary>
public class Game : IDisposable {
	public readonly string prefs;
	public Host host;
	readonly StringWriter log = new StringWriter();

	public Game(int seed = 1, bool malay = false, string prefsFile = null) {
		prefs = prefsFile ?? Path.Combine(Path.GetTempPath(), "wheel-test-" + Guid.NewGuid() + ".json");
		Console.SetError(log);
		Back.Reset(); // the statics a new process starts with
		host = new Host(prefs, seed, malay);
	}

	/// <summary>Starts the game again on the same preferences, as a restart does.</summary>
	public Game Restart(bool malay = false) { return new Game(2, malay, prefs); }

	public string Log { get { return log.ToString(); } }
	public string Scene { get { return Application.loadedLevelName; } }

	public string Run(params string[] lines) {
		string output = string.Empty;
		foreach (string line in lines) output += host.Run(line);
		return output;
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }
	public static string Text(string name) { return Find<UnityEngine.UI.Text>(name).text; }
	public static bool Active(string name) { return GameObject.Find(name) != null; }

	/// <summary>From the main menu through the avatar and the daily bonus to the categories (a first entry).</summary>
	public void ToCategories(float gold = -1) {
		Run("wait 1", "press PlayAsGuestButton Click", "type NameInput Alice", "press AvatarNavigation LoadCategoryScene",
			"press DailyBonus Spin", "press DailyBonus Continue");
		if (gold >= 0) SetGold(gold);
	}

	public void SetGold(float gold) { PlayerPrefs.SetFloat("gold", gold); }

	public void ToRound(float gold = 1000) {
		ToCategories(gold);
		Run("press Categories Clicked 0");
	}

	/// <summary>Starts a spin and lets the wheel come to rest on the named segment (the swipe's strength is the test's).</summary>
	public void SpinTo(string part) {
		Run("click Spin", "wait 0.5", "press Wheel SpinTheWheel");
		LandOn(part);
	}

	public static void LandOn(string part) {
		Rigidbody2D body = GameObject.Find("Main Wheel").rigidbody2D;
		int slot = int.Parse(part.Substring(4, 2));
		float z = (slot - 1) * 15 + (part.Length > 6 ? 2.5f + 5 * (part[6] - 'a') : 7.5f);
		body.transform.eulerAngles = new Vector3(0, 0, z);
		body.angularVelocity = 10;
	}

	/// <summary>Runs frames until the condition holds, landing each computer spin on the segment; false after the time limit.</summary>
	public bool WaitFor(Func<bool> done, float seconds = 60, string computerLandsOn = null) {
		for (float t = 0; t < seconds; t += 0.1f) {
			if (done()) return true;
			Rigidbody2D body = GameObject.Find("Main Wheel") ? GameObject.Find("Main Wheel").rigidbody2D : null;
			if (computerLandsOn != null && body != null && body.angularVelocity > 100) LandOn(computerLandsOn);
			host.Wait(0.1f);
		}
		return done();
	}

	/// <summary>Solve, then the phrase's letters typed in order (Enter is left to the test).</summary>
	public void SolveByTyping() {
		Run("click Solve");
		foreach (char c in CreateTiles.word_to_solve) Run("click " + char.ToLower(c));
	}

	/// <summary>A consonant of the phrase that is not yet used, or one that is not in the phrase.</summary>
	public static string Consonant(bool inPhrase) {
		foreach (string c in ShowAlphabets.consonants)
			if (!ShowAlphabets.used.Contains(c) && CreateTiles.word_con.Contains(c) == inPhrase) return c;
		return null;
	}

	public void Dispose() { File.Delete(prefs); }
}
