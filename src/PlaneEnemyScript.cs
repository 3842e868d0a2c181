/*
 * Controls a flying enemy that chases a point 2 units above an object found by name in Start,
 * firing bulletenemy at timed intervals. Update does nothing while GameCt.hoisinh is set.
 * CheckLife turns tagged hits on a mid-height ray into health loss. At zero health, Checkheath
 * sets die, rolls the plane and moves it every frame, and clears GameCt.dung. It also tests a
 * bottom-edge ray, and a matching tag there replaces the plane with planeno.
 */
using UnityEngine;

public class PlaneEnemyScript : MonoBehaviour {
	private Transform rambo;
	
	//smooth
	private float smoothTime = 0.5f;
	/// <summary>
	/// SmoothDamp reads and updates this through ref, so it has to persist between frames for the
	/// easing to work.
	/// </summary>
	private Vector3 velocity = Vector3.zero;
	
	//di chuyen
	public Vector2 speed = new Vector2(1, 1);
	public Vector2 direction = new Vector2(0, -1);
	
	//burrell
	public GameObject bulletenemy;
	public GameObject posBullet;
	/// <summary>
	/// Earliest Time.time for the next shot; SetStateEnm advances it and SetBomEnm resets it after
	/// a burst.
	/// </summary>
	private float timeFire;
	public float timeRate = 2f;
	public float timeRate1 = 2f;
	private float timeFire1;
	private bool isFire = true;
	private Animator _animator;
	public GameObject expbulletcoi;
	public GameObject expbullet;
	private GameObject targetPosition;
	public GameObject planeno;

	/// <summary>
	/// demNumBullet counts from 0 and Update fires while it is &lt;= numbullet, so a burst holds
	/// numbullet + 1 shots, which is 5 with the default.
	/// </summary>
	public int numbullet = 4; //so dan ban cua plane
	private int demNumBullet;
	public int heathenemy = 2;

	//die
	public bool die;
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	private float valueCheck = 0.1f;

	//check giet boom
	private bool trungbom = true;

	public LayerMask layerTrigger1;
	RaycastHit2D rayCast1;
	private float valueCheck1 = 0.1f;

	private bool trungbom1 = true;

    public float lobHeight = -5;
    public float lobTime = 2;
    public float lobm = 2f;
	
	
	// Use this for initialization
	void Start() {
		
		_animator = GetComponent<Animator>();
		// Looked up once; if no object has this name, Find returns null and reading .transform
		// throws.
		rambo = GameObject.Find(EncryptManager.getInstance().decode("Ag0MGwoE")).transform;
	}

	// Update is called once per frame
	void Update() {
		if (!GameCt.hoisinh) {
			if (!die) {
				// Eases toward the target over roughly smoothTime, 0.5 seconds, while keeping the
				// plane's own z.
				transform.position = Vector3.SmoothDamp(transform.position, new Vector3(rambo.position.x, rambo.position.y + 2, transform.position.z), ref velocity, smoothTime);
				SetStateEnm();
				// SetStateEnm spaces shots timeRate apart; after a burst's last shot SetBomEnm
				// clears the counter and delays the next shot by timeRate1. With both rates at the
				// default 2, the gap after a burst equals the gap between shots.
				if (isFire && demNumBullet <= numbullet) {

					Instantiate(bulletenemy, posBullet.transform.position, Quaternion.identity);
					demNumBullet = demNumBullet + 1;
					SoundEffectHelper.Instance.MakesoundBomPlane();
					isFire = false;
					if (demNumBullet > numbullet) {
						SetBomEnm();
					}
				}
			}
			// Damage and health checks still run after die is set, as long as hoisinh is clear.
			CheckLife();
			Checkheath();
		}
	}
	void Moveplane()
	{
				transform.position = Vector3.SmoothDamp(transform.position, new Vector3(rambo.position.x, rambo.position.y + 2, transform.position.z), ref velocity, smoothTime);

	}
	void SetStateEnm() {
		// Only re-arms isFire; Update fires the shot.
		if (Time.time > timeFire) {
			isFire = true;
			timeFire = Time.time + timeRate;
		}
	}
	void SetBomEnm() {
		// Writes timeFire, so the pause after a burst lasts timeRate1 counted from now.
		if (Time.time > timeFire1) {
			timeFire = Time.time + timeRate1;
			isFire = false;
			demNumBullet = 0;
		}
	}
	/// <summary>
	/// One horizontal ray across the vertical middle of the collider, spanning its width.
	/// </summary>
	void CheckLife() {
		Vector2 left;
		Vector2 right;
		//bounds
		Bounds bounds = GetComponent<BoxCollider2D>().bounds;

		left = new Vector2(bounds.min.x, (bounds.min.y + bounds.max.y) / 2);
		right = new Vector2(bounds.max.x, (bounds.min.y + bounds.max.y) / 2);

		float distLeftToRight = Vector2.Distance(right, left);


		rayCast = Physics2D.Raycast(left, Vector2.right, distLeftToRight, layerTrigger);
		Debug.DrawRay(left, Vector2.right * distLeftToRight, Color.yellow);
		// Damage by tag: 1 with the hit trigger, 2 without it, and 10 with a different explosion
		// and sound, each destroying the hit object. The last tag deals 10 without destroying
		// anything, once per contact, because trungbom blocks repeats and resets only on a frame
		// when the ray hits nothing.
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD")) {
				_animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.Makesoundattackgunwall();
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 1;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX")) {
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.Makesoundattackgunwall();
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 2;
			}  else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")) {
				_animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				Instantiate(expbulletcoi, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbom();
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 10;
			}	else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A") && trungbom) {
				_animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				heathenemy = heathenemy - 10;
				trungbom = false;
			}

		} else {
			trungbom = true;
		}
	}
	void Checkheath() {
		// Runs every frame while health is at or below zero, so MoveDie and CheckBg repeat until
		// the plane is destroyed.
		if (heathenemy <= 0) {
			die = true;
			MoveDie();
			CheckBg();
	    	GameCt.dung=false;		}
	}
	void MoveDie() {
		// The roll is set again every frame, so any other rotation is overwritten while the plane
		// falls.
		transform.rotation = Quaternion.Euler(0f, 0f, 90f);
		// With the defaults the plane moves 1 unit per second along local -y, after the 90 degree
		// roll.
		Vector3 movement = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
		movement *= Time.deltaTime;
		transform.Translate(movement);
	}
	void CheckBg() {
		//check duoi
		Vector2 botleft;
		Vector2 topleft;
		Vector2 topright;
		Bounds bounds = GetComponent<BoxCollider2D>().bounds;

		botleft = new Vector2(bounds.min.x, bounds.min.y);
		topleft = new Vector2(bounds.min.x, bounds.max.y);
		topright = new Vector2(bounds.max.x, bounds.max.y);
		float distLeftToRight = Vector2.Distance(topright, topleft);
		// One ray along the bottom edge against layerTrigger1; a match spawns planeno at the
		// plane's position and destroys the plane.
		rayCast1 = Physics2D.Raycast(botleft, Vector2.right, distLeftToRight, layerTrigger1);
		Debug.DrawRay(botleft, Vector2.right * distLeftToRight, Color.yellow);
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("EAY=")) {
				Instantiate(planeno, gameObject.transform.position, Quaternion.identity);
				print(EncryptManager.getInstance().decode("EwMOU11FAEBVXFBc"));
				Destroy(gameObject);
			}

		}

	}
}
