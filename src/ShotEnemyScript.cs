/*
 * Controls a ranged enemy that fires volleys on a timer, then closes in on the object found by
 * name and strikes when close. Firing plays a state each frame while isFire holds and the shot
 * count is at most numbullet; SpawBullet counts shots, SetEnemy ends the firing state, and
 * SetStateEnm rearms isFire every timeRate seconds. Once the count passes numbullet, the enemy
 * walks toward the target along x, and a strike sets attackdao, which freezes all of Update until
 * CheckKnife222 finds nothing on layerTrigger nearby.
 */
using UnityEngine;

public class ShotEnemyScript : MonoBehaviour
{

	public float timeRate  = 2f;
	public int numbullet = 5;
	int demNumBullet =0;
	public float lobTime = 2f;
	private Animator _animator;
	public GameObject bulletenemy;
	public Transform posBullet;
	private GameObject targetPosition;
	public Vector2 speed = new Vector2 (10, 10);
	public Vector2 direction = new Vector2 (1, 0);
	public bool strun;
	bool sttund=false;
	bool attackdao;
	
	bool isFire = true;
	float timeFire;
	
	float valueCheck = 0.5f;



	// Use this for initialization
	void Start () {
		
		_animator = GetComponent<Animator> ();
		targetPosition = GameObject.Find (EncryptManager.getInstance().decode("Ag0MGwoE"));
	}

	void Update () {

		if(!attackdao)
		{

			SetStateEnm ();
		
			// The count check is inclusive: with numbullet 5, firing can start while the count is
			// 0 through 5.
			if(isFire && demNumBullet<=numbullet)
			{
				EnemyFire();
			}
			
			if(targetPosition.transform.position.x > this.gameObject.transform.position.x)
			{
				this.gameObject.transform.localScale = new Vector3(-1, 1, 1);
			}
			else
			{
				this.gameObject.transform.localScale = new Vector3(1, 1, 1);
			}
			
			if(demNumBullet>numbullet && !strun)
			{
				
				targetPosition = GameObject.Find (EncryptManager.getInstance().decode("Ag0MGwoE"));
				
				// Within 1.5 on x the enemy stops walking; within 0.5 it strikes, and between the
				// two it plays another state instead.
				if(this.gameObject.transform.position.x - targetPosition.transform.position.x <1.5f && this.gameObject.transform.position.x - targetPosition.transform.position.x >-1.5f)
				{
						sttund=true;
						if(this.gameObject.transform.position.x - targetPosition.transform.position.x <0.5f)
						{
							if(this.gameObject.transform.position.x - targetPosition.transform.position.x >-0.5f)
							{
								_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpUAYVDAEEKVUTDg==")));
								attackdao=true;
							}
							else
							{
								_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpRBwF")));
							}
							
						}
						else
						{
							_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpRBwF")));
						}
					
				}
				else
				{	
					// Once the target leaves the 1.5 range, the count resets and numbullet drops
					// to 1, so the next round allows firing at counts 0 and 1 before another
					// chase.
					if(sttund)
					{
						sttund=false;
						demNumBullet=0;
						numbullet=1;
					}
				}
				
				if(this.gameObject.transform.position.x < targetPosition.transform.position.x)
				{
					if(!sttund)
					{
						direction = new Vector2 (1, 0);
						
						Vector3 movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);		
						
						movement *= Time.deltaTime;
						transform.Translate (movement);
						
						_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpQwcP")));
					}
				}
				
				if(this.gameObject.transform.position.x > targetPosition.transform.position.x)
				{
					if(!sttund)
					{
						direction = new Vector2 (-1, 0);
						
						Vector3 movement = new Vector3 (speed.x * direction.x, speed.y * direction.y, 0);		
						
						movement *= Time.deltaTime;
						transform.Translate (movement);
						_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpQwcP")));
					}
				}
				
			}
		}
		
	}
	
	
	public void EnemyFire()
	{
		_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpQhoOGQ==")));
	}
	
	private void SetStateEnm()
	{
		// timeFire starts at 0, so the first frame arms firing; after that, with timeRate 2,
		// firing rearms at most once every 2 seconds.
		if(Time.time > timeFire)
		{
			isFire = true;
			timeFire = Time.time + timeRate;
		}
	}
	
	
	
	public void SpawBullet()
	{
		Instantiate (bulletenemy, posBullet.position, Quaternion.identity);
		demNumBullet = demNumBullet+1;
	}
	
	public void SetEnemy()
	{
		_animator.Play (Animator.StringToHash (EncryptManager.getInstance().decode("Fw8IDxYpRBwF")));
		
		isFire = false;
		
	}
	
	
	public  void CheckKnife222()
	{
		// The ray runs from the enemy's position toward the upper right for valueCheck units; when
		// it hits nothing, attackdao clears and Update resumes.
		rayCast = Physics2D.Raycast (transform.position, Vector2.one , valueCheck , layerTrigger);
		
		if(!rayCast)
		{
			attackdao= false;
		}
	}
	
	
	
	
	RaycastHit2D rayCast;
	public LayerMask layerTrigger;
	
	public void Tesssst()
	{
		
	}
}
