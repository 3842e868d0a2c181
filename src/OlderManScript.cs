/*
 * Drives a character that stays in place while it has health, then walks back and forth once
 * health runs out. Start picks one of three animator states from stt and records the starting x.
 * While heath is above zero, Update casts rays along the collider edges and subtracts health for
 * tagged hits. At zero, FixedUpdate destroys thung and switches on gravity and an animation, while
 * Update starts pacing and watching for a contact on layerTrigger1. That contact sets thoat, which
 * stops the pacing, shrinks the collider, plays a sound once and removes the object seven seconds
 * later.
 */
using UnityEngine;

public class OlderManScript : MonoBehaviour {
	/// <summary>
	/// stt selects the starting animator state in Start; only 1, 2 and 3 have an effect, and any
	/// other value leaves the animator on its default state.
	/// </summary>
	public int stt;
	/// <summary>
	/// loaiitem picks the prefab InsItem spawns: 1 to 4 map to fixed prefabs, 0 means roll a random
	/// one from 5 to 11, and any other value spawns nothing.
	/// </summary>
	public int loaiitem;

	/// <summary>
	/// One-shot latch for the sound in ChangeAnim: it starts at 1 and becomes 2 on the first
	/// physics step that sees thoat.
	/// </summary>
	private int kt = 1;

	public GameObject itemaka;
	public GameObject itemfire;
	public GameObject itembom;
	public GameObject itemcoi;
	public GameObject itemconhat;
	public GameObject itembac;
	public GameObject itemkey;
	public GameObject itemnho;
	public GameObject itemtao;
	public GameObject itemvang;
	public GameObject itemdan;
	public GameObject itemxanh;
	public GameObject itemthuoc;
	public GameObject itemkimcuong;

	//huong bay
	public Vector2 speed = new Vector2(10, 10);
	/// <summary>
	/// Move and MoveExit multiply speed and direction component by component, so with these
	/// defaults the velocity is (10, 0) units per second.
	/// </summary>
	public Vector2 direction = new Vector2(1, 0);

	//trang thai chay
	public bool light;

	//bien hieu ung
	Animator _animator;

	public GameObject thung;

	/// <summary>
	/// CheckItem subtracts 1 or 5 per hit, so from 2 either two small hits or one large hit end it,
	/// and the value can go below zero, for example 2 - 5 = -3.
	/// </summary>
	public int heath = 2;

	//exit
	public bool thoat;
	/// <summary>
	/// Starting x, captured in Start; Move turns the character around 0.5 units to either side of
	/// it.
	/// </summary>
	private float x;
	/// <summary>
	/// Set only by Exit; once true, Update calls MoveExit on every unpaused frame whatever heath
	/// and thoat are.
	/// </summary>
	private bool exit;

	//check trier
	public LayerMask layerTrigger;
	RaycastHit2D rayCast;
	private float valueCheck = 0.1f;

	//check player
	public LayerMask layerTrigger1;
	RaycastHit2D rayCast1;
	private float valueCheck1 = 0.1f;

