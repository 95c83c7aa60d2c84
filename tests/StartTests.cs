/*
 * Tests drive the game through GameDriver, which takes button names plus "wait N" and "screen"
 * commands and returns a log of scene, music, sound and sprite lines. The first test matches that
 * log along the path from the logos through loading and the title screen into the mode menu and
 * back. The other two tests feed raw GamePadData into UserInput one frame at a time and check its
 * press, hold and repeat flags.
 */
using Sample;
using Sce.PlayStation.Core.Input;
using Syvatro;
using Xunit;

public class StartTests
{
	[Fact]
	public void LogosLoadingAndTitleLeadIntoTheModeMenu()
	{
		Support.MusicSystem.Instance.StopAll();
		// The first logo stays 40 frames, until Circle skips it.
		Assert.DoesNotContain("scene:", GameDriver.Start("wait 40"));
		Assert.Equal("scene: NoCleanupScene LogoChangeScene\n", GameDriver.Run("Circle"));

		string title = GameDriver.Run("wait 500", "screen");
		// Three pieces from Split means the LogoScene line appears exactly twice.
		Assert.Equal(3, title.Split("scene: NoCleanupScene LogoScene").Length);
		Assert.Matches("scene: NoCleanupScene LoadScene BlackFader\n(.*\n)*music: SoundBGM002.mp3\nscene: NoCleanupScene TitleScene\n", title);
		Assert.Contains("sprite: logo_us.png", title);

		// Circle on the title screen opens the menu, whose cursor sprite 08e.png starts at y 328.
		string menu = GameDriver.Run("Circle", "wait 10", "screen");
		Assert.StartsWith("sound: SoundSE001.wav\nscene: NoCleanupScene MenuScene\n", menu);
		Assert.DoesNotContain("music:", menu);
		foreach (string sprite in new[] { "05a.png 0 436", "08d01.png 271 386", "08d02.png 273 316", "08d05.png 273 176", "08d04.png 273 106", "08e.png 153 328", "ITEXT_SYSTEM_000 0 24" })
			Assert.Contains("sprite: " + sprite + "\n", menu);

		// Up from the first of the five entries wraps to the last (Credits), below Classic.
		string last = GameDriver.Run("Up", "screen");
		Assert.Contains("sound: SoundSE004.wav", last);
		Assert.Contains("sprite: 08e.png 153 48\n", last);
		Assert.Contains("sprite: ITEXT_SYSTEM_004 0 24\n", last);
		// Menu entries sit 70 pixels apart: the cursor goes from 328 to 48 on the wrap, then to
		// 118 on the next Up.
		Assert.Contains("sprite: 08e.png 153 118\n", GameDriver.Run("", "Up", "screen"));

		// Cross backs out of the menu to the title screen.
		Assert.Matches("sound: SoundSE002.wav\n(.*\n)*scene: NoCleanupScene TitleScene\n", GameDriver.Run("", "Cross", "wait 5"));
	}

	static void Frame(GamePadButtons held)
	{
		// Each call is one frame with exactly these buttons held and all others released.
		UserInput.Update(new GamePadData { Buttons = held });
	}

	[Fact]
	public void PressIsOnlyTheFirstFrameOfAHold()
	{
		UserInput.Initialize();
		Frame(GamePadButtons.Circle | GamePadButtons.Left);
		Assert.True(UserInput.Circle.Press && UserInput.Circle.Down && UserInput.Left.Press);
		Assert.False(UserInput.Cross.Down);
		Frame(GamePadButtons.Circle);
		Assert.False(UserInput.Circle.Press);
		Assert.True(UserInput.Circle.Down);
		Assert.False(UserInput.Left.Down);

		// After AllReset a button still held does not count as pressed again.
		Frame(GamePadButtons.Cross);
		UserInput.AllReset();
		Assert.False(UserInput.Cross.Press);
		Frame(GamePadButtons.Cross);
		Assert.False(UserInput.Cross.Press);

		// A press made while input is disabled is not recorded, even once input is enabled again.
		UserInput.Enable = false;
		Frame(GamePadButtons.Square);
		UserInput.Enable = true;
		Assert.False(UserInput.Square.Down);
	}

	[Fact]
	public void AHeldKeyRepeatsAfterADelay()
	{
		UserInput.Initialize();
		string fired = "";
		for (int frame = 1; frame <= 32; frame++) {
			Frame(GamePadButtons.Right);
			UserInput.UpdateRepeat(UserInput.Right, UserInput.Key.Right);
			if (UserInput.IsRepeatCheck(UserInput.Key.Right)) fired += frame + " ";
		}
		// The repeat fires on the first frame, again at frame 25, and then five frames later at
		// 30.
		Assert.Equal("1 25 30 ", fired);
		Frame(0);
		UserInput.UpdateRepeat(UserInput.Right, UserInput.Key.Right);
		Assert.False(UserInput.IsRepeatCheck(UserInput.Key.Right));
	}
}
