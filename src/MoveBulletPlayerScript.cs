/*
 * The bullet picks its horizontal direction once from GameCt.huong in Start, then moves each frame
 * by speed times direction, scaled by Time.deltaTime.
 */
using UnityEngine;

public class MoveBulletPlayerScript : MonoBehaviour {
	public float lobTime;
	public Vector3 vectorDir;
	public Vector2 speed = new Vector2(10,10);
	public Vector2 direction = new Vector2(1,0);
	// Use this for initialization
	void Start () {
		// Values 1, 5, 7, 3 and 4 give right; 2, 6 and 8 give left and flip the sprite's x scale;
		// any other value keeps the Inspector direction.
		if( GameCt.huong==1 || GameCt.huong==5 || GameCt.huong==7){
			direction= new Vector2(1,0);
		}
		if( GameCt.huong==2 || GameCt.huong==6 || GameCt.huong==8){
			gameObject.transform.localScale=new Vector3(-1,1,1);
				direction = new Vector2(-1,0);
		}
		if (GameCt.huong == 3) {
			direction = new Vector2(1,0);
		}
		if (GameCt.huong == 4) {
			direction = new Vector2(1,0);
		}
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 movement = new Vector3(
			speed.x * direction.x,
			speed.y * direction.y,
			0);

		// With speed (10,10), direction (-1,0) and deltaTime 0.02, the step is (-0.2,0,0).
		movement *= Time.deltaTime;
		transform.Translate(movement);
	}
}
