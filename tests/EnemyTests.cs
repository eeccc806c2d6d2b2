/*
 * Moves the hero with Put and steps the scene to check two enemies. The warrior rises from y -3.2
 * to 1 before it can be targeted, strikes for 15, follows the hero and leaves a heal ball where it
 * died. The mage fires a ball one unit toward -z, burns the hero for 20 and 120 BURNED, and backs
 * away as the hero nears.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Play {

	[Fact]
	public void TheWarriorRisesChasesAndStrikesThenDiesAndDropsAHealBall () {
		Enter();
		TakeAll();
		Enemies warrior = Get<Enemies>("Warrior");
		Assert.False(warrior.isTargetable);
		Assert.Equal(-3.2f, warrior.transform.position.y, 2);
		Put(hero, 0, 97.5f);
		RunUntil(() => warrior.transform.position.y > 0.99f, 30);
		Assert.Equal(1, warrior.transform.position.y, 2);
		Assert.True(warrior.isTargetable);
		int hp = HP(hero);
		RunUntil(() => HP(hero) < hp, 80);
		Assert.Equal(hp - 15, HP(hero));
		Put(hero, 0, 96);
		float z = warrior.transform.position.z;
		RunUntil(() => warrior.transform.position.z < z - 0.3f, 60);
		Cast(4);
		RunUntil(() => warrior.HP <= 0, 60);
		Vector3 at = warrior.transform.position;
		RunUntil(() => warrior == null, 130);
		Assert.Equal(at, GameObject.Find("HealBall(Clone)").transform.position);
	}

	[Fact]
	public void TheMageAppearsCastsAFireballInFrontThatBurnsAndBacksAwayUnder5Units () {
		Enter();
		Enemy2 mage = Get<Enemy2>("Mage");
		Put(hero, 3, 108);
		Run(1);
		Assert.False(mage.isInvisible);
		Assert.True(mage.transform.Find("skeletonMage").gameObject.activeSelf);
		Run(1);
		Vector3 ball = GameObject.Find("FireballEnemy(Clone)").transform.position - mage.transform.position;
		Assert.Equal(0, ball.x, 1);
		Assert.Equal(-1, ball.z, 1);
		int hp = 0;
		// hp keeps the HP from the last step before BURNED turns positive, so the 20-point loss
		// spans the hit alone.
		RunUntil(() => { hp = hero.BURNED > 0 ? hp : HP(hero); return hero.BURNED > 0; }, 80);
		Assert.Equal(hp - 20, HP(hero));
		Assert.Equal(120, hero.BURNED);
		Run(1);
		Assert.True(hero.transform.Find("Flames").gameObject.activeSelf);
		Put(hero, 3, 112);
		float z = mage.transform.position.z;
		RunUntil(() => mage.transform.position.z > z + 0.5f, 200);
	}
}
