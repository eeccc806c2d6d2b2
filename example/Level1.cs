/*
 * Builds the scene that Program registers as build index 1. Game lays the ground and calls Hero
 * first, because Powers and the opening hint need the Player it returns. It then places trigger
 * zones, hints, torches and door pairs through the shared helpers in Levels.cs and stores them in
 * the scripts' public fields. Many of these objects are built inactive and handed to the script
 * that holds them. Puzzles and Arenas run last and continue the road north.
 */
using UnityEngine;
using UnityEngine.UI;
using static Assets;

/// <summary>
/// Level 1, the game, along one road running north (+z) from the hero's start, so that areas do not reach into
/// each other: the four powers (z 8 to 62), upgrades and healing (70 to 86), a warrior and a mage (93 to 115), a
/// checkpoint (125), then the puzzles and arenas of Level1Far.cs.
/// </summary>
public static partial class Levels {

	public static void Game () {
		// The box is 1 high and centred 0.5 below zero, so its top is y 0. Its 1000 length about z
		// 400 spans z -100 to 900, past every area placed here, and its 60 width spans x -30 to
		// 30.
		Make("Ground", null, 0, -0.5f, 400).AddComponent<Collider>().size = new Vector3(60, 1, 1000);
		Player player = Hero();
		// This zone is 2 wide and 2 high about (0, 1, 0), the same centre as the hero's box, so it
		// overlaps him where he starts.
		Zone("Ckeckpoint", 0, 0, 2, 2).AddComponent<Ckeckpoint>();
		// The opening hint covers an 8 by 8 square round the start but is built inactive and kept
		// on the player rather than shown at once.
		player.starting_tutorial = Hint(0, 0, 8, false,
			"Move with W A S D or the left stick and turn the camera with the mouse. Space jumps.",
			"Poruszaj sie W A S D lub lewa galka, obracaj kamere myszka. Spacja to skok.");
		PauseMenu();
		Powers(player);

		Zone("HealthRune", 0, 70, 2, 2).AddComponent<HealthRune>();
		Zone("ManaRune", 0, 74, 2, 2).AddComponent<ManaRune>();
		Make("HealthStone", null, 3, 0, 80).AddComponent<HealthStone>();
		Make("ManaStone", null, -3, 0, 86).AddComponent<ManaStone>();

		Hint(0, 93, 4, true,
			"Hold the right mouse button to lock on to an enemy. While locked on, Space dodges.",
			"Przytrzymaj prawy przycisk myszy, aby namierzyc wroga. Z namierzonym wrogiem Spacja robi unik.");
		// Enemies stand at y 1, so the skeleton's 2-high collider reaches down to the ground at y
		// 0.
		Warrior(0, 1, 100);
		Mage(3, 1, 115);
		Zone("Ckeckpoint", 0, 125, 2, 2).AddComponent<Ckeckpoint>();
		Puzzles();
		Arenas();
	}

	static Player Hero () {
		GameObject g = Make("Player", null, 0, 1, 0);
		g.tag = "Player";
		g.AddComponent<Collider>().size = new Vector3(1, 2, 1);
		g.AddComponent<Rigidbody>();
		g.AddComponent<AudioSource>();
		// The model sits 1 below the player's centre, which is his feet on the ground.
		Make("skeleton", Make("Model", g, 0, -1, 0), 0, 0, 0).AddComponent<Animation>();
		foreach (string part in new string[] { "FireLight", "IceShield", "Flames", "target" }) Make(part, g, 0, 0, 0).SetActive(false);
		// The camera sits 3 up and 7 back toward -z, since the road runs +z, and is pitched 20
		// degrees down to look ahead over the hero. The MainCamera tag is what lets Camera.main
		// find it.
		GameObject camera = Make("Camera", g, 0, 3, -7);
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.Euler(20, 0, 0);
		camera.AddComponent<Camera>();
		camera.AddComponent<MyCamera>();
		Player p = g.AddComponent<Player>();
		// The black panel hangs under a separate HUD root, not under the player, and is fully
		// opaque.
		Image black = Make("BLACK_PANEL", Make("HUD", null, 0, 0, 0), 0, 0, 0).AddComponent<Image>();
		black.color = Color.black;
		p.BLACK_PANEL = black;
		return p;
	}

	static void PauseMenu () {
		GameObject g = Make("PauseMenu", null, 0, 0, 0);
		PauseMenu menu = g.AddComponent<PauseMenu>();
		menu.tex = Blank<Texture2D>("pointer");
		menu.choose_tex = Blank<Texture2D>("highlight");
		menu.text1 = Write("PauseTitle", g, "PAUSE").gameObject;
		menu.text2 = Write("PauseResume", g, "Resume").gameObject;
		menu.text3 = Write("PauseQuit", g, "Main menu").gameObject;
		menu.panel = Make("PausePanel", g, 0, 0, 0);
		// The pause panel is black at half alpha, so the scene still shows through it.
		menu.panel.AddComponent<Image>().color = new Color(0, 0, 0, 0.5f);
		// Every menu part starts hidden and is reached only through the PauseMenu fields.
		foreach (GameObject part in new GameObject[] { menu.text1, menu.text2, menu.text3, menu.panel }) part.SetActive(false);
	}

