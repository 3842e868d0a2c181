/*
 * Each physics step moves this object toward the object found by name, turns it about z to face
 * that object, and shifts it along its own up axis toward the target's height.
 */
using UnityEngine;

public class MoveFlowScript : MonoBehaviour {
	GameObject target;
	Transform myTransform;
	public float speed = 5f;
	public float moveSpeed = 3f;
	// Use this for initialization
	void Start () {
		myTransform = transform;
		target = GameObject.Find (EncryptManager.getInstance ().decode("Ag0MGwoE"));
	}
	
	void FixedUpdate () {
		// MoveTowards never overshoots the target; in FixedUpdate, Time.deltaTime returns the
		// fixed step.
		transform.position = Vector3.MoveTowards (transform.position, target.transform.position, speed * Time.deltaTime);
		//xoay
		Quaternion rotation = Quaternion.LookRotation (target.transform.position - transform.position, transform.TransformDirection(Vector3.up));
		// Only the z and w components of the look rotation are kept, and x and y are dropped.
		transform.rotation = new Quaternion (0, 0, rotation.z, rotation.w);
		//up down
		if (target.transform.position.y < myTransform.position.y) {
			// This shift adds to the MoveTowards step, along the object's local up axis.
			myTransform.position -= myTransform.up * moveSpeed * Time.deltaTime;

		} else if (target.transform.position.y > myTransform.position.y) {
			myTransform.position += myTransform.up * moveSpeed * Time.deltaTime;
		}
	}
}
