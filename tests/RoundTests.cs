/*
 * Plays rounds of the wheel game through the Game helper and checks the board, scores, turn order,
 * saved gold and end panels. Most tests start with ToRound, which leaves 1000 gold, and then
 * SpinTo a named segment. Game.LandOn turns the segment name into a resting angle. With part01,
 * slot 1 gives z = 0 + 7.5 = 7.5. With part12b, 11 × 15 + 2.5 + 5 gives 172.5. The seed chooses
 * the phrase, and the later steps depend on which letters are still hidden.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests {

	/// <summary>
	/// Scores are shown with thousands separators, as in "2,000", so the text is parsed with
	/// AllowThousands.
	/// </summary>
	static int Score(int seat) { return int.Parse(Game.Find<TextMesh>("Score" + seat).text, System.Globalization.NumberStyles.AllowThousands); }

	[Fact]
	public void TheBoardHasOneHiddenTilePerLetterOfAPhraseOfTheCategory() {
		using (Game game = new Game()) {
			game.ToRound();
			Assert.Equal("wheeloffortune", game.Scene);
			Assert.Contains(Game.Find<CreateTiles>("CreateTiles").OriWordToSolve, File.ReadAllLines("Resources/Words/EN/Animal.txt"));
			// Once spaces and slashes are removed, the board is one underscore per letter, so
			// every tile starts hidden.
			Assert.Equal(new string('_', CreateTiles.wordLength), Host.Board().Replace(" ", "").Replace("/", ""));
			Assert.Equal(CreateTiles.word_to_solve, string.Concat(CreateTiles.spawnedBlock.Select(b => b.name)));
			Assert.All(CreateTiles.spawnedBlock, b => Assert.Equal(b.name.ToLower() + "_tile", b.tag));
			Assert.Equal("Animal", Game.Text("CategoryBar"));
		}
	}

	[Fact]
	public void ASpinEndsOnOneSegmentThatIsReadAndTheWheelKeepsItsAngle() {
		using (Game game = new Game(seed: 5)) {
			game.ToRound();
			// A fresh swipe must spin fast, above 500. The test then waits for the pointer to read
			// a segment, and checks that two more seconds leave the angle unchanged.
			game.Run("click Spin", "wait 0.5", "press Wheel SpinTheWheel");
			Assert.True(GameObject.Find("Main Wheel").rigidbody2D.angularVelocity > 500);
			Assert.True(game.WaitFor(() => Pointer.hasRead, 10));
			float angle = GameObject.Find("Main Wheel").transform.eulerAngles.z;
			game.Run("wait 2");
			Assert.Equal(angle, GameObject.Find("Main Wheel").transform.eulerAngles.z);
			Assert.True(GameObject.Find("Wheel").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("New State"));
		}
	}

	[Fact]
	public void AConsonantInThePhraseFlipsItsTilesAndPaysThePrizePerTile() {
		using (Game game = new Game()) {
			game.ToRound();
			game.SpinTo("part01");
			game.Run("wait 2");
			Assert.Equal("Congratulations! You spinned $750! Pick a consonant.", Game.Find<TextMesh>("Message").text);
			string letter = Game.Consonant(true);
			int count = CreateTiles.word_to_solve.Count(c => c.ToString() == letter.ToUpper());
			game.Run("click " + letter, "wait 1.5");
			// Score starts at the 1000 gold and earns 750 per matching tile. A letter that appears
			// twice gives 1000 + 1500 = 2500. The turn stays with the player.
			Assert.Equal(1000 + 750 * count, Score(1));
			Assert.Equal(count, Host.Board().Count(c => c.ToString() == letter.ToUpper()));
			Assert.Equal(0, Player.currentPlayer);
		}
	}

	[Fact]
	public void AConsonantNotInThePhrasePassesTheTurn() {
		using (Game game = new Game()) {
			game.ToRound();
			game.SpinTo("part01");
			game.Run("wait 2");
			string letter = Game.Consonant(false);
			game.Run("click " + letter);
			Assert.Equal("There is no " + letter.ToUpper(), Game.Text("MessageMainBar"));
			// A miss hands the turn to seat 1, the computer.
			Assert.Equal(1, Player.currentPlayer);
			Assert.False(AI.player1turn);
		}
	}

	/// <summary>A revealed letter, a bought vowel, then the rest typed after Solve: the typed boxes stay in step with the tiles.</summary>
	[Fact]
	public void TypingTheHiddenLettersAfterRevealsSolvesAndWins() {
		using (Game game = new Game(seed: 3)) {
			game.ToRound();
			game.SpinTo("part01");
			game.Run("wait 2", "click " + Game.Consonant(true), "wait 1.5", "click BuyVowel", "click " + CreateTiles.word_vol[0], "wait 1.5");
			int before = Score(1);
			game.Run("click Solve");
			// A tile with rotation.y of 1 is turned 180 degrees and still face-down. ToList takes
			// the list before the clicks flip tiles.
			foreach (GameObject block in CreateTiles.spawnedBlock.Where(b => b.transform.rotation.y == 1).ToList())
				game.Run("click " + block.name.ToLower());
			Assert.DoesNotContain("_", Host.Board());
			game.Run("click Enter");
			Assert.True(Game.Active("WinPanel"));
			Assert.Equal("YOU WIN $5000", Game.Text("WinGameText"));
			// The 5000 win goes on the score and is also saved as gold.
			Assert.Equal(before + 5000, Score(1));
			Assert.Equal(before + 5000, PlayerPrefs.GetFloat("gold"));
		}
	}

	[Fact]
	public void AWrongAnswerPassesTheTurnAndClearsTheBoxes() {
		using (Game game = new Game()) {
			game.ToRound();
			game.Run("click Solve");
			// One wrong letter per box fills the answer completely, so Enter checks a full but
			// wrong guess.
			for (int i = 0; i < CreateTiles.wordLength; i++) game.Run("click z");
			game.Run("click Enter");
			Assert.Equal("Incorrect answer", Game.Text("MessageMainBar"));
			Assert.Equal(1, Player.currentPlayer);
			Assert.All(CreateTiles.spawnedText, t => Assert.Equal(string.Empty, t.GetComponent<TextMesh>().text));
		}
	}

	[Fact]
	public void NextQuestionGivesAFreshBoardAfterAnAd() {
		using (Game game = new Game()) {
			game.ToRound();
			game.SolveByTyping();
			// NextQuestion reloads the same scene after an interstitial. The new board has no
			// revealed letters and the human starts.
			game.Run("click Enter", "press Back NextQuestion");
			Assert.Equal("wheeloffortune", game.Scene);
			Assert.Contains("interstitial shown", game.Log);
			Assert.DoesNotContain(Host.Board(), c => char.IsLetter(c));
			Assert.Equal(0, Player.currentPlayer);
		}
	}

	[Fact]
	public void TheComputerPlaysItsTurnAndHandsItBackOnALostTurn() {
		using (Game game = new Game()) {
			game.ToRound();
			game.SpinTo("part01");
			game.Run("wait 2", "click " + Game.Consonant(false));
			// Every computer spin faster than 100 is landed on part08 (112.5 degrees), a segment
			// the message shows as a lost turn. Play then returns to Alice with the Spin button
			// enabled again.
			Assert.True(game.WaitFor(() => AI.player1turn, 30, "part08"));
			Assert.Equal(0, Player.currentPlayer);
			Assert.Contains(" lost a turn! Alice's turn", Game.Find<TextMesh>("Message").text);
			Assert.True(GameObject.Find("Spin").collider2D.enabled);
		}
	}

	[Fact]
	public void TheComputerRevealingTheLastLetterWinsAndTheHumanPaysTheLoseScore() {
		using (Game game = new Game()) {
			game.ToRound(gold: 3000);
			game.SpinTo("part01");
			game.Run("wait 2", "click " + Game.Consonant(false));
			// Difficulty is raised only after the computer has the turn. Its spins are landed on
			// part01 until it reveals the last letter, so the wait allows up to 300 seconds.
			AI.AIDifficulty[1] = 1;
			Assert.True(game.WaitFor(() => Game.Active("LosePanel"), 300, "part01"));
			game.Run("wait 1");
			Assert.Equal("Answer: " + Game.Find<CreateTiles>("CreateTiles").OriWordToSolve, Game.Text("AnswerText"));
			// The loss takes 1000 from the 3000 gold.
			Assert.Equal(2000, PlayerPrefs.GetFloat("gold"));
			Assert.Equal("2,000", Game.Text("GameOverScoreText"));
			Assert.False(GameUI.moveToCenter);
		}
	}

	[Fact]
	public void LosingTheRoundNeverTakesTheGoldBelowZero() {
		using (Game game = new Game()) {
			game.ToRound(gold: 300);
			game.Run("click Solve");
			for (int i = 0; i < CreateTiles.wordLength; i++) game.Run("click z");
			game.Run("click Enter");
			// The computer's direct solve is called at once after the wrong answer. The 300 gold
			// would fall below zero, but the test expects it to stop at 0.
			AI.AIPlay("directSolve");
			Assert.True(Game.Active("LosePanel"));
			Assert.Equal(0, PlayerPrefs.GetFloat("gold"));
		}
	}

	[Fact]
	public void AJackpotRevealsAllButOneLetterAndPaysWithTheWin() {
		using (Game game = new Game()) {
			game.ToRound();
			// Segment part12b is the jackpot. It reveals letters until only one distinct letter is
			// still hidden.
			game.SpinTo("part12b");
			game.Run("wait 3");
			Assert.True(GameManager.Instance().jackpot);
			int hidden = CreateTiles.spawnedBlock.Count(b => b.transform.rotation.y == 1);
			Assert.True(hidden > 0 && CreateTiles.spawnedBlock.Where(b => b.transform.rotation.y == 1).Select(b => b.name).Distinct().Count() == 1);
			game.Run("click Solve");
			foreach (GameObject block in CreateTiles.spawnedBlock.Where(b => b.transform.rotation.y == 1).ToList()) game.Run("click " + block.name.ToLower());
			game.Run("click Enter");
			Assert.Equal("YOU WIN $5000 + $5000(JACKPOT)", Game.Text("WinGameText"));
			// 1000 start, plus the 5000 win, plus the 5000 jackpot, gives 11000.
			Assert.Equal(11000, Score(1));
		}
		// Seed 2 (TIGER) keeps the vowel I hidden: buying it wins, paying the vowel's prize and then the jackpot with the win
		using (Game game = new Game(seed: 2)) {
			game.ToRound();
			game.SpinTo("part12b");
			game.Run("wait 3", "click BuyVowel", "click i");
			Assert.Equal("YOU WIN $5000 + $5000(JACKPOT)", Game.Text("WinGameText"));
			// That total comes to 15750.
			Assert.Equal(1000 - 250 + 5000 + 5000 + 5000, Score(1));
		}
	}

	[Fact]
	public void BankruptWithAShieldKeepsTheGoldAndUsesTheShield() {
		using (Game game = new Game()) {
			game.ToCategories(1000);
			// The shield is saved before the category is chosen, so the round sees it.
			PlayerPrefs.SetInt("shield", 1);
			game.Run("press Categories Clicked 0");
			// Segment part12c (177.5 degrees) is the bankrupt segment. The shield is used up, the
			// gold stays at 1000 and the turn passes.
			game.SpinTo("part12c");
			game.Run("wait 3");
			Assert.Equal(0, PlayerPrefs.GetInt("shield"));
			Assert.Equal(1000, PlayerPrefs.GetFloat("gold"));
			Assert.Equal(1, Player.currentPlayer);
		}
	}

	[Fact]
	public void BankruptWithoutAShieldOffersOneAndDecliningLosesTheGold() {
		using (Game game = new Game()) {
			game.ToRound();
			game.SpinTo("part12c");
			game.Run("wait 3");
			Assert.True(Game.Active("BuyShieldDialog"));
			// Escape declines the shield offer, which costs all the gold and returns to the
			// categories.
			game.Run("key escape");
			Assert.Equal("CategoryScene", game.Scene);
			Assert.Equal(0, PlayerPrefs.GetFloat("gold"));
		}
	}

	[Fact]
	public void SharingPostsTheEditedWinTextBehindAPopUp() {
		using (Game game = new Game()) {
			game.ToRound();
			game.SolveByTyping();
			game.Run("click Enter", "press ShareCopyButton copyText");
			Assert.Equal("YOU WIN $5000", Game.Find<UnityEngine.UI.InputField>("ShareInput").text);
			game.Run("type ShareInput I won 5000 on the wheel", "press ShareCopyButton completeEdit", "press FbSetup Share");
			Assert.Contains("FB feed: I won 5000 on the wheel", game.Log);
			Assert.True(Game.Active("PopUp"));
			// The pop-up closes on its own within four seconds.
			game.Run("wait 4");
			Assert.False(Game.Active("PopUp"));
		}
	}

	[Fact]
	public void EscapeInTheRoundGoesBackToTheCategoriesAfterAnAd() {
		using (Game game = new Game()) {
			game.ToRound();
			// Escape in a round shows an interstitial before returning to the categories.
			game.Run("key escape");
			Assert.Equal("CategoryScene", game.Scene);
			Assert.Contains("interstitial shown", game.Log);
		}
	}
}
