/// <summary>
/// Holds the string constants the game uses to find its images, sounds, stage XML and particle
/// sheet, plus a nested enum of integer slot IDs. Most image values are absolute paths under
/// "/Application/resources/", spread across the img_PSMsize, img_PSMcourse, image, img and particle
/// folders. Sound constants come in two forms: a few full paths under "/Application/sound/", and
/// bare file names (the _TAG, SE_ and ME_ entries from BGM_GAMEBGM_TAG on) that are relative to
/// SOUND_ROOT. A few entries are prefixes with no extension, so callers must add the rest of the
/// name. Every value is const, so it is compiled into each place that uses it, and code in other
/// assemblies must be rebuilt to see a change.
/// </summary>
public static class ResourcesIndex
{
	/// <summary>
	/// This first group uses full absolute paths in the "image" folder, so each value is already a
	/// complete path and needs no root or prefix added.
	/// </summary>
	public const string DEBUG_FONT = "/Application/resources/image/DebugFont.png";  
	public const string IMG_TITLE_LOGO = "/Application/resources/image/SimpleShooting.png";  
	public const string IMG_PRESS_START_LOGO = "/Application/resources/image/PressStart.png";  
	public const string IMG_GAME_OVER_LOGO = "/Application/resources/image/GameOver.png";
	/// <summary>
	/// These three sit under img_PSMsize, not image. The ID enum below declares Player = 0,
	/// PlayerJump = 1 and Rival = 2 in the same order as these constants.
	/// </summary>
	public const string IMG_PLAYER = "/Application/resources/img_PSMsize/tyariso_run_anim_all.png";
	public const string IMG_PLAYER_JUMP = "/Application/resources/img_PSMsize/tyariso_run_hand_.png";
	public const string IMG_RIVAL = "/Application/resources/img_PSMsize/rival_run_anim_all.png";
	
	public const string IMG_STAR = "/Application/resources/image/Star.png";  
	public const string IMG_BULLET = "/Application/resources/image/Bullet.png";	    
	public const string IMG_ENEMY = "/Application/resources/image/Enemy.png";	    
	public const string IMG_ENEMY_BULLET = "/Application/resources/image/EnemyBullet.png";    
	public const string IMG_GRAYSMOKE = "/Application/resources/image/GraySmoke.png";    
	
	/// <summary>
	/// These three are already full paths under "/Application/sound/". Putting SOUND_ROOT in front
	/// of them would repeat the folder, unlike the bare names further down.
	/// </summary>
	public const string SE_BULLET = "/Application/sound/Bullet.wav";    
	public const string SE_EXPLOSION = "/Application/sound/Explosion.wav";
	public const string BGM_GAMEBGM = "/Application/sound/GameBgm.mp3";
	
	//サウンドのルートディレクトリから見たパス
	public const string SOUND_ROOT = "/Application/sound/";
	
	/// <summary>
	/// This is a bare file name to be resolved against SOUND_ROOT. SOUND_ROOT + BGM_GAMEBGM_TAG
	/// gives "/Application/sound/GameBgm.mp3", the same string as BGM_GAMEBGM, so both constants
	/// name one file.
	/// </summary>
	public const string BGM_GAMEBGM_TAG = "GameBgm.mp3";
	public const string BGM_GAMEBGM2_TAG = "SoundBGM002.mp3";
	
	/// <summary>
	/// The stage music tags run 1 to 8, but no BGM_STAGE_6_TAG is declared. Code that picks a tag
	/// by stage number finds no constant for 6.
	/// </summary>
	public const string BGM_STAGE_1_TAG = "SoundBGM101.mp3";
	public const string BGM_STAGE_2_TAG = "SoundBGM102.mp3";
	public const string BGM_STAGE_3_TAG = "SoundBGM103.mp3";
	public const string BGM_STAGE_4_TAG = "SoundBGM104.mp3";
	public const string BGM_STAGE_5_TAG = "SoundBGM105.mp3";
	public const string BGM_STAGE_7_TAG = "SoundBGM107.mp3";
	public const string BGM_STAGE_8_TAG = "SoundBGM108.mp3";
	/// <summary>
	/// This tag also carries subfolders, so it resolves to
	/// "/Application/sound/doja/Syvatro2nd/bgm1.mp3" under SOUND_ROOT.
	/// </summary>
	public const string BGM_STAGE_CLASSIC_TAG = "doja/Syvatro2nd/bgm1.mp3";
	
	/// <summary>
	/// Effect names are bare file names, like the music tags, and also resolve under SOUND_ROOT;
	/// for example, SOUND_ROOT + SE_DECISION gives "/Application/sound/SoundSE001.wav". They must
	/// not start with a slash, because SOUND_ROOT already ends with one.
	/// </summary>
	public const string SE_DECISION = "SoundSE001.wav";
	public const string SE_CANCEL = "SoundSE002.wav";
	public const string SE_ERROR = "SoundSE003.wav";
	public const string SE_CURSOR = "SoundSE004.wav";
	public const string SE_SAVE = "";
	public const string SE_SIGNAL_COUNT = "SoundSE006.wav";
	public const string SE_SIGNAL_GO = "SoundSE007.wav";
	/// <summary>
	/// The three jump effects use consecutive file numbers 101, 102 and 103 in the same order as
	/// their suffixes 1 to 3.
	/// </summary>
	public const string SE_JUMP_1 = "SoundSE101.wav";
	public const string SE_JUMP_2 = "SoundSE102.wav";
	public const string SE_JUMP_3 = "SoundSE103.wav";
	
	public const string SE_MISS = "SoundSE104.wav";
	public const string SE_TRAMPLE = "SoundSE105.wav";
	public const string SE_EQUIP_OFF = "SoundSE106.wav";
	
	/// <summary>
	/// The equip sounds use the same ROCKET, PROPELLER and GLIDER names as the bike images
	/// GAME_IMAGE_COMMON_03 to _05 further down.
	/// </summary>
	public const string SE_EQUIP_ROCKET = "SoundSE202.wav";
	public const string SE_EQUIP_PROPELLER = "SoundSE203.wav";
	public const string SE_EQUIP_GLIDER = "SoundSE204.wav";
	public const string SE_TRAMPOLINE = "SoundSE301.wav";
	
