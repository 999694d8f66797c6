/*
 * Resets the shared static score on Awake and shows it on this Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour {

	public static int score;

	private Text text;

	void Awake () {
		text = GetComponent<Text> ();
		score = 0;
	}

	void Update() {
		text.text = "SCORE: " + score;
	}
}