	void Start() {
		_animator = GetComponent<Animator>();
		x = gameObject.transform.position.x;
		// At most one branch matches; the decoded state name is hashed because Animator.Play is
		// given the hash.
		if (stt == 1) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("HQ0JBx0bUBw+BQMBEQ==")));
		}
		if (stt == 2) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("HQ0JBx0bUBw+Hw0fEw==")));
		}
		if (stt == 3) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("HQ0JBx0bUBw+Dg0dEg==")));
		}
	}

	void Update() {
		// Health decides the phase: damage checks run while heath > 0, and walking plus the player
		// check run only after it drops to zero and until thoat is set.
		if (!GameCt.pause) {
			if (heath > 0) {
				CheckItem();
			} else if (!thoat) {
				CheckPlayer();
				Move();
			}
			// exit is tested outside the phase branches, so MoveExit can move the object even
			// before its health runs out.
			if (exit) {
				MoveExit();
			}
		}
	}

	void FixedUpdate() {
		if (!GameCt.pause) {
			// Runs on the physics step, so a heath drop in Update shows up in gravity and
			// animation on the next FixedUpdate.
			Alight();
			ChangeAnim();
		}
	}

	//kiem tra bi thuong
	void CheckItem() {
		// Casts four rays along the box collider's edges and stops at the first hit whose tag is
		// known, so at most one hit counts per frame; a hit with an unknown tag falls through to
		// the next ray.
		Vector2 botleft;
		Vector2 botright;
		Vector2 topleft;
		Vector2 topright;
		Bounds bounds = GetComponent<BoxCollider2D>().bounds;

		botleft = new Vector2(bounds.min.x, bounds.min.y);
		botright = new Vector2(bounds.max.x, bounds.min.y);
		topleft = new Vector2(bounds.min.x, bounds.max.y);
		topright = new Vector2(bounds.max.x, bounds.max.y);

		// Each ray uses the length of the edge it runs along.
		float distLeftToRight = Vector2.Distance(topright, topleft);
		float distBotToTop = Vector2.Distance(topright, botright);
		rayCast = Physics2D.Raycast(botleft, Vector2.right, distLeftToRight, layerTrigger);
		if (rayCast) {
			// This tag costs 1 health and destroys the hit object; the three others cost 5 and
			// leave their object in place, so the same object can hit again next frame if health
			// is still above zero.
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD")) {
				Destroy(rayCast.collider.gameObject);
				heath -= 1;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")) {
				heath -= 5;
				return;
			}

		}
		rayCast = Physics2D.Raycast(botleft, Vector2.up, distBotToTop, layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD")) {
				Destroy(rayCast.collider.gameObject);
				heath -= 1;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")) {
				heath -= 5;
				return;
			}
		}
		// The last two rays start from the opposite corner, so the four together trace the whole
		// outline.
		rayCast = Physics2D.Raycast(topright, Vector2.left, distLeftToRight, layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD")) {
				Destroy(rayCast.collider.gameObject);
				heath -= 1;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")) {
				heath -= 5;
				return;
			}
		}
		rayCast = Physics2D.Raycast(topright, Vector2.down, distBotToTop, layerTrigger);
		if (rayCast) {
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD")) {
				Destroy(rayCast.collider.gameObject);
				heath -= 1;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC")) {
				heath -= 5;
				return;
			} else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf")) {
				heath -= 5;
				return;
			}
		}
	}

	//tu chay
	void Alight() {
		// Sets light, which ChangeAnim reads to start the animation and gravity, and destroys
		// thung; both repeat on every physics step once heath is at or below zero.
		if (heath <= 0) {
			light = true;
			Destroy(thung);
		}
	}

	//di chuyen binh thuong
	void Move() {

		// Translate works in local space by default, so after the 180 degree turn below, the same
		// direction (1, 0) carries the character left in world terms.
		Vector3 velocity = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
		velocity *= Time.deltaTime;
		transform.Translate(velocity);
		//xoay

		if (gameObject.transform.position.x > x + 0.5f) {
			// Past start x + 0.5 only the rotation flips, and the turn alone reverses the world
			// motion; with a start x of 3 the character paces between about 2.5 and 3.5.
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		} else if (gameObject.transform.position.x < x - 0.5f) {
			// Resetting direction here makes the walk go right again even if direction was changed
			// elsewhere.
			direction = new Vector2(1, 0);
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
		}

	}

	//di chuyen khi thoat
	void MoveExit() {

		// Same velocity as Move but without turning, so the character keeps moving along its
		// current facing.
		Vector3 velocity = new Vector3(speed.x * direction.x, speed.y * direction.y, 0);
		velocity *= Time.deltaTime;
		transform.Translate(velocity);
	}

	//function thoat
	public void Exit() {
		exit = true;
	}

	//sinh item
	public void InsItem() {
		// Each value maps to at most one prefab, spawned at the character's position with no
		// rotation.
		if (loaiitem == 1) {
			Instantiate(itemaka, transform.position, Quaternion.identity);
		}
		if (loaiitem == 2) {
			Instantiate(itemcoi, transform.position, Quaternion.identity);
		}
		if (loaiitem == 3) {
			Instantiate(itemfire, transform.position, Quaternion.identity);
		}
		if (loaiitem == 4) {
			Instantiate(itembom, transform.position, Quaternion.identity);
		}


		if (loaiitem == 0) {
			// Random.Range with int arguments excludes the upper bound, giving 5 to 11, one per
			// branch below. The roll is stored in loaiitem, so a later call matches no branch and
			// spawns nothing.
			loaiitem = Random.Range(5, 12);
			if (loaiitem == 5) {
				Instantiate(itemkimcuong, transform.position, Quaternion.identity);
			}
			if (loaiitem == 6) {
				Instantiate(itemvang, transform.position, Quaternion.identity);
			}
			if (loaiitem == 7) {
				Instantiate(itembac, transform.position, Quaternion.identity);
			}
			if (loaiitem == 8) {
				Instantiate(itemnho, transform.position, Quaternion.identity);
			}
			if (loaiitem == 9) {
				Instantiate(itemtao, transform.position, Quaternion.identity);
			}
			if (loaiitem == 10) {
				Instantiate(itemdan, transform.position, Quaternion.identity);
			}
			if (loaiitem == 11) {
				Instantiate(itemthuoc, transform.position, Quaternion.identity);
			}

		}
	}

	//bien hieu ung
	void ChangeAnim() {
		//chay chay
		if (light) {
			// Once light is true this repeats every physics step; a gravity scale of 1 lets the
			// Rigidbody2D start falling.
			_animator.SetBool(EncryptManager.getInstance().decode("Ew0EBQcCWBwG"), true);
			gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
		}
		if (thoat) {
			// kt limits the sound to the first step; the animator flag, collider resize and
			// Destroy repeat on every step while thoat is set.
			if (kt == 1) {
				kt = 2;
				SoundEffectHelper.Instance.MakesoundOlderman();
			}
			_animator.SetBool(EncryptManager.getInstance().decode("BgkCAxs="), true);
			// Turns the collider into a flat 0.4 by 0.17 box, lowered by 0.2 in local units.
			gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(0, -0.2f);
			gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.17f);
			// Schedules removal 7 seconds ahead; this call is made again on every physics step
			// while thoat is set.
			Destroy(gameObject, 7);
		}
	}

	//kiem tra bi player ban
	void CheckPlayer() {
		// Uses the same four-edge ray pattern as CheckItem, but against layerTrigger1 with a
		// single tag. The first match sets thoat, which stops Move in Update and starts the exit
		// state in ChangeAnim.
		Vector2 botleft;
		Vector2 botright;
		Vector2 topleft;
		Vector2 topright;
		Bounds bounds = GetComponent<BoxCollider2D>().bounds;

		botleft = new Vector2(bounds.min.x, bounds.min.y);
		botright = new Vector2(bounds.max.x, bounds.min.y);
		topleft = new Vector2(bounds.min.x, bounds.max.y);
		topright = new Vector2(bounds.max.x, bounds.max.y);

		float distLeftToRight = Vector2.Distance(topright, topleft);
		float distBotToTop = Vector2.Distance(topright, botright);

		rayCast1 = Physics2D.Raycast(botleft, Vector2.right, distLeftToRight, layerTrigger1);
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("Ig0MGwoE")) {
				thoat = true;
				return;
			}
		}
		rayCast1 = Physics2D.Raycast(botleft, Vector2.up, distBotToTop, layerTrigger1);
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("Ig0MGwoE")) {
				thoat = true;
				return;
			}
		}
		rayCast1 = Physics2D.Raycast(topright, Vector2.left, distLeftToRight, layerTrigger1);
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("Ig0MGwoE")) {
				thoat = true;
				return;
			}
		}
		rayCast1 = Physics2D.Raycast(topright, Vector2.down, distBotToTop, layerTrigger1);
		if (rayCast1) {
			if (rayCast1.collider.gameObject.tag == EncryptManager.getInstance().decode("Ig0MGwoE")) {
				thoat = true;
				return;
			}
		}
	}

}
