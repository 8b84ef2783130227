// The player's side of the example: reads commands, one a line, and hands them to Host.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// The animator parameters that Show prints when they are true; any other parameter is never
	/// printed.
	/// </summary>
	static readonly string[] bools = { "isBR", "isKick", "isShoot", "isWin", "isLose", "isGoleiro2", "isGoleiro3" };

	public static void Main () {
		bool quit = false;
		// Application.Quit, from the Quit button, raises this event, and the loop then stops after
		// the current command.
		Application.quitting += () => quit = true;
		Host.Load (0);
		string line;
		while (!quit && (line = Console.ReadLine ()) != null) {
			// The line splits into at most two parts, so an object name with spaces stays whole in
			// the argument.
			var words = line.Trim ().Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : "";
			string argument = words.Length > 1 ? words[1].Trim () : "";
			GameObject target = GameObject.Find (argument);
			// A wait whose number does not parse falls through to the line listing the commands.
			if (command == "wait" && float.TryParse (argument, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Host.Run (seconds);
			} else if (command == "show") {
				Show ();
			} else if (command is "click" or "tap" or "swipe" && target == null) {
				Console.WriteLine ("no " + argument + " in level " + Host.level);
			} else if (command == "click") {
				Host.Click (target);
			} else if (command == "tap") {
				Host.Touches (target, TouchPhase.Began, TouchPhase.Ended);
			} else if (command == "swipe") {
				Host.Touches (target, TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended);
			} else if (command != "") {
				Console.WriteLine ("commands: wait SECONDS, click NAME, tap NAME, swipe NAME, show");
			}
		}
	}

	static void Show () {
		Console.WriteLine ("level " + Host.level + ": idioma " + PlayerPrefs.GetInt ("idioma") + ", score "
			+ PlayerPrefs.GetInt ("score") + ", recorde " + PlayerPrefs.GetInt ("recorde"));
		// Objects are listed in scene order, with positions formatted to at most two decimals, so
		// x -0.5 prints as -0.5 and 1 as 1.
		foreach (var g in Engine.scene) {
			var p = g.transform.position;
			string line = string.Format (CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##})", g.name, p.x, p.y);
			var text = g.GetComponent<GUIText> ();
			var sprite = g.GetComponent<SpriteRenderer> ();
			var animator = g.GetComponent<Animator> ();
			if (text != null) {
				line += " \"" + text.text + "\"";
			}
			if (sprite != null) {
				line += " alpha " + sprite.color.a.ToString (CultureInfo.InvariantCulture);
			}
			if (animator != null) {
				line += string.Concat (bools.Where (animator.GetBool).Select (b => " " + b));
			}
			Console.WriteLine (line);
		}
	}
}
