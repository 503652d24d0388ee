/*
 * Runs the game from a line-based text script on standard input. Main applies the optional --xml
 * and --prefs arguments, builds the first scene through Scenes and Engine, then hands each line to
 * Execute until a quit line, end of input or Application.Quit. Execute dispatches on the first
 * word, using Find to turn names or slash paths into scene objects and Describe to print their
 * state. Errors come back as text, which Main prints after a question mark. Stored settings are
 * read from the --prefs file at start and written back to it on exit.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's start: registers the scene builders, loads Splash, then reads one command a line
/// from standard input and turns it into frames, touches, keys and physics events.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		// An option counts only when a value follows it, so a trailing --xml is ignored. With args
		// {"--xml", "a.xml"}, xml is 0 and urlxml becomes a.xml before any scene is built.
		int xml = Array.IndexOf(args, "--xml");
		if (xml >= 0 && xml + 1 < args.Length) JAds.JAllIDS.urlxml = args[xml + 1];
		int prefs = Array.IndexOf(args, "--prefs");
		if (prefs >= 0 && prefs + 1 < args.Length) PlayerPrefs.Load(args[prefs + 1]);
		// Scenes must be registered before LoadNow, which logs an error and loads nothing for a
		// name it does not know.
		Scenes.Register();
		Engine.LoadNow("Splash");
		string line;
		// The loop ends on a quit line, on end of input (ReadLine gives null), or once
		// Application.Quit has set quitRequested during a command.
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			if (line.Trim() == "quit") break;
			string error = Execute(line);
			if (error != null) Console.WriteLine("? " + error);
		}
		// Save writes only to the path Load recorded, so --prefs given without a path saves
		// nothing.
		if (prefs >= 0) PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Runs one command; gives back an error line, or null.</summary>
	public static string Execute(string line)
	{
		string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Tabs and runs of spaces act as one separator. Blank lines and lines starting with # are
		// skipped without error.
		if (w.Length == 0 || w[0].StartsWith("#")) return null;
		switch (w[0])
		{
			case "wait":
				// The invariant culture makes 0.5 parse the same on every locale. Engine.Run
				// rounds to whole 1/64 s frames, so wait 1 runs 64 frames and wait 0.001 runs
				// none.
				if (w.Length != 2 || !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "usage: wait SECONDS";
				Engine.Run(seconds);
				return null;
			case "send":
			{
				if (w.Length < 3 || w.Length > 4) return "usage: send OBJECT METHOD [ARG]";
				GameObject target = Find(w[1]);
				if (target == null || !target.activeInHierarchy) return "no active object " + w[1];
				object arg = null;
				// A fourth word that parses as an int is sent as an int, anything else as a
				// string: send X M 3 passes 3, while send X M abc passes "abc".
				if (w.Length == 4) arg = int.TryParse(w[3], out int n) ? (object)n : w[3];
				// With RequireReceiver a missing method only logs an error line, and Execute still
				// returns null.
				target.SendMessage(w[2], arg, SendMessageOptions.RequireReceiver);
				return null;
			}
			case "key":
				if (w.Length != 2 || w[1] != "escape") return "usage: key escape";
				Input.Press(KeyCode.Escape);
				// One frame is run at once because Step releases every key at its end, so the
				// press is seen only during that single frame.
				Engine.Step();
				return null;
			case "touch":
			{
				if (w.Length != 4) return "usage: touch OBJECT EVENT OTHER";
				GameObject target = Find(w[1]), other = Find(w[3]);
				// Unlike send and click, touch accepts objects that are inactive.
				if (target == null || other == null) return "no object " + (target == null ? w[1] : w[3]);
				Collider col = other.GetComponent<Collider>();
				if (col == null) return w[3] + " has no collider";
				switch (w[2])
				{
					case "OnTriggerEnter": case "OnTriggerStay": case "OnTriggerExit":
						target.SendMessage(w[2], col, SendMessageOptions.DontRequireReceiver);
						return null;
					case "OnCollisionEnter":
						// Collision events get a Collision wrapping the other object's collider,
						// while trigger events get the collider itself.
						target.SendMessage(w[2], new Collision(col), SendMessageOptions.DontRequireReceiver);
						return null;
				}
				return "unknown event " + w[2];
			}
			case "click":
			{
				if (w.Length != 2) return "usage: click OBJECT";
				GameObject target = Find(w[1]);
				// Inactive buttons are refused. onClick runs at once, with no frame stepped.
				Button button = target != null && target.activeInHierarchy ? target.GetComponent<Button>() : null;
				if (button == null) return "no active button " + w[1];
				button.onClick.Invoke();
				return null;
			}
			case "show":
			{
				if (w.Length > 2) return "usage: show [OBJECT]";
				GameObject target = w.Length == 2 ? Find(w[1]) : null;
				if (w.Length == 2 && target == null) return "no object " + w[1];
				Console.WriteLine(Describe(target));
				return null;
			}
			case "prefs":
				foreach (var pair in PlayerPrefs.All) Console.WriteLine(pair.Key + " = " + pair.Value);
				return null;
		}
		return "unknown command " + w[0];
	}

	/// <summary>An object by name, or by a path of names such as Ads/exitPage; active ones first.</summary>
	public static GameObject Find(string path)
	{
		string[] names = path.Split('/');
		// The last name must be the object's own, and each earlier name must match one more parent
		// going up. So Ads/exitPage needs a parent named Ads, and higher ancestors are not
		// checked. Active matches sort first, and OrderBy keeps scene order among equals.
		return Engine.Objects.Where(g => g.name == names[names.Length - 1] && Matches(g.transform.parent, names, names.Length - 2))
			.OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
	}

	static bool Matches(Transform parent, string[] names, int i)
	{
		// Running out of names means every one has matched.
		if (i < 0) return true;
		return parent != null && parent.name == names[i] && Matches(parent.parent, names, i - 1);
	}

	/// <summary>One line about the object, or about the loaded scene when there is none.</summary>
	static string Describe(GameObject g)
	{
		if (g == null)
			return "scene " + SceneManager.GetActiveScene().name + " time " + Time.time + " timeScale " + Time.timeScale + " volume " + AudioListener.volume + " skybox " + (RenderSettings.skybox ? RenderSettings.skybox.name : "none");
		string s = g.name + (g.activeInHierarchy ? " active" : " inactive") + " scale " + g.transform.localScale + " position " + g.transform.localPosition;
		// Each part below is appended only when the object carries that component.
		Text text = g.GetComponent<Text>();
		if (text != null) s += " text \"" + text.text + "\" colour " + text.color;
		Image image = g.GetComponent<Image>();
		if (image != null) s += " sprite " + (image.sprite ? image.sprite.name : "none") + " fill " + image.fillAmount;
		AudioSource audio = g.GetComponent<AudioSource>();
		if (audio != null) s += " sound " + (audio.enabled ? "on" : "off") + " volume " + audio.volume + (audio.isPlaying ? " playing" : " not playing");
		RCC_Camera camera = g.GetComponent<RCC_Camera>();
		if (camera != null) s += " following " + (camera.playerCar ? camera.playerCar.name : "none");
		UnityEngine.AI.NavMeshAgent agent = g.GetComponent<UnityEngine.AI.NavMeshAgent>();
		if (agent != null) s += " destination " + agent.destination;
		return s;
	}
}
