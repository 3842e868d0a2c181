/*
 * Drives a Hero built by the Stage helpers, using an EasyJoystick stick and key presses. Each
 * check reads the hero's position, box collider, Animator bools, triggers and layer weights,
 * spawned clones, played sounds and GameCt statics. Compose runs Fresh, builds the hero at x
 * together with the stick, and steps twice before a test acts. Weapon and respawn methods are
 * reached through SendMessage on hero.body, in the same way animation events would call them.
 */
using UnityEngine;
using Xunit;
using static Stage;

public class HeroTests
{
	/// <summary>
	/// These are shared by every test in the class. Compose replaces them.
	/// </summary>
	static Hero hero;
	static EasyJoystick stick;

	static void Compose(float x = 0)
	{
		Fresh();
		Engine.Build(() => {
			hero = new Hero(x);
			stick = Make("Stick").AddComponent<EasyJoystick>();
		});
		Engine.Step(2);
	}

	static BoxCollider2D HeroBox { get { return hero.hero.GetComponent<BoxCollider2D>(); } }

	/// <summary>A pickup or hazard with this tag just right of the standing hero, taken in the next step.</summary>
	static void Touch(string tag)
	{
		// The item is placed 0.3 right of the hero at y -0.8 with a trigger box, so the hero's
		// collider overlaps it on the next step.
		GameObject thing = Make("Thing", hero.Position.x + 0.3f, -0.8f, ItemLayer, tag);
		Box(thing, 0.3f, 0.3f, true);
		Engine.Step();
	}

	[Fact]
	public void StickRunsTheHeroAndUpArrowJumps()
	{
		Compose();
		float y0 = hero.Position.y;
		// Holding the stick right for 50 steps moves the hero 1.5–2.5 units without changing y.
		// UpArrow then raises him more than 0.5 with the jump bool set, and 60 steps bring him
		// back to y0.
		stick.Touch(new Vector2(1, 0));
		Engine.Step(50);
		Assert.InRange(hero.Position.x, 1.5f, 2.5f);
		Assert.Equal(y0, hero.Position.y, 3);
		Engine.Press(KeyCode.UpArrow);
		Engine.Step(10);
		Assert.True(hero.Position.y > y0 + 0.5f);
		Assert.True(hero.Body.GetBool(D("GBQAEg==")));
		Engine.Step(60);
		Assert.Equal(y0, hero.Position.y, 3);
		Assert.False(hero.Body.GetBool(D("GBQAEg==")));
		stick.Touch(new Vector2(-1, 0));
		Engine.Step(5);
		Assert.Equal(-1, hero.hero.transform.localScale.x);
	}

	[Fact]
	public void StickSectorsAimCrouchTurnAndRelease()
	{
		Compose();
		// A mostly upward push sets the aim bool and leaves x unchanged.
		stick.Touch(new Vector2(0.2f, 1));
		Engine.Step(5);
		Assert.True(hero.Body.GetBool(D("AQgKChs=")));
		Assert.Equal(0, hero.Position.x, 2);
		// A downward push crouches the hero: the collider becomes 0.3 tall with offset -0.45, and
		// he still creeps 0.3–0.7 to the right.
		stick.Touch(new Vector2(0.5f, -1));
		Engine.Step(50);
		Assert.Equal(0.3f, HeroBox.size.y, 3);
		Assert.Equal(-0.45f, HeroBox.offset.y, 3);
		Assert.True(hero.Body.GetBool(D("AQkIBxs=")));
		Assert.InRange(hero.Position.x, 0.3f, 0.7f);
		// Down-left turns him without standing him up. A fully left push restores the 0.7 height.
		stick.Touch(new Vector2(-0.1f, -1));
		Engine.Step(5);
		Assert.Equal(-1, hero.hero.transform.localScale.x);
		Assert.Equal(0.3f, HeroBox.size.y, 3);
		stick.Touch(new Vector2(-1, 0));
		Engine.Step(5);
		Assert.Equal(0.7f, HeroBox.size.y, 3);
		stick.Release();
		Engine.Step(30);
		float x = hero.Position.x;
		Engine.Step(10);
		Assert.Equal(x, hero.Position.x, 3);
		Assert.False(hero.Body.GetBool(D("AQgKChs=")));
		// While GameCt.pause is set, stick input no longer moves the hero.
		GameCt.pause = true;
		stick.Touch(new Vector2(1, 0));
		Engine.Step(20);
		Assert.Equal(x, hero.Position.x, 3);
	}

