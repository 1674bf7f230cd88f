using System;
using System.IO;
using UnityEngine;
using UnityPlayer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	// A fresh start of the player at a scene, with its printed output kept; saved games go to a temporary file.
	public class Play
	{
		public readonly StringWriter Out = new StringWriter();
		public readonly Player Player;

		static Play()
		{
			// Each test process gets its own prefs file, set once before any Play is made.
			Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs"));
		}

		// With no scene, statics can be set before Start.
		public Play(string scene, bool keepSave = false)
		{
			// Tests run one at a time, as they share the game's statics and this file; keepSave
			// lets a restart read the last save.
			if (!keepSave) File.Delete(PlayerPrefs.FilePath);
			Player = new Player(Out);
			if (scene != null) Player.Start(scene);
		}

		// Runs the commands, one a line, and returns what they printed.
		public string Run(params string[] commands)
		{
			// Only the output written during this call is returned.
			int from = Out.GetStringBuilder().Length;
			foreach (string c in commands) Player.Run(c);
			return Out.ToString().Substring(from);
		}

		public string Scene { get { return Engine.SceneName; } }
	}
}