	public const string SE_SWAMP = "SoundSE303.wav";
	public const string SE_CRUMBLE = "SoundSE306.wav";
	public const string SE_CANNON_ENTER = "SoundSE308.wav";
	public const string SE_CANNON_FIRE = "SoundSE309.wav";
	
	public const string SE_RATTLE = "SoundSE316.wav";
	
	public const string SE_MEDAL_PROGRESS= "SoundSE318.wav";
	public const string SE_MEDAL_COMPLETE = "SoundSE319.wav";
	
	/// <summary>
	/// SE_BELL is the only effect name here with a suffix after its number.
	/// </summary>
	public const string SE_BELL = "SoundSE402_LR.wav";
	public const string SE_CABER = "SoundSE501.wav";
	
	public const string SE_WARBLE = "SoundSE604.wav";
	
	/// <summary>
	/// The ME_ entries are .wav files even though their names begin SoundBGM, so they take the
	/// effect format, not the .mp3 format the BGM tags use.
	/// </summary>
	public const string ME_READY = "SoundBGM201.wav";
	public const string ME_GOAL = "SoundBGM202.wav";
	
	
	/// <summary>
	/// The four background images are numbered 01 to 04 in both the constant names and the file
	/// names.
	/// </summary>
	public const string IMG_BG01 = "/Application/resources/image/BG_01.png";    
	public const string IMG_BG02 = "/Application/resources/image/BG_02.png";    
	public const string IMG_BG03 = "/Application/resources/image/BG_03.png";    
	public const string IMG_BG04 = "/Application/resources/image/BG_04.png";    
	public const string IMG_COIN = "/Application/resources/image/coin.png";
	/// <summary>
	/// IMG_LOGO and IMG_BUTTON come from img_PSMsize and carry the _us suffix, while IMG_COIN and
	/// IMG_OBI stay in the image folder.
	/// </summary>
	public const string IMG_LOGO = "/Application/resources/img_PSMsize/logo_us.png";
	public const string IMG_OBI = "/Application/resources/image/obi.png";
	public const string IMG_BUTTON = "/Application/resources/img_PSMsize/01_pressanybutton_us.png";
	
	/// <summary>
	/// This stage file lives in the stage subfolder of resources.
	/// </summary>
	public const string XML_STAGE_01 = "/Application/resources/stage/01Paris_1-1.xml";
	/// <summary>
	/// This is only the resources root, not the stage folder. A relative stage name must carry its
	/// own "stage/" part: XML_STAGE_HEAD + "stage/01Paris_1-1.xml" equals XML_STAGE_01.
	/// </summary>
	public const string XML_STAGE_HEAD = "/Application/resources/";
	
	/// <summary>
	/// The course road textures come in side and top pairs, 01 and 02. Only the top files carry the
	/// _s suffix, so the side and top names cannot be built from each other by swapping one word.
	/// </summary>
	public const string GAME_IMAGE_SIDE_01 = "/Application/resources/img_PSMcourse/Texture01ParisRoad01SideSkin.png";
	public const string GAME_IMAGE_SIDE_02 = "/Application/resources/img_PSMcourse/Texture01ParisRoad02SideSkin.png";
	
	public const string GAME_IMAGE_TOP_01 = "/Application/resources/img_PSMcourse/Texture01ParisRoad01TopSkin_s.png";
	public const string GAME_IMAGE_TOP_02 = "/Application/resources/img_PSMcourse/Texture01ParisRoad02TopSkin_s.png";
	
	/// <summary>
	/// The countdown images run 12e, 12f, 12g and 12h for 3, 2, 1 and GO, so the letter rises as
	/// the count falls.
	/// </summary>
	public const string GAME_COMMAND_COUNTDOWN_3 = "/Application/resources/img_PSMsize/12e.png";
	public const string GAME_COMMAND_COUNTDOWN_2 = "/Application/resources/img_PSMsize/12f.png";
	public const string GAME_COMMAND_COUNTDOWN_1 = "/Application/resources/img_PSMsize/12g.png";
	public const string GAME_COMMAND_COUNTDOWN_GO = "/Application/resources/img_PSMsize/12h.png";
	public const string GAME_COMMAND_WORLD_LOGO = "/Application/resources/img_PSMsize/12a.png";
	public const string GAME_COMMAND_STAGE_LOGO = "/Application/resources/img_PSMsize/12b.png";
	public const string GAME_COMMAND_STAGE_LOGOEX = "/Application/resources/img_PSMsize/12b02.png";
	public const string GAME_COMMAND_STAGE_HF = "/Application/resources/img_PSMsize/12c.png";
	public const string GAME_COMMAND_COIN_BASE = "/Application/resources/img_PSMsize/12m.png";
	public const string GAME_COMMAND_GET_COIN = "/Application/resources/img_PSMsize/12k.png";
	public const string GAME_COMMAND_BASE = "/Application/resources/img_PSMsize/13d.png";
	public const string GAME_COMMAND_SELECT = "/Application/resources/img_PSMsize/13e.png";
	/// <summary>
	/// NEXT, RETRY and EXIT use numbers 01, 03 and 04 in both the 13b label set and the 13a icon
	/// set. CONTINUE, declared further down, fills number 02 in both sets.
	/// </summary>
	public const string GAME_COMMAND_NEXT = "/Application/resources/img_PSMsize/13b01.png";
	public const string GAME_COMMAND_RETRY = "/Application/resources/img_PSMsize/13b03.png";
	public const string GAME_COMMAND_EXIT = "/Application/resources/img_PSMsize/13b04.png";
	public const string GAME_COMMAND_NEXT_ICON = "/Application/resources/img_PSMsize/13a01.png";
	public const string GAME_COMMAND_RETRY_ICON = "/Application/resources/img_PSMsize/13a03.png";
	public const string GAME_COMMAND_EXIT_ICON = "/Application/resources/img_PSMsize/13a04.png";
	public const string GAME_GAMEOVER_FAILED = "/Application/resources/img_PSMsize/14a.png";
	public const string GAME_LOGO_GOAL = "/Application/resources/img_PSMsize/15a.png";
	public const string GAME_RESULT_LOGO = "/Application/resources/img_PSMsize/16a.png";
	public const string GAME_RESULT_BASE = "/Application/resources/img_PSMsize/16b.png";
	public const string GAME_RESULT_LINE = "/Application/resources/img_PSMsize/16c.png";
	public const string GAME_RESULT_KING_ICON = "/Application/resources/img_PSMsize/16d.png";
	public const string GAME_RESULT_COIN_ICON = "/Application/resources/img_PSMsize/16e.png";
	public const string GAME_RESULT_COIN_BACK = "/Application/resources/img_PSMsize/16f.png";
	
