// The host's part: builds the mission scene in code, as the engine's scene file and prefabs would,
// and plays it frame by frame with touches, keys and the player's aim. The tests drive it too.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Each instance holds one built level. The private constructor runs only through the loadScene
/// hook set in Load, and the static helpers act through Host.Frame on current.
/// </summary>
public class Mission
{
	public static Mission current; // the scene of the running level; null outside a mission
	public GameObject player, tank;
	public PlayerFire fire;
	public PlayerProperties properties;
	public gameGUI gui;
	public Dictionary<string, GameObject> things = new Dictionary<string, GameObject>(); // enemies and surfaces by name

	// Starts the game afresh at a level; its first frame runs at the first Frames or Tap.
	public static Mission Load(string level = "level1")
	{
		Host.Reset();
		Screen.width = 800;
		Screen.height = 480;
		// Host.Load sets Application.loadedLevel to the index in this array, so "level1" is 1 and
		// "menu" is 0.
		Application.levels = new[] { "menu", "level1", "level2", "level3", "level4", "level5", "level6" };
		// The hook also serves later loads the game asks for, such as Next. A name starting with
		// "level" builds a new Mission and makes it current, and "menu" leaves current null.
		Host.loadScene = name => current = name.StartsWith("level") ? new Mission() : null;
		// The hook has run by now, but no frame has, so no Start has been sent yet.
		Host.Load(level);
		return current;
	}

