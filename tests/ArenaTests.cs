/*
 * Steps the scene through Play's helpers to check the arena scripts. The first entrance shuts a
 * door, silences and then switches the music, and sends warriors, then mages. Arenas release waves
 * and bosses only as enemies fall, then open their exits. The last boss and the road both lead to
 * level 2, and Escape on the credits returns to level 0. Slay lets waves advance without combat,
 * and Count relies on the "(Clone)" suffix that Instantiate appends.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ArenaTests : Play {

	/// <summary>Strikes every living enemy but the bosses down with an earth blow's worth of damage.</summary>
	static void Slay () {
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("Enemy")) {
			Enemies e = g.GetComponent<Enemies>();
			// Enemies already at zero HP or below are skipped, so a repeated Slay hits only the
			// living; objects with a Boss component are left for the tests to damage directly.
			if (e.HP > 0 && g.GetComponent<Boss>() == null) e.Damage(500, 4);
		}
	}

	static int Count (string name) {
		// FindGameObjectsWithTag returns only objects active in their hierarchy, so enemies still
		// deactivated before their wave are not counted.
		return GameObject.FindGameObjectsWithTag("Enemy").Count(g => g.name == name);
	}

	[Fact]
	public void TheEntranceShutsTheArenaLightsItsTorchesAndSendsWarriorsThenMages () {
		Enter();
		AudioSource music = hero.GetComponent<AudioSource>();
		Take("Arena1Entrance");
		Run(75);
		Assert.Null(GameObject.Find("Arena1Entrance"));
		Assert.Equal(0, music.volume);
		// The last argument is a rounding precision, so the door's yaw must round to 75 at zero
		// decimal places.
		Assert.Equal(75, GameObject.Find("ArenaDoorRight").transform.eulerAngles.y, 0);
		Arena1 arena = Get<Arena1>("Arena1");
		Take("Arena1");
		Assert.Equal("Arena1", music.clip.name);
		Assert.Equal(1, music.volume);
		Run(1);
		Assert.True(arena.t1.isActive && arena.t8.isActive);
		Assert.Equal(5, arena.light.GetComponent<Light>().intensity);
		Run(499);
		// With the Run(1) above, this is 500 steps after Arena1 is taken.
		Assert.Equal(5, Count("Warrior(Clone)"));
		Assert.True(GameObject.Find("Warrior(Clone)").GetComponent<Enemy1>().fury);
		Run(30);
		Assert.True(GameObject.FindGameObjectsWithTag("Enemy").Where(g => g.name == "Warrior(Clone)").All(g => g.transform.position.y > 0));
		Run(500);
		// 1 + 499 + 30 + 500 = 1030 steps after taking Arena1, two mages must be out and within
		// 5.6 units of the hero.
		Assert.Equal(2, Count("Mage(Clone)"));
		Assert.True((GameObject.Find("Mage(Clone)").transform.position - hero.transform.position).magnitude < 5.6f);
	}

	[Fact]
	public void Arena1BringsItsBossOnlyOnceAllEightMagesAreKilledThenOpensItsGates () {
		Enter();
		Arena1 arena = Get<Arena1>("Arena1");
		Take("Arena1");
		Run(600);
		Slay();
		Run(2530);
		Slay();
		Run(130);
		Assert.False(arena.boss.activeSelf);
		Assert.Equal(1.25f, arena.light.GetComponent<Light>().intensity);
		// Slay runs on every step until the boss shows, and more than 600 steps must pass, so the
		// boss is expected to wait well past the last kill.
		int frames = RunUntil(() => { Slay(); return arena.boss.activeSelf; }, 1000);
		Assert.True(frames > 600);
		Assert.False(arena.t1.isActive);
		Run(2);
		arena.boss.GetComponent<Enemies>().Damage(2000, 4);
		RunUntil(() => arena.talisman.activeSelf, 80);
		Assert.Null(GameObject.Find("Boss"));
		Assert.Equal(70, arena.left.transform.eulerAngles.y, 0);
		Assert.True(arena.t1.isActive);
	}

	[Fact]
	public void SmallArenaWavesEachWaitForTheLastThenTheExitsOpen () {
		Enter();
		SmallArena arena = Get<SmallArena>("SmallArena");
		Take("SmallArena");
		Run(500);
		Assert.False(arena.enemy1.activeSelf);
		Run(1);
		Assert.True(arena.enemy1.activeSelf);
		Run(400);
		Assert.False(arena.enemy2.activeSelf);
		Slay();
		RunUntil(() => arena.enemy2.activeSelf && arena.enemy3.activeSelf, 300);
		Assert.False(arena.enemy4.activeSelf);
		Run(300);
		Assert.False(arena.enemy4.activeSelf);
		Slay();
		RunUntil(() => arena.enemy4.activeSelf, 300);
		Run(1);
		Assert.False(arena.t1.activeSelf);
		Slay();
		RunUntil(() => arena.t1.activeSelf && arena.t2.activeSelf, 200);
		Run(1);
		Assert.Null(GameObject.Find("SmallArena"));
	}

	[Fact]
	public void TheBossChasesStrikesCastsRegeneratesAndOnDeathChangesTorchBridgeMusicAndMessage () {
		Enter();
		MusicOff1 gate = Get<MusicOff1>("MusicOff1");
		Take("MusicOff1");
		Boss boss = gate.boss.GetComponent<Boss>();
		Enemies e = boss.GetComponent<Enemies>();
		Run(2);
		Assert.Equal(1000, e.HP);
		Assert.Equal(new string[] { "BossFrame", "BossBar" }, GUI.textures.ToArray());
		float gap = (boss.transform.position - hero.transform.position).magnitude;
		int hp = HP(hero);
		RunUntil(() => HP(hero) <= hp - 10, 300);
		Assert.True((boss.transform.position - hero.transform.position).magnitude < gap - 5);
		Run(74);
		Assert.Null(GameObject.Find("MusicOff1"));

		// Waiting for T % 60 == 59 puts the next step on a multiple of 60: 1000 HP, minus the 100
		// damage, plus one regenerated point gives 901.
		RunUntil(() => Field<int>(boss, "T") % 60 == 59, 60);
		e.Damage(100, 4);
		Run(1);
		Assert.Equal(901, e.HP);

		// From T % 500 == 390, the 109 steps here and the one after reach 500, the step on which a
		// fireball is expected, with the hero placed 15 units below the boss on z.
		RunUntil(() => Field<int>(boss, "T") % 500 == 390, 500);
		Put(hero, 0, boss.transform.position.z - 15);
		Run(109);
		Vector3 toHero = hero.transform.position - boss.transform.position;
		Run(1);
		Vector3 ball = GameObject.Find("FireballEnemy(Clone)").transform.position - boss.transform.position;
		// The horizontal dot product with the hero offset must exceed 0.9 times that offset's
		// length, which needs the ball to sit on the hero's side of the boss.
		Assert.True(ball.x * toHero.x + ball.z * toHero.z > 0.9f * toHero.magnitude);

		e.Damage(2000, 4);
		Run(1);
		Assert.False(Get<Torch>("BossTorch").isActive);
		Assert.True(boss.toActivate.activeSelf);
		Run(70);
		// A destroyed boss compares equal to null through Object's == operator.
		Assert.True(boss == null);
		Assert.Equal("BossMusic", hero.GetComponent<AudioSource>().clip.name);
		Assert.True(boss.message.activeSelf);
	}

	[Fact]
	public void TheLastArenaBringsItsBossAt500ThenAlternatesSpawnsAndItsBossEndsTheGame () {
		Enter();
		LastArena arena = Get<LastArena>("LastArena");
		Take("LastArena");
		Assert.True(arena.light.activeSelf);
		Run(499);
		Assert.False(arena.boss.activeSelf);
		Run(1);
		Assert.True(arena.boss.activeSelf && arena.enemy1.activeSelf && arena.enemy5.activeSelf);
		Slay();
		Run(100);
		Assert.Equal(1, Count("Warrior(Clone)"));
		Slay();
		Run(600);
		Assert.Equal(1, Count("Mage(Clone)"));
		arena.boss.GetComponent<Enemies>().Damage(2000, 4);
		Run(71);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void TheRoadEndsInTheCreditsAndEscapeGoesBackToTheMenu () {
		Enter();
		Take("GoToCredits");
		Assert.Equal(2, Application.loadedLevel);
		Transform text = GameObject.Find("CreditsText").transform;
		Run(10);
		Assert.Equal(6, text.position.y, 1);
		Assert.Contains("Thank you for playing!", Program.Status());
		Run(1, "Escape");
		Assert.Equal(0, Application.loadedLevel);
	}
}
