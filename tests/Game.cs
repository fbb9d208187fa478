using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes: one engine for the whole run, so each test loads its scene afresh.
/// </summary>
static class Game
{
	static Game ()
	{
		Scenes.Register ();
	}

	/// <summary>
	/// The scene loaded and started; the object named without, if any, removed before its scripts start.
	/// </summary>
	public static void Load (int scene, int level = 1, int unlocked = 1, string without = null)
	{
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("CurrentLevel", level);
		PlayerPrefs.SetInt ("UnlockedLevel", unlocked);
		Time.timeScale = 1f;
		HealthScript.prisonerDeathCount = 0;
		SceneManager.LoadScene (scene);
		if (without != null) {
			UnityEngine.Object.Destroy (GameObject.Find (without));
		}
		SceneManager.Run (0f);
	}

	/// <summary>
	/// The level loaded, its brief's OK pressed and its prisoners spawned.
	/// </summary>
	public static void Play (int level = 1)
	{
		Load (1, level);
		Find ("UIManager").SendMessage ("OkButtonPressed");
		SceneManager.Run (0.1f);
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find (name);
	}

	public static T Get<T> (string name)
	{
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static string Output (Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			act ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}
