// One test a job of shared/JOBS.md, each playing the example's mission scene with touches, keys
// and aim. The engine stand-in is static, so tests run one at a time.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a new instance, so every test starts with a fresh log writer and a freshly loaded
/// mission. The shared static engine state is still reset only through Mission.Load.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Collects everything sent to Debug.Log during one test. The tests search it for lines such as
	/// "target hited", "banner hidden" and "interstitial shown".
	/// </summary>
	readonly StringWriter log = new StringWriter();
	/// <summary>
	/// This is the mission loaded for this test. Tests that restart the level read Mission.current
	/// instead, because m is asserted to differ from the mission a restart creates.
	/// </summary>
	readonly Mission m;

	public JobTests()
	{
		// The log is redirected before the mission loads, so messages logged while loading are
		// captured too.
		Debug.output = log;
		m = Mission.Load();
	}

	/// <summary>
	/// This checks the last completed frame, GUI.screen, and not the frame being drawn. A tap or
	/// key press therefore needs at least one Mission.Frames call before its result is drawn.
	/// </summary>
	static bool Drawn(string what) => GUI.screen.Any(e => e.what == what);
	/// <summary>
	/// It is true while any of the four impact effect clones exists. Tests use it after earlier
	/// effects have expired, so a true result can only come from the latest shot.
	/// </summary>
	static bool AnyHitEffect() => Host.objects.Any(o => new[] { "dirt(Clone)", "metal(Clone)", "concrete(Clone)", "wood(Clone)" }.Contains(o.name));
	/// <summary>
	/// The cosine between the forward direction and the direction to the target. A value of 1 means
	/// facing exactly, above 0.99 means within about 8 degrees, and below -0.99 means pointing
	/// away.
	/// </summary>
	static float Facing(Transform t, Vector3 target) => Vector3.Dot(t.rotation * Vector3.forward, (target - t.position).normalized);

	// The bullets seen over some seconds of play.
	static int Bullets(float seconds)
	{
		// A set, so a bullet that stays alive over many frames is counted once. A bullet created
		// and destroyed within a single frame is never seen.
		HashSet<GameObject> seen = new HashSet<GameObject>();
		// This runs one frame per frameTime step until the seconds are covered, rounding the last
		// partial step up.
		for (int i = 0; i < seconds / Host.frameTime; i++)
		{
			Mission.Frames(1);
			seen.UnionWith(Host.objects.Where(o => o.name == "bullet(Clone)"));
		}
		return seen.Count;
	}

	[Fact]
	public void GunFiresThirtyRoundsAndTheLastStartsAFourSecondReload()
	{
		// Aiming at the metal target makes the first shot leave exactly one metal effect.
		Mission.Aim(m.things["Metal"]);
		Mission.Frames(1);
		Animation gun = m.properties.GunMachine.GetComponent<Animation>();
		Assert.True(Mission.Shoot());
		Assert.True(gun.IsPlaying("Fire"));
		// One shot takes the magazine from 30 to 29. After 29 more shots the counter is back at 30
		// because the reload has started.
		Assert.Equal(29, m.fire.playerGunBurst);
		Assert.Equal(1, Mission.Count("metal(Clone)"));
		for (int i = 0; i < 29; i++)
			Mission.Shoot();
		Assert.Equal(30, m.fire.playerGunBurst);
		Assert.True(gun.IsPlaying("Reload"));
		float reloadStart = Time.time;
		Assert.True(Mission.Shoot());
		// The shot made during the reload succeeds only once game time has moved on. The range
		// requires that this happen between 3.2 and 4.1 seconds after the 30th shot.
		Assert.InRange(Time.time - reloadStart, 3.2f, 4.1f);
	}

	[Fact]
	public void EachSurfaceGetsItsEffectForItsTimeAndAHealthPickupIsTakenOnce()
	{
		Mission.Frames(1);
		// Each entry is a surface tag, the effect it spawns and how long that effect lives. For
		// example, Concrete must still show its effect at 1.9 seconds and must have lost it by 2.1
		// seconds.
		foreach (var (tag, effect, seconds) in new[] { ("Terrain", "dirt", 0.7f), ("Dirt", "dirt", 1), ("Metal", "metal", 1), ("metalblast", "metal", 1),
			("Tank", "metal", 1), ("Concrete", "concrete", 2), ("wood", "wood", 2), ("Building", "concrete", 0.7f) })
		{
			Mission.Aim(m.things[tag]);
			Mission.Shoot();
			GameObject fx = Host.objects.Single(o => o.name == effect + "(Clone)");
			// The effect appears near the target, between 0.45 and 1.55 units from the target's
			// position.
			Assert.InRange(Vector3.Distance(fx.transform.position, m.things[tag].transform.position), 0.45f, 1.55f);
			Mission.Seconds(seconds - 0.1f);
			Assert.True(fx);
			Mission.Seconds(0.2f);
			Assert.False(fx);
		}
		// Enemy fire during the loop has lowered health. The pickup then sets it to 999.9999 and
		// is disabled, so a second shot at it cannot take it again.
		Assert.True(PlayerProperties.playerHealth < 999);
		Mission.Aim(m.things["Health"]);
		Mission.Shoot();
		Assert.Equal(999.9999f, PlayerProperties.playerHealth);
		Assert.False(m.things["Health"].activeSelf);
		Mission.Aim(m.things["wall1"]);
		Mission.Shoot();
		// Every earlier effect has expired by now, so this proves that wall1 spawns none.
		Assert.False(AnyHitEffect());
	}

	[Fact]
	public void EveryEnemyDiesAfterTwoHitsWithItsOwnDeathClipAndIsRemovedLater()
	{
		Mission.Frames(1);
		int kills = 0;
		foreach (var (name, clip) in new[] { ("StaticEnemyRifle", "dyingOnBack"), ("PatrolEnemy", "dyingOnBack"), ("StaticEnemyGun", "MRG_Daying_on_belt"),
			("SniperLyingEnemy", "MRG_Daying_on_belt"), ("SniperEnemy", "MRG_Daying_on_belt"), ("SniperEnemy2", "MRG_Daying_on_belt") })
		{
			GameObject enemy = m.things[name];
			Mission.Aim(enemy);
			Mission.Shoot();
			// The collider stays on after one hit and goes off after the second. The death clip
			// and the score of one more kill both come with the second hit.
			Assert.True(enemy.GetComponent<Collider>().enabled);
			Mission.Shoot();
			Assert.False(enemy.GetComponent<Collider>().enabled);
			Assert.True(enemy.GetComponent<Animation>().IsPlaying(clip));
			Assert.Equal(++kills, gameGUI.currentscore);
		}
		// SniperEnemy2 is killed last, so it is removed last. At 3.5 seconds the one before it is
		// gone while it remains, and 0.1 seconds later it is gone too.
		Mission.Seconds(3.5f);
		Assert.True(m.things["SniperEnemy2"]);
		Assert.False(m.things["SniperEnemy"]);
		Mission.Seconds(0.1f);
		Assert.False(m.things["SniperEnemy2"]);
	}

	[Fact]
	public void StoredPistolFiresEightRoundsThenReloads()
	{
		// The choice is stored before the first frame so that start picks it up. Stored value 2
		// shows the pistol.
		PlayerPrefs.SetInt("SelectedGun", 2);
		Mission.Aim(m.things["wood"]);
		Mission.Frames(1);
		Assert.True(m.properties.GunTT.activeSelf);
		Animation pistol = m.properties.GunTT.GetComponent<Animation>();
		// Shots one to seven count the pistol magazine down from 7 to 1. The eighth shot starts
		// TTReload and refills the magazine to 8 without a ninth impact.
		for (int i = 1; i < 8; i++)
		{
			Assert.True(Mission.Shoot());
			Assert.True(pistol.IsPlaying("TTFire"));
			Assert.Equal(8 - i, m.fire.DplayerGunBurst);
		}
		Mission.Shoot();
		Assert.True(pistol.IsPlaying("TTReload"));
		Assert.Equal(8, m.fire.DplayerGunBurst);
		Assert.Equal(8, Mission.Count("wood(Clone)"));
		Assert.True(Mission.Shoot());
		Assert.Equal(7, m.fire.DplayerGunBurst);
	}

	[Fact]
	public void SwitchShowsOnlyTheChosenWeaponAndRocketsCountTheTankAndSetBuildingsOnFire()
	{
		Mission.Frames(1);
		PlayerProperties p = m.properties;
		// The visibility flags are in the order pistol, machine gun, rocket launcher.
		bool[] Shown() => new[] { p.GunTT.activeSelf, p.GunMachine.activeSelf, p.RL.activeSelf };
		Mission.Tap("texDifGun");
		Assert.Equal(new[] { false, false, true }, Shown());
		Mission.Aim(m.tank);
		Mission.Shoot();
		Assert.Equal(1, gameGUI.currentTankscore);
		Mission.Aim(m.things["Building"]);
		Mission.Shoot();
		// A rocket at the building sets exactly one fire and one smoke.
		Assert.Equal((1, 1), (Mission.Count("fire(Clone)"), Mission.Count("smoke(Clone)")));
		Mission.Aim(m.things["metalblast"]);
		Mission.Shoot();
		Assert.Equal(1, Mission.Count("metal(Clone)"));
		// The tank is gone before 4.9 seconds, while metalblast lasts until between 4.9 and 5.1
		// seconds.
		Mission.Seconds(4.9f);
		Assert.False(m.tank);
		Assert.True(m.things["metalblast"]);
		Mission.Seconds(0.2f);
		Assert.False(m.things["metalblast"]);

		Mission.Tap("texDifGun");
		Assert.Equal(new[] { true, false, false }, Shown());
		Mission.Tap("texDifGun");
		Assert.Equal(new[] { false, true, false }, Shown());
		// Escape opens the pause dialog on the next frame, and its restart button then reloads the
		// level.
		Input.keysDown.Add(KeyCode.Escape);
		Mission.Frames(1);
		Mission.Tap("restart-btn-off");
		Mission.Frames(1);
		Assert.Equal(1, Mission.current.fire.SelWeapon);

		// A rocket at a wall gives no effect.
		Mission.Tap("texDifGun");
		Mission.Tap("texDifGun");
		Mission.Aim(Mission.current.things["wall1"]);
		Assert.True(Mission.Shoot());
		Assert.False(AnyHitEffect());
	}

	[Fact]
	public void StartSetsThePlayerUpAndBreathingFollowsTheJoystick()
	{
		Mission.Aim(m.things["wall1"]);
		Mission.Frames(1);
		Assert.Equal((30, 0, 0), (m.properties.playerAmmos, m.properties.playerArmorPower, m.properties.playerGernadesHave));
		// Health starts at 1000 and the gunner in range takes 0.8 in the first frame. The
		// comparison is to three decimals.
		Assert.Equal(1000 - 0.8f, PlayerProperties.playerHealth, 3);
		// A stored value of 1 gives weapon 2. The loop below checks that the mapping is crossed
		// both ways: stored 2 gives weapon 1, and stored 1 gives weapon 2.
		Assert.Equal((2, 1), (m.fire.SelWeapon, PlayerPrefs.GetInt("SelectedGun")));

		Animation breath = GameObject.Find("BreathAnim").GetComponent<Animation>();
		// Two touches at (50, 50) drive the breathing clip at speed 4, so it ends in a quarter of
		// its length. Within two frames it has given way to IdleBreath.
		Mission.Touch(50, 50);
		Mission.Touch(50, 50);
		Assert.True(breath.IsPlaying("BreathSimple"));
		Assert.Equal(4, breath["BreathSimple"].speed);
		Mission.Frames(2);
		Assert.True(breath.IsPlaying("IdleBreath"));
		Assert.False(breath.IsPlaying("BreathSimple"));

		foreach (var (stored, weapon) in new[] { (2, 1), (1, 2) })
		{
			Mission.Load();
			PlayerPrefs.SetInt("SelectedGun", stored);
			Mission.Frames(1);
			Assert.Equal(weapon, Mission.current.fire.SelWeapon);
		}
	}

	[Fact]
	public void OnlyLockOnEnemiesTurnTheAimAndDrawTheMarkerOverTheirTargetAim()
	{
		Transform cam = Camera.main.transform;
		foreach (var (name, locks) in new[] { ("StaticEnemyGun", true), ("PatrolEnemy", false), ("Metal", false) })
		{
			GameObject target = m.things[name];
			// The camera looks 0.3 units above the target. Only a lock-on turns it to face the
			// target's position to within about a quarter of a degree.
			cam.LookAt(target.transform.position + new Vector3(0, 0.3f, 0));
			Mission.Frames(1);
			Assert.Equal(locks, Facing(cam, target.transform.position) > 0.99999f);
			Assert.Equal(locks, Drawn("lockon"));
			Assert.Equal(!locks, Drawn("targetPointer"));
		}
		Mission.Aim(m.things["StaticEnemyGun"]);
		Mission.Frames(1);
		Rect marker = GUI.screen.First(e => e.what == "lockon").rect;
		Vector3 point = Camera.main.WorldToScreenPoint(m.things["StaticEnemyGun"].transform.FindChild("targeraim").position);
		// The marker's centre sits on the screen point of the targeraim child. The y axis is
		// flipped because GUI counts from the top, so with a height of 480 a point at y 300 gives
		// 180.
		Assert.Equal(point.x, marker.x + marker.width / 2, 2);
		Assert.Equal(Screen.height - point.y, marker.y + marker.height / 2, 2);
		cam.LookAt(new Vector3(0, 50, 50));
		Mission.Frames(1);
		Assert.Equal((false, true), (Drawn("lockon"), Drawn("targetPointer")));
	}

	[Fact]
	public void GunnerInRangeTurnsFiresBurstsAndHurtsThePlayerUntilItsDeathClipPlays()
	{
		GameObject rifle = m.things["StaticEnemyRifle"];
		Mission.Aim(m.things["wall1"]);
		Mission.Frames(1);
		float health = PlayerProperties.playerHealth;
		Mission.Frames(1);
		// Each frame of gunner fire costs 0.8 health and draws the blood overlay.
		Assert.Equal(health - 0.8f, PlayerProperties.playerHealth, 3);
		Assert.True(Drawn("blood"));
		// Fifteen bullets in four seconds. Counting again afterwards shows that the bursts go on.
		Assert.Equal(15, Bullets(4));
		Assert.True(Facing(rifle.transform, m.player.transform.position) > 0.99f);
		Assert.True(Bullets(3) > 0);

		Mission.Kill(rifle);
		health = PlayerProperties.playerHealth;
		Mission.Seconds(1.1f);
		Assert.Equal(health, PlayerProperties.playerHealth);
		Assert.Equal(0, Bullets(2));
		// After death the body is frozen in position and neither shoots nor hurts the player.
		Assert.Equal(RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ,
			rifle.GetComponent<Rigidbody>().constraints);

		// Aiming at a gunner starts no attack out of its range, nor in range while paused.
		m.player.transform.position = new Vector3(0, 0, -40);
		Mission.Aim(m.things["PatrolEnemy"]);
		Mission.Frames(5);
		Input.keysDown.Add(KeyCode.Escape);
		m.player.transform.position = new Vector3(30, 0, 5);
		Mission.Aim(m.things["PatrolEnemy"]);
		Mission.Frames(5);
		Assert.Equal(health, PlayerProperties.playerHealth);
	}

	[Fact]
	public void TankInRangeTurnsFiresFastBurstsAndHurtsThePlayerUntilARocketHitsIt()
	{
		m.player.transform.position = new Vector3(14, 0, 50);
		Mission.Aim(m.tank);
		Mission.Frames(1);
		// Tank bullets fly faster than 150 units per second and take 2 health per frame.
		Assert.True(Host.objects.First(o => o.name == "bullet(Clone)").GetComponent<Rigidbody>().velocity.magnitude > 150);
		Assert.Equal(15, Bullets(4));
		float health = PlayerProperties.playerHealth;
		Mission.Frames(1);
		Assert.Equal(health - 2, PlayerProperties.playerHealth, 3);
		Assert.True(Facing(m.tank.transform, m.player.transform.position) > 0.99f);

		// One tap selects the rocket launcher. A single rocket sets Destroy, which stops the
		// tank's fire and clears the blood overlay.
		Mission.Tap("texDifGun");
		Mission.Shoot();
		Mission.Frames(10);
		Assert.True(m.tank.GetComponent<Animator>().GetBool("Destroy"));
		health = PlayerProperties.playerHealth;
		Assert.Equal(0, Bullets(3));
		Assert.Equal(health, PlayerProperties.playerHealth);
		Assert.False(Drawn("blood"));
	}

	[Fact]
	public void BulletsExplodeAtTheirContactOrVanishAfterASecond()
	{
		Mission.Aim(m.things["wall1"]);
		Mission.Frames(2);
		GameObject missed = Host.objects.First(o => o.name == "bullet(Clone)");
		Vector3 start = missed.transform.position;
		Mission.Seconds(0.5f);
		// After half a second the bullet points away from where it was spawned. It still exists at
		// 0.95 seconds and is gone by 1.05 seconds.
		Assert.True(Facing(missed.transform, start) < -0.99f);
		Mission.Seconds(0.45f);
		Assert.True(missed);
		Mission.Seconds(0.1f);
		Assert.False(missed);

		m.player.transform.position = new Vector3(14, 0, 50);
		List<GameObject> flying = null;
		// Frames are stepped until a hit is logged, capped at 100. The bullets are collected
		// before each frame, so the last list holds the bullet that hit.
		for (int i = 0; i < 100 && !log.ToString().Contains("target hited"); i++)
		{
			flying = Host.objects.Where(o => o.name == "bullet(Clone)").ToList();
			Mission.Frames(1);
		}
		GameObject explosion = Host.objects.Single(o => o.name == "explosion(Clone)");
		// The explosion lies 0.5 to 0.6 units from the camera, and at least one listed bullet has
		// been destroyed.
		Assert.InRange(Vector3.Distance(explosion.transform.position, Camera.main.transform.position), 0.5f, 0.6f);
		Assert.Contains(flying, b => !b);
	}

	[Fact]
	public void HudShowsHealthAndKillsAndThePauseDialogResumesRestartsOrLeaves()
	{
		Mission.Frames(1);
		// The kill counter text starts with four spaces and reads 0 of 5. The clock's foreground
		// bar narrows as time runs.
		Assert.True(Drawn("    0/5"));
		float bar = GUI.screen.First(e => e.what == "clockFG").rect.width;
		Mission.Seconds(1);
		Assert.True(GUI.screen.First(e => e.what == "clockFG").rect.width < bar);

		double limit = m.gui.timeDuration;
		Mission.Tap("pause");
		float time = Time.time;
		Mission.Frames(10);
		// While paused, ten frames leave game time unchanged. Resuming lets time run again without
		// changing the limit.
		Assert.Equal(time, Time.time);
		Assert.True(Drawn("pause-menu-frame"));
		Mission.Tap("resume-btn-off");
		Mission.Frames(1);
		Assert.True(Time.time > time);
		Assert.Equal(limit, m.gui.timeDuration);

		Mission.Tap("pause");
		Mission.Frames(1);
		Mission.Tap("restart-btn-off");
		Assert.NotSame(m, Mission.current);
		Mission.Frames(1);
		// A restart loads level1 with the time scale back at 1. Going to the main menu stores
		// MenuAd as 0.
		Assert.Equal(("level1", 1f), (Application.loadedLevelName, Time.timeScale));
		Mission.Tap("pause");
		Mission.Frames(1);
		Mission.Tap("main-menu-btn-off");
		Assert.Equal(("menu", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("MenuAd")));
	}

	[Fact]
	public void EscapePausesAndResumeLeavesTheTimeLimit()
	{
		Mission.Seconds(2.5f);
		Input.keysDown.Add(KeyCode.Escape);
		Mission.Frames(2);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Drawn("pause-menu-frame"));
		Mission.Tap("resume-btn-off");
		// Pausing with Escape after 2.5 seconds and then resuming leaves the limit at 160.
		Assert.Equal(160, m.gui.timeDuration);
	}

	[Fact]
	public void BothTargetsMetPassTheMissionUnlockTheNextLevelAndNextLoadsIt()
	{
		Mission.Frames(1);
		// Five enemies are killed directly, and one rocket then counts the tank.
		foreach (string name in new[] { "StaticEnemyRifle", "PatrolEnemy", "StaticEnemyGun", "SniperLyingEnemy", "SniperEnemy" })
			Mission.Kill(m.things[name]);
		Mission.Tap("texDifGun");
		Mission.Aim(m.tank);
		Mission.Shoot();
		// The completed frame appears between 3.9 and 4.1 seconds after the tank is hit, and it
		// stores 2 for LockedLevel2. The buttons follow about three seconds later.
		Mission.Seconds(3.9f);
		Assert.False(Drawn("level-cmplted-frame"));
		Mission.Seconds(0.2f);
		Assert.True(Drawn("level-cmplted-frame"));
		Assert.Equal(2, PlayerPrefs.GetInt("LockedLevel2"));
		Mission.Seconds(2.8f);
		Assert.False(Drawn("next-btn-off"));
		Mission.Seconds(0.2f);
		Assert.True(Drawn("restart-btn-off") && Drawn("main-menu-btn-off"));
		Mission.Tap("next-btn-off");
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Fact]
	public void EnemyFireBelowOneHealthFailsTheMissionWithButtonsThreeSecondsLater()
	{
		Mission.Aim(m.things["StaticEnemyRifle"]);
		// Frames are stepped until the failed frame is drawn, capped at 2000. By then health is
		// below 1, and the buttons appear only after another three seconds.
		for (int i = 0; i < 2000 && !Drawn("failed-frame"); i++)
			Mission.Frames(1);
		Assert.True(PlayerProperties.playerHealth < 1);
		Assert.False(Drawn("restart-btn-off"));
		Mission.Seconds(3.1f);
		Assert.True(Drawn("restart-btn-off") && Drawn("main-menu-btn-off"));
		Mission.Tap("restart-btn-off");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.NotSame(m, Mission.current);
	}

	[Fact]
	public void TimeRunningOutShowsTimeOverWithItsButtonsAtOnce()
	{
		// Time runs out twice: the first pass restarts and the second goes to the menu. Each pass
		// therefore has to use the current mission.
		foreach (string button in new[] { "restart-btn-off", "main-menu-btn-off" })
		{
			Mission.current.gui.timeDuration = 3;
			Mission.Aim(Mission.current.things["wall1"]);
			// With a limit of 3, the failed frame and both of its buttons appear between 0.9 and
			// 1.2 seconds. They stay drawn after Escape is pressed.
			Mission.Seconds(0.9f);
			Assert.False(Drawn("failed-frame"));
			Mission.Seconds(0.3f);
			Assert.True(Drawn("failed-frame") && Drawn("restart-btn-off") && Drawn("main-menu-btn-off"));
			Input.keysDown.Add(KeyCode.Escape);
			Mission.Frames(1);
			Assert.True(Drawn("failed-frame") && Drawn(button));
			Mission.Tap(button);
		}
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void BannerHidesAtTheStartTheInterstitialShowsOnceAtTheEndAndSoundOffMutes()
	{
		// Stored before the first frame, "False" for SoundOn mutes the listener. The ambient
		// sounds then start in order: birds by 1.1 seconds, wind by 9.1 seconds and crows by 20.1
		// seconds.
		PlayerPrefs.SetString("SoundOn", "False");
		Mission.Aim(m.things["wall1"]);
		Mission.Frames(1);
		Assert.Contains("banner hidden", log.ToString());
		Assert.True(MoodyGoogleAdmobScript.interstitialGP.IsLoaded());
		Assert.Equal(0, AudioListener.volume);
		Mission.Seconds(1.1f);
		Assert.Equal((true, false, false), (m.fire.isPlayBirdsAudio, m.fire.isPlayWindCrossingAudio, m.fire.isPlayCrowAudio));
		Mission.Seconds(8);
		Assert.Equal((true, false), (m.fire.isPlayWindCrossingAudio, m.fire.isPlayCrowAudio));
		Mission.Seconds(11);
		Assert.True(m.fire.isPlayCrowAudio);

		Assert.DoesNotContain("interstitial shown", log.ToString());
		// Ending the game logs the interstitial exactly once and leaves it no longer loaded.
		m.fire.GameEndWrongly();
		Mission.Seconds(1);
		Assert.Single(log.ToString().Split('\n'), l => l.Trim() == "interstitial shown");
		Assert.False(MoodyGoogleAdmobScript.interstitialGP.IsLoaded());
	}
}