	/// <summary>
	/// This is a prefix with no number or extension. Appending two digits and ".png" reproduces the
	/// numbered constants only for 01 to 08 and 10. Number 09 ends in _us, and 11 to 16 point to
	/// file numbers 15, 16, 17, 20, 18 and 19, so a built name and the matching constant can
	/// differ.
	/// </summary>
	public const string GAME_COMMAND_STAGE_NAME_ = "/Application/resources/img_PSMsize/12d";
	public const string GAME_COMMAND_STAGE_NAME_01 = "/Application/resources/img_PSMsize/12d01.png";
	public const string GAME_COMMAND_STAGE_NAME_02 = "/Application/resources/img_PSMsize/12d02.png";
	public const string GAME_COMMAND_STAGE_NAME_03 = "/Application/resources/img_PSMsize/12d03.png";
	public const string GAME_COMMAND_STAGE_NAME_04 = "/Application/resources/img_PSMsize/12d04.png";
	public const string GAME_COMMAND_STAGE_NAME_05 = "/Application/resources/img_PSMsize/12d05.png";
	public const string GAME_COMMAND_STAGE_NAME_06 = "/Application/resources/img_PSMsize/12d06.png";
	public const string GAME_COMMAND_STAGE_NAME_07 = "/Application/resources/img_PSMsize/12d07.png";
	public const string GAME_COMMAND_STAGE_NAME_08 = "/Application/resources/img_PSMsize/12d08.png";
	/// <summary>
	/// The _us suffix appears on 09 and on 11 to 16 only.
	/// </summary>
	public const string GAME_COMMAND_STAGE_NAME_09 = "/Application/resources/img_PSMsize/12d09_us.png";
	public const string GAME_COMMAND_STAGE_NAME_10 = "/Application/resources/img_PSMsize/12d10.png";
	public const string GAME_COMMAND_STAGE_NAME_11 = "/Application/resources/img_PSMsize/12d15_us.png";
	public const string GAME_COMMAND_STAGE_NAME_12 = "/Application/resources/img_PSMsize/12d16_us.png";
	public const string GAME_COMMAND_STAGE_NAME_13 = "/Application/resources/img_PSMsize/12d17_us.png";
	public const string GAME_COMMAND_STAGE_NAME_14 = "/Application/resources/img_PSMsize/12d20_us.png";
	public const string GAME_COMMAND_STAGE_NAME_15 = "/Application/resources/img_PSMsize/12d18_us.png";
	public const string GAME_COMMAND_STAGE_NAME_16 = "/Application/resources/img_PSMsize/12d19_us.png";
	/// <summary>
	/// This is a prefix ending in "12s0" with no extension; the caller must append the rest of the
	/// file name before loading.
	/// </summary>
	public const string GAME_NUM = "/Application/resources/img_PSMsize/12s0";
	
	/// <summary>
	/// This is a prefix ending in "09w_0". Prefix + "5" + ".png" gives ".../09w_05.png", equal to
	/// GAME_STAGE_NUM_5, but the same rule for 10 gives "09w_010.png", not GAME_STAGE_NUM_10's
	/// "09w_10.png". Building names from the prefix holds only for 0 to 9.
	/// </summary>
	public const string GAME_STAGE_NUM = "/Application/resources/img_PSMsize/09w_0";
	public const string GAME_STAGE_NUM_0 = "/Application/resources/img_PSMsize/09w_00.png";
	public const string GAME_STAGE_NUM_1 = "/Application/resources/img_PSMsize/09w_01.png";
	public const string GAME_STAGE_NUM_2 = "/Application/resources/img_PSMsize/09w_02.png";
	public const string GAME_STAGE_NUM_3 = "/Application/resources/img_PSMsize/09w_03.png";
	public const string GAME_STAGE_NUM_4 = "/Application/resources/img_PSMsize/09w_04.png";
	public const string GAME_STAGE_NUM_5 = "/Application/resources/img_PSMsize/09w_05.png";
	public const string GAME_STAGE_NUM_6 = "/Application/resources/img_PSMsize/09w_06.png";
	public const string GAME_STAGE_NUM_7 = "/Application/resources/img_PSMsize/09w_07.png";
	public const string GAME_STAGE_NUM_8 = "/Application/resources/img_PSMsize/09w_08.png";
	public const string GAME_STAGE_NUM_9 = "/Application/resources/img_PSMsize/09w_09.png";
	public const string GAME_STAGE_NUM_10 = "/Application/resources/img_PSMsize/09w_10.png";
	public const string GAME_STAGE_NUM_11 = "/Application/resources/img_PSMsize/09w_11.png";
	public const string GAME_STAGE_NUM_12 = "/Application/resources/img_PSMsize/09w_12.png";
	
	/// <summary>
	/// This continues the 09w_ file series at 13, right after GAME_STAGE_NUM_12, even though it is
	/// not a stage number.
	/// </summary>
	public const string GAME_CLASSIC_HISCORE_LOGO = "/Application/resources/img_PSMsize/09w_13.png";
	
	/// <summary>
	/// This is the same path as GAME_IMAGE_GIMMICK_N_05 and GAME_IMAGE_GIMMICK_05, so all three
	/// constants name one file.
	/// </summary>
	public const string GAME_IMAGE_MEDAL = "/Application/resources/img_PSMsize/medal_large.png";
	