	[Fact]
	public void HeroIsHeldInsideTheCameraEdges()
	{
		Compose();
		stick.Touch(new Vector2(-1, 0));
		Engine.Step(250);
		Assert.InRange(hero.Position.x, GameCt.leftcam - 0.1f, GameCt.leftcam + 0.1f);
		// Running left stops at leftcam. With dung set, running right stops at rightcam.
		GameCt.dung = true;
		stick.Touch(new Vector2(1, 0));
		Engine.Step(600);
		Assert.InRange(hero.Position.x, GameCt.rightcam - 0.1f, GameCt.rightcam + 0.1f);
	}

	[Fact]
	public void AttackKeyFiresTheShotgunRight()
	{
		Compose();
		Engine.Press(KeyCode.H);
		Engine.Step(2);
		Assert.Contains(D("ExUZAwwd"), hero.Body.triggers);
		// SpawBullet sets huong to 1, spawns a Flash, and the bullet moves one unit in five steps.
		hero.body.SendMessage("SpawBullet");
		Assert.Equal(1, GameCt.huong);
		Assert.Equal(1, Count("Flash(Clone)"));
		GameObject shot = GameObject.Find("Bullet(Clone)");
		float x0 = shot.transform.position.x;
		Engine.Step(5);
		Assert.Equal(x0 + 1, shot.transform.position.x, 2);
		Assert.True(Played("soundAttackgun"));
	}

	[Fact]
	public void AttackTriggerAndGrenadeFollowTheWeaponAndFacing()
	{
		Compose();
		GameObject soldier = Make("Soldier", 0.4f, -0.6f, EnemyLayer, D("HggDCg=="));
		Box(soldier, 0.2f, 0.4f);
		Engine.Press(KeyCode.H);
		Engine.Step(2);
		// A soldier beside the hero turns the attack into the close variant. After the soldier is
		// removed, the coi weapon with five rounds fires its own trigger and sets Animator layer 1
		// to full weight.
		Assert.Equal(D("ExUZAwwdUhoAAg=="), hero.Body.triggers[hero.Body.triggers.Count - 1]);
		Object.Destroy(soldier);
		Engine.Step(2);
		GameCt.coi = true;
		GameCt.numbulletaka = 5;
		Engine.Press(KeyCode.H);
		Engine.Step(2);
		Assert.Equal(D("ExUZAwwdUh0I"), hero.Body.triggers[hero.Body.triggers.Count - 1]);
		Assert.Equal(1, hero.Body.GetLayerWeight(1));

		Engine.Press(KeyCode.K);
		Engine.Step(2);
		Assert.Equal(D("EA4A"), hero.Body.triggers[hero.Body.triggers.Count - 1]);
		Assert.True(GameCt.stbom);
		hero.body.SendMessage("SpawBom");
		hero.body.SendMessage("SpawBom");
		// The second SpawBom, with stbom already cleared, adds no grenade, so the one forced later
		// makes two grenades in all. Only the later grenade flies left, because the hero was
		// facing left when it was thrown.
		Assert.Equal(14, GameCt.numbom);
		Assert.False(GameCt.stbom);
		Assert.True(GameObject.Find("Grenade(Clone)").GetComponent<Rigidbody2D>().velocity.x > 0);
		stick.Touch(new Vector2(-1, 0));
		Engine.Step(2);
		GameCt.stbom = true;
		hero.body.SendMessage("SpawBom");
		Assert.Equal(2, Count("Grenade(Clone)"));
		Assert.Single(Engine.objects.FindAll(g => g.name == "Grenade(Clone)" && g.GetComponent<Rigidbody2D>().velocity.x < 0));
	}

