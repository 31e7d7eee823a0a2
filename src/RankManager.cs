using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public class RankManager : MonoBehaviour {
	public List<Text> rankPlayerName = new List<Text>();
	public List<Text> rankPlayerScore = new List<Text>();
	private List<RankPlayer> rankPlayer = new List<RankPlayer>(); 

	void Start () {
	
		// retrieve and store all the ranking
		for (int i = 0; i < rankPlayerName.Count; i++) {
			// Throws if a board score text is not a plain integer.
			rankPlayer.Add (new RankPlayer(rankPlayerName[i].text, int.Parse(rankPlayerScore[i].text)));
		}

		// retrieve player data and store it
		rankPlayer.Add(new RankPlayer(PlayerPrefs.GetString("name", string.Empty), (int)PlayerPrefs.GetFloat("gold", 0f)));

		// Adds the local player, sorts descending, then drops the lowest entry, so the board size
		// stays the same and the player appears only if they beat someone.
		rankPlayer.Sort();

		// remove the last one, to get back to the standard size
		rankPlayer.RemoveAt(rankPlayer.Count - 1);

		// update the ranking
		for (int i = 0; i < rankPlayer.Count; i++) {
			rankPlayerName[i].text = rankPlayer[i].name;
			rankPlayerScore[i].text = rankPlayer[i].score.ToString();
		}
	}

}

public class RankPlayer : IComparable<RankPlayer> {
	public string name;
	public int score;

	public RankPlayer(string newName, int newScore) {
		name = newName;
		score = newScore;
	}

	public int CompareTo(RankPlayer other) {
		if (other == null) {
			return -1;
		}

		// Subtraction gives descending order; it could overflow only for scores near int limits.
		return other.score - score;
	}

}
