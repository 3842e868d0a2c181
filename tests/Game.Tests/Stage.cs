/*
 * Builds test scenes on the stub engine. Fresh must come first in each test: it resets the engine,
 * puts every settable public static field of GameCt back to the value captured when Stage's static
 * fields were initialised, empties SoundEffectHelper.Instance and reseeds Random. Make, Prefab and
 * Box lay down plain objects and colliders, and Ground, Target, Shot, Sounds and Hero build on
 * them with the layers declared here. Count, Played and Alive read results back from Engine's
 * object list, the clips in Engine.Played and Object's conversion to bool.
 */
using System.Linq;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Composes objects for the tests as a scene would, on a fresh engine and fresh GameCt.</summary>
public static class Stage
{
	/// <summary>
	/// Masks use these as bit positions, so 1 &lt;&lt; GroundLayer is 256. Raycast keeps a collider
	/// only when layerMask &amp; (1 &lt;&lt; layer) is nonzero.
	/// </summary>
	public const int GroundLayer = 8, HeroLayer = 9, ItemLayer = 10, EnemyLayer = 11, ShotLayer = 12, GrenadeLayer = 14;

	// GameCt's starting values, read before any test changes them.
	static readonly (FieldInfo, object)[] start = typeof(GameCt).GetFields(BindingFlags.Public | BindingFlags.Static)
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	/// <summary>
	/// The tags and names given to objects below pass through this decode, so they match what the
	/// game code compares against.
	/// </summary>
	public static string D(string literal) { return EncryptManager.getInstance().decode(literal); }

	public static void Fresh(int seed = 1)
	{
		Engine.Reset();
		// Const fields are left out by the IsLiteral filter when start is built, because their
		// values cannot be set.
		foreach ((FieldInfo field, object value) in start) {
			field.SetValue(null, value);
		}
		SoundEffectHelper.Instance = null;
		// The same seed gives the same Random sequence, so a test that depends on chance repeats
		// exactly.
		UnityEngine.Random.InitState(seed);
	}

