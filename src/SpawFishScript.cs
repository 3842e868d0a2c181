/*
 * SpawFish acts when isFire is set and demFish is below numfish. It launches two afish copies from
 * posBullet, turned 180 degrees about y. They get leftward forces of 170 and 90, each with a
 * random upward force between 150 and 330. It also clears GameCt.stbom and then destroys its own
 * GameObject.
 */
using UnityEngine;
using System;

public class SpawFishScript : MonoBehaviour {

	public GameObject afish;
	public GameObject posBullet;
	public int numfish=10;
	public  int demFish;
	private bool isFire=true;
	private float timeFire;
	public float timeRate=2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void SpawFish(){
		if (isFire && demFish < numfish) {
			isFire = false;
			GameObject bullet = Instantiate (afish, posBullet.transform.position,Quaternion.Euler(new Vector3(0,180,0))) as GameObject;
			demFish=numfish-1;
			GameCt.stbom = false;
			float lucneem=UnityEngine.Random.Range(150f,330f);
			bullet.GetComponent<Rigidbody2D> ().AddForce (new Vector3(-170f,lucneem,0));
			lucneem=UnityEngine.Random.Range(150f,330f);
			GameObject bullet2 = Instantiate (afish, posBullet.transform.position,Quaternion.Euler(new Vector3(0,180,0))) as GameObject;
			bullet2.GetComponent<Rigidbody2D> ().AddForce (new Vector3(-90f,lucneem,0));
			Destroy (this.gameObject);
		}
		
	}
	private void SetStateEnm()
	{
		// Re-arms firing once Time.time passes timeFire, then sets the next time timeRate seconds
		// later. For example, time 5 with rate 2 gives 7.
		if (Time.time > timeFire) {
			isFire = true;
			timeFire = Time.time + timeRate;
		}
	}

}
