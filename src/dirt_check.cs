using UnityEngine;

public class dirt_check : MonoBehaviour {

	private int currentLevel;

	void start () {

	}
	
	// Update is called once per frame
	void Update () {

		// Dirt is counted every frame, and the scene changes as soon as no object tagged Dirt is
		// left.
		currentLevel = Application.loadedLevel;
		if (GameObject.FindWithTag("Dirt") == false) { // checks if the there is dirt
			// With five scenes, indices run 0 to 4, so after index 4 it goes back to 0.
			if (currentLevel + 1 < Application.levelCount) { 
				Application.LoadLevel(currentLevel + 1); // if there isnt load next level
			}
			else {
				Application.LoadLevel(0); // if its last level load first one
			}
		}
	}
}
