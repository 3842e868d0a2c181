/*
 * Spawns the player's projectiles and effects. Each firing method first classifies the shot
 * direction into GameCt.huong by comparing the muzzle (posBullet) with rambo's BoxCollider2D
 * bounds. 1 is past the right edge, 2 past the left, 3 above and 4 below. It then instantiates a
 * bullet and a muzzle-flash prefab rotated to match, plays a sound, and clears GameCt.attack. The
 * small huong methods set the direction directly, either as a fixed value or from the sign of
 * rambo's localScale.x. SpawBom throws a physics bomb toward the facing side.
 */
using UnityEngine;
using System;

public class SpawBulletPlayerScript : MonoBehaviour
{
	public GameObject bulletgun;
	public GameObject posBullet;
	public GameObject bulletaka;
	public GameObject bulletcoi;
	public GameObject exp_bulletgun;
	public GameObject exp_bulletaka;
	public GameObject bulletdao;
	public GameObject rambo;
	public GameObject bom;
	public GameObject expbom;
	public GameObject bulletfire;
	void Start ()
	{
		
	}

	public void SpawBullet ()
	{
		
		if (GameCt.shortgun) {

			// The tests run in order: past the right edge wins, then above within the horizontal
			// span, then past the left edge, then below. If none matches, huong keeps its previous
			// value. For example, a muzzle at x 1.2 with bounds max x 1.0 gives 1 whatever its y.
			Bounds bounds = rambo.GetComponent<BoxCollider2D> ().bounds;
			if (posBullet.transform.position.x > bounds.max.x) {
				GameCt.huong = 1;
			}else if(posBullet.transform.position.y > bounds.max.y && posBullet.transform.position.x < bounds.max.x && posBullet.transform.position.x > bounds.min.x)
				{
					GameCt.huong = 3;

				}
				else if(posBullet.transform.position.x < bounds.min.x)
					{
						GameCt.huong = 2;
					}
				else if(posBullet.transform.position.y < transform.position.y && posBullet.transform.position.x < bounds.max.x && posBullet.transform.position.x > bounds.min.x){
						GameCt.huong = 4;
				}
			SoundEffectHelper.Instance.MakesoundAttackgun ();
			if (GameCt.huong == 3) {
				Instantiate (bulletgun, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 90)));
				Instantiate (exp_bulletgun, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 90)));
			}
			if (GameCt.huong == 4) {
				Instantiate (bulletgun, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, -90)));
				Instantiate (exp_bulletgun, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, -90)));
			}
			// For left and right shots the bullet spawns unrotated; only the flash turns 180
			// degrees for left.
			if (GameCt.huong == 2) {
				Instantiate (bulletgun, posBullet.transform.position, Quaternion.identity);
				Instantiate (exp_bulletgun, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 180)));
			}
			if (GameCt.huong == 1) {
				Instantiate (bulletgun, posBullet.transform.position, Quaternion.identity);
				Instantiate (exp_bulletgun, posBullet.transform.position, Quaternion.identity);
			}
			// Cleared so another shot needs attack to be set again.
			GameCt.attack = false;
		}

	}

	public void SpawBulletaka ()
	{

		// Needs ammo: each shot below takes one round, so nothing fires at zero.
		if (GameCt.attackak && GameCt.numbulletaka > 0) {

			Bounds bounds = rambo.GetComponent<BoxCollider2D> ().bounds;
			if (posBullet.transform.position.x > bounds.max.x) {
				GameCt.huong = 1;
			}else if(posBullet.transform.position.y > bounds.max.y && posBullet.transform.position.x < bounds.max.x && posBullet.transform.position.x > bounds.min.x)
			{
				GameCt.huong = 3;

			}
			else if(posBullet.transform.position.x < bounds.min.x)
			{
				GameCt.huong = 2;
			}
			else if(posBullet.transform.position.y < transform.position.y && posBullet.transform.position.x < bounds.max.x && posBullet.transform.position.x > bounds.min.x){
				GameCt.huong = 4;
			}			SoundEffectHelper.Instance.MakesoundAttackaka ();
			// Jitter of ±0.1 across the barrel. Vertical shots vary in x and horizontal shots vary
			// in y, while the flash stays at the exact muzzle point.
			Vector3 vitriposx = new Vector3 (UnityEngine.Random.Range (posBullet.transform.position.x - 0.1f, posBullet.transform.position.x + 0.1f), posBullet.transform.position.y, posBullet.transform.position.z);
			Vector3 vitriposy = new Vector3 (posBullet.transform.position.x, UnityEngine.Random.Range (posBullet.transform.position.y - 0.1f, posBullet.transform.position.y + 0.1f), posBullet.transform.position.z);
			if (GameCt.huong == 3) {
				Instantiate (bulletaka, vitriposx, Quaternion.Euler (new Vector3 (0, 0, 90)));
				Instantiate (exp_bulletaka, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 90)));
			}
			if (GameCt.huong == 4) {
				Instantiate (bulletaka, vitriposx, Quaternion.Euler (new Vector3 (0, 0, -90)));
				Instantiate (exp_bulletaka, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, -90)));
			}
			if (GameCt.huong == 2) {
				Instantiate (bulletaka, vitriposy, Quaternion.identity);
				Instantiate (exp_bulletaka, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 180)));
			}
			if (GameCt.huong == 1) {
				Instantiate (bulletaka, vitriposy, Quaternion.identity);
				Instantiate (exp_bulletaka, posBullet.transform.position, Quaternion.identity);
			}
			GameCt.numbulletaka--;
			GameCt.attack = false;
		}

	}

	public void SpawBulletcoi ()
	{
		// Logs a decoded label followed by the fire flag.
		print (EncryptManager.getInstance().decode("FAgfBw==") + GameCt.fire);
		if (GameCt.coi) {

			Bounds bounds = rambo.GetComponent<BoxCollider2D> ().bounds;
			if (posBullet.transform.position.x > bounds.max.x) {
				GameCt.huong = 1;
			}else if(posBullet.transform.position.y > bounds.max.y && posBullet.transform.position.x < bounds.max.x && posBullet.transform.position.x > bounds.min.x)
			{
				GameCt.huong = 3;
				
			}
			else if(posBullet.transform.position.x < bounds.min.x)
			{
				GameCt.huong = 2;
			}
			else if(posBullet.transform.position.y < transform.position.y && posBullet.transform.position.x < bounds.max.x && posBullet.transform.position.x > bounds.min.x){
				GameCt.huong = 4;
			}
			// Without fire, bulletcoi is used and left and right both spawn unrotated. With fire,
			// bulletfire is used and left turns 180 degrees.
			if (GameCt.fire == false) {
				SoundEffectHelper.Instance.MakesoundAttackCoi ();
				if (GameCt.huong == 3) {
					Instantiate (bulletcoi, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 90)));
				} else if (GameCt.huong == 4) {
					Instantiate (bulletcoi, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, -90)));
				}else
				{
					Instantiate (bulletcoi, posBullet.transform.position, Quaternion.identity);
				}
			} else {
				SoundEffectHelper.Instance.MakesoundAttackCoi ();
				if (GameCt.huong == 3) {
					Instantiate (bulletfire, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 90)));
				} else if (GameCt.huong == 4) {
					Instantiate (bulletfire, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, -90)));
				} else if (GameCt.huong == 2) {
					Instantiate (bulletfire, posBullet.transform.position, Quaternion.Euler (new Vector3 (0, 0, 180)));
				}else
				{
					Instantiate (bulletfire, posBullet.transform.position, Quaternion.identity);
				}
			}
			GameCt.numbulletaka--;
			GameCt.attack = false;
		}

	}

	public void SpawBom ()
	{
		// Needs a bomb in stock and stbom set. stbom is cleared, so each throw needs a fresh
		// request.
		if (GameCt.numbom > 0 && GameCt.stbom ) {
			GameObject bomspaw=Instantiate (bom, posBullet.transform.position, Quaternion.identity) as GameObject;
			GameCt.numbom--;
			GameCt.stbom = false;
			// A scale below 1 adds (-110, 230) and a scale above 0 adds (110, 230). A facing of -1
			// or 1 hits exactly one of these. The 230 lifts the bomb into an arc, and the torque
			// spins it.
			if (rambo.transform.localScale.x<1) {
				bomspaw.GetComponent<Rigidbody2D> ().AddForce (new Vector3(-110f,230f,0));		
			}
			if (rambo.transform.localScale.x > 0) {
			bomspaw.GetComponent<Rigidbody2D> ().AddForce (new Vector3(110f,230f,0));
			}
		
			bomspaw.GetComponent<Rigidbody2D> ().AddTorque (10f);
		}

	}

	/// <summary>
	/// No direction, ammo or flag check: it always spawns and plays the sound.
	/// </summary>
	public void SpawBulletDao ()
	{
		Instantiate (bulletdao, posBullet.transform.position, Quaternion.identity);
		SoundEffectHelper.Instance.Makesoundattackchao ();
	}
	public void huong4()
	{
		GameCt.huong =4;
	}
	public void huong3()
	{
		GameCt.huong =3;
	}
	/// <summary>
	/// Picks 1 or 2 from rambo's facing. A scale of exactly 0 leaves huong unchanged.
	/// </summary>
	public void huong()
	{
		if (rambo.transform.localScale.x < 0) {
			GameCt.huong = 2;
		} else if (rambo.transform.localScale.x > 0) {
			GameCt.huong = 1;
		}
	}
	/// <summary>
	/// Same facing rule for the 5/6 and 7/8 pairs: positive scale gives the odd value, negative
	/// gives the even one.
	/// </summary>
	public void huong56()
	{
		if (rambo.transform.localScale.x < 0) {
			GameCt.huong = 6;
		} else if (rambo.transform.localScale.x > 0) {
			GameCt.huong = 5;
		}
	}
	public void huong78()
	{
		if (rambo.transform.localScale.x < 0) {
			GameCt.huong = 8;
		} else if (rambo.transform.localScale.x > 0) {
			GameCt.huong = 7;
		}
	}
	/// <summary>
	/// Same effect as huong3; DownSpaw matches huong4.
	/// </summary>
	public void UpSpaw ()
	{
		GameCt.huong = 3;
	}

	public void DownSpaw ()
	{
		GameCt.huong = 4;
	}
}
