/*
 * Provides the shared base for the game's objects: enums whose member order yields the per-pass
 * order numbers, a type enum with a parallel name array, and a factory that turns a type number
 * into a concrete subclass. Each per-frame entry point (checkCollision, updateFrame, draw,
 * drawLower, drawText) first calls initialize, so onInitialize runs lazily before the first hook,
 * and runs again after restart or finalize clears mInitialized. Objects link into a
 * first-child/next-sibling tree through mpParent2, mpChild2 and mpSibling2, which
 * duplicateAndRegist walks to copy nodes and register each copy with a ChariComponent. Drawing
 * helpers put an entry on MainScene's sorted stage list and send textured quads to the renderer.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Syvatro
{
    public class ChariObject : ChariConst
    {
        //****************************************************************
        // enum
        //****************************************************************

        // Trigger Order
        public enum _COT_ { CHARI_OBJECT_TRIG_GAME_MANAGER			= -1,
                            CHARI_OBJECT_TRIG_VEHICLE				= -1,
                            CHARI_OBJECT_TRIG_FLOOR					= -1,						// dummy
                            CHARI_OBJECT_TRIG_CLIFF					= -1,
                            CHARI_OBJECT_TRIG_BG					= -1,
                            CHARI_OBJECT_TRIG_CAMERA				= -1,
                            CHARI_OBJECT_TRIG_SKIN_TEXTURE			= -1,
                            CHARI_OBJECT_TRIG_SCENE_NAME			= -1,
                            CHARI_OBJECT_TRIG_COURSE_DEFINITION		= -1,
                            CHARI_OBJECT_TRIG_BOOKMARK				= -1,
                            CHARI_OBJECT_TRIG_COURSE_GENERATOR		= -1,
                            CHARI_OBJECT_TRIG_COURSE_PARTS			= -1,
                            CHARI_OBJECT_TRIG_BLOCK_CONTAINER		= -1,
                            CHARI_OBJECT_TRIG_BILLBOARD	            = -1,
                            CHARI_OBJECT_TRIG_RAYCAST               = -1,
                            /// <summary>
                            /// Every member above is pinned to -1. NONE, the first unpinned one,
                            /// takes -1 + 1 = 0, because an unset member is one more than the one
                            /// before it, and each member below counts up: GIMMICK_GOAL is 1, CABER
                            /// 17, CAMERA_PATH 18 and MAX 19. Inserting a member here shifts every
                            /// later value by one.
                            /// </summary>
                            CHARI_OBJECT_TRIG_NONE,
                            CHARI_OBJECT_TRIG_GIMMICK_GOAL,
                            CHARI_OBJECT_TRIG_GIMMICK_FALLING_BLOCK,
                            CHARI_OBJECT_TRIG_GIMMICK_TRAMPOLINE,
                            CHARI_OBJECT_TRIG_GIMMICK_FAN,
                            CHARI_OBJECT_TRIG_GIMMICK_MEDAL,
                            CHARI_OBJECT_TRIG_GIMMICK_VEHICLE,
                            CHARI_OBJECT_TRIG_GIMMICK_BRIDGE,
                            CHARI_OBJECT_TRIG_GIMMICK_SWAMP,
                            CHARI_OBJECT_TRIG_GIMMICK_RIVAL,
                            CHARI_OBJECT_TRIG_GIMMICK_CANNON,
                            CHARI_OBJECT_TRIG_GIMMICK_FRAIL_BLOCK,
                            CHARI_OBJECT_TRIG_GIMMICK_SIN_MOVING_BLOCK,
                            CHARI_OBJECT_TRIG_GIMMICK_MOVING_BLOCK,
                            CHARI_OBJECT_TRIG_GIMMICK_NEEDLE,
                            CHARI_OBJECT_TRIG_GIMMICK_BIRD,
                            CHARI_OBJECT_TRIG_GIMMICK_QUICKSAND,
                            CHARI_OBJECT_TRIG_GIMMICK_CABER,
                            CHARI_OBJECT_TRIG_CAMERA_PATH,
                            CHARI_OBJECT_TRIG_MAX
                         };

        // Draw Lower Order
        public enum _CODD_ { CHARI_OBJECT_DLOW_GAME_MANAGER			= -1,
                             CHARI_OBJECT_DLOW_BG					= -1,
                             CHARI_OBJECT_DLOW_SKIN_TEXTURE			= -1,
                             CHARI_OBJECT_DLOW_SCENE_NAME			= -1,
                             CHARI_OBJECT_DLOW_COURSE_DEFINITION	= -1,
                             CHARI_OBJECT_DLOW_COURSE_GENERATOR		= -1,
                             CHARI_OBJECT_DLOW_COURSE_PARTS			= -1,
                             CHARI_OBJECT_DLOW_RAYCAST              = -1,
                             /// <summary>
                             /// Same counting as the trigger enum: NONE is 0, CAMERA_PATH 1,
                             /// BLOCK_CONTAINER 2, FLOOR 3, CLIFF 4, the gimmicks run on from 5,
                             /// BILLBOARD is 22, VEHICLE 23, CAMERA 24, BOOKMARK 25 and MAX 26.
                             /// </summary>
                             CHARI_OBJECT_DLOW_NONE,
                             CHARI_OBJECT_DLOW_CAMERA_PATH,
                             CHARI_OBJECT_DLOW_BLOCK_CONTAINER,
                             CHARI_OBJECT_DLOW_FLOOR,																	//#!! cliff よりも床の方が手前に描かれるように
                             CHARI_OBJECT_DLOW_CLIFF,
                             CHARI_OBJECT_DLOW_GIMMICK_FALLING_BLOCK,
                             CHARI_OBJECT_DLOW_GIMMICK_GOAL,
                             CHARI_OBJECT_DLOW_GIMMICK_TRAMPOLINE,
                             CHARI_OBJECT_DLOW_GIMMICK_FAN,
                             CHARI_OBJECT_DLOW_GIMMICK_MEDAL,
                             CHARI_OBJECT_DLOW_GIMMICK_VEHICLE,
                             CHARI_OBJECT_DLOW_GIMMICK_BRIDGE,
                             CHARI_OBJECT_DLOW_GIMMICK_SWAMP,
                             CHARI_OBJECT_DLOW_GIMMICK_RIVAL,
                             CHARI_OBJECT_DLOW_GIMMICK_CANNON,
                             CHARI_OBJECT_DLOW_GIMMICK_FRAIL_BLOCK,
                             CHARI_OBJECT_DLOW_GIMMICK_SIN_MOVING_BLOCK,
                             CHARI_OBJECT_DLOW_GIMMICK_MOVING_BLOCK,
                             CHARI_OBJECT_DLOW_GIMMICK_NEEDLE,
                             CHARI_OBJECT_DLOW_GIMMICK_BIRD,
                             CHARI_OBJECT_DLOW_GIMMICK_QUICKSAND,
                             CHARI_OBJECT_DLOW_GIMMICK_CABER,
                             CHARI_OBJECT_DLOW_BILLBOARD,
                             CHARI_OBJECT_DLOW_VEHICLE,																	//#!! カメラよりも字詰めの方が手前に描かれるように
                             CHARI_OBJECT_DLOW_CAMERA,
                             CHARI_OBJECT_DLOW_BOOKMARK,
                             CHARI_OBJECT_DLOW_MAX
                          };


        // Update Order
        public enum _COE_ { CHARI_OBJECT_EXEC_FLOOR						= -1,
                            CHARI_OBJECT_EXEC_CLIFF						= -1,
                            CHARI_OBJECT_EXEC_GIMMICK_GOAL				= -1,
                            CHARI_OBJECT_EXEC_CAMERA_PATH				= -1,
                            CHARI_OBJECT_EXEC_SKIN_TEXTURE				= -1,
                            CHARI_OBJECT_EXEC_SCENE_NAME				= -1,
                            CHARI_OBJECT_EXEC_COURSE_DEFINITION			= -1,
                            CHARI_OBJECT_EXEC_BOOKMARK					= -1,
                            CHARI_OBJECT_EXEC_BLOCK_CONTAINER			= -1,
                            CHARI_OBJECT_EXEC_BILLBOARD	                = -1,
                            /// <summary>
                            /// NONE is 0, then COURSE_GENERATOR 1, COURSE_PARTS 2, GAME_MANAGER 3,
                            /// RAYCAST 4, VEHICLE 5, CAMERA 6, BG 7, the four block gimmicks 8 to
                            /// 11, and TRAMPOLINE 12 through CABER 23, with MAX 24. The gimmick
                            /// sequence differs from the other enums, so one object's numbers do
                            /// not line up across them.
                            /// </summary>
                            CHARI_OBJECT_EXEC_NONE,
                            CHARI_OBJECT_EXEC_COURSE_GENERATOR,			   
                            CHARI_OBJECT_EXEC_COURSE_PARTS,                
                            CHARI_OBJECT_EXEC_GAME_MANAGER,             
                            CHARI_OBJECT_EXEC_RAYCAST,
                            CHARI_OBJECT_EXEC_VEHICLE,	                
                            CHARI_OBJECT_EXEC_CAMERA,	                
                            CHARI_OBJECT_EXEC_BG,                       
                            CHARI_OBJECT_EXEC_GIMMICK_FALLING_BLOCK,       
                            CHARI_OBJECT_EXEC_GIMMICK_FRAIL_BLOCK,         
                            CHARI_OBJECT_EXEC_GIMMICK_SIN_MOVING_BLOCK,    
                            CHARI_OBJECT_EXEC_GIMMICK_MOVING_BLOCK,        
                            CHARI_OBJECT_EXEC_GIMMICK_TRAMPOLINE,          
                            CHARI_OBJECT_EXEC_GIMMICK_FAN,                 
                            CHARI_OBJECT_EXEC_GIMMICK_MEDAL,               
                            CHARI_OBJECT_EXEC_GIMMICK_VEHICLE,             
                            CHARI_OBJECT_EXEC_GIMMICK_BRIDGE,             
                            CHARI_OBJECT_EXEC_GIMMICK_SWAMP,               
                            CHARI_OBJECT_EXEC_GIMMICK_RIVAL,               
                            CHARI_OBJECT_EXEC_GIMMICK_CANNON,              
                            CHARI_OBJECT_EXEC_GIMMICK_NEEDLE,
                            CHARI_OBJECT_EXEC_GIMMICK_BIRD,
                            CHARI_OBJECT_EXEC_GIMMICK_QUICKSAND,
                            CHARI_OBJECT_EXEC_GIMMICK_CABER,
                            CHARI_OBJECT_EXEC_MAX
                         };

        // Draw Order
        public enum _COD_ { CHARI_OBJECT_DRAW_GAME_MANAGER			= -1,
                            CHARI_OBJECT_DRAW_CAMERA				= -1,
                            CHARI_OBJECT_DRAW_CAMERA_PATH			= -1,
                            CHARI_OBJECT_DRAW_SKIN_TEXTURE			= -1,
                            CHARI_OBJECT_DRAW_SCENE_NAME			= -1,
                            CHARI_OBJECT_DRAW_COURSE_DEFINITION		= -1,
                            CHARI_OBJECT_DRAW_BOOKMARK				= -1,
                            CHARI_OBJECT_DRAW_COURSE_GENERATOR		= -1,
                            CHARI_OBJECT_DRAW_COURSE_PARTS			= -1,
                            CHARI_OBJECT_DRAW_RAYCAST              = -1,
                            /// <summary>
                            /// NONE is 0, BG 1, BLOCK_CONTAINER 2, FLOOR 3, CLIFF 4, gimmicks 5 to
                            /// 20, BILLBOARD 21, GIMMICK_RIVAL 22, VEHICLE 23 and MAX 24.
                            /// addToDrawList sorts the stage list by the draw order an object
                            /// holds, so an object that stored BG (1) sits ahead of one that stored
                            /// VEHICLE (23).
                            /// </summary>
                            CHARI_OBJECT_DRAW_NONE,
                            CHARI_OBJECT_DRAW_BG,
                            CHARI_OBJECT_DRAW_BLOCK_CONTAINER,
                            CHARI_OBJECT_DRAW_FLOOR,																	// #!! cliff よりも床の方が手前に描かれるように
                            CHARI_OBJECT_DRAW_CLIFF,
                            CHARI_OBJECT_DRAW_GIMMICK_FALLING_BLOCK,
                            CHARI_OBJECT_DRAW_GIMMICK_GOAL,
                            CHARI_OBJECT_DRAW_GIMMICK_TRAMPOLINE,
                            CHARI_OBJECT_DRAW_GIMMICK_FAN,
                            CHARI_OBJECT_DRAW_GIMMICK_MEDAL,
                            CHARI_OBJECT_DRAW_GIMMICK_VEHICLE,
                            CHARI_OBJECT_DRAW_GIMMICK_BRIDGE,
                            CHARI_OBJECT_DRAW_GIMMICK_SWAMP,
                            CHARI_OBJECT_DRAW_GIMMICK_CANNON,
                            CHARI_OBJECT_DRAW_GIMMICK_FRAIL_BLOCK,
                            CHARI_OBJECT_DRAW_GIMMICK_SIN_MOVING_BLOCK,
                            CHARI_OBJECT_DRAW_GIMMICK_MOVING_BLOCK,
                            CHARI_OBJECT_DRAW_GIMMICK_NEEDLE,
                            CHARI_OBJECT_DRAW_GIMMICK_BIRD,
                            CHARI_OBJECT_DRAW_GIMMICK_QUICKSAND,
                            CHARI_OBJECT_DRAW_GIMMICK_CABER,
                            CHARI_OBJECT_DRAW_BILLBOARD,
                            CHARI_OBJECT_DRAW_GIMMICK_RIVAL,																// #!! ←車よりも手前に描く 例外的な措置
                            CHARI_OBJECT_DRAW_VEHICLE,																	// #!! 字詰めよりも車の方が手前に描かれるように
                            CHARI_OBJECT_DRAW_MAX
                         };

        // Draw Text Order
        public enum _COD_DT_ {
                            CHARI_OBJECT_DTXT_GAME_MANAGER = -1,
                            CHARI_OBJECT_DTXT_BG = -1,
                            CHARI_OBJECT_DTXT_CAMERA_PATH = -1,
                            CHARI_OBJECT_DTXT_FLOOR = -1,
                            CHARI_OBJECT_DTXT_CLIFF = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_FALLING_BLOCK = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_GOAL = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_TRAMPOLINE = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_FAN = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_MEDAL = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_VEHICLE = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_BRIDGE = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_SWAMP = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_RIVAL = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_CANNON = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_SIN_MOVING_BLOCK = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_MOVING_BLOCK = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_FRAIL_BLOCK = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_NEEDLE = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_BIRD = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_QUICKSAND = -1,
                            CHARI_OBJECT_DTXT_GIMMICK_CABER = -1,
                            CHARI_OBJECT_DTXT_BILLBOARD = -1,
                            CHARI_OBJECT_DTXT_VEHICLE = -1,
                            CHARI_OBJECT_DTXT_SKIN_TEXTURE = -1,
                            CHARI_OBJECT_DTXT_SCENE_NAME = -1,
                            CHARI_OBJECT_DTXT_COURSE_DEFINITION = -1,
                            CHARI_OBJECT_DTXT_COURSE_GENERATOR = -1,
                            CHARI_OBJECT_DTXT_BLOCK_CONTAINER = -1,
                            CHARI_OBJECT_DTXT_RAYCAST = -1,
                            /// <summary>
                            /// Only four members escape -1: NONE 0, CAMERA 1, BOOKMARK 2 and
                            /// COURSE_PARTS 3, with MAX 4.
                            /// </summary>
                            CHARI_OBJECT_DTXT_NONE,
                            CHARI_OBJECT_DTXT_CAMERA,
                            CHARI_OBJECT_DTXT_BOOKMARK,
                            CHARI_OBJECT_DTXT_COURSE_PARTS,
                            CHARI_OBJECT_DTXT_MAX
        };

        // Flag
        public enum _CF_ { 
                            /// <summary>
                            /// NONE 0, IGNORE_PAUSE 1, MAX 2. setFlag assigns mFlag outright, so
                            /// each call replaces the earlier value rather than adding one flag to
                            /// it.
                            /// </summary>
                            CHARI_FLAG_NONE,
                            CHARI_FLAG_IGNORE_PAUSE,
                            CHARI_FLAG_MAX
        };
        private struct VEC5_ { float f0; float f1; float f2; float f3; float f4; };
        private struct VEC6_ { float f0; float f1; float f2; float f3; float f4; float f5; };

        //****************************************************************
        //
        // オブジェクト共通内部定数定義
        //
        //****************************************************************
        // オブジェクトタイプ定義文字列リスト
        static public string[] ChariObjectTypeEnumString = {"CHARI_OBJECT_TYPE_NONE",
                                                     "CHARI_OBJECT_TYPE_GAME_MANAGER",
													 "CHARI_OBJECT_TYPE_VEHICLE",
													 "CHARI_OBJECT_TYPE_FLOOR",
													 "CHARI_OBJECT_TYPE_CLIFF",
													 "CHARI_OBJECT_TYPE_GIMMICK_GOAL",
                                                     "CHARI_OBJECT_TYPE_CAMERA",
	                                                 "CHARI_OBJECT_TYPE_CAMERA_PATH",
                                                     "CHARI_OBJECT_TYPE_BG",
													 "CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK",
                                                     "CHARI_OBJECT_TYPE_GIMMICK_TRAMPOLINE",
                                                     "CHARI_OBJECT_TYPE_GIMMICK_FAN",
													 "CHARI_OBJECT_TYPE_GIMMICK_MEDAL",
													 "CHARI_OBJECT_TYPE_SKIN_TEXTURE",
													 "CHARI_OBJECT_TYPE_SCENE_NAME",
													 "CHARI_OBJECT_TYPE_COURSE_DEFINITION",
													 "CHARI_OBJECT_TYPE_BOOKMARK",
													 "CHARI_OBJECT_TYPE_COURSE_GENERATOR",
													 "CHARI_OBJECT_TYPE_COURSE_PARTS",
													 "CHARI_OBJECT_TYPE_BLOCK",
													 "CHARI_OBJECT_TYPE_BILLBOARD",
													 "CHARI_OBJECT_TYPE_GIMMICK_VEHICLE",
													 "CHARI_OBJECT_TYPE_GIMMICK_BRIDGE",
													 "CHARI_OBJECT_TYPE_GIMMICK_SWAMP",
													 "CHARI_OBJECT_TYPE_GIMMICK_RIVAL",
													 "CHARI_OBJECT_TYPE_GIMMICK_CANNON",
													 "CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK",
													 "CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK",
													 "CHARI_OBJECT_TYPE_GIMMICK_MOVING_BLOCK",
													 "CHARI_OBJECT_TYPE_GIMMICK_NEEDLE",
													 "CHARI_OBJECT_TYPE_GIMMICK_BIRD",
													 "CHARI_OBJECT_TYPE_GIMMICK_QUICKSAND",
													 "CHARI_OBJECT_TYPE_GIMMICK_CABER",
													 "CHARI_OBJECT_TYPE_RAYCAST",
													 "CHARI_OBJECT_TYPE_MAX"};
        // オブジェクトタイプ定義
        public enum CHARI_OBJECT_TYPE_ENUM {
													 /// <summary>
													 /// Values count from NONE = 0 up to RAYCAST = 33 and
													 /// MAX = 34 (FLOOR 3, GIMMICK_GOAL 5, CABER 32).
													 /// ChariObjectTypeEnumString holds 35 names in
													 /// matching slots, and getType(string) and getString
													 /// rely on that, since both go between array index
													 /// and enum value.
													 /// </summary>
													 CHARI_OBJECT_TYPE_NONE,
                                                     CHARI_OBJECT_TYPE_GAME_MANAGER,
													 CHARI_OBJECT_TYPE_VEHICLE,
													 CHARI_OBJECT_TYPE_FLOOR,
													 CHARI_OBJECT_TYPE_CLIFF,
													 CHARI_OBJECT_TYPE_GIMMICK_GOAL,
                                                     CHARI_OBJECT_TYPE_CAMERA,
                                                     CHARI_OBJECT_TYPE_CAMERA_PATH,
                                                     CHARI_OBJECT_TYPE_BG,
                                                     CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK,
													 CHARI_OBJECT_TYPE_GIMMICK_TRAMPOLINE,
													 CHARI_OBJECT_TYPE_GIMMICK_FAN,
													 CHARI_OBJECT_TYPE_GIMMICK_MEDAL,
													 CHARI_OBJECT_TYPE_SKIN_TEXTURE,
													 CHARI_OBJECT_TYPE_SCENE_NAME,
													 CHARI_OBJECT_TYPE_COURSE_DEFINITION,
													 CHARI_OBJECT_TYPE_BOOKMARK,
													 CHARI_OBJECT_TYPE_COURSE_GENERATOR,
													 CHARI_OBJECT_TYPE_COURSE_PARTS,
													 CHARI_OBJECT_TYPE_BLOCK_CONTAINER,
													 CHARI_OBJECT_TYPE_BILLBOARD,
													 CHARI_OBJECT_TYPE_GIMMICK_VEHICLE,
													 CHARI_OBJECT_TYPE_GIMMICK_BRIDGE,
													 CHARI_OBJECT_TYPE_GIMMICK_SWAMP,
													 CHARI_OBJECT_TYPE_GIMMICK_RIVAL,
													 CHARI_OBJECT_TYPE_GIMMICK_CANNON,
													 CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK,
													 CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK,
													 CHARI_OBJECT_TYPE_GIMMICK_MOVING_BLOCK,
													 CHARI_OBJECT_TYPE_GIMMICK_NEEDLE,
													 CHARI_OBJECT_TYPE_GIMMICK_BIRD,
													 CHARI_OBJECT_TYPE_GIMMICK_QUICKSAND,
													 CHARI_OBJECT_TYPE_GIMMICK_CABER,
													 CHARI_OBJECT_TYPE_RAYCAST,
													 CHARI_OBJECT_TYPE_MAX,
													 // other names some objects use for the values above
													 CHARI_OBJECT_TYPE_SIZE = CHARI_OBJECT_TYPE_MAX,
													 /// <summary>
													 /// The aliases add no new numbers: SIZE equals MAX
													 /// (34) and GOAL equals GIMMICK_GOAL (5). A switch on
													 /// this enum therefore cannot have separate cases for
													 /// a name and its alias.
													 /// </summary>
													 CHARI_OBJECT_TYPE_GOAL = CHARI_OBJECT_TYPE_GIMMICK_GOAL };


        /// <summary>
        /// Looks a name up by a linear scan of ChariObjectTypeEnumString and casts the matching
        /// index to the enum. For example, "CHARI_OBJECT_TYPE_FLOOR" sits at index 3 and comes back
        /// as FLOOR.
        /// </summary>
        static public CHARI_OBJECT_TYPE_ENUM getType(string enumStr)
        {
            for (int e = 0; e < ChariObject.ChariObjectTypeEnumString.Length; e++)
            {
                // string.Compare with two arguments is case-sensitive and culture-aware, and it
                // returns 0 only for equal text. A null enumStr compares unequal to every entry,
                // so it falls through to NONE.
                if (string.Compare(ChariObject.ChariObjectTypeEnumString[e], enumStr) == 0)
                {
                    return (CHARI_OBJECT_TYPE_ENUM)e;
                }
            }
            // An unknown name, a null and the literal "CHARI_OBJECT_TYPE_NONE" all give NONE, so
            // the result cannot tell them apart. "CHARI_OBJECT_TYPE_MAX" matches index 34 and
            // returns MAX.
            return CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_NONE;
        }

        /// <summary>
        /// The reverse lookup: an in-range index returns its name, and any other number, such as -1
        /// or 35, returns the name in slot 0. It reads only static data, yet it needs an instance
        /// to be called.
        /// </summary>
        public string getString(int n)
        {
            if (0 <= n && n < ChariObjectTypeEnumString.Length)
            {
                return ChariObjectTypeEnumString[n];
            }
            return ChariObjectTypeEnumString[(int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_NONE];
        }

        /// <summary>
        /// Factory from a numeric type code. The case values are CHARI_OBJECT_TYPE_ENUM values,
        /// for example FLOOR (3) and CABER (32). Types with no case here, such
        /// as game manager, vehicle, camera, BG, course generator, course parts and raycast, return
        /// null. Callers must handle a null result.
        /// </summary>
        static public ChariObject getObject(int n)
        {
            // Stays null for every number without a case, including negative ones and those at or
            // above MAX (34).
            ChariObject retObj = null;
            // n is compared against enum values cast to int, so
            // (int)CHARI_OBJECT_TYPE_GIMMICK_MEDAL, which is 12, yields a new ChariGimmickMedal.
            // Each call builds a fresh object, and this method sets none of its type, orders or
            // tree links.
            switch(n)
            {
                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_FLOOR:
                    retObj = new ChariFloor();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CLIFF:
                    retObj = new ChariCliff();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_GOAL:
                    retObj = new ChariGimmickGoal();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA_PATH:
                    retObj = new ChariCameraPath();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK:
                    retObj = new ChariGimmickFallingBlock();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_TRAMPOLINE:
                    retObj = new ChariGimmickTrampoline();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FAN:
                    retObj = new ChariGimmickFan();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MEDAL:
                    retObj = new ChariGimmickMedal();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SKIN_TEXTURE:
                    retObj = new ChariSkinTexture();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SCENE_NAME:
                    retObj = new ChariSceneName();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_DEFINITION:
                    retObj = new ChariCourseDefinition();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BOOKMARK:
                    retObj = new ChariBookmark();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BLOCK_CONTAINER:
                    retObj = new ChariBlockContainer();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BILLBOARD:
                    retObj = new ChariBillboard();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_VEHICLE:
                    retObj = new ChariGimmickVehicle();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_BRIDGE:
                    retObj = new ChariGimmickBridge();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_SWAMP:
                    retObj = new ChariGimmickSwamp();
                    break;
                
                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_RIVAL:
                    retObj = new ChariGimmickRival();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CANNON:
                    retObj = new ChariGimmickCannon();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK:                       
                    retObj = new ChariGimmickFrailBlock();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK:                       
                    retObj = new ChariGimmickSinMovingBlock();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MOVING_BLOCK:                       
                    retObj = new ChariGimmickMovingBlock();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_NEEDLE:                       
                    retObj = new ChariGimmickNeedle();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_BIRD:                       
                    retObj = new ChariGimmickBird();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_QUICKSAND:
                    retObj = new ChariGimmickQuicksand();
                    break;

                case (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CABER:
                    retObj = new ChariGimmickCaber();
                    break;
                    


                default:
                    break;
            };

            return retObj;
        }


        //****************************************************************
        //
        // メンバ関数 -- Parent/Child/Sibling チェイン --
        //
        //****************************************************************
        public virtual ChariObject getParent() { return null; }
        /// <summary>
        /// These base parent/child hooks do nothing, and getParent reports null. They are separate
        /// from the mpParent2/mpChild2/mpSibling2 tree below, which this class maintains itself;
        /// setParent, addChild or removeChild only have an effect in an override.
        /// </summary>
        public virtual void setParent(ChariObject pParent) {  }
        public virtual void addChild(ChariObject pChild, bool immediate) { }
        /// <summary>
        /// The base body ignores priority and leaves mDrawTextOrder alone, so without an override
        /// getDrawTextOrder returns whatever the field already holds.
        /// </summary>
        public virtual void setDrawTextOrder(int priority) { }

        public virtual void removeChild(ref ChariObject pChild) { }

        //****************************************************************
        //
        // メンバ関数 -- 終了対応 --
        //
        //****************************************************************
        public bool isTerminated() {
            return mTerminated;
        }

        // 終了対応
        public virtual void terminate() {
            mTerminated = true;
        }

        /// <summary>
        /// Empty and not virtual. deleteAllDescendant2 calls it through ChariObject references, so
        /// those calls run this empty body.
        /// </summary>
        public void Dispose() {
        }


        //****************************************************************
        //
        // メンバ関数 -- 優先順位 --
        //
        //****************************************************************
        public int getExecutionOrder() {
            return mExecutionOrder;
        }


        //****************************************************************
        //
        // メンバ関数 -- フラグ管理 --
        //
        //****************************************************************
        public void setFlag(int flag) { mFlag = flag; }
        public int getFlag() { return mFlag; }

        //****************************************************************
        //
        // メンバ関数 -- 初期化・再初期化処理 --
        //
        //****************************************************************
        public virtual void onInitialize() {
        }

        /// <summary>
        /// Runs onInitialize at most once until the flag is cleared. The flag is set only after the
        /// hook returns, so if onInitialize throws, the next per-frame call tries again. restart
        /// and finalize clear the flag to allow another run.
        /// </summary>
        public void initialize() {
            if (mInitialized == false) {
                onInitialize();
                mInitialized = true;
            }
        }

        public bool isInitialized() { return mInitialized; }

        public virtual void onRestart() {
        }

        /// <summary>
        /// onRestart runs while mInitialized is still true. Clearing the flag afterwards makes the
        /// next checkCollision, updateFrame or draw call run onInitialize again. onFinalize is not
        /// called here, and mTerminated is left as it is.
        /// </summary>
        public virtual void restart() {
            onRestart();
            mInitialized = false;
        }

        //****************************************************************
        //
        // メンバ関数 -- 終了処理 --
        //
        //****************************************************************
        public virtual void onFinalize() {
        }

        /// <summary>
        /// Does nothing unless onInitialize has run since the last reset, so finalize pairs
        /// onFinalize only with an initialized object. Afterwards mInitialized is false, so any
        /// later per-frame call would run onInitialize again.
        /// </summary>
        public new void finalize() {
            if (mInitialized == false) { return; }
            onFinalize();
            mInitialized = false;
        }


        //****************************************************************
        //
        // メンバ関数 -- 毎フレーム最初に行う処理（当たり判定） --
        //
        //****************************************************************
        public virtual void onCheckCollision() {
        }

        /// <summary>
        /// Like updateFrame and the three draw entry points, this calls initialize first. Whichever
        /// of them reaches a fresh or restarted object first runs its onInitialize before any
        /// per-frame hook.
        /// </summary>
        public void checkCollision() {
            initialize();
            onCheckCollision();
        }

        //****************************************************************
        //
        // メンバ関数 -- 毎フレームの更新 --
        //
        //****************************************************************
        public virtual void onUpdateFrame() {
        }

        /// <summary>
        /// The only virtual one among these wrappers. An override that skips initialize lets
        /// onUpdateFrame run before onInitialize.
        /// </summary>
        public virtual void updateFrame() {
            initialize();
            onUpdateFrame();
        }

        //****************************************************************
        //
        // メンバ関数 -- 選択状態 --
        //
        //****************************************************************
        public virtual void unselectAll() {
        }

        //****************************************************************
        //
        // メンバ関数 -- 全オブジェクトの相互関係を処理する前後でやる共通処理 --
        //
        //****************************************************************
        public int getTriggerOrder() {
            // These getters return the numbers stored by the matching setters and never re-sort
            // anything. Changing an order after addToDrawList therefore leaves the object's
            // position in the stage list unchanged.
            return mTriggerOrder;
        }

        public int getDrawOrder() {
            return mDrawOrder;
        }

        // 下からの順で描く用
        public int getDrawLowerOrder() {
            return mDrawLowerOrder;
        }

        // 字
        public virtual int getDrawTextOrder() {
            return mDrawTextOrder;
        }

        public virtual void selectedDelete() { }
        public virtual void selectedAddOffset(Vector2 offset) { }

        //****************************************************************
        //
        // メンバ関数 -- 描画処理をする --
        //
        //****************************************************************
        public void draw()
        {
            // This is also the method addToDrawList subscribes to mDrawUpdate. When a draw-list
            // entry fires it comes here, initializes the object if needed, then calls onDraw.
            initialize();
            onDraw();
        }
        public void drawLower()
        {
            initialize();
            onDrawLower();
        }
        // 字
        public void drawText()
        {
            initialize();
            onDrawText();
        }


        //****************************************************************
        //
        // メンバ関数 -- 描画処理 --
        //
        //****************************************************************
        public virtual void onDraw()
        {
        }

        public virtual void onDrawLower() {
        }

        // 字
        public virtual void onDrawText()
        {
        }

        /// <summary>
        /// Puts draw on MainScene's draw list at this object's draw order (the list stays sorted by
        /// order) and returns the entry, for removeFromDrawList in onFinalize.
        /// </summary>
        protected ChariDrawObject addToDrawList(string name)
        {
            // A fresh SpriteUV on each call; because Vector2 is a struct, its Position is passed
            // to the entry by value.
            SpriteUV sprite = new SpriteUV();
            // The entry takes getDrawOrder() at this moment, so a later setDrawOrder does not move
            // it.
            ChariDrawObject drawObject = new ChariDrawObject(name, sprite, sprite.Position, getDrawOrder());
            MainScene.getRoot().m_stageList.Add(drawObject);
            // Re-sorts the whole list in ascending mOrder after each add, so order 1 comes before
            // order 23. List.Sort is not stable, so entries with equal orders may swap places on
            // any add.
            MainScene.getRoot().m_stageList.Sort((x, y) => x.mOrder - y.mOrder);
            // Calling addToDrawList twice creates two entries, and each of them calls draw.
            drawObject.mDrawUpdate += draw;
            return drawObject;
        }

        /// <summary>
        /// Takes an entry of addToDrawList off the draw list, disposes it and clears the caller's
        /// field; a field already null is left alone.
        /// </summary>
        protected void removeFromDrawList(ref ChariDrawObject drawObject)
        {
            // The null check makes a repeat call do nothing, because the first call already nulled
            // the caller's field.
            if (drawObject == null) return;
            // The entry leaves m_stageList and drops its handler before it is disposed, so once it
            // is disposed it is neither listed nor calling draw.
            MainScene.getRoot().m_stageList.Remove(drawObject);
            drawObject.mDrawUpdate -= draw;
            drawObject.Dispose();
            drawObject = null;
        }

        // The whole texture, corner by corner as getRectQuad gives them.
        protected static readonly Vector2[] sRectUv = { new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0) };

        /// <summary>
        /// The rectangle from pos + leftBottom to pos + rightTop through mtx, in the corner order
        /// DrawRequestRT_LT_LB_RB takes: right-top, left-top, left-bottom, right-bottom.
        /// </summary>
        protected static Vector2[] getRectQuad(Matrix3 mtx, Vector2 pos, Vector2 rightTop, Vector2 leftBottom)
        {
            // sRectUv lists its UVs in this same corner order, so both arrays must stay in step.
            // For example, pos (10,20), rightTop (2,3) and leftBottom (-2,-3) give (12,23),
            // (8,23), (8,17) and (12,17) before each point goes through Vec2Transform with mtx.
            return new Vector2[] {
                ChariMath.Vec2Transform(mtx, pos + new Vector2(rightTop.X, rightTop.Y)),
                ChariMath.Vec2Transform(mtx, pos + new Vector2(leftBottom.X, rightTop.Y)),
                ChariMath.Vec2Transform(mtx, pos + new Vector2(leftBottom.X, leftBottom.Y)),
                ChariMath.Vec2Transform(mtx, pos + new Vector2(rightTop.X, leftBottom.Y)),
            };
        }

        /// <summary>
        /// Draws the whole texture textureId over that rectangle (mtx is usually the camera's
        /// world-to-window matrix), at depth -1 and the given z offset.
        /// </summary>
        protected static void drawRect(int textureId, Matrix3 mtx, Vector2 pos, Vector2 rightTop, Vector2 leftBottom, float z)
        {
            // The four transformed corners are paired with sRectUv, so the right-top corner gets
            // UV (1,1) and the left-bottom corner (0,0). The depth -1.0f and false are passed
            // unchanged for every rectangle drawn here.
            Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(textureId, getRectQuad(mtx, pos, rightTop, leftBottom), sRectUv, -1.0f, z, false);
        }

        /// <summary>
        /// drawRect over the rectangle centred on pos, halfSize out to each side.
        /// </summary>
        protected static void drawRect(int textureId, Matrix3 mtx, Vector2 pos, Vector2 halfSize, float z)
        {
            // For example, halfSize (4,2) at pos (10,10) becomes rightTop (4,2) and leftBottom
            // (-4,-2): an 8 by 4 rectangle from (6,8) to (14,12) before mtx is applied.
            drawRect(textureId, mtx, pos, halfSize, new Vector2(-halfSize.X, -halfSize.Y), z);
        }

        //****************************************************************
        //
        // メンバ関数 -- 編集
        //
        //****************************************************************
        public virtual void editAddOffset(Vector2 pos, Vector2 offset) {
        }

		/// <summary>
		/// Returns the stored int; the static getType(string) above differs from this one only by
		/// its parameters. Compare the result with a cast enum value, as getTypedFirstChild2 does.
		/// </summary>
		public int getType() {
			return mType;
		}


        //****************************************************************
        //
        // メンバ関数 -- 選択 --
        //
        //****************************************************************
        public virtual int setSelected(Vector2 min, Vector2 max, bool select)
        {
            return 0;
        }

        /// <summary>
        /// First-child/next-sibling tree: mpChild2 points only to the first child, and further
        /// children hang off that child's mpSibling2 chain, each with mpParent2 pointing back to
        /// the owner.
        /// </summary>
        public ChariObject getParent2() { return mpParent2; }
        public ChariObject getChild2() { return mpChild2; }
        public ChariObject getSibling2() { return mpSibling2; }

        public void setParent2(ChariObject pParent2) { mpParent2 = pParent2; }

        /// <summary>
        /// Appends to the end of the sibling chain, so children keep the order they were added in.
        /// The walk costs one step per existing child.
        /// </summary>
        public void addChild2(ChariObject pChild2) {
            if (pChild2 == null) { return; }
            // The parent link is written before insertion. pChild2 is not detached from any
            // earlier parent, and any siblings still chained after it stay chained, so they join
            // this list too.
            pChild2.mpParent2 = this;
            if (mpChild2 == null) {
                mpChild2 = pChild2;
            } else {
                ChariObject lastChild;
                lastChild = mpChild2;
                while (lastChild.mpSibling2 != null) { lastChild = lastChild.mpSibling2; }
                lastChild.mpSibling2 = pChild2;
            }
        }

        /// <summary>
        /// Unlinks one direct child and clears its parent and sibling links; the child's own
        /// children stay attached to it.
        /// </summary>
        public void removeChild2(ChariObject pRemoveChild2)
        {
            if (pRemoveChild2 == null) { return; }

            if (mpChild2 == pRemoveChild2) 
            {
                mpChild2 = pRemoveChild2.mpSibling2;
            }
            else
            {
                // If there are no children, or pRemoveChild2 is not found in the chain, the method
                // returns early and leaves pRemoveChild2's links untouched.
                ChariObject prev = mpChild2;
                if( prev == null )
                {
                    return;
                }
                while (prev.mpSibling2 != pRemoveChild2)
                {
                    prev = prev.mpSibling2;
                    if( prev == null )
                    {
                        return;
                    }
                }
            
                prev.mpSibling2 = prev.mpSibling2.mpSibling2;
            }

            // Because mpSibling2 is cleared here, deleteAllDescendant2 has to read a child's
            // sibling before removing that child.
            pRemoveChild2.mpParent2 = null;
            pRemoveChild2.mpSibling2 = null;
        }

        /// <summary>
        /// Searches direct children only, in chain order, and returns the first whose int type
        /// equals type; deeper descendants are not visited. Testing the first child separately
        /// gives the same result as one loop starting at mpChild2.
        /// </summary>
        public ChariObject getTypedFirstChild2(CHARI_OBJECT_TYPE_ENUM type)
        {
            if (mpChild2 != null)
            {
                if (mpChild2.getType() == (int)type)
                {
                    return mpChild2;
                }

                for (ChariObject s = mpChild2.getSibling2(); s != null; s = s.getSibling2())
                {
                    if (s.getType() == (int)type)
                    {
                        return s;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Detaches and disposes the whole subtree below this object, depth first, and leaves
        /// mpChild2 null; this object itself stays. It calls neither terminate nor finalize on the
        /// removed objects.
        /// </summary>
        public void deleteAllDescendant2()
        {
            ChariObject sib;
            for (ChariObject cld = mpChild2; cld != null; cld = sib)
            {
                // Read before removeChild2, which clears cld.mpSibling2. Reading it afterwards
                // would end the loop after the first child.
                sib = cld.getSibling2();
                removeChild2(cld);
                cld.deleteAllDescendant2();
                cld.Dispose();
            }
        }

        /// <summary>
        /// Copies this object, then its children, then its later siblings, depth first. For
        /// example, with A holding children B and C, A.duplicateAndRegist(comp, ref off, null)
        /// creates A', then B' under A', then C' under A' through B's sibling step. Every copy goes
        /// to pChariComponent.addChild with immediate true. The same offset reference is handed to
        /// every call.
        /// </summary>
        public ChariObject duplicateAndRegist( ChariComponent pChariComponent, ref Vector2 offset, ChariObject pParent )
        {
            ChariObject newObj = dupeWithOffset( ref offset );

            pChariComponent.addChild( newObj, true );
            if (pParent != null)
            {
                pParent.addChild2(newObj);
            }

            ChariObject cld = getChild2();
            if (cld != null)
            {
                // The first child's call copies that child and, through its own sibling step,
                // every later child, all parented to newObj.
                cld.duplicateAndRegist(pChariComponent, ref offset, newObj);
            }

            ChariObject sib = getSibling2();
            if (sib != null)
            {
                // Siblings get the caller's pParent, so a call on a node that has later siblings
                // copies those siblings and their subtrees too, not just this subtree.
                sib.duplicateAndRegist(pChariComponent, ref offset, pParent);
            }

            return newObj;
        }

        public virtual ChariObject onDupeWithOffset(ref Vector2 offset)
        {
            // The base copy is a bare ChariObject with mOffset set to offset. Its type, orders and
            // flags are 0 and it has no tree links, and the base version does not change offset.
            return new ChariObject{ mOffset = new Vector2(offset.X, offset.Y) };
        }

        public ChariObject dupeWithOffset(ref Vector2 offset)
        {
            return onDupeWithOffset(ref offset);
        }

        public void setType(int type) { mType = type; }
        public void setType(CHARI_OBJECT_TYPE_ENUM type) { mType = (int)type; }
        public static ChariComponent getRoot() { return ChariComponent.getRoot(); }
        public void setExecutionOrder(int executionOrder) { mExecutionOrder = executionOrder; }
        public void setTriggerOrder(int triggerOrder) { mTriggerOrder = triggerOrder; }
        public void setDrawOrder(int drawOrder) { mDrawOrder = drawOrder; }
        public void setDrawLowerOrder(int drawLowerOrder) { mDrawLowerOrder = drawLowerOrder; }

        public TimeSpan getTimeSpan() { return mTimeSpan; }

        public static Vector2 ConvertRawPoint( Vector2 rawVec )
        {
            // Scales each axis, then shifts: x by 4 (960 / 240) and y by 5.44 (544 / 100), then
            // adds 272 to y. Raw (10, 5) gives (40, 299.2). Raw x from 0 to 240 spans 0 to 960,
            // and raw y from -50 to 50 spans 0 to 544.
            return rawVec * chariCameraScale + chariCameraOffset;
        }

        readonly static private Vector2 chariCameraOffset = new Vector2( 0F, 544 * 0.5f );
        readonly static private Vector2 chariCameraScale = new Vector2( 960 * 1.0f / 240, 544.0f / 100 );


        public bool mTerminated;
        /// <summary>
        /// The execution, trigger, draw, draw-lower and text orders start at 0, which is each order
        /// enum's NONE value, until a setter or a direct write stores another number.
        /// </summary>
        public int mExecutionOrder;
        public int mFlag;
        public int mType;
		public int mTriggerOrder;
		public int mDrawOrder;
        public int mDrawLowerOrder;
        public int mDrawTextOrder;
		public bool mInitialized;
		public TimeSpan mTimeSpan;
        public ChariObject mpParent2;
        public ChariObject mpChild2;
        public ChariObject mpSibling2;
		/// <summary>
		/// Starts at Vector2.Zero; the base onDupeWithOffset sets it from the offset passed in.
		/// </summary>
		public Vector2 mOffset = Vector2.Zero;
    }
}
