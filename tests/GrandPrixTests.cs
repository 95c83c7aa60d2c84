/*
 * Checks Grand Prix runs in two ways: through the menus with scripted input, and on courses built
 * in code. The menu path starts from a deleted save and rides until the rider misses. It then
 * reads back the saved score, date and play count, and the ranking that shows them. The
 * built-course tests call updateFrame directly, so score growth, top-ten insertion and unlock
 * flags are checked without the menus.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Sample;
using Syvatro;
using Xunit;
using static Race;

public class GrandPrixTests
{
	[Fact]
	public void ANormalGrandPrixRunsUntilAMissShowsTheResultAndRanksTheScore()
	{
		// Grand Prix, Normal
		string log = ToMenu() + GameDriver.Run("Down", "", "Circle", "wait 60", "Circle", "wait 60", "screen") + ToRace();
		Assert.Contains("sprite: countdown_1.png", log);
		Assert.DoesNotContain("sprite: 12b", log);
		Assert.Contains("sprite: 12ss.png 912 16", log);
		log = RideTo(100, "screen");
		// The score read at x 100 must be positive and still below the score at x 300, so it grows
		// as the rider moves on.
		int score = Manager.GetScore();
		Assert.Contains("sprite: 12t.png", log);
		RideTo(300);
		Assert.InRange(score, 1, Manager.GetScore() - 1);

		// This time is taken before the wait, so the saved date must fall between it and the time
		// read after leaving. The loop stops at 20000 frames so that a run which never ends cannot
		// hang.
		long before = Game.Instance.getNowTime();
		for (int n = 0; n < 20000 && MainScene.mJoint == null; n++)
			GameDriver.Run("wait 1");
		log = GameDriver.Run("screen");
		score = Manager.GetScore();
		Assert.True(Rider.isMiss());
		Assert.Contains("sprite: 16a.png", log);
		Assert.Contains("sprite: 16h01.png", log);
		// The score is drawn as one 12ss sprite per digit at height 330; for example, a score of
		// 412 gives three.
		Assert.Equal(score.ToString().Length, Regex.Matches(log, "sprite: 12ss.png [0-9]+ 330").Count);

		Assert.Contains("scene: NoCleanupScene MenuScene", GameDriver.Run("Down", "wait 1", "Circle", "wait 5"));
		Assert.False(Game.Instance.isGrandprix);
		FenlerenUserData data = SavedData();
		// The new score takes the first slot of the Normal table, and the Hard table's first slot
		// stays 0.
		Assert.Equal((uint)score, data.mScoreData.mGrandPrixScore[0, 0]);
		long date = data.mScoreData.mGrandPrixDateTime[0, 0];
		Assert.InRange(date, before, Game.Instance.getNowTime());
		Assert.Equal(0u, data.mScoreData.mGrandPrixScore[0, 1]);
		Assert.Equal(1u, data.mGameData.mNumberOfPlayedGrandPrix);

		// Back in Grand Prix select, the ranking lists the score with its date.
		log = GameDriver.Run("Up", "", "Circle", "wait 45", "screen");
		Assert.Matches("sprite: +" + score + "m 268 405\n", log);
		// The date column formats the saved seconds, counted from the Jan1980 base.
		Assert.Contains("sprite: " + Game.Instance.Jan1980.AddSeconds(date).ToString("MM/dd/yyyy  HH:mm:ss") + " 508 405\n", log);
	}

	/// <summary>Draws 0 every time, so the table keeps every line.</summary>
	class KeepEveryLine : System.Random
	{
		public override int Next(int maxValue) { return 0; }
	}

	[Fact]
	public void TheLoaderReadsTheTableOnceLineByLine()
	{
		ToMenu();
		GameDriver.Run("Down", "", "Circle", "wait 60", "Circle");
		// The Grand Prix object only appears after some frames. Its random source has to be
		// swapped before ToRace lets the loader read the table.
		while (Game.Instance.mChariGrandprix == null)
			GameDriver.Run("wait 1");
		Game.Instance.mChariGrandprix.mTinyMt.mRandom = new KeepEveryLine();
		ToRace();
		// grandprix.txt: 677 lines, 169 of them gp_down.xml
		ChariCourseGenerator generator = Game.Instance.mChariGrandprix.mpReadGrandPrixTableGenerator;
		// 169 down parts and 508 up parts add up to all 677 lines.
		Assert.Equal(169, generator.mChariCoursePartsVectorDown.Count);
		Assert.Equal(508, generator.mChariCoursePartsVectorUp.Count);
	}

	[Fact]
	public async Task APoolOfOnePartWithoutWeightStillGivesThatPart()
	{
		ChariCourseParts part = new ChariCourseParts();
		new ChariObjectUtil().initializeChariCoursePartsFromXml(ref part, "grandprix/parts/gp_flat.xml");
		// There are ten zero weights. The selection runs on another task with a five-second limit,
		// so a selection that never returns fails with a timeout instead of hanging.
		byte[] noWeight = new byte[10];
		ChariCourseGenerator generator = new ChariCourseGenerator();
		generator.addCourseParts(part, ref noWeight);
		Frames(Race.Course(generator), 2);
		Assert.Same(part, await Task.Run(() => generator.selectCourseParts()).WaitAsync(System.TimeSpan.FromSeconds(5)));
	}

	/// <summary>A flat Grand Prix course whose score is the distance times ratio.</summary>
	static ChariComponent Course(float ratio)
	{
		ChariComponent root = Race.Course(
			Make(new ChariCourseDefinition(), d => d.setCourseDefinition(new List<float> { 1, 1200, -10000, -1000, ratio, 0, 0.5f, 125 })),
			Make(new ChariFloor(), f => f.setFloorPoints(new List<float> { -20, 0, 1000, 0 }, 0, 0, 0)));
		Manager.setMode(true);
		Frames(root, 2);
		return root;
	}

	[Fact]
	public void TheScoreIsTheDistanceTimesTheRatioAndTakesItsPlaceInTheTopTen()
	{
		ChariComponent root = Course(0.5f);
		Frames(root, 20);
		Assert.Equal(0, Manager.GetScore());
		Manager.SetScoreEnabled(true);
		float x = Rider.getPos().X;
		int score = Manager.GetScore();
		Frames(root, 200);
		float half = (Rider.getPos().X - x) * 0.5f;
		Assert.InRange(Manager.GetScore() - score, half - 1, half + 1);

		score = Manager.GetScore();
		uint[,] table = FenlerenUserData.getData().mScoreData.mGrandPrixScore;
		long[,] dates = FenlerenUserData.getData().mScoreData.mGrandPrixDateTime;
		// The slots hold score+1 down to score-8, with dates 0 to 9. Gameover puts the new score
		// after the equal one in slot 1. Slot 2 gets score with the current time, the old entries
		// shift down one, and slot 9 ends as score-7 with date 8.
		for (int i = 0; i < 10; i++) {
			table[0, i] = (uint)(score + 1 - i);
			dates[0, i] = i;
		}
		long now = Game.Instance.getNowTime();
		Manager.Gameover(3);
		Frames(root, 10);
		Assert.Equal(score, Manager.GetScore());
		Assert.Equal(new uint[] { (uint)score + 1, (uint)score, (uint)score, (uint)score - 1 }, new[] { table[0, 0], table[0, 1], table[0, 2], table[0, 3] });
		Assert.Equal((uint)score - 7, table[0, 9]);
		Assert.Equal(new long[] { 0, 1, 2, 8 }, new[] { dates[0, 0], dates[0, 1], dates[0, 3], dates[0, 9] });
		Assert.InRange(dates[0, 2], now, now + 2);
	}

	[Fact]
	public void TenThousandOnNormalOpensHardAndFiveThousandAClassicGame()
	{
		FenlerenUserData data = FenlerenUserData.getData();
		// a run of the difficulty scoring min..max, then over
		void Run(int difficulty, int frames, int min, int max)
		{
			ChariComponent root = Course(100);
			Game.Instance.mGrandprixDifficulty = difficulty;
			Manager.SetScoreEnabled(true);
			Frames(root, frames);
			Assert.InRange(Manager.GetScore(), min, max);
			Manager.Gameover(3);
		}

		Run(0, 110, 10000, 15000);
		// The menu sets bit 2 once it has shown the unlock.
		Assert.Equal(1, data.mMiscData.mOver10000m);
		Assert.Equal(0x10, data.mMiscData.mCreditOnce & 0x50);
		Assert.True(Achievement.IsAchievementGet((int)Achievement.ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_10000));

		// Each Run builds its course through Race.Course, which calls initialize(0) on the save
		// data. So the flags from the Normal run are cleared before the Hard checks, and only 0x40
		// remains.
		Run(1, 70, 5000, 9999);
		Assert.Equal(0, data.mMiscData.mOver10000m);
		Assert.Equal(0x40, data.mMiscData.mCreditOnce & 0x50);
		Assert.True(Achievement.IsAchievementGet((int)Achievement.ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_HARD_5000));
		// Difficulty is shared game state, so it is put back to Normal for the tests that follow.
		Game.Instance.mGrandprixDifficulty = 0;
	}
}
