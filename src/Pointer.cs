/*
 * Reads where the prize wheel stopped and applies that result to the turn. Update waits for the
 * wheel to slow below an angular velocity of 0.5, and it also handles the turn timer running out.
 * OnTriggerStay2D then maps the segment under the pointer to a score and sends the wheel back.
 * That score is either a prize scaled by the category index or a small result code. AfterTurn is
 * reached from HasReadAndAfterTurn or from the timeout; it resets the timer and acts on the score:
 * bankruptcy, lost turn, free play, jackpot, bonus shield, or a prize with a consonant pick. The
 * static flags and score are shared with other scripts and cleared by ResetVariable.
 */
using UnityEngine;

public class Pointer : MonoBehaviour {
	/// <summary>
	/// Nothing in this class clears it. While it is true, the pointer neither plays its collision
	/// sound nor reads a segment; ResetVariable sets it back to true.
	/// </summary>
	public static bool firstSpin = true;
	/// <summary>
	/// True while the wheel turns. Update clears it once the wheel slows, which lets
	/// OnTriggerStay2D read the result.
	/// </summary>
	public static bool spinning = true;
	#region On Wheel Change related vars
	/// <summary>
	/// Either a prize amount (segment value times category index) or a result code: 1 bankrupt, 2
	/// lost turn with a penalty, 3 free play, 4 jackpot, 5 lost turn on timeout, 6 bonus shield.
	/// AfterTurn switches on it.
	/// </summary>
	public static int score;
	/// <summary>
	/// Set once the result has been taken up, so later OnTriggerStay2D calls stop overwriting
	/// score.
	/// </summary>
	public static bool hasRead;
	/// <summary>
	/// Lets each special segment's sound play only once per stop. Update clears it when the wheel
	/// stops.
	/// </summary>
	public static bool hasPlayed;
	public GameObject[] scoreboards;
	#endregion
	public static bool showAlphs;
	public Category category;
	private GameObject MainWheel;
	public TextMesh[] scores;
	public TextMesh GameMaster;
	private static GameObject spinButtonEffect;
	public Wheel wheel;
	public Animator wheelAnimator;
	private int wheelAnimState;
	/// <summary>
	/// Penalty from a lost-turn segment. The score 2 branch of AfterTurn later reuses it to hold
	/// the player's new balance for display.
	/// </summary>
	private float minusScore;
	/// <summary>
	/// Consonant names copied in the bankruptcy branch of AfterTurn and iterated by Bankgrupt, so
	/// that branch must run before Bankgrupt.
	/// </summary>
	private string[] conso;

	void Start () {
		MainWheel = GameObject.Find("Main Wheel");
		spinButtonEffect = GameObject.Find("SpinButtonEffect");
		wheelAnimState = Animator.StringToHash("Base.New State");

		// Slot 0 is the human player. The n0 format adds group separators, which
		// CheckIfCanBuyVowel parses back; for example, 1250 gold shows as 1,250.
		scores[0].text = GameUI.gold.ToString("n0");

		CheckIfCanBuyVowel();
	}

	// reset variable for player
	public static void ResetVariable() {
		hasRead = false;
		firstSpin = true;
		spinning = true;
		hasPlayed = false;
		showAlphs = false;
		score = 0;
	}
	
	void Update () {
		// The 0.5 threshold treats a nearly stopped wheel as stopped. Clearing hasPlayed re-arms
		// the segment sounds for this stop.
		if (spinning && MainWheel.rigidbody2D.angularVelocity < 0.5) {
			spinning = false;
			hasPlayed = false;
		}
		// Time ended: the current player loses the turn
		if (Timer.timeLeft == 0 && Timer.timerEnabled) {
			// The timer is disabled first so this branch runs once per timeout. Score 5 makes
			// AfterTurn pass the turn with no penalty, and the box and solve counters are reset as
			// the turn ends.
			Timer.timerEnabled = false;
			score = 5;
			MoveBox.currentBox = 0;
			Player.currentProcess = false;
			ShowAlphabets.solve_counter = 0;				
			ShowAlphabets.i = 0;
			AfterTurn();
		}
	}

