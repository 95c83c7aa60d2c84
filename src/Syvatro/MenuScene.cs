/*
 * Shared state for the menu node. The constructor records the new instance as the static singleton
 * that getRoot returns, and initializes UserInput. init resets initStep to zero and raises
 * initFlag. The remaining fields are selection indices, sprite and offset lists, animation
 * counters, lock flags and a table of BGM file names, all starting at zero, false, empty or null
 * unless given a value here.
 */
using System.Collections.Generic;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Audio;

namespace Syvatro
{
	public partial class MenuScene : Node
	{
		/// <summary>
		/// GW through scaleY are consecutive indices 0 to 7, so paramMax (8) is one past the last
		/// and fits as the length of an array holding one slot for each of them.
		/// </summary>
		private const int GW = 0; //幅
		private const int GH = 1; //高さ
		private const int PX = 2; //表示位置(UI)
		private const int PY = 3; //表示位置(UI)
		private const int OffsetX = 4; //表示位置
		private const int OffsetY = 5; //表示位置
		private const int scaleX = 6;
		private const int scaleY = 7;
		private const int paramMax = 8;
		private const int StageViews = 10;
		//シングルトンパターン
		private static MenuScene sMenuScene;
		private SpriteUV mspAwardFilter;
		private SpriteUV m_backSprite;
		public Node m_CreditBase;
		/// <summary>
		/// Returns whichever instance was constructed last. It is null before any MenuScene exists,
		/// and constructing a second one replaces the first.
		/// </summary>
		public static MenuScene getRoot()
		{
			return sMenuScene;
		}

		/// <summary>
		/// Both flags are getters that always return false and compute nothing.
		/// </summary>
		public static bool IsSystemDebug
		{
			get
			{ 
				return false;
			}
		}
		
		public static bool IsSystemSP
		{
			get
			{ 
				return false;
			}
		}

		public ChariGrandprix _chariGrandprix;
		
	    /// <summary>
	    /// Every list is created empty with the object, so it is never null unless reassigned.
	    /// </summary>
	    public List<SpriteUV> mspList = new List<SpriteUV>();
		public List<SpriteTile> mspTileList = new List<SpriteTile>();
	    public List<SpriteTile> mspTileAwardList = new List<SpriteTile>();
	    public List<SpriteTile> mspTileRankingList = new List<SpriteTile>();
	    public List<SpriteTile> mspClassicTileList = new List<SpriteTile>();
		public List<SpriteTile> messageTileList = new List<SpriteTile>();
		public List<string> messageList = new List<string>();
		
	    private List<DirectUIOffset> mDirectListX = new List<DirectUIOffset>();
	    private List<DirectUIOffset> mDirectListfontX = new List<DirectUIOffset>();
	    private List<DirectUIOffset> mDirectListTile = new List<DirectUIOffset>();
	    private List<DirectUIOffset> mDirectAwardList = new List<DirectUIOffset>();
        private SpriteTile mDebugTile = null;
		
		public int m_ModeSelect = 0;

		public int m_StageSelect = 0;
		public int m_StageSelectMax = 0;
		public int m_StageSelectMin = 0;
        private int m_LoadStageSelect = 0;
        private int m_LoadStageBack = 0;

		
        private int m_LoadPartSelect = 0;
        private int m_LoadClassicSelect = 0;
        private int m_LoadGrandSelect = 0;
		
        /// <summary>
        /// Each float pair starts at 0.0, and the two values ending in ST start at 0.08.
        /// </summary>
        private float m_DirectStageSelect = 0.0f;
        private float m_DirectStageSelectCount = 0.0f;
        private float m_DirectStageSelectCountST = 0.08f;

        private float m_DirectPartSelect = 0.0f;
        private float m_DirectPartSelectCount = 0.0f;
        private float m_DirectPartSelectCountST = 0.08f;

        private float m_DirectClassicSelect = 0.0f;
        private float m_DirectClassicSelectCount = 0.0f;

