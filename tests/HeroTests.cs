/*
 * Checks the player and its menus by stepping the scene with named inputs such as "Vertical=1" or
 * "Escape". It covers pausing, which freezes the hero's T counter and position, and the intro fade
 * with the HUD strips. It also covers movement relative to the orbiting camera, lock-on and dodge,
 * power choice by scroll wheel and number keys, death and respawn, healing limits and hints in the
 * chosen language.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : Play {

	[Fact]
	public void EscapePausesEverythingAndThePauseMenuResumesOrLeaves () {
		Enter();
		Run(1, "Escape");
		Assert.True(PauseMenu.pause);
		Assert.NotNull(GameObject.Find("PauseResume"));
		int t = hero.T;
		Vector3 at = hero.transform.position;
		// While paused, 30 steps of forward input must leave the hero's T and position unchanged.
		Run(30, "Vertical=1");
		Assert.Equal(t, hero.T);
		Assert.Equal(at, hero.transform.position);
		Run(1, "W");
		// W then Return resumes here, while S then Return further down leads back to level 0.
		Run(1, "Return");
		Assert.False(PauseMenu.pause);
		Assert.Null(GameObject.Find("PauseResume"));
		Run(1);
		Assert.Equal(t + 1, hero.T);
		Run(1, "Escape");
		Run(1, "S");
		Run(1, "Return");
		Assert.Equal(0, Application.loadedLevel);
		Assert.False(PauseMenu.pause);
	}

	[Fact]
	public void IntroFadesInStandsTheHeroUpShowsTheHintAndTheHud () {
		Run(2, "Vertical=1", "Return");
		Image black = Get<Image>("BLACK_PANEL");
		Animation anim = GameObject.Find("Player").transform.Find("Model").Find("skeleton").GetComponent<Animation>();
		Run(128);
		// Alpha at 0.5 after 128 steps and 0 after 256 fits a fade of 1/256 per step.
		Assert.Equal(0.5f, black.color.a, 1);
		Run(128);
		Assert.Equal(0, black.color.a);
		Assert.True(anim.IsPlaying("die"));
		Assert.Equal(-0.5f, anim["die"].speed);
		Assert.Empty(GUI.labels);
		Run(241);
		Assert.Contains("<color=white><size=40>Move with W A S D or the left stick and turn the camera with the mouse. Space jumps.</size></color>", GUI.labels);
		hero = Get<Player>("Player");
		Assert.Equal(3, GL.strips.Count);
		Assert.Equal(209, HP(hero));
		hero.Damage(9, null, false);
		Run(1);
		// Nine damage from 209 leaves 200 HP; the second strip must be red at index 400 and not at
		// 402.
		Assert.Equal(1, GL.strips[1][400].Value.r);
		Assert.Equal(0, GL.strips[1][402].Value.r);
		Assert.Equal(1, GL.strips[2][2 * Mana(hero) - 2].Value.g);
		Assert.Empty(GUI.textures);
		Take("FirePower");
		Run(1);
		Assert.Equal(new string[] { "symbol_fire" }, GUI.textures);
	}

	[Fact]
	public void HeroWalksAlongTheCameraOrbitsJumpsLocksOnAndDodges () {
		Enter();
		Run(20, "Vertical=1");
		Assert.Equal(1, hero.transform.position.z, 1);
		Run(30, "Mouse_X=1");
		Run(20, "Vertical=1");
		Assert.Equal(1, hero.transform.position.x, 1);
		Run(30, "RightH=-1.5");
		Run(20, "Vertical=1");
		Assert.Equal(2, hero.transform.position.z, 1);
		hero.transform.position = new Vector3(3, 1, 108);
		Run(2, "Mouse1");
		GameObject mage = GameObject.Find("Mage");
		Assert.Same(mage, Field<GameObject>(hero, "target"));
		Assert.True(hero.transform.Find("target").gameObject.activeSelf);
		Run(1, "Mouse1", "Space", "Horizontal=1");
		Run(44, "Mouse1");
		Assert.Equal(3 + 2.79f, hero.transform.position.x, 1);
		Run(1);
		Assert.Null(Field<GameObject>(hero, "target"));
		Run(1, "Space");
		Run(8);
		Assert.True(hero.transform.position.y > 2.5f);
	}

	[Fact]
	public void TheScrollWheelWrapsThroughUnlockedPowersAndStaysZeroWithNone () {
		Enter();
		Run(1, "Mouse_ScrollWheel=-1");
		Assert.Equal(0, hero.activePower);
		Run(1, "Mouse_ScrollWheel=1");
		Assert.Equal(0, hero.activePower);
		Take("FirePower");
		Take("AirPower");
		Take("WaterPower");
		Assert.Equal(3, hero.activePower);
		Run(1, "Mouse_ScrollWheel=-1");
		// Scroll -1 wraps from 3 to 1, and scroll 1 wraps back from 1 to 3.
		Assert.Equal(1, hero.activePower);
		Run(1, "Mouse_ScrollWheel=1");
		Assert.Equal(3, hero.activePower);
		Run(1, "Alpha4");
		Assert.Equal(3, hero.activePower);
		Run(1, "Alpha2");
		Assert.Equal(2, hero.activePower);
	}

	[Fact]
	public void TheHeroDiesFadesOutAndRisesAtTheLastCheckpointWithBaseHealth () {
		Enter();
		Take("HealthRune");
		Put(hero, 0, 125);
		Run(1);
		Put(hero, 0, 60);
		hero.Damage(HP(hero), null);
		Run(128);
		Assert.Equal(0.5f, Get<Image>("BLACK_PANEL").color.a, 1);
		Assert.Equal(0, Mana(hero));
		Run(127);
		// The Run(1) at z 125 made that the respawn point, not z 60 where the hero died.
		Assert.Equal(new Vector3(0, 1, 125), hero.transform.position);
		Assert.Equal(210, HP(hero));
		// HP returns to the base 210, while the maximum raised by the health rune stays at 310.
		Assert.Equal(310, Field<int>(hero, "HPMAX"));
		Assert.Equal(-255, hero.T);
		Run(1);
		Assert.Equal(1, Get<Image>("BLACK_PANEL").color.a, 1);
	}

	[Fact]
	public void HealIsRefusedWhenFullOrDeadAndCappedAtHpMax () {
		Enter();
		Assert.True(hero.HEAL(30));
		// HP ends at 210, so the first heal is capped; after that, a hero at full health and a
		// dead one both refuse it.
		Assert.Equal(210, HP(hero));
		Assert.False(hero.HEAL(30));
		hero.Damage(300, null);
		Assert.False(hero.HEAL(30));
	}

	[Fact]
	public void HintsShowInsideTheirZoneInTheChosenLanguage () {
		// Horizontal=-1 on the menu picks the other language, so the hints below are not in
		// English.
		Run(3, "Horizontal=-1", "Return");
		Enter();
		Run(1);
		Assert.Contains("Poruszaj sie W A S D lub lewa galka, obracaj kamere myszka. Spacja to skok.", Program.Status());
		Put(hero, 0, 25);
		Run(2);
		// At z 25 the hero is outside any hint zone, so no label is drawn.
		Assert.Empty(GUI.labels);
		Put(hero, 0, 8);
		Run(2);
		Assert.Contains("Wejdz w plomien, aby zdobyc moc ognia.", Program.Status());
	}
}