	static void Powers (Player player) {
		// For fire, air and water, an active hint stands a few units before the power zone and
		// inactive hints stand at or past it.
		FirePower fire = Zone("FirePower", 0, 12, 2, 2).AddComponent<FirePower>();
		fire.PP = player;
		// FirePower takes the hints' Tutorial components, whereas the other power scripts take the
		// hint objects themselves.
		fire.messageOff1 = Hint(0, 8, 2, true, "Walk into the flame to take the power of fire.",
			"Wejdz w plomien, aby zdobyc moc ognia.").GetComponent<Tutorial>();
		fire.message1 = Hint(0, 12, 4, false, "Click the left mouse button to cast a fireball. A spell costs 30 mana.",
			"Kliknij lewy przycisk myszy, aby rzucic kule ognia. Czar kosztuje 30 many.").GetComponent<Tutorial>();
		fire.messageOff2 = Hint(0, 19, 2, true, "These doors open when both torches burn.",
			"Te drzwi otworza sie, gdy obie pochodnie beda plonac.").GetComponent<Tutorial>();
		// This warrior stands 4 past the fire zone. It is renamed and hidden, then handed to
		// FirePower.
		fire.enemy1 = Warrior(3, 1, 16);
		fire.enemy1.name = "FireWarrior";
		fire.enemy1.SetActive(false);
		fire.t1 = Torch("FireTorch1", -3, 20, false);
		fire.t2 = Torch("FireTorch2", 3, 20, false);
		// The torches stand at z 20 on either side of the road, with the doors 2 further on.
		// FireTorch1 is passed first, so it gets the doors.
		Pair(fire.t1, fire.t2, Doors("FireDoor", 22));

		AirPower air = Zone("AirPower", 0, 30, 2, 2).AddComponent<AirPower>();
		air.PP = player;
		air.messageOff = Hint(0, 27, 2, true, "Walk into the wind to take the power of air.",
			"Wejdz w wiatr, aby zdobyc moc powietrza.");
		air.message1 = Hint(0, 30, 4, false, "Click to cast an air bolt. Hold the mouse wheel or Q to run with the wind.",
			"Kliknij, aby rzucic podmuch. Przytrzymaj kolko myszy lub Q, aby biec z wiatrem.");
		air.message2 = Hint(0, 34, 2, false, "Turn the mouse wheel or press 1 to 4 to change powers.",
			"Krec kolkiem myszy lub nacisnij 1 do 4, aby zmienic moc.");
		// The air gates have no torches; AirPower alone holds them.
		GameObject[] gates = Doors("AirGate", 36);
		air.gate1 = gates[0];
		air.gate2 = gates[1];

		WaterPower water = Zone("WaterPower", 0, 41, 2, 2).AddComponent<WaterPower>();
		water.PP = player;
		water.mess15 = Hint(0, 38, 2, true, "Walk into the water to take the power of ice.",
			"Wejdz w wode, aby zdobyc moc lodu.");
		water.mess = Hint(0, 41, 4, false, "Click to cast a frostbolt that freezes. Hold the mouse wheel or Q for an ice shield.",
			"Kliknij, aby rzucic mrozny pocisk. Przytrzymaj kolko myszy lub Q, aby wzniesc lodowa tarcze.");
		water.mess15a = Hint(0, 45, 2, false, "A frostbolt puts out a torch, and its doors close.",
			"Mrozny pocisk gasi pochodnie, a jej drzwi sie zamykaja.");
		water.torch1 = Torch("WaterTorch1", -3, 47, false);
		water.torch2 = Torch("WaterTorch2", 3, 47, false);
		Pair(water.torch1, water.torch2, Doors("WaterDoor", 49));

		EarthPower earth = Zone("EarthPower", 0, 55, 2, 2).AddComponent<EarthPower>();
		earth.PP = player;
		earth.message = Hint(0, 55, 4, false, "Hold the mouse wheel or Q to charge with the earth and break cracked walls.",
			"Przytrzymaj kolko myszy lub Q, aby szarzowac z moca ziemi i kruszyc pekniete mury.");
		// The earth gates are bare markers 1.5 up beside the road at 58 and 62. The hidden cracked
		// walls stand at 60, between them, and at 64, past them.
		earth.gate1 = Make("EarthGate1", null, -2, 1.5f, 58);
		earth.gate2 = Make("EarthGate2", null, 2, 1.5f, 58);
		earth.gate3 = Make("EarthGate3", null, -2, 1.5f, 62);
		earth.gate4 = Make("EarthGate4", null, 2, 1.5f, 62);
		earth.wall1 = Wall("CrackedWall1", 60);
		earth.wall2 = Wall("CrackedWall2", 64);
		earth.wall1.SetActive(false);
		earth.wall2.SetActive(false);
	}

	/// <summary>A cracked wall across the road that an earth charge breaks, showing its rubble.</summary>
	static GameObject Wall (string name, float z) {
		// The height 2 passed to Zone only centres the wall at y 1. The size set next makes the
		// box 4 wide, 3 high and 1 deep, so it spans x -2 to 2 and y -0.5 to 2.5.
		GameObject g = Zone(name, 0, z, 1, 2);
		g.GetComponent<Collider>().size = new Vector3(4, 3, 1);
		// The rubble is its own root at the wall's spot and starts hidden, so it is not a child of
		// the wall object.
		GameObject rubble = Make(name + "Rubble", null, 0, 0, z);
		rubble.SetActive(false);
		g.AddComponent<BrokenWall>().onDestroy = rubble;
		return g;
	}
}