	/// <summary>
	/// CONTINUE takes number 02 in the 13b label set and the 13a icon set, between NEXT (01) and
	/// RETRY (03).
	/// </summary>
	public const string GAME_COMMAND_PAUSE = "/Application/resources/img_PSMsize/13c.png";
	public const string GAME_COMMAND_CONTINUE = "/Application/resources/img_PSMsize/13b02.png";
	public const string GAME_COMMAND_CONTINUE_ICON = "/Application/resources/img_PSMsize/13a02.png";
	public const string GAME_SELECT_BACK = "/Application/resources/img_PSMsize/05c.png";
	public const string GAME_CLASSIC_BG = "/Application/resources/img_PSMsize/classic_menu_BG.png";
	public const string GAME_SELECT_TOP = "/Application/resources/img_PSMsize/05a.png";
	public const string GAME_SELECT_BOTTOM = "/Application/resources/img_PSMsize/05d.png";
	public const string GAME_SELECT_MODE_LOGO = "/Application/resources/img_PSMsize/08a.png";
	public const string GAME_SELECT_COMMAND_BASE = "/Application/resources/img_PSMsize/08b.png";
	public const string GAME_SELECT_COMMAND_SELECT = "/Application/resources/img_PSMsize/08e.png";
	/// <summary>
	/// The five mode entries pair up by letter: LOGO_A to LOGO_E use 08d01 to 08d05, and ICON_A to
	/// ICON_E use 08c01 to 08c05 in the same order.
	/// </summary>
	public const string GAME_SELECT_COMMAND_LOGO_A = "/Application/resources/img_PSMsize/08d01.png";
	public const string GAME_SELECT_COMMAND_LOGO_B = "/Application/resources/img_PSMsize/08d02.png";
	public const string GAME_SELECT_COMMAND_LOGO_C = "/Application/resources/img_PSMsize/08d03.png";
	public const string GAME_SELECT_COMMAND_LOGO_D = "/Application/resources/img_PSMsize/08d04.png";
	public const string GAME_SELECT_COMMAND_LOGO_E = "/Application/resources/img_PSMsize/08d05.png";
	public const string GAME_SELECT_COMMAND_ICON_A = "/Application/resources/img_PSMsize/08c01.png";
	public const string GAME_SELECT_COMMAND_ICON_B = "/Application/resources/img_PSMsize/08c02.png";
	public const string GAME_SELECT_COMMAND_ICON_C = "/Application/resources/img_PSMsize/08c03.png";
	public const string GAME_SELECT_COMMAND_ICON_D = "/Application/resources/img_PSMsize/08c04.png";
	public const string GAME_SELECT_COMMAND_ICON_E = "/Application/resources/img_PSMsize/08c05.png";
	public const string GAME_SELECT_LOCK_LOGO = "/Application/resources/img_PSMsize/09e.png";
	/// <summary>
	/// The lock windows come in a plain variant and variants suffixed R, Y and B. The same suffix
	/// order maps to file numbers 01 to 04 in the b09g bases, the 09d stage-select bases and the
	/// b09k part-select bases.
	/// </summary>
	public const string GAME_SELECT_LOCK_BACK01 = "/Application/resources/img_PSMsize/9e_window.png";
	public const string GAME_SELECT_LOCK_BACKR = "/Application/resources/img_PSMsize/9e_window_ex.png";
	public const string GAME_SELECT_LOCK_BACKY = "/Application/resources/img_PSMsize/9e_window_ex2.png";
	public const string GAME_SELECT_LOCK_BACKB = "/Application/resources/img_PSMsize/9e_window_ex3.png";
	public const string GAME_SELECT_LOCK_BASE01S = "/Application/resources/img_PSMsize/b09g01.png";
	public const string GAME_SELECT_LOCK_BASE01SR = "/Application/resources/img_PSMsize/b09g02.png";
	public const string GAME_SELECT_LOCK_BASE01SY = "/Application/resources/img_PSMsize/b09g03.png";
	public const string GAME_SELECT_LOCK_BASE01SB = "/Application/resources/img_PSMsize/b09g04.png";
	public const string GAME_STAGE_SELECT_LOGO = "/Application/resources/img_PSMsize/09a.png";
	public const string GAME_SS_COINBASE = "/Application/resources/img_PSMsize/09m.png";
	/// <summary>
	/// GAME_SS_COINICON and GAME_SS_COIN_ICON, declared further down, are both 09t.png, so either
	/// constant loads the same file.
	/// </summary>
	public const string GAME_SS_COINICON = "/Application/resources/img_PSMsize/09t.png";
	public const string GAME_SS_BASE_NORMAL = "/Application/resources/img_PSMsize/09d01.png";
	public const string GAME_SS_BASE_EXR = "/Application/resources/img_PSMsize/09d02.png";
	public const string GAME_SS_BASE_EXY = "/Application/resources/img_PSMsize/09d03.png";
	public const string GAME_SS_BASE_EXB = "/Application/resources/img_PSMsize/09d04.png";
	/// <summary>
	/// Thumbnails are declared for 01 to 10, then 15 and 16. No constant exists for 11 to 14, so
	/// code that indexes thumbnails by a running number has gaps there.
	/// </summary>
	public const string GAME_SS_THUMBNAIL01 = "/Application/resources/img_PSMsize/09c01.png";
	public const string GAME_SS_THUMBNAIL02 = "/Application/resources/img_PSMsize/09c02.png";
	public const string GAME_SS_THUMBNAIL03 = "/Application/resources/img_PSMsize/09c03.png";
	public const string GAME_SS_THUMBNAIL04 = "/Application/resources/img_PSMsize/09c04.png";
	public const string GAME_SS_THUMBNAIL05 = "/Application/resources/img_PSMsize/09c05.png";
	public const string GAME_SS_THUMBNAIL06 = "/Application/resources/img_PSMsize/09c06.png";
	public const string GAME_SS_THUMBNAIL07 = "/Application/resources/img_PSMsize/09c07.png";
	public const string GAME_SS_THUMBNAIL08 = "/Application/resources/img_PSMsize/09c08.png";
	public const string GAME_SS_THUMBNAIL09 = "/Application/resources/img_PSMsize/09c09.png";
	public const string GAME_SS_THUMBNAIL10 = "/Application/resources/img_PSMsize/09c10.png";
	public const string GAME_SS_THUMBNAIL15 = "/Application/resources/img_PSMsize/09c15.png";
	public const string GAME_SS_THUMBNAIL16 = "/Application/resources/img_PSMsize/09c16.png";
	public const string GAME_SS_STAGELOGO = "/Application/resources/img_PSMsize/09f.png";
	public const string GAME_SS_STAGESTAR = "/Application/resources/img_PSMsize/09_star.png";
	/// <summary>
	/// The stage names 01 to 11 follow their file numbers, with _us on 09 and 11.
	/// </summary>
	public const string GAME_SS_NAME01 = "/Application/resources/img_PSMsize/09b01.png";
	public const string GAME_SS_NAME02 = "/Application/resources/img_PSMsize/09b02.png";
	public const string GAME_SS_NAME03 = "/Application/resources/img_PSMsize/09b03.png";
	public const string GAME_SS_NAME04 = "/Application/resources/img_PSMsize/09b04.png";
	public const string GAME_SS_NAME05 = "/Application/resources/img_PSMsize/09b05.png";
	public const string GAME_SS_NAME06 = "/Application/resources/img_PSMsize/09b06.png";
	public const string GAME_SS_NAME07 = "/Application/resources/img_PSMsize/09b07.png";
	public const string GAME_SS_NAME08 = "/Application/resources/img_PSMsize/09b08.png";
	public const string GAME_SS_NAME09 = "/Application/resources/img_PSMsize/09b09_us.png";
	public const string GAME_SS_NAME10 = "/Application/resources/img_PSMsize/09b10.png";
	public const string GAME_SS_NAME11 = "/Application/resources/img_PSMsize/09b11_us.png";
	/// <summary>
	/// From 12 on, the constant number is not the file number: NAME12 to NAME16 point to 09b16,
	/// 09b17, 09b20, 09b18 and 09b19. These are the same file numbers as GAME_COMMAND_STAGE_NAME_12
	/// to _16.
	/// </summary>
	public const string GAME_SS_NAME12 = "/Application/resources/img_PSMsize/09b16_us.png";
	public const string GAME_SS_NAME13 = "/Application/resources/img_PSMsize/09b17_us.png";
	public const string GAME_SS_NAME14 = "/Application/resources/img_PSMsize/09b20_us.png";
	public const string GAME_SS_NAME15 = "/Application/resources/img_PSMsize/09b18_us.png";
	public const string GAME_SS_NAME16 = "/Application/resources/img_PSMsize/09b19_us.png";
	public const string GAME_SS_CROWN_ICON = "/Application/resources/img_PSMsize/09u.png";
	public const string GAME_SS_COIN_ICON = "/Application/resources/img_PSMsize/09t.png";
	/// <summary>
	/// The stage select uses 09p01 and 09p02 for L and R, and the part select further down uses
	/// b09n01 and b09n02 for L and R in the same order.
	/// </summary>
	public const string GAME_STAGE_SELECT_L = "/Application/resources/img_PSMsize/09p01.png";
	public const string GAME_STAGE_SELECT_R = "/Application/resources/img_PSMsize/09p02.png";
	public const string GAME_STAGE_SELECT = "/Application/resources/img_PSMsize/09k01.png";
	public const string GAME_PS_BASE = "/Application/resources/img_PSMsize/b09k01.png";
	/// <summary>
	/// The part-select numbers 1 to 5 map to files b09a01 to b09a05 in the same order.
	/// </summary>
	public const string GAME_PS_NUM1 = "/Application/resources/img_PSMsize/b09a01.png";
	public const string GAME_PS_NUM2 = "/Application/resources/img_PSMsize/b09a02.png";
	public const string GAME_PS_NUM3 = "/Application/resources/img_PSMsize/b09a03.png";
	public const string GAME_PS_NUM4 = "/Application/resources/img_PSMsize/b09a04.png";
	public const string GAME_PS_NUM5 = "/Application/resources/img_PSMsize/b09a05.png";
	public const string GAME_PS_BASER = "/Application/resources/img_PSMsize/b09k02.png";
	public const string GAME_PS_BASEY = "/Application/resources/img_PSMsize/b09k03.png";
	public const string GAME_PS_BASEB = "/Application/resources/img_PSMsize/b09k04.png";
	public const string GAME_PS_CROWN_ICON = "/Application/resources/img_PSMsize/b09b.png";
	public const string GAME_PS_COIN_ICON = "/Application/resources/img_PSMsize/b09c.png";
	public const string GAME_PART_SELECT_L = "/Application/resources/img_PSMsize/b09n01.png";
	public const string GAME_PART_SELECT_R = "/Application/resources/img_PSMsize/b09n02.png";
	public const string GAME_PART_SELECT = "/Application/resources/img_PSMsize/b09m.png";
	/// <summary>
	/// The GP logos NORMAL, HARD and RANKING are 18a01, 18a02 and 18a03. The ranking and result
	/// screens further down keep the same NORMAL-before-HARD order: 17d and 17e, then 16h01 and
	/// 16h02.
	/// </summary>
	public const string GAME_GPLOGO_NORMAL = "/Application/resources/img_PSMsize/18a01.png";
	public const string GAME_GPLOGO_HARD = "/Application/resources/img_PSMsize/18a02.png";
	public const string GAME_GPLOGO_RANKING = "/Application/resources/img_PSMsize/18a03.png";
	public const string GAME_RANKING_BACK = "/Application/resources/img_PSMsize/17b.png";
	public const string GAME_RANKING_NORMAL_LOGO = "/Application/resources/img_PSMsize/17d.png";
	public const string GAME_RANKING_HARD_LOGO = "/Application/resources/img_PSMsize/17e.png";
	public const string GAME_RANKING_LEFT_LOGO = "/Application/resources/img_PSMsize/17f01.png";
	public const string GAME_RANKING_RIGHT_LOGO = "/Application/resources/img_PSMsize/17f02.png";
	public const string GAME_RANKING_NEWRECO_LOGO = "/Application/resources/img_PSMsize/16g.png";
	public const string GAME_CLASSIC_SELECTBASE = "/Application/resources/img_PSMsize/10c02.png";
	/// <summary>
	/// The classic thumbnails 01 to 04 are 09x01 to 09x04. The classic logos are shifted by one:
	/// LOGOBR takes 09v_01, so LOGO01 to LOGO04 take 09v_02 to 09v_05.
	/// </summary>
	public const string GAME_CLASSIC_THUMBNAIL01 = "/Application/resources/img_PSMsize/09x01.png";
	public const string GAME_CLASSIC_THUMBNAIL02 = "/Application/resources/img_PSMsize/09x02.png";
	public const string GAME_CLASSIC_THUMBNAIL03 = "/Application/resources/img_PSMsize/09x03.png";
	public const string GAME_CLASSIC_THUMBNAIL04 = "/Application/resources/img_PSMsize/09x04.png";
	public const string GAME_CLASSIC_LOGOBR = "/Application/resources/img_PSMsize/09v_01.png";
	public const string GAME_CLASSIC_LOGO01 = "/Application/resources/img_PSMsize/09v_02.png";
	public const string GAME_CLASSIC_LOGO02 = "/Application/resources/img_PSMsize/09v_03.png";
	public const string GAME_CLASSIC_LOGO03 = "/Application/resources/img_PSMsize/09v_04.png";
	public const string GAME_CLASSIC_LOGO04 = "/Application/resources/img_PSMsize/09v_05.png";
	/// <summary>
	/// This path sits in "/img/" rather than img_PSMsize, as do GAME_CREDIT_FENLEREN_LOGO and
	/// GAME_CREDIT_SPICY_LOGO. A folder change that edits only img_PSMsize entries would miss these
	/// three.
	/// </summary>
	public const string GAME_RANKINGLINE = "/Application/resources/img/17c.png";
	public const string GAME_SPICY_LOGO = "/Application/resources/img_PSMsize/spicy_logo.png";
	public const string GAME_JALNOTOR_LOGO = "/Application/resources/img_PSMsize/jalnotor_logo.png";
	public const string GAME_FENLEREN_LOGO = "/Application/resources/img_PSMsize/fenleren_logo.png";
	/// <summary>
	/// The two help images carry the _us suffix.
	/// </summary>
	public const string GAME_HELP_ITEM = "/Application/resources/img_PSMsize/help_item_us.png";
	public const string GAME_HELP_JUMP = "/Application/resources/img_PSMsize/help_jump_us.png";
	/// <summary>
	/// The four loading images share one base name with suffixes 01 to 04, in the order ANIME,
	/// LOGO, DOT, PP.
	/// </summary>
	public const string GAME_LOADING_ANIME = "/Application/resources/img_PSMsize/now_loding_01.png";
	public const string GAME_LOADING_LOGO = "/Application/resources/img_PSMsize/now_loding_02.png";
	public const string GAME_LOADING_DOT = "/Application/resources/img_PSMsize/now_loding_03.png";
	public const string GAME_LOADING_PP = "/Application/resources/img_PSMsize/now_loding_04.png";
	public const string GAME_GRANDPRIX_TITLE = "/Application/resources/img_PSMsize/18c.png";
	public const string GAME_GRANDPRIX_BACKGROUND = "/Application/resources/img_PSMsize/12r.png";
	public const string GAME_GRANDPRIX_DISTANCE_LOGO = "/Application/resources/img_PSMsize/12t.png";
	public const string GAME_GRANDPRIX_RESULT_M = "/Application/resources/img_PSMsize/09y_01.png";
	/// <summary>
	/// GAME_NUM_S and GAME_NUM_L are complete single files, unlike the GAME_NUM and GAME_STAGE_NUM
	/// prefixes, which need a suffix added.
	/// </summary>
	public const string GAME_NUM_S = "/Application/resources/img_PSMsize/12ss.png";
	public const string GAME_NUM_L = "/Application/resources/img_PSMsize/09y_00.png";
	public const string GAME_GRANDPRIX_NORMAL = "/Application/resources/img_PSMsize/16h01.png";
	public const string GAME_GRANDPRIX_HARD = "/Application/resources/img_PSMsize/16h02.png";
	public const string GAME_AWARD_CHANGE = "/Application/resources/img_PSMsize/change.png";
	/// <summary>
	/// The award back and shade images carry the _us suffix. The slider base and slider (07c, 07d)
	/// and the two NEW badges do not.
	/// </summary>
	public const string GAME_AWARD_BACK = "/Application/resources/img_PSMsize/07b_us.png";
	public const string GAME_AWARD_SHADE = "/Application/resources/img_PSMsize/07e_us.png";
	public const string GAME_AWARD_SLIDER_BASE = "/Application/resources/img_PSMsize/07c.png";
	public const string GAME_AWARD_SLIDER = "/Application/resources/img_PSMsize/07d.png";
	public const string GAME_AWARD_NEW = "/Application/resources/img_PSMsize/07_new.png";
	public const string GAME_CREDIT_TITLE_LOGO = "/Application/resources/img_PSMsize/credit_title_us.png";
	public const string GAME_CREDIT_FENLEREN_LOGO = "/Application/resources/img/credit_fenleren_logo.png";
	public const string GAME_CREDIT_EVLETIA_LOGO = "/Application/resources/img_PSMsize/credit_evletia_logo.png";
	public const string GAME_CREDIT_SPICY_LOGO = "/Application/resources/img/credit_spicy_logo.png";
	public const string GAME_CREDIT_L = "/Application/resources/img_PSMsize/05e.png";
	public const string GAME_CREDIT_R = "/Application/resources/img_PSMsize/05f.png";
	/// <summary>
	/// This is a named blank image in img_PSMsize, loaded by path like any other constant.
	/// </summary>
	public const string GAME_BLANK = "/Application/resources/img_PSMsize/blank.png";
	public const string GAME_STAGE_LOCK_BASE = "/Application/resources/img_PSMsize/09r.png";
	public const string GAME_STAGE_UNLOCK = "/Application/resources/img_PSMsize/09r2.png";
	public const string GAME_AWARD_NEWLOGO = "/Application/resources/img_PSMsize/08_new.png";

