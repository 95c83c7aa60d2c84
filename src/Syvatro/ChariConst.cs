/*
 * Holds game-wide constants: enumerations for vehicles, stages, modes and difficulty, stage name
 * tables, extra-stage unlock coin counts, Color8 colour values, timing values, draw depths and
 * score limits. getCourseName is the only method: it turns a country index, an area index and an
 * extra-stage flag into a stage XML path by indexing the name tables. Those tables keep an empty
 * entry at index 0 because _SW_ and STAGE_EXTRA start at 1, so an enum value can index a table
 * directly.
 */
using System;

namespace Syvatro
{
	public class ChariConst : ChariDefinition {
		/// <summary>
		/// Vehicle kinds numbered 0 to 4; CHARI_VEHICLE_TYPE_MAX is 5, the count of kinds.
		/// </summary>
		public enum CHARI_VEHICLE_TYPE_ENUM : int {
			CHARI_VEHICLE_TYPE_NORMAL,	
			CHARI_VEHICLE_TYPE_ROCKET,	
			CHARI_VEHICLE_TYPE_PROPELLER,
			CHARI_VEHICLE_TYPE_GLIDER,	
			CHARI_VEHICLE_TYPE_RIVAL	,
			CHARI_VEHICLE_TYPE_MAX
		};

		/// <summary>
		/// The values pair with the names as world * 10 + area: PARIS 1-1 is 11, PARIS 1-4 is 14,
		/// BEIJING 5-1 is 51.
		/// </summary>
		private enum _SI_ : int {
			STAGE_ID_WORLD		= 10,
			STAGE_ID_01PARIS_1_1	= 11,
			STAGE_ID_01PARIS_1_4	= 14,
			STAGE_ID_05BEIJING_5_1	= 51
		}
		/// <summary>
		/// Starts at 1 so that each value indexes sStageWorldName directly, for example 1 gives
		/// "01Paris". STAGE_WORLD_MAX is 11, and STAGE_WORLD_11 reuses that value, so worlds 11 to
		/// 14 run 11 to 14 and STAGE_WORLD_EX_MAX is 15. sStageWorldName only goes up to index 10.
		/// </summary>
		public enum _SW_ : int {
            STAGE_WORLD_01PARIS_1 = 1,
			STAGE_WORLD_02ALPS_2,
			STAGE_WORLD_03NEWDELHI_3,
			STAGE_WORLD_04LONDON_4,
			STAGE_WORLD_05BEIJING_5,
			STAGE_WORLD_06HAWAII_6,
			STAGE_WORLD_07TOKYO_7,
			STAGE_WORLD_08GIZA_8,
			STAGE_WORLD_09ANTARCTIC_9,
			STAGE_WORLD_10NEWYORK_10,
			STAGE_WORLD_MAX,
			STAGE_WORLD_11 = STAGE_WORLD_MAX,
			STAGE_WORLD_12,
			STAGE_WORLD_13,
			STAGE_WORLD_14,
			STAGE_WORLD_EX_MAX
		}
		
		/// <summary>
		/// Starts at 1 to match the blank entry at index 0 of sStageExtraFileName and
		/// sStageExtraDispName. STAGE_EXTRA_MAX is 8, which is the length of both tables.
		/// </summary>
		public enum STAGE_EXTRA : int {
			STAGE_EXTRA_RAMRIDER1_1 = 1,
			STAGE_EXTRA_EXTRA1_1,
			STAGE_EXTRA_EXTRA2_2,
			STAGE_EXTRA_EXTRA3_3,
			STAGE_EXTRA_RAMRIDER2_2,
			STAGE_EXTRA_EXTRA4_4,
			STAGE_EXTRA_EXTRA5_5,
			STAGE_EXTRA_MAX
		}
	
		public String[] sStageWorldName = {
			"" ,"01Paris" ,"02Alps" ,"03Newdelhi" ,"04London" ,"05Beijing" ,"06Hawaii" ,"07Tokyo" ,"08Giza" ,"09Antarctic" ,"10Newyork"
		};

		public String[] sStageExtraFileName = {
			"" ,"Ramrider1_1" ,"Extra1_1" ,"Extra2_2" ,"Extra3_3" ,
			"Ramrider2_2" ,"Extra4_4" ,"Extra5_5"
		};