	void OnCollisionEnter2D(Collision2D other) {
		// Plays the pointer's own clip on each wheel collision, except before the first spin.
		if (!firstSpin) {
			gameObject.audio.Play();
		}
	}

	/// <summary>
	/// Checks what DarkEdge of the wheel pointer is currently laying on
	/// </summary>
	/// <param name="other">
	/// DarkEdge of the wheel which the pointer is currently colliding with
	/// </param>
	void OnTriggerStay2D(Collider2D other) {
		// Put afterTurn() and Wheel.MoveBack() into if statement so that the MoveBack() will only be triggered once
		if (!spinning && !hasRead && !firstSpin) {
			// Runs on every physics step while the pointer stays on a segment until hasRead is
			// set, so score keeps being rewritten. With category index 2, part03 gives 900 * 2 =
			// 1800.
			switch (other.gameObject.name) {
				case "part01":  score = 750 * category.CategoryIndex; break;
				case "part02":  score = 500 * category.CategoryIndex; break;
				case "part03":  score = 900 * category.CategoryIndex; break;
				case "part04":  score = 700 * category.CategoryIndex; break;
				case "part05":  score = 600 * category.CategoryIndex; break;
				case "part06":  score = 800 * category.CategoryIndex; break;
				// In category index 5 this segment becomes the bonus shield, result code 6,
				// instead of a 250-point prize.
				case "part07":  if (category.CategoryIndex == 5) {
									score = 6;
								} else {
									score = 250 * category.CategoryIndex; } 
								break; // FREE PLAY
				// The penalty also scales by category: at index 3 this is 200 * 3 = 600, taken off
				// the player's balance in AfterTurn.
				case "part08":  minusScore = 200 * category.CategoryIndex; 
								score = 2; // Player/AI lost a turn
								if (!hasPlayed) {
									other.gameObject.audio.Play();
									hasPlayed = true;
								}
								break; 
				case "part09":  score = 750 * category.CategoryIndex; break;
				case "part10":  score = 500 * category.CategoryIndex; break;
				case "part11":  score = 600 * category.CategoryIndex; break;
				case "part12a": minusScore = 2500 * category.CategoryIndex;
								score = 2;  // Player/AI lost a turn
								if (!hasPlayed) {
									other.gameObject.audio.Play();
									hasPlayed = true;
								}
								break; 
				// Only the jackpot segment calls TriggerJackpot, and it does so on every stay
				// step. The sound, by contrast, is limited to one play by hasPlayed.
				case "part12b": score = 4;	// Jackpot
								wheel.TriggerJackpot();
								if (!hasPlayed) {
									other.gameObject.audio.Play();
									hasPlayed = true;
								}
								break; 
				case "part12c": score = 1; // Bankruptcy
								if (!hasPlayed) {
									other.gameObject.audio.Play();
									hasPlayed = true;
								}
								break; 
				case "part13":  score = 800 * category.CategoryIndex; break;
				case "part14":  score = 700 * category.CategoryIndex; break;
				case "part15":  score = 650 * category.CategoryIndex; break;
				case "part16":  minusScore = 800 * category.CategoryIndex;
								score = 2; // Player/AI lost a turn
								if (!hasPlayed) {
									other.gameObject.audio.Play();
									hasPlayed = true;
								}
								break; 
				case "part17":  score = 900 * category.CategoryIndex; break;
				case "part18":  score = 850 * category.CategoryIndex; break;
				case "part19":  score = 500 * category.CategoryIndex; break;
				case "part20":  score = 100 * category.CategoryIndex; break;
				case "part21":  score = 650 * category.CategoryIndex; break;
				case "part22":  score = 2500 * category.CategoryIndex; break;
				case "part23":  minusScore = 650 * category.CategoryIndex; 
								score = 2; // Player/AI lost a turn
								if (!hasPlayed) {
									other.gameObject.audio.Play();
									hasPlayed = true;
								}
								break;
				case "part24":  score = 550 * category.CategoryIndex; break;
				default: 		score = 100 * category.CategoryIndex; break;
			}
			
			// Unfreezes the wheel and starts its return. Both calls also repeat on each step until
			// hasRead is set.
			MainWheel.GetComponent<FreezeWheel>().SetFreezeWheel(false);
			wheel.MoveWheelBack();
		}
	}

