using UnityEngine;

/// <summary>
/// Moves left at speed.x units per second; the y speed has no effect because direction.y is 0.
/// </summary>
public class MoveBulletEnemyScript : MonoBehaviour {
	public GameObject core;
	private GameObject targetPosition;

	public float lobHeight = 2f;
	public float lobTime = 2f;

	public Vector2 speed = new Vector2(5,5);
	private Vector2 direction = new Vector2(-1,0);

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update(){
		Vector3 movement = new Vector3(
			speed.x * direction.x,
			speed.y * direction.y,
			0);

		// Scaling by deltaTime makes the speed per second, independent of frame rate.
		movement *= Time.deltaTime;
		transform.Translate(movement);
	}
}
