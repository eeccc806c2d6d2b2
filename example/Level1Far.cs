/*
 * Continues the level-1 build that Game calls into. Puzzles lays out the switch and torch rooms,
 * and Arenas the fights; each makes zones, torches and door pairs and stores them in the scripts'
 * public fields. BossAt, Dark and Lamp are small builders for hidden bosses, hidden wave enemies
 * and hidden overhead lights. Arenas reads the Warrior and Mage prefabs that Assets.Register puts
 * in Resources, so that must run before this level loads. Credits builds the separate credits
 * scene.
 */
using UnityEngine;
using static Assets;

/// <summary>
/// Level 1 further north: doors and switches (z 130 to 179), torch puzzles (182 to 207), a cracked wall (216),
/// the first arena (234 to 253), the small arena (270), the boss behind the doors (300 to 312), the last arena
/// (330) and the way to the credits (360).
/// </summary>
public static partial class Levels {

	static void Puzzles () {
		// The first torch gets the doors at 133, three units past the torches.
		Pair(Torch("Torch1", -3, 130, false), Torch("Torch2", 3, 130, false), Doors("TorchDoor", 133));

		Hint(0, 137, 2, true, "Step on the switch to open the doors.", "Stan na przelaczniku, aby otworzyc drzwi.");
		Switch s = Zone("Switch", 0, 140, 2).AddComponent<Switch>();
		GameObject[] doors = Doors("SwitchDoor", 143);
		s.left = doors[0];
		s.right = doors[1];

		SwitchTimer timer = Zone("SwitchTimer", 0, 150, 2).AddComponent<SwitchTimer>();
		// This model child with its hajha object 0.5 up is built the same way for the pattern
		// lever further on.
		Make("hajha", Make("model", timer.gameObject, 0, 0, 0), 0, 0.5f, 0);
		doors = Doors("TimerDoor", 153);
		timer.left = doors[0];
		timer.right = doors[1];

		SwitchTimer2 timer2 = Zone("SwitchTimer2", 0, 160, 2).AddComponent<SwitchTimer2>();
		doors = Doors("Timer2Door", 163);
		timer2.left1 = doors[0];
		timer2.right1 = doors[1];
		// SwitchTimer2 drives two door pairs, the second 3 units past the first.
		doors = Doors("Timer2FarDoor", 166);
		timer2.left2 = doors[0];
		timer2.right2 = doors[1];

		Hint(0, 168, 2, true, "Step on the plate, then light both torches before the time runs out.",
			"Stan na plycie, potem zapal obie pochodnie, zanim minie czas.");
		SwitchTimerTorches plate = Zone("SwitchTimerTorches", 0, 171, 2).AddComponent<SwitchTimerTorches>();
		plate.TIME = 400;
		plate.T1 = Torch("PlateTorch1", -3, 176, false);
		plate.T2 = Torch("PlateTorch2", 3, 176, false);
		doors = Doors("PlateDoor", 179);
		plate.left = doors[0];
		plate.right = doors[1];

		Hint(0, 183, 2, true, "Light the four torches in the right order, from left to right.",
			"Zapal cztery pochodnie we wlasciwej kolejnosci, od lewej do prawej.");
		// The FourTorches object is a bare point at 186 with no collider; its script is given only
		// torches and doors.
		FourTorches order = Make("FourTorches", null, 0, 1, 186).AddComponent<FourTorches>();
		// torch1 to torch4 run from x -6 to x 6. Facing north, +x is on the right, so this matches
		// the left-to-right order the hint asks for.
		order.torch1 = Torch("OrderTorch1", -6, 190, false);
		order.torch2 = Torch("OrderTorch2", -2, 190, false);
		order.torch3 = Torch("OrderTorch3", 2, 190, false);
		order.torch4 = Torch("OrderTorch4", 6, 190, false);
		doors = Doors("OrderDoor", 193);
		order.left = doors[0];
		order.right = doors[1];

		Hint(0, 197, 2, true, "Light the torches to match the pattern. The lever on the right puts them all out.",
			"Zapal pochodnie wedlug wzoru. Dzwignia po prawej gasi je wszystkie.");
		// This plate sits 9 east of the road, which makes it the lever on the right that the hint
		// names.
		FourTorchesTrueFalse pattern = Zone("FourTorchesTrueFalse", 9, 200, 2).AddComponent<FourTorchesTrueFalse>();
		Make("hajha", Make("model", pattern.gameObject, 0, 0, 0), 0, 0.5f, 0);
		pattern.torch1 = Torch("PatternTorch1", -6, 204, false);
		pattern.torch2 = Torch("PatternTorch2", -2, 204, false);
		pattern.torch3 = Torch("PatternTorch3", 2, 204, false);
		pattern.torch4 = Torch("PatternTorch4", 6, 204, false);
		// Only the first and third pattern flags are set, for the torches at x -6 and x 2; the
		// other two keep their defaults.
		pattern.torch1S = true;
		pattern.torch3S = true;
		doors = Doors("PatternDoor", 207);
		pattern.left = doors[0];
		pattern.right = doors[1];

		Hint(0, 212, 2, true, "Charge with the earth (hold the mouse wheel or Q) to break the cracked wall.",
			"Szarzuj z moca ziemi (przytrzymaj kolko myszy lub Q), aby skruszyc pekniety mur.");
		// Unlike the two earlier cracked walls, this one is left active.
		Wall("CrackedWall3", 216);
	}

