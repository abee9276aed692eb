/*
 * Plays races through the same command interface and checks the clock, lanes, traffic, collisions,
 * scoring and the end-of-race screens. Each test uses Race or an explicit tap sequence to get into
 * a mode, then waits, taps and polls with Until. Saved scores are set by writing the preferences
 * file before racing and checked by reading it back.
 */
using System;
using System.IO;
using Xunit;

public class RaceTests : Play {

	[Theory]
	[InlineData(248, "GameScene", "0:30")]
	[InlineData(528, "GameScene 1", "1:0")]
	public void ModeOpensItsRaceOnItsClock (int mode, string scene, string clock) {
		Race(mode);
		string race = Show();
		// A y of 248 picks the half-minute race and 528 the one-minute race.
		Assert.StartsWith("scene " + scene + " timeScale 1", race);
		Assert.Contains("text Time GUI: " + clock + " ", race);
	}

	[Fact]
	public void TapStartsTheCountdownThenTheRace () {
		string frozen = Do("wait 5.5", "tap 377 24", "tap 240 248", "wait 2", "show");
		// Time stays frozen until the tap-to-start tap.
		Assert.StartsWith("scene GameScene timeScale 0", frozen);
		Assert.Contains("text Time GUI: 0:0 ", frozen);
		Assert.Contains("gui TapToStart:", frozen);
		string counting = Do("tap 100 100", "wait 0.1", "show");
		Assert.Contains("animator CountDown: Count", counting);
		Assert.Contains("audio CountDown: playing", counting);
		Assert.DoesNotContain("gui TapToStart:", counting);
		// By 3.8 s after the tap the countdown sprite is still shown, and the player waits at y 5
		// in the left lane.
		string waiting = Do("wait 3.7", "show");
		Assert.Contains("renderer CountDown:", waiting);
		Assert.Contains("renderer Player: -0.75 5 ", waiting);
		string race = Do("wait 0.3", "show");
		Assert.DoesNotContain("CountDown: Count", race);
		Assert.DoesNotContain("renderer CountDown:", race);
		Assert.Contains("text Time GUI: 0:30 ", race);
		// Number reads the first value after the colon, the x, so -0.75 is the left lane.
		Assert.Equal(-0.75f, Number(race, "renderer Player"));
	}

	[Fact]
	public void PlayerSpeedsUpUnderTheCameraAndATapSwitchesLane () {
		Race(248);
		string early = Do("wait 1", "show");
		string later = Do("tap 100 100", "wait 1.5", "show");
		Assert.True(Number(later, "text Speed") > Number(early, "text Speed"));
		// The camera follows 4 units ahead of the player, to two decimal places; the tap moved the
		// player to the right lane at 0.75.
		Assert.Equal(Number(later, "renderer Player", 1) + 4, Number(later, "camera Main Camera", 1), 2);
		Assert.Equal(0.75f, Number(later, "renderer Player"));
		Assert.Equal(35, Number(later, "renderer Road_1", 1));
		Assert.DoesNotContain("renderer Start:", later);
	}

	[Fact]
	public void CarsComeInTurnAndEachPassedCounts () {
		Race(248);
		Assert.DoesNotContain("renderer Enemy:", Do("wait 2.8", "show"));
		string traffic = Do("wait 0.3", "show");
		// The left-lane car appears about 5 units ahead of the camera.
		Assert.True(Math.Abs(Number(traffic, "renderer Enemy: -0.75", 1) - Number(traffic, "camera Main Camera", 1) - 5) < 1);
		Assert.Contains("renderer Enemy: 0.75 ", traffic);
		Assert.Contains("text Score: 0 ", traffic);
		// Moving into the right lane lets the left-lane car go past, which counts one point.
		string passed = Do("tap 100 100", "wait 3", "show");
		Assert.Contains("text Score: 1 ", passed);
		Assert.DoesNotContain("renderer NewHighScore:", passed);
	}

	[Fact]
	public void CrashingIntoACarKeepsThePlayerBehindItUntilATap () {
		Race(248);
		string crash = Do("wait 5.5", "show");
		// With no taps the player hits the left-lane car and is held 2 units behind it at speed
		// 54.
		Assert.Equal(Number(crash, "renderer Enemy: -0.75", 1) - 2, Number(crash, "renderer Player", 1), 2);
		Assert.Contains("text Speed: 54 ", crash);
		Assert.Contains("particles CollisionSparks: emit", crash);
		Assert.Contains("audio Player: playing", crash);
		// One tap into the other lane ends the crash, so the sparks and the crash sound stop and
		// the speed climbs again.
		string apart = Do("tap 100 100", "wait 0.5", "show");
		Assert.Equal(0.75f, Number(apart, "renderer Player"));
		Assert.True(Number(apart, "text Speed") > 54);
		Assert.DoesNotContain("particles CollisionSparks", apart);
		Assert.DoesNotContain("audio Player", apart);
	}

