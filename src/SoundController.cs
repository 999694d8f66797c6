/*
 * Keeps one SoundController alive across scene loads; any later copy destroys its whole game
 * object in Awake.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	private static SoundController instance;
	public static SoundController Instance {
		get {
			return instance;
		}
	}

	private void Awake () {
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
			DontDestroyOnLoad(this.gameObject);

		}
	}
	
}
