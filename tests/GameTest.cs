using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the levels that example/ lays out with the host's typed commands.
public abstract class GameTest {
	protected GameTest () {
		Time.timeScale = 1;
	}

	protected static void Load (int level, params string[] commands) {
		Host.Load (level);
		Run (commands);
	}

	protected static void Run (params string[] commands) {
		foreach (string command in commands)
			Host.Run (command);
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}

	protected static bool Shown (string name) {
		return GameObject.Find (name) != null;
	}

	protected static int Count (string name) {
		return Engine.scene.Count (o => o.name == name);
	}

	protected static object State (string name, string parameter = "AnimState") {
		return Get<Animator> (name).parameters[parameter];
	}
}
