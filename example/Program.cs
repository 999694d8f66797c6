// The Unity player's part: builds the scenes and plays typed lines.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program {

	static GameObject[] dirt;
	static Text label;
	static Animator ani;

	public static void Main () {
		Start ();
		string line;
		while (!Application.quit && (line = System.Console.ReadLine ()) != null) System.Console.WriteLine (Play (line));
	}

	public static void Start () {
		// Index 0 builds the menu, and indexes 1 and 2 both run Level, so the two levels are the
		// same scene under different numbers.
		Application.scenes = new System.Action[] { Menu, Level, Level };
		Application.LoadLevel (0);
	}

	/// <summary>
	/// Passing false for shown makes the object inactive, so FindWithTag skips it, Frame skips its
	/// behaviours and the summary leaves its tag out.
	/// </summary>
	static GameObject Make (string tag, bool shown) { return new GameObject { tag = tag, activeSelf = shown }; }

	static void Menu () {
		new GameObject ().AddComponent<AudioManager> ();
		new GameObject ().AddComponent<SoundController> ();
		LoadOnClick menu = new GameObject ().AddComponent<LoadOnClick> ();
		menu.MainMenuCanvas = Make ("MainMenuCanvas", true);
		menu.LevelCanvas = Make ("LevelCanvas", false);
		menu.SettingsCanvas = Make ("SettingsCanvas", false);
		menu.LoadingCanvas = Make ("LoadingCanvas", false);
	}

	static void Level () {
		label = new GameObject ().AddComponent<Text> ();
		label.gameObject.AddComponent<ScoreManager> ();
		new GameObject ().AddComponent<dirt_check> ();
		ani = new GameObject ().AddComponent<Animator> ();
		ani.transform.parent = new GameObject ().AddComponent<NavMeshAgent> ().transform;
		ani.gameObject.AddComponent<ani_script> ().clean_button = Make ("CleanButton", false);
		new GameObject ().AddComponent<Camera> ();
		// Enter and exit commands pick a dirt by index, so only 0 and 1 are valid.
		dirt = new[] { Make ("Dirt", true), Make ("Dirt", true) };
		foreach (GameObject g in dirt) {
			g.AddComponent<Collider> ();
			g.AddComponent<AudioSource> ();
		}
	}

	/// <summary>
	/// Play handles "click x y", "enter n", "exit n" and "wait s". Any other first word is sent as
	/// a message to every object, with the remaining words parsed as ints. Every command then gets
	/// one more 0.1s frame before the summary is built.
	/// </summary>
	public static string Play (string line) {
		string[] words = line.Split (' ');
		if (words[0] == "click") {
			Input.down = KeyCode.Mouse0;
			Input.mousePosition = new Vector3 (float.Parse (words[1]), float.Parse (words[2]), 0);
		} else if (words[0] == "enter" || words[0] == "exit") {
			ani.gameObject.SendMessage (words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", dirt[int.Parse (words[1])].GetComponent<Collider> ());
		} else if (words[0] == "wait") {
			// The 0.15 bound absorbs float drift and leaves room for the closing frame. For "wait
			// 1.8", t runs 1.8, 1.7 and so on down to 0.2, which is 17 frames, and the frame after
			// the branch makes 18 frames, or 1.8s.
			for (float t = float.Parse (words[1]); t > 0.15f; t -= 0.1f) Application.Frame (0.1f);
		} else if (words[0] != "set_cleaning_state" || GameObject.FindWithTag ("CleanButton")) {
			object[] args = words.Skip (1).Select (word => (object)int.Parse (word)).ToArray ();
			// The snapshot lets handlers create or destroy objects during the loop, and the check
			// skips objects destroyed earlier in it.
			foreach (GameObject g in GameObject.all.ToArray ()) if (g) g.SendMessage (words[0], args);
		}
		Application.Frame (0.1f);
		string shown = "scene " + Application.loadedLevel + ":" + string.Concat (GameObject.all.Where (g => g.activeSelf && g.tag != null).Select (g => " " + g.tag));
		// The label is destroyed by a later load and then tests false, so menu scenes return only
		// the tag list.
		return label ? string.Format ("{0}, {1}, speed {2:0.##}{3}", shown, label.text, ani.values["Speed"], ani.GetBool ("Cleaning") ? ", cleaning" : "") : shown;
	}
}
