/*
 * Assigns every texture a fixed integer index, packed into back-to-back blocks: common, stage,
 * extra stage, road skins, edges, gimmicks and billboards. Each block's Begin equals the previous
 * block's End, so the blocks tile the range 0 to s_textureNum - 1 with no gaps or overlap. Most
 * blocks define End as Begin plus a separate Num constant, which lets later blocks move
 * automatically when a block grows. Everything is a C# const, so the values are fixed at compile
 * time and copied into the code that uses them.
 */
namespace Syvatro
{
	public static class  ChariTextureConst
{
	//	common
	public const int	s_textureCommonBegin = 0;
 
	/// <summary>
	/// The common block holds indices 0 to 15: run and rival textures at 0 to 2, bikes at 3 to 5,
	/// balloons at 6 to 8.
	/// </summary>
	public const int	s_textureRun		 = s_textureCommonBegin + 0;
	public const int	s_textureRunHand	 = s_textureCommonBegin + 1;
	public const int	s_textureRival		 = s_textureCommonBegin + 2;
	public const int	s_textureBikeRocket	 = s_textureCommonBegin + 3;
	public const int	s_textureBikePropeller= s_textureCommonBegin + 4;
	public const int	s_textureBikeGlider	 = s_textureCommonBegin + 5;
	public const int	s_textureBalloonRocket= s_textureCommonBegin + 6;
	public const int	s_textureBalloonPropeller = s_textureCommonBegin + 7;
	public const int	s_textureBalloonGlider = s_textureCommonBegin + 8;
 
	/// <summary>
	/// The five countdown frames are consecutive, 9 to 13, so a frame can be reached as
	/// s_textureCountdown01 + n for n from 0 to 4.
	/// </summary>
	public const int	s_textureCountdown01 = s_textureCommonBegin + 9;
	public const int	s_textureCountdown02 = s_textureCommonBegin + 10;
	public const int	s_textureCountdown03 = s_textureCommonBegin + 11;
	public const int	s_textureCountdown04 = s_textureCommonBegin + 12;
	public const int	s_textureCountdown05 = s_textureCommonBegin + 13;
 
	public const int	s_textureEffectSwamp = s_textureCommonBegin + 14;
	public const int	s_textureEffectQuicksand = s_textureCommonBegin + 15;
 
	/// <summary>
	/// Unlike the other blocks, the common block's size 16 is written here directly; adding a
	/// common texture means raising this offset, and every later index shifts up with it.
	/// </summary>
	public const int	s_textureCommonEnd 	 = s_textureCommonBegin + 16;
	/// <summary>
	/// Works out to 16 - 0 = 16.
	/// </summary>
	public const int	s_textureCommonNum 	 = s_textureCommonEnd - s_textureCommonBegin;
 
	//	stageCommon
	public const int	s_textureStageBegin 			= s_textureCommonEnd;
	/// <summary>
	/// The stage block starts at 16, so these four are 16, 17, 18 and 19.
	/// </summary>
	public const int	s_textureBackground01			= s_textureStageBegin + 0;
	public const int	s_textureBackground02			= s_textureStageBegin + 1;
	public const int	s_textureBackground03			= s_textureStageBegin + 2;
	public const int	s_textureForeground				= s_textureStageBegin + 3;
	/// <summary>
	/// Refers to s_textureStageNum, which is declared on the next line; C# allows this for const
	/// fields because declaration order does not matter, provided there is no circular reference.
	/// Result: 16 + 4 = 20.
	/// </summary>
	public const int	s_textureStageEnd 				= s_textureStageBegin + s_textureStageNum;
	public const int	s_textureStageNum 				= 4;
 