	Mission()
	{
		// Host.Prefab takes these out of Host.objects, so they get no frames or hits and only
		// serve as templates for Instantiate.
		GameObject flame = Prefab("flame"), explosion = Prefab("explosion");
		GameObject bullet = Projectile("bullet", 1, 0.05f, explosion);

		// Each MonoBehaviour added below gets Awake at once, before the later fields are filled
		// in. Start waits for the first frame, when every field set here is in place.
		player = Make("Player", "Player", Vector3.zero, null);
		player.AddComponent<CharacterController>();
		player.AddComponent<AudioSource>();
		properties = player.AddComponent<PlayerProperties>();
		fire = player.AddComponent<PlayerFire>();
		player.AddComponent<FPSInputController>();
		// The MainCamera tag is how Camera.main, and so Aim, finds this child 0.4 units above the
		// player.
		GameObject cam = Make("Camera", "MainCamera", new Vector3(0, 0.4f, 0), player.transform);
		cam.AddComponent<Camera>();
		cam.AddComponent<Collider>();
		looktarget look = cam.AddComponent<looktarget>();
		look.CurrentCamera = cam.GetComponent<Camera>();
		look.TargetLockOnTexture = new Texture2D(32, 32) { name = "lockon" };

		properties.SPlayerRotation = fire;
		properties.GunTT = Make("GunTT", "Untagged", Vector3.zero, cam.transform);
		properties.GunMachine = Make("GunMachine", "Untagged", Vector3.zero, cam.transform);
		properties.RL = Make("RL", "Untagged", Vector3.zero, cam.transform);
		Clips(properties.GunTT, ("TTFire", 0.2f), ("TTReload", 1));
		Clips(properties.GunMachine, ("Fire", 0.1f), ("Reload", 2));
		properties.GunTT.SetActive(false);
		properties.RL.SetActive(false);
		Clips(Make("BreathAnim", "Untagged", Vector3.zero, null), ("BreathSimple", 2), ("IdleBreath", 3));

		GameObject overlay = Make("GUI", "Untagged", Vector3.zero, null);
		overlay.AddComponent<AudioSource>();
		gui = overlay.AddComponent<gameGUI>();
		fire.SPlayerProperties = properties;
		fire.character = player.GetComponent<CharacterController>();
		fire.fpcScript = player.AddComponent<FirstPersonControl>();
		fire.radarScript = overlay.AddComponent<RadarSystem>();
		fire.guiSkin = new GUISkin { customStyles = Enumerable.Range(0, 6).Select(i => new GUIStyle()).ToArray() };
		fire.JoystickBG = Make("JoystickBG", "Untagged", Vector3.zero, null);
		fire.JoystickGameObj = Make("Joystick", "Untagged", Vector3.zero, null);
		// Touches count y from the bottom, so this zone is the bottom-left 240 × 192 px (800 × 0.3
		// by 480 × 0.4).
		fire.JoystickGameObj.AddComponent<Joystick>().touchZone = new Rect(0, 0, Screen.width * 0.3f, Screen.height * 0.4f);
		fire.touchPad = Make("TouchPad", "Untagged", Vector3.zero, null);
		fire.gunFireFlamePos = Make("FirePos", "Untagged", new Vector3(0, 0, 1), cam.transform);
		fire.gunFireFlame = flame;
		// AddRelativeForce divides by mass, so the same force gives this 0.01 rocket 100 times the
		// speed of the mass-1 bullet.
		fire.rlRocket = Projectile("rocket", 0.01f, 0.2f, explosion);
		fire.dirtEffect = Prefab("dirt");
		fire.metalEffect = Prefab("metal");
		fire.concreteEffect = Prefab("concrete");
		fire.woodEffect = Prefab("wood");
		fire.bloodEffect = Prefab("blood");
		fire.tankeffect = Prefab("tankblast");
		fire.prefabBuildingFire = Prefab("fire");
		fire.prefabBuildingSmoke = Prefab("smoke");
		fire.enemyDie1 = fire.enemyDie2 = new AudioClip { name = "die", length = 1 };
		fire.counterRL = 1;

		Texture2D bloodTexture = new Texture2D(8, 8) { name = "blood" };
		// Entries are name, tag, x and z. The two snipers share a tag but need distinct names as
		// keys of things. The rifleman at (0, 0, 20) stands 20 units ahead of the player.
		foreach (var (name, tag, x, z) in new[] { ("StaticEnemyRifle", "StaticEnemyRifle", 0, 20), ("PatrolEnemy", "PatrolEnemy", 40, 5),
			("StaticEnemyGun", "StaticEnemyGun", -40, 5), ("SniperLyingEnemy", "SniperLyingEnemy", 35, 25),
			("SniperEnemy", "SniperEnemy", -35, 25), ("SniperEnemy2", "SniperEnemy", -25, 40) })
		{
			GameObject enemy = things[name] = Make(name, tag, new Vector3(x, 0, z), null);
			enemy.AddComponent<Rigidbody>();
			enemy.AddComponent<Collider>();
			enemy.AddComponent<AudioSource>();
			// Clips keeps the given order, so indexes 0 to 3 feed the four animation fields below.
			AnimationClip[] clips = Clips(enemy, ("pointing", 1), ("fireSitting", 0.5f), ("dyingOnBack", 2), ("MRG_Daying_on_belt", 2));
			StaticEnemyAI1 ai = enemy.AddComponent<StaticEnemyAI1>();
			ai.model = enemy.transform;
			ai.pointingGunAnim = clips[0];
			ai.fireSittingAnim = clips[1];
			ai.dyingonBackAnim = clips[2];
			ai.dyingOnBeltAnim = clips[3];
			ai.bullet = bullet.transform;
			ai.flamePos = ai.bulletPosition = Make("BulletPosition", "Untagged", new Vector3(0.4f, 0, 0.6f), enemy.transform).transform;
			ai.flame = flame;
			ai.bloodTexture = bloodTexture;
			Make("targeraim", "Untagged", new Vector3(0, 1, 0), enemy.transform);
		}

		// LookAt faces the tank toward the origin, which is about 58.5 units away (the square root
		// of 20² + 55²).
		tank = things["Tank"] = Make("Tank", "TankBody", new Vector3(20, 0, 55), null);
		tank.transform.LookAt(Vector3.zero);
		tank.AddComponent<Rigidbody>();
		tank.AddComponent<Collider>().radius = 1.5f;
		tank.AddComponent<AudioSource>();
		tank.AddComponent<Animator>();
		TankEnemies tankAI = tank.AddComponent<TankEnemies>();
		tankAI.model = tank.transform;
		tankAI.bullet = bullet.transform;
		tankAI.flamePos = tankAI.bulletPosition = Make("BulletPosition", "Untagged", new Vector3(0, 0.8f, 1.8f), tank.transform).transform;
		tankAI.flame = flame;
		tankAI.bloodTexture = bloodTexture;

		// Surfaces and a pickup in a row behind the player.
		string[] surfaces = { "Terrain", "Dirt", "Metal", "metalblast", "Concrete", "wood", "Building", "Health", "wall1" };
		// x = i × 2 − 8 runs from −8 (Terrain) to 8 (wall1), 2 units apart at z = −8, which is
		// behind a player facing +z.
		for (int i = 0; i < surfaces.Length; i++)
			(things[surfaces[i]] = Make(surfaces[i], surfaces[i], new Vector3(i * 2 - 8, 0, -8), null)).AddComponent<Collider>();
	}

