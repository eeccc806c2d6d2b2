/*
 * Drives the start menu with held input: toggling to Polish labels and back, the logo fade by
 * frame 1000, then starting level 1 or quitting.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play {

	static string Text (string name) {
		return Get<Text>(name).text.Trim();
	}

	[Fact]
	public void MenuSwitchesLanguageFadesLogosAndStarts () {
		PlayerPref pref = Get<PlayerPref>("PlayerPref");
		Run(3, "Horizontal=-1", "Return");
		Assert.True(pref.PL);
		Assert.Equal("Rozpocznij Gre", Text("TextSTART"));
		Assert.Equal("Wyjscie", Text("TextEND"));
		Run(3, "Mouse=900,384", "Return");
		Assert.False(pref.PL);
		Assert.Equal("Start Game", Text("TextSTART"));
		Assert.Equal("Exit", Text("TextEND"));
		Run(1000 - Program.frame);
		Assert.Equal(0.33f, Get<RawImage>("Logo2").color.a, 2);
		// Set here so the test can see that starting the game clears the pause flag.
		PauseMenu.pause = true;
		Run(3, "Vertical=1", "Return");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(PauseMenu.pause);
		// The PlayerPref found after the level load is the same instance as the one found before
		// it.
		Assert.True(pref == GameObject.Find("PlayerPref").GetComponent<PlayerPref>());
	}

	[Fact]
	public void MenuExitQuits () {
		Run(3, "Vertical=-1", "Return");
		Assert.True(Application.hasQuit);
		Assert.Equal(0, Application.loadedLevel);
	}
}