	    /// <summary>
	    /// The auto-move, open-wait and lock flags all start false.
	    /// </summary>
	    private bool isAutoMoveStage = false;
	    private bool isAutoMovePart = false;
		private bool isAutoMoveClassic = false;

		
        private float m_DirectAwardSelect = 0.0f;
        private float m_DirectAwardSelectCount = 0.0f;

        private bool isClassic_OpenWait = false;
        private bool isGrand_OpenWait = false;
	    private bool isSelect_OpenWait = false;


		private bool isLockStageLogoExit = false;
        private float m_DirectExitCounter = 0.0f;

        private bool IsAwardNew = false;
		
		private int m_ModeSelectCounter = 0;
        private int m_ModeDirectType = 0;
		private bool IsModeDirect = false;

		
		private int m_GrandSelectCounter = 0;
        private int m_GrandDirectType = 0;
		private bool IsGrandDirect = false;
		
		public int m_PartSelect = 0;

		public int m_GrandSelect = 0;

		public int m_RankingSelect = 0;

		public int m_AwardSelect = 0;
		public int m_CreditSelect = 0;
		
		public int m_ClassicSelect = 0;
		public int m_bgmSelect = 0;

		private int m_PartIndexOffset = 0;
		private int m_PartIndexOffset_Lock = 0;
		
		/// <summary>
		/// A new menu starts in Mode.Mode_select.
		/// </summary>
		public Mode m_NowMode = Mode.Mode_select;
		private int m_MaxModeSelect = 0;
		private int m_MoveOffset = 0;

		private bool initFlag;
		private int initStep;

		/// <summary>
		/// Sets the singleton before calling UserInput.Initialize, so getRoot already returns this
		/// instance while that call runs.
		/// </summary>
		public MenuScene()
		{
			sMenuScene = this;
            UserInput.Initialize();
		}
		
		/// <summary>
		/// Only resets the two fields. Calling it again restarts initStep at 0 and sets initFlag
		/// back to true.
		/// </summary>
		public void init()
		{
			initStep = 0;
			initFlag = true;
		}
		
		public ChariCredit mChariCredit = null;
		
		public bool isCreditPlay = false;
		public bool isEndingMode = false;
		
		//ランキング用
		//フォント
		public Font mRankingFont = null;
		
		private Label mVersionLabel;
        private bool isMenuModeSelectLock = false;

		//メニュー表示用のカウンタ
		private int mRankLogoPrintOffset = 0; //メニューの順位の表示カウンタ
		/// <summary>
		/// Ranking print counters all start at zero for each new instance.
		/// </summary>
		private int mRankNormalPrintOffset = 0; //ランキング順位を表示するカウンタ
		private int mRankHardPrintOffset = 0; 
		private int mRankNormalDayPrintOffset = 0; 
		private int mRankHardDayPrintOffset = 0; 
		
		//クラシックモード判定用
		private bool[] isClassicOpen = new bool[4];
		
		/// <summary>
		/// The array has 62 entries, valid indices 0 to 61, all false at creation.
		/// </summary>
		private bool[] isAwardCheck = new bool[62];	
		
		public int m_Classic_ScoreA = 0;
		public int m_Classic_ScoreB = 0;
		public int m_Classic_ScoreC = 0;
		public int m_Classic_ScoreD = 0;

		private int mDebugCount = 0;

        /// <summary>
        /// Holds ten entries. The first nine are audio file paths, one of them under a subfolder,
        /// and the last is an empty string, so valid indices are 0 to 9.
        /// </summary>
        public string[] ChariBgmName = new string[] {
			"SoundBGM002.mp3",
			"SoundBGM101.mp3",
			"SoundBGM102.mp3",
			"SoundBGM103.mp3",
			"SoundBGM104.mp3",
			"SoundBGM105.mp3",
			"SoundBGM107.mp3",
			"SoundBGM108.mp3",
			"doja/Syvatro2nd/bgm1.mp3",
        	""
		};
	}
}
