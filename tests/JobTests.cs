using System;
using System.IO;
using com.microeyes.admob;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class JobTests {

	static GameObject Find (string name) { return GameObject.Find (name); }
	static bool Bool (string name, string parameter) { return Find (name).GetComponent<Animator> ().GetBool (parameter); }
	static string Text (string name) { return Find (name).GetComponent<GUIText> ().text; }

	/// <summary>
	/// Console stays redirected after the test, so later output goes into this writer until another
	/// test replaces it.
	/// </summary>
	static StringWriter Output () {
		var output = new StringWriter ();
		Console.SetOut (output);
		return output;
	}

	/// <summary>
	/// 4.9 s is 245 frames and still shows the logo; 0.2 s more makes 255 frames, and by then the
	/// menu has loaded. A saved idioma of 0 becomes 1, while a saved 2 survives a first frame.
	/// </summary>
	[Fact]
	public void LogoSavesPortugueseOnAFirstRunAndLoadsTheMenuAfterFiveSeconds () {
		PlayerPrefs.SetInt ("idioma", 0);
		PlayerPrefs.SetInt ("score", 4);
		Host.Load (0);
		Host.Run (4.9f);
		Assert.Equal (0, Host.level);
		Assert.Equal (1, PlayerPrefs.GetInt ("idioma"));
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		Host.Run (0.2f);
		Assert.Equal (1, Host.level);

		PlayerPrefs.SetInt ("idioma", 2);
		Host.Load (0);
		Host.Frame ();
		Assert.Equal (2, PlayerPrefs.GetInt ("idioma"));
	}

	[Fact]
	public void ButtonsLoadTheirPagesAndAnyOtherActionQuits () {
		// Each entry gives the level to build, the button to click and the level expected next;
		// the Frame is needed because the click only flags the load.
		foreach (var (level, name, next) in new[] { (1, "Play", 7), (1, "Language", 4), (1, "Help", 5), (1, "Credits", 6), (3, "Again", 7), (3, "Menu", 9) }) {
			Host.Load (level);
			Host.Click (Find (name));
			Host.Frame ();
			Assert.Equal (next, Host.level);
		}
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Host.Load (1);
		Host.Click (Find ("Quit"));
		// The handler is taken off again so that it does not outlive this test.
		Application.quitting -= quitting;
		Assert.True (quit);
	}

	[Fact]
	public void LanguageButtonsSaveIdiomaPlayTheClickAndLightTheirFlag () {
		Host.Load (4);
		// One frame lets the scripts' Start run before the click.
		Host.Frame ();
		var output = Output ();
		Host.Click (Find ("English"));
		Host.Frame ();
		Assert.Equal (2, PlayerPrefs.GetInt ("idioma"));
		Assert.Contains ("plays click", output.ToString ());
		Assert.Equal (1f, Find ("BandeiraUK").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (0.5f, Find ("BandeiraBR").GetComponent<SpriteRenderer> ().color.a);

		Host.Click (Find ("Portugues"));
		Host.Frame ();
		Assert.Equal (1, PlayerPrefs.GetInt ("idioma"));
		Assert.Equal (0.5f, Find ("BandeiraUK").GetComponent<SpriteRenderer> ().color.a);
		Assert.Equal (1f, Find ("BandeiraBR").GetComponent<SpriteRenderer> ().color.a);
	}

	[Fact]
	public void PicturesShowTheLanguageSavedAtTheLevelsStart () {
		PlayerPrefs.SetInt ("idioma", 1);
		Host.Load (5);
		Host.Frame ();
		Assert.True (Bool ("Help", "isBR"));
		PlayerPrefs.SetInt ("idioma", 2);
		// idioma changes after the level's first frame, yet the picture keeps the language read at
		// the start.
		Host.Frame ();
		Assert.True (Bool ("Help", "isBR"));
		Host.Load (6);
		Host.Frame ();
		Assert.False (Bool ("Credits", "isBR"));
	}

	[Fact]
	public void LoadingScreensWaitTwoSeconds () {
		PlayerPrefs.SetInt ("score", 3);
		Host.Load (7);
		// 1.9 s is 95 frames and still loading; 0.2 s more makes 105 frames, past 2 s, so the next
		// level has loaded.
		Host.Run (1.9f);
		Assert.Equal (7, Host.level);
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		Host.Run (0.2f);
		Assert.Equal (2, Host.level);

		Host.Load (9);
		Host.Run (1.9f);
		Assert.Equal (9, Host.level);
		Host.Run (0.2f);
		Assert.Equal (1, Host.level);
	}

	[Fact]
	public void AMatchStartedWithScore99EndsTheGame () {
		PlayerPrefs.SetInt ("score", 99);
		Host.Load (2);
		Host.Frame ();
		Assert.Equal (8, Host.level);
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		PlayerPrefs.SetInt ("score", 5);
		Host.Run (4.9f);
		Assert.Equal (8, Host.level);
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		Host.Run (0.2f);
		Assert.Equal (1, Host.level);
	}

	/// <summary>
	/// A score of 9 leaves the scene's own speed 3 and tempo 1.5; 10 raises them to 8 and 1 with
	/// isGoleiro2; 20 and 31 give the faster keepers with isGoleiro3.
	/// </summary>
	[Theory]
	[InlineData (9, 3, 1.5f, false, false)]
	[InlineData (10, 8, 1, true, false)]
	[InlineData (20, 12, 0.7f, false, true)]
	[InlineData (31, 18, 0.5f, false, true)]
	public void KeeperGetsFasterWithTheScore (int score, float speed, float tempo, bool goleiro2, bool goleiro3) {
		PlayerPrefs.SetInt ("score", score);
		Host.Load (2);
		Host.Frame ();
		var goleiro = Find ("Goleiro").GetComponent<Goleiro> ();
		Assert.Equal (speed, goleiro.speed);
		Assert.Equal (tempo, goleiro.tempo);
		Assert.Equal (goleiro2, Bool ("Goleiro", "isGoleiro2"));
		Assert.Equal (goleiro3, Bool ("Goleiro", "isGoleiro3"));
	}

	[Fact]
	public void KeeperPatrolsBetweenThePostsUntilTheRoundEnds () {
		PlayerPrefs.SetInt ("score", 31);
		Host.Load (2);
		// A long first frame carries him 0.7 past the left post, more than a frame's step.
		Engine.Frame (0.15f);
		// Ten normal frames bring him back between the posts.
		Host.Run (0.2f);
		Assert.InRange (Find ("Goleiro").transform.position.x, -2, 2);
		float least = 0, most = 0;
		// 150 frames cover 3 s; the bounds allow an overshoot of one step past a post, since 18
		// times 0.02 is 0.36 units.
		for (int i = 0; i < 150; i++) {
			Host.Frame ();
			float x = Find ("Goleiro").transform.position.x;
			least = Math.Min (least, x);
			most = Math.Max (most, x);
		}
		Assert.InRange (least, -2.4f, -1.9f);
		Assert.InRange (most, 1.9f, 2.4f);

		// 1 is what Bola sends on a save, and from then on the keeper holds still.
		Find ("Goleiro").SendMessage ("ChangeAnimation", 1);
		float stopped = Find ("Goleiro").transform.position.x;
		Host.Run (0.5f);
		Assert.Equal (stopped, Find ("Goleiro").transform.position.x);
		Assert.True (Bool ("Goleiro", "isWin"));
		Find ("Goleiro").SendMessage ("ChangeAnimation", 0);
		Assert.True (Bool ("Goleiro", "isLose"));
	}

	/// <summary>
	/// The score shows with two digits, so 7 reads "07"; the record line follows idioma, 1 for
	/// Portuguese and 2 for English.
	/// </summary>
	[Theory]
	[InlineData (1, 7, "Seu Recorde: 5", "07")]
	[InlineData (2, 12, "Your Record: 5", "12")]
	public void HudShowsTheRecordInTheSavedLanguageAndTheScoreWithTwoDigits (int idioma, int score, string recorde, string shown) {
		PlayerPrefs.SetInt ("recorde", 5);
		PlayerPrefs.SetInt ("idioma", idioma);
		PlayerPrefs.SetInt ("score", score);
		Host.Load (2);
		Host.Frame ();
		Assert.Equal (recorde, Text ("Recorde"));
		Assert.Equal (shown, Text ("Score"));
	}

	[Fact]
	public void TouchingAKickerTakesTheBallAndOnlyASwipeUpShoots () {
		PlayerPrefs.SetInt ("score", 0);
		Host.Load (2);
		Host.Frame ();
		Host.Touches (Find ("P2Control"), TouchPhase.Began);
		Assert.True (Bool ("P2", "isKick"));
		Assert.False (Bool ("P1", "isKick"));
		Host.Touches (Find ("P2Control"), TouchPhase.Canceled);
		Assert.False (Bool ("P2", "isKick"));
		// A cancelled touch does not shoot, so after half a second the ball still sits at y -4.
		Host.Run (0.5f);
		Assert.Equal (-4, Find ("Bola").transform.position.y);

		Host.Touches (Find ("P1Control"), TouchPhase.Began);
		Assert.True (Bool ("P1", "isKick"));
		Host.Touches (Find ("P1Control"), TouchPhase.Moved);
		Assert.False (Bool ("P1", "isKick"));
		Assert.True (Bool ("P1", "isShoot"));
		Host.Touches (Find ("P1Control"), TouchPhase.Ended);
		Assert.False (Bool ("P1", "isShoot"));
		Assert.True (Find ("Bola").transform.position.y > -4);
	}

	// A swipe on P1Control with the keeper held still at x; the ball (x 0) reaches him in 0.5 s.
	static StringWriter Shoot (float x) {
		Host.Load (2);
		Host.Frame ();
		var goleiro = Find ("Goleiro");
		// With speed 0 the keeper stays at x, and the 0.6 s run outlasts the ball's 0.5 s flight.
		goleiro.GetComponent<Goleiro> ().speed = 0;
		goleiro.transform.position = new Vector3 (x, 2, 0);
		var output = Output ();
		Host.Touches (Find ("P1Control"), TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended);
		Host.Run (0.6f);
		return output;
	}

	/// <summary>
	/// The level loaded next follows the new score: 1 gives 2, 10 gives 10, and 20 gives 11.
	/// </summary>
	[Theory]
	[InlineData (0, 2)]
	[InlineData (9, 10)]
	[InlineData (19, 11)]
	public void AShotPastTheKeeperScoresAndLoadsTheLevelForTheScore (int score, int next) {
		PlayerPrefs.SetInt ("score", score);
		// The ball at x 0 passes 1.8 from the keeper, beyond his reach of 1, so this is a goal.
		var output = Shoot (1.8f);
		Assert.Equal ((score + 1).ToString ("00"), Text ("Score"));
		Assert.Equal ("GOL!", Text ("golText(Clone)"));
		Assert.Contains ("plays gol", output.ToString ());
		Assert.NotNull (Find ("Explosion(Clone)"));
		Assert.True (Bool ("Goleiro", "isLose"));
		Assert.True (Bool ("P1", "isWin") && Bool ("P2", "isWin"));
		// 0.6 s later the explosion has gone but the score is not yet saved; it is saved, and the
		// next level loaded, 2 s after the goal.
		Host.Run (0.6f);
		Assert.Null (Find ("Explosion(Clone)"));
		Assert.Equal (score, PlayerPrefs.GetInt ("score"));
		Host.Run (1.4f);
		Assert.Equal (score + 1, PlayerPrefs.GetInt ("score"));
		Assert.Equal (next, Host.level);
		Assert.Null (Find ("golText(Clone)"));
	}

	[Theory]
	[InlineData (0, 3)]
	[InlineData (5, 5)]
	public void AShotTheKeeperReachesIsSavedAndTheRecordKept (int recorde, int raised) {
		PlayerPrefs.SetInt ("recorde", recorde);
		PlayerPrefs.SetInt ("score", 3);
		// 0.5 from the ball is within his reach of 1, so this is a save.
		var output = Shoot (0.5f);
		Assert.Equal ("ERROU!", Text ("errouText(Clone)"));
		Assert.Contains ("plays errou", output.ToString ());
		Assert.True (Bool ("Goleiro", "isWin"));
		Assert.True (Bool ("P1", "isLose") && Bool ("P2", "isLose"));
		Host.Run (2);
		Assert.Equal (raised, PlayerPrefs.GetInt ("recorde"));
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		Assert.Equal (3, Host.level);
	}

	[Fact]
	public void MenuPreparesAndLoadsOneTopCentreBanner () {
		var output = Output ();
		Host.Load (1);
		Host.Frame ();
		// Assert.Single proves the menu prepared exactly one banner id.
		var banner = Assert.Single (AdmobManager.ads).Value;
		Assert.True (banner.created);
		Assert.Equal (EBannerAdType.StandardBanner_320x50, banner.BannerType);
		Assert.Equal (EOrientation.Top, banner.Orientation);
		Assert.Equal (EAnimationInType.SlideIn, banner.AnimInType);
		Assert.Equal (EPosition.TopCenter, banner.horizontal);
		Assert.Contains ("no ad served", output.ToString ());
	}
}
