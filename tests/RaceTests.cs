/*
 * Covers World Tour stages and the race engine under them. Some tests go through the menus to area
 * 1 and ride with RideTo, pressing keys at given x, then read the result screen and the saved
 * file. Others build a small course and step it with Frames, so landing, walls, medals, falling
 * and the fail countdown can be measured exactly. The loader is checked on a stage file and on a
 * copy of it without its final line break.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Syvatro;
using Xunit;
using static Race;

public class RaceTests
{
	/// <summary>From the mode menu World Tour, country 1 and its area 1 through area select.</summary>
	static string StartArea11()
	{
		// The three Circles pick World Tour, country 1 and area 1, and each wait 60 covers the
		// blink before the next screen takes input.
		return ToMenu() + GameDriver.Run("Circle", "wait 60", "Circle", "wait 60", "Circle") + ToRace();
	}

	[Fact]
	public void AStageRiddenToTheGoalSavesItsMedalsAndOpensTheNextArea()
	{
		// World Tour, country 1, area 1
		string log = StartArea11();
		Assert.Contains("scene: NoCleanupScene LoadScene BlackFader", log);
		Assert.Contains("sprite: countdown_1.png", log);
		log = RideTo(140, "Circle") + RideTo(296.9f, "Circle") + RideTo(650) + GameDriver.Run("wait 60", "screen");
		Assert.Contains("sound: SoundSE319.wav", log);
		Assert.Contains("sprite: 15a.png", log);
		// Split yields one more piece than there are matches, so 4 means three 16e sprites.
		Assert.Equal(4, log.Split("sprite: 16e.png").Length);
		Assert.Contains("sprite: 16d.png", log);

		// Two Downs pick the third entry of the result menu, which leads back to the menu scene.
		Assert.Contains("scene: NoCleanupScene MenuScene", GameDriver.Run("Down", "wait 1", "Down", "wait 1", "Circle", "wait 5"));
		FenlerenUserData data = SavedData();
		Assert.Equal(15, data.mScoreData.mWorldTourCoinFlag[0, 0]);
		Assert.Equal(3u, data.mScoreData.mWorldTourTotalCoin);
		Assert.Equal(3u, data.mGameData.mUnLockedArea[0]);
		Assert.Equal(1u, data.mGameData.mNumberOfPlayedWorldTour);
	}

	[Fact]
	public void AMissShowsTheFailScreenRetryReloadsAndExitFromPauseGoesToTheMenu()
	{
		StartArea11();
		string log = RideTo(200) + GameDriver.Run("wait 200", "screen");
		Assert.True(Rider.isMiss());
		Assert.Contains("sprite: 14a.png", log);

		log = GameDriver.Run("Circle") + ToRace();
		Assert.Contains("scene: NoCleanupScene LoadScene BlackFader", log);
		Assert.Contains("sprite: countdown_1.png", log);
		// Retry reloads the stage and puts the rider back at x 0.
		Assert.Equal(0f, Rider.getPos().X);

		// After the two Starts, the pause screen shows and x stays the same over ten frames.
		log = RideTo(60, "Start") + GameDriver.Run("Start", "wait 10", "screen");
		Assert.Contains("sprite: 13c.png", log);
		float x = Rider.getPos().X;
		GameDriver.Run("wait 10");
		Assert.Equal(x, Rider.getPos().X);
		Assert.Contains("scene: NoCleanupScene MenuScene", GameDriver.Run("Down", "wait 1", "Down", "wait 1", "Circle", "wait 5"));
		// Waits for any save started on leaving, so it does not overlap the next test's reset.
		WaitForSave();
	}

	[Fact]
	public void TheRiderLandsOnAFloorBelowStopsAtAWallAndTakesAMedalOnce()
	{
		// The rider drops from the floor at height 10 onto the lower one, and the cliff at x 50
		// stops it at x 47. The medal at x 46 is taken once, which leaves flag value 2 and a
		// single GUI entry.
		ChariComponent root = Course(
			Make(new ChariFloor(), f => f.setFloorPoints(new List<float> { -20, 10, 10, 10 }, 0, 0, 0)),
			Make(new ChariFloor(), f => f.setFloorPoints(new List<float> { 10, 0, 60, 0 }, 0, 0, 0)),
			Make(new ChariCliff(), c => c.setCliffPoints(new List<float> { 50, 8, -5 })),
			Make(new ChariGimmickMedal(), m => m.setGimmickMedalPoints(new List<float> { 46, 3, 1 })));
		Frames(root, 150);
		Assert.Equal(new Vector2(47, 0), Rider.getPos());
		Assert.False(Rider.isMiss());
		Assert.Equal(2, MainScene.getRoot().m_getCoinFlags);
		Assert.Single(MainScene.getRoot().m_guiList);
	}

	[Fact]
	public void AFallBelowTheDeadlineEndsTheRunAndShowsTheFailScreen()
	{
		ChariComponent root = Course(Make(new ChariFloor(), f => f.setFloorPoints(new List<float> { -20, 0, 20, 0 }, 0, 0, 0)));
		ChariGameManager manager = (ChariGameManager)root.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
		for (int n = 0; n < 300 && !manager.IsGameover(); n++)
			root.updateFrame();
		Assert.True(Rider.isMiss());
		Assert.InRange(Rider.getPos().Y, -110, -100);
		Assert.Equal(1u, FenlerenUserData.getData().mGameData.mNumberOfFailed);
		// The fail screen comes exactly 120 frames after game over: 119 frames still show the
		// countdown, and the next one switches.
		Frames(root, 119);
		Assert.Equal(JointScene.JOINT_MODE.COUNTDOWN, MainScene.mJoint.mNowType);
		Frames(root, 1);
		Assert.Equal(JointScene.JOINT_MODE.FAILD, MainScene.mJoint.mNowType);
	}

	[Fact]
	public void TheLoaderTurnsAStageFileIntoItsObjects()
	{
		ChariComponent root = new ChariComponent();
		root.initialize();
		new ChariObjectUtil().initializeChariComponentGimmickFromXml(ref root, "stage/01Paris_1-4.xml", 0);
		Assert.Equal(new[] { "Texture01ParisRoad01SideSkin" }, ChariSkinTexture.getSideSkinNameListStatic());
		Assert.Equal(new[] { "Texture01ParisBillboard01" }, ChariSkinTexture.getBillboardNameListStatic());
		Assert.Equal(1, ChariCourseDefinition.getThemeStatic());
		List<ChariObject> floors = root.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_FLOOR);
		Assert.Equal(3, floors.Count);
		Assert.Equal(new[] { new Vector2(175, 0), new Vector2(300, 0), new Vector2(300, 8), new Vector2(470, 8) }, ((ChariFloor)floors[1]).getPointList());
		Assert.Equal(new Vector3(300, 8, -10), ((ChariCliff)root.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CLIFF)).getPointList()[0]);
		Assert.Equal(new Vector2(440, 520), ((ChariBookmark)root.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BOOKMARK)).getBookmark()[0]);
		float x = 0, y = 0, rot = 1;
		((ChariGimmickGoal)root.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_GOAL)).getPosAndRot(ref x, ref y, ref rot);
		Assert.Equal((650f, 8f, 0f), (x, y, rot));
		foreach (var type in new[] { ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MEDAL, ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_QUICKSAND,
			ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BLOCK_CONTAINER, ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BILLBOARD, ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SCENE_NAME })
			Assert.Single(root.getTypedList(type));

		// The same file ending right after its last end tag, with no line break.
		string file = Path.Combine(Path.GetTempPath(), "stage-without-newline.xml");
		// TrimEnd drops the trailing line break. The ../.. prefix climbs from the
		// /Application/resources folder to the absolute temp path.
		File.WriteAllText(file, File.ReadAllText("/Application/resources/stage/01Paris_1-4.xml").TrimEnd());
		root = new ChariComponent();
		root.initialize();
		new ChariObjectUtil().initializeChariComponentGimmickFromXml(ref root, "../.." + file, 0);
		Assert.Equal(3, root.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_FLOOR).Count);
		Assert.Single(root.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_GOAL));
	}

	[Fact]
	public void AQueuedObjectRemovedBeforeItsFrameNeverJoinsTheCourse()
	{
		ChariComponent root = Course(Make(new ChariFloor(), f => f.setFloorPoints(new List<float> { -20, 0, 100, 0 }, 0, 0, 0)));
		ChariObject medal = Make(new ChariGimmickMedal(), m => m.setGimmickMedalPoints(new List<float> { 5, 3, 0 }));
		// Without its second argument, addChild only queues the medal. Removing it before any
		// frame means it never joins, so no coin is counted.
		root.addChild(medal);
		root.removeChild(ref medal);
		Frames(root, 60);
		Assert.Empty(root.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MEDAL));
		Assert.Equal(0, MainScene.getRoot().m_getCoinFlags);
	}

	[Fact]
	public void TheLastExtraCountryOffersNoNextStage()
	{
		GameDriver.Start("wait 1");
		// (1 << 7) - 1 is 127, with the seven low bits set.
		FenlerenUserData.getData().mGameData.mUnLockedExtraStage = (1 << 7) - 1;
		MainScene.getRoot().mSelectedIsExtraStage = true;
		MainScene.getRoot().mSelectedCountry = 16;
		Assert.True(MainScene.getRoot().isNextStageUnlocked());
		MainScene.getRoot().mSelectedCountry = 17;
		Assert.False(MainScene.getRoot().isNextStageUnlocked());
	}
}
