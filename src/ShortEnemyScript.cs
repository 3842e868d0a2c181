/*
 * Controls a close-range enemy that, once seen by a camera, faces the object found at start, walks
 * toward it along x, and triggers a strike animation when it gets within a small box around it.
 * Each frame while play runs, CheckLife casts rays along the enemy's collider edges to take hits
 * from tagged objects, then Checkheath starts one of four random death animations once health
 * drops to zero. The flags attackdao, stt and sttdie tie these together: attackdao holds the enemy
 * still during a strike, stt stops a strike from repeating until Move or SetRun clears it, and
 * sttdie ends strikes and movement.
 */
using UnityEngine;
using System.Collections;

public class ShortEnemyScript : MonoBehaviour
{

	public float timeRate  = 2f;
	public int numbullet = 5;
	int demNumBullet =0;
	public float lobTime = 2f;
	private Animator _animator;
	public GameObject bulletenemy;
	public GameObject expbullet;
	public Transform posBullet;
	private GameObject targetPosition;
	public Vector2 speed = new Vector2 (10, 10);
	public Vector2 direction = new Vector2 (1, 0);
	public int heathenemy = 2;
	public bool strun;
	bool sttund=true;
	public bool attackdao;
	public int die;
	public bool sttdie;
	bool isFire = true;
	float timeFire;
	public bool start;
	public bool stt;
	float valueCheck = 0.1f;


	void OnBecameVisible()
	{
		// start is never reset, so the enemy keeps acting after it leaves the screen.
		start=true;
	}

	void Start () {
		
		_animator = GetComponent<Animator> ();
		targetPosition = GameObject.Find (EncryptManager.getInstance().decode("Ag0MGwoE"));
		_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpRBwFMg==")));
	}
	

	void Update () {
		
		// Nothing in this block runs, health checks included, while GameCt.pause is set, before
		// the enemy is first seen, or while GameCt.sttplayer is false.
		if (!GameCt.pause && start && GameCt.sttplayer) {
			
			// While a strike runs, or once dead, the facing stays fixed so the animation does not
			// flip.
			if(!attackdao && !sttdie)
			{
				if(targetPosition.transform.position.x > this.gameObject.transform.position.x)
				{
					this.gameObject.transform.localScale = new Vector3(-1, 1, 1);
				}
				else
				{
					this.gameObject.transform.localScale = new Vector3(1, 1, 1);
				}
			}
			
			bool attacked = false;
			
			// The strike zone lies strictly inside 0.45 on x and 0.7 on y: a target 0.3 to the
			// left and 0.5 above gives differences of 0.3 and -0.5, both inside.
			if(this.gameObject.transform.position.x - targetPosition.transform.position.x <0.45f)
			{
				if(this.gameObject.transform.position.x - targetPosition.transform.position.x >-0.45f)
				{
					if(this.gameObject.transform.position.y - targetPosition.transform.position.y < 0.7f)
					{
						if(this.gameObject.transform.position.y - targetPosition.transform.position.y > -0.7f)
						{
							if(!stt && !sttdie)
							{
								// attackdao is set before SetAnim and stt after it, because
								// SetAnim only fires the trigger while stt is still false;
								// swapping the order would skip the strike animation.
								attackdao = true;
								SetAnim();
								stt = true;
								attacked = true;
							}
						}
					}
				}
				
			}
			if (!attacked)
			{
			// When the two are more than 0.7 apart on y, the enemy stops its run animation instead
			// of chasing, so it only pursues a target near its own height.
			if (this.gameObject.transform.position.y - targetPosition.transform.position.y > 0.7f || this.gameObject.transform.position.y - targetPosition.transform.position.y < -0.7f || GameCt.hoisinh || !GameCt.sttplayer) {
				_animator.SetBool (EncryptManager.getInstance().decode("ABQD"), false);
			}
			else
			{
				// When the x positions are exactly equal, neither branch runs and the enemy stands
				// still.
				if(this.gameObject.transform.position.x < targetPosition.transform.position.x)
				{
					if(attackdao==false)
					{
						direction = new Vector2 (1, 0);
						Move ();
					}
				}
				
				if(this.gameObject.transform.position.x > targetPosition.transform.position.x)
				{
					if(attackdao==false)
					{
						direction = new Vector2 (-1, 0);
						Move ();
					}
			}
			
		}
			}
			CheckLife ();
			Checkheath ();
		}
	
}

	void SetAnim()
	{

		if(attackdao && !stt)
		{
			_animator.SetTrigger (EncryptManager.getInstance().decode("ExUZAwwdVRMO"));
		}
	}

	/// <summary>
	/// Clears the strike lock 0.1 s after it starts, letting Update move the enemy again.
	/// </summary>
	IEnumerator SetAttackdao()
	{
		yield return new WaitForSeconds (0.1f);
		attackdao = false;

	}

	/// <summary>
	/// Clears stt after one second so a new strike can start even if the enemy has not moved.
	/// </summary>
	IEnumerator SetRun()
	{
		yield return new WaitForSeconds (1);
		stt=false;
		
	}

	public void SetAttackdao1()
	{
	}

