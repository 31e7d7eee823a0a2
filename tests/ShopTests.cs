/*
 * xUnit tests that drive the game through the Game harness. Each test builds a Game, runs scripted
 * "press", "wait", "type" and "key" steps, then checks PlayerPrefs values, on-screen text and the
 * current scene. Unibill.Unibiller.PayNextPurchase is called before the press whose purchase
 * should succeed. Restart opens a second Game where a test checks that state outlasts the first
 * session.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests {

	[Fact]
	public void AnUnpaidPurchaseLeavesTheGoldAndTheShopUsable() {
		using (Game game = new Game()) {
			game.ToCategories(400);
			game.Run("press Inventory InitPurchase com.drabera.rodaimpian.goldtier1", "wait 2",
				"press Inventory InitPurchase com.drabera.rodaimpian.goldtier1", "wait 2");
			// Splitting on "not paid" and subtracting one counts its occurrences, so two unpaid
			// presses must log it twice, meaning the second press still reaches the purchase path.
			Assert.Equal(2, game.Log.Split("not paid").Length - 1);
			Assert.Equal(400, PlayerPrefs.GetFloat("gold"));
		}
	}

	[Fact]
	public void APaidPurchaseAddsWhatTheItemGives() {
		using (Game game = new Game()) {
			game.ToCategories(400);
			Unibill.Unibiller.PayNextPurchase();
			game.Run("press Inventory InitPurchase com.drabera.rodaimpian.goldtier1", "wait 2");
			Unibill.Unibiller.PayNextPurchase();
			game.Run("press Inventory InitPurchase com.drabera.rodaimpian.shieldx5", "wait 2");
			// Starting from 400, only goldtier1 adds gold here, so it must give 10000 to reach
			// 10400.
			Assert.Equal(10400, PlayerPrefs.GetFloat("gold"));
			Assert.Equal(5, PlayerPrefs.GetInt("shield"));
			// The Gold label shows the stored float with a thousands separator.
			Assert.Equal("10,400", Game.Text("Gold"));
			Assert.Equal("5", Game.Text("Shield"));
		}
	}

	[Fact]
	public void ThePaidPackageUnlocksEveryCategory() {
		using (Game game = new Game()) {
			game.ToCategories(0);
			Unibill.Unibiller.PayNextPurchase();
			game.Run("press Inventory InitPurchase com.drabera.rodaimpian.package", "wait 2", "press Categories Clicked 14");
			Assert.Equal("wheeloffortune", game.Scene);
			Assert.Equal("Landmark", Category.category);
		}
	}

	[Fact]
	public void ALockedCategoryWithEnoughGoldIsUnlockedForItsCostForGood() {
		using (Game game = new Game()) {
			game.ToCategories(16000);
			game.Run("press Categories Clicked 3");
			// Category 3 costs 15000, so 16000 leaves 1000 after unlocking, as checked below.
			Assert.Equal("15000", Game.Text("PointToUnlock"));
			game.Run("press CategoryManager UnlockLevel", "wait 1");
			Assert.False(Game.Active("UnlockPopUp"));
			Assert.Equal(1000, PlayerPrefs.GetFloat("gold"));
			Assert.Equal("1,000", Game.Text("Gold"));
			using (Game again = game.Restart()) {
				again.Run("wait 1", "press PlayAsGuestButton Click", "press Categories Clicked 3");
				Assert.Equal("wheeloffortune", again.Scene);
			}
		}
	}

	[Fact]
	public void ALockedCategoryWithTooLittleGoldAsksToBuyCoins() {
		using (Game game = new Game()) {
			// 4999 is one coin under the 5000 that category 1 needs, so the buy-coins message
			// shows instead of the unlock pop-up.
			game.ToCategories(4999);
			game.Run("press Categories Clicked 1");
			Assert.Equal("CategoryScene", game.Scene);
			Assert.False(Game.Active("UnlockPopUp"));
			Assert.Equal("This level require 5000 coins to unlock", Game.Text("PointToUnlock2"));
		}
	}

	[Fact]
	public void TheDailyBonusIsSpunOnceADayThenTheRouteSkipsIt() {
		using (Game game = new Game()) {
			game.Run("wait 1", "press PlayAsGuestButton Click", "type NameInput Alice", "press AvatarNavigation LoadCategoryScene");
			Assert.Equal("PlayMenu", game.Scene);
			game.Run("press DailyBonus Spin", "wait 1");
			float gold = PlayerPrefs.GetFloat("gold");
			Assert.Equal(gold.ToString("n0"), Game.Text("PrizeText"));
			Assert.Equal(gold.ToString("n0"), Game.Text("Gold"));
			// A second spin on the same day must leave the gold unchanged.
			game.Run("press DailyBonus Spin", "press DailyBonus Continue");
			Assert.Equal(gold, PlayerPrefs.GetFloat("gold"));
			Assert.Equal("CategoryScene", game.Scene);
			using (Game again = game.Restart()) {
				again.Run("wait 1", "press PlayAsGuestButton Click");
				Assert.Equal("CategoryScene", again.Scene);
				// Moving sysTime back one day and one minute makes the bonus due again, so the
				// route returns to PlayMenu.
				PlayerPrefs.SetString("sysTime", DateTime.Now.AddDays(-1).AddMinutes(-1).ToString());
				again.Run("key escape", "wait 1", "press PlayAsGuestButton Click");
				Assert.Equal("PlayMenu", again.Scene);
			}
		}
	}
}
