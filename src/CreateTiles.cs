using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Builds the round's board: picks a phrase of the chosen category and lays one face-down block
/// per letter, with an empty text box in front of each for the typed answer.
/// </summary>
public class CreateTiles : MonoBehaviour {

	public static string word_to_solve = string.Empty;
	public static List<GameObject> spawnedText = new List<GameObject>();
	public static List<GameObject> spawnedBlock = new List<GameObject>();
	// Distinct vowels and consonants of the phrase, lower case
	public static List<string> word_vol = new List<string>();
	public static List<string> word_con = new List<string>();
	public static int wordLength;

	public string OriWordToSolve;
	public TextMesh categoryText;

	const int rowSlots = 12;

	void Awake () {
		// The lists are static, so a round started without Back.Reset still begins empty.
		ResetVariable();
		categoryText.text = Category.category;

		// One phrase a line, upper case words with single spaces
		TextAsset list = Resources.Load("Words/" + (Global._EN ? "EN/" : "MY/") + Category.category, typeof(TextAsset)) as TextAsset;
		List<string> phrases = new List<string>();
		foreach(string line in list.text.Split('\n')) {
			if(line.Trim('\r') != string.Empty)
				phrases.Add(line.Trim('\r'));
		}
		OriWordToSolve = phrases[Random.Range(0, phrases.Count)];
		word_to_solve = OriWordToSolve.Replace(" ", string.Empty);
		wordLength = word_to_solve.Length;

		foreach(char c in word_to_solve) {
			List<string> kind = "AEIOU".IndexOf(c) >= 0 ? word_vol : word_con;
			if(!kind.Contains(c.ToString().ToLower()))
				kind.Add(c.ToString().ToLower());
		}

		// Rows of at most 12 slots, one empty slot between words, a word never split
		List<string> rows = new List<string>();
		string row = string.Empty;
		foreach(string word in OriWordToSolve.Split(' ')) {
			if(row == string.Empty)
				row = word;
			else if(row.Length + 1 + word.Length <= rowSlots)
				row += " " + word;
			else {
				rows.Add(row);
				row = word;
			}
		}
		rows.Add(row);

		// Each row centred on this object, rows 1.2 apart going down
		for(int r = 0; r < rows.Count; r++) {
			for(int c = 0; c < rows[r].Length; c++) {
				if(rows[r][c] != ' ')
					Spawn(rows[r][c], transform.position + new Vector3(c - (rows[r].Length - 1) / 2f, (rows.Count - 1) * 0.6f - r * 1.2f, 0));
			}
		}
	}

	/// <summary>
	/// A block named after its letter, turned 180 degrees about y (rotation.y == 1 while hidden),
	/// and its text box 0.1 nearer the camera, so AlphabetPress never takes the box for the tile's
	/// and spawnedText stays in step with spawnedBlock.
	/// </summary>
	void Spawn(char letter, Vector3 position) {
		GameObject block = new GameObject(letter.ToString());
		block.tag = char.ToLower(letter) + "_tile";
		block.AddComponent<SpriteRenderer>();
		block.transform.position = position;
		block.transform.rotation = Quaternion.Euler(0, 180, 0);
		spawnedBlock.Add(block);

		GameObject box = new GameObject("TextBox");
		box.AddComponent<TextMesh>().text = string.Empty;
		box.transform.position = position - new Vector3(0, 0, 0.1f);
		spawnedText.Add(box);
	}

	public static void ResetVariable() {
		word_to_solve = string.Empty;
		spawnedText.Clear();
		spawnedBlock.Clear();
		word_vol.Clear();
		word_con.Clear();
		wordLength = 0;
	}
}