	/// <summary>
	/// Every boss is a skeleton whose model child is named model. It gets the bar and frame
	/// textures and starts hidden; callers keep either the Boss or its game object.
	/// </summary>
	static Boss BossAt (float x, float z) {
		GameObject g = Skeleton("Boss", "model", x, 1, z);
		Boss b = g.AddComponent<Boss>();
		b.HPbar = Blank<Texture2D>("BossBar");
		b.HPedge = Blank<Texture2D>("BossFrame");
		g.SetActive(false);
		return b;
	}

	/// <summary>
	/// Renames an enemy and hides it; enemies of one wave share a name.
	/// </summary>
	static GameObject Dark (string name, GameObject g) {
		g.name = name;
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Builds a hidden light 8 above the road at that z.
	/// </summary>
	static GameObject Lamp (string name, float z) {
		GameObject g = Make(name, null, 0, 8, z);
		g.AddComponent<Light>();
		g.SetActive(false);
		return g;
	}

	static void Arenas () {
		// These are templates, not scene objects: registering a game object takes it out of the
		// scene. Load gives null for a name that was never registered.
		GameObject warrior = Resources.Load("Warrior") as GameObject;
		GameObject mage = Resources.Load("Mage") as GameObject;

		Arena1Entrance entrance = Zone("Arena1Entrance", 0, 236, 2).AddComponent<Arena1Entrance>();
		// The doors at 234 stand two units before the entrance zone at 236, so the hero passes
		// them first.
		GameObject[] doors = Doors("ArenaDoor", 234);
		entrance.left = doors[0];
		entrance.right = doors[1];
		Arena1 arena = Zone("Arena1", 0, 245, 2).AddComponent<Arena1>();
		Torch[] torches = new Torch[8];
		// The eight torches sit on a 6-unit circle round (0, 245), 45 degrees apart, turning from
		// north toward east. For example, i 0 gives (0, 251), i 1 about (4.24, 249.24), i 2 gives
		// (6, 245) and i 4 gives (0, 239).
		for (int i = 0; i < 8; i++) {
			torches[i] = Torch("ArenaTorch" + (i + 1), 6 * Mathf.Sin(i * Mathf.PI / 4), 245 + 6 * Mathf.Cos(i * Mathf.PI / 4), false);
		}
		arena.t1 = torches[0];
		arena.t2 = torches[1];
		arena.t3 = torches[2];
		arena.t4 = torches[3];
		arena.t5 = torches[4];
		arena.t6 = torches[5];
		arena.t7 = torches[6];
		arena.t8 = torches[7];
		arena.light = Lamp("ArenaLight", 245);
		arena.enemy_example_warrior = warrior;
		arena.enemy_example_mage = mage;
		doors = Doors("ArenaGate", 253);
		arena.left = doors[0];
		arena.right = doors[1];
		arena.talisman = Make("Talisman", null, 0, 1, 250);
		arena.talisman.SetActive(false);
		// The hidden boss at 249 and the hidden talisman at 250 sit inside the ring, before the
		// gate at 253.
		arena.boss = BossAt(0, 249).gameObject;

		SmallArena small = Zone("SmallArena", 0, 270, 2).AddComponent<SmallArena>();
		// Six hidden enemies in waves of one, two and three stand between z 274 and z 282.
		small.enemy1 = Dark("Wave1", Warrior(-4, 1, 274));
		small.enemy2 = Dark("Wave2", Mage(4, 1, 276));
		small.enemy3 = Dark("Wave2", Warrior(0, 1, 278));
		small.enemy4 = Dark("Wave3", Mage(-4, 1, 280));
		small.enemy5 = Dark("Wave3", Warrior(4, 1, 280));
		small.enemy6 = Dark("Wave3", Mage(0, 1, 282));
		// The exits at 285 are bare markers, built hidden.
		small.t1 = Make("SmallArenaExit1", null, -3, 1.5f, 285);
		small.t2 = Make("SmallArenaExit2", null, 3, 1.5f, 285);
		small.t1.SetActive(false);
		small.t2.SetActive(false);

		MusicOff1 music = Zone("MusicOff1", 0, 300, 2).AddComponent<MusicOff1>();
		doors = Doors("BossDoor", 303);
		music.left = doors[0];
		music.right = doors[1];
		// The first boss stands 7 past the doors at 303. MusicOff1 receives its object only after
		// the boss has been set up.
		Boss boss = BossAt(0, 310);
		boss.music = Blank<AudioClip>("BossMusic");
		// This is the only torch built lit, 4 east of the road.
		boss.t1 = Torch("BossTorch", 4, 306, true);
		// The bridge at 318 and the closing message at 314 are built hidden; the boss holds both.
		boss.toActivate = Make("BossBridge", null, 0, 0, 318);
		boss.toActivate.SetActive(false);
		boss.message = Hint(0, 314, 6, false, "The skeleton lord has fallen. The road north is open.",
			"Wladca szkieletow polegl. Droga na polnoc jest otwarta.");
		music.boss = boss.gameObject;

		LastArena last = Zone("LastArena", 0, 330, 2).AddComponent<LastArena>();
		last.light = Lamp("LastArenaLight", 330);
		// Only this boss is flagged LAST_BOSS.
		last.boss = BossAt(0, 338).gameObject;
		last.boss.GetComponent<Boss>().LAST_BOSS = true;
		last.enemy1 = Dark("LastWarrior1", Warrior(-5, 1, 334));
		last.enemy2 = Dark("LastWarrior2", Warrior(5, 1, 334));
		last.enemy3 = Dark("LastMage1", Mage(-5, 1, 340));
		last.enemy4 = Dark("LastMage2", Mage(5, 1, 340));
		last.enemy5 = Dark("LastWarrior3", Warrior(0, 1, 344));
		last.warr_ex = warrior;
		last.mage_ex = mage;

		Zone("GoToCredits", 0, 360, 2).AddComponent<GoToCredits>();
	}

	/// <summary>
	/// Builds the scene for build index 2: an animated skeleton, one root text, and a camera 2 up
	/// and 6 back. That camera is not tagged MainCamera, so Camera.main finds none there.
	/// </summary>
	public static void Credits () {
		GameObject g = Make("Credits", null, 0, 0, 0);
		Make("skeleton", g, 0, 0, 0).AddComponent<Animation>();
		Credits credits = g.AddComponent<Credits>();
		credits.camera = Make("CreditsCamera", null, 0, 2, -6);
		credits.camera.AddComponent<Camera>();
		credits.text = Write("CreditsText", null, "Thank you for playing!").gameObject;
	}
}
