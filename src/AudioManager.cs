/*
 * Keeps one AudioManager alive across scene loads and reachable through Instance.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

	private static AudioManager instance;
	public static AudioManager Instance {
		get {
			return instance;
		}
	}

	private void Awake () {
		// Any later copy destroys its own game object, so the first instance stays.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
	}
	
}
