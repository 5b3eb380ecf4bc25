/*
 * Checks billing and game-services flows through the static lists and maps of GoogleIAB and
 * PlayGameServices, which are seeded and read directly: owned and approved skus, prices,
 * achievements and best scores. A purchase grants something only when its sku is approved, and the
 * grant shows up in the PlayerPrefs values that Granted reads back. The game-services test reboots
 * the host to see a stored counter array loaded, then steps through achievement thresholds and
 * cloud saving.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest {
	[Fact]
	public void Store_purchases_grant_only_what_billing_approved () {
		GoogleIAB.owned.Add(Skus[4]);
		GoogleIAB.prices[Skus[4]] = "$1.99";
		// During the 5.1 second boot, the owned sku is consumed and granted for 25000, and its
		// price is stored under the sku name.
		Run("wait 5.1");
		Assert.Equal(25000, Cash);
		Assert.Empty(GoogleIAB.owned);
		Assert.Equal("$1.99", PlayerPrefs.GetString(Skus[4]));

		// Nothing is approved yet, so Buy4 and Buy1 change neither cash nor the no-ads flag.
		Run("tap Store", "wait 3", "tap Buy4", "tap Buy1");
		Assert.Equal(25000, Cash);
		Assert.Equal("", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		GoogleIAB.approved.AddRange(new[] {Skus[0], Skus[3]});
		Run("tap Buy4", "tap Buy1");
		// Once both are approved, Buy4 adds 5000 to reach 30000, and Buy1 sets the no-ads flag to
		// "true".
		Assert.Equal(30000, Cash);
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		Load("Menu");
		Run("wait 3");
		// Only the log after the last menu load is searched, so the earlier promotion line does
		// not count.
		Assert.DoesNotContain("Promotion buttons shown", Printed.Substring(Printed.LastIndexOf("scene Menu")));

		GoogleIAB.approved.AddRange(new[] {Skus[1], Skus[2]});
		Load("CrocSelection");
		Run("tap BuyCocs");
		Assert.Equal(1, PlayerPrefs.GetInt("CrocUStatus5"));
		Load("LevelSelection");
		Run("tap BuyLevels");
		Assert.Equal(15, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void Each_sku_grants_its_own_thing_on_purchase_and_on_consume_and_an_unknown_one_is_consumed () {
		Run("wait 5.1");
		// Each entry is Granted's output for one sku: the no-ads flag, the unlocked crocodile
		// count, the unlocked levels and the total score.
		string[] Grants = {"true 0 0 0", " 5 0 0", " 0 15 0", " 0 0 5000", " 0 0 25000", " 0 0 50000"};
		for (int i = 0; i < 6; i++) {
			PlayerPrefs.DeleteAll();
			GoogleIAB.approved.Add(Skus[i]);
			GoogleIAB.purchaseProduct(Skus[i]);
			Assert.Equal(Grants[i], Granted());
			// Prefs are cleared between purchase and consume, so both paths must grant the same
			// thing on their own.
			PlayerPrefs.DeleteAll();
			GoogleIAB.consumeProduct(Skus[i]);
			Assert.Equal(Grants[i], Granted());
		}
		PlayerPrefs.DeleteAll();
		GoogleIAB.approved.Add("unknown.sku");
		GoogleIAB.purchaseProduct("unknown.sku");
		Assert.Empty(GoogleIAB.owned);
		Assert.Equal(" 0 0 0", Granted());
	}

	static string Granted () {
		// Sums the five CrocUStatus flags, so a full unlock reads as 5.
		int Crocs = Enumerable.Range(1, 5).Sum(i => PlayerPrefs.GetInt("CrocUStatus" + i));
		return PlayerPrefs.GetString(gameConfigs.NoAdsDone) + " " + Crocs + " " + PlayerPrefs.GetInt("LevelsUnlocked") + " " + PlayerPrefs.GetInt("TotalScore");
	}

	[Fact]
	public void Game_services_keep_counters_unlock_achievements_sign_in_and_save_to_the_cloud () {
		// A fresh install holds 18 collection counters.
		Assert.Equal(18, PlayerPrefsX.GetIntArray("objCollectedCount").Length);
		PlayerPrefsX.SetIntArray("objCollectedCount", new[] {7, 8});
		Host.Reset();
		Scenes.Boot();
		Host.Frame();
		Assert.Equal(new[] {7, 8}, GSConfig.objCollectList);

		PlayerPrefs.SetInt("TotalScore", 2999);
		GSConfig.CheckAchievments();
		Assert.Empty(PlayGameServices.achievements);
		PlayerPrefs.SetInt("TotalScore", 15000);
		GSConfig.CheckAchievments();
		// 2999 unlocks nothing, 15000 unlocks the first four achievements, and 20000 adds a fifth.
		Assert.Equal(new[] {GSConfig.ACH_1, GSConfig.ACH_2, GSConfig.ACH_3, GSConfig.ACH_4}, PlayGameServices.achievements);
		PlayerPrefs.SetInt("TotalScore", 20000);
		GSConfig.CheckAchievments();
		Assert.Equal(5, PlayGameServices.achievements.Count);

		PlayerPrefs.SetInt("bestDistance", 120);
		PlayerPrefs.SetInt("totalCoins", 45);
		GSConfig.SaveMyDataSavedGames();
		GSConfig.ShowSavedGames();
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Contains("Saved Game Progress.. 120 Best Distance, 45 Coins, 1 Total Gems", Printed);
		// The snapshot joins best distance, coins and gems with underscores.
		Assert.Contains("Snapshot trainsimSavedKey: 120_45_1", Printed);
	}
}
