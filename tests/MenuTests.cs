/*
 * Drives the menu scenes through text commands and checks the text dump that "show" returns. Each
 * test starts from a fresh boot that the Play base class sets up. Times follow the boot sequence,
 * so most tests first wait 5.5 s to reach the main menu.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void BootShowsTheLogoThenTheSplashThenTheMenu () {
		// The logo holds until at least 2.9 s, the splash covers 3.1 s to 4.9 s, and the menu is
		// up by 5.1 s.
		Assert.StartsWith("scene BralaZa", Do("wait 2.9", "show"));
		Assert.StartsWith("scene SplashScreen", Do("wait 0.2", "show"));
		Assert.StartsWith("scene SplashScreen", Do("wait 1.8", "show"));
		Assert.StartsWith("scene MainMenu", Do("wait 0.2", "show"));
	}

	[Fact]
	public void PlayOpensTheModeScreenAndBackReturns () {
		string first = Do("wait 5.5", "show");
		// A tap away from any button must leave the dump exactly as it was.
		Assert.Equal(first, Do("tap 50 700", "show"));
		string modes = Do("tap 377 24", "wait 0.1", "show");
		foreach (string shown in new string[] { "gui Mode1:", "gui Mode2:", "gui Mode_Title:" })
			Assert.Contains(shown, modes);
		foreach (string gone in new string[] { "gui Title:", "gui Setting:", "gui AboutUs:", "gui Play_Yellow:" })
			Assert.DoesNotContain(gone, modes);
		// Back from the mode screen has to restore the very same dump as before Play was tapped.
		Assert.Equal(first, Do("back", "wait 0.1", "show"));
	}

	[Fact]
	public void BackShowsTheExitPopUpThenQuits () {
		Do("wait 5.5");
		Assert.Contains("renderer ExitPop: 27 0 Exit0", Do("back", "show"));
		// Exit0 and Exit2 are frames of the pop-up's sprite, 1.8 s apart.
		Assert.Contains("renderer ExitPop: 27 0 Exit2", Do("wait 1.8", "show"));
		Assert.DoesNotContain("ExitPop", Do("wait 1.5", "show"));
		Assert.False(Application.quit);
		// The pop-up times out without quitting, and the next back quits.
		Do("back");
		Assert.True(Application.quit);
	}

	[Fact]
	public void SettingsOpensAndClosesThePanel () {
		Do("wait 5.5", "tap 412 272");
		string moving = Line(Do("wait 0.03", "show"), "gui SettingBG");
		// The last field of the panel line differs between two frames 0.03 s apart, so the panel
		// is still sliding.
		Assert.NotEqual(moving.Split(' ')[^1], Line(Do("wait 0.03", "show"), "gui SettingBG").Split(' ')[^1]);
		string open = Do("wait 1", "show");
		Assert.StartsWith("gui SettingBG: 367.2 223.36 91.2 304", Line(open, "gui SettingBG"));
		Assert.Contains("gui HelpButton:", open);
		Assert.Contains("gui Audio_1:", open);
		string closed = Do("tap 412 272", "wait 1", "show");
		// Index 3 is the fourth number after the colon, 304 when open.
		Assert.True(Number(closed, "gui SettingBG", 3) <= 0);
		Assert.DoesNotContain("gui HelpButton:", closed);
		Assert.DoesNotContain("gui Audio_1:", closed);
	}

	[Fact]
	public void HelpAndAboutUsOpenTheirScenesAndBackReturns () {
		Assert.StartsWith("scene Help", Do("wait 5.5", "tap 412 272", "wait 1", "tap 412 376", "show"));
		Assert.StartsWith("scene MainMenu", Do("back", "show"));
		Assert.StartsWith("scene About Us", Do("wait 0.1", "tap 240 60", "show"));
		Assert.StartsWith("scene MainMenu", Do("back", "show"));
	}

	[Fact]
	public void SoundSwitchMutesAndUnmutesTheMenuMusic () {
		Assert.Contains("audio Main Camera: playing", Do("wait 5.5", "tap 412 272", "wait 1", "show"));
		string muted = Do("tap 412 500", "wait 0.1", "show");
		Assert.Contains("gui Audio_2:", muted);
		Assert.DoesNotContain("gui Audio_1:", muted);
		Assert.DoesNotContain("audio Main Camera", muted);
		string unmuted = Do("tap 412 500", "wait 0.1", "show");
		Assert.Contains("gui Audio_1:", unmuted);
		Assert.Contains("audio Main Camera: playing", unmuted);
	}

	[Fact]
	public void MenuShowsTheSavedScores () {
		// The preferences file is written before the first command, so the menu reads these values
		// when it loads. The trailing space in each expected line keeps "12" from matching "120".
		File.WriteAllLines(prefs, new string[] { "Score_Mode1=12", "PlayerScore_Mode1=5", "Score_Mode2=30", "PlayerScore_Mode2=21" });
		string menu = Do("wait 5.5", "show");
		Assert.Contains("text HighScores_Mode_1: 12 ", menu);
		Assert.Contains("text PlayerScores_Mode_1: 5 ", menu);
		Assert.Contains("text HighScores_Mode_2: 30 ", menu);
		Assert.Contains("text PlayerScores_Mode_2: 21 ", menu);
	}
}