		/// <summary>
		/// Parallel to sStageExtraFileName: the same STAGE_EXTRA index gives the file stem there
		/// and the shown name here.
		/// </summary>
		public String[] sStageExtraDispName = {
			"" 
			,"RAM RIDER Stage" 
			,"ExtraStage"
			,"ExtraStage 2"
			,"ExtraStage 3"
			,"RAM RIDER Stage 2"
			,"ExtraStage 4"
			,"ExtraStage 5"
		};

		internal enum _UC_ : int {
			RAMRIDERSTAGE_UNLOCK_COIN_NUM		= 50,
			EXTRASTAGE_UNLOCK_COIN_NUM			= 100,
			EXTRASTAGE2_UNLOCK_COIN_NUM			= 125,
			EXTRASTAGE3_UNLOCK_COIN_NUM			= 150,
			RAMRIDERSTAGE2_UNLOCK_COIN_NUM		= 175,
			EXTRASTAGE4_UNLOCK_COIN_NUM			= 200,
			EXTRASTAGE5_UNLOCK_COIN_NUM			= 225
		}

		
		/// <summary>
		/// Zero-based and in the same order as STAGE_EXTRA, so the extra stage with value v needs
		/// element v - 1. For example, RAMRIDER1_1 (1) needs 50 coins and EXTRA5_5 (7) needs 225.
		/// </summary>
		internal static _UC_[] sExtraStageUnlockCoinNum = {
			_UC_.RAMRIDERSTAGE_UNLOCK_COIN_NUM ,_UC_.EXTRASTAGE_UNLOCK_COIN_NUM ,_UC_.EXTRASTAGE2_UNLOCK_COIN_NUM ,_UC_.EXTRASTAGE3_UNLOCK_COIN_NUM ,
			_UC_.RAMRIDERSTAGE2_UNLOCK_COIN_NUM ,_UC_.EXTRASTAGE4_UNLOCK_COIN_NUM ,_UC_.EXTRASTAGE5_UNLOCK_COIN_NUM
		};

		/// <summary>
		/// Components are red, green, blue and alpha on a 0 to 255 scale; alpha 128 makes the area
		/// half transparent, while the line drawn over it is opaque.
		/// </summary>
		public Color8 sColorCameraPathArea = new Color8( 178, 178, 178, 128 );
		public Color8 sColorCameraPathLine = new Color8( 178, 178, 178, 255 );
		public Color8 sColorCameraCursor = new Color8( 255, 255, 255, 255 );
		public Color8 sColorCameraScale = new Color8( 255, 255, 255, 255 );
		public Color8 sColorBookmark = new Color8( 192, 255, 192, 255 );
		public Color8 sColorFloor = new Color8( 178, 178, 178, 255 );
		public Color8 sColorBlockContainer = new Color8( 178, 178, 178, 255 );
		public Color8 sColorCliff = new Color8( 255, 127, 127, 255 );
		public Color8 sColorGoal = new Color8( 178, 178, 178, 255 );
		public Color8 sColorGimmickFan = new Color8( 192, 192, 255, 255 );
		public Color8 sColorGimmickFallingBlock = new Color8( 154, 86, 86, 255 );
		public Color8 sColorGimmickTrampoline = new Color8( 255, 192, 192, 255 );
		public Color8 sColorGimmickMedal = new Color8( 255, 255, 210, 255 );
		public Color8 sColorGimmickVehicle = new Color8( 255, 255, 210, 255 );
		public Color8 sColorGimmickBridge = new Color8( 86, 154, 86, 255 );
		public Color8 sColorGimmickCannon = new Color8( 255, 126, 0, 255 );
		public Color8 sColorGimmickFrailBlock = new Color8( 35, 189, 195, 255 );
		public Color8 sColorGimmickSinMovingBlock = new Color8( 255, 235, 45, 255 );
		public Color8 sColorGimmickMovingBlock = new Color8( 253, 203, 29, 255 );
		public Color8 sColorGimmickNeedle = new Color8( 255, 147, 143, 255 );
		public Color8 sColorGimmickBird = new Color8( 255, 192, 192, 255 );
		public Color8 sColorBillboard = new Color8( 178, 178, 178, 255 );

