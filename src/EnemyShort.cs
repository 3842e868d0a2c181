/*
 * Drives one enemy that waits until a camera sees it, then each unpaused frame, while the player
 * is alive, faces and approaches the player. Update runs a fixed order: SetStateEnm reopens the
 * fire window, SetKhoangCach decides close attack, Attackdao and Attack set animator triggers,
 * Move walks, CheckLife applies raycast hits and Checkheath starts death. demNumBullet ties these
 * together: shots and close attacks raise it, and walking is only allowed once it reaches
 * numbullet. SpawBullet, DelBox and the Sounddie methods are public for outside callers. Animator
 * parameters and tags come from EncryptManager.decode.
 */
using UnityEngine;
using System.Collections;

public class EnemyShort : MonoBehaviour {

	/// <summary>
	/// Seconds between fire windows that SetStateEnm opens.
	/// </summary>
	public float timeRate =2f;
	/// <summary>
	/// Shots used so far; SpawBullet adds one per call and Attackdao raises it to at least 4.
	/// </summary>
	private int demNumBullet =0;
	/// <summary>
	/// Shot cap: Attack fires only below it and Move walks only at or above it.
	/// </summary>
	public int numbullet =5;
	public float lobTime =2f;
	public GameObject bulletenemy;
	public GameObject expbullet;
	public Transform posBullet;
	public bool strun =false;


	/// <summary>
	/// Only ever cleared here, in Move; SetKhoangCach allows close attack only while it is false.
	/// </summary>
	public bool stt =false;
	private Animator _animator;
	private GameObject targetPosition;

	public bool attackdao =false;
	private int kt =1;
	private bool sttund =true;

	/// <summary>
	/// Set true when a ranged attack starts and cleared only after demNumBullet reaches numbullet,
	/// which holds Move still until then.
	/// </summary>
	public bool attack =false;
	public int die =0;
	/// <summary>
	/// When 1, the first death spawns boss two units above this enemy and resets this to 0, so only
	/// one boss is spawned.
	/// </summary>
	public int maquai =0;

	public int madung =0;

	/// <summary>
	/// Set on death; it stops facing, attacks and movement, and keeps Checkheath from retriggering.
	/// </summary>
	public bool sttdie =false;
	/// <summary>
	/// Selects which animator parameters Attack and Move use: 1 or 2.
	/// </summary>
	public int numenemy =1;

	/// <summary>
	/// Opened by SetStateEnm and consumed by Attack, giving one ranged trigger per window.
	/// </summary>
	private bool isFire =true;
	private float valueCheck =0.1f;

	/// <summary>
	/// Hit points; CheckLife takes 1, 2 or 5 per hit, and Checkheath starts death at 0 or below.
	/// </summary>
	public int heathenemy =2;
	public Vector2 speed = new Vector2(10,10);
	public Vector2 direction = new Vector2(1,0);
	private float timeFire;
	public LayerMask layerTrigger;
	private RaycastHit2D rayCast;

	/// <summary>
	/// Values 1 to 4 pick a starting animator state in Start; with numenemy 2, 1 and 2 also pick
	/// the attack trigger.
	/// </summary>
	public int under =0;

	public GameObject boss;
	public bool start = false;
	private Vector2 targetPos ;



	/// <summary>
	/// Update does nothing until this sets start, so enemies off screen stay idle.
	/// </summary>
	void OnBecameVisible() {
		start = true;
		if (madung  == 1) {
			GameCt.dung = true;
			GameCt.tangcam = true;
		}
		
	}
	
	
	