	/// <summary>
	/// The COMMON numbering starts at 03. Entries 09 to 13 are countdown_1 to countdown_5 in rising
	/// order, so COMMON_09 is countdown_1, not a countdown of 9.
	/// </summary>
	public const string GAME_IMAGE_COMMON_03 = "/Application/resources/img_PSMsize/bike_rocket.png";
	public const string GAME_IMAGE_COMMON_04 = "/Application/resources/img_PSMsize/bike_propeller.png";
	public const string GAME_IMAGE_COMMON_05 = "/Application/resources/img_PSMsize/bike_glider.png";
	public const string GAME_IMAGE_COMMON_06 = "/Application/resources/img_PSMsize/ballon_speedup.png";
	public const string GAME_IMAGE_COMMON_07 = "/Application/resources/img_PSMsize/ballon_jump.png";
	public const string GAME_IMAGE_COMMON_08 = "/Application/resources/img_PSMsize/ballon_airride.png";
	public const string GAME_IMAGE_COMMON_09 = "/Application/resources/img_PSMsize/countdown_1.png";
	public const string GAME_IMAGE_COMMON_10 = "/Application/resources/img_PSMsize/countdown_2.png";
	public const string GAME_IMAGE_COMMON_11 = "/Application/resources/img_PSMsize/countdown_3.png";
	public const string GAME_IMAGE_COMMON_12 = "/Application/resources/img_PSMsize/countdown_4.png";
	public const string GAME_IMAGE_COMMON_13 = "/Application/resources/img_PSMsize/countdown_5.png";
	/// <summary>
	/// The swamp image here is TextureGimmickSwamp00, while GAME_IMAGE_GIMMICK_09 and _N_09 use
	/// Swamp01.
	/// </summary>
	public const string GAME_IMAGE_COMMON_14 = "/Application/resources/img_PSMsize/TextureGimmickSwamp00.png";
	