	[Fact]
	public void ShotsAimByTheMuzzleAndSpendAmmo()
	{
		Compose();
		stick.Touch(new Vector2(-1, 0));
		Engine.Step(2);
		// These messages set huong directly to 6, 8, 3 and 2. SpawBullet keeps huong at 2 and
		// sends the bullet more than 0.9 left in five steps.
		hero.body.SendMessage("huong56");
		Assert.Equal(6, GameCt.huong);
		hero.body.SendMessage("huong78");
		Assert.Equal(8, GameCt.huong);
		hero.body.SendMessage("UpSpaw");
		Assert.Equal(3, GameCt.huong);
		hero.body.SendMessage("huong");
		Assert.Equal(2, GameCt.huong);
		hero.body.SendMessage("SpawBulletDao");
		Assert.True(Played("soundattackchao"));
		Object.Destroy(GameObject.Find("Bullet(Clone)"));
		Engine.Step();
		hero.body.SendMessage("SpawBullet");
		Assert.Equal(2, GameCt.huong);
		GameObject left = GameObject.Find("Bullet(Clone)");
		float x0 = left.transform.position.x;
		Engine.Step(5);
		Assert.True(left.transform.position.x < x0 - 0.9f);

		// With the muzzle raised, the AK shot sets huong to 3 and uses one round. The coi shot
		// uses the last round and spawns Fire.
		hero.muzzle.transform.localPosition = new Vector3(0, 0.6f, 0);
		GameCt.shortgun = false;
		GameCt.attackak = true;
		GameCt.numbulletaka = 2;
		hero.body.SendMessage("SpawBulletaka");
		Assert.Equal(3, GameCt.huong);
		Assert.Equal(1, GameCt.numbulletaka);

		GameCt.coi = true;
		GameCt.fire = true;
		hero.body.SendMessage("SpawBulletcoi");
		Assert.Equal(0, GameCt.numbulletaka);
		Assert.Equal(1, Count("Fire(Clone)"));

		// An empty magazine falls back to the shotgun.
		stick.Release();
		Engine.Step(2);
		Assert.True(GameCt.shortgun);
		Assert.False(GameCt.coi);
		Assert.Equal(1, hero.Body.GetLayerWeight(0));
		Assert.Equal(0, hero.Body.GetLayerWeight(1));
	}

	[Fact]
	public void HeroTakesAmmoAndGrenadesOnHisWay()
	{
		Fresh();
		Engine.Build(() => {
			hero = new Hero();
			stick = Make("Stick").AddComponent<EasyJoystick>();
			// The ammo and bomb items lie on the hero's path. Walking through both gives 200
			// rounds, switches from the shotgun to the AK, sets 30 grenades and removes both
			// items.
			Box(Make("Ammo", 1, -0.8f, ItemLayer, D("GxUIDw4dUA==")), 0.3f, 0.3f, true);
			Box(Make("Bombs", 2, -0.8f, ItemLayer, D("GxUIDw0ZXA==")), 0.3f, 0.3f, true);
		});
		stick.Touch(new Vector2(1, 0));
		Engine.Step(75);
		Assert.True(hero.Position.x > 2.2f);
		Assert.Equal(200, GameCt.numbulletaka);
		Assert.True(GameCt.attackak);
		Assert.False(GameCt.shortgun);
		Assert.Equal(30, GameCt.numbom);
		Assert.Equal(0, Count("Ammo") + Count("Bombs"));
	}

	[Fact]
	public void PickupsGiveFirstAndLaterAmountsAndHazardsHurt()
	{
		Compose();
		Touch(D("GxUIDw4dUA=="));
		Touch(D("GxUIDw4dUA=="));
		// Two ammo pickups give 400. The next two tags set the magazine to 25 and then 50, with
		// coi set by the first and fire by the second.
		Assert.Equal(400, GameCt.numbulletaka);
		Touch(D("GxUIDwwZWA=="));
		Assert.Equal(25, GameCt.numbulletaka);
		Assert.True(GameCt.coi);
		Assert.False(GameCt.fire);
		Touch(D("GxUIDwkfQxc="));
		Assert.Equal(50, GameCt.numbulletaka);
		Assert.True(GameCt.fire);

		// A hazard tag sets health to 0 with loaichet 4 and sets vuc. The water tag also spawns
		// Water.
		Touch(D("EwMUERw="));
		Assert.Equal(0, GameCt.heathplayer);
		Assert.Equal(4, GameCt.loaichet);
		Assert.True(GameCt.vuc);
		Compose();
		Touch(D("BQAZBx0="));
		Assert.Equal(0, GameCt.heathplayer);
		Assert.Equal(1, Count("Water(Clone)"));
	}

