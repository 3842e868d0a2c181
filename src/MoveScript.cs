/*
 * Every frame the object moves by speed times the shared GameCt.direction, so every instance
 * follows one global direction.
 */
using UnityEngine;

public class MoveScript : MonoBehaviour {
	public Animator anim;
	public Vector2 speed = new Vector2(10,10);
	public GameObject obj;

	void Awake() 	
	{  
		// The Animator is taken from this same object.
		anim = GetComponent<Animator>();                 
	} 
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 movement = new Vector3(
			speed.x * GameCt.direction.x,
			speed.y * GameCt.direction.y,
			0);

		movement *= Time.deltaTime;
		transform.Translate(movement);
	}
}