	public static GameObject Make(string name, float x = 0, float y = 0, int layer = 0, string tag = "Untagged", Transform parent = null)
	{
		GameObject go = new GameObject(name) { layer = layer, tag = tag };
		// The parent is set before localPosition, so x and y are relative to the parent. With a
		// null parent they are world coordinates.
		go.transform.SetParent(parent);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public static GameObject Prefab(string name, string tag = "Untagged", int layer = 0)
	{
		GameObject go = Engine.Prefab(name);
		go.tag = tag;
		go.layer = layer;
		return go;
	}

	public static BoxCollider2D Box(GameObject go, float width, float height, bool trigger = false)
	{
		BoxCollider2D box = go.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>A solid object on the ground layer with the ground's tag.</summary>
	public static GameObject Ground(float x = 40, float y = -1.5f, float width = 100)
	{
		// With the defaults the box is centred at (40, -1.5) and is 100 by 1. It spans x from -10
		// to 90, and its top is at y = -1.
		GameObject ground = Make("Ground", x, y, GroundLayer, D("EAY="));
		Box(ground, width, 1);
		return ground;
	}

	/// <summary>Gives every empty Image, Text, Sprite and AudioClip field a placeholder named after it.</summary>
	public static T Fill<T>(T script) where T : Component
	{
		foreach (FieldInfo f in typeof(T).GetFields()) {
			// Fields already set are kept, and only the public fields of T are examined.
			if (f.GetValue(script) != null) {
				continue;
			}
			if (f.FieldType == typeof(Image) || f.FieldType == typeof(Text)) {
				// Each Image or Text gets its own new GameObject, named after the field.
				f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
			} else if (f.FieldType == typeof(Sprite)) {
				f.SetValue(script, new Sprite { name = f.Name });
			} else if (f.FieldType == typeof(AudioClip)) {
				f.SetValue(script, new AudioClip { name = f.Name });
			}
		}
		return script;
	}

	/// <summary>A plain stand-in of the hero that the enemies look up by name and tag.</summary>
	public static GameObject Target(float x, float y)
	{
		GameObject target = Make(D("Ag0MGwoE"), x, y, HeroLayer, D("Ig0MGwoE"));
		Box(target, 0.3f, 0.7f);
		return target;
	}

	/// <summary>The main camera, seeing 8 units either side of x and 5 above and below 0.</summary>
	public static Camera View(float x = 0) { return Make("Main Camera", x, 0, 0, "MainCamera").AddComponent<Camera>(); }

	/// <summary>A shot with this tag at (x, y), on the layer the enemies watch.</summary>
	public static GameObject Shot(string tag, float x, float y)
	{
		GameObject shot = Make("Shot", x, y, ShotLayer, tag);
		// The box is a trigger, so Physics2D.Step never treats the shot as something that blocks a
		// body.
		Box(shot, 0.2f, 0.1f, true);
		return shot;
	}

	public static SoundEffectHelper Sounds() { return Fill(new GameObject("Sound").AddComponent<SoundEffectHelper>()); }

	public static int Count(string name) { return Engine.objects.Count(go => go.InScene && go.name == name); }

	public static bool Played(string clip) { return Engine.Played.Any(c => c.name == clip); }

	public static bool Alive(Object o) { return o; }

	/// <summary>The hero as the stage composes him, on the ground at x, with the camera following.</summary>
	public class Hero
	{
		public GameObject hero, body, hand, muzzle, water;
		public PlayerScript player;
		public PauseAnimationScript respawn;
		public Animator Body { get { return body.GetComponent<Animator>(); } }

		public Hero(float x = 0)
		{
			Ground();
			Sounds();
			GameObject flash = Prefab("Flash");
			water = Prefab("Water");
			GameObject bullet = Prefab("Bullet", D("FgAD"), ShotLayer);
			Box(bullet, 0.2f, 0.1f, true);
			bullet.AddComponent<MoveBulletPlayerScript>();
			GameObject grenade = Prefab("Grenade", D("EA4A"), GrenadeLayer);
			Box(grenade, 0.2f, 0.2f);
			grenade.AddComponent<Rigidbody2D>();

			// The box is 0.7 high and centred at y = -0.4, so its bottom is at -0.75, which is
			// 0.25 above the top of the default ground.
			hero = Make(D("Ag0MGwoE"), x, -0.4f, HeroLayer, D("Ig0MGwoE"));
			Box(hero, 0.3f, 0.7f);
			// A kinematic body is skipped by Physics2D.Step, so gravity never moves the hero.
			hero.AddComponent<Rigidbody2D>().isKinematic = true;
			hero.AddComponent<CharacterController2D>().platformMask = 1 << GroundLayer;
			hero.AddComponent<Animator>();
			hand = Make("Hand", 0, 0, HeroLayer, "Untagged", hero.transform);
			hand.AddComponent<Animator>();
			body = Make("Body", 0, 0, HeroLayer, "Untagged", hero.transform);
			body.AddComponent<Animator>();
			muzzle = Make("Muzzle", 0.35f, 0.05f, HeroLayer, "Untagged", body.transform);
			player = hero.AddComponent<PlayerScript>();
			player.hand = hand;
			player.body = body;
			player.water = water;
			player.bulletplayer = bullet;
			player.posBullet = muzzle;
			player.layerTrigger = 1 << ItemLayer;
			SpawBulletPlayerScript guns = body.AddComponent<SpawBulletPlayerScript>();
			guns.rambo = hero;
			guns.posBullet = muzzle;
			// The single bullet prefab serves every gun field.
			guns.bulletgun = guns.bulletaka = guns.bulletcoi = guns.bulletdao = bullet;
			guns.bulletfire = Prefab("Fire");
			guns.exp_bulletgun = guns.exp_bulletaka = flash;
			guns.bom = grenade;
			respawn = body.AddComponent<PauseAnimationScript>();
			respawn.rambo = hero;
			respawn.defend = Prefab("Defend");
			respawn.layerTrigger1 = 1 << EnemyLayer;

			GameObject camera = Make("Main Camera", 0, 0.5f, 0, "MainCamera");
			camera.AddComponent<Camera>();
			SmoothFollow follow = camera.AddComponent<SmoothFollow>();
			follow.player = hero.transform;
			follow.rambo = hero;
		}

		public Vector3 Position { get { return hero.transform.position; } }
	}
}