	/// <summary>
	/// Marks the result as read, then calls AfterTurn() to apply it
	/// </summary>
	/// 
	public void HasReadAndAfterTurn() {
		// Setting hasRead first stops OnTriggerStay2D from rewriting score while AfterTurn acts on
		// it.
		hasRead = true;
		AfterTurn ();
	}

	/// <summary>
	/// Check if the user can buy vowel, if he cann't then disable the animation on the button
	/// AttachedTo (BuyVowel)
	/// </summary>
	private void CheckIfCanBuyVowel() {
		// Only the human in seat 0 is checked; for other players the button is left as it is.
		if (Player.currentPlayer == 0) {
			Debug.Log ("VOWEL COUNTER " + ShowAlphabets.vowel_counter + " " + CreateTiles.word_vol.Count);

			// Reads the balance from the displayed text rather than from GameUI.gold, so that text
			// must already be current. A balance of 250 or more is required.
			if (int.Parse (scores [0].text, System.Globalization.NumberStyles.AllowThousands) >= 250) {
				// The button is enabled while at least one of the five vowels is still unused.
				if (!ShowAlphabets.used.Contains ("a") ||
								!ShowAlphabets.used.Contains ("e") ||
								!ShowAlphabets.used.Contains ("i") ||
								!ShowAlphabets.used.Contains ("o") ||
								!ShowAlphabets.used.Contains ("u")) {
					SetClickable.Enable("BuyVowel");				
				}
				else {
					//there is no way you can buy vowel again if all vowels are used
					SetClickable.Disable("BuyVowel");
				}
			}
			else {
				SetClickable.Disable("BuyVowel");
			}
		}
	}

