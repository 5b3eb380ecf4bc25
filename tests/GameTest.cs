using System;
using System.IO;
using System.Reflection;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and a fresh boot of the example on the engine stand-in, and plays it
/// with the example's own commands. What the game and the stand-ins print is kept in Output.
/// </summary>
public abstract class GameTest {
	protected StringWriter Output = new StringWriter();
	protected static string[] Skus = InAppPurchaseManager.allSkus;
	protected static string[] EatEveryone = {"key UpArrow 2", "wait 2", "key UpArrow 2", "wait 2", "key UpArrow 2", "wait 2", "key UpArrow 2", "wait 2"};

	protected GameTest () {
		Console.SetOut(Output);
		Console.SetError(Output);
		Host.Reset();
		PlayerPrefs.DeleteAll();
		foreach (FieldInfo Handlers in typeof(GoogleIABManager).GetFields())
			Handlers.SetValue(null, null);
		GoogleIAB.approved.Clear();
		GoogleIAB.owned.Clear();
		GoogleIAB.prices.Clear();
		PlayGameServices.signedIn = false;
		PlayGameServices.bestScores.Clear();
		PlayGameServices.achievements.Clear();
		PlayGameServices.snapshots.Clear();
		PlayGameServices.descriptions.Clear();
		Scenes.Boot();
		Host.Frame();
	}

	protected void Run (params string[] Commands) {
		foreach (string Command in Commands)
			Program.Run(Command);
	}

	protected void Load (string Scene) {
		Application.LoadLevel(Scene);
		Run("wait 0.1");
	}

	// Starts a level past the first with the first crocodile, and closes its task panel.
	protected void PlayLevel (int Level) {
		SelectMe.SelectedCroc = "Croc1";
		PlayerPrefs.SetInt("Level", Level);
		Load("Level" + Level);
		Run("wait 1", "tap TaskClose");
	}

	protected string Scene { get { return Application.loadedLevelName; } }
	protected string Printed { get { return Output.ToString(); } }
	protected int Cash { get { return PlayerPrefs.GetInt("TotalScore"); } }
	protected static T Find<T> (string Name) where T : Component { return GameObject.Find(Name).GetComponent<T>(); }
	protected static bool Shown (string Name) { return GameObject.Find(Name) != null; }

	protected static bool OnScreen (string Name) {
		Rect Spot = Find<GUITexture>(Name).GetScreenRect();
		return Spot.x >= 0 && Spot.y >= 0 && Spot.x + Spot.width <= Screen.width && Spot.y + Spot.height <= Screen.height;
	}
}
