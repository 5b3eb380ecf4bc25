/*
 * Runs the game from standard input: Main has Scenes.Boot register the scenes and ask for the
 * menu, runs one frame, then hands each line to Run until input ends. Run turns each command into
 * Host input followed by frame steps, and it converts seconds into whole frames through
 * Host.FrameTime.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game on the engine stand-in and plays the commands read from standard input, one a line:
/// tap NAME, key KEY [SECONDS], wait SECONDS, screen.
/// </summary>
public static class Program {
	public static void Main () {
		Scenes.Boot();
		Host.Frame();
		string Line;
		while ((Line = Console.ReadLine()) != null)
			Run(Line);
	}

	public static void Run (string Line) {
		// Splits into at most two pieces, so a NAME with spaces stays whole: "tap Buy 1" gives
		// "tap" and "Buy 1".
		string[] Words = Line.Trim().Split(new[] {' '}, 2);
		string Rest = Words.Length > 1 ? Words[1].Trim() : "";
		switch (Words[0]) {
		case "tap":
			GameObject Target = GameObject.Find(Rest);
			GUITexture Texture = Target ? Target.GetComponent<GUITexture>() : null;
			Rect Spot = Texture ? Texture.GetScreenRect() : new Rect();
			Vector2 Middle = new Vector2(Spot.x + Spot.width / 2, Spot.y + Spot.height / 2);
			// A finger reaches only what is on the screen.
			if (!Texture || !new Rect(0, 0, Screen.width, Screen.height).Contains(Middle)) {
				Console.WriteLine(Rest + " is not on screen");
				return;
			}
			// The tap is only read during the next frame, so that frame is run here.
			Host.Tap(Middle);
			Host.Frame();
			break;
		case "key":
			string[] Parts = Rest.Split(' ');
			// With no SECONDS word the press lasts one frame; Enum.Parse below throws on a name
			// that is not a KeyCode member.
			int Frames = Parts.Length > 1 ? FramesIn(Parts[1]) : 1;
			Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), Parts[0]), Frames);
			Wait(Frames);
			break;
		case "wait":
			Wait(FramesIn(Rest));
			break;
		case "screen":
			foreach (GUITexture Shown in UnityEngine.Object.FindObjectsOfType<GUITexture>())
				if (Shown.enabled)
					Console.WriteLine("texture " + Shown.gameObject.name + " " + Shown.GetScreenRect());
			foreach (GUIText Shown in UnityEngine.Object.FindObjectsOfType<GUIText>())
				if (Shown.enabled && Shown.text != "")
					Console.WriteLine("text " + Shown.gameObject.name + ": " + Shown.text);
			break;
		case "":
			break;
		default:
			Console.WriteLine("commands: tap NAME, key KEY [SECONDS], wait SECONDS, screen");
			break;
		}
	}

	static int FramesIn (string Seconds) {
		// For example, "0.5" gives 0.5 / (1/60) = 30 frames, and "0.001" rounds to 0 and is raised
		// to 1.
		return Math.Max(1, (int)Math.Round(float.Parse(Seconds, CultureInfo.InvariantCulture) / Host.FrameTime));
	}

	static void Wait (int Frames) {
		for (int i = 0; i < Frames; i++)
			Host.Frame();
	}
}