	/// <summary>
	/// Determines what should happen after certain score of turn.
	/// </summary> 
	private void AfterTurn() {
		#region Timer
		// Whatever the result, each call restarts the turn timer from timeGiven, leaves solving
		// mode, clears the typed tiles and enables Solve.
		Timer.timeLeft = Timer.timeGiven;
		Timer.timerEnabled = true;
		SBox.solving = false;
		Timer.Instance().ResetImage();
		for(int i=0;i<CreateTiles.spawnedText.Count;i++) {
			CreateTiles.spawnedText[i].GetComponent<TextMesh>().text = string.Empty;
		}
		SetClickable.Enable("Solve");
		ValidateAnimState();
		#endregion

		switch(score) {
		case 1:	conso = ShowAlphabets.consonants;
			if (Player.currentPlayer == 0 && PlayerPrefs.GetInt("shield") <= 0) {
				//enable buy shield
				GameManager.Instance().EnablePanel("BuyShield");
			} else if (Player.currentPlayer == 0 && PlayerPrefs.GetInt("shield") > 0) {
				GameManager.Instance().Bankgrupt();
			} else { //AI Player
				Bankgrupt();
			}
		break;
		
		// Lost turn: the penalty comes off player 0's gold or off another player's shown score,
		// both floored at 0, and then the turn moves on.
		case 2: spinButtonEffect.SetActive(true);
			// check if player1 then minus his gold
			if (Player.currentPlayer == 0) {
				GameUI.gold = GameUI.gold - minusScore;
				if (GameUI.gold <= 0) {
					GameUI.gold = 0;
				}
				// minusScore now holds the new gold so the shared display line below can show it;
				// for example, 1000 gold less 400 leaves 600.
				minusScore = GameUI.gold;
			}
			else {
				// For other players the score lives only in the text, so it is parsed, reduced and
				// written back.
				minusScore = int.Parse(Player.allPlayersScore[Player.currentPlayer].text, System.Globalization.NumberStyles.AllowThousands) - minusScore;
				if (minusScore <= 0) {
					minusScore = 0;
				}
			}

			scores[Player.currentPlayer].text = minusScore.ToString("n0");
			Player.previousPlayer = Player.currentPlayer;
			Player.currentPlayer = Player.currentPlayer + 1;
			// Wraps the seat index; with 3 players, seat 2 moves to 0.
			if (Player.currentPlayer > Player.noOfPlayers - 1) { Player.currentPlayer = 0; }
			
			CheckIfCanBuyVowel();

			if (Global._EN) {
				GameMaster.text = Player.allPlayersName[Player.previousPlayer].text + " lost a turn! " 
						+ Player.allPlayersName[Player.currentPlayer].text + "'s turn";
			} else {
				GameMaster.text = Player.allPlayersName[Player.previousPlayer].text + " telah hilang giliran! " +
						"Giliran " + Player.allPlayersName[Player.currentPlayer].text;
			}

			if (AI.singlePlayer) {
				AI.NextTurn();
			}

			//Disable consonants
			foreach(string C in ShowAlphabets.consonants) { SetClickable.Disable(C); }
				
			//Spin	
			if (!AI.singlePlayer || AI.player1turn) {
				SetClickable.Enable("Spin");
			}
			break;
			
		// Free play enables vowels as well as consonants, and the vowel disable at the end of
		// AfterTurn is skipped for this code.
		case 3: ShowAlphabets.freeplay = true; //Freeplay
			GameMaster.text = "Congratulations! You got a free play!";
			if (AI.singlePlayer && !AI.player1turn) {
				AI.AIPlay("pickcon");
			}
			else {
				MoveBox.currentBox = 1;
				SetClickable.Enable("Spin");
			}
			
			//Enable Consonant & Vowel			
			foreach(string C in ShowAlphabets.consonants) { SetClickable.Enable(C); }
			foreach(string V in ShowAlphabets.vowels) { SetClickable.Enable(V); }
			break;

		case 4: Debug.Log("After turn Jackpot");
			// The jackpot value becomes the current prize. An AI player goes straight to solving,
			// while a human gets the vowel check.
			GameUI.currentPrize = Category.jackpotScore;
			GameManager.Instance().jackpot = true;
			ShowAlphabets.RemainingLetterFromWords();
			
			if (AI.singlePlayer && !AI.player1turn) {
				Debug.Log("AI pickcon");
				AI.AIPlay("directSolve");
			}
		else{
			CheckIfCanBuyVowel();
		}
			break;

		// Timeout gets the same hand-over as a lost turn, but with no penalty and no vowel check.
		case 5:	spinButtonEffect.SetActive(true);
			Player.previousPlayer = Player.currentPlayer;
			Player.currentPlayer = Player.currentPlayer + 1;
			if (Player.currentPlayer > Player.noOfPlayers - 1) { Player.currentPlayer = 0; }
			
			if (Global._EN) {
				GameMaster.text = Player.allPlayersName[Player.previousPlayer].text + " lost a turn! " 
					+ Player.allPlayersName[Player.currentPlayer].text + "'s turn";
			} else {
				GameMaster.text = Player.allPlayersName[Player.previousPlayer].text + " telah hilang giliran! " +
					"Giliran " + Player.allPlayersName[Player.currentPlayer].text;
			}

			if (AI.singlePlayer) {
				AI.NextTurn();
			}

			//Disable consonants
			foreach(string C in ShowAlphabets.consonants) { SetClickable.Disable(C); }
				
			//Spin		
			if (!AI.singlePlayer || AI.player1turn) {
				SetClickable.Enable("Spin");
			}
			break;

		// Bonus shield sets currentPrize to 0 before the consonant pick that follows.
		case 6:	GameManager.Instance().bonusShield = true;
				if(Global._EN) {
					GameMaster.text = "Congratulations! You spinned Bonus Shield! Pick a consonant.";
				}else {
					GameMaster.text = "Tahniah! Anda dapat Perisai Muflis! Sila pilih huruf konsonan.";
				}
		
				GameUI.currentPrize = 0;
				
				foreach(string C in ShowAlphabets.consonants) { SetClickable.Enable(C); }
				
				if (AI.singlePlayer && !AI.player1turn) {
					AI.AIPlay("pickcon");
				}
				else {
					MoveBox.currentBox = 1;
				}
			
				CheckIfCanBuyVowel();
				break;
		// Any other value is a prize amount; it becomes currentPrize for the consonant the player
		// or AI picks next.
		default: if(Global._EN) {
						GameMaster.text = "Congratulations! You spinned $" + score + "! Pick a consonant.";
					}else {
						GameMaster.text = "Tahniah! Anda dapat $" + score + "! Sila pilih huruf konsonan.";
					}
					GameUI.currentPrize = score;
					
					foreach(string C in ShowAlphabets.consonants) { SetClickable.Enable(C); }
					
					if (AI.singlePlayer && !AI.player1turn) {
						AI.AIPlay("pickcon");
					}
					else {
						MoveBox.currentBox = 1;
					}
					
					CheckIfCanBuyVowel();
				Debug.Log("After Turn Current Player " + Player.currentPlayer);
				
				break;
		}
		
		// Gold is saved after every result. Then used letters and, except in free play, all vowels
		// are disabled, overriding any enable done in the branches above.
		GameUI.SaveGoldData();
		
		//Disable used alphabets
		foreach(string A in ShowAlphabets.used) { SetClickable.Disable(A); }
		
		if (score != 3) {
			foreach(string V in ShowAlphabets.vowels) { SetClickable.Disable(V); }
		}
	}

