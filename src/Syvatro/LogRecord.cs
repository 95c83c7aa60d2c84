/*
 * Static helpers that add play statistics to mGameData of the shared FenlerenUserData; they change
 * memory only, so nothing reaches disk until gameDataSave runs.
 */
using System;
using System.Security.Cryptography;

namespace Syvatro
{
	public class LogRecord
	{
		public static uint jumpCounter = 0;
		public static float playTime = 0;

		public LogRecord()
		{}

		/** ワールドツアーをプレイした回数を1回追加する */
		public static void CountUpPlayedWorldTour() {
			FenlerenUserData userData = FenlerenUserData.getData();
			userData.mGameData.mNumberOfPlayedWorldTour++;
		}


		/** ジャンプした回数の記録 */
		public static void GainNumberOfJump() {
			FenlerenUserData userData = FenlerenUserData.getData();
			// Adds the whole of jumpCounter without resetting it, so a second call without
			// clearing it counts the same jumps again.
			userData.mGameData.mNumberOfJump += jumpCounter;
		}


	/** 指定した距離走った場合の記録 */
		public static void GainWorldTourRanLength(int length) {
			FenlerenUserData userData = FenlerenUserData.getData();
			// The cast is unchecked, so a negative length wraps; -1 adds 4294967295, lowering the
			// total by 1 modulo 2^32.
			userData.mGameData.mWorldTourRanLength += (uint)length;
		}



		/** 指定した距離走った場合の記録 */
		public static void GainGrandPrixRanLength(int length) {
			FenlerenUserData userData = FenlerenUserData.getData();
			userData.mGameData.mGrandPrixRanLength += (uint)length;
		}


		/** グランドプリをプレイした回数を1回追加する */
		public static void CountUpPlayedGrandPrix() {
			FenlerenUserData userData = FenlerenUserData.getData();
			userData.mGameData.mNumberOfPlayedGrandPrix++;
		}


		/** 失敗した回数を1回追加する */
		public static void CountUpFailed() {
			FenlerenUserData userData = FenlerenUserData.getData();
			userData.mGameData.mNumberOfFailed++;
		}


		/** 総プレイ時間を追加する */
		public static void RecordTotalPlayedTime() {
			FenlerenUserData userData = FenlerenUserData.getData();
			userData.mGameData.mTotalPlayedTime = userData.mGameData.mTotalPlayedTime + playTime;

			// Cleared after adding, so the next call adds only the time gathered since then.
			playTime = 0;
		}


	/** 再生した曲の記録 */
	public static void RecordPlayedBGM(uint soundId) {
	}


	/** プレイしたテーマの記録 */
	public static void RecordPlayedTheme(int theme) {
		// Only themes 0 to 15 set a bit; theme 3 ORs in 1 << 3 = 8.
		if (0 <= theme && theme <= 15) {
			FenlerenUserData userData = FenlerenUserData.getData();
			userData.mGameData.mPlayedTheme |= (UInt32)(1 << theme);
		}
	}
	}
}
