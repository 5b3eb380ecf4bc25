/*
 * Walks the menu and the screens around a level: the camera-sliding main menu with its settings
 * and store panels, crocodile buying and choosing, video rewards, the level picker, the timed
 * loading screen, and the complete, fail and win screens. Checks read scene names, GUI texts and
 * textures, PlayerPrefs, and lines in the Printed log such as ads shown, URLs opened and shares
 * posted. Each test seeds PlayerPrefs or statics like SelectMe.SelectedCroc and Loading.LevelToGo
 * before Load, because each screen reads them on start.
 */
using Prime31;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class ScreenTests : GameTest {
	[Fact]
	public void Main_menu_slides_in_opens_its_panels_and_links () {
		// Seeds a billing price for the first sku, yet the first menu load still shows the plain
		// BUY label.
		GoogleIAB.prices[Skus[0]] = "$0.99";
		Run("wait 3");
		Assert.True(OnScreen("Play") && OnScreen("AchMenu"));
		Assert.Equal("    BUY", Find<GUIText>("BuyPrice1").text);
		Assert.Contains("Ad shown on the MENU page", Printed);
		Assert.Contains("Promotion buttons shown", Printed);

		Run("tap Settings", "wait 3");
		Assert.True(OnScreen("HomeSet") && !OnScreen("Play"));
		// Settings slides the camera right past x 15, and the store slides it left past x -15,
		// each within the three-second wait.
		Assert.True(GameObject.Find("Main Camera").transform.position.x > 15);
		Run("tap HomeSet", "wait 3", "tap Store", "wait 3");
		Assert.True(OnScreen("Buy6") && !OnScreen("Play"));
		Assert.True(GameObject.Find("Main Camera").transform.position.x < -15);
		// MGamesMenu opens the publisher search in the market and ShareMenu posts to Facebook.
		// Both effects are read from the log.
		Run("tap HomeStore", "wait 3", "tap MGamesMenu", "tap ShareMenu");
		Assert.True(OnScreen("Play") && !OnScreen("Buy6"));
		Assert.Contains("OpenURL market://search?q=pub:Sample Studio", Printed);
		Assert.Contains("Shared on Facebook", Printed);

		// The boot's inventory query has stored the price by now.
		Load("Menu");
		Assert.Equal(" $0.99", Find<GUIText>("BuyPrice1").text);
	}

	[Fact]
	public void Crocodile_selection_buys_unlocks_and_chooses () {
		// Next moves from the first crocodile to the second, which is locked and priced at 10000.
		Run("wait 3", "tap Play", "wait 0.1", "tap NextButton");
		Assert.True(Find<GUITexture>("Lock").enabled);
		Assert.Equal("Cost :$10000", Find<GUIText>("PriceLable").text);
		// With no cash, buying sends the player to the menu with the store panel in view.
		Run("tap BuyButn", "wait 3");
		Assert.Equal("Menu", Scene);
		Assert.True(OnScreen("Buy1"));

		PlayerPrefs.SetInt("TotalScore", 12000);
		Load("CrocSelection");
		Run("tap NextButton", "tap BuyButn");
		// 12000 less the 10000 price leaves 2000 cash, and CrocUStatus2 records the unlock.
		Assert.Equal(2000, Cash);
		Assert.Equal(1, PlayerPrefs.GetInt("CrocUStatus2"));
		Assert.False(Find<GUITexture>("Lock").enabled);
		// The third crocodile is still locked, so selecting it also leads to the menu.
		Run("tap NextButton", "tap HiddenSelector", "wait 0.1");
		Assert.Equal("Menu", Scene);

		Load("CrocSelection");
		Run("tap Plus");
		// Plus opens the store overlay in place, while Escape and Back both return to the menu.
		Assert.True(Shown("StoreObj"));
		Run("key Escape", "wait 0.1");
		Assert.Equal("Menu", Scene);
		Load("CrocSelection");
		Run("tap Back", "wait 0.1");
		Assert.Equal("Menu", Scene);

		Load("CrocSelection");
		// Once the second crocodile is owned, selecting it opens the level picker, and picking a
		// level spawns Croc2 in it.
		Run("tap NextButton", "tap HiddenSelector", "wait 1.2");
		Assert.Equal("LevelSelection", Scene);
		Run("tap HiddenSelector", "wait 1.2");
		Assert.Equal("Croc2(Clone)", GameObject.FindWithTag("Player").name);
	}

	[Fact]
	public void A_finished_video_adds_500_cash_and_an_unready_one_asks_to_wait () {
		Run("wait 3", "tap Play", "wait 0.1", "tap WatchVideo");
		Assert.Equal(500, Cash);
		Assert.Equal("$500", Find<GUIText>("MoneyAvail").text);
		Assert.Contains("Toast: Congratulations! 500 Cash added succesfully.", Printed);

		// With ads marked uninitialized, the tap only shows the wait toast and cash stays at 500.
		Advertisement.isInitialized = false;
		Run("tap WatchVideo");
		Assert.Equal(500, Cash);
		Assert.Contains("Toast: Video is getting ready, please wait", Printed);
	}

	[Fact]
	public void Level_picker_locks_past_the_unlocked_levels_and_opens_the_chosen_one () {
		SelectMe.SelectedCroc = "Croc1";
		PlayerPrefs.SetInt("LevelsUnlocked", 2);
		Load("LevelSelection");
		// The picker opens on the highest unlocked level, here 2. Next reaches the locked level 3,
		// and selecting it opens the menu store.
		Assert.False(Find<GUITexture>("LevelLock").enabled);
		Run("tap NextButton");
		Assert.True(Find<GUITexture>("LevelLock").enabled);
		Run("tap HiddenSelector", "wait 3");
		Assert.Equal("Menu", Scene);
		Assert.True(OnScreen("Buy1"));

		Load("LevelSelection");
		Run("key Escape", "wait 0.1");
		Assert.Equal("CrocSelection", Scene);
		Load("LevelSelection");
		Run("tap Back", "wait 0.1");
		Assert.Equal("CrocSelection", Scene);

		Load("LevelSelection");
		Run("tap PrevButton", "tap HiddenSelector", "wait 0.1");
		// Choosing a level passes through Loading, which opens the level after about a second and
		// saves its number.
		Assert.Equal("Loading", Scene);
		Run("wait 1.1");
		Assert.Equal("Level1", Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void Loading_pulses_cycles_its_frames_and_loads_the_scene_after_one_second () {
		// LevelToGo names the scene that Loading opens, so it is set before the scene starts.
		Loading.LevelToGo = "LevelSelection";
		Load("Loading");
		GUITexture Loader = Find<GUITexture>("Loader");
		Texture Frame = Loader.texture;
		float Alpha = Loader.color.a;
		Run("wait 0.25");
		// Within a quarter second the loader shows another frame and a different alpha, and the
		// scene switches between 0.75 and 1.05 seconds.
		Assert.NotSame(Frame, Loader.texture);
		Assert.NotEqual(Alpha, Loader.color.a);
		Run("wait 0.5");
		Assert.Equal("Loading", Scene);
		Run("wait 0.3");
		Assert.Equal("LevelSelection", Scene);
	}

	[Fact]
	public void Level_complete_adds_score_and_bonus_posts_the_total_and_routes_its_buttons () {
		PlayerPrefs.SetInt("Level", 3);
		PlayerPrefs.SetInt("LevelScore", 2500);
		PlayerPrefs.SetInt("TotalScore", 1000);
		Load("LevelComplete");
		Run("wait 1.5");
		// Cash less the 2500 level score and the 1000 earlier total leaves the bonus, which is 120
		// or 150 here.
		int Bonus = Cash - 3500;
		Assert.Contains(Bonus, new[] {120, 150});
		Assert.Equal("Total Score   : " + Cash, Find<GUIText>("TotalScore").text);
		// The new total is posted as the leaderboard best score and unlocks the first achievement.
		Assert.Equal(Cash, PlayGameServices.bestScores[GSConfig.LeaderBoardID]);
		Assert.Equal(new[] {GSConfig.ACH_1}, PlayGameServices.achievements);
		Assert.Contains("Ad shown on the LEVELCOMPLETE page", Printed);

		Run("tap MGames", "tap Share", "tap LBoard", "tap Achieve");
		Assert.Contains("OpenURL market://search?q=pub:Northwind Studio", Printed);
		Assert.Contains("Shared on Facebook", Printed);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID: best score " + Cash, Printed);
		Assert.Contains("Achievements unlocked: YOUR_ACHIEVEMENT_ID_1", Printed);

		Run("tap Replay", "wait 0.1");
		Assert.Equal("Level3", Scene);
		Load("LevelComplete");
		Run("wait 1", "tap NextButton", "wait 0.1");
		Assert.Equal("CrocSelection", Scene);
		// Next advances the Level pref from 3 to 4 and opens crocodile selection.
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		Load("LevelComplete");
		Run("wait 1", "tap Home", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void Level_fail_shows_its_ad_and_retries_the_level_or_goes_home () {
		PlayerPrefs.SetInt("Level", 4);
		Load("LevelFail");
		Run("wait 1", "tap Mgames", "tap RetryButton", "wait 0.1");
		Assert.Contains("Ad shown on the LEVELFAIL page", Printed);
		Assert.Contains("OpenURL market://search?q=pub:Northwind Studio", Printed);
		Assert.Equal("Level4", Scene);
		Load("LevelFail");
		Run("wait 1", "tap Home", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void Game_win_adds_score_and_bonus_shows_them_and_routes_its_buttons () {
		PlayerPrefs.SetInt("Level", 15);
		PlayerPrefs.SetInt("LevelScore", 2500);
		PlayerPrefs.SetInt("TotalScore", 100);
		Load("GameWin");
		// 2500 level score plus the 100 earlier total is 2600, so the rest of Cash is the last
		// level's bonus, 600 or 750.
		int Bonus = Cash - 2600;
		Assert.Contains(Bonus, new[] {600, 750});
		Assert.Equal("Level Score  : 2500", Find<GUIText>("ScoreText").text);
		Assert.Equal("Total Score   : " + Cash, Find<GUIText>("TotalScore").text);
		Assert.Equal("Bonus           : " + Bonus, Find<GUIText>("BonusScore").text);
		Run("wait 2.5", "tap Achieve");
		Assert.Contains("Achievements unlocked:", Printed);
		Run("tap Home", "wait 0.1");
		Assert.Equal("Menu", Scene);
	}

	[Fact]
	public void Both_pickers_stop_at_their_ends_and_crocodiles_are_priced_by_slot () {
		PlayerPrefs.SetInt("CrocUStatus1", 0);
		Load("CrocSelection");
		// Opening crocodile selection sets the first crocodile's status back to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("CrocUStatus1"));
		Run("tap PrevButton", "tap NextButton");
		string Prices = Find<GUIText>("PriceLable").text;
		for (int i = 0; i < 4; i++) {
			Run("tap NextButton");
			Prices += " " + Find<GUIText>("PriceLable").text;
		}
		Run("tap PrevButton");
		Prices += " " + Find<GUIText>("PriceLable").text;
		// Prev stops at the first slot, then Next visits slots 2 to 5, and a fifth Next stays on
		// slot 5, so 50000 repeats before Prev returns to 40000.
		Assert.Equal("Cost :$10000 Cost :$25000 Cost :$40000 Cost :$50000 Cost :$50000 Cost :$40000", Prices);

		SelectMe.SelectedCroc = "Croc1";
		PlayerPrefs.SetInt("LevelsUnlocked", 15);
		Load("LevelSelection");
		Run("tap NextButton", "tap HiddenSelector");
		// With all 15 levels unlocked, the picker opens on 15 and Next cannot go past it.
		Assert.Equal(15, PlayerPrefs.GetInt("Level"));
		Load("LevelSelection");
		for (int i = 0; i < 16; i++)
			Run("tap PrevButton");
		Run("tap NextButton", "tap HiddenSelector");
		// Sixteen Prev taps stop at level 1, so one Next selects 2.
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
	}
}
