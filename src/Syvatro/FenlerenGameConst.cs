/*
 * Compile-time settings for the application: its ID, save data layout and signature, read and
 * command buffer sizes, byte offsets for search data, and the PRIORITY values that rank system,
 * stage and scene tasks.
 */
using Sce.PlayStation.Core;

namespace Syvatro
{
	public class FenlerenGameConst
	{
		//アプリケーション固有ID( ﾕﾆｰｸ = Unique |  ID = Identify)
		public const uint APP_UNIQUE_ID		= 2811u;

		//立体視w用フラグ
		public const bool USE_STEREOSCOPE	= false;

		// セーブデータサイズ( 二重化用の領域として倍必要)
		public const uint SAVEDATA_USER_SIZE		= 8 * 1024u;
		public const uint SAVEDATA_SYSTEM_SIZE      = 1 * 1024u;
		public const uint SAVEDATA_EXTRA_SIZE       = 1 * 1024u;
		/// <summary>
		/// Equals the sum of the three parts above: 8 + 1 + 1 KiB.
		/// </summary>
		public const uint SAVEDATA_TOTAL_SIZE       = 10 * 1024u;

		//リードサイズ
		public const uint READ_FILE_STEP_SIZE		= 8 * 1024u;

		//セーブデータ署名
		public const string SAVEDATA_SIGNATURE					 = "JCXJ";
		/// <summary>
		/// Matches the four characters of the signature string above.
		/// </summary>
		public const uint SAVEDATA_SIGNATURE_SIZE				 = 4u;

		//レイアウトコマンドバッファサイズ(1draw = 1024Byte)
		public const uint LAYOUT_COMMAND_BUFFER_SIZE			 = 80u * 1024u;

		//グラフィック環境コマンドバッファサイズ(1draw = 1024Byte)
		public const uint GRAPHICS_COMMAND_BUFFER_SIZE			 = 320u * 1024u;

		// パーティクル用
		public const uint PARTICLE_COMMAND_BUFFER_SIZE           = 40u * 1024u;

		//探索情報用オフセット
		public const byte SEARCH_STORY_CHAPTER		= 16;
		public const byte SEARCH_STORY_STAGE		= 32;
		public const byte SEARCH_STORY_MONDAI		= 16;
		public const byte SEARCH_CHAPTER_STAGE		= 8;
		public const byte SEARCH_FREE_STAGE			= 16;
		public const byte SEARCH_FREE_MONDAI		= 128;
		public const byte SEARCH_CHAPTER_COUNT		= 10;

		//処理プライオリティ
		public enum PRIORITY
		{
			// システムツールレベル
			PRIORITY_SYSTEM			= 0,
			
			// デバイス関係
			PRIORITY_GAME_PAD		= 1,
			PRIORITY_TOUCH_PANEL	= 2,

			// 各サブシステム関係
			PRIORITY_SOUND_PLAYER	= 3,
			PRIORITY_MESSAGE_MANAGER= 4,
			PRIORITY_LAYOUT_MANAGER = 5,

			/// <summary>
			/// Separates the system entries, 0 to 5, from the application entries, which all lie
			/// above this value.
			/// </summary>
			PRIORITY_USER_BEGIN		= 4096,

			// ステージタスク関連
			PRIORITY_FENLEREN_STARTUP	= PRIORITY_USER_BEGIN + 1,
			/// <summary>
			/// Members without a value continue from the previous one: STARTUP is 4097, SAVEDATA
			/// 4098, up to TESTTITLE at 4116. Inserting a member shifts every later value.
			/// </summary>
			PRIORITY_FENLEREN_SAVEDATA,
			PRIORITY_FENLEREN_SCREEN_FADER,
			PRIORITY_FENLEREN_DIALOG_BOX,
			PRIORITY_FENLEREN_MENUBAR,
			PRIORITY_FENLEREN_PROFILE_INFO,
			PRIORITY_FENLEREN_PRIZE_REPORT,

			// ゲームステージ用タスク
			PRIORITY_FENLEREN_NOLOGO_SCENE,
			PRIORITY_FENLEREN_LOGO_SCENE,
			PRIORITY_FENLEREN_SAVEFILE_SCENE,
			PRIORITY_FENLEREN_MAIN_SCENE,
			PRIORITY_FENLEREN_OPTION_SCENE,
			PRIORITY_FENLEREN_RECORD_SCENE,
			PRIORITY_FENLEREN_TITLE_SCENE,
			PRIORITY_FENLEREN_CHAPTER_SELECT_SCENE,
			PRIORITY_FENLEREN_PUZZLE_SELECT_SCENE,
			PRIORITY_FENLEREN_SOUNDROOM_SCENE,
			PRIORITY_FENLEREN_CREDIT_SCENE,
			PRIORITY_FENLEREN_TESTGAME_SCENE,
			PRIORITY_FENLEREN_TESTTITLE_SCENE,
			/// <summary>
			/// Set explicitly to 8192, so PARTICLE_MANAGER becomes 8193 and PRIORITY_END 8194.
			/// </summary>
			PRIORITY_USER_END = 8 * 1024,

			// 各マネージャー
			PRIORITY_PARTICLE_MANAGER,

			PRIORITY_END,
		}

	}
}
