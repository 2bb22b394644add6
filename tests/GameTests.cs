/*
 * Drives the whole game through Program.Main, feeding it a command script as console input and
 * capturing everything it prints. Each test checks that log, such as scene names, sounds and ad
 * events, or inspects the objects left alive in the last scene. Engine and ad state are static and
 * Console is redirected, so Run restarts the engine through Main and first clears the ad
 * singleton. This works because xUnit runs one class's tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests {
	/// <summary>
	/// game clicks from the start scene into the Game scene; round adds a tap at 540, 960, which
	/// lies outside the box Build places at 100, 100.
	/// </summary>
	const string game = "click LoadScene;click GiftScene;", round = game + "tap 540 960;";

	static string Run (string commands) {
		// The singleton is static, so it is reset before each new start scene is built.
		AdManager.Instance = null;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Semicolons become newlines so that each command is one ReadLine, and Main returns once
		// the reader runs dry.
		Console.SetIn (new StringReader (commands.Replace (';', '\n')));
		Program.Main ();
		return output.ToString ();
	}

	static string Scenes (string output) {
		// l[6..] drops "Scene ", so "Scene Menu" gives "Menu".
		return string.Join (" ", output.Split ('\n').Where (l => l.StartsWith ("Scene ")).Select (l => l[6..]));
	}

	static int Count (string output, string text) {
		// Split yields one more piece than there are matches: "axbx" split on "x" gives 3 pieces,
		// so the count is 2.
		return output.Split (text).Length - 1;
	}

	/// <summary>
	/// Read after Run returns, so this is the last scene's GameManager, or null if none is active.
	/// </summary>
	static GameManager Game { get { return Object.FindObjectOfType<GameManager> (); } }

	[Fact]
	public void AdManagerLoadsAdsOnceAndOutlivesSceneLoads () {
		string output = Run ("click LoadScene;click LoadSceneHome");
		Assert.Equal (2, Count (output, "Ad loads"));
		Assert.Equal (new[] { AdManager.Instance }, Object.FindObjectsOfType<AdManager> ());
	}

	[Fact]
	public void Buttons () {
		string output = Run ("wait 1;click LoadScene;click LoadScene;click LoadSceneTwo;click RestartAngela;click RestartRebecca;wait 1;click LoadSceneRebecca;"
			+ "click GiftScene;click OpenURL;click OpenURLRATE;click OnShareButtonPressed;click LoadSceneHome;click LoadScene;click CloseGame");
		Assert.Equal ("Start Menu Menu Angela Angela Rebecca Rebecca Game Start Menu", Scenes (output));
		Assert.Equal (3, Count (output, "Ad shows"));
		Assert.Equal (2, Count (output, "Open https://play.google.com/store/apps/"));
		Assert.Contains ("google.com)", output);
		Assert.Contains ("Quit", output);
	}

	[Fact]
	public void StartRateClose () {
		string output = Run ("wait 1;click LoadScene;click LoadSceneHome;click LoadSceneZero;click OpenURL;click OnShareButtonPressed;click CloseGame");
		Assert.Equal ("Start Menu Start Start", Scenes (output));
		Assert.DoesNotContain ("Ad shows", output);
		Assert.Equal (2, Count (output, "line3catspop"));
		Assert.Contains ("Quit", output);
	}

	[Fact]
	public void InterstitialShowsOnlyWhenLoadedAndLoadsAgainOnClose () {
		string output = Run ("click LoadScene;click LoadScene;wait 1;click LoadScene;wait 1;click LoadScene");
		Assert.Contains ("not Loaded yet", output);
		Assert.Equal (2, Count (output, "Ad shows"));
	}

	[Fact]
	public void RewardedVideoRewardsAndIsShownAgainOnceReloaded () {
		string output = Run ("wait 1;click LoadScene;click LoadSceneTwo;click LoadSceneTwo;wait 1;click LoadSceneTwo");
		Assert.Equal (2, Count (output, "Ad shows"));
		Assert.True (AdManager.Instance.Givehim);
		Assert.Contains ("player is rewarded", output);
	}

	[Fact]
	public void RoundTurnsScoresAndFlips () {
		// wait 7.1 runs Round(213.0) = 213 frames before the second tap.
		string output = Run (round + "wait 7.1;tap 540 960");
		Assert.False (Game.tapToStart.activeSelf);
		Assert.Contains ("Score: 7", output);
		Assert.InRange (Game.Player.eulerAngles.z, 440, 470);
		Assert.Equal (180, Game.Tedy.eulerAngles.y);
		Assert.Equal (360, Game.Airplane.eulerAngles.x);
	}

	[Fact]
	public void TapOnTheColliderNeitherStartsNorTurns () {
		string output = Run (game + "tap 100 100;wait 1;tap 540 960;tap 100 100");
		Assert.DoesNotContain ("Score", output);
		Assert.Equal (1, Game.dirPlayer);
		Assert.Contains ("Sound Tap", output);
	}

	[Fact]
	public void ScoreCountsOnlyInTheRoundAndSpeedStopsAt4_7 () {
		Run (game + "click SetScore");
		Assert.Equal (0, Game.score);
		Run (round + "wait 60");
		// wait 60 runs 1800 frames, enough for speed to be expected at its 4.7 limit, checked to
		// three decimals.
		Assert.Equal (4.7, Game.speed, 3);
	}

	[Fact]
	public void GameOverReloadsTheGameWithAnInterstitial () {
		string output = Run (round + "wait 2;over");
		Assert.EndsWith ("Game Game", Scenes (output));
		Assert.Contains ("Interstitial Loaded", output);
	}

	[Fact]
	public void SaveScoreKeepsTheHighScoreAndGoesToTheMenuASecondLater () {
		string output = Run (round + "wait 3;click SaveScore;wait 1;click GiftScene;tap 540 960;wait 1;click SaveScore");
		Assert.Contains ("Sound GameOver\nScore: 4\nScene Menu", output);
		Assert.Equal (1, PlayerPrefs.GetInt ("Score", 0));
		Assert.Equal (3, PlayerPrefs.GetInt ("HighScore", 0));
	}

	[Fact]
	public void MusicIsSpawnedOnceAndOutlivesSceneLoads () {
		Run (game + "click LoadSceneHome;click LoadScene;click GiftScene;click LoadScene");
		Assert.Single (Object.FindObjectsOfType<GameMusic> ());
	}
}
