/*
 * Keeps the game's save data in memory as one shared instance and moves it to and from a
 * fixed-layout binary file. getData builds the instance on first use, fills every section with
 * defaults through initialize, then overwrites them from the file in GameDataLoad. gameDataSave
 * packs each field into the shared backup array at the byte offset given by GameDataList, and a
 * background thread started on the first save writes that array to GAMEFILE. The volatile flags
 * IsSaveCheck, trigger and thSave pass the array between the caller and the writer thread.
 * ClassicData keeps four counters in a separate 16-byte file.
 */
using System;
using System.Text;
using Sce.PlayStation.Core.Environment;

using System.Threading;

using System.IO;

namespace Syvatro
{
	public class FenlerenUserData
	{
		/// <summary>
		/// Each section object is replaced by initialize, so references held from before a call to
		/// initialize point at discarded data.
		/// </summary>
		public HeaderData mHeaderData;
		public OptionData mOptionData;
		public ScoreData mScoreData;
		public AchieveData mAchieveData;
		public MiscData mMiscData;
		public GameData mGameData;
		public ClassicData mClassicData;

		
		const int IntTag = 4;
		const int floatTag = 4;
		const int longTag = 8;
		const int boolTag = 1;
		const int byteTag = 1;

		/// <summary>
		/// Gate for gameDataSave: it is set when a save is accepted and cleared by ThreadSave only
		/// after the file is written, so a call made while a save is pending returns false and that
		/// call's data is not queued.
		/// </summary>
		public static volatile Boolean IsSaveCheck = false;

		/// <summary>
		/// Writer thread, created by the first gameDataSave and reused afterwards; it loops for the
		/// life of the process.
		/// </summary>
		Thread th;
		/// <summary>
		/// Reference point for getNowLastTime, which counts seconds from this moment.
		/// </summary>
		DateTime Jan1980 = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		/// <summary>
		/// Serialized save image of SaveMAX bytes, filled by gameDataSave and written whole by
		/// ThreadSave; it must not change while thSave is true.
		/// </summary>
		byte[] backup = new byte[(int)GameDataList.SaveMAX];

		/** セーブファイル名 */
		public const String GAMEFILE	= "/Documents/GameData.dat";				// ファイル名

		/// <summary>
		/// Single shared instance returned by getData.
		/// </summary>
		private static FenlerenUserData userData;

		enum INIT_MODE {
			INIT_MODE_NORMAL = 0,
			INIT_MODE_,
		}
	
		/// <summary>
		/// Byte offsets into the save image, not ordinals: each member is the previous offset plus
		/// the size of the previous field, so reordering or resizing a member moves every later
		/// field and breaks reading of existing files.
		/// </summary>
		public enum GameDataList
		{
			mLastGameMode = 0,
			/// <summary>
			/// Each uint field takes 4 bytes, so offsets run 0, 4, 8, 12 and so on; mUnLockedArea
			/// ends up at 36.
			/// </summary>
			mLastCountryCursor = mLastGameMode + sizeof(uint),
			mLastAreaCursor = mLastCountryCursor + sizeof(uint),
			mLastDifficulty = mLastAreaCursor + sizeof(uint),
			mLastSkinCursor = mLastDifficulty + sizeof(uint),
			mLastAwardCursor = mLastSkinCursor + sizeof(uint),
			mRevealed = mLastAwardCursor + sizeof(uint),
			mUnLockedStage = mRevealed + sizeof(uint),
			mUnLockedExtraStage = mUnLockedStage + sizeof(uint),
			mUnLockedArea = mUnLockedExtraStage + sizeof(uint),
			/// <summary>
			/// mUnLockedArea spans 10 uints, so this is 36 + 40 = 76, and mUnLockedArea2 spans 7
			/// uints, putting the next field at 76 + 28 = 104.
			/// </summary>
			mUnLockedArea2 = mUnLockedArea + sizeof(uint) * 10,
			mNumberOfPlayedWorldTour = mUnLockedArea2 + sizeof(uint) * 7,
			mNumberOfJump = mNumberOfPlayedWorldTour + sizeof(uint),
			mWorldTourRanLength = mNumberOfJump + sizeof(uint),
			mGrandPrixRanLength = mWorldTourRanLength + sizeof(uint),
			mNumberOfPlayedGrandPrix = mGrandPrixRanLength + sizeof(uint),
			mNumberOfFailed = mNumberOfPlayedGrandPrix + sizeof(uint),
			mTotalPlayedTime = mNumberOfFailed + sizeof(uint),
			mListenBgm = mTotalPlayedTime + sizeof(float),
			mPlayedTheme = mListenBgm + sizeof(uint),
			mNumberOfWonRivals = mPlayedTheme + sizeof(uint),
			mNumberOfLoseRivals = mNumberOfWonRivals + sizeof(uint),
			mLastIsHelpItem = mNumberOfLoseRivals + sizeof(uint),
			mPadding = mLastIsHelpItem + sizeof(bool),
			/// <summary>
			/// The bool at 148 plus three padding bools at 149 to 151 put mCreditOnce at 152; the
			/// byte flags after it leave later offsets unaligned, such as mFlagPrizeArray at 155,
			/// which BitConverter reads without trouble.
			/// </summary>
			mCreditOnce = mPadding + sizeof(bool) * 3,
			mClearExtra3_5 = mCreditOnce + sizeof(byte),
			mOver10000m = mClearExtra3_5 + sizeof(byte),
			mFlagPrizeArray = mOver10000m + sizeof(byte),
			mFlagPrizeShownArray = mFlagPrizeArray + sizeof(uint) * 4,
			mFlagUnlock = mFlagPrizeShownArray + sizeof(uint) * 4,
			mFlagUnlockShown = mFlagUnlock  + sizeof(uint),
			mFlagTutorial = mFlagUnlockShown + sizeof(uint),
			mGrandPrixDateTime = mFlagTutorial + sizeof(uint),
			/// <summary>
			/// mGrandPrixDateTime holds 2 x 10 longs (160 bytes), so with mGrandPrixDateTime at 199
			/// this is 359.
			/// </summary>
			mGrandPrixScore = mGrandPrixDateTime + sizeof(long) * 2 * 10,
			mWorldTourCoinFlag = mGrandPrixScore + sizeof(uint) * 2 * 10,
			mWorldTourCoinFlag2 = mWorldTourCoinFlag + sizeof(byte) * 10 * 5, 
			mWorldTourStageCoin = mWorldTourCoinFlag2 + sizeof(byte) * 7 * 5,
			mWorldTourStageCoin2 = mWorldTourStageCoin + sizeof(uint) * 10,
			mWorldTourTotalCoin = mWorldTourStageCoin2 + sizeof(uint) *7,
			mWorldTourStageCrown = mWorldTourTotalCoin + sizeof(uint),
			mWorldTourStageCrown2 = mWorldTourStageCrown + sizeof(uint) *10,
			mWorldTourTotalCrown = mWorldTourStageCrown2 + sizeof(uint)* 7,
			mAutoSave = mWorldTourTotalCrown + sizeof(uint),
			mIndex = mAutoSave + sizeof(byte),
			mLastTime = mIndex + sizeof(int),
			mVersion = mLastTime + sizeof(long),
			/// <summary>
			/// Total image length, 685 bytes with the sizes above; it sizes both backup and the
			/// read buffer in GameDataLoad.
			/// </summary>
			SaveMAX = mVersion + sizeof(int),
		}
		 
