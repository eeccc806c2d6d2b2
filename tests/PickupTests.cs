/*
 * Checks pickups after Enter: Take moves the hero onto each named object and runs one frame, then
 * the assertions read the power scripts' objects and the hero's fields by name.
 */
using UnityEngine;
using Xunit;

public class PickupTests : Play {

	/// <summary>
	/// Unity reports yaw in the 0 to 360 degree range, so a turn of -70 reads as 290.
	/// </summary>
	static float Yaw (GameObject g) {
		return g.transform.eulerAngles.y;
	}

	[Fact]
	public void EachPowerPickupUnlocksAndSelectsItsPowerAndChangesTheRoad () {
		Enter();
		FirePower fire = Get<FirePower>("FirePower");
		AirPower air = Get<AirPower>("AirPower");
		WaterPower water = Get<WaterPower>("WaterPower");
		EarthPower earth = Get<EarthPower>("EarthPower");
		Take("FirePower");
		// Powers are numbered 1 to 4 in the order fire, air, water, earth.
		Assert.Equal(1, hero.activePower);
		Assert.Null(GameObject.Find("FirePower"));
		Assert.True(fire.message1.gameObject.activeSelf);
		Assert.False(fire.messageOff1.gameObject.activeSelf || fire.messageOff2.gameObject.activeSelf);
		Assert.True(fire.enemy1.activeSelf);
		Assert.False(fire.t1.isActive || fire.t2.isActive);
		Run(70);
		Assert.Equal(290, Yaw(fire.t1.left), 0);
		Assert.Equal(70, Yaw(fire.t1.right), 0);

		Take("AirPower");
		Assert.Equal(2, hero.activePower);
		Assert.True(air.message1.activeSelf && air.message2.activeSelf);
		Assert.False(air.messageOff.activeSelf);
		Assert.Equal(70, Yaw(air.gate1), 0);
		Assert.Equal(290, Yaw(air.gate2), 0);

		Take("WaterPower");
		Assert.Equal(3, hero.activePower);
		Assert.True(water.torch1.isActive && water.torch2.isActive);
		Assert.True(water.mess.activeSelf && water.mess15a.activeSelf);
		Assert.False(water.mess15.activeSelf);
		Run(70);
		Assert.Equal(290, Yaw(water.torch1.left), 0);

		Take("EarthPower");
		Assert.Equal(4, hero.activePower);
		Assert.True(earth.message.activeSelf);
		Assert.False(earth.gate1.activeSelf || earth.gate2.activeSelf || earth.gate3.activeSelf || earth.gate4.activeSelf);
		Assert.True(earth.wall1.activeSelf && earth.wall2.activeSelf);
	}

	[Fact]
	public void RunesRaiseTheMaximaTheHealthStoneMakesHealBallsAndTheManaStoneRefills () {
		Enter();
		Take("HealthRune");
		// The rune lifts the maximum to 310 and also fills HP up to it.
		Assert.Equal(310, Field<int>(hero, "HPMAX"));
		Assert.Equal(310, HP(hero));
		Take("ManaRune");
		Assert.Equal(240, Field<int>(hero, "MANAMAX"));
		Assert.Equal(240, Mana(hero));
		Assert.Null(GameObject.Find("HealthRune"));

		hero.Damage(70, null);
		// Starting from 240 HP on the health stone, HP first passes 240 after 30 frames and then
		// reads 270, a heal of 30 points.
		Put(hero, 3, 80);
		Assert.Equal(30, RunUntil(() => HP(hero) > 240, 40));
		Assert.Equal(270, HP(hero));
		Assert.Null(GameObject.Find("HealBall(Clone)"));
		RunUntil(() => HP(hero) == 310, 100);
		Run(30);
		// No heal ball exists at 270 HP, but one has appeared 30 frames after HP reached 310.
		Assert.NotNull(GameObject.Find("HealBall(Clone)"));

		Take("FirePower");
		Cast(1);
		int mana = Mana(hero);
		// The cast drains mana, so standing on the mana stone can show a gain of at least 10
		// within 10 frames.
		Put(hero, -3, 86);
		Run(10);
		Assert.True(Mana(hero) >= mana + 10);
	}
}