	void Move()
	{
		if (!sttdie) {
				
				_animator.SetBool (EncryptManager.getInstance().decode("ABQD"), true);
				// Displacement is speed times direction times frame time: with speed (10, 10) and
				// direction (-1, 0) that is 10 units per second toward negative x, about 0.17 per
				// frame at 60 frames per second.
				Vector3 movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);		
				
				movement *= Time.deltaTime;
				transform.Translate (movement);
				// Clearing stt here re-arms the strike, so an enemy that walks back into range can
				// strike again.
				stt = false;
		}
	}
	
	/// <summary>
	/// A target strictly within 0.6 on x and 1 on y loses 3 from GameCt.heathplayer per call, and
	/// nothing here limits how often that happens.
	/// </summary>
	void CheckKnife()
	{
		if(this.gameObject.transform.position.x - targetPosition.transform.position.x <0.6f)
		{
			if(this.gameObject.transform.position.x - targetPosition.transform.position.x >-0.6f)
			{
				if(this.gameObject.transform.position.y - targetPosition.transform.position.y < 1)
				{
					if(this.gameObject.transform.position.y - targetPosition.transform.position.y > -1)
					{
						GameCt.heathplayer -= 3;
					}
				}
			}
		}
	}
	
	RaycastHit2D rayCast;
	public LayerMask layerTrigger;
	void CheckLife()
	{
		// The four rays trace the collider's outline: bottom edge rightward, left edge upward, top
		// edge leftward and right edge downward. Each ray reports only the nearest collider on
		// layerTrigger, and the first matching tag applies and returns, so at most one hit counts
		// per frame.
		Bounds bound = GetComponent<BoxCollider2D>().bounds;
		
		Vector2 bottomLeftPoint = new Vector2 (bound.min.x, bound.min.y);
		Vector2 bottomRightPoint = new Vector2 (bound.max.x, bound.min.y);
		Vector2 topLeftPoint = new Vector2 (bound.min.x, bound.max.y);
		Vector2 topRightPoint = new Vector2 (bound.max.x, bound.max.y);

		// These are the box's width and height; for a collider of size 0.4 by 0.17 the rays are
		// 0.4 and 0.17 long.
		float distanceCheckWidth = Vector2.Distance (topRightPoint, topLeftPoint);
		float distanceCheckHeight = Vector2.Distance (topRightPoint, bottomRightPoint);
		
		rayCast = Physics2D.Raycast (bottomLeftPoint, Vector2.right , distanceCheckWidth , layerTrigger);
		
		if(rayCast)
		{
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 1;
				return;
			}
			
			// This hit does not destroy the other object, so the 5 damage repeats on every frame
			// the ray still meets it.
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy - 5;
				return;
			}
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 2;
				return;
			}
			
			// This tag kills outright, bypassing health, and since sttdie is now true Checkheath
			// makes no random death choice.
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIAAAb"));	
				sttdie =true;
				return;
			}
		}
		
		rayCast = Physics2D.Raycast (bottomLeftPoint, Vector2.up, distanceCheckHeight, layerTrigger);
		
		if(rayCast)
		{
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 1;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy - 5;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 2;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIAAAb"));	
				sttdie =true;
				// Only on this edge is the enemy also removed two seconds later.
				Destroy(gameObject, 2);
				return;
			}
		}

		rayCast = Physics2D.Raycast (topRightPoint, Vector2.left ,distanceCheckWidth, layerTrigger);
		
		if(rayCast){
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 1;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy - 5;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 2;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIAAAb"));	
				sttdie =true;
				return;
			}
		}
		rayCast = Physics2D.Raycast (topRightPoint, Vector2.down, distanceCheckHeight, layerTrigger);
		
		if(rayCast)
		{
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAD"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 1;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgAC"))
			{
				heathenemy = heathenemy - 5;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("FgADAwQX"))
			{
				Instantiate(expbullet, rayCast.collider.gameObject.transform.position, Quaternion.identity);
				Destroy(rayCast.collider.gameObject);
				heathenemy = heathenemy - 2;
				return;
			}
			
			if(rayCast.collider.gameObject.tag == EncryptManager.getInstance().decode("EA4A"))
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIAAAb"));
				sttdie=true;
				return;
			}
		}
	}
	//==============================================
	void Checkheath()
	{
		// sttdie keeps the death trigger to the first frame at no health.
		if(heathenemy<=0 && !sttdie)
		{
			sttdie=true;
			// Random.Range with integers excludes the upper bound, so die is 1, 2, 3 or 4, each
			// with a one in four chance and each matching one trigger.
			die = Random.Range(1,5);
			if(die==1)
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIUw=="));	
			}
			if(die==2)
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIUA=="));	
			}
			if(die==3)
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIUQ=="));	
			}
			
			if(die==4)
			{
				_animator.SetTrigger (EncryptManager.getInstance().decode("FggIVg=="));	
			}
		}
	}
	
	/// <summary>
	/// Shrinks the collider to a 0.4 by 0.17 box offset by (-0.09, 0.07), then destroys the enemy
	/// after two seconds; while the object remains, the smaller box also shortens CheckLife's rays.
	/// </summary>
	public void DelBox()
	{
		gameObject.GetComponent<BoxCollider2D> ().offset = new Vector2(-0.09f,0.07f);
		gameObject.GetComponent<BoxCollider2D> ().size = new Vector2 (0.4f, 0.17f);
		Destroy (gameObject, 2);
	}


	/// <summary>
	/// The four Sounddie methods each forward to a matching SoundEffectHelper sound and hold no
	/// state.
	/// </summary>
	public void Sounddie1()
	{
		SoundEffectHelper.Instance.Makesoundenemydie1 ();
	}

	public void Sounddie2()
	{
		SoundEffectHelper.Instance.Makesoundenemydie2 ();
	}

	public void Sounddie3()
	{
		SoundEffectHelper.Instance.Makesoundenemydie3 ();
	}

	public void Sounddie4()
	{
		SoundEffectHelper.Instance.Makesoundenemydie4 ();
	}
}
