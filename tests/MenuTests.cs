/*
 * Drives the menus with the Game helper's host commands, then checks the loaded scene, saved
 * preferences and which objects exist. The tests cover guest sign-in, the player count, quitting
 * through the rating dialog, an avatar kept across a restart, the option panels, the leaderboard,
 * volume, log-out, the Malay build, analytics hits, phone calls, app pause and Facebook sign-in.
 * Each test builds a fresh Game on its own temporary preferences file, and disposing the Game
 * deletes that file. Restart reuses the file so that it stands for a relaunch.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void PlayAsGuestWaitsForTheButtonThenSavesTheGuestIdAndGoesToTheAvatars() {
		using (Game game = new Game()) {
			// Straight after start the button is not yet interactable, so the host refuses the
			// press. After one second of frames the same press goes through.
			Assert.Contains("not interactable", game.Run("press PlayAsGuestButton Click"));
			game.Run("wait 1", "press PlayAsGuestButton Click");
			Assert.Equal("AvatarScene", game.Scene);
			// The guest id is stored under AAID and must parse as a GUID.
			Assert.True(Guid.TryParse(PlayerPrefs.GetString("AAID"), out _));
		}
	}

	[Fact]
	public void ThePlayersCountStaysBetweenTwoAndThree() {
		using (Game game = new Game()) {
			// Two presses upward must end on 3, and two presses downward must end on 2. The sprite
			// name must follow the count.
			game.Run("press Increase Click", "press Increase Click");
			Assert.Equal(3, mainmenu.totalPlayers);
			Assert.Equal("3 Players", Game.Find<SpriteRenderer>("NoOfPlayers").sprite.name);
			game.Run("press Decrease Click", "press Decrease Click");
			Assert.Equal(2, mainmenu.totalPlayers);
			Assert.Equal("2 Players", Game.Find<SpriteRenderer>("NoOfPlayers").sprite.name);
		}
	}

	[Fact]
	public void EscapeOnTheMainMenuAsksForARatingAndQuitsUnlessRated() {
		using (Game game = new Game()) {
			// Answering RATED closes the dialog without quitting. A second answer then finds no
			// dialog. Only DECLINED after a fresh escape quits.
			game.Run("key escape", "answer RATED");
			Assert.False(game.host.Quit);
			Assert.Contains("no dialog is open", game.Run("answer DECLINED"));
			game.Run("key escape", "answer DECLINED");
			Assert.True(game.host.Quit);
		}
	}

	[Fact]
	public void TheAvatarAndNameAreSavedAndShownAgainAfterARestart() {
		using (Game game = new Game()) {
			game.Run("wait 1", "press PlayAsGuestButton Click", "type NameInput Bella", "press AvatarNavigation ShowFemaleImage",
				"press AvatarNavigation Next", "press AvatarNavigation LoadCategoryScene");
			Assert.Equal("F01", PlayerPrefs.GetString("playerAvatar"));
			// The restart keeps the saved name and avatar. So the guest press now skips the avatar
			// screen and lands on PlayMenu.
			using (Game again = game.Restart()) {
				again.Run("wait 1", "press PlayAsGuestButton Click");
				Assert.Equal("PlayMenu", again.Scene);
				again.Run("press Back GoToScene AvatarScene");
				Assert.Equal("Bella", Game.Find<UnityEngine.UI.InputField>("NameInput").text);
				// Active is a GameObject.Find check, so only the saved avatar F01 exists in the
				// scene and M00 is absent.
				Assert.True(Game.Active("F01"));
				Assert.False(Game.Active("M00"));
				again.Run("press AvatarNavigation ShowMaleImage", "press AvatarNavigation LoadCategoryScene");
				Assert.Equal("M00", PlayerPrefs.GetString("playerAvatar"));
			}
		}
	}

	[Fact]
	public void TheOptionPanelsOpenOneAtATimeAndCloseOnASecondPress() {
		using (Game game = new Game()) {
			game.ToCategories();
			// Opening the shop panel while the settings panel is open must close the settings
			// panel. Pressing the shop button again closes the shop.
			game.Run("press OptionPanel OpenSettingPanel", "press OptionPanel OpenIAPPanel");
			Assert.True(Game.Active("IAPPanel"));
			Assert.False(Game.Active("SettingPanel"));
			game.Run("press OptionPanel OpenIAPPanel");
			Assert.False(Game.Active("IAPPanel"));
		}
	}

	[Fact]
	public void TheLeaderboardPlacesThePlayerByGoldAndKeepsItsSize() {
		using (Game game = new Game()) {
			// The gold is set after the daily bonus, so the leaderboard sees exactly 175000 and
			// places Alice third.
			game.ToCategories(175000);
			game.Run("press OptionPanel OpenLeaderBoardPanel");
			Assert.Equal("Alice", Game.Text("RankName3"));
			Assert.Equal("175000", Game.Text("RankScore3"));
			Assert.Equal("Devi", Game.Text("RankName5"));
		}
	}

	[Fact]
	public void TheVolumeButtonMutesAndUnmutes() {
		using (Game game = new Game()) {
			game.ToCategories();
			game.Run("press OptionPanel OpenSettingPanel", "press Volume Click");
			// Muting drops the listener volume to 0 and swaps the icon to the sprite named "0". A
			// second press brings the volume back to 1.
			Assert.Equal(0f, AudioListener.volume);
			Assert.Equal("0", Game.Find<UnityEngine.UI.Image>("Volume").sprite.name);
			game.Run("press Volume Click");
			Assert.Equal(1f, AudioListener.volume);
		}
	}

	[Fact]
	public void LogOutForgetsTheGuestAndGoesToTheMainMenu() {
		using (Game game = new Game()) {
			game.ToCategories();
			game.Run("press OptionPanel OpenSettingPanel", "press LogOut LogOut");
			Assert.Equal("mainmenu", game.Scene);
			// Log-out leaves AAID as an empty string.
			Assert.Equal(string.Empty, PlayerPrefs.GetString("AAID"));
		}
	}

	[Fact]
	public void EscapeStepsBackToTheMainMenuFromTheMenus() {
		using (Game game = new Game()) {
			game.ToCategories();
			game.Run("key escape");
			Assert.Equal("mainmenu", game.Scene);
		}
	}

	[Fact]
	public void TheMalayBuildShowsMalayTextsAndPhrases() {
		using (Game game = new Game(malay: true)) {
			// With 0 gold, category 1 is locked and shows its Malay unlock message. Category 0
			// then draws its phrase from the Malay animal list.
			game.ToCategories(0);
			Assert.Equal("PILIH KATEGORI", Game.Text("CategoryTitle"));
			game.Run("press Categories Clicked 1");
			Assert.Equal("Peringkat ini memerlukan 5000 untuk dibuka", Game.Text("PointToUnlock2"));
			game.Run("press Categories Clicked 0");
			Assert.Contains(Game.Find<CreateTiles>("CreateTiles").OriWordToSolve, System.IO.File.ReadAllLines("Resources/Words/MY/Animal.txt"));
		}
	}

	[Fact]
	public void EachSceneLogsItsAnalyticsScreen() {
		using (Game game = new Game()) {
			game.ToRound();
			foreach (string screen in new[] { "MainMenuScene", "AvatarSelectionScene", "DailyBonusMenuScene", "CategoryScene", "GameScene" })
				Assert.Contains("Analytics: screen hit com.drabera.theamazingwheel - " + screen, game.Log);
		}
	}

	[Fact]
	public void APhoneCallPausesTheAudioUntilItEnds() {
		using (Game game = new Game()) {
			// The short wait lets a frame pick up the call status. Status 1 pauses the audio and
			// status 0 resumes it.
			game.Run("call 1", "wait 0.1");
			Assert.True(AudioListener.pause);
			Assert.Contains("call status: 1", game.Log);
			game.Run("call 0", "wait 0.1");
			Assert.False(AudioListener.pause);
		}
	}

	[Fact]
	public void PausingTheAppSilencesTheCameraUntilItResumes() {
		using (Game game = new Game()) {
			game.Run("pause on");
			// The pause toggles the AudioListener on the main camera, not the global volume.
			Assert.False(Camera.main.GetComponent<AudioListener>().enabled);
			game.Run("pause off");
			Assert.True(Camera.main.GetComponent<AudioListener>().enabled);
		}
	}

	[Fact]
	public void AFacebookLoginFillsInTheNameOnTheAvatarScreen() {
		using (Game game = new Game()) {
			game.Run("press FbSetup Login");
			Assert.Equal("AvatarScene", game.Scene);
			Assert.Equal(FB.UserName, Game.Find<UnityEngine.UI.InputField>("NameInput").text);
		}
	}
}