		enum SAVEFILE {
			/// <summary>
			/// Written into HeaderData.mVersion by initialize and saved at offset mVersion.
			/// </summary>
			SAVEFILE_VERSION = 3,							// fileformatのバージョンです
		}

		/// <summary>
		/// Only mIndex, mLastTime and mVersion are stored in the save image; mSignature stays in
		/// memory.
		/// </summary>
		public class HeaderData
		{
			public String mSignature;
			public int mIndex;
			public long mLastTime;
			public int mVersion;
		}

		/// <summary>
		/// A struct, so mOptionData.mAutoSave is changed in place through the field; copying
		/// mOptionData to a local and changing that leaves the saved value alone.
		/// </summary>
		public struct OptionData
		{
			public byte mAutoSave;
		}

		public class ScoreData
		{
			public uint mWorldTourTotalCoin;
			public uint mWorldTourTotalCrown;

			/// <summary>
			/// Two-dimensional arrays are stored row-major: element [i, j] of a 2 x 10 long array
			/// sits at base + i*80 + j*8, so [1, 3] is at 199 + 80 + 24 = 303.
			/// </summary>
			public Int64[,] mGrandPrixDateTime = new Int64[2, 10]; // 前回、前々回
			public uint[,] mGrandPrixScore = new uint[2, 10];      // 前回、前々回
			public byte[,] mWorldTourCoinFlag = new byte[10, 5];   // コイン獲得状況
			public byte[,] mWorldTourCoinFlag2 = new byte[7, 5];     // コイン獲得状況
			public uint[] mWorldTourStageCoin = new uint[10];      // 面ごとのコイン獲得数
			public uint[] mWorldTourStageCoin2 = new uint[7];      // 面ごとのコイン獲得数
			public uint[] mWorldTourStageCrown = new uint[10];     // 面ごとのクラウン獲得数
			public uint[] mWorldTourStageCrown2 = new uint[7];     // 面ごとのクラウン獲得数
		}

		public class AchieveData
		{
			public uint mFlagUnlock;            // 解禁されている実績
			public uint mFlagUnlockShown;       // 解禁されている実績(未観賞)
			public uint mFlagTutorial;          // チュートリアル実績管理
			public uint[] mFlagPrizeArray = new uint[4];    // 達成されているＧＰ実績
			public uint[] mFlagPrizeShownArray = new uint[4];     // 達成されているＧＰ実績(未観賞)
		}

		public class MiscData
		{
			public byte mCreditOnce;            // クレジットを一回でも見たか
			public byte mClearExtra3_5;         // Extra3のStage5で所定時間残ったか
			public byte mOver10000m;            // ランループで10000mを超えたか
		}