	[Fact]
	public void HeroDiesAtNoHealthAndPauseRespawnsHim()
	{
		Compose();
		// The hero dies in the air: he is disabled, goes into the death state, hides his hand and
		// keeps falling 0.2 in ten steps.
		hero.hero.transform.position = new Vector3(0, 2, 0);
		Engine.Step();
		GameCt.heathplayer = 0;
		GameCt.loaichet = 4;
		Engine.Step();
		Assert.False(GameCt.sttplayer);
		Assert.Equal(Animator.StringToHash(D("FggIPVs=")), hero.Body.state);
		Assert.False(hero.hand.activeSelf);
		float y = hero.Position.y;
		Engine.Step(10);
		Assert.Equal(y - 0.2f, hero.Position.y, 3);

		float left = GameCt.leftcam;
		// Pause respawns him at leftcam+1, four units above where he fell, with health 5, player 2
		// and 10 grenades. It spawns Defend and sets hoisinh, which clears within 130 steps.
		hero.body.SendMessage("Pause");
		Assert.True(GameCt.sttplayer);
		Assert.Equal(5, GameCt.heathplayer);
		Assert.Equal(2, GameCt.player);
		Assert.Equal(10, GameCt.numbom);
		Assert.Equal(left + 1, hero.Position.x, 3);
		Assert.Equal(y - 0.2f + 4, hero.Position.y, 3);
		Assert.Equal(1, Count("Defend(Clone)"));
		Assert.True(GameCt.hoisinh);
		Engine.Step(130);
		Assert.False(GameCt.hoisinh);
	}

	[Fact]
	public void RespawnNeedsALifeAndPrefersTheBoat()
	{
		Compose();
		GameObject boat = Make("Boat", 5, 2);
		hero.respawn.boat1 = boat;
		GameCt.sttplayer = false;
		// With player 0, Pause neither revives the hero nor spawns Defend.
		GameCt.player = 0;
		hero.body.SendMessage("Pause");
		Assert.False(GameCt.sttplayer);
		Assert.Equal(0, Count("Defend(Clone)"));
		GameCt.player = 1;
		GameCt.boat1 = true;
		// With boat1 set, the hero appears two units above the boat: (5,2) becomes (5,4). With vuc
		// and dung set, he appears above vuc1 instead: (12,-1) becomes (12,1).
		hero.body.SendMessage("Pause");
		Assert.Equal(new Vector3(5, 4, 0), hero.Position);
		GameObject pit = Make("Pit", 8, -1), pit1 = Make("Pit1", 12, -1);
		hero.respawn.vuc = pit;
		hero.respawn.vuc1 = pit1;
		GameCt.boat1 = false;
		GameCt.vuc = true;
		GameCt.dung = true;
		GameCt.player = 1;
		GameCt.sttplayer = false;
		hero.body.SendMessage("Pause");
		Assert.Equal(new Vector3(12, 1, 0), hero.Position);

		hero.body.SendMessage("SoundDie1");
		hero.body.SendMessage("SoundDie4");
		Assert.True(Played("soundPlayerDie") && Played("soundPlayerDie1"));
	}

	[Fact]
	public void SoldierBesideTheHeroSwitchesToTheKnife()
	{
		Compose();
		GameObject soldier = Make("Soldier", 0.4f, -0.6f, EnemyLayer, D("HggDCg=="));
		Box(soldier, 0.2f, 0.4f);
		// A soldier within reach sets kclinh, and moving the soldier to x=3 clears it.
		Engine.Step();
		Assert.True(GameCt.kclinh);
		soldier.transform.position = new Vector3(3, -0.6f, 0);
		Engine.Step();
		Assert.False(GameCt.kclinh);
	}
}
