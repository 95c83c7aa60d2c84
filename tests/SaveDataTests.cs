/*
 * Writes save data and reads it back, and checks the defaults when no file exists.
 */
using System.IO;
using Syvatro;
using Xunit;
using static Race;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// These tests share the static save object, the game file and Game.Instance, which is why parallel
/// runs are disabled for the assembly.
/// </summary>
public class SaveDataTests
{
	[Fact]
	public void SaveWritesTheFileAndLoadReadsBackWhatItWrote()
	{
		FenlerenUserData data = FenlerenUserData.getData();
		WaitForSave();
		data.initialize(0);
		data.mGameData.mUnLockedArea[0] = 31;
		data.mGameData.mUnLockedArea[3] = 3;
		data.mScoreData.mGrandPrixScore[1, 2] = 12345;
		data.mAchieveData.mFlagPrizeArray[1] = 0x40;
		Assert.True(data.gameDataSave());
		WaitForSave();
		Assert.Equal((long)FenlerenUserData.GameDataList.SaveMAX, new FileInfo(FenlerenUserData.GAMEFILE).Length);

		// Clearing before loading shows that the loaded values come from the file, not from
		// memory.
		data.initialize(0);
		Assert.Equal(0u, data.mGameData.mUnLockedArea[3]);
		data.GameDataLoad();
		Assert.Equal(31u, data.mGameData.mUnLockedArea[0]);
		Assert.Equal(3u, data.mGameData.mUnLockedArea[3]);
		Assert.Equal(12345u, data.mScoreData.mGrandPrixScore[1, 2]);
		Assert.Equal(0x40u, data.mAchieveData.mFlagPrizeArray[1]);
	}

	[Fact]
	public void WithoutAFileOnlyArea1Of1IsOpen()
	{
		FenlerenUserData data = FenlerenUserData.getData();
		WaitForSave();
		File.Delete(FenlerenUserData.GAMEFILE);
		data.initialize(0);
		data.GameDataLoad();
		Assert.Equal(1u, data.mGameData.mUnLockedArea[0]);
		for (int i = 1; i < 10; i++)
			Assert.Equal(0u, data.mGameData.mUnLockedArea[i]);
		Assert.Equal(0u, data.mScoreData.mGrandPrixScore[0, 0]);
	}
}
