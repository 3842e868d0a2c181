/*
 * Each frame, schedules this object's own destruction with a delay chosen by comparing its tag
 * with names from EncryptManager.decode.
 */
using UnityEngine;

public class DeleteObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
	

	
	}
	
	// Update is called once per frame
	void Update () {

		if (this.gameObject.tag ==EncryptManager.getInstance().decode("BQAZBx0=")) {
			GameObject.Destroy(this.gameObject, 0.5f);	
		}

		if (this.gameObject.tag == EncryptManager.getInstance().decode("QlA=")) {
			GameObject.Destroy(this.gameObject, 0.1f);	
		}

		// This if/else always schedules a destroy: 0.5 seconds on a match, otherwise 1.5 seconds.
		if (this.gameObject.tag == EncryptManager.getInstance().decode("QlM=")) {
			
			GameObject.Destroy (this.gameObject, 0.5f);	
		} else {
			GameObject.Destroy (this.gameObject, 1.5f);	
			}

	}
}