	//	stageExtra
	public const int	s_textureStageExtraBegin 		= s_textureStageEnd;
	/// <summary>
	/// The extra-stage block starts at 20, so these eleven entries run from 20 (Rbg3) to 30 (Ship2
	/// is 29, Ship3 is 30).
	/// </summary>
	public const int	s_textureBackgroundRbg3 		= s_textureStageExtraBegin + 0;
	public const int	s_textureBackgroundRbg4 		= s_textureStageExtraBegin + 1;
	public const int	s_textureBackgroundRbg5 		= s_textureStageExtraBegin + 2;
	public const int	s_textureBackgroundRbg0b 		= s_textureStageExtraBegin + 3;
	public const int	s_textureBackgroundRbg0c 		= s_textureStageExtraBegin + 4;
	public const int	s_textureBackgroundRbg0d 		= s_textureStageExtraBegin + 5;
	public const int	s_textureBackgroundMail 		= s_textureStageExtraBegin + 6;
	public const int	s_textureBackgroundShip 		= s_textureStageExtraBegin + 7;
	public const int	s_textureBackgroundStar 		= s_textureStageExtraBegin + 8;
	public const int	s_textureBackgroundShip2 		= s_textureStageExtraBegin + 9;
	public const int	s_textureBackgroundShip3 		= s_textureStageExtraBegin + 10;
	/// <summary>
	/// 20 + 11 = 31. The Num value must match the number of entries above it, or the last entries
	/// would collide with the skin block.
	/// </summary>
	public const int	s_textureStageExtraEnd 			= s_textureStageExtraBegin + s_textureStageExtraNum;
	public const int	s_textureStageExtraNum 			= 11;
 
	/// <summary>
	/// These four names are aliases of the stage block, with the same values 16 to 19, not separate
	/// slots; Rbg0a and Background01 both refer to index 16.
	/// </summary>
	public const int	s_textureBackgroundRbg0a 		= s_textureBackground01;
	public const int	s_textureBackgroundRbg1 		= s_textureBackground02;
	public const int	s_textureBackgroundRline 		= s_textureBackground03;
	public const int	s_textureBackgroundRbg2 		= s_textureForeground;
 
	//	skin
	public const int	s_textureSkinBegin 				= s_textureStageExtraEnd;
	/// <summary>
	/// The skin block starts at 31; the fourteen side skins are 31 to 44, in road order.
	/// </summary>
	public const int	s_textureRoad01SideSkin 		= s_textureSkinBegin + 0;
	public const int	s_textureRoad02SideSkin 		= s_textureSkinBegin + 1;
	public const int	s_textureRoad03SideSkin 		= s_textureSkinBegin + 2;
	public const int	s_textureRoad04SideSkin 		= s_textureSkinBegin + 3;
	public const int	s_textureRoad05SideSkin 		= s_textureSkinBegin + 4;
	public const int	s_textureRoad06SideSkin 		= s_textureSkinBegin + 5;
	public const int	s_textureRoad07SideSkin 		= s_textureSkinBegin + 6;
	public const int	s_textureRoad08SideSkin 		= s_textureSkinBegin + 7;
	public const int	s_textureRoad09SideSkin 		= s_textureSkinBegin + 8;
	public const int	s_textureRoad10SideSkin 		= s_textureSkinBegin + 9;
	public const int	s_textureRoad11SideSkin 		= s_textureSkinBegin + 10;
	public const int	s_textureRoad12SideSkin 		= s_textureSkinBegin + 11;
	public const int	s_textureRoad13SideSkin 		= s_textureSkinBegin + 12;
	public const int	s_textureRoad14SideSkin 		= s_textureSkinBegin + 13;
	/// <summary>
	/// The top skins follow as 45 to 58, so a road's top skin is always its side skin + 14, e.g.
	/// Road03: 33 + 14 = 47.
	/// </summary>
	public const int	s_textureRoad01TopSkin 			= s_textureSkinBegin + 14;
	public const int	s_textureRoad02TopSkin 			= s_textureSkinBegin + 15;
	public const int	s_textureRoad03TopSkin 			= s_textureSkinBegin + 16;
	public const int	s_textureRoad04TopSkin 			= s_textureSkinBegin + 17;
	public const int	s_textureRoad05TopSkin 			= s_textureSkinBegin + 18;
	public const int	s_textureRoad06TopSkin 			= s_textureSkinBegin + 19;
	public const int	s_textureRoad07TopSkin 			= s_textureSkinBegin + 20;
	public const int	s_textureRoad08TopSkin 			= s_textureSkinBegin + 21;
	public const int	s_textureRoad09TopSkin 			= s_textureSkinBegin + 22;
	public const int	s_textureRoad10TopSkin 			= s_textureSkinBegin + 23;
	public const int	s_textureRoad11TopSkin 			= s_textureSkinBegin + 24;
	public const int	s_textureRoad12TopSkin 			= s_textureSkinBegin + 25;
	public const int	s_textureRoad13TopSkin 			= s_textureSkinBegin + 26;
	public const int	s_textureRoad14TopSkin 			= s_textureSkinBegin + 27;
	/// <summary>
	/// 31 + 28 = 59.
	/// </summary>
	public const int	s_textureSkinEnd 				= s_textureSkinBegin + s_textureSkinNum;
	public const int	s_textureSkinNum 				= 28;
	/// <summary>
	/// Integer division: 31 + 28 / 2 - 1 = 31 + 14 - 1 = 44, which is the index of
	/// s_textureRoad14SideSkin, the last side skin.
	/// </summary>
	public const int	s_textureRoadMaxSideSkin 		= s_textureSkinBegin + s_textureSkinNum / 2 - 1;
	/// <summary>
	/// 31 + 28 - 1 = 58, the index of s_textureRoad14TopSkin, the last top skin.
	/// </summary>
	public const int	s_textureRoadMaxTopSkin 		= s_textureSkinBegin + s_textureSkinNum - 1;
 
