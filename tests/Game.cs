using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene of the example as a new user would, with saved values, and plays lines.</summary>
static class Game
{
	static StringWriter errors;

	public static string Errors => errors.ToString();

	/// <param name="saved">Saved values such as "TotalCoins=500"; all others are cleared.</param>
	public static void Start(string scene, params string[] saved)
	{
		PlayerPrefs.DeleteAll();
		foreach (var pair in saved) PlayerPrefs.SetInt(pair.Split('=')[0], int.Parse(pair.Split('=')[1]));
		Time.timeScale = 1;
		PlayerPositionManager.currentLevel = 0;
		System.Console.SetError(errors = new StringWriter());
		Host.Load(scene);
	}

	public static void Do(params string[] lines)
	{
		foreach (var line in lines) Host.Do(line);
	}

	public static GameObject Find(string name) => Host.Find(name);

	public static bool Shown(string name) => Find(name).activeInHierarchy;

	public static string Text(string name) => Find(name).GetComponent<Text>().text;
}
