using UnityEngine;

public class ani_script : MonoBehaviour {
	
	private Animator ani;
	private GameObject parent;
	private NavMeshAgent navigator;
	private GameObject dirt_collision;

	public GameObject clean_button;
	private float timer;

	// Use this for initialization
	void Start () {
		ani = GetComponent<Animator>();
		parent = transform.parent.gameObject;
		navigator = parent.GetComponent<NavMeshAgent>();	
	}

	void Update () {
		// A positive timer means cleaning is in progress; the dirt is destroyed only on the frame
		// the timer crosses zero.
		if (timer > 0) {
			ani.SetBool("Cleaning",true);
			timer -= Time.deltaTime;
			if (timer <= 0) {
				Destroy(dirt_collision);
				ScoreManager.score++;
			}
		}
		else {
			ani.SetBool("Cleaning",false);
			// Clamped to zero so an overshoot below zero does not carry into the next cleaning.
			timer = 0;
		}
		clean_button_state ();
		move ();
		// The walk animation follows the agent's real speed, so stopping for cleaning also idles
		// the animation.
		ani.SetFloat("Speed",navigator.velocity.magnitude);
	}

	void OnTriggerEnter(Collider col) {

		if (col.gameObject.tag == "Dirt") { // sets the coliding object to the colision variable
			dirt_collision = col.gameObject;
		}
	}

	void OnTriggerExit(Collider col) {
		if (col.gameObject.tag == "Dirt") {
			dirt_collision = null; // sets the colision to null when the dirt is cleaned or something like that, this is needed for the clean button
		}
	}
	
	private void clean_button_state() {
		if (dirt_collision != null) {
			clean_button.SetActive(true);	// makes the button visible
		}
		else {
			clean_button.SetActive(false); // makes the button invisible and not clickable
		}
	}

	public void set_cleaning_state() {
		navigator.Stop();
		// Cleaning lasts two seconds, for example about 120 frames at 60 fps.
		timer = 2f;
		dirt_collision.audio.Play();
	}

	private void move() {
		if (Input.GetKeyDown (KeyCode.Mouse0)) { // this controls the player movement with left mouse button
			// Clicks are ignored while the Cleaning animator flag is set, so the player cannot
			// walk away mid-clean.
			if (ani.GetBool("Cleaning") != true) { // but only if the player is not cleaning
				Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition); // sets the position
				RaycastHit hit;
				if (Physics.Raycast(ray,out hit)) {
					navigator.SetDestination(hit.point); //moves the palyer to position
				}
			}
		}
	}
}
