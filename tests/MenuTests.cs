/*
 * Drives the menu screens and checks the sprites, sounds and scene changes that GameDriver.Run
 * reports as text. FreshSave clears the shared save object once no save is pending, and the test
 * then edits it in memory. Open starts in the menu, moves down to an entry, confirms it, and runs
 * the remaining steps. Count tallies whole sprite names. Several tests end by waiting for the save
 * and reading the game file at the offsets GameDataList names, so what leaving a screen writes is
 * checked on disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Syvatro;
using Xunit;
using static Race;

/// <summary>
/// The menu's screens, each opened from the mode menu on save data the test prepares.
/// </summary>
public class MenuTests
{
	static FenlerenUserData FreshSave()
	{
		WaitForSave();
		FenlerenUserData data = FenlerenUserData.getData();
		data.initialize(0);
		return data;
	}

	// Starts the game, opens the mode menu's entry after its blink, then runs the lines.
	static string Open(int entry, params string[] then)
	{
		GameDriver.StartInMenu();
		List<string> lines = new List<string>();
		// Entry 0 confirms the top item without moving. Each move is a Down followed by an empty
		// step.
		for (int i = 0; i < entry; i++)
			lines.AddRange(new[] { "Down", "" });
		lines.AddRange(new[] { "Circle", "wait 60" });
		lines.AddRange(then);
		return GameDriver.Run(lines.ToArray());
	}

	static int Count(string output, string sprite)
	{
		// The trailing space makes the name match whole, and Escape keeps its dot literal.
		return Regex.Matches(output, "sprite: " + Regex.Escape(sprite) + " ").Count;
	}

	[Fact]
	public void StageSelectMovesOverCountriesAndExtraStagesAndCrossReturns()
	{
		// Flag value 15 is set before the menu opens, and the stage screen must draw the panel
		// text 3/15 for it.
		FreshSave().mScoreData.mWorldTourCoinFlag[0, 0] = 15;
		string stage = Open(0, "screen");
		Assert.Contains("sprite: 09a.png 273 493\n", stage);
		Assert.Contains("sprite: 09c01.png 336 191\n", stage);
		Assert.Contains("sprite: 1 401 135\n", stage);
		Assert.Contains("sprite:  3/15 505 131\n", stage);
		Assert.Contains("sprite: 9e_window.png 716 100\n", stage);

		// Right to the next country, then Circle, gives the move sound and then SE003, and the
		// picture changes to 09c02.
		string locked = GameDriver.Run("Right", "wait 10", "Circle", "screen");
		Assert.Contains("sound: SoundSE004.wav\nsound: SoundSE003.wav\n", locked);
		Assert.Contains("sprite: 09c02.png 336 191\n", locked);

		// Left of country 1 lie the extra stages; a locked one shows the medals it needs.
		string extra = GameDriver.Run("", "Left", "wait 10", "Left", "wait 10", "Circle", "screen");
		Assert.Contains("sprite: 09c15.png 336 191\n", extra);
		// The log is cut just after the first screen: line, adding 8 for that marker and its line
		// break. So SE003 must be the last thing logged before that screen.
		Assert.EndsWith("sound: SoundSE003.wav\nscreen:\n", extra.Substring(0, extra.IndexOf("screen:") + 8));
		Assert.Contains("sprite: 09r.png 282 200\n", extra);
		Assert.Contains("sprite: 100 520 280\n", extra);

		// Any key closes the panel, Cross then leaves.
		string back = GameDriver.Run("", "Cross", "", "Cross", "wait 2", "screen");
		Assert.DoesNotContain("09r.png", back);
		Assert.StartsWith("sound: SoundSE002.wav\n", back);
		Assert.Contains("sprite: 08a.png 273 493\n", back);
	}

	[Fact]
	public void AreaSelectRollsToTheLastOpenAreaAndStartsTheRaceOnAnOpenOne()
	{
		FenlerenUserData data = FreshSave();
		data.mGameData.mUnLockedArea[0] = 3;
		data.mScoreData.mWorldTourCoinFlag[0, 1] = 15;
		string area = Open(0, "Circle", "wait 60", "screen");
		Assert.Contains("sprite: 12d01.png 255 490\n", area);
		Assert.Contains("sprite: b09a02.png 453 318\n", area);
		Assert.Contains("sprite: b09b.png 507 310\n", area);
		Assert.Equal(3, Count(area, "b09c.png"));
		Assert.Equal(3, Count(area, "b09g01.png"));

		Assert.EndsWith("sound: SoundSE004.wav\nsound: SoundSE003.wav\n", GameDriver.Run("Right", "wait 10", "Circle"));
		Assert.Contains("sprite: 09a.png 273 493\n", GameDriver.Run("", "Cross", "wait 10", "screen"));
		// Back at stage select, two Circles reach area select and start a race, shown by SE001 and
		// the LoadScene fade.
		Assert.EndsWith("sound: SoundSE001.wav\nscene: NoCleanupScene LoadScene BlackFader\n", GameDriver.Run("Circle", "wait 60", "Circle"));
	}

	[Fact]
	public void GrandPrixKeepsHardLockedAndStartsNormalAfterTheBlink()
	{
		FreshSave();
		string gp = Open(1, "screen");
		Assert.Contains("sprite: 08d02.png 273 495\n", gp);
		Assert.Contains("sprite: 08e.png 153 317\n", gp);
		// On a fresh save, Circle on Hard only plays sounds and shows the system message text.
		string hard = GameDriver.Run("Down", "", "Circle", "screen");
		Assert.StartsWith("sound: SoundSE004.wav\nsound: SoundSE003.wav\n", hard);
		Assert.Contains("sprite: ITEXT_SYSTEM_008 0 24\n", hard);

		Assert.Contains("sprite: 08a.png 273 493\n", GameDriver.Run("", "Cross", "wait 2", "screen"));
		// The load begins on exactly the 40th frame after Circle on Normal: the first 39 log no
		// scene, and one more frame does.
		string normal = GameDriver.Run("Circle", "wait 60", "Up", "", "Circle", "wait 39");
		Assert.DoesNotContain("scene:", normal);
		Assert.Equal("scene: NoCleanupScene LoadScene BlackFader\n", GameDriver.Run("wait 1"));
	}

	[Fact]
	public void RankingShowsBothTablesFromScoresAndDates()
	{
		FenlerenUserData data = FreshSave();
		data.mScoreData.mGrandPrixScore[0, 0] = 12345;
		// The Hard entry keeps date 0 and so shows the base date itself, while an empty row prints
		// dashes.
		data.mScoreData.mGrandPrixDateTime[0, 0] = 1000000000;
		data.mScoreData.mGrandPrixScore[1, 0] = 777;
		string normal = Open(1, "Up", "", "Circle", "wait 45", "screen");
		Assert.Contains("sprite:  1st 220 405\n", normal);
		Assert.Matches("sprite: +12345m 268 405\n", normal);
		Assert.Contains("sprite: 09/09/2011  01:46:40 508 405\n", normal);
		Assert.Contains("sprite: --/--/----  00:00:00 508 370\n", normal);
		Assert.DoesNotContain("777m", normal);

		// Right flips to the Hard table. Cross from the ranking returns to the Grand Prix screen,
		// not the mode menu.
		string hard = GameDriver.Run("Right", "screen");
		Assert.Matches("sprite: +777m 268 405\n", hard);
		Assert.Contains("sprite: 01/01/1980  00:00:00 508 405\n", hard);
		Assert.DoesNotContain("12345m", hard);
		Assert.Contains("sprite: 08d02.png 273 495\n", GameDriver.Run("", "Cross", "screen"));
	}

	[Fact]
	public void AwardsNameTheEarnedOnesAndLeavingSavesThatTheyWereSeen()
	{
		// Bit 5 of the first prize word marks award 5 as earned, and the menu entry carries the
		// new mark.
		FreshSave().mAchieveData.mFlagPrizeArray[0] = 1u << 5;
		GameDriver.StartInMenu();
		Assert.Contains("sprite: 08_new.png 112 256\n", GameDriver.Run("Down", "", "Down", "screen"));

		// Rows within two of the cursor (award 3): award 5 by its name and comment, the others unearned.
		string awards = GameDriver.Run("", "Circle", "wait 45", "Down", "wait 3", "Down", "wait 5", "screen");
		Assert.Contains("sprite: ITEXT_ACHIEVE_NAME_005 232 124\n", awards);
		Assert.Contains("sprite: ITEXT_ACHIEVE_COMMENT_005 232 108\n", awards);
		Assert.Contains("sprite: 08c03.png 152 94\n", awards);
		Assert.Contains("sprite: 07_new.png 112 120\n", awards);
		Assert.Contains("sprite: ITEXT_ACHIEVE_NAME_000 232 269\n", awards);
		// Five rows are drawn. The earned one uses its own comment, and the four others use the
		// unearned text 000.
		Assert.Equal(5, Count(awards, "ITEXT_ACHIEVE_COMMENT_000") + Count(awards, "ITEXT_ACHIEVE_COMMENT_005"));

		string back = GameDriver.Run("", "Cross", "wait 2", "screen");
		Assert.Contains("sprite: 08a.png 273 493\n", back);
		Assert.DoesNotContain("08_new.png", back);
		WaitForSave();
		// After leaving, the file's shown array holds the same 1<<5, and the new mark has gone
		// from the menu.
		byte[] file = File.ReadAllBytes(FenlerenUserData.GAMEFILE);
		Assert.Equal(1u << 5, BitConverter.ToUInt32(file, (int)FenlerenUserData.GameDataList.mFlagPrizeShownArray));
	}

	[Fact]
	public void CreditsScrollAndLeftRightPickTheMenuMusic()
	{
		FreshSave();
		GameDriver.StartInMenu();
		string credits = GameDriver.Run("Up", "", "Circle", "wait 45", "screen");
		Assert.Contains("sprite: 08d04.png 280 495\n", credits);
		Assert.Contains("sprite: ITEXT_BGM_000 393 24\n", credits);
		Regex title = new Regex("sprite: credit_title_us.png 188 (-?[0-9]+)\n");
		// The scroll is checked by the title's y rising by more than 40 over 100 frames.
		int from = int.Parse(title.Match(credits).Groups[1].Value);
		Assert.True(int.Parse(title.Match(GameDriver.Run("wait 100", "screen")).Groups[1].Value) > from + 40);

		string music = GameDriver.Run("Right", "", "Left", "", "Left", "screen");
		// One Right and two Lefts give three track changes, each logged as a music line.
		Assert.StartsWith("music: SoundBGM101.mp3\nmusic: SoundBGM002.mp3\nmusic: bgm1.mp3\n", music);
		Assert.Contains("sprite: ITEXT_BGM_008 ", music);

		string back = GameDriver.Run("", "Cross", "wait 2", "screen");
		Assert.StartsWith("sound: SoundSE001.wav\nscreen:\n", back);
		Assert.DoesNotContain("credit_", back);
		Assert.Contains("sprite: 08a.png 273 493\n", back);
	}

	[Fact]
	public void ClassicSelectMovesOverTheFourGamesAndALockedOneOnlySounds()
	{
		FreshSave();
		string classic = Open(3, "screen");
		Assert.Contains("sprite: 08d05.png 280 495\n", classic);
		Assert.Contains("sprite: 09x01.png 338 171\n", classic);
		// On a fresh save all four cards draw 09v_01. Right then Circle only plays sounds and
		// moves the highlight.
		Assert.Equal(4, Count(classic, "09v_01.png"));

		string moved = GameDriver.Run("Right", "wait 10", "Circle", "screen");
		Assert.StartsWith("sound: SoundSE004.wav\nsound: SoundSE003.wav\n", moved);
		Assert.Contains("sprite: 09x02.png 338 171\n", moved);
		Assert.Contains("sprite: 08a.png 273 493\n", GameDriver.Run("", "Cross", "wait 2", "screen"));
	}

	[Fact]
	public void NewUnlocksAreRevealedAndTheirConfirmIsSaved()
	{
		FenlerenUserData data = FreshSave();
		// Each value stands for an unlock the menus have not yet confirmed. The three parts below
		// confirm them in turn and wait for each save.
		data.mScoreData.mWorldTourTotalCoin = 100;
		data.mMiscData.mOver10000m = 0x01;
		data.mMiscData.mCreditOnce = 0x04;

		// World Tour rolls on to Extra 1, which 100 medals open, and any key opens it.
		string extra = Open(0, "wait 30", "screen");
		Assert.Contains("sprite: 09c15.png 336 191\n", extra);
		Assert.Contains("sprite: 09r.png 282 200\n", extra);
		string opened = GameDriver.Run("Circle", "wait 40", "screen");
		Assert.StartsWith("sound: SoundSE106.wav\n", opened);
		Assert.DoesNotContain("09r.png", opened);
		Assert.DoesNotContain("9e_window_ex.png", opened);
		WaitForSave();

		// Grand Prix takes the cursor to Hard, Circle confirms it.
		string gp = GameDriver.Run("", "Cross", "wait 2", "Down", "", "Circle", "wait 45", "screen");
		Assert.Contains("sprite: 08e.png 153 247\n", gp);
		// Circle on Hard answers only with SE106, the same sound the Extra reveal played.
		Assert.Equal("sound: SoundSE106.wav\n", GameDriver.Run("Circle"));
		WaitForSave();

		// Classic 0's panel shows on its card; once confirmed its name and count show.
		string classic = GameDriver.Run("", "Cross", "wait 2", "Down", "", "Down", "", "Circle", "wait 60", "screen");
		Assert.Contains("sprite: 09r2.png 434 269\n", classic);
		string open = GameDriver.Run("Circle", "wait 10", "screen");
		Assert.StartsWith("sound: SoundSE106.wav\n", open);
		Assert.Contains("sprite: 09v_02.png ", open);
		Assert.Equal(1, Count(open, "09w_00.png"));
		WaitForSave();

		byte[] file = File.ReadAllBytes(FenlerenUserData.GAMEFILE);
		// After the three confirmations, the file holds Extra 1 open and mOver10000m grown from
		// 0x01 to 0x07.
		Assert.Equal(1u, BitConverter.ToUInt32(file, (int)FenlerenUserData.GameDataList.mUnLockedExtraStage));
		Assert.Equal(0x07, file[(int)FenlerenUserData.GameDataList.mOver10000m]);
	}

	[Fact]
	public void UnlocksNeedTheirConditionAndTheMenusConfirm()
	{
		// Classics 1 and 2 are earned, only 1 confirmed; 0x04 alone does not open classic 0.
		FenlerenUserData data = FreshSave();
		data.mMiscData.mCreditOnce = 0x10 | 0x20;
		data.mMiscData.mOver10000m = 0x04 | 0x08;
		string classic = Open(3, "wait 20", "screen");
		// The confirmed classic draws as 09v_03. The cursor goes to the third card, where the
		// panel for the earned but unconfirmed one shows.
		Assert.Equal(1, Count(classic, "09v_03.png"));
		Assert.Equal(3, Count(classic, "09v_01.png"));
		Assert.Contains("sprite: 09x03.png 338 171\n", classic);
		Assert.Contains("sprite: 09r2.png 434 269\n", classic);

		// With Extra 1 open, 124 medals do not yet reveal Extra 2 (125).
		data = FreshSave();
		data.mScoreData.mWorldTourTotalCoin = 124;
		data.mGameData.mUnLockedExtraStage = 1;
		data.mGameData.mUnLockedArea2[0] = 1;
		// The screen opens on country 1 with no reveal panel, after the same 30 frames that showed
		// Extra 1's reveal in the previous test.
		string stage = Open(0, "wait 30", "screen");
		Assert.Contains("sprite: 09c01.png 336 191\n", stage);
		Assert.DoesNotContain("09r.png", stage);
	}
}
