using System.IO;
using System.Threading;
using Sample;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Syvatro;

/// <summary>
/// A race started as the menu starts it, then ridden frame by frame.
/// </summary>
public static class RaceDriver
{
	public static ChariVehicle Rider { get { return (ChariVehicle)ChariComponent.getRoot().getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE); } }

	public static void WaitForSave()
	{
		while (FenlerenUserData.IsSaveCheck)
			Thread.Sleep(5);
	}

	/// <summary>A fresh save, the mode menu, then area select's start of the stage as the menu does it.</summary>
	public static string StartStage(int stage)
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
	public static string ToRace()
	{
		string log = "";
		while (Director.Instance.CurrentScene != Game.Instance.GameScene)
			log += GameDriver.Run("wait 1");
		return log + GameDriver.Run("wait 2", "screen");
	}

	/// <summary>Frame by frame until the rider passes x (pressing Circle then) or the frames run out.</summary>
	public static string RideTo(float x, string press = "wait 1", int frames = 1000)
	{
		string log = "";
		while (frames-- > 0 && (Rider == null || Rider.getPos().X < x))
			log += GameDriver.Run("wait 1");
		return log + GameDriver.Run(press);
	}
}
