/*
 * Checks the door puzzles: torches lit or put out by spells or by Activate, plus switches and a
 * plate the hero steps on. Each opens its doors about one degree per frame, up to 70 for torch
 * doors and 75 for switch doors, as Swing reads them.
 */
using UnityEngine;
using Xunit;

public class PuzzleTests : Play {

	/// <summary>How far the named door has swung, in degrees about its hinge: 0 shut, negative for the left door.</summary>
	static int Swing (string door) {
		float y = GameObject.Find(door).transform.eulerAngles.y;
		// Yaw is folded into -180 to 180 and rounded: 290 gives -70, 70 gives 70, and anything
		// under half a degree gives 0.
		return Mathf.Abs(y) < 0.5f ? 0 : (int)System.Math.Round(y > 180 ? y - 360 : y);
	}

	void CastAt (string torch, int power) {
		Vector3 at = GameObject.Find(torch).transform.position;
		// Four units south of the torch, Cast's northward step leaves the hero facing it.
		Put(hero, at.x, at.z - 4);
		Cast(power);
	}

	[Fact]
	public void TorchPairsAndSwitchesOpenTheirDoors () {
		Enter();
		TakeAll();
		Torch torch1 = Get<Torch>("Torch1");
		CastAt("Torch1", 1);
		RunUntil(() => torch1.isActive, 60);
		Run(10);
		// One lit torch of the pair leaves the doors shut.
		Assert.Equal(0, Swing("TorchDoorLeft"));
		CastAt("Torch2", 1);
		RunUntil(() => Get<Torch>("Torch2").isActive, 60);
		Run(70);
		Assert.Equal(-70, Swing("TorchDoorLeft"));
		Assert.Equal(70, Swing("TorchDoorRight"));
		CastAt("Torch1", 3);
		RunUntil(() => !torch1.isActive, 60);
		Run(70);
		Assert.Equal(0, Swing("TorchDoorLeft"));

		Take("Switch");
		Run(75);
		Assert.Equal(-75, Swing("SwitchDoorLeft"));
		Take("SwitchTimer2");
		Run(75);
		Assert.Equal(-75, Swing("Timer2DoorLeft"));
		Assert.Equal(75, Swing("Timer2FarDoorRight"));
	}

	[Fact]
	public void SwitchTimerHoldsOpenForItsTimeClosesAndFiresAgainOnlyOnceShut () {
		Enter();
		Take("SwitchTimer");
		Run(75);
		Assert.Equal(-75, Swing("TimerDoorLeft"));
		Run(60);
		Assert.Equal(-75, Swing("TimerDoorLeft"));
		Run(30);
		Put(hero, 0, 145);
		Run(1);
		Take("SwitchTimer");
		// The second press came before the door had shut and is ignored. Only the third press,
		// made once the door reads 0, opens it again.
		Run(44);
		Assert.Equal(0, Swing("TimerDoorLeft"));
		Run(10);
		Assert.Equal(0, Swing("TimerDoorLeft"));
		Put(hero, 0, 145);
		Run(1);
		Take("SwitchTimer");
		Run(10);
		Assert.Equal(-10, Swing("TimerDoorLeft"));
	}

	[Fact]
	public void ThePlateOpensOnlyWhileBothTorchesBurnAndPutsThemOutAfterItsTime () {
		Enter();
		Torch t1 = Get<Torch>("PlateTorch1"), t2 = Get<Torch>("PlateTorch2");
		t1.Activate();
		t2.Activate();
		Run(1);
		// Torches lit before the plate is pressed go out within one frame.
		Assert.False(t1.isActive || t2.isActive);
		Take("SwitchTimerTorches");
		t1.Activate();
		Run(20);
		Assert.Equal(0, Swing("PlateDoorLeft"));
		t2.Activate();
		Run(70);
		Assert.Equal(-70, Swing("PlateDoorLeft"));
		// Both torches burn for 380 frames after the second is lit and go out on the next frame.
		// The door then closes over 70 frames.
		Run(310);
		Assert.True(t1.isActive && t2.isActive);
		Run(1);
		Assert.False(t1.isActive || t2.isActive);
		Run(70);
		Assert.Equal(0, Swing("PlateDoorLeft"));
	}

	[Fact]
	public void FourTorchesLitInOrderOpenAndThePatternOpensUntilTheLeverPutsAllOut () {
		Enter();
		Take("FirePower");
		for (int i = 1; i <= 4; i++) CastAt("OrderTorch" + i, 1);
		RunUntil(() => Get<Torch>("OrderTorch4").isActive, 60);
		Run(70);
		Assert.Equal(-70, Swing("OrderDoorLeft"));

		CastAt("PatternTorch1", 1);
		CastAt("PatternTorch3", 1);
		RunUntil(() => Get<Torch>("PatternTorch3").isActive, 60);
		Run(70);
		Assert.Equal(-70, Swing("PatternDoorLeft"));
		Take("FourTorchesTrueFalse");
		// The lever puts out the pattern torches within Take's single frame.
		Assert.False(Get<Torch>("PatternTorch1").isActive || Get<Torch>("PatternTorch3").isActive);
		Run(70);
		Assert.Equal(0, Swing("PatternDoorLeft"));
	}

	[Fact]
	public void FourTorchesLitOutOfOrderAllGoOut30FramesLater () {
		Enter();
		Torch[] torches = new Torch[4];
		for (int i = 0; i < 4; i++) torches[i] = Get<Torch>("OrderTorch" + (i + 1));
		torches[1].Activate();
		Run(1);
		torches[0].Activate();
		torches[2].Activate();
		torches[3].Activate();
		// Torch 2 is lit first, out of order. All four stay lit 29 frames after the last three are
		// lit, and all are out on the 30th.
		Run(29);
		Assert.True(torches[3].isActive);
		Run(1);
		foreach (Torch t in torches) Assert.False(t.isActive);
		Assert.Equal(0, Swing("OrderDoorLeft"));
	}
}
