/*
 * Drives an enemy tank that does nothing until its renderer first becomes visible. After that, on
 * each frame when GameCt.pause is false, it reopens its fire window on a timer and translates by
 * speed times direction until its x is no longer greater than the stop line x. Once stopped, it
 * sets the attack trigger at most once per window. CheckLife casts upward rays along the
 * collider's edges, destroys tagged projectiles it finds and subtracts their damage from
 * heathenemy. Checkheath then runs the death sequence once and shares the outcome through the
 * static GameCt flags.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TankEnemyScript : MonoBehaviour
{
	public GameObject bulletenemy;
	public GameObject expbullet;
	public GameObject expbulletcoi;

	public Transform posBullet;
	public bool strun;
	public bool stt;

	private Animator _animator;

	public bool attackdao;
	public bool attack;
	/// <summary>
	/// Seconds between reopenings of the fire window in SetStateEnm, so with 2 an attack can be
	/// requested at most once every 2 seconds.
	/// </summary>
	public float timeRate = 2f;
	public int numbullet = 5;
	public int die;
	public float lobTime = 2f;
	public Vector2 speed = new Vector2(10, 10);
	public Vector2 direction = new Vector2(1, 0);
	public bool sttdie;
	public int numenemy;
	public int under;
	/// <summary>
	/// Stop line, set in Start to the spawn x minus 2. Move translates the tank while its x is
	/// greater than this value and switches to attacking once it is not.
	/// </summary>
	public float x;
	public bool start;

	/// <summary>
	/// When this is 1, death also schedules a method by name through Invoke one second later.
	/// </summary>
	public int mawin;
	private float timeFire;
	public LayerMask layerTrigger;
	private RaycastHit2D rayCast;

	/// <summary>
	/// Unity calls this when a renderer on this object becomes visible to a camera. Update stays
	/// idle until start is set, and Checkheath later clears the GameCt.dung flag set here.
	/// </summary>
	void OnBecameVisible()
	{
		this.start = true;
		GameCt.dung = true;
	}

	void Start()
	{
		this._animator = this.gameObject.GetComponent<Animator>();
		this.x = this.gameObject.transform.position.x - 2f;
	}

	public int heathenemy = 2;
	private bool isFire = true;
	/// <summary>
	/// Outward offset for the left ray origin, which puts that ray 0.1 units outside the collider's
	/// left edge.
	/// </summary>
	private float valueCheck = 0.1f;
	private bool trungbom = true;
	/// <summary>
	/// The order matters: the window is refreshed before Move may call Attack, and damage applied
	/// by CheckLife is tested by Checkheath in the same frame.
	/// </summary>
	void Update()
	{
		if (!GameCt.pause && this.start)
		{
			this.SetStateEnm();
			this.Move();
			this.CheckLife();
			this.Checkheath();
		}
	}

	void Attack()
	{
		if (this.isFire)
		{
			this._animator.SetTrigger(EncryptManager.getInstance().decode("ExUZAwwd"));
			// One attack a timeRate window; SetStateEnm reopens it.
			this.isFire = false;
		}
	}

	void SetStateEnm()
	{
		// timeFire starts at 0, so the first frame opens the window. For example, if that frame is
		// at t=0.5 with timeRate 2, the next reopening comes on the first frame after t=2.5.
		if (Time.time > this.timeFire)
		{
			this.isFire = true;
			this.timeFire = Time.time + this.timeRate;
		}
	}

	void Move()
	{
		if (!this.sttdie)
		{
			if (this.gameObject.transform.position.x > this.x)
			{
				this._animator.SetBool(EncryptManager.getInstance().decode("ABQD"), true);
				// Each axis is speed times direction, and the result is scaled by deltaTime so
				// motion per second does not depend on frame rate. With the defaults that is (10,
				// 0) per second, or 0.2 units per frame at 50 fps.
				Vector3 translate = new Vector3(this.speed.x * this.direction.x, this.speed.y * this.direction.y, 0);
				translate *= Time.deltaTime;
				transform.Translate(translate);
				SoundEffectHelper.Instance.MakesoundTankrun2();
			}
			else
			{
				this._animator.SetBool(EncryptManager.getInstance().decode("ABQD"), false);
				this.Attack();
			}
		}
	}

	/// <summary>
	/// Public and not called within this class. It spawns one bulletenemy at posBullet with no
	/// rotation and plays the attack sound.
	/// </summary>
	public void SpawBullet()
	{
		Instantiate(this.bulletenemy, this.posBullet.position, Quaternion.identity);
		SoundEffectHelper.Instance.MakesoundTankattack();
	}

	IEnumerator SetAttackdao()
	{
		yield return new WaitForSeconds(0.1f);
		this.attackdao = false;
	}

	void CheckLife()
	{
		// Rays rise from the collider's bottom corners through its full height, so an object on
		// layerTrigger crossing either vertical edge is detected.
		Bounds b = this.GetComponent<BoxCollider2D>().bounds;
		Vector2 bottomLeft = new Vector2(b.min.x-valueCheck, b.min.y);
		Vector2 bottomRight = new Vector2(b.max.x, b.min.y);
		Vector2 topRight = new Vector2(b.max.x, b.max.y);
		float height = Vector2.Distance(topRight, bottomRight);
		rayCast = Physics2D.Raycast(bottomLeft, Vector2.up,
		                                       height, layerTrigger);
		Debug.DrawRay(bottomLeft, Vector2.up * height, Color.yellow);
		// Only the first collider each ray meets is examined. Each tagged branch on the left ray
		// returns early, so the right ray is cast only when the left one missed or hit an untagged
		// object. This keeps one projectile from being counted twice in a frame, because Destroy
		// only takes effect at the end of the frame.
		if (rayCast) 
		{
			if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD"))
			{
				this._animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				Instantiate(this.expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				this.heathenemy = this.heathenemy - 1;
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(this.expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				// Damage per tag is 1, 2 or 10 health. Since heathenemy starts at 2, a single
				// 10-damage hit takes it to -8, which Checkheath treats as dead.
				this.heathenemy = this.heathenemy - 2;
				return;
			}
			else if (rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAQAf"))
			{
				this._animator.SetTrigger(EncryptManager.getInstance().decode("Ew8JAwE="));
				Instantiate(this.expbulletcoi, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				SoundEffectHelper.Instance.MakesoundExpbigbom();
				Destroy(rayCast.collider.gameObject);
				this.heathenemy = this.heathenemy - 10;
				return;
			}
		} else {
			trungbom = true;
		}

		rayCast = Physics2D.Raycast(bottomRight, Vector2.up,
		                                       height, layerTrigger);

		Debug.DrawRay(bottomRight, Vector2.up * height, Color.yellow);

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
				SoundEffectHelper.Instance.MakesoundExpbigbom();
				Destroy(rayCast.collider.gameObject);
				this.heathenemy = this.heathenemy - 10;
			}
		} else {
			trungbom = true;
		}

	}

	/// <summary>
	/// Runs once when health reaches zero or below: sttdie then stops the tank and keeps the death
	/// trigger, sound and winmap Invoke from repeating until the delayed Destroy after 1.1 seconds.
	/// </summary>
	void Checkheath()
	{
		if (this.heathenemy <= 0 && !this.sttdie)
		{
			this.sttdie = true;
			this._animator.SetTrigger(EncryptManager.getInstance().decode("FggI"));
			Destroy(this.gameObject, 1.1f);
			
			if (!GameCt.winmap)
			{
				GameCt.dung = false;
			}
			SoundEffectHelper.Instance.MakesoundExpbigbom();
			if (this.mawin == 1)
			{
				// Invoke looks up a method on this component by its string name and calls it after
				// 1 second.
				Invoke(EncryptManager.getInstance().decode("JQgDDw4G"), 1f);
			}
		}
	}

	void Winmap()
	{
		GameCt.dung = false;
		GameCt.victory = true;
	}
}