	/// <summary>
	/// These are three Paris backgrounds and one foreground, in the same order as the enum's
	/// Stage_Bg1, Stage_Bg2, Stage_Bg3 and Stage_Fg.
	/// </summary>
	public const string GAME_IMAGE_STAGE_00 = "/Application/resources/img_PSMcourse/Texture01ParisBackground01.png";
	public const string GAME_IMAGE_STAGE_01 = "/Application/resources/img_PSMcourse/Texture01ParisBackground02.png";
	public const string GAME_IMAGE_STAGE_02 = "/Application/resources/img_PSMcourse/Texture01ParisBackground03.png";
	public const string GAME_IMAGE_STAGE_03 = "/Application/resources/img_PSMcourse/Texture01ParisForeground.png";
	
	/// <summary>
	/// These are two parallel gimmick sets, each indexed 00 to 16. The N set mostly uses
	/// n_-prefixed files, but N_03, N_05, N_06, N_09 and N_15 have the same paths as
	/// GAME_IMAGE_GIMMICK_03, _05, _06, _09 and _15, so those pairs load one file each.
	/// </summary>
	public const string GAME_IMAGE_GIMMICK_N_00 = "/Application/resources/img_PSMsize/n_TextureGimmickFallingBlock00.png";
	public const string GAME_IMAGE_GIMMICK_N_01 = "/Application/resources/img_PSMsize/n_TextureGimmickFallingBlock01.png";
	public const string GAME_IMAGE_GIMMICK_N_02 = "/Application/resources/img_PSMsize/n_TextureGimmickFan.png";
	public const string GAME_IMAGE_GIMMICK_N_03 = "/Application/resources/img_PSMsize/TextureGimmickGoal.png";
	public const string GAME_IMAGE_GIMMICK_N_04 = "/Application/resources/img_PSMsize/n_TextureGimmickTrampoline00.png";
	public const string GAME_IMAGE_GIMMICK_N_05 = "/Application/resources/img_PSMsize/medal_large.png";
	public const string GAME_IMAGE_GIMMICK_N_06 = "/Application/resources/img_PSMsize/crystal.png";
	public const string GAME_IMAGE_GIMMICK_N_07 = "/Application/resources/img_PSMsize/n_TextureGimmickBridge01.png";
	public const string GAME_IMAGE_GIMMICK_N_08 = "/Application/resources/img_PSMsize/n_TextureGimmickBridge02.png";
	public const string GAME_IMAGE_GIMMICK_N_09 = "/Application/resources/img_PSMsize/TextureGimmickSwamp01.png";
	/// <summary>
	/// The cannon and bird names differ between the sets by more than the n_ prefix: n_Cannon.png
	/// against TextureGimmickCannon.png. Adding "n_" to a plain-set file name therefore does not
	/// always give the N-set file.
	/// </summary>
	public const string GAME_IMAGE_GIMMICK_N_10 = "/Application/resources/img_PSMsize/n_Cannon.png";
	public const string GAME_IMAGE_GIMMICK_N_11 = "/Application/resources/img_PSMsize/n_TextureGimmickFrailBlock.png";
	public const string GAME_IMAGE_GIMMICK_N_12 = "/Application/resources/img_PSMsize/n_TextureGimmickMovingBlock.png";
	public const string GAME_IMAGE_GIMMICK_N_13 = "/Application/resources/img_PSMsize/n_TextureGimmickNeedle.png";
	public const string GAME_IMAGE_GIMMICK_N_14 = "/Application/resources/img_PSMsize/n_Bird_256x256.png";
	public const string GAME_IMAGE_GIMMICK_N_15 = "/Application/resources/img_PSMsize/TextureGimmickQuicksand.png";
	public const string GAME_IMAGE_GIMMICK_N_16 = "/Application/resources/img_PSMsize/n_TextureGimmickRock00.png";
	
