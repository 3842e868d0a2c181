/*
 * Tests for projectile and grenade behaviours. Each test starts from Fresh, creates objects inside
 * Engine.Build, advances frames with Engine.Step and then checks positions, counts and sounds. The
 * grenade tests share the boom and splash prefabs. Compose creates those prefabs before it runs
 * the caller's setup, and Grenade copies them into each grenade. Grenade therefore has to run
 * inside the action passed to Compose, or it wires in whatever those statics held before.
 */
using UnityEngine;
using Xunit;
using static Stage;

public class ProjectileTests
{
	[Fact]
	public void ProjectilesFlyTheirWays()
	{
		Fresh();
		// These shared GameCt values are set before Build so the components created below start
		// with them. The asserts expect the player shot to head toward negative x with its x scale
		// flipped to -1.
		GameCt.huong = 2;
		GameCt.direction = new Vector2(0, 1);
		GameObject target = null, left = null, enemyShot = null, mover = null, homing = null, lob = null, core = null, spin = null;
		Engine.Build(() => {
			target = Target(4, 0);
			left = Make("Shot");
			left.AddComponent<MoveBulletPlayerScript>();
			enemyShot = Make("EnemyShot");
			enemyShot.AddComponent<MoveBulletEnemyScript>();
			mover = Make("Mover");
			mover.AddComponent<MoveScript>();
			homing = Make("Homing", 0, 3);
			homing.AddComponent<MoveFlowScript>();
			lob = Make("Lob");
			core = Make("Core", 0, 0, 0, "Untagged", lob.transform);
			spin = Make("Spin", 0, 0, 0, "Untagged", core.transform);
			lob.AddComponent<TestTween>().core = core;
		});
		// Checks mid-flight after 10 frames: the player shot is at x -2, the enemy shot at x -1,
		// and the mover is at y 2.
		Engine.Step(10);
		Assert.Equal(-2, left.transform.position.x, 3);
		Assert.Equal(-1, left.transform.localScale.x);
		Assert.Equal(-1, enemyShot.transform.position.x, 3);
		Assert.Equal(2, mover.transform.position.y, 3);
		Assert.True(Vector2.Distance(homing.transform.position, target.transform.position) < 4.1f);
		Assert.True(core.transform.localPosition.y > 0.3f);

		// After 110 frames in all, the lob has landed at (4, -1.307) and its core is back at local
		// y 0. The lob's own iTween is gone while the nested spin still has one.
		Engine.Step(100);
		Assert.Equal(4, lob.transform.position.x, 3);
		Assert.Equal(-1.307f, lob.transform.position.y, 3);
		Assert.Equal(0, core.transform.localPosition.y, 3);
		Assert.Null(lob.GetComponent<iTween>());
		Assert.NotNull(spin.GetComponent<iTween>());
		Assert.True(Vector2.Distance(homing.transform.position, target.transform.position) < 0.1f);
	}

	/// <summary>
	/// These are static, so each test that uses them must call Compose first to replace them.
	/// </summary>
	static GameObject boom, splash;

	static MoveBomPlayer Grenade(float x, float y, float bounciness)
	{
		GameObject grenade = Make("Grenade", x, y, GrenadeLayer, D("EA4A"));
		Box(grenade, 0.2f, 0.2f).sharedMaterial = new PhysicsMaterial2D { bounciness = bounciness };
		grenade.AddComponent<Rigidbody2D>();
		MoveBomPlayer bom = grenade.AddComponent<MoveBomPlayer>();
		bom.exp_bom = boom;
		bom.water = splash;
		// The grenade reacts only to objects on the ground, enemy and item layers.
		bom.layerTrigger = (1 << GroundLayer) | (1 << EnemyLayer) | (1 << ItemLayer);
		return bom;
	}

	static void Compose(System.Action more)
	{
		Fresh();
		Engine.Build(() => {
			Ground();
			Sounds();
			boom = Prefab("Boom");
			splash = Prefab("Splash");
			more();
		});
	}

	[Fact]
	public void GrenadeExplodesOnItsSecondTouchOfTheGround()
	{
		MoveBomPlayer bom = null, side = null;
		Compose(() => {
			bom = Grenade(0, 1, 0.6f);
			// Held in the air against a wall, touched by the side ray alone.
			side = Grenade(50, 2, 0);
			side.GetComponent<Rigidbody2D>().isKinematic = true;
			Box(Make("Wall", 50.2f, 2, GroundLayer, D("EAY=")), 0.2f, 1);
		});
		// Steps until the first touch, capped at 100 frames, so a grenade that never lands fails
		// the assert instead of looping forever.
		for (int i = 0; i < 100 && bom.vacham == 0; i++) {
			Engine.Step();
		}
		Assert.Equal(1, bom.vacham);
		Assert.True(Alive(bom));
		// The 0.6 bounciness lifts the grenade off the ground again, so its second touch within
		// these 200 frames makes it explode. That explosion leaves exactly one Boom clone and
		// plays the big-bomb sound.
		Engine.Step(200);
		Assert.False(Alive(bom));
		Assert.Equal(2, bom.vacham);
		Assert.Equal(1, Count("Boom(Clone)"));
		Assert.True(Played("soundExpbigbom"));
		// A single touch with no second one leaves a grenade alive, as bom was before its bounce.
		Assert.True(Alive(side));
		Assert.Equal(1, side.vacham);
	}

	[Fact]
	public void WhatTheGrenadeTouchesDecidesItsEnd()
	{
		MoveBomPlayer resting = null, onEnemy = null, inWater = null, inPit = null;
		GameObject enemy = null;
		Compose(() => {
			resting = Grenade(0, 0, 0);
			enemy = Make("Enemy", 10, -0.6f, EnemyLayer, D("HggDCg=="));
			Box(enemy, 0.4f, 0.8f);
			onEnemy = Grenade(10, 1, 0);
			Box(Make("Water", 20, -0.8f, ItemLayer, D("BQAZBx0=")), 2, 0.4f, true);
			inWater = Grenade(20, 0, 0);
			Box(Make("Pit", 30, -0.8f, ItemLayer, D("EwMUERw=")), 2, 0.4f, true);
			inPit = Grenade(30, 0, 0);
		});
		Engine.Step(150);
		Assert.True(Alive(resting));
		Assert.Equal(1, resting.vacham);
		Assert.False(Alive(onEnemy) || Alive(inWater) || Alive(inPit));
		Assert.Equal(1, Count("Boom(Clone)"));
		Assert.Equal(enemy.transform.position, GameObject.Find("Boom(Clone)").transform.position);
		Assert.Equal(1, Count("Splash(Clone)"));
		Assert.Equal(20, GameObject.Find("Splash(Clone)").transform.position.x, 1);
	}
}
