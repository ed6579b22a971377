// The start: plays level 1 to the passed dialog and level 2 to the failed one, with scripted
// touches and aim, printing what happens, the log and what is on the screen.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Main points Debug.output here, so Debug.Log lines gather between Say calls, which print them
	/// and then clear them.
	/// </summary>
	static readonly StringWriter log = new StringWriter();

	static void Say(string what)
	{
		Console.WriteLine($"[{Time.time,6:F2} s] {what}");
		// Lines are grouped by trimmed text across the whole batch, not only in runs, so three
		// "banner hidden" lines print once as "banner hidden (x3)".
		foreach (var line in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l.TrimEnd()))
			Console.WriteLine($"            log: {line.Key}" + (line.Count() > 1 ? $" (x{line.Count()})" : ""));
		log.GetStringBuilder().Clear();
		// These are the names drawn by the last frame, each shown once however often it was drawn.
		Console.WriteLine("            screen: " + string.Join(", ", GUI.screen.Select(e => e.what).Distinct()));
	}

	static string Shown(Mission m) =>
		string.Join(", ", new[] { m.properties.GunTT, m.properties.GunMachine, m.properties.RL }.Where(g => g.activeSelf).Select(g => g.name));

	static void Main()
	{
		Debug.output = log;
		Mission m = Mission.Load();
		// Load runs no frame. This one sends Start and draws the screen, so clockFG can be read.
		Mission.Frames(1);
		Say($"Level 1 starts: {m.fire.playerGunBurst} rounds, health {PlayerProperties.playerHealth:F0}, "
			+ $"health bar {GUI.screen.First(e => e.what == "clockFG").rect.width:F0} px, weapon shown: {Shown(m)}");

		Mission.Aim(m.things["Metal"]);
		Mission.Shoot();
		Say($"Shot at the Metal target: {m.fire.playerGunBurst} rounds left, metal effects: {Mission.Count("metal(Clone)")}");

		GameObject sniper = m.things["SniperEnemy"];
		Mission.Kill(sniper);
		Say($"SniperEnemy shot twice: collider on {sniper.GetComponent<Collider>().enabled}, death clip playing "
			+ $"{sniper.GetComponent<Animation>().IsPlaying("MRG_Daying_on_belt")}, kills {gameGUI.currentscore}");

		Mission.Aim(m.things["wall1"]);
		Mission.Seconds(1);
		Say($"A second later the rifleman 20 units away has fired on the player: health {PlayerProperties.playerHealth:F0}, "
			+ $"health bar {GUI.screen.First(e => e.what == "clockFG").rect.width:F0} px");

		Mission.Tap("pause");
		// Seconds counts frames, so these 50 frames run even while the time scale is 0.
		Mission.Seconds(1);
		Say($"Pause button: time scale {Time.timeScale}");
		Mission.Tap("resume-btn-off");
		Mission.Frames(1);
		Say($"Resume: time scale {Time.timeScale}, sniper still there: {(bool)sniper}");

		foreach (string name in new[] { "StaticEnemyRifle", "PatrolEnemy", "StaticEnemyGun", "SniperLyingEnemy" })
			Mission.Kill(m.things[name]);
		Say($"Four more enemies shot: kills {gameGUI.currentscore} of {m.gui.targetscore}, health {PlayerProperties.playerHealth:F0}");

		Mission.Tap("texDifGun");
		Say($"Weapon switch: {Shown(m)} shown");
		Mission.Aim(m.tank);
		Mission.Shoot();
		Mission.Seconds(1);
		Say($"Rocket at the tank: tank count {gameGUI.currentTankscore}, its Animator's Destroy {m.tank.GetComponent<Animator>().GetBool("Destroy")}");

		Mission.Seconds(4);
		Say($"Mission passed: LockedLevel2 = {PlayerPrefs.GetInt("LockedLevel2")}");
		Mission.Seconds(3);
		Say($"3 s later its buttons; the tank was removed 5 s after the rocket: {!m.tank}");
		Mission.Tap("next-btn-off");
		// The tap's frame loaded level2 at its end and built a new Mission, so m must be read
		// again from current.
		m = Mission.current;
		Mission.Frames(1);
		Say($"Next: {Application.loadedLevelName} loaded, weapon shown: {Shown(m)}");

		Mission.Tap("texDifGun");
		Mission.Tap("texDifGun");
		Mission.Aim(m.things["wood"]);
		for (int i = 0; i < 8; i++)
			Mission.Shoot();
		Say($"Switched twice to the {Shown(m)} and fired 8 rounds: TTReload playing "
			+ $"{m.properties.GunTT.GetComponent<Animation>().IsPlaying("TTReload")}, rounds {m.fire.DplayerGunBurst}, wood effects {Mission.Count("wood(Clone)")}");

		m.fire.GameEndWrongly();
		Mission.Frames(2);
		Say("The game ends wrongly: the failed dialog");
		Mission.Seconds(3);
		Say("3 s later its buttons");
		Mission.Tap("main-menu-btn-off");
		// No frame follows here: the tap's own frame loaded "menu" at its end, which leaves
		// Mission.current null.
		Say($"Main menu: {Application.loadedLevelName} loaded");
	}
}