		public const float s_deltaTime = 0.016713744f;
		public const float s_fixedDeltaTime = 0.025f;// ノード移動の接続部分が滑らかになるように、ノード座標を補完するためなので描画FPSは関係無い。
													// Update間で座標が飛ばないように。1フレーム進むのに2frame未満にする。(s_FIXED_DELTA_TIME*2)
		public const float s_displayFixedDeltaTime = s_fixedDeltaTime;
		/// <summary>
		/// 1/50 is 0.02 s, or 50 steps a second, against 0.025 s, or 40 steps a second, for
		/// s_fixedDeltaTime.
		/// </summary>
		private const float s_originalFixedDeltaTime = 1.0f / 50.0f;

		public const float s_countdownTime = 0.7478875f;

		public const int s_countdownMax = 5;

		/// <summary>
		/// Single-bit flags meant to be combined with OR and tested with AND; for example, an
		/// active launched gimmick holds 0x1 | 0x4 = 0x5.
		/// </summary>
		public const int GimmickFlagsActive = 0x1;
		public const int GimmickFlagsAfterEffect = 0x2;
		public const int GimmickFlagsLaunched = 0x4;
		public const int GimmickFlagsDisabled = 0x8;
		public const int GimmickFlagsSelected = 0x10;

		// 描画関連の定数
		// Z座標は、カメラの座標をほぼ0にしたので、値が小さいほど遠い。
		public const float sDrawDepthBackGround01 = (-4);	
		public const float sDrawDepthBackGround02a = (-3.5f);
		public const float sDrawDepthBackGround02 = (-3);	
		public const float sDrawDepthBackGround02b = (-3);	
		public const float sDrawDepthBackGround02c = (-2.5f);
		public const float sDrawDepthBackGround03 = (-2);	
		public const float sDrawDepthBackGround03x = (-1.9f);
        /// <summary>
        /// The R-series layers run from -6 (farthest) to -2. They interleave with the numbered
        /// background layers and share some values with them, such as -3.5 for Rbg2 and
        /// BackGround02a.
        /// </summary>
        public const float sDrawDepthBackGroundRbg0 = -6;
        public const float sDrawDepthBackGroundRbg1 = -5.5f;
        public const float sDrawDepthBackGroundRline = -5;
        public const float sDrawDepthBackGroundRbg3 = -4.5f;
        public const float sDrawDepthBackGroundRline2 = -4.0f;
		public const float sDrawDepthBackGroundRbg2 = -3.5f;
		public const float sDrawDepthBackGroundRbg4 = -3.0f;
		public const float sDrawDepthBackGroundRbg5 = -2.5f;
		public const float sDrawDepthBackGroundRobj = -2.0f;
		/// <summary>
		/// Course layers sit in front of every background layer: CourseBack at -1.1 lies just
		/// behind Course at -1.
		/// </summary>
		public const float sDrawDepthCourseBack = (-1.1f);
		public const float sDrawDepthCourse = (-1);		
		public const float sDrawDepthForeGround = (0);	
		public const float sDrawDepthZero = (0);		
		public const float sDrawOffsetScale = (-0.01f);// Scaleが1.0から原点を基準に離れると、裏面を透過部分を残すため手前にずらす値。
		public const float sBillboardMaxZ = 99;
		public const float sFloorVolume = 4;
		/// <summary>
		/// Floor faces step back by 0.1: road front at -2 is nearest, then side, then top, and the
		/// shadow at -2.3 is farthest.
		/// </summary>
		public const float sFloorRoadFrontZ = -2f;
		public const float sFloorSideZ = -2.1f;
		public const float sFloorTopZ = -2.2f;
		public const float sFloorShadowZ = -2.3f;//横くぐっても透けない。手前に来ると影の色が消えるのは、sDrawOffsetScaleの影響
		public const float sBlockSideZ = 0f;
		public const float sBlockShadowZ = -0.05f;
		// チャリ、メダル、大砲

		public const float sNormalDrawOffsetChariBack = -0.55f;
		public const float sNormalDrawOffsetChariBody = -0.55f;
		public const float sNormalDrawOffsetChariFront= -0.55f;
		public const float sNormalDrawOffsetMedal = 	-0.55f;
		public const float sNormalDrawOffsetCannon = -0.57f;
		public const float sSpecialDrawOffsetChariBack = 
													-2.85f;
		public const float sSpecialDrawOffsetChariBody = 
													-2.85f;
		public const float sSpecialDrawOffsetChariFront = 
													-2.85f;
		public const float sSpecialDrawOffsetMedal = 	
													-2.85f;
		public const float sSpecialDrawOffsetCannon = -2.87f;