		public class GameData
		{
			// ゲームデータ
			public uint mLastGameMode;          // 最後に遊んだゲームモード
			public uint mLastCountryCursor;     // 最後に選択した国
			public uint mLastAreaCursor;        // 最後に選択したエリアの開始ステージ番号
			public uint mLastDifficulty;        // 最後に選択した難易度
			public uint mLastSkinCursor;        // 最後に選択したスキン番号
			public uint mLastAwardCursor;       // 最後に見たAWARDのスキン番号
			public uint mRevealed;              // ギルドメンバーが公開されているか
			public uint mUnLockedStage;	      // ワールドツアー1どのステージまで解禁されているか
			public uint mUnLockedExtraStage;    // エキストラステージがどこまで解禁されているか
			public uint mNumberOfPlayedWorldTour; // ワールドツアーのプレイ回数
			public uint mNumberOfJump;          // ジャンプ総数
			public uint mWorldTourRanLength;    // ワールドツアー走行総メートル
			public uint mGrandPrixRanLength;    // グランプリ走行総メートル
			public uint mNumberOfPlayedGrandPrix; // グランプリプレイ回数
			public uint mNumberOfFailed;	      // 失敗回数
			public float mTotalPlayedTime;      // プレイ時間は＜秒＞
			public uint mListenBgm;             // 聴いたBGMのフラグ
			public uint mPlayedTheme;           // プレイしたテーマ
			public uint mNumberOfWonRivals;     // ライバルに勝った回数
			public uint mNumberOfLoseRivals;    // ライバルに負けた回数
			public uint[] mUnLockedArea = new uint[10];		  // ワールドツアー1のステージ解禁状況
			public uint[] mUnLockedArea2 = new uint[7];	      // ワールドツアー2のステージ解禁状況
			public bool mLastIsHelpItem;        // 所持していたアイテムはヘルプアイテムか
			public bool[] mPadding = new bool[3];      // パディング
		}

		/// <summary>
		/// Four int counters kept apart from the main image in their own file, loaded in the
		/// constructor and written by saveBackup.
		/// </summary>
		public class ClassicData
		{
			public int syvatro2ndTotal = 0;      // 魔物面プレイ回数
			public int syvatroGpTotal = 0;      // 歴代グランプリプレイ回数
			public int syvatroMenTotal = 0;      // 魔物面プレイ回数
			public int zenchariTotal = 0;      // 全チャリプレイ回数
			const String SAVE_FILE = "/Documents/classicGame.dat";        					// ファイル名
			
			/// <summary>
			/// Holds the four ints at offsets 0, 4, 8 and 12 in the machine's byte order.
			/// </summary>
			byte[] backup = new byte[16] ;
			
			public ClassicData(){
				syvatro2ndTotal = 0;
				syvatroGpTotal = 0;
				syvatroMenTotal = 0;
				zenchariTotal = 0;
				
				// With no file, all four counters stay 0.
				if(File.Exists(SAVE_FILE)){
					using (FileStream file = File.Open(SAVE_FILE, FileMode.Open)) {
						if (null != file) {
							// The read takes the whole file in one call: a shorter file leaves the
							// remaining bytes 0, while one longer than 16 bytes makes Read throw
							// because the count exceeds the buffer.
							file.Read(backup, 0, (int)file.Length);
							file.Close();
							file.Dispose();
						}
					}
					
					// Each counter is rebuilt from its fixed 4-byte slot in the same order
					// saveBackup writes them.
					syvatro2ndTotal = BitConverter.ToInt32(backup, 0);      // 魔物面プレイ回数
					syvatroGpTotal = BitConverter.ToInt32(backup, 4);      // 歴代グランプリプレイ回数
					syvatroMenTotal = BitConverter.ToInt32(backup, 8);      // 魔物面プレイ回数
					zenchariTotal = BitConverter.ToInt32(backup, 12);      // 全チャリプレイ回数
				}
			}
			
			/// <summary>
			/// Packs the counters into backup, then writes all 16 bytes synchronously on the
			/// calling thread.
			/// </summary>
			public void saveBackup(){
				
				byte[] bs = BitConverter.GetBytes(syvatro2ndTotal);
				for (int i = 0; i < 4; i++) {
					backup[i] = bs[i];
				}
				
				bs = BitConverter.GetBytes(syvatroGpTotal);
				for (int i = 0; i < 4; i++) {
					backup[i + 4] = bs[i];
				}
				
				bs = BitConverter.GetBytes(syvatroMenTotal);
				for (int i = 0; i < 4; i++) {
					backup[i + 8] = bs[i];
				}
				
				bs = BitConverter.GetBytes(zenchariTotal);
				for (int i = 0; i < 4; i++) {
					backup[i + 12] = bs[i];
				}
				
				// FileMode.Create truncates or creates the file, so it always holds exactly the 16
				// bytes just written.
				using (FileStream file = File.Open(SAVE_FILE, FileMode.Create)) {
					using (BinaryWriter writer = new BinaryWriter(file)) {
						writer.Write(backup);
						writer.Flush();
						writer.Close();
					}
				}
			}
		}

		/// <summary>
		/// Private so that getData is the only way to obtain an instance.
		/// </summary>
		private FenlerenUserData ()
		{
		}

		public static FenlerenUserData getData ()
		{
			// Order matters: initialize creates the section objects that GameDataLoad writes into,
			// and its defaults remain for any field the file does not cover.
			if (userData == null) {
				userData = new FenlerenUserData ();
				userData.initialize (0);
				
				userData.GameDataLoad ();
			}
			return userData;
		}