	/// <summary>
	/// targetPosition is looked up once here; Update reads it every frame afterwards.
	/// </summary>
	void Start () {
		_animator = GetComponent<Animator>();

		targetPosition =GameObject.Find (EncryptManager.getInstance().decode("Ag0MGwoE"));


		if (under == 1) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("Fw8IDxYpRBwFMg==")));
		}
		if (under == 2) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("Fw8IDxYpRBwF")));
		}
		if (under == 3) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("Fw8IDxYpUh0IMgwOGw==")));
		}
		if (under == 4) {
			_animator.Play(Animator.StringToHash(EncryptManager.getInstance().decode("Fw8IDxYpUh0IMhcBEg==")));
		}

	}
	/// <summary>
	/// The order matters: SetKhoangCach must set attackdao before Attackdao, Attack and the moves
	/// read it in the same frame.
	/// </summary>
	void Update () {


		if (! GameCt.pause) {
			if (start  ) {
				if (GameCt.sttplayer) {
				SetStateEnm();

				// Flip the sprite on x so the enemy faces the player, while it is alive.
				if(sttdie == false)
				{
					if(targetPosition.transform.position.x >this.gameObject.transform.position.x)
					{
						this.gameObject.transform.localScale = new Vector3(-1,1,1);
					}else
					{
						this.gameObject.transform.localScale = new Vector3(1,1,1);
					}
				}
				SetKhoangCach();
				
				
				Attackdao();
				
				Attack();

				// Equal x positions match neither test, so the enemy does not move that frame.
				if (this.gameObject.transform.position.x  < targetPosition.transform.position.x && !attackdao) {
					direction = new Vector2(1,0);
					Move();
				}


				if (this.gameObject.transform.position.x  > targetPosition.transform.position.x && !attackdao) {
					direction = new Vector2(-1,0);
					Move();
				}

				CheckLife();
				Checkheath();
				}
			}
		}
	}



	/// <summary>
	/// Sets attackdao only when the player is within 0.45 on x and 0.7 on y and stt is false; for
	/// example, an x gap of 5.3 − 5.0 = 0.3 passes.
	/// </summary>
	void SetKhoangCach()
	{

		if (this.gameObject.transform.position.x -targetPosition.transform.position.x < 0.45f ) {//attack

			if (this.gameObject.transform.position.x -targetPosition.transform.position.x > -0.45f ) {//attack
			
				if (this.gameObject.transform.position.y -targetPosition.transform.position.y < 0.7f ) {//attack
				
					if (this.gameObject.transform.position.y -targetPosition.transform.position.y > -0.7f  && stt ==false ) {//attack
						attackdao = true;

					}else {attackdao = false;}
					
				} else {attackdao = false;}
			} else {attackdao = false;}
			
		} else {attackdao = false;}




		// Inside the x range but vertically out of reach, or while GameCt.hoisinh is true or
		// GameCt.sttplayer is false, the walk bool is cleared so the enemy stands still.
		if (this.gameObject.transform.position.x -targetPosition.transform.position.x < 0.45f ) {//attack
			
			if (this.gameObject.transform.position.x -targetPosition.transform.position.x > -0.45f ) {//attack
				
				if ((this.gameObject.transform.position.y -targetPosition.transform.position.y > 0.7f
				     || this.gameObject.transform.position.y -targetPosition.transform.position.y < -0.7f  )
				    || GameCt.hoisinh == true || GameCt.sttplayer == false ) {//attack
						_animator.SetBool(EncryptManager.getInstance().decode("ABQD"), false);
				} 
			} 
		} 
	}

	void  Attackdao()
	{

		if ( attackdao && sttdie == false ) {
			if(GameCt.sttplayer   )
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("ExUZAwwdVRMO"));
				// Raising the count to 4 uses up shots, so with numbullet 5 at most one ranged
				// shot is left; a count already past 4 stays.
				if(demNumBullet < 4)
				{
					demNumBullet =4;
				}
			}
		}
	}
	

	void  Attack()
	{
		// At most one shot per timeRate window, and only while alive, under numbullet and not in
		// close attack.
		if (isFire  && demNumBullet < numbullet && attackdao == false && sttdie == false )
		{
			attack =true;
			if(numenemy ==1)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("ExUZAwwd"));

			}
			// With numenemy 2 and under other than 1 or 2, no trigger is set, yet isFire is still
			// used up below.
			if(numenemy ==2 && under ==1)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("EA4A"));
			}
			if(numenemy ==2 && under ==2)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("ExUZAwwdQhoECBY="));
			}
			isFire =false;

		}

		// Once all shots are used, clearing attack lets Move start walking.
		if(demNumBullet >= numbullet)
		{
			attack =false;
		}

	}
	/// <summary>
	/// timeFire starts at 0, so the first window opens at once; with timeRate 2, a window opened at
	/// 3.1 s allows the next one after 5.1 s.
	/// </summary>
	void  SetStateEnm()
	{
		if (Time.time > timeFire)
		{
			isFire =true;
			timeFire = Time.time +timeRate ;
		}
	}
	/// <summary>
	/// Walks only after all shots are used, with no close attack and attack cleared; otherwise,
	/// when idle, it turns the walk bool off.
	/// </summary>
	void  Move()
	{

		if(sttdie == false  ) {
			if(demNumBullet  >= numbullet && attackdao == false  ) {
				if(attack == false ) {
					if(numenemy==1)
					{
						_animator.SetBool(EncryptManager.getInstance().decode("ABQD"), true);
					}
					if(numenemy ==2)
					{
						_animator.SetBool(EncryptManager.getInstance().decode("ABQDAQcXXA=="), true);
						// numenemy 2 enemies are slowed to 0.5 each time they walk.
						speed =new Vector2(0.5f, 0.5f);
					}

					
					// Displacement is speed times direction per second: speed (10,10) with
					// direction (1,0) moves 10 units per second on x and none on y.
					Vector3 movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0f);
					movement *= Time.deltaTime;
					transform.Translate(movement);
					stt =false;
				}
				
			}else{
				if(attackdao == false && attack == false  ) {
					if(numenemy==1)
					{
						_animator.SetBool(EncryptManager.getInstance().decode("ABQD"), false);

					}

					if(numenemy ==2)
					{
						_animator.SetBool(EncryptManager.getInstance().decode("ABQDAQcXXA=="), false);
					}
					
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Spawns one bullet at posBullet, facing by which side of the enemy the muzzle is on, and
	/// counts it toward numbullet.
	/// </summary>
	public void  SpawBullet()
	{
		
		if (posBullet.transform.position.x <this.transform.position.x ) {
			Instantiate(bulletenemy, posBullet.position, Quaternion.identity);
		} else if (posBullet.transform.position.x >this.transform.position.x )
		{
			// On the right side the bullet is turned 180° unless its tag matches this decoded
			// name.
			if(bulletenemy.gameObject.tag == EncryptManager.getInstance().decode("EA4A"))
			{
				Instantiate(bulletenemy, posBullet.position, Quaternion.identity);
			}else {
				Instantiate(bulletenemy, posBullet.position, Quaternion.Euler(new Vector3(0,0,180)));
			}
		}
		// Counted even when the muzzle shares the enemy's x and no bullet was spawned.
		demNumBullet++;


		
	}

	IEnumerator SetAttackdao()
	{
		yield return new WaitForSeconds(0.1f);
		attackdao =false;// stopMove
	}

	void CheckKnife()
	{

		if (this.gameObject.transform.position.x -targetPosition.transform.position.x < 0.5f ) {//attack
			if (this.gameObject.transform.position.x -targetPosition.transform.position.x > -0.5f ) {//attack
				if (this.gameObject.transform.position.y -targetPosition.transform.position.y < 1f ) {//attack
					if (this.gameObject.transform.position.y -targetPosition.transform.position.y > -1f  ) {//attack
						GameCt.heathplayer = GameCt.heathplayer - 3;
					}
				}
			}
		}


	}
	
	/// <summary>
	/// Casts four rays along the edges of the box collider, bottom, left, top and right, on
	/// layerTrigger; the first ray whose hit has a known tag applies it and returns, so at most one
	/// hit counts per frame.
	/// </summary>
	void CheckLife()
	{
		
		Bounds bounds = GetComponent<BoxCollider2D>().bounds;
		Vector2 lowerLeftCorner     = new Vector2(bounds.min.x, bounds.min.y); 
		Vector2 lowerRightCorner    = new Vector2(bounds.max.x, bounds.min.y);
		Vector2 topLeftCorner = new Vector2(bounds.min.x, bounds.max.y); 
		Vector2 topRightCorner = new Vector2(bounds.max.x, bounds.max.y); 
		
		
		// Width and height of the collider, used as ray lengths so each ray covers exactly one
		// edge.
		float LefttoRight = Vector2.Distance(topRightCorner, topLeftCorner);
		float LowertoTop = Vector2.Distance(topRightCorner, lowerRightCorner);
		
		rayCast = Physics2D.Raycast(lowerLeftCorner, Vector2.right, LefttoRight, layerTrigger);
		if(rayCast)
		{
			
			// Each tag gives fixed damage: 1 or 2 for projectiles, which are destroyed here, and 5
			// for a tag whose object is left in place.
			if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -1;
				return;
				
			}else if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy -5;
				return;
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -2;
				return;
			}
			else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIAAAb"));
				SoundEffectHelper.Instance.Makesoundenemydie1();
				sttdie =true;
				if(maquai ==1)
				{
					Instantiate(boss, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+2,this.gameObject.transform.position.z), Quaternion.identity);
					maquai = 0;
				}
				Destroy(this.gameObject, 2f);
				return;
			}
			
		}
		
		
		// Left edge, cast upward from the lower-left corner, with the same tag handling.
		rayCast = Physics2D.Raycast(lowerLeftCorner, Vector2.up, LowertoTop, layerTrigger);
		if(rayCast)
		{
			if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -1;
				return;
				
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy -5;
				return;
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -2;
				return;
			}
			else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIAAAb"));
				
				sttdie =true;
				if(maquai ==1)
				{
					Instantiate(boss, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+2,this.gameObject.transform.position.z), Quaternion.identity);
					maquai = 0;
				}
				Destroy(this.gameObject, 2f);
				return;
			}
			
		}
		
		
		// Top edge, cast leftward from the top-right corner.
		rayCast = Physics2D.Raycast(topRightCorner, Vector2.left, LefttoRight, layerTrigger);
		if(rayCast)
		{
			if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -1;
				return;
				
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy -5;
				return;
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -2;
				return;
			}
			else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIAAAb"));
				
				sttdie =true;
				if(maquai ==1)
				{
					Instantiate(boss, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+2,this.gameObject.transform.position.z), Quaternion.identity);
					maquai = 0;
				}
				Destroy(this.gameObject, 2f);
				return;
			}
			
		}
		
		
		// Right edge, cast downward from the top-right corner.
		rayCast = Physics2D.Raycast(topRightCorner, Vector2.down, LowertoTop, layerTrigger);
		if(rayCast)
		{
			if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -1;
				return;
				
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy -5;
				return;
			}else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy -2;
				return;
			}
			else if(rayCast.collider.gameObject.tag ==EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIAAAb"));
				
				sttdie =true;
				if(maquai ==1)
				{
					Instantiate(boss, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+2,this.gameObject.transform.position.z), Quaternion.identity);
					maquai = 0;
				}
				Destroy(this.gameObject, 2f);
				return;
			}
			
		}
		
		
		
	}

	void  Checkheath()
	{
		// sttdie keeps the death trigger to the first frame at no health.
		if(heathenemy <= 0 && sttdie == false )
		{
			sttdie =true;
			// The integer Random.Range excludes the maximum, so die is 1 to 4, one value per death
			// trigger below.
			die = Random.Range(1, 5);
			if(die == 1)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIUw=="));
			}
			if(die == 2)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIUA=="));
			}
			if(die == 3)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIUQ=="));
			}
			if(die == 4)
			{
				_animator.SetTrigger(EncryptManager.getInstance().decode("FggIVg=="));
			}
			// Death here does not destroy the object; the boss spawn still happens only once
			// because maquai is reset.
			if(maquai ==1)
			{
				Instantiate(boss, new Vector3(this.gameObject.transform.position.x,this.gameObject.transform.position.y+2,this.gameObject.transform.position.z), Quaternion.identity);
				maquai = 0;
			}
		}

	}
	
	/// <summary>
	/// Shrinks the collider to a small box and removes the object after 2 seconds.
	/// </summary>
	public void DelBox()
	{
		this.gameObject.GetComponent<BoxCollider2D>().offset = new Vector2(-0.09f, 0.07f);
		this.gameObject.GetComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.17f);
		Destroy (this.gameObject, 2f);
	}





		
	
	
	/// <summary>
	/// Each Sounddie method plays one enemy death sound through SoundEffectHelper.
	/// </summary>
	public void Sounddie1()
	{	
		SoundEffectHelper.Instance.Makesoundenemydie1();
	}
	
	public void Sounddie2()
	{	
		SoundEffectHelper.Instance.Makesoundenemydie2();
	}
	
	public void Sounddie3()
	{	
		SoundEffectHelper.Instance.Makesoundenemydie3();
	}
	
	public void Sounddie4()
	{	
		SoundEffectHelper.Instance.Makesoundenemydie4();
	}

}
