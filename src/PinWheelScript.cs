using UnityEngine;

public class PinWheelScript : MonoBehaviour {

	// Use this for initialization
	void Start() {

	}

	// Update is called once per frame
	void Update() {
		// Mirrors the scale on every frame, so the pinwheel flips every rendered frame and spins
		// at the frame rate.
		if (gameObject.transform.localScale.x == -1) {
			gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		} else {
			gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
		}
	}


}