	/// <summary>
	/// EDGE_00 and EDGE_N_00 are whole atlases from the common and NeoClassic course folders.
	/// EDGE_01 to EDGE_03 are the bottom, left and right Paris edges, in that order.
	/// </summary>
	public const string GAME_IMAGE_EDGE_00 = "/Application/resources/img_PSMcourse/Texture00CommonEdgeAtlas.png";
	public const string GAME_IMAGE_EDGE_01 = "/Application/resources/img_PSMcourse/Texture01ParisEdgeBottom.png";
	public const string GAME_IMAGE_EDGE_02 = "/Application/resources/img_PSMcourse/Texture01ParisEdgeLeft.png";
	public const string GAME_IMAGE_EDGE_03 = "/Application/resources/img_PSMcourse/Texture01ParisEdgeRight.png";
	public const string GAME_IMAGE_EDGE_N_00 = "/Application/resources/img_PSMcourse/Texture15NeoClassicEdgeAtlas.png";
	
	public const string GAME_IMAGE_GIMMICK_00 = "/Application/resources/img_PSMsize/TextureGimmickFallingBlock00.png";
	public const string GAME_IMAGE_GIMMICK_01 = "/Application/resources/img_PSMsize/TextureGimmickFallingBlock01.png";
	public const string GAME_IMAGE_GIMMICK_02 = "/Application/resources/img_PSMsize/TextureGimmickFan.png";
	public const string GAME_IMAGE_GIMMICK_03 = "/Application/resources/img_PSMsize/TextureGimmickGoal.png";
	public const string GAME_IMAGE_GIMMICK_04 = "/Application/resources/img_PSMsize/TextureGimmickTrampoline00.png";
	public const string GAME_IMAGE_GIMMICK_05 = "/Application/resources/img_PSMsize/medal_large.png";
	public const string GAME_IMAGE_GIMMICK_06 = "/Application/resources/img_PSMsize/crystal.png";
	public const string GAME_IMAGE_GIMMICK_07 = "/Application/resources/img_PSMsize/TextureGimmickBridge01.png";
	public const string GAME_IMAGE_GIMMICK_08 = "/Application/resources/img_PSMsize/TextureGimmickBridge02.png";
	public const string GAME_IMAGE_GIMMICK_09 = "/Application/resources/img_PSMsize/TextureGimmickSwamp01.png";
	public const string GAME_IMAGE_GIMMICK_10 = "/Application/resources/img_PSMsize/TextureGimmickCannon.png";
	public const string GAME_IMAGE_GIMMICK_11 = "/Application/resources/img_PSMsize/TextureGimmickFrailBlock.png";
	public const string GAME_IMAGE_GIMMICK_12 = "/Application/resources/img_PSMsize/TextureGimmickMovingBlock.png";
	public const string GAME_IMAGE_GIMMICK_13 = "/Application/resources/img_PSMsize/TextureGimmickNeedle.png";
	public const string GAME_IMAGE_GIMMICK_14 = "/Application/resources/img_PSMsize/Bird_256x256.png";
	public const string GAME_IMAGE_GIMMICK_15 = "/Application/resources/img_PSMsize/TextureGimmickQuicksand.png";
	public const string GAME_IMAGE_GIMMICK_16 = "/Application/resources/img_PSMsize/TextureGimmickRock00.png";
	