	private void ValidateAnimState() {
		// Clears the Move parameter while layer 0 of the animator is still in the MoveBack state.
		if (wheelAnimator.GetCurrentAnimatorStateInfo(0).IsName("MoveBack")) {
			wheelAnimator.SetBool("Move", false);
			Debug.Log ("Still in State 2");
		}
	}
	
	/// <summary>
	/// The current player goes bankrupt and the turn passes on.
	/// </summary> 
	public void Bankgrupt() {
		spinButtonEffect.SetActive(true);
		int currentScore = 0;
		Debug.Log("Bankgrupt Function");
					
		// Player 0 without a shield loses all gold. With a shield, the gold is kept and one shield
		// is used instead. Other players keep currentScore at 0, so their shown score becomes 0.
		if (Player.currentPlayer == 0 && PlayerPrefs.GetInt("shield") <= 0) {
			GameUI.gold = 0f;
		} else if (Player.currentPlayer == 0 && PlayerPrefs.GetInt("shield") > 0) {
			currentScore = (int)GameUI.gold;
			// The shield is used up instead of the gold
			Inventory.Instance().MinusShield();
		} // else AI PLAYER
					
		scores[Player.currentPlayer].text = currentScore.ToString("n0");
		// Unlike the lost-turn branches, previousPlayer is not updated here.
		Player.currentPlayer = Player.currentPlayer + 1;
		if (Player.currentPlayer > Player.noOfPlayers - 1) { Player.currentPlayer = 0; }
				
		if (Global._EN) {
			GameMaster.text = "Bankrupt! " + Player.allPlayersName[Player.currentPlayer].text + "'s turn";
		} else {
			GameMaster.text = "Muflis! Giliran " + Player.allPlayersName[Player.currentPlayer].text;
		}

		CheckIfCanBuyVowel();

		if (AI.singlePlayer) {
				AI.NextTurn();
		}
		
		//Disable consonants
		foreach(string C in conso) { SetClickable.Disable(C); }
			
		//Spin
		if (!AI.singlePlayer || AI.player1turn) {
			// Spin is enabled only in multiplayer or when AI.player1turn is set.
			SetClickable.Enable("Spin");
		}

		GameUI.SaveGoldData();
	}
}
