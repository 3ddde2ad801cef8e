using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: loads scene 0, then reads one command a line and runs a frame after each.
///   wait SECONDS               frames of Host.frameLength until SECONDS have passed
///   key Escape                 the key is down for the next frame
///   send OBJECT METHOD [OTHER] SendMessage to the active OBJECT, with OTHER's Collider if given
///   show                       the scene and its active objects, with each Text's content
/// It ends at the end of input, or when the game quits.
/// </summary>
public static class Program {
	public static void Main () {
		Host.Start(Scenes.names, Scenes.Build);
		Host.Frame(Host.frameLength);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			try {
				Run(words);
			} catch (Exception e) {
				Console.WriteLine("[error] " + e.Message);
			}
		}
	}

	/// <summary>Carries out one command line, split into its words.</summary>
	public static void Run (params string[] words) {
		switch (words[0]) {
		case "wait":
			Host.Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			return;
		case "key":
			Host.Press(Enum.Parse<KeyCode>(words[1]));
			break;
		case "send":
			GameObject target = GameObject.Find(words[1]);
			if (target == null)
				throw new ArgumentException("no active object " + words[1]);
			Collider other = null;
			if (words.Length > 3) {
				GameObject o = GameObject.Find(words[3]);
				if (o == null)
					throw new ArgumentException("no active object " + words[3]);
				other = o.GetComponent<Collider>();
			}
			target.SendMessage(words[2], other);
			break;
		case "show":
			Console.WriteLine("scene " + Application.loadedLevelName);
			foreach (GameObject o in Host.Objects) {
				if (!o.activeInHierarchy)
					continue;
				UnityEngine.UI.Text text = o.GetComponent<UnityEngine.UI.Text>();
				Console.WriteLine("  " + o.name + (text == null ? string.Empty : ": " + text.text));
			}
			return;
		default:
			throw new ArgumentException("unknown command " + words[0]);
		}
		Host.Frame(Host.frameLength);
	}
}
