/*
 * Drives a tree enemy that starts acting once it is visible. On each unpaused frame it picks the
 * close or ranged attack by its distance to a found target object, refreshes a timed fire window
 * and moves until it passes 1 unit beyond its spawn x. Once stopped, it sets the matching attack
 * trigger. The public SpawBullet and SpawTreeAttack spawn projectiles only while the window is
 * open, and only SpawBullet closes it. CheckLife reads one upward ray at the collider's left edge,
 * applies tag-based damage, and Checkheath starts the death sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TreeEnemyScript : MonoBehaviour
{
	public GameObject bulletenemy;
	public GameObject expbullet;
	public GameObject expbulletcoi;
	public GameObject treeattack;

	public Transform posBullet;
	public bool strun;
	public bool stt;

	private Animator _animator;

	/// <summary>
	/// Found by name once in Start, after which SetKhoangCach reads its x every frame.
	/// </summary>
	GameObject targetPosition;
	public bool attackdao;
	public bool attack;
	public float timeRate = 2f;
	public int numbullet = 5;
	public int die;
	public float lobTime = 2f;
	public Vector2 speed = new Vector2(10, 10);
	public Vector2 direction = new Vector2(1, 0);
	public bool sttdie;
	public int numenemy;
	public int under;
	public float x;
	public bool start;

	private float timeFire;
	
	public LayerMask layerTrigger;
	private RaycastHit2D rayCast;

	void OnBecameVisible()
	{
		this.start = true;
	}

	void Start()
	{
		this._animator = this.gameObject.GetComponent<Animator>();
		this.targetPosition = GameObject.Find(EncryptManager.getInstance().decode("Ag0MGwoE"));
		this.x = this.gameObject.transform.position.x - 1f;
	}

	public int heathenemy = 2;
	private bool isFire = true;
	void Update()
	{
		if (!GameCt.pause && this.start)
		{
			// SetKhoangCach runs first so that Move sees this frame's attackdao.
			this.SetKhoangCach();
			this.SetStateEnm();
			this.Move();
			this.CheckLife();
			this.Checkheath();
		}
	}

	/// <summary>
	/// isFire is not cleared here, so the trigger is set on every stopped frame until SpawBullet
	/// closes the window.
	/// </summary>
	void Attack()
	{
		if (!GameCt.pause && this.isFire)
		{
			this._animator.SetTrigger(EncryptManager.getInstance().decode("ExUZAwwd"));
		}
	}

	void SetStateEnm()
	{
		if (Time.time > this.timeFire)
		{
			this.isFire = true;
			this.timeFire = Time.time + this.timeRate;
		}
	}

	void Attackgan()
	{
		if (this.attackdao)
		{
			this._animator.SetTrigger(EncryptManager.getInstance().decode("ExUZAwwdVhMP"));
		}
	}

	void Move()
	{
		if (!this.sttdie)
		{
			if (this.gameObject.transform.position.x > this.x)
			{
				this._animator.SetBool(EncryptManager.getInstance().decode("ABQD"), true);
				Vector3 vector = new Vector3(this.speed.x * this.direction.x, this.speed.y * this.direction.y, 0);
				vector *= Time.deltaTime;
				transform.Translate(vector);
			}
			else
			{
				this._animator.SetBool(EncryptManager.getInstance().decode("ABQD"), false);
				if (!this.attackdao)
				{
					Attack();
				}
				else
				{
					Attackgan();
				}
			}
		}
	}
	
	/// <summary>
	/// Spawns three copies rotated 180 degrees about y. Each gets a fixed sideways force of -170,
	/// -90 or -90 and an upward force drawn separately between 150 and 330, so the shots scatter.
	/// Clearing isFire first turns later calls into no-ops until SetStateEnm reopens the window.
	/// </summary>
	public void SpawBullet()
	{
		if (isFire) {
			isFire = false;
			GameObject bullet = Instantiate (this.bulletenemy, this.posBullet.position, Quaternion.Euler (new Vector3 (0f, 180f, 0f))) as GameObject;
			GameCt.stbom = false;
			float lucneem = UnityEngine.Random.Range (150f, 330f);
			bullet.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (-170f, lucneem, 0f));
			lucneem = UnityEngine.Random.Range (150f, 330f);
			GameObject bullet2 = Instantiate (this.bulletenemy, this.posBullet.position, Quaternion.Euler (new Vector3 (0f, 180f, 0f))) as GameObject;
			bullet2.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (-90f, lucneem, 0f));
			lucneem = UnityEngine.Random.Range (150f, 330f);
			GameObject bullet3 = Instantiate (this.bulletenemy, this.posBullet.position, Quaternion.Euler (new Vector3 (0f, 180f, 0f))) as GameObject;
			bullet3.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (-90f, lucneem, 0f));
		}
	}

	/// <summary>
	/// Checks isFire but does not clear it, so each call within one window spawns another
	/// treeattack.
	/// </summary>
	public void SpawTreeAttack()
	{
		if (isFire) {
			Instantiate (this.treeattack, this.posBullet.position, Quaternion.Euler (new Vector3 (0f, 180f, 0f)));
		}
	}

	IEnumerator SetAttackdao()
	{
		yield return new WaitForSeconds(0.1f);
		this.attackdao = false;
	}

	void CheckLife()
	{
		Bounds b = this.GetComponent<BoxCollider2D>().bounds;
		// Only bottomLeft serves as a ray origin, while bottomRight and topRight just give the ray
		// length.
		Vector2 bottomLeft = new Vector2(b.min.x, b.min.y);
		Vector2 bottomRight = new Vector2(b.max.x, b.min.y);
		Vector2 topRight = new Vector2(b.max.x, b.max.y);
		float height = Vector2.Distance(topRight, bottomRight);
		rayCast = Physics2D.Raycast(bottomLeft, Vector2.up,
		                                       height, layerTrigger);
		Debug.DrawRay(bottomLeft, Vector2.up * height, Color.yellow);
		if (rayCast) 
		{
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD"))
			{
				this._animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				Instantiate(this.expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				this.heathenemy = this.heathenemy - 1;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(this.expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				this.heathenemy = this.heathenemy - 2;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf"))
			{
				this._animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				Instantiate(this.expbulletcoi, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				this.heathenemy = this.heathenemy - 10;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A") && this.trungbom)
			{
				this._animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				this.heathenemy = this.heathenemy - 10;
				this.trungbom = false;
			}
		} else {
			trungbom = true;
		}
	}
	private bool trungbom = true;
	void Checkheath()
	{
		// The body runs on every frame while health is zero or below. The first Destroy call
		// removes the object 2 seconds later.
		if (this.heathenemy <= 0)
		{
			this._animator.SetTrigger(EncryptManager.getInstance().decode("FggI"));
			Destroy(this.gameObject, 2f);
			GameCt.dung = false;
		}
	}

	void SetKhoangCach()
	{

		// Distance counts on either side of the target. For example, a gap of 1.2 units sets
		// attackdao to true, while 1.5 or more sets it to false.
		if (Mathf.Abs(this.gameObject.transform.position.x - this.targetPosition.transform.position.x) < 1.5f)
		{
			this.attackdao = true;
		}
		else
		{
			this.attackdao = false;
		}
	}
}
