// The host's part, in place of Unity's player: it loads the scenes that Scenes.cs builds, then plays
// the lines typed on standard input (see README.md) and runs one frame after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main()
	{
		Load("startMenu");
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>Loads a scene of the build and runs its first frame.</summary>
	public static void Load(string scene)
	{
		Application.scenesInBuild = new[] { "startMenu", "LevelSelection", "loading", "GamePlay" };
		Application.buildScene = Scenes.Build;
		Application.LoadLevel(scene);
		Application.RunFrames(0);
	}

	/// <summary>The object of that name in the current scene, shown or not.</summary>
	public static GameObject Find(string name) => Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(g => g.name == name);

	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		if (verb == "wait") Application.RunFrames(float.Parse(words[1]));
		else if (verb == "move") Find(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4]));
		else if (verb == "collide") Find(words[1]).SendMessage("OnCollisionEnter", new Collision { gameObject = Find(words[2]) });
		else if (verb == "show")
		{
			foreach (var g in Resources.FindObjectsOfTypeAll<GameObject>())
				if (g.transform.parent == null) Show(g.transform, "");
		}
		else if (verb != "") Click(verb.Split('.'), line.Substring(line.IndexOf(verb) + verb.Length).Trim());
		Application.RunFrames(0);
	}

	/// <summary>As a button's On Click entry: OBJECT.METHOD with a whole number, an object's name or text.</summary>
	static void Click(string[] target, string value)
	{
		var g = Find(target[0]);
		if (g == null || target.Length != 2) Debug.LogError("No object " + target[0] + " in this scene, or no .METHOD");
		else if (target[1] == "SetActive") g.SetActive(value == "true");
		else if (value == "") g.SendMessage(target[1]);
		else g.SendMessage(target[1], int.TryParse(value, out int number) ? number : (object)Find(value) ?? value);
	}

	/// <summary>The renderer's stand-in: active objects as an indented tree, with what they show.</summary>
	static void Show(Transform t, string indent)
	{
		var g = t.gameObject;
		if (!g.activeSelf) return;
		string line = indent + g.name;
		if (g.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
		if (g.GetComponent<Toggle>() is Toggle toggle) line += toggle.isOn ? " [on]" : " [off]";
		if (g.GetComponent<Button>() is Button button && !button.interactable) line += " (not interactable)";
		if (g.GetComponent<Slider>() is Slider slider) line += " slider " + slider.value;
		if (g.GetComponent<Scrollbar>() is Scrollbar scrollbar) line += " scrollbar " + scrollbar.value;
		if (g.GetComponent<Renderer>()?.material is Material material) line += " " + material.name + " " + material.color;
		if (Vector3.Distance(t.position, new Vector3()) > 0) line += " at " + t.position;
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
