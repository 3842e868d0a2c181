/*
 * Tests for world actors: fish, the fish thrower, the boat, barriers, the villager, items with the
 * score HUD, the following camera, and overlay and decor helpers. Each test starts with Fresh,
 * builds objects in Engine.Build and drives them with Engine.Step or direct calls. Much of the
 * state passes through static GameCt fields, which tests set directly and read back. Helpers such
 * as Thing, Fish, Barrier, Follow and Walk assemble the recurring objects, so each test only
 * places and tunes them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Stage;

public class WorldTests
{
	static GameObject Thing(string name, float x, float y, float width, float height, int layer, string tag)
	{
		GameObject go = Make(name, x, y, layer, tag);
		Box(go, width, height, true);
		return go;
	}

	static FishScript Fish(float x)
	{
		GameObject go = Make("Fish", x, 0.15f, EnemyLayer);
		Box(go, 0.4f, 0.3f);
		go.AddComponent<Animator>();
		FishScript fish = go.AddComponent<FishScript>();
		fish.water = Prefab("Splash");
		// Each of the three fish in the fish test meets exactly one of these layers.
		fish.layerTrigger = (1 << HeroLayer) | (1 << ItemLayer) | (1 << ShotLayer);
		return fish;
	}

	[Fact]
	public void FishHurtsTheHeroOnceSplashesOrDies()
	{
		Fresh();
		FishScript biter = null, swimmer = null, shot = null;
		Engine.Build(() => {
			biter = Fish(0);
			// Only the fish's right edge meets the hero.
			Thing("Hero", 0.3f, 0.15f, 0.3f, 0.1f, HeroLayer, D("Ig0MGwoE"));
			swimmer = Fish(10);
			Thing("Water", 10, 0.15f, 1, 0.1f, ItemLayer, D("BQAZBx0="));
			shot = Fish(20);
			Thing("Shot", 20, 0.15f, 1, 0.1f, ShotLayer, D("FgAD"));
		});
		Engine.Step(3);
		// The hero's health reads 2 after the bite and still reads 2 after 60 more frames, so the
		// bite hurts only once.
		Assert.Equal(2, GameCt.heathplayer);
		Assert.Contains(D("FggI"), biter.GetComponent<Animator>().triggers);
		Assert.False(Alive(swimmer));
		Assert.Equal(1, Count("Splash(Clone)"));
		// The fish hit by the shot loses its collider at once and is gone 60 frames later. The
		// fish in water is removed at once and leaves one splash.
		Assert.False(shot.GetComponent<BoxCollider2D>().enabled);
		Engine.Step(60);
		Assert.Equal(2, GameCt.heathplayer);
		Assert.False(Alive(biter) || Alive(shot));
	}

	[Fact]
	public void FishJumpsAndSwimsAndTheThrowerThrowsTwoOnce()
	{
		Fresh();
		FishEnemyScript fish = null;
		SpawFishScript thrower = null;
		Engine.Build(() => {
			fish = Make("Fish", 0, 0).AddComponent<FishEnemyScript>();
			GameObject go = Make("Thrower", 5, 0);
			thrower = go.AddComponent<SpawFishScript>();
			GameObject thrown = Prefab("Thrown");
			thrown.AddComponent<Rigidbody2D>();
			thrower.afish = thrown;
			thrower.posBullet = go;
		});
		// One frame runs first so the components have been stepped before the fish is driven by
		// direct calls.
		Engine.Step();
		fish.SetFishRun();
		// SetFishRun lifts the fish to y 1.5 at once, and FishMove then carries it to x 10 within
		// 160 frames.
		Assert.Equal(1.5f, fish.transform.position.y, 3);
		fish.FishMove();
		Engine.Step(160);
		Assert.Equal(10, fish.transform.position.x, 3);

		// With stbom set, the SpawFish message throws two fish, each moving left and upward at 3
		// or more. It also clears stbom, and the thrower is gone after the next frame.
		GameCt.stbom = true;
		thrower.gameObject.SendMessage("SpawFish");
		Assert.Equal(2, Count("Thrown(Clone)"));
		Assert.True(Engine.objects.Where(g => g.name == "Thrown(Clone)").All(g => g.GetComponent<Rigidbody2D>().velocity.x < 0 && g.GetComponent<Rigidbody2D>().velocity.y >= 3));
		Assert.False(GameCt.stbom);
		Engine.Step();
		Assert.False(Alive(thrower));
	}

	[Fact]
	public void BoatCarriesTheHeroReleasesFishStopsAndLeaves()
	{
		Fresh();
		Camera view = null;
		BoatScript boat = null;
		GameObject hero = null, rower = null;
		Engine.Build(() => {
			view = View();
			Sounds();
			GameObject go = Make("Boat", 0, -1);
			Box(go, 2, 0.4f);
			rower = Make("Rower", 0.5f, -0.5f);
			rower.AddComponent<Animator>();
			hero = Make("Hero", -3, -0.45f, HeroLayer, "Player");
			Box(hero, 0.3f, 0.7f);
			boat = go.AddComponent<BoatScript>();
			boat.player = hero;
			boat.olderman = rower;
			boat.fish = Prefab("BoatFish");
			boat.posBullet = go;
			boat.maboat = 1;
			boat.numfish = 2;
			boat.timeRate = 0.5f;
			boat.layerTrigger = (1 << HeroLayer) | (1 << GroundLayer);
			Make("Rock", 4, -0.6f, GroundLayer, "bg").AddComponent<BoxCollider2D>().size = new Vector2(0.2f, 0.4f);
		});
		// With the hero at x -3, away from the boat, the boat stays put for 30 frames, the rower
		// does not animate and no fish appear.
		Engine.Step(30);
		Assert.Equal(0, boat.transform.position.x, 3);
		Assert.False(rower.GetComponent<Animator>().enabled);
		Assert.Equal(0, Count("BoatFish(Clone)"));

		// Once the hero stands on the boat, it sets boat1, moves to about x 1, parents the hero so
		// he rides along, and starts the rower.
		hero.transform.position = new Vector3(0, -0.45f, 0);
		Engine.Step(50);
		Assert.True(GameCt.boat1);
		Assert.InRange(boat.transform.position.x, 0.9f, 1.1f);
		Assert.Same(boat.transform, hero.transform.parent);
		Assert.Equal(boat.transform.position.x, hero.transform.position.x, 3);
		Assert.True(rower.GetComponent<Animator>().enabled);
		// After 150 more frames, numfish fish have been released with the water sound. The boat
		// rests at 2.8 to 3.1, which fits its 2-wide box stopping against the rock's left edge at
		// 3.9, and the rower has stopped.
		Engine.Step(150);
		Assert.Equal(2, Count("BoatFish(Clone)"));
		Assert.True(Played("soundwater"));
		Assert.InRange(boat.transform.position.x, 2.8f, 3.1f);
		Assert.False(rower.GetComponent<Animator>().enabled);

		// Moving the camera far ahead, to x 40, clears boat1 on the next frame.
		view.transform.position = new Vector3(40, 0, -10);
		Engine.Step();
		Assert.False(GameCt.boat1);
	}

	/// <summary>
	/// Builds a barrier and sets its twelve itemdiem fields by reflection to the Item1 to Item12
	/// prefabs. If a field with one of those names were missing, GetField would return null and
	/// SetValue would throw.
	/// </summary>
	static BarrierScript Barrier(float x, int health)
	{
		GameObject go = Make("Barrier", x, -0.4f, EnemyLayer);
		Box(go, 0.6f, 0.6f);
		go.AddComponent<Animator>();
		BarrierScript barrier = go.AddComponent<BarrierScript>();
		barrier.heathenemy = health;
		// One Spark prefab serves for both the bullet and the bomb explosion.
		barrier.expbullet = barrier.expbom = Prefab("Spark");
		barrier.bomno = Prefab("Bomno");
		for (int i = 1; i <= 12; i++) {
			typeof(BarrierScript).GetField("itemdiem" + i).SetValue(barrier, Prefab("Item" + i));
		}
		barrier.layerTrigger = (1 << ShotLayer) | (1 << HeroLayer);
		return barrier;
	}

	/// <summary>
	/// Counts every in-scene object whose name starts with Item, so drops from all barriers are
	/// counted together.
	/// </summary>
	static int Drops() { return Engine.objects.Count(g => g.InScene && g.name.StartsWith("Item")); }

	[Fact]
	public void BarrierTakesHitsDropsOneItemAndGoes()
	{
		Fresh();
		BarrierScript barrier = null, rammed = null;
		Engine.Build(() => {
			Sounds();
			barrier = Barrier(0, 2);
			barrier.loaivc = 1;
			rammed = Barrier(10, 2);
		});
		Engine.Step();
		// The first shot at the barrier's left edge takes its health from 2 to 1, fires the Exp
		// trigger and is consumed. The differently named fire1 shot then finishes the barrier: it
		// fires die, drops one item and one Bomno, and disables the collider.
		Shot("Fire", -0.3f, -0.4f);
		Engine.Step();
		Assert.Equal(1, barrier.heathenemy);
		Assert.Contains("Exp", barrier.GetComponent<Animator>().triggers);
		Assert.Equal(0, Count("Shot"));
		Shot("fire1", -0.3f, -0.4f);
		Engine.Step(10);
		Assert.Contains("die", barrier.GetComponent<Animator>().triggers);
		Assert.Equal(1, Drops());
		Assert.Equal(1, Count("Bomno(Clone)"));
		Assert.False(barrier.GetComponent<BoxCollider2D>().enabled);
		// Shots that arrive after death are left alive, and the barrier itself is removed within
		// 70 more frames.
		GameObject late = Shot("Fire", -0.3f, -0.6f);
		GameObject atOrigin = Shot("Fire", 0, 0);
		Engine.Step();
		Assert.True(Alive(late) && Alive(atOrigin));
		Engine.Step(70);
		Assert.False(Alive(barrier));

		// A runner touching the second barrier is removed and takes that barrier's health from 2
		// to -3, a loss of 5.
		GameObject player = Make("Runner", 9.7f, -0.4f, HeroLayer, "Player");
		Box(player, 0.2f, 0.2f);
		Engine.Step();
		Assert.False(Alive(player));
		Assert.Equal(-3, rammed.heathenemy);
		// Calling DesTroy directly removes the barrier on the next frame.
		rammed.DesTroy();
		Engine.Step();
		Assert.False(Alive(rammed));
	}

	[Fact]
	public void BarriersDropEachOfTheirTwelveItems()
	{
		// Each of the 80 zero-health barriers drops one item on the first frame, and together the
		// drops include all twelve item types.
		Fresh(3);
		Engine.Build(() => {
			Sounds();
			for (int i = 0; i < 80; i++) {
				Barrier(i * 2, 0);
			}
		});
		Engine.Step();
		string[] dropped = Engine.objects.Where(g => g.InScene && g.name.StartsWith("Item")).Select(g => g.name).Distinct().ToArray();
		Assert.Equal(12, dropped.Length);
		Assert.Equal(80, Drops());
	}

	[Fact]
	public void VillagerBurnsPacesLeavesWhenTouchedAndDropsItems()
	{
		Fresh(5);
		OlderManScript villager = null;
		GameObject crate = null;
		Engine.Build(() => {
			Ground();
			Sounds();
			GameObject go = Make("Villager", 0, -0.7f, EnemyLayer);
			Box(go, 0.4f, 0.6f);
			go.AddComponent<Animator>();
			go.AddComponent<Rigidbody2D>().gravityScale = 0;
			crate = Make("Crate", 0, -0.7f);
			villager = go.AddComponent<OlderManScript>();
			villager.stt = 2;
			villager.thung = crate;
			villager.speed = new Vector2(1, 1);
			villager.itemcoi = Prefab("Coi");
			// All seven drop fields share one Treasure prefab, so any of those drops counts as a
			// Treasure clone.
			villager.itemkimcuong = villager.itemvang = villager.itembac = villager.itemnho = villager.itemtao = villager.itemdan = villager.itemthuoc = Prefab("Treasure");
			// Shots are detected through layerTrigger and the hero through layerTrigger1.
			villager.layerTrigger = 1 << ShotLayer;
			villager.layerTrigger1 = 1 << HeroLayer;
		});
		Engine.Step();
		Animator anim = villager.GetComponent<Animator>();
		Assert.Equal(Animator.StringToHash(D("HQ0JBx0bUBw+Hw0fEw==")), anim.state);
		// The first shot takes health from 2 to 1 and is consumed. The bomb then takes it to -4
		// within two frames and is destroyed by hand afterwards.
		Shot(D("FgAD"), -0.2f, -0.7f);
		Engine.Step();
		Assert.Equal(1, villager.heath);
		Assert.Equal(0, Count("Shot"));
		Shot(D("EA4A"), -0.2f, -0.7f).name = "Bom";
		Engine.Step(2);
		Assert.Equal(-4, villager.heath);
		Object.Destroy(GameObject.Find("Bom"));
		// After 40 frames, the villager has its light on, its gravity raised from 0 to 1 and its
		// crate removed. It has paced away from x 0 but stays within 0.6 of it.
		Engine.Step(40);
		Assert.True(villager.light);
		Assert.True(anim.GetBool(D("Ew0EBQcCWBwG")));
		Assert.Equal(1, villager.GetComponent<Rigidbody2D>().gravityScale);
		Assert.False(Alive(crate));
		Assert.InRange(villager.transform.position.x, -0.6f, 0.6f);
		Assert.NotEqual(0, villager.transform.position.x);

		Bounds b = villager.GetComponent<BoxCollider2D>().bounds;
		// The hero's centre is 0.1 past the villager's right edge and its half-width is 0.15, so
		// the two boxes overlap by 0.05.
		Thing("Hero", b.max.x + 0.1f, b.center.y, 0.3f, 0.2f, HeroLayer, D("Ig0MGwoE"));
		Engine.Step(3);
		// The touch sets thoat, shrinks the collider height to 0.17 and plays the villager sound
		// exactly once.
		Assert.True(villager.thoat);
		Assert.True(anim.GetBool(D("BgkCAxs=")));
		Assert.Equal(0.17f, villager.GetComponent<BoxCollider2D>().size.y, 3);
		Assert.Single(Engine.Played, c => c.name == "soundOlderman");
		float x = villager.transform.position.x;
		villager.Exit();
		Engine.Step(20);
		Assert.NotEqual(x, villager.transform.position.x);

		// Item type 2 drops one Coi and type 0 drops one Treasure. The draw then leaves loaiitem
		// somewhere from 5 to 11.
		villager.loaiitem = 2;
		villager.InsItem();
		villager.loaiitem = 0;
		villager.InsItem();
		Assert.Equal(1, Count("Coi(Clone)"));
		Assert.Equal(1, Count("Treasure(Clone)"));
		Assert.InRange(villager.loaiitem, 5, 11);
		Engine.Step(350);
		Assert.False(Alive(villager));
	}

	[Fact]
	public void ItemsScoreAndTheHudShowsTheCounts()
	{
		Fresh();
		GameScore hud = null;
		ItemScript coin = null;
		Engine.Build(() => {
			Sounds();
			hud = Fill(Make("HUD").AddComponent<GameScore>());
			GameObject go = Make("Coin", 0, 0, ItemLayer);
			Box(go, 0.3f, 0.3f, true);
			coin = go.AddComponent<ItemScript>();
			coin.diem = 100;
			coin.layerTrigger = 1 << HeroLayer;
			Target(3, 0);
		});
		// The coin stays while the hero is 3 away from it. The hero is then moved to x 0.2 to
		// overlap it, which scores 100, updates the score text and plays the item sound.
		Engine.Step(3);
		Assert.True(Alive(coin));
		GameObject.Find(D("Ag0MGwoE")).transform.position = new Vector3(0.2f, 0, 0);
		Engine.Step(3);
		Assert.False(Alive(coin));
		Assert.Equal(100, GameCt.score);
		Assert.EndsWith("100", hud.txtScore.text);
		Assert.True(Played("SoundItem"));

		GameCt.numbulletaka = 42;
		hud.UpdateNumberBulletTextUI();
		Assert.EndsWith("42", hud.txtNumberButtet.text);
		// The bomb, player and timer texts show 15, 3 and 180 straight after Fresh.
		Assert.EndsWith("15", hud.txtNumberBom.text);
		Assert.EndsWith("3", hud.txtNumberPlayer.text);
		Assert.EndsWith("180", hud.txtTimer.text);
		// UpdateHighTextUI adds to high: 30 plus 20 makes 50.
		hud.UpdateHighTextUI(30);
		hud.UpdateHighTextUI(20);
		Assert.EndsWith("50", hud.txtHigh.text);
		// CheckHightScore keeps the larger value, so checking at a score of 100 and then at 60
		// leaves highscore at 100.
		hud.CheckHightScore();
		GameCt.score = 60;
		hud.CheckHightScore();
		Assert.Equal(100, GameCt.highscore);
		Assert.EndsWith("100", hud.highscoreText.text);
		// TotalScore adds the current score on each call, so the score of 60 twice makes 120,
		// which is also saved in PlayerPrefs.
		hud.TotalScore();
		hud.TotalScore();
		Assert.Equal(120, GameCt.totalscore);
		Assert.Equal(120, PlayerPrefs.GetInt(D("ARUfFgACUB4SDg0dEw==")));
		hud.ResetScore();
		hud.ResetHigh();
		Assert.Equal(0, GameCt.score);
		Assert.Equal(0, GameCt.high);
		Assert.EndsWith("0", hud.txtHigh.text);
	}

	/// <summary>
	/// Builds a target at the origin and a main camera at (0, 1) that follows it, runs one frame,
	/// and hands back the target as the hero.
	/// </summary>
	static SmoothFollow Follow(out GameObject hero)
	{
		GameObject target = null;
		SmoothFollow follow = null;
		Engine.Build(() => {
			target = Target(0, 0);
			GameObject cam = Make("Main Camera", 0, 1, 0, "MainCamera");
			cam.AddComponent<Camera>();
			follow = cam.AddComponent<SmoothFollow>();
			follow.player = target.transform;
			follow.rambo = target;
		});
		Engine.Step();
		hero = target;
		return follow;
	}

	/// <summary>Moves the hero evenly to (x, y) over a second, then waits a second.</summary>
	static void Walk(GameObject hero, float x, float y)
	{
		Vector3 from = hero.transform.position;
		// The loop starts at 1, so the first frame already moves the hero and the fiftieth lands
		// exactly on (x, y).
		for (int i = 1; i <= 50; i++) {
			hero.transform.position = Vector3.Lerp(from, new Vector3(x, y, 0), i / 50f);
			Engine.Step();
		}
		Engine.Step(50);
	}

	[Fact]
	public void CameraStartsAheadFollowsForwardOnlyAndStops()
	{
		Fresh();
		GameObject hero;
		SmoothFollow cam = Follow(out hero);
		// The camera starts 2.5 ahead of the hero, and the bounds sit 8 on either side of it: 2.5
		// - 8 = -5.5 and 2.5 + 8 = 10.5.
		Assert.Equal(2.5f, cam.transform.position.x, 3);
		Assert.Equal(-5.5f, GameCt.leftcam, 3);
		Assert.Equal(10.5f, GameCt.rightcam, 3);
		Walk(hero, 6, 0);
		float x = cam.transform.position.x;
		Assert.InRange(x, 5, 7);
		Assert.Equal(x - 8, GameCt.leftcam, 3);
		Walk(hero, 2, 0);
		// Walking back to x 2 leaves the camera where it was, because it follows forward only.
		Assert.Equal(x, cam.transform.position.x, 3);

		// With dung and tangcam set, the camera moves just 0.3 even though the hero jumps to x 12,
		// and tangcam is cleared afterwards.
		GameCt.dung = true;
		GameCt.tangcam = true;
		hero.transform.position = new Vector3(12, 0, 0);
		Engine.Step(50);
		Assert.Equal(x + 0.3f, cam.transform.position.x, 3);
		Assert.False(GameCt.tangcam);

		// winmap with vitriwin 11 sets nextlevel within one frame.
		GameCt.winmap = true;
		GameCt.vitriwin = 11;
		Engine.Step();
		Assert.True(GameCt.nextlevel);
	}

	[Fact]
	public void CameraClimbsWithTheHeroAndDropsNoLowerThanItsStart()
	{
		Fresh();
		GameObject hero;
		SmoothFollow cam = Follow(out hero);
		GameCt.tangxy = true;
		GameCt.kttangxy = true;
		GameCt.vitribatdaulen = -1;
		GameCt.vitriketthuclen = new Vector2(20, 10);
		Walk(hero, 3, 4);
		// While tangxy is set, the camera rises with the hero to a y between 3.5 and 5.1. Once
		// tangxy is cleared and the hero falls far below, the camera settles back at y 1, its
		// start height.
		Assert.InRange(cam.transform.position.y, 3.5f, 5.1f);
		GameCt.tangxy = false;
		hero.transform.position = new Vector3(1, -30, 0);
		Engine.Step(100);
		Assert.Equal(1, cam.transform.position.y, 1);
	}

	[Fact]
	public void OverlayDialogsCleanupAndDecorDoTheirParts()
	{
		Fresh();
		LoadScript load = null;
		GameObject stick = null, button = null, dialog = null, water = null, flash = null, smoke = null, doomed = null, wheel = null, map = null, hero = null, spawner = null;
		ShowObj show = null;
		Engine.Build(() => {
			View();
			stick = Make("Stick");
			stick.SetActive(false);
			button = Make("Button");
			button.SetActive(false);
			load = Make("Load").AddComponent<LoadScript>();
			load.joystick = stick;
			load.bttattack = load.bttbom = load.bttjump = load.bttpause = button;
			GameObject popup = Make("Popup");
			popup.transform.localScale = Vector3.zero;
			show = popup.AddComponent<ShowObj>();
			dialog = Make("Dialog");
			dialog.transform.localScale = Vector3.zero;
			water = Make("Water", 0, 0, 0, D("BQAZBx0="));
			flash = Make("Flash", 0, 0, 0, D("QlA="));
			smoke = Make("Smoke");
			foreach (GameObject go in new[] { water, flash, smoke }) {
				go.AddComponent<DeleteObj>();
			}
			doomed = Make("Doomed");
			doomed.AddComponent<DeleteScript>();
			wheel = Make("Wheel");
			wheel.AddComponent<PinWheelScript>();
			map = Make("Map");
			hero = Make("Rambo", 20, 0);
			SetParent parent = Make("Platform", 2, 0).AddComponent<SetParent>();
			parent.map = map;
			parent.rambo = hero;
			spawner = Make("Spawner", 3, 1);
			SpawCoiScript coi = spawner.AddComponent<SpawCoiScript>();
			coi.coi = Prefab("Coi");
			coi.khoi = Prefab("Khoi");
			coi.posBullet = spawner;
		});
		GameCt.pause = true;
		// ActiveButton turns on the joystick and buttons, clears pause and deactivates the loader.
		load.gameObject.SendMessage("ActiveButton");
		Assert.True(stick.activeSelf && button.activeSelf);
		Assert.False(GameCt.pause);
		Assert.False(load.gameObject.activeSelf);

		show.ShowDialog(dialog);
		doomed.SendMessage("DeleteOb");
		spawner.SendMessage("Pause");
		// The product is 1 only if there is exactly one Coi and exactly one Khoi.
		Assert.Equal(1, Count("Coi(Clone)") * Count("Khoi(Clone)"));
		Assert.Equal(new Vector3(3, 1, 0), GameObject.Find("Coi(Clone)").transform.position);
		Engine.Step();
		Assert.False(Alive(doomed));
		float scale = wheel.transform.localScale.x;
		Engine.Step();
		// The pinwheel flips the sign of its x scale on each frame.
		Assert.Equal(-scale, wheel.transform.localScale.x);
		Assert.Same(map.transform, hero.transform.parent);
		// DeleteObj timing depends on the object: the flash is gone by 8 frames in, the water by
		// 28 and the smoke by 88. Over the same frames, the popup overshoots past scale 1 and then
		// settles at exactly 1, as the dialog does.
		Engine.Step(6);
		Assert.True(show.transform.localScale.x > 1);
		Assert.False(Alive(flash));
		Assert.True(Alive(water));
		Engine.Step(20);
		Assert.False(Alive(water));
		Assert.True(Alive(smoke));
		Engine.Step(60);
		Assert.False(Alive(smoke));
		Assert.Equal(Vector3.one, show.transform.localScale);
		Assert.Equal(Vector3.one, dialog.transform.localScale);
	}
}