		/// <summary>
		/// Works out to 0.0021.
		/// </summary>
		public const float sDrawBillboardScale = 0.21f/100;
	
		public const float sPartsDeadLine = -10000;

		/// <summary>
		/// Spare-life counts per game mode; only the debug world-tour value is non-zero.
		/// </summary>
		public const int sVehicleRestLiveWorldTourDebug = 99;
		public const int sVehicleRestLiveWorldTour = 0;
		public const int sVehicleRestLiveGrandPrix = 0;
		public const int sVehicleRestLiveRival = 0;

		public const int sMissEffectEnd = 120;

		/// <summary>
		/// The path has no leading zeros, because the "0" format prints country 1 as "1". For
		/// example, (1, 3, false) gives "stage/01Paris_1-3.xml" and (2, 2, true) gives
		/// "stage/Extra1_1-2.xml". country indexes the array directly, so a value outside its
		/// bounds throws IndexOutOfRangeException.
		/// </summary>
		public String getCourseName( int country, int area, bool isExtraStage ){

			string fileName = "";

			if ( isExtraStage == false ) {
				fileName = "stage/" + sStageWorldName[country] + "_"
						+ country.ToString("0") + "-" 
						+ area.ToString("0")+ ".xml";
			} else {
				fileName = "stage/" + sStageExtraFileName[country] + "-" 
						+ area.ToString("0")+ ".xml";
			}
			
			return( fileName );
		}

		public const int sInplayMaxScoreLength = 6;
		/// <summary>
		/// 999999 is the largest value that fits in the six digits of sInplayMaxScoreLength.
		/// </summary>
		public const int sInplayMaxScore = 999999;

		public const int sMaxScoreLength = 6;
		public const int sMaxScore = 999999;
		public const float sScoreWidth = 32f;

		public enum WALL_HIT_MODE : int
		{
			WALL_HIT_MODE_NONE	=	0,	// 何もしない
			WALL_HIT_MODE_LEFT	,		// 飛びながら左右の壁にぶつかっている。
			WALL_HIT_MODE_UP,			// ある一定以上の角度で上の壁にぶつかっている。
			WALL_HIT_MODE_DOWN			// ある一定以下の角度で下の壁にあったっている。
		}

		public enum DIFFICULTY_ENUM : int
		{
			DIFFICULTY_NORMAL		=	0,
			DIFFICULTY_HARD			,
			DIFFICULTY_MAX
		}

		/// <summary>
		/// GAMEMODE_UNLIMITED_MAX is 4 and counts all four modes. GAMEMODE_LIMITED_MAX is fixed at
		/// 3, which leaves out CREDIT, the last mode.
		/// </summary>
		public enum GAMEMODE_ENUM : int
		{
			GAMEMODE_WORLDTOUR		=	0,
			GAMEMODE_GRANDPRIX		,
			GAMEMODE_AWARD			,
			GAMEMODE_CREDIT			,
			GAMEMODE_UNLIMITED_MAX	,
			GAMEMODE_LIMITED_MAX	=	3

		}


		public enum NUM : int
		{
			GRANDPRIX_RANK_NUM		=	10,
			/// <summary>
			/// Ten worlds, matching the ten named entries of _SW_ from PARIS to NEWYORK, with five
			/// areas each.
			/// </summary>
			WORLDTOUR_STAGE_NUM		=	10,
			WORLDTOUR_AREA_NUM		=	5,
		}

		/// <summary>
		/// Zero-based, with WORLDTOUR_EXTRA_STAGE_NUM at 7. The order here differs from
		/// STAGE_EXTRA, so the two numberings cannot be swapped for each other.
		/// </summary>
		public enum STAGE_INDEX : int
		{
			WORLDTOUR_EXTRA_STAGE_INDEX_EXTRASTAGE,
			WORLDTOUR_EXTRA_STAGE_INDEX_EXTRASTAGE2,
			WORLDTOUR_EXTRA_STAGE_INDEX_EXTRASTAGE3,
			WORLDTOUR_EXTRA_STAGE_INDEX_CLASSIC_NEO,
			WORLDTOUR_EXTRA_STAGE_INDEX_EXTRASTAGE4,
			WORLDTOUR_EXTRA_STAGE_INDEX_EXTRASTAGE5,
			WORLDTOUR_EXTRA_STAGE_INDEX_SLOT,
			WORLDTOUR_EXTRA_STAGE_NUM,
		}


		public ChariConst(){
		}
	};
}
