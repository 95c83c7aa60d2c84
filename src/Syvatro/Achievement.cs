/*
 * Tracks game achievements as bits in per-user flag arrays held by FenlerenUserData. Each Report
 * method reads a counter, a score or an event argument, compares it with fixed thresholds or exact
 * values, and calls ReportAchievement to set the matching bit. An achievement id maps to word id
 * >> 5 and bit id & 31, so four 32-bit words cover 128 ids. A second bit array with the same
 * layout records a separate shown state. That state can be read or edited in place, or in a
 * caller-held copy that SetAchievementShownFlags later writes back. Setting a bit is an OR, so
 * reporting the same achievement again changes nothing, and no method here clears an earned bit.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace Syvatro
{
	public static class Achievement
	{

		/// <summary>
		/// Ids start at 1, so bit 0 of word 0 has no named achievement; values then rise by one,
		/// from SERIES_2_JUMPS at 1 to DUMMY at 63. The EXTRA_01 names are aliases of the RAMRIDER
		/// entries just before them, not new ids, so EXTRA_02_FINISHED is 30, right after
		/// RAMRIDER_FINISHED at 29.
		/// </summary>
		public enum ACHIEVEMENT_ENUM{
			ACHIEVEMENT_SERIES_2_JUMPS = 1,
			ACHIEVEMENT_SERIES_3_JUMPS,
			ACHIEVEMENT_SERIES_4_JUMPS,
			ACHIEVEMENT_SERIES_5_JUMPS,
			ACHIEVEMENT_SERIES_6_JUMPS,
			ACHIEVEMENT_TOTAL_100_JUMPS,
			ACHIEVEMENT_TOTAL_1000_JUMPS,
			ACHIEVEMENT_TOTAL_10000_JUMPS,
			ACHIEVEMENT_TOTAL_100000_JUMPS,
			ACHIEVEMENT_TOTAL_999999_JUMPS,
			ACHIEVEMENT_COIN_LOVER,
			ACHIEVEMENT_COIN_50,
			ACHIEVEMENT_COIN_100,
			ACHIEVEMENT_COIN_150,
			ACHIEVEMENT_COIN_255,
			ACHIEVEMENT_ROCKET_RIDER,
			ACHIEVEMENT_PROPELLER_RIDER,
			ACHIEVEMENT_GLIDER_RIDER,
			
			ACHIEVEMENT_STAGE_01_FINISHED,
			ACHIEVEMENT_STAGE_02_FINISHED,
			ACHIEVEMENT_STAGE_03_FINISHED,
			ACHIEVEMENT_STAGE_04_FINISHED,
			ACHIEVEMENT_STAGE_05_FINISHED,
			ACHIEVEMENT_STAGE_06_FINISHED,
			ACHIEVEMENT_STAGE_07_FINISHED,
			ACHIEVEMENT_STAGE_08_FINISHED,
			ACHIEVEMENT_STAGE_09_FINISHED,
			ACHIEVEMENT_STAGE_10_FINISHED,
			
			ACHIEVEMENT_RAMRIDER_FINISHED,
			ACHIEVEMENT_EXTRA_01_FINISHED = ACHIEVEMENT_RAMRIDER_FINISHED,
			ACHIEVEMENT_EXTRA_02_FINISHED,
			ACHIEVEMENT_EXTRA_03_FINISHED,
			
			ACHIEVEMENT_RAMRIDER_2_FINISHED,
			ACHIEVEMENT_EXTRA_04_FINISHED,
			ACHIEVEMENT_EXTRA_05_FINISHED,
			
			ACHIEVEMENT_STAGE_01_COMPLETED,
			ACHIEVEMENT_STAGE_02_COMPLETED,
			ACHIEVEMENT_STAGE_03_COMPLETED,
			ACHIEVEMENT_STAGE_04_COMPLETED,
			ACHIEVEMENT_STAGE_05_COMPLETED,
			ACHIEVEMENT_STAGE_06_COMPLETED,
			ACHIEVEMENT_STAGE_07_COMPLETED,
			ACHIEVEMENT_STAGE_08_COMPLETED,
			ACHIEVEMENT_STAGE_09_COMPLETED,
			ACHIEVEMENT_STAGE_10_COMPLETED,
			
			ACHIEVEMENT_RAMRIDER_COMPLETED,
			ACHIEVEMENT_EXTRA_01_COMPLETED = ACHIEVEMENT_RAMRIDER_COMPLETED,
			ACHIEVEMENT_EXTRA_02_COMPLETED,
			ACHIEVEMENT_EXTRA_03_COMPLETED,

			ACHIEVEMENT_RAMRIDER_2_COMPLETED,
			ACHIEVEMENT_EXTRA_04_COMPLETED,
			ACHIEVEMENT_EXTRA_05_COMPLETED,

			ACHIEVEMENT_GRANDPRIX_1000,
			ACHIEVEMENT_GRANDPRIX_5000,
			ACHIEVEMENT_GRANDPRIX_10000,

			ACHIEVEMENT_GRANDPRIX_HARD_1000,
			ACHIEVEMENT_GRANDPRIX_HARD_5000,
			ACHIEVEMENT_GRANDPRIX_HARD_10000,
			
			ACHIEVEMENT_DEAD_100,
			ACHIEVEMENT_DEAD_1000,

			ACHIEVEMENT_PLAY_100,
			ACHIEVEMENT_PLAY_1000,
			ACHIEVEMENT_PLAY_10000,

			ACHIEVEMENT_ALL_GET,
			ACHIEVEMENT_DUMMY,
			
			/// <summary>
			/// These three values are sizes rather than achievements. NUM equals the id of ALL_GET
			/// (62), ARRAY_NUM is the word count the flag copy methods loop over, and 4 words times
			/// 32 bits gives MAX_NUM 128.
			/// </summary>
			ACHIEVEMENT_NUM     = 62,
			ACHIEVEMENT_ARRAY_NUM = 4,
			ACHIEVEMENT_MAX_NUM = 128,
		};

		/// <summary>
		/// Indexed by 1-based world number. Entry 0 holds 0 so that worldID indexes directly:
		/// worldID 3 reads STAGE_03_FINISHED, which is 21. A worldID above 10 or below 0 throws
		/// IndexOutOfRangeException.
		/// </summary>
		private static readonly int[] STAGE_FINISHED = {
			0,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_01_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_02_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_03_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_04_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_05_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_06_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_07_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_08_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_09_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_10_FINISHED,
		};

		/// <summary>
		/// Same 1-based layout as the finished table, mapping worlds 1 to 10 to the consecutive
		/// completed ids 35 to 44.
		/// </summary>
		private static readonly int[] STAGE_COMPLETED = {
			0,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_01_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_02_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_03_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_04_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_05_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_06_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_07_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_08_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_09_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_STAGE_10_COMPLETED,
		};

		/// <summary>
		/// Extra worlds 1 to 6 map to the consecutive ids 29 to 34. Entry 4 uses the RAMRIDER_2
		/// name, which sits between EXTRA_03 and EXTRA_04 in the enum.
		/// </summary>
		private static readonly int[] EXTRA_STAGE_FINISHED = {
			0,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_01_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_02_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_03_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_RAMRIDER_2_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_04_FINISHED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_05_FINISHED,
		};

		/// <summary>
		/// Same layout as the extra finished table, mapping extra worlds 1 to 6 to the completed
		/// ids 45 to 50.
		/// </summary>
		private static readonly int[] EXTRA_STAGE_COMPLETED = {
			0,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_01_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_02_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_03_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_RAMRIDER_2_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_04_COMPLETED,
			(int)ACHIEVEMENT_ENUM.ACHIEVEMENT_EXTRA_05_COMPLETED,
		};

		static readonly int						sRocketItemScore		= 0;
		static readonly bool 					sRocketItemFlag			= false;
		
		static readonly int						sGliderItemScore		= 0;
		static readonly bool 					sGliderItemFlag			= false;

		/// <summary>
		/// Sets the earned bit for id in the user's prize array. For example, id 45 gives word 45
		/// &gt;&gt; 5 = 1 and bit 45 &amp; 31 = 13.
		/// </summary>
		private static void ReportAchievement(int id)
		{
			FenlerenUserData data = FenlerenUserData.getData ();
			data.mAchieveData.mFlagPrizeArray[(id >> 5)] |= (uint)(1 << (id & 31));
		}
		
		/// <summary>
		/// Tests the bit that ReportAchievement sets, using the same word and bit split.
		/// </summary>
		public static bool IsAchievementGet(int id)
		{
			FenlerenUserData data = FenlerenUserData.getData ();
			return ((data.mAchieveData.mFlagPrizeArray[(id >> 5)] & (1 << (id & 31))) != 0);
		}
		
		/// <summary>
		/// With no array given, reads the shown bit from the user data. Given a copy, such as one
		/// filled by GetAchievementShownFlags, it reads that copy instead and leaves the user data
		/// untouched.
		/// </summary>
		public static bool IsAchievementShown(int id, uint[] pFlagPrizeShownArray = null)
		{
			if (pFlagPrizeShownArray == null) {
				FenlerenUserData data = FenlerenUserData.getData ();
				return ((data.mAchieveData.mFlagPrizeShownArray[(id >> 5)] & (1 << (id & 31))) != 0);
			} else {
				return ((pFlagPrizeShownArray[(id >> 5)] & (1 << (id & 31))) != 0);
			}
		}
		
		/// <summary>
		/// Sets or clears one shown bit. Unlike IsAchievementShown, the array has no default, so
		/// callers pass null explicitly to target the user data. Clearing ANDs with the complement
		/// mask: id 33 gives word 1 and mask ~(1 &lt;&lt; 1), which keeps every other bit of that
		/// word.
		/// </summary>
		public static void SetAchievementShown(int id, bool shown, uint[] pFlagPrizeShownArray)
		{
			int	index	= (id >> 5);
			int	shift	= (id & 31);

			if (pFlagPrizeShownArray == null)
			{
				FenlerenUserData data = FenlerenUserData.getData ();
				if (shown)
				{
					data.mAchieveData.mFlagPrizeShownArray[index]		|= (uint)(1 << shift);
				}
				else
				{
					data.mAchieveData.mFlagPrizeShownArray[index]		&= (uint)~(1 << shift);
					
				}
			} else {
				if(shown)
				{
					pFlagPrizeShownArray[index]		|= (uint)(1 << shift);
				}
				else
				{
					pFlagPrizeShownArray[index]		&= (uint)~(1 << shift);	
				}
			}
			
		}
		
		/// <summary>
		/// Copies ARRAY_NUM (4) words of shown flags out. The destination must hold at least four
		/// elements, or the loop throws.
		/// </summary>
		public static void GetAchievementShownFlags(uint[] pDstFlagPrizeShownArray)
		{
			FenlerenUserData data = FenlerenUserData.getData ();
			for (int i = 0; i < (int)ACHIEVEMENT_ENUM.ACHIEVEMENT_ARRAY_NUM; i++)
			{
				pDstFlagPrizeShownArray[i]		= data.mAchieveData.mFlagPrizeShownArray[i];
			}
		}
		
		/// <summary>
		/// Writes four words from the source over the user's shown flags, replacing every shown bit
		/// at once. Changes made to a copy through the array overloads therefore reach the user
		/// data only here.
		/// </summary>
		public static void SetAchievementShownFlags(uint[] pSrcFlagPrizeShownArray)
		{
			FenlerenUserData data = FenlerenUserData.getData ();
			for (int i = 0; i < (int)ACHIEVEMENT_ENUM.ACHIEVEMENT_ARRAY_NUM; i++)
			{
				data.mAchieveData.mFlagPrizeShownArray[i]		= pSrcFlagPrizeShownArray[i];	
			}
		}
		
		// --------------------------------------------------------------------------
		// #2	ジャンプ回数
		// --------------------------------------------------------------------------
		public static void ReportNumberOfJumps()
		{
			FenlerenUserData userd = FenlerenUserData.getData ();
			uint num	= userd.mGameData.mNumberOfJump;
			// The checks are independent ifs, not an else-if chain, so one call sets every tier
			// reached: a total of 12000 sets the 10000, 1000 and 100 bits. Bits already set stay
			// set, so calling this repeatedly is harmless.
			if (num >= 999999)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_TOTAL_999999_JUMPS);
				
			}
			
			if (num >= 100000)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_TOTAL_100000_JUMPS);
				
			}
			
			if (num >= 10000)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_TOTAL_10000_JUMPS);
				
			}
			
			if (num >= 1000)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_TOTAL_1000_JUMPS);	
			}
			
			if (num >= 100)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_TOTAL_100_JUMPS);
			}
		}
		
		// --------------------------------------------------------------------------
		// #2	メダル
		// --------------------------------------------------------------------------
		public static void ReportMedals()
		{
			FenlerenUserData userd = FenlerenUserData.getData ();
			uint medalNum	= userd.mScoreData.mWorldTourTotalCoin;
			
			// COIN_255 is set at a coin total of 240 or more. As with jumps, each lower tier is
			// set in the same call, so 160 sets COIN_150, COIN_100 and COIN_50.
			if (medalNum >= 240)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_COIN_255);
			}
			
			if (medalNum >= 150)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_COIN_150);
			}
			
			if (medalNum >= 100)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_COIN_100);
			}
			
			if (medalNum >= 50)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_COIN_50);
			}
		}
		
		public static void ReportGotThreeMedals(int medalNum)
		{
			// Only an exact count of 3 qualifies; any other value, including higher ones, sets
			// nothing.
			if (medalNum == 3)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_COIN_LOVER);
			}
		}
		
		// --------------------------------------------------------------------------
		// #3	ワールドツアーの特定ステージ初クリア
		//
		// #4	ワールドツアー エクストラクリア
		//
		// #6   ワールドツアーの特定ステージ完全制覇
		//
		// #7	ワールドツアー エクストラ制覇
		// --------------------------------------------------------------------------
		public static void ReportStageFinished(bool isExtra, int worldID, int stageID)
		{
			// Only stage 5 of a world counts as finishing it; every other stageID returns with no
			// change.
			if (stageID != 5) {
				return;
			}
			
			// isExtra chooses the table, and worldID indexes it directly. Normal world 3 gives id
			// 21, and extra world 4 gives RAMRIDER_2_FINISHED (32).
			if (!isExtra) {
				ReportAchievement(STAGE_FINISHED[worldID]);
			} else {
				ReportAchievement(EXTRA_STAGE_FINISHED[worldID]);
			}
		}
		
		public static void ReportStageCompleted(bool isExtra, int worldID, int stageID)
		{
			// The crown arrays are 0-based while the id tables are 1-based, so worldID 1 reads
			// crown entry 0 but table entry 1. A worldID of 0 makes idx -1 and throws.
			int idx		= worldID - 1;
			int crown;
			FenlerenUserData fenlerenUserData = FenlerenUserData.getData ();
			crown	= !isExtra ? (int)fenlerenUserData.mScoreData.mWorldTourStageCrown[idx]
				: (int)fenlerenUserData.mScoreData.mWorldTourStageCrown2[idx];
			// Only a crown value of exactly 5 reports. For example, extra world 4 with
			// mWorldTourStageCrown2[3] equal to 5 sets RAMRIDER_2_COMPLETED (48).
			if (crown != 5) {
				return;
			}
			
			if (!isExtra){
				ReportAchievement(STAGE_COMPLETED[worldID]);
			}else{
				ReportAchievement(EXTRA_STAGE_COMPLETED[worldID]);
			}
		}
		
		public static void ReportTotalPlayedCount()
		{
			FenlerenUserData userd = FenlerenUserData.getData ();
			// World tour and grand prix play counts are added as uint and compared as one total,
			// so 60 plays of each (120) sets PLAY_100.
			uint num	= userd.mGameData.mNumberOfPlayedWorldTour + userd.mGameData.mNumberOfPlayedGrandPrix;
			
			if (num >= 10000)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_PLAY_10000);
			}
			
			if (num >= 1000)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_PLAY_1000);
			}
			
			if (num >= 100)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_PLAY_100);
			}
		}
		
		// --------------------------------------------------------------------------
		// #15	グランプリハイスコア
		// --------------------------------------------------------------------------
		public static void ReportGrandPrixScore(int score, int difficulty = 0)
		{
			// Only difficulty 1 uses the hard set; 0, which is the default, and any other value
			// fall to the normal set. Tiers stack: a hard score of 7500 sets HARD_5000 and
			// HARD_1000.
			if (difficulty == 1) {
				
				if (score >= 10000)
				{
					ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_HARD_10000);
				}
				
				if (score >= 5000)
				{
					ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_HARD_5000);
				}
				
				if (score >= 1000)
				{
					ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_HARD_1000);
				}
			} else {

				if (score >= 10000)
				{
					ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_10000);
				}
				
				if (score >= 5000)
				{
					ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_5000);
				}
				
				if (score >= 1000)
				{
					ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GRANDPRIX_1000);
				}
			}

		}

		// Jump Count
		
		public static void ReportJumpCount(bool isPropeller, int jumpCount)
		{
			// Unlike the total counters, this is an else-if chain on exact values, so each call
			// sets at most one bit. A count of 4 sets SERIES_4_JUMPS only, and counts below 2 or
			// above 6 set nothing.
			if (jumpCount == 2)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_SERIES_2_JUMPS);
			}
			else if (jumpCount == 3)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_SERIES_3_JUMPS);
			}
			else if (jumpCount == 4)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_SERIES_4_JUMPS);
			}
			else if (jumpCount == 5)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_SERIES_5_JUMPS);
			}
			else if (jumpCount == 6)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_SERIES_6_JUMPS);
			}
		}

		
		
		public static void ReportWonRival()
		{
		}
		
		public static void ReportLoseRival()
		{
		}

		public static void ResetRocketItemScore()
		{
		}
		
		public static void ReportStartRocketItem(int score)
		{
			
		}
		
		public static void ReportEndRocketItem(int score)
		{
			
		}

		public static void ResetGliderItemScore()
		{
		}
		
		public static void ReportStartGliderItem(int score)
		{
			
		}
		
		public static void ReportEndGliderItem(int score)
		{
			
		}

		public static void ReportFailedCount()
		{
			FenlerenUserData fenlerenUserData = FenlerenUserData.getData ();
			uint num	= fenlerenUserData.mGameData.mNumberOfFailed;
			
			// The order of the two checks does not matter, because each only adds its own bit; a
			// failure count of 1500 sets both.
			if (num >= 100)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_DEAD_100);
				
			}
			
			if (num >= 1000)
			{
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_DEAD_1000);
				
			}
		}

		public static void ReportJewelGet(int type)
		{
			// Each recognized item type sets one rider bit: ITEM_TRIDENT sets PROPELLER_RIDER,
			// ITEM_ROCKET sets ROCKET_RIDER and ITEM_BANNER sets GLIDER_RIDER. Any other type sets
			// nothing.
			if(type == (int)ERuleParameters.ITEM_TRIDENT){
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_PROPELLER_RIDER);
			} else if(type == (int)ERuleParameters.ITEM_ROCKET) {
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_ROCKET_RIDER);
			} else if(type == (int)ERuleParameters.ITEM_BANNER){
				ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_GLIDER_RIDER);
			}
		}
		
		// --------------------------------------------------------------------------
		// #63	全実績達成
		// --------------------------------------------------------------------------
		public static void checkLastAward()
		{
			// Sets ALL_GET (62) without reading any other bit, so the caller alone decides when
			// every other achievement is held.
			ReportAchievement((int)ACHIEVEMENT_ENUM.ACHIEVEMENT_ALL_GET);
		}
	}
}