	[Fact]
	public void TouchingACarFromTheSideSlowsThePlayer () {
		Race(248);
		Do("wait 3.5", "tap 100 100");
		// The player changes lanes at 3.5 s, then is polled until it is within 1.2 units behind
		// the left-lane car, so the next tap swings alongside it.
		Until(screen => Number(screen, "renderer Player", 1) > Number(screen, "renderer Enemy: -0.75", 1) - 1.2f, 5);
		string side = Do("tap 100 100", "wait 0.2", "show");
		Assert.Contains("particles CollisionSparks: emit", side);
		Assert.True(Number(side, "text Speed") <= 72);
		string passed = Until(screen => !screen.Contains("particles"), 3);
		// After the car has gone past, the player is back in the left lane and speeding up.
		Assert.Equal(-0.75f, Number(Do("wait 0.1", "show"), "renderer Player"));
		Assert.True(Number(Do("wait 0.5", "show"), "text Speed") > Number(passed, "text Speed"));
	}

	[Fact]
	public void ClockCountsDownTurnsRedAndTheRaceEndsAtZero () {
		Race(248);
		// At 2 s the clock reads 0:2x and is green.
		Assert.EndsWith("RGBA(0, 1, 0, 1)", Line(Do("wait 2", "show"), "text Time GUI: 0:2"));
		string red = Until(screen => screen.Contains("RGBA(1, 0, 0, 1)"), 30);
		// The clock turns red with five seconds left, blinking and playing a sound.
		Assert.StartsWith("text Time GUI: 0:5 ", Line(red, "text Time GUI"));
		Assert.Contains("animator Time GUI: Blink", red);
		Assert.Contains("audio Time GUI: playing", red);
		string over = Until(screen => screen.Contains("gui SummreyScreen:"), 10);
		Assert.Contains("text Time GUI: 0:0 ", over);
		Assert.Contains("text Speed: 0 ", over);
		Assert.DoesNotContain("audio Main Camera", Do("wait 0.1", "show"));
		// At the summary the cars stay on screen for roughly another 1.7 s, then are gone by 2 s.
		Assert.Contains("renderer Enemy:", Do("wait 1.7", "show"));
		Assert.DoesNotContain("renderer Enemy:", Do("wait 0.3", "show"));
	}

	[Fact]
	public void ClearingTheDistanceAddsTimeThenShowsLevelUpAndTimeBonus () {
		Race(528);
		string before = Show(), clear = before;
		// With a predicate that is always true, Until advances one 0.03 s frame, so 1800 passes
		// cover about 54 s; a tap in each crash frees the player.
		for (int i = 0; i < 1800 && !clear.Contains("Level Up"); i++) {
			if (clear.Contains("particles CollisionSparks: emit"))
				Do("tap 100 100");
			before = clear;
			clear = Until(screen => true, 1);
		}
		// Clearing the distance adds at least 29 s to the clock from one frame to the next.
		Assert.True(Seconds(clear) >= Seconds(before) + 29);
		Assert.Contains("audio LevelClear: playing", clear);
		float camera = Number(clear, "camera Main Camera", 1);
		Assert.True(Math.Abs(Number(clear, "renderer StartLine", 1) - camera) < 5);
		Assert.Equal(camera - 1.1f, Number(clear, "renderer ProgressPlayer", 1), 1);
		Assert.Equal(450, DistLeft.Initial_distanceLeft);
		int bonus = Seconds(clear) - 30;
		// The bonus is shown as minutes and unpadded seconds, so 65 s reads "1:5".
		Assert.Contains("text LevelClear: Time Bonus " + bonus / 60 + ":" + bonus % 60 + " ", Do("wait 2.1", "show"));
		Assert.DoesNotContain("LevelClear", Do("wait 2.1", "show"));
	}

	static int Seconds (string screen) {
		// For "text Time GUI: 1:0" the fourth space-separated field is "1:0", which gives 60.
		string[] clock = Line(screen, "text Time GUI").Split(' ')[3].Split(':');
		return int.Parse(clock[0]) * 60 + int.Parse(clock[1]);
	}

