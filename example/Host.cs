// Does the engine's part: what each level's scene would hold in the editor, built in code, and the
// player's loop (load the level a script asked for, run frames, hand on clicks and touches).
using System;
using UnityEngine;

/// <summary>
/// Host.level and Application.loadedLevel always hold the same index after Load, and Program and
/// the tests read Host.level to see which level is showing.
/// </summary>
public static class Host {
	/// <summary>
	/// A fixed frame length of 0.02 s: Run turns seconds into frames with it, so 4.9 s gives 245
	/// frames and 0.2 s gives 10.
	/// </summary>
	public const float step = 1 / 50f;
	public static int level;

	/// <summary>
	/// Empties the scene and then builds the chosen level's objects, each of which enters
	/// Engine.scene as it is constructed. Levels 2, 10 and 11 all get the same match scene, and an
	/// index with no case leaves the scene empty. isLoadingLevel is cleared here so that LoadAsked
	/// does not load the same level a second time.
	/// </summary>
	public static void Load (int index) {
		Engine.scene.Clear ();
		Application.loadedLevel = level = index;
		Application.isLoadingLevel = false;
		switch (index) {
		case 0:
			Add<Logo> ("Logo", 0, 0);
			break;
		case 1:
			Add<Adds> ("Banner", 0, 4);
			Picture ("Title");
			Button ("Play", 1, 1);
			Button ("Language", 2, -0.5f);
			Button ("Help", 3, -2);
			Button ("Credits", 5, -3.5f);
			Button ("Quit", 4, -5);
			break;
		case 2:
		case 10:
		case 11:
			Match ();
			break;
		case 3:
			Button ("Again", 1, 0);
			Button ("Menu", 6, -2);
			break;
		case 4:
			// The flags get a SpriteRenderer so that their alpha can be read, by the tests and by
			// Program's show command.
			Add<BandeiraBR> ("BandeiraBR", -1, 1).gameObject.AddComponent<SpriteRenderer> ();
			Add<BandeiraUK> ("BandeiraUK", 1, 1).gameObject.AddComponent<SpriteRenderer> ();
			Idioma ("Portugues", 1, -1);
			Idioma ("English", 2, 1);
			Button ("Menu", 6, -2);
			break;
		case 5:
			Picture ("Help");
			Button ("Menu", 6, -2);
			break;
		case 6:
			Picture ("Credits");
			Button ("Menu", 6, -2);
			break;
		case 7:
			Add<LoadingGame> ("LoadingGame", 0, 0);
			break;
		case 8:
			Add<Ending> ("Ending", 0, 0);
			break;
		case 9:
			Add<LoadingMenu> ("LoadingMenu", 0, 0);
			break;
		}
	}

	/// <summary>
	/// Links the controller, keeper, ball and the two kick controls through each other's fields.
	/// The keeper stands on y 2 between posts at x -2 and 2, and the ball starts on y -4, so at
	/// speed 12 it covers the 6 units to the keeper's line in 0.5 s, or 25 frames.
	/// </summary>
	static void Match () {
		var controller = Add<Controller> ("Controller", 0, 0);
		controller.gameObject.AddComponent<AudioSource> ();
		controller.scoreHUD = Add<GUIText> ("Score", -2, 4).gameObject;
		controller.recordeHUD = Add<GUIText> ("Recorde", 2, 4).gameObject;
		// Both texts leave the scene at once, so they only show up as the "(Clone)" copies that
		// Instantiate puts back into the scene.
		controller.golText = Prefab (Add<GUIText> ("golText", 0, 0), "GOL!");
		controller.errouText = Prefab (Add<GUIText> ("errouText", 0, 0), "ERROU!");
		controller.kickSound = new AudioClip { name = "kick" };
		controller.wallSound = new AudioClip { name = "gol" };
		controller.defenseSound = new AudioClip { name = "errou" };
		controller.p1 = Add<Animator> ("P1", -1, -3).gameObject;
		controller.p2 = Add<Animator> ("P2", 1, -3).gameObject;

		var goleiro = Add<Goleiro> ("Goleiro", 0, 2);
		goleiro.gameObject.AddComponent<Animator> ();
		goleiro.speed = 3;
		goleiro.tempo = 1.5f;
		goleiro.traveE = Place ("TraveE", -2, 2);
		goleiro.traveD = Place ("TraveD", 2, 2);

		var bola = Add<Bola> ("Bola", 0, -4);
		bola.speed = 12;
		bola.alcance = 1;
		bola.controller = controller.gameObject;
		bola.goleiro = goleiro.gameObject;
		bola.explosion = Add<Explosion> ("Explosion", 0, 0).gameObject;
		// Like the texts, the explosion waits outside the scene, and Bola instantiates a copy of
		// it at the ball on a goal.
		Engine.scene.Remove (bola.explosion);
		controller.bola = bola.gameObject;

		// P1Control stands at x -1 and P2Control at x 1, both on y -4, and each has the stub's 1
		// by 1 collider, so a touch at the object's own position falls inside its box.
		for (int player = 1; player <= 2; player++) {
			var control = Add<Control> ("P" + player + "Control", player == 1 ? -1 : 1, -4);
			control.gameObject.AddComponent<Collider2D> ();
			control.bola = controller.bola;
			control.player = player;
		}
	}