	static GameObject Make(string name, string tag, Vector3 localPosition, Transform parent)
	{
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.parent = parent;
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Prefab(string name) => Host.Prefab(new GameObject(name));

	/// <summary>
	/// Layer Ignore Raycast keeps Physics.Raycast from hitting bullets and rockets, while their
	/// moving spheres in Physics.Step still collide.
	/// </summary>
	static GameObject Projectile(string name, float mass, float radius, GameObject explosion)
	{
		GameObject go = Prefab(name);
		go.tag = name;
		go.layer = LayerMask.NameToLayer("Ignore Raycast");
		go.AddComponent<Rigidbody>().mass = mass;
		go.AddComponent<Collider>().radius = radius;
		go.AddComponent<Bullet_script>().explosion_Prefab = explosion;
		return go;
	}

	static AnimationClip[] Clips(GameObject go, params (string name, float length)[] clips)
	{
		Animation animation = go.AddComponent<Animation>();
		AnimationClip[] made = clips.Select(c => new AnimationClip { name = c.name, length = c.length }).ToArray();
		foreach (AnimationClip clip in made)
			animation.AddClip(clip, clip.name);
		return made;
	}

	// Input, as the player gives it.

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Host.Frame();
	}

	/// <summary>
	/// This counts frames, not game time: Seconds(1) is 1 / 0.02 = 50 frames, and at a time scale
	/// of 0 those frames leave Time.time unchanged.
	/// </summary>
	public static void Seconds(float seconds) => Frames((int)Math.Round(seconds / Host.frameTime));

	public static void Touch(float x, float y)
	{
		// Host.Frame clears the touches at its end, so each touch is seen by one frame only.
		Input.touches.Add(new Touch { position = new Vector2(x, y) });
		Host.Frame();
	}

	// Touches what the last frame drew under that name.
	public static void Tap(string what)
	{
		// First throws if the last frame drew nothing by that name. GUI y runs down from the top
		// and touch y up from the bottom, so a 40 px rect at y 20 is touched at 480 − 20 − 20 =
		// 440.
		Rect r = GUI.screen.First(e => e.what == what).rect;
		Touch(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
	}

	public static void Aim(GameObject target) => Camera.main.transform.LookAt(target.transform.position);

	static int Rounds() => current.fire.playerGunBurst + current.fire.DplayerGunBurst + current.fire.rlGunBurst;

	// Holds the fire button until the chosen weapon fires, at most 5 s.
	public static bool Shoot()
	{
		int before = Rounds();
		// The 5 s are 250 one-frame taps of 0.02 s each.
		for (int i = 0; i < 250 && Rounds() == before; i++)
			Tap("texFire");
		return Rounds() != before;
	}

	public static void Kill(GameObject enemy)
	{
		Aim(enemy);
		// The loop stops once the enemy's collider is off, as HitStaticEnemy leaves it on a kill.
		for (int i = 0; i < 5 && enemy.GetComponent<Collider>().enabled; i++)
			Shoot();
	}

	/// <summary>
	/// Prefabs are not in Host.objects, so only scene objects count, such as the "metal(Clone)"
	/// copies made by Instantiate.
	/// </summary>
	public static int Count(string name) => Host.objects.Count(o => o.name == name);
}
