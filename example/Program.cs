using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the assets, sets the level builders, loads level 0, then runs frames from
/// typed lines, `FRAMES [INPUT ...]`, and prints a status line after each.
/// </summary>
public static class Program {
	public static int frame;

	static void Main () {
		Application.events = Console.Out;
		Setup();
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
			string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			string[] inputs = new string[words.Length - 1];
			Array.Copy(words, 1, inputs, 0, inputs.Length);
			Run(int.Parse(words[0]), inputs);
			Console.WriteLine(Status());
		}
	}

	public static void Setup () {
		frame = 0;
		Application.SetLevels(Levels.Menu, Levels.Game, Levels.Credits);
		Assets.Register();
		Application.LoadLevel(0);
	}

	/// <summary>
	/// Holds the inputs for that many frames (fewer if the game quits). An input is a KeyCode name, Mouse0 to
	/// Mouse2, Axis=value (`_` for a space) or Mouse=x,y for the pointer, which otherwise stays where it was.
	/// </summary>
	public static void Run (int frames, params string[] inputs) {
		List<KeyCode> keys = new List<KeyCode>();
		bool[] buttons = new bool[3];
		Dictionary<string, float> axes = new Dictionary<string, float>();
		Vector3 pointer = Input.mousePosition;
		foreach (string input in inputs) {
			string[] pair = input.Split('=');
			if (pair[0] == "Mouse" && pair.Length == 2) {
				string[] xy = pair[1].Split(',');
				pointer = new Vector3(Number(xy[0]), Number(xy[1]), 0);
			} else if (pair.Length == 2) {
				axes[pair[0].Replace('_', ' ')] = Number(pair[1]);
			} else if (input.StartsWith("Mouse")) {
				buttons[int.Parse(input.Substring(5))] = true;
			} else {
				keys.Add((KeyCode)Enum.Parse(typeof(KeyCode), input));
			}
		}
		Input.Hold(keys, buttons, axes, pointer);
		for (int i = 0; i < frames && !Application.hasQuit; i++) {
			Application.RunFrame();
			frame++;
		}
	}

	static float Number (string s) {
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	/// <summary>Reads a field, private ones too, as the Inspector's debug view shows it.</summary>
	public static T Field<T> (object script, string name) {
		return (T)script.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(script);
	}

	public static string Status () {
		string s = "frame " + frame + " level " + Application.loadedLevel;
		GameObject g = GameObject.Find("Player");
		if (g != null) {
			Player p = g.GetComponent<Player>();
			Vector3 v = p.transform.position;
			s += string.Format(CultureInfo.InvariantCulture, " | Player ({0:0.00}, {1:0.00}, {2:0.00}) HP {3}/{4} MANA {5}/{6} activePower {7}",
				v.x, v.y, v.z, Field<int>(p, "HP"), Field<int>(p, "HPMAX"), Field<int>(p, "MANA"), Field<int>(p, "MANAMAX"), p.activePower);
		}
		List<string> labels = new List<string>();
		foreach (string label in GUI.labels) {
			string plain = Regex.Replace(label, "<[^>]*>", "");
			if (!labels.Contains(plain)) labels.Add(plain);
		}
		List<string> texts = new List<string>();
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) texts.Add(t.text.Trim());
		return s + " | labels: " + string.Join(" / ", labels) + " | textures: " + string.Join(", ", GUI.textures)
			+ " | texts: " + string.Join(" / ", texts);
	}
}
