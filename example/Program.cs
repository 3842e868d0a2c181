// The start: does the host's part of the engine. It composes the three scenes the scripts load by
// number (the scene files are not written) with placeholder sprites and clips, then plays as a user
// would: sound off and on, Play, Map1, and a few seconds of the first stage.
using System;
using System.Collections.Generic;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Each value serves as a GameObject layer and, shifted, as a mask bit: GroundLayer 8 gives 1
	/// &lt;&lt; 8 = 256, and the grenade's mask (1 &lt;&lt; 8) | (1 &lt;&lt; 11) is 256 + 2048 =
	/// 2304.
	/// </summary>
	const int GroundLayer = 8, HeroLayer = 9, ItemLayer = 10, EnemyLayer = 11, ShotLayer = 12, EnemyShotLayer = 13, GrenadeLayer = 14;

	static HomeControl home;
	static SelectLevel select;
	static GameObject hero, body, soldier, load;
	static EasyJoystick joystick;

	/// <summary>
	/// Every tag and trigger name written as a literal below goes through EncryptManager's decode
	/// before use.
	/// </summary>
	static string D(string literal) { return EncryptManager.getInstance().decode(literal); }

	public static void Main()
	{
		Engine.Echo = true;
		// Builders are looked up by number when a load runs, so registration order does not
		// matter: 0 is the home, 2 the stage select and 1 the stage.
		Engine.RegisterScene(0, BuildHome);
		Engine.RegisterScene(2, BuildStageSelect);
		Engine.RegisterScene(1, BuildStage);

		Console.WriteLine("== home");
		Application.LoadLevel(0);
		// LoadLevel only records the level. The first frame builds and wakes the scene at its end,
		// and the second gives Start, hence two steps.
		Engine.Step(2);
		home.SetSound();
		Engine.Step();
		Console.WriteLine("sound setting " + PlayerPrefs.GetInt(GameCt.strSound) + ", button shows " + home.imageSound.sprite.name);
		home.SetSound();
		Engine.Step();
		Console.WriteLine("sound setting " + PlayerPrefs.GetInt(GameCt.strSound) + ", button shows " + home.imageSound.sprite.name);
		home.Play();
		Engine.Step(2);

		Console.WriteLine("== stage select (scene " + Application.loadedLevel + "), map 2 shows " + select.map2.sprite.name);
		select.Map1();
		Engine.Step(2);

		Console.WriteLine("== stage " + GameCt.level + " (scene " + Application.loadedLevel + ")");
		// SendMessage reaches the LoadScript on load by method name. The overlay's buttons and
		// joystick were built inactive.
		load.SendMessage("ActiveButton");
		// The stick is held fully right until frame 300. For this axis Axis2Angle gives atan2(1,
		// 0) = 90 degrees.
		joystick.Touch(new Vector2(1, 0));
		float start = Time.time;
		float diedAt = -1;
		Dictionary<Animator, int> seen = new Dictionary<Animator, int>();
		// The run lasts at most 400 frames of 0.02 s, which is 8 s of game time, and ends sooner
		// if something calls Application.Quit.
		for (int frame = 0; !Application.isQuitting && frame < 400; frame++) {
			if (frame == 30) {
				Engine.Press(KeyCode.UpArrow);
			}
			// Press takes effect on the next frame. H is pressed at frames 50, 75, ... 375, which
			// is 14 times, and K twice.
			if (frame >= 50 && frame % 25 == 0) {
				Engine.Press(KeyCode.H);
			}
			if (frame == 100 || frame == 250) {
				Engine.Press(KeyCode.K);
			}
			if (frame == 300) {
				joystick.Release();
			}
			Engine.Step();
			SendClipEvents(seen);
			// The death clip ends with its Pause event.
			if (!GameCt.sttplayer && diedAt < 0) {
				diedAt = Time.time;
			}
			// Pause is sent to body 1 s of game time (50 frames) after sttplayer turns false.
			// Resetting diedAt lets a later death be timed anew.
			if (diedAt >= 0 && Time.time - diedAt >= 1f) {
				diedAt = -1;
				body.SendMessage("Pause");
			}
			// Frames 49, 99, ... 399 each print a status line, once per simulated second, so a
			// full run prints eight.
			if (frame % 50 == 49) {
				Status(Time.time - start);
			}
		}
		Console.WriteLine("== time is up after " + (Time.time - start).ToString("F1") + " s; " + Engine.Played.Count + " sounds played");
		Application.Quit();
	}

	/// <summary>Sends the events that the clips of the triggers set since the last frame would send.</summary>
	static void SendClipEvents(Dictionary<Animator, int> seen)
	{
		// Only the hero's body and the soldier get clip events here. A destroyed soldier tests
		// false, so it is skipped, as is a missing Animator.
		foreach (GameObject go in new[] { body, soldier }) {
			Animator animator = go ? go.GetComponent<Animator>() : null;
			if (animator == null) {
				continue;
			}
			int count;
			// A new animator starts at 0. Only triggers past the handled count are sent: with 3
			// handled and 5 set, indexes 3 and 4 go out.
			seen.TryGetValue(animator, out count);
			seen[animator] = animator.triggers.Count;
			for (int i = count; i < animator.triggers.Count; i++) {
				string method = ClipEvent(go, animator, animator.triggers[i]);
				if (method != null) {
					go.SendMessage(method);
				}
			}
		}
	}

	/// <summary>
	/// Maps a trigger set on go's animator to the script method its clip's event would call, or
	/// null when the clip has none.
	/// </summary>
	static string ClipEvent(GameObject go, Animator animator, string trigger)
	{
		if (go == body) {
			// Layer 1 holds the rifle's clips, layer 0 the shotgun's.
			if (trigger == D("ExUZAwwd")) return animator.GetLayerWeight(1) > 0 ? "SpawBulletaka" : "SpawBullet";
			if (trigger == D("ExUZAwwdUh0I")) return "SpawBulletcoi";
			if (trigger == D("ExUZAwwdUhoAAg==")) return "SpawBulletDao";
			if (trigger == D("EA4A")) return "SpawBom";
			return null;
		}
		// Once a death clip plays, the attack clips no longer do.
		if (animator.triggers.Exists(t => t.StartsWith(D("FggI")))) return trigger.StartsWith(D("FggI")) ? "DelBox" : null;
		if (trigger == D("ExUZAwwd")) return "SpawBullet";
		if (trigger == D("ExUZAwwdVRMO")) return "CheckKnife";
		return null;
	}

	/// <summary>
	/// soldier tests false once destroyed, so "enemies left" reads 1 or 0. The bullet text is
	/// refreshed before the HUD texts are read.
	/// </summary>
	static void Status(float t)
	{
		GameScore.Instance.UpdateNumberBulletTextUI();
		Vector3 p = hero.transform.position;
		Console.WriteLine(string.Format("t={0:F1}s hero ({1:F2}, {2:F2}) health {3} lives {4} ammo {5} grenades {6} score {7} enemies left {8} | HUD {9} {10} {11}",
			t, p.x, p.y, GameCt.heathplayer, GameCt.player, GameCt.numbulletaka, GameCt.numbom, GameCt.score, soldier ? 1 : 0,
			GameScore.Instance.txtNumberButtet.text, GameScore.Instance.txtNumberBom.text, GameScore.Instance.txtNumberPlayer.text));
	}

	static void BuildHome()
	{
		// Fields set in any builder are in place before Awake, because Build holds Awake and
		// OnEnable until the builder returns.
		home = new GameObject("Home").AddComponent<HomeControl>();
		Placeholders(home);
		Placeholders(new GameObject("Sound").AddComponent<SoundEffectHelper>());
		ShowAdmob ads = new GameObject("Ads").AddComponent<ShowAdmob>();
		ads.adUnitID = "banner-unit-0001";
		ads.interUnitID = "interstitial-unit-0001";
	}

	static void BuildStageSelect()
	{
		select = new GameObject("SelectLevel").AddComponent<SelectLevel>();
		Placeholders(select);
	}

	static void BuildStage()
	{
		GameObject ground = Make("Ground", null, 40, -1.5f, GroundLayer, D("EAY="));
		Box(ground, 100, 1, false).sharedMaterial = new PhysicsMaterial2D { bounciness = 0.5f };
		Placeholders(new GameObject("Sound").AddComponent<SoundEffectHelper>());
		Placeholders(new GameObject("HUD").AddComponent<GameScore>());

		// These templates stay out of the scene. Scripts added to them run only in the copies the
		// game instantiates, and Destroy on them is refused with an error.
		GameObject flash = Prefab("Flash", 0, D("QlA="));
		flash.AddComponent<DeleteObj>();
		GameObject water = Prefab("Water", 0, D("BQAZBx0="));
		water.AddComponent<DeleteObj>();
		GameObject bullet = Prefab("Bullet", ShotLayer, D("FgAD"));
		Box(bullet, 0.2f, 0.1f, true);
		bullet.AddComponent<MoveBulletPlayerScript>();
		bullet.AddComponent<DeleteObj>();
		GameObject explosion = Prefab("Explosion", ShotLayer, D("FgAC"));
		Box(explosion, 1, 1, true);
		explosion.AddComponent<DeleteObj>();
		GameObject grenade = Prefab("Grenade", GrenadeLayer, D("EA4A"));
		Box(grenade, 0.2f, 0.2f, false);
		grenade.AddComponent<Rigidbody2D>();
		MoveBomPlayer bom = grenade.AddComponent<MoveBomPlayer>();
		bom.exp_bom = explosion;
		bom.water = water;
		bom.layerTrigger = (1 << GroundLayer) | (1 << EnemyLayer);
		GameObject enemyBullet = Prefab("EnemyBullet", EnemyShotLayer, "Untagged");
		Box(enemyBullet, 0.2f, 0.1f, true);
		enemyBullet.AddComponent<MoveBulletEnemyScript>();
		enemyBullet.AddComponent<DeleteObj>();

		// The hero stands at (0, -0.4), so its 0.7-high box reaches down to -0.75, above the
		// ground's top at -1.
		hero = Make(D("Ag0MGwoE"), null, 0, -0.4f, HeroLayer, D("Ig0MGwoE"));
		Box(hero, 0.3f, 0.7f, false);
		// Kinematic, so physics does not move it. CharacterController2D moves it and stops only at
		// solid ground-layer colliders (mask 256).
		hero.AddComponent<Rigidbody2D>().isKinematic = true;
		hero.AddComponent<CharacterController2D>().platformMask = 1 << GroundLayer;
		hero.AddComponent<Animator>();
		GameObject hand = Make("Hand", hero.transform, 0, 0, HeroLayer, "Untagged");
		hand.AddComponent<Animator>();
		body = Make("Body", hero.transform, 0, 0, HeroLayer, "Untagged");
		body.AddComponent<Animator>();
		GameObject muzzle = Make("Muzzle", body.transform, 0.35f, 0.05f, HeroLayer, "Untagged");
		PlayerScript player = hero.AddComponent<PlayerScript>();
		player.hand = hand;
		player.body = body;
		player.water = water;
		player.bulletplayer = bullet;
		player.posBullet = muzzle;
		player.layerTrigger = 1 << ItemLayer;
		SpawBulletPlayerScript guns = body.AddComponent<SpawBulletPlayerScript>();
		guns.rambo = hero;
		guns.posBullet = muzzle;
		guns.bulletgun = guns.bulletaka = guns.bulletcoi = guns.bulletfire = guns.bulletdao = bullet;
		guns.exp_bulletgun = guns.exp_bulletaka = flash;
		guns.bom = grenade;
		guns.expbom = explosion;
		PauseAnimationScript respawn = body.AddComponent<PauseAnimationScript>();
		respawn.rambo = hero;
		respawn.defend = flash;
		respawn.layerTrigger1 = 1 << EnemyLayer;

		GameObject camera = Make("Main Camera", null, 0, 0.5f, 0, "MainCamera");
		camera.transform.position = new Vector3(0, 0.5f, -10);
		camera.AddComponent<Camera>();
		SmoothFollow follow = camera.AddComponent<SmoothFollow>();
		follow.player = hero.transform;
		follow.rambo = hero;

		GameObject ammo = Make("Ammo", null, 1.5f, -0.85f, ItemLayer, D("GxUIDw4dUA=="));
		Box(ammo, 0.3f, 0.3f, true);
		// Only the coin has a script: an ItemScript worth 100 that reacts to the hero layer (mask
		// 512). The ammo box is just a tagged trigger.
		GameObject coin = Make("Coin", null, 5, -0.85f, ItemLayer, "Untagged");
		Box(coin, 0.3f, 0.3f, true);
		ItemScript item = coin.AddComponent<ItemScript>();
		item.diem = 100;
		item.layerTrigger = 1 << HeroLayer;

		// The soldier starts 11 units right of the hero. Its mask (1 << 12) | (1 << 14) = 20480
		// covers the player's shots and grenades.
		soldier = Make("Soldier", null, 11, -0.65f, EnemyLayer, D("HggDCg=="));
		Box(soldier, 0.4f, 0.7f, false);
		soldier.AddComponent<Animator>();
		GameObject gun = Make("Gun", soldier.transform, -0.3f, 0.1f, EnemyLayer, "Untagged");
		EnemyShort enemy = soldier.AddComponent<EnemyShort>();
		enemy.bulletenemy = enemyBullet;
		enemy.expbullet = flash;
		enemy.posBullet = gun.transform;
		enemy.layerTrigger = (1 << ShotLayer) | (1 << GrenadeLayer);
		enemy.numbullet = 3;
		enemy.timeRate = 1;
		enemy.heathenemy = 4;
		enemy.speed = new Vector2(1, 1);

		GameObject stick = Make("Joystick", null, 0, 0, 0, "Untagged");
		joystick = stick.AddComponent<EasyJoystick>();
		// Built inactive, so EasyJoystick's Update, which raises the move events, does not run
		// until the stick is activated.
		stick.SetActive(false);
		load = Make("Load", null, 0, 0, 0, "Untagged");
		LoadScript overlay = load.AddComponent<LoadScript>();
		overlay.joystick = stick;
		overlay.bttattack = Button("Attack");
		overlay.bttbom = Button("Grenade");
		overlay.bttjump = Button("Jump");
		overlay.bttpause = Button("Pause");
	}

	static GameObject Make(string name, Transform parent, float x, float y, int layer, string tag)
	{
		// A null parent leaves a root object, and the local position always gets z 0, which is why
		// the camera is moved to z -10 afterwards.
		GameObject go = new GameObject(name) { layer = layer, tag = tag };
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Prefab(string name, int layer, string tag)
	{
		GameObject go = Engine.Prefab(name);
		go.layer = layer;
		go.tag = tag;
		return go;
	}

	static GameObject Button(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static BoxCollider2D Box(GameObject go, float width, float height, bool trigger)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>Gives every empty Image, Text, Sprite and AudioClip field a placeholder named after it.</summary>
	static void Placeholders(Component script)
	{
		// GetFields without flags returns only public fields. A field already set is left alone,
		// and an Image or Text gets a new GameObject, named after the field, carrying that
		// component.
		foreach (FieldInfo f in script.GetType().GetFields()) {
			if (f.GetValue(script) != null) {
				continue;
			}
			if (f.FieldType == typeof(Image) || f.FieldType == typeof(Text)) {
				f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
			} else if (f.FieldType == typeof(Sprite)) {
				f.SetValue(script, new Sprite { name = f.Name });
			} else if (f.FieldType == typeof(AudioClip)) {
				f.SetValue(script, new AudioClip { name = f.Name });
			}
		}
	}
}
