/*
 * Plays one classic game from the mode menu on a fresh save with Syvatro2nd open. It then leaves
 * the game and checks the menu, the play count and the save a new start reads.
 */
using System.IO;
using Syvatro;
using Xunit;

public class ClassicTests
{
	[Fact]
	public void AnOpenClassicGameRunsAndCrossSavesOneMorePlay()
	{
		Race.WaitForSave();
		// Deleting and reinitialising the save starts every count at zero, which the asserts of 1
		// rely on.
		File.Delete("/Documents/classicGame.dat");
		FenlerenUserData data = FenlerenUserData.getData();
		data.initialize(0);
		// Syvatro2nd earned (50 medals) and its reveal confirmed
		data.mMiscData.mCreditOnce = 0x04;
		data.mMiscData.mOver10000m = 0x04;
		GameDriver.StartInMenu();

		string game = GameDriver.Run("Down", "", "Down", "", "Down", "", "Circle", "wait 60", "Circle", "wait 2", "screen");
		Assert.Contains("scene: NoCleanupScene Doja DojaGraphics\n", game);
		Assert.Contains("quad: classic_BG_01.png 0 0\n", game);

		string back = GameDriver.Run("Cross", "wait 5", "screen");
		Assert.Contains("scene: NoCleanupScene MenuScene\n", back);
		Assert.Contains("sprite: 08d05.png ", back);
		Assert.Equal(1, MenuScene.getRoot().m_Classic_ScoreA);
		// what the next start reads
		Assert.Equal(1, new FenlerenUserData.ClassicData().syvatro2ndTotal);
	}
}
