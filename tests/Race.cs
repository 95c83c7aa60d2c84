using System.IO;
using System.Threading;
using Sample;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Syvatro;

/// <summary>
/// What the tests share: waiting for the save and reading it back, the way into a run through the
/// program, riding it frame by frame, and a bare course of given objects.
/// </summary>
public static class Race
{
	public static ChariVehicle Rider { get { return (ChariVehicle)ChariComponent.getRoot().getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE); } }
	public static ChariGameManager Manager { get { return (ChariGameManager)ChariComponent.getRoot().getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER); } }

	public static void WaitForSave()
	{
		while (FenlerenUserData.IsSaveCheck)
			Thread.Sleep(5);
	}

	/// <summary>What the game saved, read back from the file.</summary>
	public static FenlerenUserData SavedData()
	{
		WaitForSave();
		FenlerenUserData data = FenlerenUserData.getData();
		data.initialize(0);
		data.GameDataLoad();
		return data;
	}

	/// <summary>A fresh save, then from the start through the logos and the title into the mode menu.</summary>
	public static string ToMenu()
	{
		WaitForSave();
		File.Delete(FenlerenUserData.GAMEFILE);
		FenlerenUserData.getData().initialize(0);
		return GameDriver.StartInMenu();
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

	/// <summary>A course of the given objects with its rider, started without a countdown; behind any definition of theirs, one of the defaults.</summary>
	public static ChariComponent Course(params ChariObject[] objects)
	{
		GameDriver.Start("wait 1");
		FenlerenUserData.getData().initialize(0);
		ChariComponent root = new ChariComponent();
		root.initialize();
		foreach (ChariObject obj in new ChariObject[] { new ChariGameManager(), new ChariRaycast(), new ChariVehicle(), new ChariCamera() })
			root.addChild(obj, true);
		foreach (ChariObject obj in objects)
			root.addChild(obj, true);
		root.addChild(Make(new ChariCourseDefinition(), d => d.setCourseDefaults(0)), true);
		MainScene.getRoot().isScrollstop = false;
		return root;
	}

	public static T Make<T>(T obj, System.Action<T> set) { set(obj); return obj; }

	public static void Frames(ChariComponent root, int n)
	{
		while (n-- > 0) root.updateFrame();
	}
}