		/// <summary>
		/// The mode argument is not read by this method; the local int flags below act as switches
		/// that pick which preset state is written.
		/// </summary>
		public void initialize (int mode = 0)
		{
			int coinCorrection = 0;
			int creditOnce = 0;
			int over10000m = 0;
			int conditionUnlocked = 0;
			int revealMember = 0;
			int conditionUnlocked2 = 0;
			int normalUnlock = 0;
			int i;
			int j;
			int k;
			int nc;
			int bit;
			int cnt;
			int total;
			int totalCr;
			int sum;
			int sumCr;

			// Every section is rebuilt from scratch, which also makes ClassicData re-read its own
			// file.
			mHeaderData = new HeaderData ();
			mOptionData = new OptionData ();
			mScoreData = new ScoreData ();
			mAchieveData = new AchieveData ();
			mMiscData = new MiscData ();
			mGameData = new GameData ();
			mClassicData = new ClassicData();

			// データ初期化
			mHeaderData.mSignature = "JCXJ";	// シグネチャ
			mHeaderData.mLastTime = getNowLastTime ();					// 最終時間
			mHeaderData.mVersion = (int)SAVEFILE.SAVEFILE_VERSION;	// バージョン
			
			mOptionData.mAutoSave = 1;

			// コイン獲得状況の初期設定
			if (coinCorrection != 0) {
				total = 0;
				totalCr = 0;
				// When coinCorrection is nonzero, builds per-stage coin flags for ten areas of
				// five stages, in which bits 0 to 2 are coins and bit 3 is a crown.
				for (i = 0; i < 10; i++) {
					// Area i starts from 7 - i for i below 8 and from 0 after that, and area 0
					// also gets the crown bit: i = 0 gives 7 | 8 = 15 and i = 2 gives 5.
					nc = i < 8 ? 7 - i : 0;
					if (i == 0) nc |= 1 << 3;
					cnt = 0;
					for (j = 0; j < 3; j++) {
						if ((nc & (1 << j)) != 0) {
							cnt ++;
						}
					}
					// Extracts the crown bit before the coin bits are rewritten.
					bit = ((nc & (1 << 3)) >> 3);
					// Keeps only the crown, then sets the lowest cnt bits, so the coins are packed
					// downward: nc = 5 (bits 0 and 2, cnt 2) becomes 3, and 15 stays 15.
					nc &= (1 << 3);
					for (j = 0; j < cnt; j++) {
						nc |= (1 << j);
					}
					sum = 0;
					sumCr = 0;
					for (k = 0; k < 5; k++) {
						mScoreData.mWorldTourCoinFlag[i,k] = (byte)nc;
						sum += cnt;
						sumCr += bit;
					}
					// Each area's five stages share one flag, so the area totals are 5 x cnt coins
					// and 5 x bit crowns; area 0 gets 15 and 5, and the areas add up to 60 coins
					// and 5 crowns.
					mScoreData.mWorldTourStageCoin[i] = (uint)sum;
					mScoreData.mWorldTourStageCrown[i] = (uint)sumCr;
					total += sum;
					totalCr += sumCr;
				}
				mScoreData.mWorldTourTotalCoin = (uint)total;
				mScoreData.mWorldTourTotalCrown = (uint)totalCr;
			}
			
			// ＧＰ実績の初期設定
			mAchieveData.mFlagUnlock = 0;                   // 解禁されている実績
			mAchieveData.mFlagUnlockShown = 0;              // 解禁されている実績(未観賞)
			// Both the achieved and the not-yet-viewed prize arrays start from the same
			// DEFAULT_FLAG_PRIZE_ARRAY values, cast to uint.
			for (i = 0; i < 4; i++) {
				mAchieveData.mFlagPrizeArray[i] = (uint)FenlerenDebugConst.DEFAULT_FLAG_PRIZE_ARRAY[i];	// 達成されているＧＰ実績
				mAchieveData.mFlagPrizeShownArray[i] = (uint)FenlerenDebugConst.DEFAULT_FLAG_PRIZE_ARRAY[i]; // 達成されているＧＰ実績(未観賞)
			}
			
			// 各種フラグの初期値
			if (creditOnce != 0) {
				mMiscData.mCreditOnce |= 1;
			}
			if (over10000m != 0) {
				mMiscData.mOver10000m |= 1;
			}
			// Fully unlocked: mUnLockedStage = (1 << 10) - 1 = 1023 sets one bit per area, and 31
			// sets five bits, one per stage, in each area word.
			if (conditionUnlocked != 0) {
				// ステージアンロック状況の初期設定
				mGameData.mUnLockedStage = (1 << 10) - 1;	  // ワールドツアー1どのステージまで解禁されているか
				for (i = 0; i < 10; i++) {
					mGameData.mUnLockedArea[i] = 31u;         // ワールドツアー1の各ステージの解禁状況
				}

			} else if (normalUnlock != 0) {
				// Partial unlock: area 0 gets all five bits (31), the other areas get 30, which is
				// bits 1 to 4 with bit 0 clear.
				mGameData.mUnLockedStage = 1u;	      // ワールドツアー1どのステージまで解禁されているか
				mGameData.mUnLockedArea[0] = 31u;
				for(int z = 1; z < 10; z++){
					mGameData.mUnLockedArea[z] = 30u;
				}
			} else {
				// Default: only the first area and its first stage (bit 0) are open; GameDataLoad
				// relies on this word being nonzero after a real save.
				mGameData.mUnLockedStage = 1u;	  // ワールドツアー1どのステージまで解禁されているか
				mGameData.mUnLockedArea[0] = 1u;
			}
			
			// 0x007F sets the low seven bits.
			if (revealMember != 0) {
				// ギルドメンバー公開初期設定
				mGameData.mRevealed = 0x007F;	      // ギルドメンバーが公開されているか
			}

			// Extra stages: (1 << 7) - 1 = 127 sets one bit per each of the 7 areas, each with all
			// five stage bits (31); the normalUnlock branch sets 30 in each instead.
			if (conditionUnlocked2 != 0) {
				// 隠しステージアンロック状況の初期設定
				mGameData.mUnLockedExtraStage = (1 << 7) - 1;	      // エキストラステージがどこまで解禁されているか
				for (i = 0; i < 7; i++) {
					mGameData.mUnLockedArea2[i] = 31u;         // エキストラステージの各ステージの解禁状況
				}
			} else if (normalUnlock != 0) {
				for (i = 0; i < 7; i++) {
					mGameData.mUnLockedArea2[i] = 30u;         // エキストラステージの各ステージの解禁状況
				}
			}
		}