	/// <summary>
	/// This is the particle sheet, matched by name to the ParticleParts slot in the enum below.
	/// </summary>
	public const string PARTICLE_PARTS = "/Application/resources/particle/particleSet.png";
	
	
	
	

	//内部で使用する
	public enum ID
	{
		/// <summary>
		/// The two Max members are counts, not slots. Because they come first, Player must restart
		/// the numbering. From there the implicit values run Stage_Bg1 = 3, Stage_Bg2 = 4,
		/// Stage_Bg3 = 5 and Stage_Fg = 6.
		/// </summary>
		Stage_Chip_Max = 14,
		/// <summary>
		/// Its value of 28, like the 14 of Stage_Chip_Max, falls inside a slot range below. An ID
		/// with value 14 or 28 is equal to these members, and ToString on it returns their names.
		/// </summary>
		Stage_Billboard_Max = 28,		
		/// <summary>
		/// Without "= 0", Player would take 29, one past Stage_Billboard_Max, and every later slot
		/// would shift up by 29.
		/// </summary>
		Player = 0,
		PlayerJump = 1,
		Rival = 2,
		Stage_Bg1,
		Stage_Bg2,
		Stage_Bg3,
		Stage_Fg,


		/// <summary>
		/// This is 7, and Stage_Chip_Side_End is 7 + 14 = 21. Begin through End - 1 gives 14 slots,
		/// and the next member takes 22, so no other member uses 21.
		/// </summary>
		Stage_Chip_Side_Begin,
		
		Stage_Chip_Side_End = Stage_Chip_Side_Begin + Stage_Chip_Max,
		
		/// <summary>
		/// This is 22, and Stage_Chip_Top_End is 22 + 14 = 36. As with the side range, 14 slots run
		/// from 22 to 35, and 36 is left to End alone.
		/// </summary>
		Stage_Chip_Top_Begin,
		
		Stage_Chip_Top_End = Stage_Chip_Top_Begin + Stage_Chip_Max,
		
		/// <summary>
		/// This is 37, and Stage_Billboard_End is 37 + 28 = 65, giving 28 slots from 37 to 64.
		/// Raising either Max constant shifts every member after it, including Stage_Goal and
		/// ParticleParts.
		/// </summary>
		Stage_Billboard_Begin,
		
		Stage_Billboard_End = Stage_Billboard_Begin + Stage_Billboard_Max,
		
		/// <summary>
		/// Following the ranges, Stage_Goal is 66 and ParticleParts is 67.
		/// </summary>
		Stage_Goal,	
		
		ParticleParts,
		
		/// <summary>
		/// This is 68, and Test_ChariTextureEnd is 68 + 108 = 176. The 108 is a literal, not a Max
		/// member, so resizing this range means editing it here. An array indexed by ID needs
		/// length 177 to hold End itself.
		/// </summary>
		Test_ChariTextureBegin,
		
		Test_ChariTextureEnd = Test_ChariTextureBegin + 108,
		
	}
	

}