	//	edge
	public const int	s_textureEdgeBegin				= s_textureSkinEnd;
	/// <summary>
	/// The edge block starts at 59: bottom 59, left 60, right 61, atlas 62. It ends at 63.
	/// </summary>
	public const int	s_textureEdgeBottom				= s_textureEdgeBegin + 0;
	public const int	s_textureEdgeLeft				= s_textureEdgeBegin + 1;
	public const int	s_textureEdgeRight				= s_textureEdgeBegin + 2;
	public const int	s_textureEdgeAtlas				= s_textureEdgeBegin + 3;
	public const int	s_textureEdgeEnd				= s_textureEdgeBegin + s_textureEdgeNum;
	public const int	s_textureEdgeNum				= 4;
 
	//	gimmick
	public const int	s_textureGimmickBegin			= s_textureEdgeEnd;
	/// <summary>
	/// The gimmick block starts at 63, and its seventeen entries run from 63 (FallingBlock00) to 79
	/// (Caber).
	/// </summary>
	public const int	s_textureGimmickFallingBlock00	= s_textureGimmickBegin + 0;			//	落下ブロック00
	public const int	s_textureGimmickFallingBlock01	= s_textureGimmickBegin + 1;			//	落下ブロック01
	public const int	s_textureGimmickFan				= s_textureGimmickBegin + 2;			//	扇風機1
	public const int	s_textureGimmickGoal			= s_textureGimmickBegin + 3;			//	ゴール旗
	public const int	s_textureGimmickTrampoline00	= s_textureGimmickBegin + 4;			//	ばね？
	public const int	s_textureGimmickMedal			= s_textureGimmickBegin + 5;			//	メダル
	public const int	s_textureGimmickCrystal			= s_textureGimmickBegin + 6;			//	クリスタル
	public const int	s_textureGimmickBridge01		= s_textureGimmickBegin + 7;			//	橋01
	public const int	s_textureGimmickBridge02		= s_textureGimmickBegin + 8;			//	橋02
	public const int	s_textureGimmickSwamp01			= s_textureGimmickBegin + 9;			//	沼
	public const int	s_textureGimmickCannon			= s_textureGimmickBegin + 10;
	public const int	s_textureGimmickFrailBlock		= s_textureGimmickBegin + 11;			//	崩れやすいブロック
	public const int	s_textureGimmickMovingBlock		= s_textureGimmickBegin + 12;			//	転ブロ
	public const int	s_textureGimmickNeedle			= s_textureGimmickBegin + 13;			//	針
	public const int	s_textureGimmickBird			= s_textureGimmickBegin + 14;			//	鳥
	public const int	s_textureGimmickQuicksand		= s_textureGimmickBegin + 15;			//	流砂
	public const int	s_textureGimmickCaber 			= s_textureGimmickBegin + 16;			//	丸太
	/// <summary>
	/// 63 + 17 = 80. A new gimmick needs s_textureGimmickNum raised, or its index would land on
	/// s_textureBillboard01.
	/// </summary>
	public const int	s_textureGimmickEnd				= s_textureGimmickBegin + s_textureGimmickNum;
	public const int	s_textureGimmickNum				= 17;
 
 
	//	billboard
	public const int	s_textureBillboardBegin			= s_textureGimmickEnd;
	/// <summary>
	/// The billboard block starts at 80, so Billboard01 to Billboard28 are 80 to 107, and
	/// BillboardNN is always 80 + NN - 1.
	/// </summary>
	public const int	s_textureBillboard01			= s_textureBillboardBegin + 0;
	public const int	s_textureBillboard02			= s_textureBillboardBegin + 1;
	public const int	s_textureBillboard03			= s_textureBillboardBegin + 2;
	public const int	s_textureBillboard04			= s_textureBillboardBegin + 3;
	public const int	s_textureBillboard05			= s_textureBillboardBegin + 4;
	public const int	s_textureBillboard06			= s_textureBillboardBegin + 5;
	public const int	s_textureBillboard07			= s_textureBillboardBegin + 6;
	public const int	s_textureBillboard08			= s_textureBillboardBegin + 7;
	public const int	s_textureBillboard09			= s_textureBillboardBegin + 8;
	public const int	s_textureBillboard10			= s_textureBillboardBegin + 9;
	public const int	s_textureBillboard11			= s_textureBillboardBegin + 10;
	public const int	s_textureBillboard12			= s_textureBillboardBegin + 11;
	public const int	s_textureBillboard13			= s_textureBillboardBegin + 12;
	public const int	s_textureBillboard14			= s_textureBillboardBegin + 13;
	public const int	s_textureBillboard15			= s_textureBillboardBegin + 14;
	public const int	s_textureBillboard16			= s_textureBillboardBegin + 15;
	public const int	s_textureBillboard17			= s_textureBillboardBegin + 16;
	public const int	s_textureBillboard18			= s_textureBillboardBegin + 17;
	public const int	s_textureBillboard19			= s_textureBillboardBegin + 18;
	public const int	s_textureBillboard20			= s_textureBillboardBegin + 19;
	public const int	s_textureBillboard21			= s_textureBillboardBegin + 20;
	public const int	s_textureBillboard22			= s_textureBillboardBegin + 21;
	public const int	s_textureBillboard23			= s_textureBillboardBegin + 22;
	public const int	s_textureBillboard24			= s_textureBillboardBegin + 23;
	public const int	s_textureBillboard25			= s_textureBillboardBegin + 24;
	public const int	s_textureBillboard26			= s_textureBillboardBegin + 25;
	public const int	s_textureBillboard27			= s_textureBillboardBegin + 26;
	public const int	s_textureBillboard28			= s_textureBillboardBegin + 27;
	public const int	s_textureBillboardEnd			= s_textureBillboardBegin + s_textureBillboardNum;
	public const int	s_textureBillboardNum			= 28;
 
 
	/// <summary>
	/// Equals the last block's End, 80 + 28 = 108; a table indexed by these constants needs exactly
	/// this many slots, 0 to 107.
	/// </summary>
	public const int	s_textureNum					= s_textureBillboardEnd;
}
}
