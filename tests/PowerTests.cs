/*
 * Casts each spell with Cast, which waits out the cooldown and steps north, from fixed spots where
 * the spell reaches the Mage, a torch or the Warrior. It then checks the damage, status effects
 * and mana use.
 */
using UnityEngine;
using Xunit;

public class PowerTests : Play {

	[Fact]
	public void AFireballCosts30ManaBurnsAnEnemyAndLightsATorchThatAFrostboltPutsOut () {
		Enter();
		TakeAll();
		Enemies mage = Get<Enemies>("Mage");
		Put(hero, 3, 108);
		Assert.Equal(30, Cast(1));
		RunUntil(() => mage.HP < 100);
		// A fireball takes the Mage from 100 to 70 HP and sets 120 frames of burning, which take
		// 20 more HP by the time they end.
		Assert.Equal(70, mage.HP);
		Assert.Equal(120, mage.BURN_TIME);
		Run(1);
		Assert.True(mage.transform.Find("Flames").gameObject.activeSelf);
		Run(119);
		Assert.Equal(50, mage.HP);
		Torch torch = Get<Torch>("FireTorch1");
		Put(hero, -3, 15);
		Cast(1);
		RunUntil(() => torch.isActive);
		Assert.True(torch.particles.activeSelf);
		// The frostbolt costs 30 mana, the same as the fireball.
		Assert.Equal(30, Cast(3));
		RunUntil(() => !torch.isActive);
		Assert.False(torch.particles.activeSelf);
	}

	[Fact]
	public void NoSpellIsCastDuringTheCooldownOrBelow30Mana () {
		Enter();
		Take("FirePower");
		Assert.Equal(30, Cast(1));
		Assert.Contains("Click the left mouse button to cast a fireball.", Program.Status());
		Assert.NotNull(GameObject.Find("Fireball(Clone)"));
		Run(30);
		int before = Mana(hero);
		// Thirty frames after a cast the cooldown is still running, so a click spends no mana.
		Run(1, "Mouse0");
		Assert.True(Mana(hero) >= before);
		Assert.Equal(30, Cast(1));
		// Holding Q with fire selected for 400 frames drains mana below the 30 a spell needs, so
		// the next click makes no fireball.
		Run(400, "Q");
		Assert.True(Mana(hero) < 30);
		Run(1, "Mouse0");
		Assert.Null(GameObject.Find("Fireball(Clone)"));
	}

	[Fact]
	public void FrostFreezesAndHoldsTheHitStunAirAndEarthDealTheirDamage () {
		Enter();
		TakeAll();
		Enemies mage = Get<Enemies>("Mage");
		Put(hero, 3, 108);
		Cast(3);
		RunUntil(() => mage.HP < 100);
		Assert.Equal(50, mage.HP);
		Assert.True(mage.FREEZE > 0);
		// While the Mage is frozen, its hit stun does not count down.
		int stun = mage.hit_time;
		Run(20);
		Assert.Equal(stun, mage.hit_time);
		Assert.True(mage.transform.Find("Ice").Find("IceShards").Find("3").gameObject.activeSelf);
		Cast(2);
		RunUntil(() => mage.HP < 50);
		// Air deals 30 damage and, unlike fire, leaves no burn.
		Assert.Equal(20, mage.HP);
		Assert.Equal(0, mage.BURN_TIME);
		Cast(4);
		RunUntil(() => mage.HP < 20);
		// Earth deals 100 damage, taking the Mage from 20 to -80 HP, and the dead Mage can no
		// longer be targeted.
		Assert.Equal(-80, mage.HP);
		Assert.False(mage.isTargetable);
	}

	[Fact]
	public void HeldPowersLightFireRunWithAirShieldWithIceAndChargeThroughWalls () {
		Enter();
		TakeAll();
		Run(2, "Alpha1", "Q");
		Assert.True(hero.transform.Find("FireLight").gameObject.activeSelf);
		Run(1);
		Assert.False(hero.transform.Find("FireLight").gameObject.activeSelf);
		Put(hero, 0, 70);
		Run(10, "Alpha2", "Q", "Vertical=1");
		// The air run moves the hero 1.5 units in 10 frames, from z 70 to 71.5.
		Assert.Equal(71.5f, hero.transform.position.z, 1);
		Run(2, "Alpha3", "Q");
		Assert.True(hero.transform.Find("IceShield").gameObject.activeSelf);
		Put(hero, 0, 57);
		Run(10, "Alpha4", "Q");
		Assert.Equal(59, hero.transform.position.z, 1);
		Assert.Null(GameObject.Find("CrackedWall1"));
		Assert.True(GameObject.Find("CrackedWall1Rubble").activeSelf);
		Assert.NotNull(GameObject.Find("CrackedWall2"));
	}

	[Fact]
	public void TheIceShieldTakesNoDamageAndFreezesTheAttacker () {
		Enter();
		TakeAll();
		Enemies warrior = Get<Enemies>("Warrior");
		Put(hero, 0, 98.5f);
		int hp = HP(hero);
		for (int i = 0; i < 150 && warrior.FREEZE == 0; i++) Run(1, "Alpha3", "Q");
		Assert.True(warrior.FREEZE > 0);
		Assert.Equal(hp, HP(hero));
	}
}