	static GameObject Place (string name, float x, float y) {
		var g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	static T Add<T> (string name, float x, float y) where T : Component, new () {
		return Place (name, x, y).AddComponent<T> ();
	}

	/// <summary>
	/// Sets the text first, then takes the object out of the scene, leaving it as a template for
	/// Instantiate.
	/// </summary>
	static GameObject Prefab (GUIText text, string shown) {
		text.text = shown;
		Engine.scene.Remove (text.gameObject);
		return text.gameObject;
	}

	static void Picture (string name) {
		Add<ChangeSprite> (name, 0, 2).gameObject.AddComponent<Animator> ();
	}

	/// <summary>
	/// The action number goes to the Button script; the tests pair Play (1) with level 7, Language
	/// (2) with 4, Help (3) with 5, Credits (5) with 6, and Quit (4) with quitting.
	/// </summary>
	static void Button (string name, int action, float y) {
		var button = Add<Button> (name, 0, y);
		button.gameObject.AddComponent<Collider2D> ();
		button.action = action;
	}

	static void Idioma (string name, int action, float x) {
		var button = Add<ButtonIdioma> (name, x, -0.5f);
		button.gameObject.AddComponent<Collider2D> ();
		// The test looks for "plays click" in the console, which the stub AudioSource prints with
		// this clip's name.
		button.gameObject.AddComponent<AudioSource> ().clip = new AudioClip { name = "click" };
		button.action = action;
	}

	// The level a script asked for is loaded before the next frame (a click's) and right after the frame.
	public static void Frame () {
		LoadAsked ();
		Engine.Frame (step);
		// Touches are cleared after the frame, so a touch set by Touches lasts one frame only.
		Input.touches = new Touch[0];
		// A level asked for during the frame is loaded before Frame returns, so Host.level already
		// shows it to the caller.
		LoadAsked ();
	}

	static void LoadAsked () {
		if (Application.isLoadingLevel) {
			Load (Application.loadedLevel);
		}
	}

	public static void Run (float seconds) {
		// Rounding, not truncation, guards against a quotient that lands just under a whole number
		// of frames; zero or negative seconds run no frame.
		for (int i = (int) Math.Round (seconds / step); i > 0; i--) {
			Frame ();
		}
	}

	public static void Click (GameObject g) {
		// Runs no frame: a level the handler asks for loads at the start of the next Frame, while
		// Quit takes effect at once.
		g.SendMessage ("OnMouseDown");
	}

	// One frame a phase, the touch on the object; a Moved touch goes up.
	public static void Touches (GameObject g, params TouchPhase[] phases) {
		foreach (var phase in phases) {
			// Only a Moved touch gets a delta, 5 units straight up; the position is the object's
			// own, in world units, which the stub camera passes through unchanged.
			var delta = phase == TouchPhase.Moved ? new Vector2 (0, 5) : Vector2.zero;
			Input.touches = new[] { new Touch { phase = phase, position = g.transform.position, deltaPosition = delta } };
			Frame ();
		}
	}
}
