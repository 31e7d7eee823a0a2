using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Tracks whose turn it is and drives the three name, score, avatar and scorebox slots. Slot 0 is
/// always the local human; slots 1 and 2 are filled by humans or generated opponents.
/// </summary>
public class Player : MonoBehaviour
{
	/* Current player number */
	public static int currentPlayer;
	
	/* Previous player number */
	public static int previousPlayer;
	
	/* Current process */
	public static bool currentProcess;
	
	/* Total number of players */
	public static int noOfPlayers = 2;

	/* Array to store all players name */
	public static TextMesh[] allPlayersName;
	
	/* Array to store all players score */
	public static TextMesh[] allPlayersScore;
	
	/* Array to store all players avatar */
	private static SpriteRenderer[] allPlayersAvatar;
	
	/* Array to store all players scorebox */
	private static SpriteRenderer[] allPlayersScorebox;

	/* Lit scorebox */
	private Sprite LitScorebox;

	/* Unlit scorebox */
	private Sprite UnlitScorebox;

	/* reset variable for player*/
	public static void ResetVariable() {
		// Static state outlives the scene, so it must be cleared before a new game or the next
		// game starts on a stale turn.
		currentPlayer = 0;
		previousPlayer = 0;
		currentProcess = false;
	}

	// Use this for initialization
	void Start ()
	{
		// The count is copied once at scene start; later changes in nameselect are not picked up.
		noOfPlayers = nameselect.numberPlayers;
		
		//Instantiate current player = 0
		currentPlayer = 0;
		currentProcess = false;
		//Get player name
		TextMesh P1Txt = GameObject.Find("Player1Name").GetComponent<TextMesh>();
		// All three slots are looked up even in a two-player game, so the "Player 3" objects must
		// still be active at this point or GameObject.Find returns null.
		TextMesh P2Txt = GameObject.Find("Player2Name").GetComponent<TextMesh>();
		TextMesh P3Txt = GameObject.Find("Player3Name").GetComponent<TextMesh>();
		allPlayersName = new TextMesh[]{P1Txt, P2Txt, P3Txt};
		
		//Get player score
		TextMesh P1Score = GameObject.Find("Score1").GetComponent<TextMesh>();
		TextMesh P2Score = GameObject.Find("Score2").GetComponent<TextMesh>();
		TextMesh P3Score = GameObject.Find("Score3").GetComponent<TextMesh>();
		allPlayersScore = new TextMesh[]{P1Score, P2Score, P3Score};
		
		//Get player avatar
		SpriteRenderer P1Ava = GameObject.Find("Avatar1").GetComponent<SpriteRenderer>();
		SpriteRenderer P2Ava = GameObject.Find("Avatar2").GetComponent<SpriteRenderer>();
		SpriteRenderer P3Ava = GameObject.Find("Avatar3").GetComponent<SpriteRenderer>();
		allPlayersAvatar = new SpriteRenderer[]{P1Ava, P2Ava, P3Ava};
		
		//Get player scorebox
		SpriteRenderer P1Scorebox = GameObject.Find("Scorebox1").GetComponent<SpriteRenderer>();
		SpriteRenderer P2Scorebox = GameObject.Find("Scorebox2").GetComponent<SpriteRenderer>();
		SpriteRenderer P3Scorebox = GameObject.Find("Scorebox3").GetComponent<SpriteRenderer>();
		allPlayersScorebox = new SpriteRenderer[]{P1Scorebox, P2Scorebox, P3Scorebox};
			
		// Get player names
		allPlayersName[0].text = nameselect.player1_name;
		allPlayersAvatar[0].sprite = Resources.Load("Avatars/" + AvatarNavigation.selectedAvatar, typeof(Sprite)) as Sprite;

		// An empty name marks the seat as computer-controlled; such a seat gets a random name and
		// avatar of the same random gender.
		if (nameselect.player2_name == string.Empty) { // AI
			int gender = Random.Range(0, 2); // 0 = male, random between 0 to 1
			allPlayersName[1].text = GenerateName(gender);
			allPlayersAvatar[1].sprite = GenerateAvatar(gender);
		} else { // HUMAN
			allPlayersName[1].text = nameselect.player2_name;
		}
		
		if(noOfPlayers == 3)
		{
			if (nameselect.player3_name == string.Empty) { // AI
				int gender = Random.Range(0, 2);
				allPlayersName[2].text = GenerateName(gender);
				allPlayersAvatar[2].sprite = GenerateAvatar(gender);
			} else { // HUMAN
				allPlayersName[2].text = nameselect.player3_name;
			}
		}
		
		if(noOfPlayers == 2)
		{
			// Hiding the third seat must come after the lookups above, because GameObject.Find
			// skips inactive objects.
			GameObject.Find("Player 3").SetActive(false);
		}

		//Get sprite
		LitScorebox = Resources.Load("1",typeof(Sprite)) as Sprite;
		UnlitScorebox = Resources.Load("0",typeof(Sprite)) as Sprite;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Runs every frame, moving this marker over the active seat and lighting only its
		// scorebox. A currentPlayer outside 0 to 2 leaves marker and boxes unchanged.
		switch(currentPlayer)
		{
			case 0: gameObject.transform.position = new Vector3(-5.23f, 4.19f, 0);
					allPlayersScorebox[0].sprite = LitScorebox;
					allPlayersScorebox[1].sprite = UnlitScorebox;
					allPlayersScorebox[2].sprite = UnlitScorebox;
					break;
			case 1: gameObject.transform.position = new Vector3(-1.267f, 4.2f, 0);
					allPlayersScorebox[0].sprite = UnlitScorebox;
					allPlayersScorebox[1].sprite = LitScorebox;
					allPlayersScorebox[2].sprite = UnlitScorebox;
					break;
			case 2: gameObject.transform.position = new Vector3(1.3f, 4.2f, 0);
					allPlayersScorebox[0].sprite = UnlitScorebox;
					allPlayersScorebox[1].sprite = UnlitScorebox;
					allPlayersScorebox[2].sprite = LitScorebox;
					break;
		}
	}

	private string GenerateName(int gender) {
		TextAsset txtAsset;
		if (gender == 0) { // male
			txtAsset = Resources.Load("Name List/M", typeof(TextAsset)) as TextAsset;
		} else { // female
			txtAsset = Resources.Load("Name List/F", typeof(TextAsset)) as TextAsset;
		}
		// One name per line; the trailing line break is trimmed first, so no empty name is chosen.
		string[] names = txtAsset.text.Trim().Split('\n');
		int r = Random.Range(0, names.Length);

		// Trim removes the '\r' left over from files with Windows line endings.
		return names[r].Trim(); // trim off the \n and \r character
	}

	private Sprite GenerateAvatar(int gender) {
		string strGender;
		int avatarCount;
		if (gender == 0) { // male
			strGender = "M";
			avatarCount = 3;
		} else { // female
			strGender = "F";
			avatarCount = 3;
		}

		// Random.Range with int bounds excludes the upper bound, so a count of 3 gives files 00 to 02,
		// for example "Avatars/F02".
		return Resources.Load("Avatars/" + strGender + Random.Range(0, avatarCount).ToString("00"), typeof(Sprite)) as Sprite;
	}
}
