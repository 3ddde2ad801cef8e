using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the start's scenes through the engine stand-in and keeps what they print.</summary>
static class Game {
	static StringWriter log;

	/// <summary>A fresh run that loads the scene at the next frame; prefs can be set before it.</summary>
	public static void Open (string scene, Action<string> build = null) {
		StoreManager.currentItem = 0;
		StoreManager.gameMode = null;
		UIController.fromNextButton = false;
		adInitialize.initializeOnce = true;
		PlayerCarExtraEffects.NosStat = false;
		log = new StringWriter();
		Console.SetOut(log);
		Host.Start(Scenes.names, build ?? Scenes.Build);
		Application.LoadLevel(scene);
	}

	public static void Frame () {
		Host.Frame(Host.frameLength);
	}

	/// <summary>The start's send command: a message, with OTHER's Collider, then a frame.</summary>
	public static void Send (string target, string method, string other = null) {
		Program.Run(other == null ? new[] { "send", target, method } : new[] { "send", target, method, other });
	}

	/// <summary>The start's key command for the back key.</summary>
	public static void Back () {
		Program.Run("key", "Escape");
	}

	public static bool Shown (string name) {
		return GameObject.Find(name) != null;
	}

	public static string Text (string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	public static T Get<T> (string name) where T : class {
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Printed (string line) {
		return log.ToString().Contains(line);
	}

	/// <summary>The car crosses the checkpoints in turn.</summary>
	public static void Drive (string car, params string[] checkpoints) {
		foreach (string checkpoint in checkpoints)
			Send(car, "OnTriggerEnter", checkpoint);
	}

	/// <summary>The rivals reach checkpoint 1, then the player passes all three.</summary>
	public static void PassRivals () {
		for (int i = 1; i <= 3; i++)
			Drive("Rival" + i, "1");
		Drive("Player", "1", "2");
	}
}
