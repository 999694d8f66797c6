/*
 * Switches the menu between the main, level and settings canvases, and quits or loads a scene by
 * build index.
 */
using UnityEngine;

public class LoadOnClick : MonoBehaviour {

	public GameObject LevelCanvas;
	public GameObject SettingsCanvas;
	public GameObject MainMenuCanvas;
	public GameObject LoadingCanvas;

	/// <summary>
	/// Each show method hides the main menu, and the matching back method reverses that.
	/// </summary>
	public void LoadLevelCanvas() {
		LevelCanvas.SetActive(true);
		MainMenuCanvas.SetActive(false);
	}

	public void LoadSettingsCanvas() {
		SettingsCanvas.SetActive(true);
		MainMenuCanvas.SetActive(false);
	}

	public void SettingsBack() {
		SettingsCanvas.SetActive(false);
		MainMenuCanvas.SetActive(true);
	}

	public void LevelBack() {
		LevelCanvas.SetActive(false);
		MainMenuCanvas.SetActive(true);
	}

	public void Quit() {
		Application.Quit ();
	}

	public void LoadScene(int level) {
		// The loading canvas is switched on before the load call starts.
		LoadingCanvas.SetActive (true);
		Application.LoadLevel (level);
	}
}