		/** セーブデータにシグネチャを登録する */
		public void update ()
		{
			// gameDataSave calls this before packing the header, so the saved mLastTime is the
			// moment of the save.
			mHeaderData.mSignature = "JCXJ";	// シグネチャ
			mHeaderData.mLastTime = getNowLastTime ();					// 最終時間
		}
	
		/**
	 * セーブ　データのシグネチャが正しいかチェックする
	 * <BR>
	 * @return	正しいときは true
	 */
		public bool checkSignature (String signature)
		{
			// Calling this with a null signature throws NullReferenceException, because Equals is
			// called on the argument.
			return signature.Equals("JCXJ");
		}
	
		/** 最終使用時刻を得る(１９８０年１月１日への経過秒数を引く) */
		public long getNowLastTime ()
		{
			DateTime now = DateTime.Now;
			// The cast drops the fraction: 90.7 seconds past the reference point becomes 90.
			return (long)((now - Jan1980).TotalSeconds);
		}

		/** ゲームデータのセーブデータに書き込む */
		public bool gameDataSave ()
		{
			// Accepts one save at a time; while IsSaveCheck is set, the call returns false without
			// touching backup.
			if (!IsSaveCheck){
				IsSaveCheck = true;
			}else{
				return false;
			}
			// Waits out any write in progress so backup is not overwritten while ThreadSave is
			// writing it.
			while(thSave){
				Thread.Sleep(100);
			}
			byte[] bs;
			int i,j,k;
			// Refreshes the header time before it is packed below.
			update(); 
			// Each field is turned into bytes with BitConverter in the machine's byte order and
			// copied to backup at its GameDataList offset; GameDataLoad reads it back with the
			// matching To method at the same offset.
			bs = BitConverter.GetBytes (mGameData.mLastGameMode);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mLastCountryCursor);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mLastCountryCursor] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mLastAreaCursor);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mLastAreaCursor] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mLastDifficulty);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mLastDifficulty] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mLastSkinCursor);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mLastSkinCursor] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mLastAwardCursor);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mLastAwardCursor] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mRevealed);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mRevealed] = bs[i];

			bs = BitConverter.GetBytes (mGameData.mUnLockedStage);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mUnLockedStage] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mUnLockedExtraStage);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mUnLockedExtraStage] = bs [i];

			// Array elements are 4 bytes apart: mUnLockedArea[2] goes to 36 + 8 = 44.
			for (i = 0; i < 10; i++) {
				bs = BitConverter.GetBytes (mGameData.mUnLockedArea[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + (int)GameDataList.mUnLockedArea + i * 4] = bs [j];
			}
			for (i = 0; i < 7; i++) {
				bs = BitConverter.GetBytes (mGameData.mUnLockedArea2[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + (int)GameDataList.mUnLockedArea2 + i * 4] = bs [j];
			}

			bs = BitConverter.GetBytes (mGameData.mNumberOfPlayedWorldTour);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mNumberOfPlayedWorldTour] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mNumberOfJump);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mNumberOfJump] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mWorldTourRanLength);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mWorldTourRanLength] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mGrandPrixRanLength);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mGrandPrixRanLength] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mNumberOfPlayedGrandPrix);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mNumberOfPlayedGrandPrix] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mNumberOfFailed);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mNumberOfFailed] = bs [i];

			// GetBytes(float) yields 4 bytes, the same width as the uint loop bound, and
			// GameDataLoad reads them back with ToSingle.
			bs = BitConverter.GetBytes (mGameData.mTotalPlayedTime);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mTotalPlayedTime] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mListenBgm);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mListenBgm] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mPlayedTheme);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mPlayedTheme] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mNumberOfWonRivals);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mNumberOfWonRivals] = bs [i];

			bs = BitConverter.GetBytes (mGameData.mNumberOfLoseRivals);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mNumberOfLoseRivals] = bs [i];

			// GetBytes(bool) gives one byte, 1 for true and 0 for false.
			bs = BitConverter.GetBytes (mGameData.mLastIsHelpItem);
			for (i = 0; i < sizeof(bool); i++)
				backup[i + (int)GameDataList.mLastIsHelpItem] = bs [i];

			for (i = 0; i < 3; i++) {
				bs = BitConverter.GetBytes (mGameData.mPadding[i]);
				for (j = 0; j < sizeof(bool); j++)
					backup[j + (int)GameDataList.mPadding + i] = bs [j];
			}

			// The byte is widened to short, and only bs[0] is copied; on a little-endian machine
			// that is the value's low byte, matching the first byte that ToChar reads back.
			bs = BitConverter.GetBytes ((short)(mMiscData.mCreditOnce));
			for (i = 0; i < sizeof(byte); i++)
				backup[i + (int)GameDataList.mCreditOnce] = bs [i];

			bs = BitConverter.GetBytes ((short)(mMiscData.mClearExtra3_5));
			for (i = 0; i < sizeof(byte); i++)
				backup[i + (int)GameDataList.mClearExtra3_5] = bs [i];

			bs = BitConverter.GetBytes ((short)(mMiscData.mOver10000m));
			for (i = 0; i < sizeof(byte); i++)
				backup[i + (int)GameDataList.mOver10000m] = bs [i];

			for (i = 0; i < 4; i++) {
				bs = BitConverter.GetBytes (mAchieveData.mFlagPrizeArray[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + i * 4 + (int)GameDataList.mFlagPrizeArray] = bs [j];
			}
			for (i = 0; i < 4; i++) {
				bs = BitConverter.GetBytes (mAchieveData.mFlagPrizeShownArray[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + i * 4 + (int)GameDataList.mFlagPrizeShownArray] = bs [j];
			}

			bs = BitConverter.GetBytes (mAchieveData.mFlagUnlock);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mFlagUnlock] = bs [i];

			bs = BitConverter.GetBytes (mAchieveData.mFlagUnlockShown);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mFlagUnlockShown] = bs [i];

			bs = BitConverter.GetBytes (mAchieveData.mFlagTutorial);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mFlagTutorial] = bs [i];

			// Outer index picks the row of 10: mGrandPrixDateTime[1, 2] lands at 199 + 80 + 16 =
			// 295.
			for (i = 0; i < 2; i++) {
				for (j = 0; j < 10; j++) {
					bs = BitConverter.GetBytes (mScoreData.mGrandPrixDateTime[i, j]);
					for (k = 0; k < sizeof(Int64); k++)
						backup[k + (int)GameDataList.mGrandPrixDateTime + i * 10 * sizeof(Int64) + j * sizeof(Int64)] = bs [k];
				}
			}
			for (i = 0; i < 2; i++) {
				for (j = 0; j < 10; j++) {
					bs = BitConverter.GetBytes (mScoreData.mGrandPrixScore[i, j]);
					for (k = 0; k < sizeof(UInt32); k++)
						backup[k + (int)GameDataList.mGrandPrixScore + i * 10 * sizeof(UInt32) + j * sizeof(UInt32)] = bs [k];
				}
			}
			// One byte per stage, five per area: mWorldTourCoinFlag[3, 4] lands at 439 + 15 + 4 =
			// 458.
			for (i = 0; i < 10; i++) {
				for (j = 0; j < 5; j++) {
					bs = BitConverter.GetBytes ((short)mScoreData.mWorldTourCoinFlag[i, j]);
					for (k = 0; k < sizeof(byte); k++)
						backup[k + (int)GameDataList.mWorldTourCoinFlag + i * 5 * sizeof(byte) + j * sizeof(byte)] = bs [k];
				}
			}
			for (i = 0; i < 7; i++) {
				for (j = 0; j < 5; j++) {
					bs = BitConverter.GetBytes ((short)mScoreData.mWorldTourCoinFlag2[i, j]);
					for (k = 0; k < sizeof(byte); k++)
						backup[k + (int)GameDataList.mWorldTourCoinFlag2 + i * 5 * sizeof(byte) + j * sizeof(byte)] = bs [k];
				}
			}
			for (i = 0; i < 10; i++) {
				bs = BitConverter.GetBytes (mScoreData.mWorldTourStageCoin[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + (int)GameDataList.mWorldTourStageCoin + i * sizeof(UInt32)] = bs [j];
			}
			for (i = 0; i < 7; i++) {
				bs = BitConverter.GetBytes (mScoreData.mWorldTourStageCoin2[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + (int)GameDataList.mWorldTourStageCoin2 + i * sizeof(UInt32)] = bs [j];
			}

			bs = BitConverter.GetBytes (mScoreData.mWorldTourTotalCoin);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mWorldTourTotalCoin] = bs [i];
			for (i = 0; i < 10; i++) {
				bs = BitConverter.GetBytes (mScoreData.mWorldTourStageCrown[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + (int)GameDataList.mWorldTourStageCrown + i * sizeof(UInt32)] = bs [j];
			}
			for (i = 0; i < 7; i++) {
				bs = BitConverter.GetBytes (mScoreData.mWorldTourStageCrown2[i]);
				for (j = 0; j < sizeof(UInt32); j++)
					backup[j + (int)GameDataList.mWorldTourStageCrown2 + i * sizeof(UInt32)] = bs [j];
			}

			bs = BitConverter.GetBytes (mScoreData.mWorldTourTotalCrown);
			for (i = 0; i < sizeof(UInt32); i++)
				backup[i + (int)GameDataList.mWorldTourTotalCrown] = bs [i];

			bs = BitConverter.GetBytes ((short)mOptionData.mAutoSave);
			for (i = 0; i < sizeof(byte); i++)
				backup[i + (int)GameDataList.mAutoSave] = bs [i];

			// Header fields come last, so mVersion ends at byte 684, the last index of the
			// 685-byte image.
			bs = BitConverter.GetBytes (mHeaderData.mIndex);
			for (i = 0; i < sizeof(int); i++)
				backup[i + (int)GameDataList.mIndex] = bs [i];

			bs = BitConverter.GetBytes (mHeaderData.mLastTime);
			for (i = 0; i < sizeof(long); i++)
				backup[i + (int)GameDataList.mLastTime] = bs [i];

			bs = BitConverter.GetBytes (mHeaderData.mVersion);
			for (i = 0; i < sizeof(int); i++)
				backup[i + (int)GameDataList.mVersion] = bs [i];

			// The writer thread is started only once; later saves reuse it by raising trigger.
			if(null == th){
				th = new Thread(ThreadSave);
				th.IsBackground = true;
				th.Start();
			}
			
			// Set only after backup is fully packed, so the thread never writes a half-built
			// image; a return of true means the save is queued, not that the file is written.
			trigger = true;

			return true;
		}

		/// <summary>
		/// Raised by gameDataSave to request a write and cleared by ThreadSave when it finishes.
		/// </summary>
		volatile Boolean trigger = false;
		/// <summary>
		/// True only while ThreadSave has GAMEFILE open for writing.
		/// </summary>
		volatile Boolean thSave = false;
		/// <summary>
		/// Background loop that polls trigger every millisecond. It writes the whole backup image,
		/// then clears thSave, trigger and IsSaveCheck in that order so the next save can proceed.
		/// </summary>
		private void ThreadSave(){
			while(true){
				if(trigger){
					// Marked before the file is opened so a caller waiting in gameDataSave holds
					// off until the whole image is written.
					thSave = true;
					// FileMode.Create truncates the existing file, so the file always holds
					// exactly one SaveMAX-byte image.
					using (FileStream file = File.Open(GAMEFILE, FileMode.Create)) {
						using (BinaryWriter writer = new BinaryWriter(file)) {
							writer.Write (backup);
							writer.Flush ();
							writer.Close ();
						}
					}
					thSave = false;
					trigger = false;
					IsSaveCheck = false;
				}else{
					Thread.Sleep(1);
				}
			}
		}
		/** ゲームデータをセーブデータから読み込む */
		public bool GameDataLoad ()
		{
			bool ret;

			// With no save file, the values from initialize stay as they are.
			if (File.Exists (GAMEFILE)) {
				// セーブファイルが存在する

				// documentフォルダ内のファイル読み込み
				byte[] data = new byte[(int)GameDataList.SaveMAX];
				// The buffer is SaveMAX bytes: a shorter file leaves the missing trailing fields
				// at 0, and a file longer than 685 bytes makes Read throw because the count
				// exceeds the buffer.
				using (FileStream file = File.Open(GAMEFILE, FileMode.Open)) {
					if (null != file) {
						file.Read (data, 0, (int)file.Length);
						file.Close ();
						file.Dispose ();
					}
				}
			
			
				// Fields are read at the same offsets gameDataSave wrote, in the machine's byte
				// order.
				mGameData.mLastGameMode = BitConverter.ToUInt32 (data, (int)GameDataList.mLastGameMode);
				mGameData.mLastCountryCursor = BitConverter.ToUInt32 (data, (int)GameDataList.mLastCountryCursor);
				mGameData.mLastAreaCursor = BitConverter.ToUInt32 (data, (int)GameDataList.mLastAreaCursor);
				mGameData.mLastDifficulty = BitConverter.ToUInt32 (data, (int)GameDataList.mLastDifficulty);
				mGameData.mLastSkinCursor = BitConverter.ToUInt32 (data, (int)GameDataList.mLastSkinCursor);
				mGameData.mLastAwardCursor = BitConverter.ToUInt32 (data, (int)GameDataList.mLastAwardCursor);
				mGameData.mRevealed = BitConverter.ToUInt32 (data, (int)GameDataList.mRevealed);

				mGameData.mUnLockedStage = BitConverter.ToUInt32 (data, (int)GameDataList.mUnLockedStage);
				mGameData.mUnLockedExtraStage = BitConverter.ToUInt32 (data, (int)GameDataList.mUnLockedExtraStage);
				for (int j = 0; j < 10; j++)
					mGameData.mUnLockedArea[j] = BitConverter.ToUInt32 (data, (int)GameDataList.mUnLockedArea + j * 4);
				for (int j = 0; j < 7; j++)
					mGameData.mUnLockedArea2[j] = BitConverter.ToUInt32 (data, (int)GameDataList.mUnLockedArea2 + j * 4);
			
				mGameData.mNumberOfPlayedWorldTour = BitConverter.ToUInt32 (data, (int)GameDataList.mNumberOfPlayedWorldTour);
				mGameData.mNumberOfJump = BitConverter.ToUInt32 (data, (int)GameDataList.mNumberOfJump);
				mGameData.mWorldTourRanLength = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourRanLength);
				mGameData.mGrandPrixRanLength = BitConverter.ToUInt32 (data, (int)GameDataList.mGrandPrixRanLength);
				mGameData.mNumberOfPlayedGrandPrix = BitConverter.ToUInt32 (data, (int)GameDataList.mNumberOfPlayedGrandPrix);
				mGameData.mNumberOfFailed = BitConverter.ToUInt32 (data, (int)GameDataList.mNumberOfFailed);
				// Read as a float because gameDataSave stored the float's 4 bytes.
				mGameData.mTotalPlayedTime = BitConverter.ToSingle (data, (int)GameDataList.mTotalPlayedTime);
				mGameData.mListenBgm = BitConverter.ToUInt32 (data, (int)GameDataList.mListenBgm);
				mGameData.mPlayedTheme = BitConverter.ToUInt32 (data, (int)GameDataList.mPlayedTheme);
				mGameData.mNumberOfWonRivals = BitConverter.ToUInt32 (data, (int)GameDataList.mNumberOfWonRivals);
				mGameData.mNumberOfLoseRivals = BitConverter.ToUInt32 (data, (int)GameDataList.mNumberOfLoseRivals);

				// Any nonzero byte reads as true.
				mGameData.mLastIsHelpItem = BitConverter.ToBoolean (data, (int)GameDataList.mLastIsHelpItem);
				for (int j = 0; j < 3; j++)
					mGameData.mPadding[j] = BitConverter.ToBoolean (data, (int)GameDataList.mPadding + j);

				// ToChar reads two bytes from this offset and the cast keeps the low 8 bits, which
				// on a little-endian machine is the single stored byte; the last such read,
				// mAutoSave at 668, stays inside the buffer.
				mMiscData.mCreditOnce = (byte)BitConverter.ToChar (data, (int)GameDataList.mCreditOnce);
				mMiscData.mClearExtra3_5 = (byte)BitConverter.ToChar (data, (int)GameDataList.mClearExtra3_5);
				mMiscData.mOver10000m = (byte)BitConverter.ToChar (data, (int)GameDataList.mOver10000m);
			
				for (int j = 0; j < 4; j++)
					mAchieveData.mFlagPrizeArray[j] = BitConverter.ToUInt32 (data, (int)GameDataList.mFlagPrizeArray + j * 4);
				for (int j = 0; j < 4; j++)
					mAchieveData.mFlagPrizeShownArray[j] = BitConverter.ToUInt32 (data, (int)GameDataList.mFlagPrizeShownArray + j * 4);
				mAchieveData.mFlagUnlock = BitConverter.ToUInt32 (data, (int)GameDataList.mFlagUnlock);
				mAchieveData.mFlagUnlockShown = BitConverter.ToUInt32 (data, (int)GameDataList.mFlagUnlockShown);
				mAchieveData.mFlagTutorial = BitConverter.ToUInt32 (data, (int)GameDataList.mFlagTutorial);
				for (int j = 0; j < 2; j++) {
					for (int k = 0; k < 10; k++) {
						mScoreData.mGrandPrixDateTime[j, k] = BitConverter.ToInt64 (data, (int)GameDataList.mGrandPrixDateTime + j * 10 * sizeof(Int64) + k * sizeof(Int64));
					}
				}
				for (int j = 0; j < 2; j++) {
					for (int k = 0; k < 10; k++) {
						mScoreData.mGrandPrixScore[j, k] = BitConverter.ToUInt32 (data, (int)GameDataList.mGrandPrixScore + j * 10 * sizeof(UInt32) + k * sizeof(UInt32));
					}
				}
				for (int j = 0; j < 10; j++) {
					for (int k = 0; k < 5; k++) {
						mScoreData.mWorldTourCoinFlag[j, k] = (byte)BitConverter.ToChar (data, (int)GameDataList.mWorldTourCoinFlag + j * 5 + k);
					}
				}
				for (int j = 0; j < 7; j++) {
					for (int k = 0; k < 5; k++) {
						mScoreData.mWorldTourCoinFlag2[j, k] = (byte)BitConverter.ToChar (data, (int)GameDataList.mWorldTourCoinFlag2 + j * 5 + k);
					}
				}
				for (int i = 0; i < 10; i++) {
					mScoreData.mWorldTourStageCoin[i] = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourStageCoin + i * sizeof(UInt32));
				}
				for (int i = 0; i < 7; i++) {
					mScoreData.mWorldTourStageCoin2[i] = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourStageCoin2 + i * sizeof(UInt32));
				}
				mScoreData.mWorldTourTotalCoin = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourTotalCoin);
				for (int i = 0; i < 10; i++) {
					mScoreData.mWorldTourStageCrown[i] = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourStageCrown + i * sizeof(UInt32));
				}
				for (int i = 0; i < 7; i++) {
					mScoreData.mWorldTourStageCrown2[i] = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourStageCrown2 + i * sizeof(UInt32));
				}

				mScoreData.mWorldTourTotalCrown = BitConverter.ToUInt32 (data, (int)GameDataList.mWorldTourTotalCrown);

				mOptionData.mAutoSave = (byte)BitConverter.ToChar (data, (int)GameDataList.mAutoSave);
			
				// mSignature is not stored, so it keeps the value set by initialize.
				mHeaderData.mIndex = BitConverter.ToInt32 (data, (int)GameDataList.mIndex);
				mHeaderData.mLastTime = BitConverter.ToInt64 (data, (int)GameDataList.mLastTime);
				mHeaderData.mVersion = BitConverter.ToInt32 (data, (int)GameDataList.mVersion);

				// A zero first-area word is treated as a first launch: initialize replaces every
				// section with defaults, discarding all values just read, and it runs through the
				// static instance, which getData sets before calling this.
				if (mGameData.mUnLockedArea[0] == 0) {
					// 初回起動時の動作
					userData.initialize ((int)INIT_MODE.INIT_MODE_NORMAL);
				}

				ret = true;			  
			} else {
				// The result is true in both branches, so callers cannot tell a missing file from
				// a loaded one.
				ret = true;
			}

			return ret;
		}
	}
}
