/*
 * Runs scene tests for each enemy script through the Stage helpers. Each test calls Fresh, then
 * builds objects inside Engine.Build, advances with Engine.Step, and reads Animator triggers,
 * bools and state hashes, positions, collider sizes, object counts and the static GameCt fields
 * that enemies and the hero share. Some tests call animation-event methods by hand with
 * SendMessage or direct calls, because the Animator here only records triggers and states. The
 * names of triggers, bools and tags are passed through D and compared in that form.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Stage;

public class EnemyTests
{
	/// <summary>
	/// Builds an enemy body on EnemyLayer with the D-decoded tag, a box collider of the given size
	/// and an Animator whose triggers the tests read. The default y of -0.4 puts it on the same row
	/// as the targets.
	/// </summary>
	static GameObject Enemy(string name, float x, float y = -0.4f, float width = 0.4f, float height = 0.7f)
	{
		GameObject go = Make(name, x, y, EnemyLayer, D("HggDCg=="));
		Box(go, width, height);
		go.AddComponent<Animator>();
		return go;
	}

	/// <summary>
	/// Wires an EnemyShort with every prefab it spawns, plus a Gun child at local (-0.3, 0.1) as
	/// the bullet origin. It fires two bullets per volley with a timeRate of 1, and only objects on
	/// ShotLayer damage it.
	/// </summary>
	static EnemyShort Soldier(float x)
	{
		GameObject go = Enemy("Soldier", x);
		EnemyShort soldier = go.AddComponent<EnemyShort>();
		soldier.bulletenemy = Prefab("EnemyBullet");
		soldier.expbullet = Prefab("Spark");
		soldier.boss = Prefab("Boss");
		soldier.posBullet = Make("Gun", -0.3f, 0.1f, EnemyLayer, "Untagged", go.transform).transform;
		soldier.numbullet = 2;
		soldier.timeRate = 1;
		soldier.speed = new Vector2(1, 1);
		soldier.layerTrigger = 1 << ShotLayer;
		return soldier;
	}

	static Animator Anim(Component c) { return c.GetComponent<Animator>(); }

	/// <summary>
	/// DiedOneOfFour passes only when exactly one of these four trigger names was fired, so a death
	/// that fires none, or two variants, fails.
	/// </summary>
	static readonly string[] deaths = { "FggIUw==", "FggIUA==", "FggIUQ==", "FggIVg==" };

	static bool DiedOneOfFour(Component c) { return Anim(c).triggers.Count(t => deaths.Any(d => D(d) == t)) == 1; }

	[Fact]
	public void SoldierStartsWhenSeenShootsThenWalksAndStabs()
	{
		Fresh();
		GameObject target = null;
		EnemyShort soldier = null;
		Engine.Build(() => {
			View();
			Sounds();
			target = Target(0, -0.4f);
			soldier = Soldier(12);
		});
		// At x=12 the soldier stays idle for 30 steps and fires no trigger. Moving it to x=6
		// starts its attack within two steps.
		Engine.Step(30);
		Assert.Empty(Anim(soldier).triggers);
		soldier.transform.position = new Vector3(6, -0.4f, 0);
		Engine.Step(2);
		Assert.Equal(new[] { D("ExUZAwwd") }, Anim(soldier).triggers);
		// The target is at x=0, left of the soldier, and the facing check expects a localScale.x
		// of 1 there.
		Assert.Equal(1, soldier.transform.localScale.x);
		// SendMessage stands in for the animation event. The bullet has to appear left of x=6
		// because the Gun child sits at -0.3.
		soldier.gameObject.SendMessage("SpawBullet");
		Assert.True(GameObject.Find("EnemyBullet(Clone)").transform.position.x < 6);
		// A second attack trigger follows within 55 steps, which uses up the two bullets of the
		// volley. After that, 100 more steps add no trigger, and the soldier walks left from 6
		// into the 3.5–4.5 range with the walk bool set.
		Engine.Step(55);
		Assert.Equal(2, Anim(soldier).triggers.Count);
		soldier.gameObject.SendMessage("SpawBullet");
		Engine.Step(100);
		Assert.Equal(2, Anim(soldier).triggers.Count);
		Assert.InRange(soldier.transform.position.x, 3.5f, 4.5f);
		Assert.True(Anim(soldier).GetBool(D("ABQD")));
		// Placing the target 0.3 left of the soldier brings it within reach, so the close-attack
		// trigger fires. The knife check then leaves the player's health at 2.
		target.transform.position = new Vector3(soldier.transform.position.x - 0.3f, -0.4f, 0);
		Engine.Step();
		Assert.Contains(D("ExUZAwwdVRMO"), Anim(soldier).triggers);
		soldier.gameObject.SendMessage("CheckKnife");
		Assert.Equal(2, GameCt.heathplayer);
	}

	[Fact]
	public void SoldierHitsKillsAndBossComesOnce()
	{
		Fresh();
		EnemyShort a = null, b = null, c = null;
		GameObject target = null;
		Engine.Build(() => {
			View();
			Sounds();
			target = Target(-6, -0.4f);
			a = Soldier(3);
			// Only `a` has 10 health, which lets the test count the damage of each shot type. `b`
			// dies from the first hit. `c` has madung set, so it is the one that stops the camera.
			a.heathenemy = 10;
			a.maquai = 1;
			b = Soldier(6);
			b.heathenemy = 1;
			b.maquai = 1;
			c = Soldier(20);
			c.madung = 1;
		});
		Engine.Step(2);
		// Each shot type costs a different amount: 10 → 9 → 7 → 2. Every hit also spawns one
		// Spark.
		Shot(D("FgAD"), 2.8f, -0.4f);
		Engine.Step();
		Assert.Equal(9, a.heathenemy);
		Assert.Equal(1, Count("Spark(Clone)"));
		Shot(D("FgADAwQX"), 2.8f, -0.4f);
		Engine.Step();
		Assert.Equal(7, a.heathenemy);
		GameObject blast = Shot(D("FgAC"), 2.8f, -0.4f);
		Engine.Step();
		Assert.Equal(2, a.heathenemy);
		// The third shot is moved far away so that it cannot hit `a` again. Only the fourth shot,
		// a different type, then reaches `a` and kills it.
		blast.transform.position = new Vector3(-20, 0, 0);
		Shot(D("EA4A"), 2.8f, -0.4f);
		Engine.Step();
		Assert.Contains(D("FggIAAAb"), Anim(a).triggers);
		Assert.True(a.sttdie);
		// maquai drops from 1 to 0 on death, so each soldier spawns one Boss only. The Boss
		// appears at the soldier's x with y 1.6. With `b` also at maquai 1, the total is two
		// bosses.
		Assert.Equal(0, a.maquai);
		Assert.Equal(new Vector3(3, 1.6f, 0), GameObject.Find("Boss(Clone)").transform.position);

		Shot(D("FgAD"), 5.8f, -0.4f);
		Engine.Step(10);
		Assert.True(DiedOneOfFour(b));
		Assert.Equal(2, Count("Boss(Clone)"));
		// The dead soldier neither turns to the hero beside him nor attacks.
		int triggers = Anim(b).triggers.Count;
		target.transform.position = new Vector3(6.3f, -0.4f, 0);
		Engine.Step(5);
		Assert.Equal(triggers, Anim(b).triggers.Count);
		Assert.Equal(1, b.transform.localScale.x);
		// DelBox shrinks the dead soldier's collider to a height of 0.17.
		b.DelBox();
		Assert.Equal(0.17f, b.GetComponent<BoxCollider2D>().size.y, 3);
		// 101 steps after death, both bodies have been removed.
		Engine.Step(101);
		Assert.False(Alive(a) || Alive(b));

		Assert.False(GameCt.dung);
		// Moving `c` to x=7 sets both camera flags, GameCt.dung and GameCt.tangcam, after one
		// step.
		c.transform.position = new Vector3(7, -0.4f, 0);
		Engine.Step();
		Assert.True(GameCt.dung && GameCt.tangcam);
		foreach (string m in new[] { "Sounddie1", "Sounddie2", "Sounddie3", "Sounddie4" }) {
			// Each Sounddie message plays its own numbered death sound.
			c.gameObject.SendMessage(m);
		}
		Assert.True(Played("soundenemydie1") && Played("soundenemydie2") && Played("soundenemydie3") && Played("soundenemydie4"));
	}

	[Fact]
	public void StrikerWalksOnTheHerosRowStrikesAndDies()
	{
		Fresh();
		GameObject target = null;
		ShortEnemyScript striker = null;
		Engine.Build(() => {
			View();
			Sounds();
			target = Target(0, -0.4f);
			striker = Enemy("Striker", 3).AddComponent<ShortEnemyScript>();
			striker.expbullet = Prefab("Spark");
			striker.speed = new Vector2(1, 1);
			striker.heathenemy = 2;
			striker.layerTrigger = 1 << ShotLayer;
		});
		// Starting at x=3, the striker covers about one unit in 50 steps, with the walk bool set,
		// while the target stays on its row.
		Engine.Step(50);
		Assert.InRange(striker.transform.position.x, 1.9f, 2.2f);
		Assert.True(Anim(striker).GetBool(D("ABQD")));
		// With the target raised to y=2, the striker stops, its x stays the same and the walk bool
		// clears.
		target.transform.position = new Vector3(0, 2, 0);
		Engine.Step(10);
		float x = striker.transform.position.x;
		Engine.Step(10);
		Assert.Equal(x, striker.transform.position.x, 3);
		Assert.False(Anim(striker).GetBool(D("ABQD")));

		target.transform.position = new Vector3(x - 0.3f, -0.4f, 0);
		Engine.Step(5);
		// Exactly one strike trigger fires, and attackdao stays true until SetAttackdao runs.
		Assert.Single(Anim(striker).triggers, D("ExUZAwwdVRMO"));
		Assert.True(striker.attackdao);
		striker.gameObject.SendMessage("CheckKnife");
		Assert.Equal(2, GameCt.heathplayer);
		// Movement waits until the strike's SetAttackdao clears attackdao.
		target.transform.position = new Vector3(x - 2, -0.4f, 0);
		Engine.Step(10);
		Assert.Equal(x, striker.transform.position.x, 3);
		striker.gameObject.SendMessage("SetAttackdao");
		Engine.Step(10);
		Assert.False(striker.attackdao);
		Assert.True(striker.transform.position.x < x - 0.05f);

		target.transform.position = new Vector3(-5, -0.4f, 0);
		Vector3 edge = striker.GetComponent<BoxCollider2D>().bounds.min;
		// Both shots enter at the collider's left edge, and the second rereads the edge in case
		// the body has moved. Two hits bring health from 2 to 0.
		Shot(D("FgAD"), edge.x, edge.y + 0.3f);
		Engine.Step();
		Shot(D("FgAD"), striker.GetComponent<BoxCollider2D>().bounds.min.x, edge.y + 0.3f);
		Engine.Step();
		Assert.Equal(0, striker.heathenemy);
		target.transform.position = new Vector3(striker.transform.position.x + 0.3f, -0.4f, 0);
		Engine.Step(5);
		// Once dead, the striker fires one death variant and no new strike, and it does not turn
		// toward a target on its right.
		Assert.True(DiedOneOfFour(striker));
		Assert.Single(Anim(striker).triggers, D("ExUZAwwdVRMO"));
		Assert.Equal(1, striker.transform.localScale.x);
	}

	[Fact]
	public void KnifeInReachKillsTheHero()
	{
		Fresh();
		Hero hero = null;
		KnifeEnemyScript knife = null;
		Engine.Build(() => {
			// The hero stands at 4.7 and the knife enemy at 5. The knife enemy's layerTrigger
			// selects HeroLayer, so CheckKnife finds the hero.
			hero = new Hero(4.7f);
			GameObject go = Make("Knife", 5, -2.4f);
			Box(go, 0.4f, 0.7f);
			knife = go.AddComponent<KnifeEnemyScript>();
			knife.layerTrigger = 1 << HeroLayer;
		});
		Engine.Step(2);
		knife.CheckKnife();
		Assert.False(GameCt.sttplayer);
		// A successful knife check ends the hero: sttplayer turns false, the body enters the state
		// named through D, and the hand object is hidden.
		Assert.Equal(Animator.StringToHash(D("FggIPV0=")), hero.Body.state);
		Assert.False(hero.hand.activeSelf);
	}

	/// <summary>
	/// Steps the given number of frames. Whenever the rifleman's Animator is in the fire state, it
	/// calls SpawBullet and SetEnemy as the animation events would, and counts those frames. The
	/// count must equal the number of bullets spawned.
	/// </summary>
	static int Volleys(ShotEnemyScript rifleman, int frames)
	{
		int shots = 0;
		int fire = Animator.StringToHash(D("Fw8IDxYpQhoOGQ=="));
		for (int i = 0; i < frames; i++) {
			Engine.Step();
			if (Anim(rifleman).state == fire) {
				rifleman.SpawBullet();
				rifleman.SetEnemy();
				shots++;
			}
		}
		return shots;
	}

	[Fact]
	public void RiflemanFiresAVolleyClosesInStrikesAndReloads()
	{
		Fresh();
		GameObject target = null;
		ShotEnemyScript rifleman = null;
		Engine.Build(() => {
			target = Target(0, -0.4f);
			GameObject go = Enemy("Rifleman", 5);
			rifleman = go.AddComponent<ShotEnemyScript>();
			rifleman.bulletenemy = Prefab("EnemyBullet");
			rifleman.posBullet = go.transform;
			rifleman.numbullet = 2;
			rifleman.timeRate = 0.5f;
			rifleman.speed = new Vector2(1, 1);
			rifleman.layerTrigger = 1 << HeroLayer;
		});
		// Over 150 frames the rifleman fires three times and moves left of 4.5, ending in another
		// state.
		Assert.Equal(3, Volleys(rifleman, 150));
		Assert.Equal(3, Count("EnemyBullet(Clone)"));
		Assert.True(rifleman.transform.position.x < 4.5f);
		Assert.Equal(Animator.StringToHash(D("Fw8IDxYpQwcP")), Anim(rifleman).state);
		Engine.Step(200);
		// After 200 more steps it halts at 1.45–1.5, with the target at x=0.
		Assert.InRange(rifleman.transform.position.x, 1.45f, 1.5f);

		// With the target within reach the rifleman enters the strike state. It stays there after
		// the target leaves, until CheckKnife222 is called, and then fires twice in the next 100
		// frames.
		target.transform.position = new Vector3(rifleman.transform.position.x - 0.3f, -0.4f, 0);
		Engine.Step();
		int strike = Animator.StringToHash(D("Fw8IDxYpUAYVDAEEKVUTDg=="));
		Assert.Equal(strike, Anim(rifleman).state);
		target.transform.position = new Vector3(-5, -0.4f, 0);
		Engine.Step(5);
		Assert.Equal(strike, Anim(rifleman).state);
		rifleman.CheckKnife222();
		Assert.Equal(2, Volleys(rifleman, 100));
	}

	[Fact]
	public void PlaneFollowsBombsFreezesInGraceAndCrashes()
	{
		Fresh();
		PlaneEnemyScript plane = null;
		Engine.Build(() => {
			Sounds();
			Target(3, -0.4f);
			// The plane starts at (0, 4), 1 wide and 0.4 tall. Its bombs are Bomb clones, and
			// ground contact is detected on GroundLayer.
			GameObject go = Enemy("Plane", 0, 4, 1, 0.4f);
			plane = go.AddComponent<PlaneEnemyScript>();
			plane.bulletenemy = Prefab("Bomb");
			plane.posBullet = go;
			plane.expbullet = plane.expbulletcoi = Prefab("Spark");
			plane.planeno = Prefab("Wreck");
			plane.numbullet = 1;
			plane.timeRate = 0.2f;
			plane.layerTrigger = 1 << ShotLayer;
			plane.layerTrigger1 = 1 << GroundLayer;
		});
		// Within 150 steps the plane reaches the target's x of 3, drops to y 1.6 and releases four
		// bombs, given timeRate 0.2 and one bomb per drop.
		Engine.Step(150);
		Assert.Equal(3, plane.transform.position.x, 1);
		Assert.Equal(1.6f, plane.transform.position.y, 1);
		Assert.Equal(4, Count("Bomb(Clone)"));

		// While hoisinh is true, 50 steps add no bombs, and a shot leaves the plane's health at 2.
		// With no new shot, the first step after hoisinh clears takes the health to 1.
		GameCt.hoisinh = true;
		int bombs = Count("Bomb(Clone)");
		Shot(D("FgAD"), plane.transform.position.x, plane.transform.position.y);
		Engine.Step(50);
		Assert.Equal(bombs, Count("Bomb(Clone)"));
		Assert.Equal(2, plane.heathenemy);
		GameCt.hoisinh = false;
		Engine.Step();
		Assert.Equal(1, plane.heathenemy);

		Vector3 p = plane.transform.position;
		// Ground placed right of and below the plane, followed by the killing shot, causes the
		// crash: die turns true, dung clears and the plane rotates 90° about z. It is gone after
		// 60 steps and leaves one Wreck.
		Ground(p.x + 1.2f, p.y - 0.5f, 0.4f);
		GameCt.dung = true;
		Shot(D("FgADAQAf"), p.x, p.y);
		Engine.Step();
		Assert.True(plane.die);
		Assert.False(GameCt.dung);
		Assert.Equal(Quaternion.Euler(0, 0, 90).z, plane.transform.rotation.z, 3);
		Engine.Step(60);
		Assert.False(Alive(plane));
		Assert.Equal(1, Count("Wreck(Clone)"));
	}

	[Fact]
	public void TankStopsTheCameraAttacksAndWinsTheStage()
	{
		Fresh();
		Camera view = null;
		TankEnemyScript tank = null;
		Engine.Build(() => {
			view = View();
			Sounds();
			tank = Enemy("Tank", 10, -0.4f, 1, 0.7f).AddComponent<TankEnemyScript>();
			tank.bulletenemy = Prefab("Shell");
			tank.expbullet = tank.expbulletcoi = Prefab("Spark");
			tank.posBullet = tank.transform;
			tank.direction = new Vector2(-1, 0);
			tank.speed = new Vector2(1, 1);
			tank.heathenemy = 11;
			tank.mawin = 1;
			tank.layerTrigger = 1 << ShotLayer;
		});
		Engine.Step(20);
		// The tank holds at x=10 while the view stays at its start.
		Assert.Equal(10, tank.transform.position.x, 3);
		Assert.False(GameCt.dung);
		// Moving the view to x=5 sets it driving. It stops at 7.95–8 and sets dung.
		view.transform.position = new Vector3(5, 0, -10);
		Engine.Step(150);
		Assert.True(GameCt.dung);
		Assert.InRange(tank.transform.position.x, 7.95f, 8f);
		// One attack at the stop and one when the next timeRate window opens.
		Assert.Equal(2, Anim(tank).triggers.Count(t => t == D("ExUZAwwd")));
		tank.SpawBullet();
		Assert.Equal(1, Count("Shell(Clone)"));
		Assert.True(Played("soundTankattack"));
		// Clearing the recorded triggers shows that no attack fires in the next 10 steps.
		Anim(tank).triggers.Clear();
		Engine.Step(10);
		Assert.DoesNotContain(D("ExUZAwwd"), Anim(tank).triggers);

		Vector3 min = tank.GetComponent<BoxCollider2D>().bounds.min;
		// A plain shot takes health from 11 to 10. The stronger shot kills the tank, which fires a
		// trigger and clears dung. With mawin set, victory follows within 60 steps.
		Shot(D("FgAD"), min.x - 0.1f, min.y + 0.3f);
		Engine.Step();
		Assert.Equal(10, tank.heathenemy);
		Shot(D("FgADAQAf"), min.x - 0.1f, min.y + 0.3f);
		Engine.Step();
		Assert.Contains(D("FggI"), Anim(tank).triggers);
		Assert.False(GameCt.dung);
		Engine.Step(60);
		Assert.True(GameCt.victory);
		Assert.False(Alive(tank));
	}

	[Fact]
	public void TreeWalksLobsThreeShotsOrStrikesCloseAndDies()
	{
		Fresh();
		GameObject target = null;
		TreeEnemyScript tree = null;
		Engine.Build(() => {
			View();
			target = Target(-3, -0.4f);
			tree = Enemy("Tree", 3).AddComponent<TreeEnemyScript>();
			GameObject seed = Prefab("Seed");
			seed.AddComponent<Rigidbody2D>();
			tree.bulletenemy = seed;
			tree.treeattack = Prefab("Branch");
			tree.expbullet = tree.expbulletcoi = Prefab("Spark");
			tree.posBullet = tree.transform;
			tree.direction = new Vector2(-1, 0);
			tree.speed = new Vector2(1, 1);
			tree.layerTrigger = 1 << ShotLayer;
		});
		Engine.Step(100);
		// Starting at x=3, the tree walks left and stops at 1.95–2 to attack. Two SpawBullet calls
		// leave three Seed clones, each thrown upward at more than 2 units per second.
		Assert.InRange(tree.transform.position.x, 1.95f, 2f);
		Assert.Contains(D("ExUZAwwd"), Anim(tree).triggers);
		tree.SpawBullet();
		tree.SpawBullet();
		Assert.Equal(3, Count("Seed(Clone)"));
		Assert.True(Engine.objects.Where(g => g.name == "Seed(Clone)").All(g => g.GetComponent<Rigidbody2D>().velocity.y > 2));

		// With the target at x=1, the close attack fires, and SpawTreeAttack spawns a single
		// Branch.
		target.transform.position = new Vector3(1, -0.4f, 0);
		Engine.Step(100);
		Assert.Contains(D("ExUZAwwdVhMP"), Anim(tree).triggers);
		tree.SpawTreeAttack();
		Assert.Equal(1, Count("Branch(Clone)"));

		// Killing the tree clears dung, and the tree is removed after 101 steps.
		GameCt.dung = true;
		Vector3 min = tree.GetComponent<BoxCollider2D>().bounds.min;
		Shot(D("FgADAQAf"), min.x, min.y + 0.3f);
		Engine.Step();
		Assert.Contains(D("FggI"), Anim(tree).triggers);
		Assert.False(GameCt.dung);
		Engine.Step(101);
		Assert.False(Alive(tree));
	}

	/// <summary>
	/// The tag picks the bike's behaviour. heathminus 2 is the health taken from the player on
	/// ramming, and layerTrigger covers both the hero and shots.
	/// </summary>
	static BikeScript Bike(string name, float x, string tag)
	{
		GameObject go = Make(name, x, -0.4f, EnemyLayer, tag);
		Box(go, 0.6f, 0.5f);
		BikeScript bike = go.AddComponent<BikeScript>();
		bike.bomexp = Prefab("BikeBlast");
		bike.expbom = bike.expbullet = Prefab("Spark");
		bike.heathminus = 2;
		bike.layerTrigger = (1 << HeroLayer) | (1 << ShotLayer);
		return bike;
	}

	[Fact]
	public void BikeDrivesWhenSeenRamsOnceAndExplodes()
	{
		Fresh();
		Camera view = null;
		BikeScript bike = null, bomb = null;
		GameObject rider = null;
		Engine.Build(() => {
			view = View();
			Sounds();
			rider = Make("Rider", 7, -0.4f, HeroLayer, "Player");
			Box(rider, 0.3f, 0.7f);
			bike = Bike("Bike", 10, "Untagged");
			bomb = Bike("BombBike", 30, "bom");
		});
		// The bike waits at x=10 until the view moves to x=4. It then drives past the rider at 7,
		// and the player's health reads 3.
		Engine.Step(20);
		Assert.Equal(10, bike.transform.position.x, 3);
		view.transform.position = new Vector3(4, 0, -10);
		Engine.Step(200);
		Assert.True(bike.transform.position.x < 7);
		Assert.Equal(3, GameCt.heathplayer);
		Assert.True(Alive(bike));

		Vector3 min = bike.GetComponent<BoxCollider2D>().bounds.min;
		Shot("Fire", min.x, min.y + 0.2f);
		Engine.Step();
		// A Fire shot leaves the bike's health at 4, and FireBom destroys it and spawns one
		// BikeBlast.
		Assert.Equal(4, bike.heath);
		Shot("FireBom", bike.GetComponent<BoxCollider2D>().bounds.min.x, min.y + 0.2f);
		Engine.Step(2);
		Assert.False(Alive(bike));
		Assert.Equal(1, Count("BikeBlast(Clone)"));

		rider.transform.position = new Vector3(26, -0.4f, 0);
		view.transform.position = new Vector3(25, 0, -10);
		// A shot on the way does not stop the bike ramming.
		Shot("Fire", 29.5f, -0.4f);
		// The tagged bike keeps going after a Fire hit at 4 health and rams the rider. The
		// player's health goes from 3 to 1, which is heathminus 2, and the bike explodes, making
		// two blasts in total.
		Engine.Step(300);
		Assert.Equal(4, bomb.heath);
		Assert.False(Alive(bomb));
		Assert.Equal(2, Count("BikeBlast(Clone)"));
		Assert.Equal(1, GameCt.heathplayer);
	}
}
