using System;
using System.IO;
using System.Threading;
using Sample;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Syvatro;
using Xunit;

public class RaceTests : IDisposable
{
	/// <summary>Stops the tasks a game started by an earlier test left scheduled, so they see no input.</summary>
	public RaceTests()
	{
		Game game = Game.Instance;
		if (game == null) return;
		Scheduler.Instance.Unschedule(game.OptionScene2, game.MenuTask);
		Scheduler.Instance.Unschedule(game.GameScene, game.GameTask);
	}

	public void Dispose()
	{
		new RaceTests();
	}

	static ChariVehicle Rider { get { return (ChariVehicle)ChariComponent.getRoot().getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE); } }

	static void WaitForSave()
	{
		while (FenlerenUserData.IsSaveCheck)
			Thread.Sleep(5);
	}

	/// <summary>A fresh save, the mode menu, then area select's start of the stage as the menu does it.</summary>
	static string StartStage(int stage)
	{
		WaitForSave();
		File.Delete(FenlerenUserData.GAMEFILE);
		FenlerenUserData.getData().initialize(0);
		string log = GameDriver.Start("wait 40", "Circle", "wait 500", "Circle", "wait 10");
		MainScene.getRoot().m_NowStage = stage;
		Game.Instance.isGameStart = true;
		return log + ToRace();
	}

	/// <summary>Through the loading screen until the countdown shows.</summary>
	static string ToRace()
	{
		string log = "";
		while (Director.Instance.CurrentScene != Game.Instance.GameScene)
			log += GameDriver.Run("wait 1");
		return log + GameDriver.Run("wait 2", "screen");
	}

	/// <summary>Frame by frame until the rider passes x (pressing Circle then) or the frames run out.</summary>
	static string RideTo(float x, string press = "wait 1", int frames = 1000)
	{
		string log = "";
		while (frames-- > 0 && (Rider == null || Rider.getPos().X < x))
			log += GameDriver.Run("wait 1");
		return log + GameDriver.Run(press);
	}

	[Fact]
	public void AStageRiddenToTheGoalSavesItsMedalsAndOpensTheNextArea()
	{
		string log = StartStage(11);
		Assert.Contains("scene: NoCleanupScene LoadScene BlackFader", log);
		Assert.Contains("sprite: countdown_1.png", log);
		log = RideTo(140, "Circle") + RideTo(296.9f, "Circle") + RideTo(650) + GameDriver.Run("wait 60", "screen");
		Assert.Contains("sound: SoundSE319.wav", log);
		Assert.Contains("sprite: 15a.png", log);
		Assert.Equal(4, log.Split("sprite: 16e.png").Length);
		Assert.Contains("sprite: 16d.png", log);

		Assert.Contains("scene: NoCleanupScene MenuScene", GameDriver.Run("Down", "wait 1", "Down", "wait 1", "Circle", "wait 5"));
		WaitForSave();
		FenlerenUserData data = FenlerenUserData.getData();
		data.initialize(0);
		data.GameDataLoad();
		Assert.Equal(15, data.mScoreData.mWorldTourCoinFlag[0, 0]);
		Assert.Equal(3u, data.mScoreData.mWorldTourTotalCoin);
		Assert.Equal(3u, data.mGameData.mUnLockedArea[0]);
		Assert.Equal(1u, data.mGameData.mNumberOfPlayedWorldTour);
	}

	[Fact]
	public void AMissShowsTheFailScreenRetryReloadsAndExitFromPauseGoesToTheMenu()
	{
		StartStage(11);
		string log = RideTo(200) + GameDriver.Run("wait 200", "screen");
		Assert.True(Rider.isMiss());
		Assert.Contains("sprite: 14a.png", log);

		log = GameDriver.Run("Circle") + ToRace();
		Assert.Contains("scene: NoCleanupScene LoadScene BlackFader", log);
		Assert.Contains("sprite: countdown_1.png", log);
		Assert.Equal(0f, Rider.getPos().X);

		log = RideTo(60, "Start") + GameDriver.Run("Start", "wait 10", "screen");
		Assert.Contains("sprite: 13c.png", log);
		float x = Rider.getPos().X;
		GameDriver.Run("wait 10");
		Assert.Equal(x, Rider.getPos().X);
		Assert.Contains("scene: NoCleanupScene MenuScene", GameDriver.Run("Down", "wait 1", "Down", "wait 1", "Circle", "wait 5"));
		WaitForSave();
	}
}
