/*
 * Declares the menu screen's enums, whose ordinals serve as slot positions for sprites and fonts,
 * and a static routine that loads the shared backdrop, bar and award-filter images. Each layout
 * enum numbers its members from 0 in declaration order and ends with a count member equal to the
 * number of entries before it, so a cast such as (int)layout_menu.TopBar yields a fixed slot.
 * CreateManageableTexture reaches the scene through getRoot() and writes TextureInfo into slots of
 * mspList and into mspAwardFilter, so those sprites must already exist before it is called.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
    // メニュー画面のSceneGraph
    public partial class MenuScene:Node
    {
        // モード：メニュー画面のどれを表示しているか
		public enum Mode{
			/// <summary>
			/// No member has an explicit value, so the order here fixes the ordinals, from
			/// Mode_select = 0 to Classic_select = 7; inserting a member renumbers every one after
			/// it.
			/// </summary>
			Mode_select,	// モードセレクト
			Stage_select,	// ステージセレクト
			Part_select, 	// パートセレクト
			Grand_select, 	// グランプリセレクト
			Ranking_select, // ランキングセレクト
			Award_select,	// アワードセレクト
			Credit_select,	// クレジット
			Classic_select, // クラシックセレクト
		}
		
		// 新アワードレイアウト
		public enum layout_NewAward{
			/// <summary>
			/// Sixty-two line entries take ordinals 0 to 61, so count below is 62; that is the same
			/// number as the Award_IconNN members and the Award_NewNN members in layout_menu.
			/// </summary>
			Award_Line01A = 0, 
			Award_Line02A, 
			Award_Line03A, 
			Award_Line04A, 
			Award_Line05A, 
			Award_Line06A, 
			Award_Line07A, 
			Award_Line08A, 
			Award_Line09A, 
			Award_Line10A, 
			Award_Line11A, 
			Award_Line12A, 
			Award_Line13A, 
			Award_Line14A, 
			Award_Line15A, 
			Award_Line16A, 
			Award_Line17A, 
			Award_Line18A, 
			Award_Line19A, 
			Award_Line20A, 
			Award_Line21A, 
			Award_Line22A, 
			Award_Line23A, 
			Award_Line24A, 
			Award_Line25A, 
			Award_Line26A, 
			Award_Line27A, 
			Award_Line28A, 
			Award_Line29A, 
			Award_Line30A, 
			Award_Line31A, 
			Award_Line32A, 
			Award_Line33A, 
			Award_Line34A, 
			Award_Line35A, 
			Award_Line36A, 
			Award_Line37A, 
			Award_Line38A, 
			Award_Line39A, 
			Award_Line40A, 
			Award_Line41A, 
			Award_Line42A, 
			Award_Line43A, 
			Award_Line44A, 
			Award_Line45A, 
			Award_Line46A, 
			Award_Line47A, 
			Award_Line48A, 
			Award_Line49A, 
			Award_Line50A, 
			Award_Line51A, 
			Award_Line52A, 
			Award_Line53A, 
			Award_Line54A, 
			Award_Line55A, 
			Award_Line56A, 
			Award_Line57A, 
			Award_Line58A, 
			Award_Line59A, 
			Award_Line60A, 
			Award_Line61A, 
			Award_Line62A, 
			count	// 終端を表す
		}
		
		// クラシック数字レイアウト
		public enum layout_classicNum{
			/// <summary>
			/// Four lists, A to D, of seven digits each fill ordinals 0 to 27 (A01 = 0, B01 = 7,
			/// C01 = 14, D01 = 21); the tag, m and score rows follow, so NumScoreA = 40 and count =
			/// 44.
			/// </summary>
			NumListA01 = 0, 
			NumListA02, 
			NumListA03, 
			NumListA04, 
			NumListA05, 
			NumListA06, 
			NumListA07, 
			NumListB01, 
			NumListB02, 
			NumListB03, 
			NumListB04, 
			NumListB05, 
			NumListB06, 
			NumListB07, 
			NumListC01, 
			NumListC02, 
			NumListC03, 
			NumListC04, 
			NumListC05, 
			NumListC06, 
			NumListC07, 
			NumListD01, 
			NumListD02, 
			NumListD03, 
			NumListD04, 
			NumListD05, 
			NumListD06, 
			NumListD07, 
			/// <summary>
			/// The extras are grouped by kind, not by list, with A to D inside each kind; for list
			/// B the tag1, tag2, m and score slots are 29, 33, 37 and 41, each four apart.
			/// </summary>
			NumListAtag1, 
			NumListBtag1, 
			NumListCtag1, 
			NumListDtag1, 
			NumListAtag2, 
			NumListBtag2, 
			NumListCtag2, 
			NumListDtag2, 
			NumListAm, 
			NumListBm, 
			NumListCm, 
			NumListDm, 
			NumScoreA, 
			NumScoreB, 
			NumScoreC, 
			NumScoreD, 
			count	// 終端を表す
		}
		
		// フォントレイアウト
		public enum layout_font{
			/// <summary>
			/// SS_Num1 to SS_Num10 take 0 to 9; the crown and coin groups each put six ES entries
			/// in the order 5, 4, Neo, 3, 2, 1 ahead of ten SS entries counted upward, the same
			/// ordering the Ex and SS groups use in layout_menu.
			/// </summary>
			SS_Num1 = 0, 		// PS Number1(SS)
			SS_Num2, 			// PS Number2(SS)
			SS_Num3, 			// PS Number3(SS)
			SS_Num4, 			// PS Number4(SS)
			SS_Num5, 			// PS Number5(SS)
			SS_Num6, 			// PS Number6(SS)
			SS_Num7, 			// PS Number7(SS)
			SS_Num8, 			// PS Number8(SS)
			SS_Num9, 			// PS Number9(SS)
			SS_Num10, 			// PS Number10(SS)
			/// <summary>
			/// ES_CROWN_Num5 = 10, so ES_CROWN_Neo = 12, SS_CROWN_NUM1 = 16 and the coin block
			/// starts at ES_COIN_Num5 = 26.
			/// </summary>
			ES_CROWN_Num5,		// Crown Number5(ES)
			ES_CROWN_Num4,		// Crown Number4(ES)
			ES_CROWN_Neo,		// Crown Number100(ES)
			ES_CROWN_Num3,		// Crown Number3(ES)
			ES_CROWN_Num2,		// Crown Number2(ES)
			ES_CROWN_Num1,		// Crown Number1(ES)
			SS_CROWN_NUM1,		// Crown Number1(SS)
			SS_CROWN_NUM2,		// Crown Number2(SS)
			SS_CROWN_NUM3,		// Crown Number3(SS)
			SS_CROWN_NUM4,		// Crown Number4(SS)
			SS_CROWN_NUM5,		// Crown Number5(SS)
			SS_CROWN_NUM6,		// Crown Number6(SS)
			SS_CROWN_NUM7,		// Crown Number7(SS)
			SS_CROWN_NUM8,		// Crown Number8(SS)
			SS_CROWN_NUM9,		// Crown Number9(SS)
			SS_CROWN_NUM10,		// Crown Number10(SS)
			ES_COIN_Num5,		// Coin Number5(ES)
			ES_COIN_Num4,		// Coin Number4(ES)
			ES_COIN_Neo,		// Coin Number100(ES)
			ES_COIN_Num3,		// Coin Number3(ES)
			ES_COIN_Num2,		// Coin Number2(ES)
			ES_COIN_Num1,		// Coin Number1(ES)
			SS_COIN_NUM1,		// Coin Number1(SS)
			SS_COIN_NUM2,		// Coin Number2(SS)
			SS_COIN_NUM3,		// Coin Number3(SS)
			SS_COIN_NUM4,		// Coin Number4(SS)
			SS_COIN_NUM5,		// Coin Number5(SS)
			SS_COIN_NUM6,		// Coin Number6(SS)
			SS_COIN_NUM7,		// Coin Number7(SS)
			SS_COIN_NUM8,		// Coin Number8(SS)
			SS_COIN_NUM9,		// Coin Number9(SS)
			SS_COIN_NUM10,		// Coin Number10(SS)
			SS_COIN_ALL,		// コイン体験版infinityシンボル
			/// <summary>
			/// The seven NEXT_OPEN_COIN entries, 43 to 49, keep the 5, 4, Neo, 3, 2, 1 order and
			/// add a classic entry last, which puts count at 50.
			/// </summary>
			NEXT_OPEN_COIN_EX5,
			NEXT_OPEN_COIN_EX4, 
			NEXT_OPEN_COIN_NEO, 
			NEXT_OPEN_COIN_EX3, 
			NEXT_OPEN_COIN_EX2, 
			NEXT_OPEN_COIN_EX1, 
			NEXT_OPEN_COIN_CLASSIC,
			count	// 終端を表す
		}
		
		// PSの大きさ用フォントレイアウト
		public enum layout_font3{
			/// <summary>
			/// Five blocks of ten ranks each, in the order RankLogo, Normal, NormalDay, Hard,
			/// HardDay; an ordinal is the block start plus the rank minus one, so Ranking_Hard_3rd
			/// is 30 + 2 = 32, and count is 50.
			/// </summary>
			Ranking_RankLogo_1st = 0, 
			Ranking_RankLogo_2nd, 
			Ranking_RankLogo_3rd, 
			Ranking_RankLogo_4th, 
			Ranking_RankLogo_5th, 
			Ranking_RankLogo_6th, 
			Ranking_RankLogo_7th, 
			Ranking_RankLogo_8th, 
			Ranking_RankLogo_9th, 
			Ranking_RankLogo_10th, 
			Ranking_Normal_1st, 
			Ranking_Normal_2nd, 
			Ranking_Normal_3rd, 
			Ranking_Normal_4th, 
			Ranking_Normal_5th, 
			Ranking_Normal_6th, 
			Ranking_Normal_7th, 
			Ranking_Normal_8th, 
			Ranking_Normal_9th, 
			Ranking_Normal_10th, 
			Ranking_NormalDay_1st, 
			Ranking_NormalDay_2nd, 
			Ranking_NormalDay_3rd, 
			Ranking_NormalDay_4th, 
			Ranking_NormalDay_5th, 
			Ranking_NormalDay_6th, 
			Ranking_NormalDay_7th, 
			Ranking_NormalDay_8th, 
			Ranking_NormalDay_9th, 
			Ranking_NormalDay_10th, 
			Ranking_Hard_1st, 
			Ranking_Hard_2nd, 
			Ranking_Hard_3rd, 
			Ranking_Hard_4th, 
			Ranking_Hard_5th, 
			Ranking_Hard_6th, 
			Ranking_Hard_7th, 
			Ranking_Hard_8th, 
			Ranking_Hard_9th, 
			Ranking_Hard_10th, 
			Ranking_HardDay_1st, 
			Ranking_HardDay_2nd, 
			Ranking_HardDay_3rd, 
			Ranking_HardDay_4th, 
			Ranking_HardDay_5th, 
			Ranking_HardDay_6th, 
			Ranking_HardDay_7th, 
			Ranking_HardDay_8th, 
			Ranking_HardDay_9th, 
			Ranking_HardDay_10th, 
			count	// 終端を表す
		}
		
		// レイアウト
		public enum layout_menu{
			/// <summary>
			/// Ordinals follow declaration order from Select_Back = 0, giving Select_Back2 = 1,
			/// Classic_Back = 2, Classic_Back3 = 4, TopBar = 5 and bottomBar = 6; these are the
			/// mspList positions CreateManageableTexture writes, and adding, removing or moving any
			/// member shifts the slot of every member after it.
			/// </summary>
			Select_Back = 0, 
			Select_Back2, 
			Classic_Back, 
			Classic_Back2, 
			Classic_Back3, 
			TopBar, 
			bottomBar, 
			Mode_Select_Logo, 
			Command_AwardNew, 
			Command_Base01, 
			Command_Base02, 
			Command_Base03, 
			Command_Base05, 
			Command_LogoA, 
			Command_LogoB, 
			Command_LogoD, 
			Command_LogoE, 
			Command_IconA, 
			Command_IconB, 
			Command_IconD, 
			Command_IconE, 
			Command_Select, 
			/// <summary>
			/// The eight stage groups from here through SS_StageLogo10 share one shape: six Ex
			/// entries as 05, 04, Neo, 03, 02, 01, then ten SS or Select entries in rising order
			/// from 01 to 10.
			/// </summary>
			Ex_Base_Thumbnail05, 
			Ex_Base_Thumbnail04, 
			Ex_Base_ThumbnailNeo, 
			Ex_Base_Thumbnail03, 
			Ex_Base_Thumbnail02, 
			Ex_Base_Thumbnail01, 
			SS_Base_Thumbnail01, 
			SS_Base_Thumbnail02, 
			SS_Base_Thumbnail03, 
			SS_Base_Thumbnail04, 
			SS_Base_Thumbnail05, 
			SS_Base_Thumbnail06, 
			SS_Base_Thumbnail07, 
			SS_Base_Thumbnail08, 
			SS_Base_Thumbnail09, 
			SS_Base_Thumbnail10, 
			Ex_Base_Normal05, 
			Ex_Base_Normal04, 
			Ex_Base_NormalNeo, 
			Ex_Base_Normal03, 
			Ex_Base_Normal02, 
			Ex_Base_Normal01, 
			SS_Base_Normal1, 
			SS_Base_Normal2, 
			SS_Base_Normal3, 
			SS_Base_Normal4, 
			SS_Base_Normal5, 
			SS_Base_Normal6, 
			SS_Base_Normal7, 
			SS_Base_Normal8, 
			SS_Base_Normal9, 
			SS_Base_Normal10, 
			Ex_Name5, 
			Ex_Name4, 
			Ex_NameNeo, 
			Ex_Name3, 
			Ex_Name2, 
			Ex_Name1, 
			SS_Name1, 
			SS_Name2, 
			SS_Name3, 
			SS_Name4, 
			SS_Name5, 
			SS_Name6, 
			SS_Name7, 
			SS_Name8, 
			SS_Name9, 
			SS_Name10, 
			Ex_CROWN5, // ステージ番号フォントの位置入れ替え
			Ex_CROWN4, // ステージ番号フォントの位置入れ替え
			Ex_CROWNNeo, // ステージ番号フォントの位置入れ替え
			Ex_CROWN3, // ステージ番号フォントの位置入れ替え
			Ex_CROWN2, // ステージ番号フォントの位置入れ替え
			Ex_CROWN1, // ステージ番号フォントの位置入れ替え
			SS_CROWN1, // ステージ番号フォントの位置入れ替え
			SS_CROWN2, // ステージ番号フォントの位置入れ替え
			SS_CROWN3, // ステージ番号フォントの位置入れ替え
			SS_CROWN4, // ステージ番号フォントの位置入れ替え
			SS_CROWN5, // ステージ番号フォントの位置入れ替え
			SS_CROWN6, // ステージ番号フォントの位置入れ替え
			SS_CROWN7, // ステージ番号フォントの位置入れ替え
			SS_CROWN8, // ステージ番号フォントの位置入れ替え
			SS_CROWN9, // ステージ番号フォントの位置入れ替え
			SS_CROWN10, // ステージ番号フォントの位置入れ替え
			Ex_COIN5, // ステージ番号フォントの位置入れ替え
			Ex_COIN4, // ステージ番号フォントの位置入れ替え
			Ex_COINNeo, // ステージ番号フォントの位置入れ替え
			Ex_COIN3, // ステージ番号フォントの位置入れ替え
			Ex_COIN2, // ステージ番号フォントの位置入れ替え
			Ex_COIN1, // ステージ番号フォントの位置入れ替え
			SS_COIN1, // ステージ番号フォントの位置入れ替え
			SS_COIN2, // ステージ番号フォントの位置入れ替え
			SS_COIN3, // ステージ番号フォントの位置入れ替え
			SS_COIN4, // ステージ番号フォントの位置入れ替え
			SS_COIN5, // ステージ番号フォントの位置入れ替え
			SS_COIN6, // ステージ番号フォントの位置入れ替え
			SS_COIN7, // ステージ番号フォントの位置入れ替え
			SS_COIN8, // ステージ番号フォントの位置入れ替え
			SS_COIN9, // ステージ番号フォントの位置入れ替え
			SS_COIN10, // ステージ番号フォントの位置入れ替え
			Ex_Lock_Base05, 
			Ex_Lock_Base04, 
			Ex_Lock_BaseNeo, 
			Ex_Lock_Base03, 
			Ex_Lock_Base02, 
			Ex_Lock_Base01, 
			Select_Lock_Base01, 
			Select_Lock_Base02, 
			Select_Lock_Base03, 
			Select_Lock_Base04, 
			Select_Lock_Base05, 
			Select_Lock_Base06, 
			Select_Lock_Base07, 
			Select_Lock_Base08, 
			Select_Lock_Base09, 
			Select_Lock_Base10, 
			Ex_Lock_Logo05, 
			Ex_Lock_Logo04, 
			Ex_Lock_LogoNeo, 
			Ex_Lock_Logo03, 
			Ex_Lock_Logo02, 
			Ex_Lock_Logo01, 
			Select_Lock_Logo01, 
			Select_Lock_Logo02, 
			Select_Lock_Logo03, 
			Select_Lock_Logo04, 
			Select_Lock_Logo05, 
			Select_Lock_Logo06, 
			Select_Lock_Logo07, 
			Select_Lock_Logo08, 
			Select_Lock_Logo09, 
			Select_Lock_Logo10, 
			Ex_StageLogo05, 
			Ex_StageLogo04, 
			Ex_StageLogoNeo, 
			Ex_StageLogo03, 
			Ex_StageLogo02, 
			Ex_StageLogo01, 
			SS_StageLogo01, 
			SS_StageLogo02, 
			SS_StageLogo03, 
			SS_StageLogo04, 
			SS_StageLogo05, 
			SS_StageLogo06, 
			SS_StageLogo07, 
			SS_StageLogo08, 
			SS_StageLogo09, 
			SS_StageLogo10, 
			Stage_Select_L, 
			Stage_Select_R, 
			Stage_Select, 
			SS_CoinBase, 
			SS_CoinIcon, 
			Stage_Select_Logo, 
			Stage_Lock_Base, 
			/// <summary>
			/// Six PSEX top logos numbered 11 to 16 come before the ten PS top logos 01 to 10, so
			/// the sixteen top logos run PSEX first.
			/// </summary>
			PSEX_TopLogo11, 
			PSEX_TopLogo12, 
			PSEX_TopLogo13, 
			PSEX_TopLogo14, 
			PSEX_TopLogo15, 
			PSEX_TopLogo16, 
			PS_TopLogo01, 
			PS_TopLogo02, 
			PS_TopLogo03, 
			PS_TopLogo04, 
			PS_TopLogo05, 
			PS_TopLogo06, 
			PS_TopLogo07, 
			PS_TopLogo08, 
			PS_TopLogo09, 
			PS_TopLogo10, 
			/// <summary>
			/// PS_Base, and PS_Lock_Base further down, each hold four runs of five: the plain run
			/// first, then the R, Y and B suffixed runs, with numbers 1 to 5 inside each run.
			/// </summary>
			PS_Base1, 
			PS_Base2, 
			PS_Base3, 
			PS_Base4, 
			PS_Base5, 
			PS_Base1R, 
			PS_Base2R, 
			PS_Base3R, 
			PS_Base4R, 
			PS_Base5R, 
			PS_Base1Y, 
			PS_Base2Y, 
			PS_Base3Y, 
			PS_Base4Y, 
			PS_Base5Y, 
			PS_Base1B, 
			PS_Base2B, 
			PS_Base3B, 
			PS_Base4B, 
			PS_Base5B, 
			PS_Num1, 
			PS_Num2, 
			PS_Num3, 
			PS_Num4, 
			PS_Num5, 
			PS_Crown1, 
			PS_Crown2, 
			PS_Crown3, 
			PS_Crown4, 
			PS_Crown5, 
			/// <summary>
			/// Coin slots run letter by letter, A to E, with three numbered entries per letter,
			/// fifteen in all.
			/// </summary>
			PS_CoinA1, 
			PS_CoinA2, 
			PS_CoinA3, 
			PS_CoinB1, 
			PS_CoinB2, 
			PS_CoinB3, 
			PS_CoinC1, 
			PS_CoinC2, 
			PS_CoinC3, 
			PS_CoinD1, 
			PS_CoinD2, 
			PS_CoinD3, 
			PS_CoinE1, 
			PS_CoinE2, 
			PS_CoinE3, 
			PS_Lock_Base01, 
			PS_Lock_Base02, 
			PS_Lock_Base03, 
			PS_Lock_Base04, 
			PS_Lock_Base05, 
			PS_Lock_Base01R, 
			PS_Lock_Base02R, 
			PS_Lock_Base03R, 
			PS_Lock_Base04R, 
			PS_Lock_Base05R, 
			PS_Lock_Base01Y, 
			PS_Lock_Base02Y, 
			PS_Lock_Base03Y, 
			PS_Lock_Base04Y, 
			PS_Lock_Base05Y, 
			PS_Lock_Base01B, 
			PS_Lock_Base02B, 
			PS_Lock_Base03B, 
			PS_Lock_Base04B, 
			PS_Lock_Base05B, 
			PS_Lock_Logo01, 
			PS_Lock_Logo02, 
			PS_Lock_Logo03, 
			PS_Lock_Logo04, 
			PS_Lock_Logo05, 
			Part_Select_L, 
			Part_Select_R, 
			Part_Select, 
			GP_TopLogo, 
			GP_Base01, 
			GP_Base02, 
			GP_Base03, 
			GP_Logo01, 
			GP_Logo02, 
			GP_Logo03, 
			GP_Select,
			// グランプリアイコン差し替え
			GP_Icon01, 
			GP_Icon02, 
			GP_Icon03, 
			GPR_TopLogo,
			GPR_Base,
			/// <summary>
			/// Nine rank lines, 01 to 09, come between the base and the Normal and Hard logos.
			/// </summary>
			GPR_RankLine01,
			GPR_RankLine02,
			GPR_RankLine03,
			GPR_RankLine04,
			GPR_RankLine05,
			GPR_RankLine06,
			GPR_RankLine07,
			GPR_RankLine08,
			GPR_RankLine09,
			GPR_Normal_Logo,
			GPR_Hard_Logo,
			GPR_Right_Logo,
			GPR_Left_Logo,
			Classic_Top_Logo,
			/// <summary>
			/// Each Classic group from here through Classic_Lock04 has four entries, the same
			/// number as the A to D lists in layout_classicNum.
			/// </summary>
			Classic_Base_Thumbnail01,
			Classic_Base_Thumbnail02,
			Classic_Base_Thumbnail03,
			Classic_Base_Thumbnail04,
			Classic_Base_Normal1,
			Classic_Base_Normal2,
			Classic_Base_Normal3,
			Classic_Base_Normal4,
			Classic_LogoBR1,
			Classic_LogoBR2, 
			Classic_LogoBR3,
			Classic_LogoBR4,
			Classic_Logo01,
			Classic_Logo02, 
			Classic_Logo03,
			Classic_Logo04,
			Classic_HiScoreLogo01, 
			Classic_HiScoreLogo02, 
			Classic_HiScoreLogo03, 
			Classic_HiScoreLogo04, 
			Classic_Base_Lock01,
			Classic_Base_Lock02, 
			Classic_Base_Lock03,
			Classic_Base_Lock04, 
			Classic_Lock01, 
			Classic_Lock02, 
			Classic_Lock03, 
			Classic_Lock04, 
			Classic_Select_L, 
			Classic_Select_R,
			Classic_Select, 
			Classic_Lock, 
			Classic_LockUnlock,
			Award_TopLogo,
			Award_Base,
			Award_Slider_Base,
			Award_Slider,
			/// <summary>
			/// Award_Icon01 to Award_Icon62 run without gaps even where the group comments split
			/// them, and Award_New01 follows Award_Icon62 directly, so each Award_NewNN sits 62
			/// slots after the Award_IconNN with the same number.
			/// </summary>
			Award_Icon01,
			Award_Icon02,
			Award_Icon03,
			Award_Icon04,
			Award_Icon05,
			Award_Icon06,
			Award_Icon07,
			Award_Icon08,
			Award_Icon09,
			Award_Icon10,
			// アワード14(1) 3D版かう
			Award_Icon11,
			Award_Icon12,
			Award_Icon13,
			Award_Icon14,
			Award_Icon15,
			Award_Icon16,
			Award_Icon17,
			Award_Icon18,
			Award_Icon19,
			Award_Icon20,
			Award_Icon21,
			Award_Icon22,
			Award_Icon23,
			Award_Icon24,
			// アワード14(1) 3D版おわり
			// アワード爆丸3D
			Award_Icon25,
			Award_Icon26,
			Award_Icon27,
			Award_Icon28,
			// アワード爆丸3D終
			// アワード60(2)
			Award_Icon29,
			Award_Icon30,
			Award_Icon31,
			Award_Icon32,
			Award_Icon33,
			Award_Icon34,
			Award_Icon35,
			Award_Icon36,
			Award_Icon37,
			Award_Icon38,
			// アワード14(3) 3D版はく
			Award_Icon39,
			Award_Icon40,
			Award_Icon41,
			Award_Icon42,
			Award_Icon43,
			Award_Icon44,
			Award_Icon45,
			Award_Icon46,
			Award_Icon47,
			Award_Icon48,
			Award_Icon49,
			Award_Icon50,
			Award_Icon51,
			Award_Icon52,
			Award_Icon53,
			Award_Icon54,
			// アワード14(3) 3D版おわり
			// ポール12
			Award_Icon55,
			Award_Icon56,
			Award_Icon57,
			Award_Icon58,
			Award_Icon59,
			Award_Icon60,
			Award_Icon61,
			Award_Icon62,
			Award_New01,
			Award_New02,
			Award_New03,
			Award_New04,
			Award_New05,
			Award_New06,
			Award_New07,
			Award_New08,
			Award_New09,
			Award_New10,
			Award_New11,
			Award_New12,
			Award_New13,
			Award_New14,
			Award_New15,
			Award_New16,
			Award_New17,
			Award_New18,
			Award_New19,
			Award_New20,
			// かうNEW4つ
			Award_New21,
			Award_New22,
			Award_New23,
			Award_New24,
			Award_New25,
			Award_New26,
			Award_New27,
			Award_New28,
			// 爆丸3D
			Award_New29,
			Award_New30,
			Award_New31,
			Award_New32,
			Award_New33,
			Award_New34,
			// はくNEW4
			Award_New35,
			Award_New36,
			Award_New37,
			Award_New38,
			Award_New39,
			Award_New40,
			Award_New41,
			Award_New42,
			Award_New43,
			Award_New44,
			Award_New45,
			Award_New46,
			Award_New47,
			Award_New48,
			Award_New49,
			Award_New50,
			Award_New51,
			Award_New52,
			Award_New53,
			Award_New54,
			// ポール12
			Award_New55,
			Award_New56,
			Award_New57,
			Award_New58,
			Award_New59,
			Award_New60,
			Award_New61,
			Award_New62,
			/// <summary>
			/// The credit entries close the list, so a member added after Credit_R and before count
			/// moves only count.
			/// </summary>
			Credit_TopLogo,
			Credit_L,
			Credit_R,
			count	// 終端を表す
		};
	
	
		// テクスチャをForManyから生成する
		public static void CreateManageableTexture(){
			
			// Each image path is loaded once through Sample.Support.SpriteUVFromFile, and only the
			// TextureInfo of the returned object is used; the returned objects themselves are not
			// attached to the scene here.
			var spTexture_SelectBack = Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05c.png");
			var spTexture_TopBar = Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05a.png");
			var spTexture_BottomBar = Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/05d.png");
		
			// テクスチャ指定
			getRoot().mspList[(int)layout_menu.Select_Back].TextureInfo	= spTexture_SelectBack.TextureInfo;
			// Select_Back and Select_Back2 both get the TextureInfo from the single 05c.png load,
			// so two slots show the same image from one file read.
			getRoot().mspList[(int)layout_menu.Select_Back2].TextureInfo	= spTexture_SelectBack.TextureInfo;
			// Each write indexes mspList by an enum ordinal (TopBar = 5, bottomBar = 6), so the
			// entries at those positions must already hold sprites; a missing entry throws on the
			// index or on the property set.
			getRoot().mspList[(int)layout_menu.TopBar].TextureInfo	= spTexture_TopBar.TextureInfo;
			getRoot().mspList[(int)layout_menu.bottomBar].TextureInfo	= spTexture_BottomBar.TextureInfo;
		
			// バックグラウンド設定
			var spTexture_Back = Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/classic_menu_BG.png");
		
			// テクスチャ指定 メニュー
			getRoot().mspList[(int)layout_menu.Classic_Back].TextureInfo	= spTexture_Back.TextureInfo;
			// The three classic backdrop slots, ordinals 2 to 4, share the one classic_menu_BG.png
			// load in the same way the select backdrops share theirs.
			getRoot().mspList[(int)layout_menu.Classic_Back2].TextureInfo	= spTexture_Back.TextureInfo;
			getRoot().mspList[(int)layout_menu.Classic_Back3].TextureInfo	= spTexture_Back.TextureInfo;
		
			//
			// アワード画面 アワードフィルター
			//
			var spTexture_UJp_AwardFilter = Sample.Support.SpriteUVFromFile("/Application/resources/img_PSMsize/07e_us.png");
		
			
			// The award filter is a field set by name rather than a mspList slot, and it too must
			// refer to a sprite before this runs; calling the method again reloads every file and
			// overwrites the seven mspList slots and this filter.
			getRoot().mspAwardFilter.TextureInfo	= spTexture_UJp_AwardFilter.TextureInfo;
		}
    }
}
