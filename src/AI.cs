using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The computer opponents: seat 0 is the human, the other seats spin, pick letters and solve by
/// themselves on their turn.
/// </summary>
public class AI : MonoBehaviour {

	public static bool singlePlayer;
	public static bool player1turn = true;
	// 0 picks letters at random, 1 picks letters of the phrase and buys vowels; one entry a seat
	public static int[] AIDifficulty = new int[3];
	// Set when the computer is to spin the wheel once it reaches the centre
	public static bool AISpin;

	private static Wheel wheel;
	private Animator wheelAnimator;

	void Start () {
		wheel = GameObject.Find("Wheel").GetComponent<Wheel>();
		wheelAnimator = wheel.GetComponent<Animator>();
		AIDifficulty[1] = Random.Range(0, 2);
		AIDifficulty[2] = Random.Range(0, 2);
		player1turn = true;
	}

	void Update () {
		// The computer swipes once the wheel is centred; not after it has already won the round.
		if(AISpin && GameUI.moveToCenter && !GameManager.Instance().lose && wheelAnimator.GetCurrentAnimatorStateInfo(0).IsName("Move")) {
			AISpin = false;
			wheel.SpinTheWheel();
		}
	}

	/// <summary>
	/// Called after Player.currentPlayer has moved on; a computer's turn starts with a spin.
	/// </summary>
	public static void NextTurn() {
		player1turn = Player.currentPlayer == 0;
		if(!player1turn) {
			wheel.CheckAnimState();
			AISpin = true;
			GameUI.Spin();
		}
	}

	public static void AIPlay(string action) {
		switch(action) {
		case "pickcon":
			PickLetter(ShowAlphabets.consonants, CreateTiles.word_con);
			break;
		case "pickvow":
			PickLetter(ShowAlphabets.vowels, CreateTiles.word_vol);
			break;
		case "directSolve":
			Solve.SolveIt(CreateTiles.word_to_solve);
			break;
		}
	}

	/// <summary>
	/// Presses an unused letter, one of the phrase at difficulty 1; with none left it solves.
	/// </summary>
	private static void PickLetter(string[] letters, List<string> inPhrase) {
		List<string> choices = new List<string>();
		foreach(string letter in letters) {
			if(!ShowAlphabets.used.Contains(letter) && (AIDifficulty[Player.currentPlayer] == 0 || inPhrase.Contains(letter)))
				choices.Add(letter);
		}
		if(choices.Count == 0) {
			Solve.SolveIt(CreateTiles.word_to_solve);
			return;
		}
		// As a tap on the letter does
		Timer.timeLeft = Timer.timeGiven;
		Timer.timerEnabled = true;
		MoveBox.currentBox = 0;
		ShowAlphabets.AlphabetPress(choices[Random.Range(0, choices.Count)]);
	}

	public static void ResetVariable() {
		player1turn = true;
		AISpin = false;
	}
}
