using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh game through the example's own setup, with the static state reset; then a test
/// holds input and runs frames as a player would.
/// </summary>
public class Play {

	public Play () {
		PauseMenu.pause = false;
		Ckeckpoint.POSITION = Vector3.zero;
		Program.Setup();
	}

	protected Player hero;

	/// <summary>Starts the game from the menu and runs the intro until the hero takes input (T 240).</summary>
	protected Player Enter () {
		Run(2, "Vertical=1", "Return");
		Run(495);
		hero = Get<Player>("Player");
		return hero;
	}

	/// <summary>Moves the hero onto a pickup (or any object) and lets one frame run.</summary>
	protected void Take (string name) {
		Vector3 at = GameObject.Find(name).transform.position;
		Put(hero, at.x, at.z);
		Run(1);
	}

	protected void TakeAll () {
		Take("FirePower");
		Take("AirPower");
		Take("WaterPower");
		Take("EarthPower");
	}

	/// <summary>Faces north with one step, selects the power and clicks; returns the mana that the cast took.</summary>
	protected int Cast (int power) {
		RunUntil(() => Field<int>(hero, "ATTACK_COOLDOWN") == 0);
		Run(1, "Vertical=1", "Alpha" + power);
		int before = Mana(hero);
		Run(1, "Mouse0");
		return before - Mana(hero) + (hero.T % 5 == 0 ? 1 : 0);
	}

	protected static void Put (Component c, float x, float z) {
		c.transform.position = new Vector3(x, c.transform.position.y, z);
	}

	protected static int HP (Player p) {
		return Field<int>(p, "HP");
	}

	protected static int Mana (Player p) {
		return Field<int>(p, "MANA");
	}

	protected static void Run (int frames, params string[] inputs) {
		Program.Run(frames, inputs);
	}

	/// <summary>Runs frames until the condition holds, at most max of them; returns the frames run.</summary>
	protected static int RunUntil (System.Func<bool> done, int max = 600, params string[] inputs) {
		int n = 0;
		for (; n < max && !done(); n++) Run(1, inputs);
		Assert.True(done(), "condition not met in " + max + " frames");
		return n;
	}

	protected static T Get<T> (string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static T Field<T> (object script, string name) {
		return Program.Field<T>(script, name);
	}
}