	[Fact]
	public void PauseFreezesTheRaceUntilPlayAndRetryRestartsIt () {
		// The tap at 432 760 pauses the race half a second after the start tap.
		string paused = Do("wait 5.5", "tap 377 24", "tap 240 248", "tap 100 100", "wait 0.5", "tap 432 760", "wait 0.1", "show");
		Assert.StartsWith("scene GameScene timeScale 0", paused);
		Assert.Contains("gui Play_1:", paused);
		Assert.Contains("gui Retry_1:", paused);
		Assert.Contains("gui Home_1:", paused);
		Assert.DoesNotContain("audio CountDown", paused);
		// A paused dump must not change over a second of waiting.
		Assert.Equal(paused, Do("wait 1", "show"));
		string resumed = Do("tap 240 480", "wait 0.1", "show");
		Assert.StartsWith("scene GameScene timeScale 1", resumed);
		Assert.Contains("audio CountDown: playing", resumed);
		Assert.DoesNotContain("gui Play_1:", resumed);
		Assert.Contains("audio Main Camera: playing", Do("wait 4", "show"));
		// Back pauses a running race, and a second back resumes it.
		string back = Do("back", "wait 0.1", "show");
		Assert.StartsWith("scene GameScene timeScale 0", back);
		Assert.DoesNotContain("audio Main Camera", back);
		Assert.Contains("audio Main Camera: playing", Do("back", "wait 0.1", "show"));
		// After "focus" the pause panel with Retry shows.
		Assert.Contains("gui Retry_1:", Do("wait 3", "focus", "show"));
		string retry = Do("tap 240 400", "wait 0.1", "show");
		Assert.StartsWith("scene GameScene timeScale 0", retry);
		Assert.Contains("gui TapToStart:", retry);
		Assert.Contains("text Score: 0 ", retry);
		// Pausing with back and then tapping Home at 240 320 returns to the menu.
		Assert.StartsWith("scene MainMenu", Do("tap 100 100", "wait 1", "back", "tap 240 320", "show"));
	}

	[Fact]
	public void GameOverSavesABestScoreWithTheBadgeAndPlayAgainRestarts () {
		Race(248);
		Do("wait 3.1", "tap 100 100");
		string over = Until(screen => screen.Contains("gui SummreyScreen:"), 40);
		// The score comes from the race dump and must also show as the final score and be saved in
		// both keys.
		string score = Number(over, "text Score").ToString();
		Assert.NotEqual("0", score);
		Assert.Contains("text FinalScore: " + score + " ", over);
		Assert.Contains("gui HighScore_Batch:", over);
		Assert.Contains("PlayerScore_Mode1=" + score, File.ReadAllText(prefs));
		Assert.Contains("Score_Mode1=" + score, File.ReadAllText(prefs));
		// The button at 168 240 plays again and the one at 312 240 goes home.
		string again = Do("tap 168 240", "show");
		Assert.StartsWith("scene GameScene", again);
		Assert.Contains("gui TapToStart:", again);
	}

	[Fact]
	public void GameOverUnderTheBestKeepsItAndHomeShowsTheScores () {
		File.WriteAllLines(prefs, new string[] { "Score_Mode1=50" });
		// Without taps the race scores 0, under the saved best of 50, so no badge shows and the
		// best is kept.
		Race(248);
		string over = Until(screen => screen.Contains("gui SummreyScreen:"), 40);
		Assert.DoesNotContain("gui HighScore_Batch:", over);
		string menu = Do("tap 312 240", "wait 0.1", "show");
		Assert.StartsWith("scene MainMenu", menu);
		Assert.Contains("text HighScores_Mode_1: 50 ", menu);
		Assert.Contains("text PlayerScores_Mode_1: 0 ", menu);
	}

	[Fact]
	public void PassingTheSavedBestShowsTheSplashOnce () {
		// Only the FirstGame flag is saved, and the first passed car brings up the new high score
		// splash, which is gone 2.1 s later.
		File.WriteAllLines(prefs, new string[] { "FirstGame_Mode1=1" });
		Race(248);
		Do("tap 100 100");
		string splash = Until(screen => screen.Contains("text Score: 1 "), 8);
		Assert.Contains("renderer NewHighScore:", splash);
		Assert.Contains("animator NewHighScore: NewHighScore", splash);
		Assert.DoesNotContain("NewHighScore", Do("wait 2.1", "show"));
	}

	[Fact]
	public void MutedRaceDisablesEverySound () {
		// Opens settings, taps the sound switch off and closes the panel before starting a race.
		Do("wait 5.5", "tap 412 272", "wait 1", "tap 412 500", "tap 412 272", "wait 1");
		string race = Do("tap 377 24", "tap 240 248", "tap 100 100", "wait 9", "show");
		// A collision happens within 9 s, yet no audio line of any kind may be shown.
		Assert.Contains("particles CollisionSparks: emit", race);
		Assert.DoesNotContain("audio ", race);
	}
}
