/*
 * Plays whole levels through scripted steps passed to Run (waits, taps on named objects, and key
 * presses with an optional hold time), then checks the scene, HUD texts, PlayerPrefs and static
 * fields left behind. Game state lives in PlayerPrefs and in statics such as SelectMe.SelectedCroc
 * and GameManager.LevelCompleted, so each test sets the crocodile and level it needs before Load
 * or PlayLevel. Timing checks use ranges or waits fitted to the per-level time limits.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	[Fact]
	public void A_level_brings_the_crocodile_then_help_and_task_and_lets_it_walk_turn_bite_and_eat () {
		SelectMe.SelectedCroc = "Croc3";
		PlayerPrefs.SetInt("Level", 1);
		Load("Level1");
		Run("wait 2");
		GameObject Croc = GameObject.FindWithTag("Player");
		Assert.Equal("Croc3(Clone)", Croc.name);
		// The help pop-up opens by itself once the crocodile spawns, and the timer text must not
		// move while it is up.
		Assert.True(Shown("HelpPop"));
		string Clock = Find<GUIText>("TimerText").text;
		Run("tap TaskPatch", "wait 1");
		Assert.Equal(Clock, Find<GUIText>("TimerText").text);
		Run("tap HelpOk", "wait 1.1");
		Assert.Equal("TASK : Kill 4 people", Find<GUIText>("TaskText").text);
		// Closing help shows the task panel, and play stays frozen at time scale zero until
		// TaskClose is tapped.
		Assert.Equal(0f, Time.timeScale);
		Run("tap TaskClose", "key Space");
		Assert.True(Croc.GetComponent<Animation>().IsPlaying("biteHigh"));
		// Each bite gets 2.1 seconds to finish before the next Space, so three bites play out
		// before a 0.2 second forward walk.
		Run("wait 2.1", "key Space", "wait 2.1", "key Space", "wait 2.1", "key UpArrow 0.2");
		// The ranges absorb frame timing: a 0.2 second hold moves the crocodile to about z 5.7,
		// with the camera trailing at roughly 11.65 units.
		Assert.InRange(Croc.transform.position.z, 5.6f, 5.9f);
		Assert.InRange(Vector3.Distance(GameObject.Find("Main Camera").transform.position, Croc.transform.position), 11.6f, 11.7f);

		Run("key UpArrow 0.3", "wait 2");
		// One eaten person moves the counter to 1 of the level's 4 and adds 500 to the score.
		Assert.Equal("Kills :1/4", Find<GUIText>("CounterText").text);
		Assert.Equal("Score:500", Find<GUIText>("ScoreHUD").text);
		Run("key RightArrow 0.5");
		Assert.InRange(Croc.transform.eulerAngles.y, 19f, 21f);
		Run("key LeftArrow 0.5", "key UpArrow 0.5", "wait 0.5");
		// After the crocodile turns back and advances, the female enemy flees: its agent is
		// enabled, CanRun is set, and its z has left 24.
		Assert.True(Find<NavMeshAgent>("EnemyFeMale").enabled && Find<Animator>("EnemyFeMale").GetBool("CanRun"));
		Assert.NotEqual(24f, GameObject.Find("EnemyFeMale").transform.position.z);
		Assert.True(Find<Renderer>("Water").materials[0].GetTextureOffset("_MainTex").x > 0);
	}

	[Fact]
	public void Eating_every_target_completes_the_level_and_unlocks_the_next () {
		PlayLevel(2);
		Run(EatEveryone);
		Assert.Equal("LevelComplete", Scene);
		// Finishing level 2 raises LevelsUnlocked to 3, one past the level just won.
		Assert.Equal(3, PlayerPrefs.GetInt("LevelsUnlocked"));
		Assert.Equal(2500, PlayerPrefs.GetInt("LevelScore"));
	}

	[Fact]
	public void Running_out_of_time_or_of_health_opens_level_fail () {
		PlayLevel(2);
		// Level 2's limit is 70 seconds, so at 68 the level still runs, and three seconds later
		// the fail scene has loaded.
		Run("wait 68");
		Assert.Equal("Level2", Scene);
		Run("wait 3");
		Assert.Equal("LevelFail", Scene);

		PlayLevel(3);
		// At (6, 0, 32) the crocodile keeps losing health and reaches zero within 29 seconds,
		// playing the death animation before the fail scene.
		GameObject.FindWithTag("Player").transform.position = new Vector3(6, 0, 32);
		Run("wait 29");
		Assert.Equal(0, Controller.Health);
		Assert.True(GameObject.FindWithTag("Player").GetComponent<Animation>().IsPlaying("deathcrok"));
		Assert.Equal("Level3", Scene);
		Run("wait 3.5");
		Assert.Equal("LevelFail", Scene);
	}

	[Fact]
	public void Pause_freezes_play_and_offers_resume_restart_and_home () {
		SelectMe.SelectedCroc = "Croc1";
		PlayerPrefs.SetInt("Level", 2);
		Load("Level2");
		Run("wait 1", "tap PauseHUD");
		// Pause does nothing while the task panel of a freshly loaded level is open.
		Assert.False(Shown("Resume"));
		Run("tap TaskClose", "tap PauseHUD");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Shown("Resume") && Shown("Restart") && Shown("HomePause"));
		Run("tap Resume");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Shown("Resume"));

		Run("tap PauseHUD", "tap Restart", "wait 0.1");
		// Counts the Level2 loads in the log: one at the start and one for Restart, so Split
		// yields three pieces.
		Assert.Equal(2, Printed.Split("scene Level2").Length - 1);
		Run("wait 1", "tap TaskClose", "tap PauseHUD", "tap HomePause", "wait 0.1");
		Assert.Equal("Menu", Scene);

		PlayLevel(2);
		GameManager.LevelCompleted = true;
		Run("tap PauseHUD");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void Each_level_has_its_time_limit_and_fails_at_zero_unless_complete () {
		// Time limits in seconds for levels 1 to 15, indexed by level minus one. ResetTimer picks
		// the entry from the Level pref.
		int[] Limits = {60, 70, 90, 100, 120, 150, 150, 160, 170, 150, 200, 200, 230, 240, 250};
		for (int Level = 1; Level <= 15; Level++) {
			PlayerPrefs.SetInt("Level", Level);
			TimeManager.ResetTimer();
			Assert.Equal(Limits[Level - 1], TimeManager.guiTime);
		}

		SelectMe.SelectedCroc = "Croc1";
		PlayerPrefs.SetInt("Level", 3);
		Load("Level3");
		Run("wait 1");
		TimeManager.guiTime = 75.3f;
		Run("wait 0.1");
		// 75.3 seconds reads as 01:15, one minute and fifteen seconds with the fraction dropped.
		Assert.Equal("Time 01:15", Find<GUIText>("TimerText").text);
		Run("tap TaskClose");
		TimeManager.guiTime = 75.3f;
		// Sixty one-step key presses are expected to take exactly one second off the clock, from
		// 75.3 to 74.3.
		for (int Press = 0; Press < 60; Press++)
			Run("key LeftArrow");
		Assert.Equal(74.3f, TimeManager.guiTime, 2);
		// At zero the level fails only when LevelCompleted is false. The first check keeps Level3,
		// and the second sees LevelFail.
		GameManager.LevelCompleted = true;
		TimeManager.guiTime = 0f;
		Run("wait 0.1");
		Assert.Equal("Level3", Scene);
		GameManager.LevelCompleted = false;
		Run("wait 0.1");
		Assert.Equal("LevelFail", Scene);
	}

	[Fact]
	public void Levels_unlocked_only_rise_and_level_15_leads_to_game_win () {
		PlayerPrefs.SetInt("LevelsUnlocked", 9);
		PlayLevel(3);
		Run(EatEveryone);
		Assert.Equal("LevelComplete", Scene);
		// Completing level 3 with 9 already unlocked leaves the count at 9, so it never drops.
		Assert.Equal(9, PlayerPrefs.GetInt("LevelsUnlocked"));

		PlayLevel(15);
		Run(EatEveryone);
		// Level 15 is the last level, so completing it goes to GameWin and stores 16.
		Assert.Equal("GameWin", Scene);
		Assert.Equal(16, PlayerPrefs.GetInt("LevelsUnlocked"));
	}

	[Fact]
	public void A_bullet_costs_10_health_and_an_object_scores_only_on_its_first_hit () {
		PlayLevel(2);
		Run("key DownArrow 0.25");
		GameObject Crate = GameObject.Find("Crate1");
		int Score = PlayerPrefs.GetInt("LevelScore");
		// A crate hit pays 10, 20 or 30 and retags the crate NoScore, which is why the second hit
		// below adds nothing.
		Assert.Contains(Score, new[] {10, 20, 30});
		Assert.Equal("NoScore", Crate.tag);
		Assert.True(Crate.GetComponent<Rigidbody>().velocity.z < 0);
		Run("wait 1");
		Crate.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Crate.transform.position = GameObject.FindWithTag("Player").transform.position + new Vector3(0, 0, -2);
		Run("wait 0.1");
		Assert.Equal(Score, PlayerPrefs.GetInt("LevelScore"));
		Assert.True(Crate.GetComponent<Rigidbody>().velocity.y > 0);
		Crate.transform.position = GameObject.Find("EnemyMale").transform.position;
		Run("wait 0.1");
		Assert.False(GameObject.FindWithTag("Player").GetComponent<Animation>().IsPlaying("biteLow"));

		GameObject.FindWithTag("Player").transform.position = new Vector3(6, 0, 32);
		Run("wait 2");
		// Two seconds at (6, 0, 32) cost one bullet's 10 points, and the health bar fill narrows
		// to 190.8 pixels.
		Assert.Equal(90, Controller.Health);
		Assert.Equal(190.8f, Find<GUITexture>("HealthBarFill").pixelInset.width, 2);
	}
}
