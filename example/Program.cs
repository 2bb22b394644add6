// Plays the host's part: builds the scenes and turns typed commands into taps, waits and button presses.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program {

	/// <summary>
	/// Each known command then runs one frame, or a wait's frames; unknown words run none.
	/// </summary>
	public static void Main () {
		Engine.Start (new[] { "Start", "Menu", "Angela", "Rebecca", "Game" }, Build);
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ');
			int frames = 1;
			switch (words[0]) {
			case "tap":
				// released makes GetMouseButtonUp true for this one frame only, because the frame
				// loop below clears it.
				Input.mousePosition = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
				Input.released = true;
				break;
			case "wait":
				// Rounded at 30 frames a second: "wait 1.5" runs 45 frames.
				frames = Engine.Frames (float.Parse (words[1]));
				break;
			case "click":
				foreach (MonoBehaviour script in Object.FindObjectsOfType<MonoBehaviour> ())
					script.GetType ().GetMethod (words[1])?.Invoke (script, null);
				break;
			case "over":
				Object.FindObjectOfType<GameManager> ()?.gamemode = GameManager.GameMode.GAMEOVER;
				break;
			default:
				continue;
			}
			for (; frames > 0; frames--) {
				Engine.Frame ();
				Input.released = false;
			}
		}
	}

	/// <summary>
	/// The engine calls this at each scene load with that scene's index: 0 (Start) gets the ad
	/// objects, 1 to 3 get only Buttons, and 4 (Game) also gets the play field.
	/// </summary>
	static void Build (int scene) {
		if (scene == 0) {
			new GameObject ("AdManager").AddComponent<AdManager> ();
			new GameObject ("StartRateClose").AddComponent<StartRateClose> ();
			return;
		}
		new GameObject ("Buttons").AddComponent<Buttons> ();
		if (scene < 4)
			return;
		// An inactive object stands for the prefab.
		GameObject music = new GameObject ("Music");
		// The object is inactive, so its GameMusic gets no Awake and no search finds it; only
		// copies of it run.
		music.SetActive (false);
		GameManager game = new GameObject ("GameManager").AddComponent<GameManager> ();
		game.tapToStart = new GameObject ("TapToStart");
		game.Player = new GameObject ("Player").transform;
		game.Tedy = new GameObject ("Tedy").transform;
		game.Enemy = new GameObject ("Enemy").transform;
		game.Airplane = new GameObject ("Airplane").transform;
		game.gameoversnd = new GameObject ("GameOver").AddComponent<AudioSource> ();
		game.Tap = new GameObject ("Tap").AddComponent<AudioSource> ();
		game.txtScore = new GameObject ("Score").AddComponent<TextMesh> ();
		game.Music = music.AddComponent<GameMusic> ();
		BoxCollider2D button = new GameObject ("Button").AddComponent<BoxCollider2D> ();
		// A tap hits this box when it lies within 50 of (100, 100) on both axes: "tap 100 100"
		// hits it, and "tap 540 960" misses.
		button.offset = new Vector2 (100, 100);
		button.size = new Vector2 (100, 100);
	}
}
