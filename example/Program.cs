// The start: builds the game's scenes, loads the menu and plays the commands typed on standard input,
// one a line:
//   <object> <method> [arg]  sends that message to the object, as a button, an animation event or a
//                            trigger would; an arg that names an object passes its collider, a number
//                            passes a number
//   click <x> <z>            clicks the ground there
//   wait <seconds>           runs frames for that long
//   load <n>                 loads scene n
//   pref <key>               prints that PlayerPrefs value
//   text <object>            prints the object's text
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

Scenes.Register ();
SceneManager.LoadScene (0);
SceneManager.Run (0.1f);

string line;
while ((line = Console.ReadLine ()) != null) {
	string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	float[] number = new float[word.Length];
	for (int i = 1; i < word.Length; i++) {
		float.TryParse (word [i], NumberStyles.Float, CultureInfo.InvariantCulture, out number [i]);
	}
	if (word.Length == 0) {
		continue;
	} else if (word [0] == "wait" && word.Length == 2) {
		SceneManager.Run (number [1]);
	} else if (word [0] == "click" && word.Length == 3) {
		SceneManager.Click (number [1], number [2]);
	} else if (word [0] == "load" && word.Length == 2) {
		Application.LoadLevel ((int)number [1]);
	} else if (word [0] == "pref" && word.Length == 2) {
		Console.WriteLine (word [1] + " = " + PlayerPrefs.GetInt (word [1]));
	} else if (word [0] == "text" && word.Length == 2) {
		Console.WriteLine (Named (word [1])?.GetComponent<Text> ()?.text);
	} else if (word.Length > 3 || word.Length == 1) {
		Console.WriteLine ("Unknown command: " + line);
	} else if (Named (word [0]) is GameObject target) {
		object arg = word.Length < 3 ? null : GameObject.Find (word [2]) ? GameObject.Find (word [2]).GetComponent<Collider> () : number [2];
		target.SendMessage (word [1], arg);
	}
}

// The active object of that name, or null after saying there is none.
static GameObject Named (string name)
{
	GameObject found = GameObject.Find (name);
	if (!found) {
		Console.WriteLine ("No object named " + name);
	}
	return found;
}
