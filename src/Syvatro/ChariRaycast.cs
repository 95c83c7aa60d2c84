/*
 * Answers collision queries for a 2D course: vertical raycasts onto floors, gimmick blocks and
 * bridges, ceiling probes, a rightward wall probe, and push-out of a circular collider from walls
 * and caber semicircles. onInitialize caches the root component, and every query walks that
 * component's typed object lists on each call, so it must run before any query. The vertical casts
 * pass one ref distance from test to test and shrink it to each hit, so a later surface is only
 * accepted at or nearer than the best hit so far. checkWallCircle sends each candidate wall
 * through wallCollisionCheck, which relies on the segment and point helpers at the end of the
 * class.
 */
using System;
using System.Collections.Generic;

namespace Syvatro
{
 /// <summary>
 /// Stateless apart from the cached references. Each query rebuilds its result from the live object
 /// lists, so results follow the blocks' current positions and flags.
 /// </summary>
 public class ChariRaycast : ChariObject
 {
     /// <summary>
     /// Root component from onInitialize; every typed-list query below goes through it and would
     /// fail on null if onInitialize has not run.
     /// </summary>
     ChariComponent mpChariComponent;
     ChariGameManager mpGameManager;
     /// <summary>
     /// Floor height read from the game manager once at initialization; floor points lying exactly
     /// at this Y are not reported as hits.
     /// </summary>
     private float mCourseDeadline;
     private bool mIsGrandPrix;
     private bool[] mPadding = new bool[3];
     /// <summary>
     /// Registers the object's type and execution order; trigger, draw, lower-draw and text orders
     /// are all set to -1.
     /// </summary>
     public ChariRaycast()
     {
       setType((int)ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_RAYCAST );// set obj type        
       setExecutionOrder( (int)ChariObject.CHARI_EXECUTION_ORDER_ENUM.CHARI_EXECUTION_ORDER_RAYCAST ); // set exec order       
       setTriggerOrder( -1 );
       setDrawOrder( -1 );
       setDrawLowerOrder( -1 );
       setDrawTextOrder( -1 );
     }

      /// <summary>
      /// Z component of the 2D cross product a×b. Positive when b turns counter-clockwise from a,
      /// zero when they are parallel.
      /// </summary>
      private static float cross(Sce.PlayStation.Core.Vector2 a,Sce.PlayStation.Core.Vector2 b){
		return a.X*b.Y-a.Y*b.X ;
     }
     /// <summary>
     /// Resolves the shared references in order: the root component first, then the game manager
     /// found through it, then the deadline read from that manager.
     /// </summary>
     public override void onInitialize()
     {
         mpChariComponent = ChariComponent.getRoot();
         mpGameManager = (ChariGameManager)mpChariComponent.getTypedFirstObject(
                                     ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
         mCourseDeadline = mpGameManager.getCourseDeadline();
     }

     /// <summary>
     /// Downward cast over every floor-like surface kind; returns true if any surface lies within
     /// distance below origin.
     /// </summary>
     public Boolean raycastDown( Sce.PlayStation.Core.Vector2 origin,
                                 ref Sce.PlayStation.Core.Vector2 point,
                                                      Boolean needPoint,
                                 ref Sce.PlayStation.Core.Vector2 normal,
                                                      Boolean needNormal,
                                 float            distance
                                , Boolean ignoreCaber = false
                               ) 
     {
         return raycastUpDown(origin, ref point, needPoint, ref normal, needNormal, distance, false, ignoreCaber);
     }

     /// <summary>
     /// Upward cast over the same surfaces as raycastDown. Falling and frail blocks are still
     /// tested on their top faces.
     /// </summary>
     public Boolean raycastUp( Sce.PlayStation.Core.Vector2 origin,
                               ref Sce.PlayStation.Core.Vector2 point,
                                                    Boolean needPoint,
                               ref Sce.PlayStation.Core.Vector2 normal,
                                                    Boolean needNormal,
                               float            distance
                              ) 
     {
         return raycastUpDown(origin, ref point, needPoint, ref normal, needNormal, distance, true, false);
     }

     /// <summary>
     /// Runs floor, falling block, frail block, sine-moving block, moving block and bridge tests in
     /// that order on a local copy of distance. Because each test shrinks that copy to its nearest
     /// hit, point and normal end up describing the nearest surface, with ties going to the later
     /// test. Example: origin.Y 10, distance 3, downward: a floor at 8 shrinks distance to 2, so a
     /// moving block at 7.5 is out of range and is ignored.
     /// </summary>
     public Boolean raycastUpDown( Sce.PlayStation.Core.Vector2 origin
                                  ,ref Sce.PlayStation.Core.Vector2 point
 		                               ,Boolean needPoint
                                  ,ref Sce.PlayStation.Core.Vector2 normal
		                               ,Boolean needNormal
                                  ,float distance
                                  ,Boolean isUp
                                  ,Boolean ignoreCaber=false
 		                              ) 
     {
      
         // Stays true once any surface test reports a hit; later misses never clear it.
         bool ret = false;
   
      
         // vs floor
 		if (raycastUpDownFloor(origin, ref point, needPoint, ref normal, needNormal, ref distance, isUp)) {
   			ret = true;
 		}

 		// vs.落下床
 		if (raycastUpDownFallingBlock(origin, ref point, needPoint, ref normal, needNormal, ref distance, isUp, false)) {
   			ret = true;
 		}

 		// vs.フレイルブロック
 		if (raycastUpDownFrailBlock(origin, ref point, needPoint, ref normal, needNormal, ref distance, isUp, false)) {
   			ret = true;
 		}

 		// vs.サイン移動ブロック
 		if (raycastUpDownSinMovingBlock(origin, ref point, needPoint, ref normal, needNormal, ref distance, isUp)) {
   			ret = true;
 		}

 		// vs.直線移動床
 		if (raycastUpDownMovingBlock(origin, ref point, needPoint, ref normal, needNormal, ref distance, isUp)) {
   			ret = true;
 		}

 		// vs.橋
 		if (raycastUpDownBridge(origin, ref point, needPoint, ref normal, needNormal, ref distance, isUp)) {
   			ret = true;
 		}

      return ret ;
    }

     /// <summary>
     /// Floors are polylines whose point lists are searched by X. The hit Y is linearly
     /// interpolated on the segment under origin.X. Only hits inside [origin.Y, origin.Y+distance]
     /// when casting up, or [origin.Y-distance, origin.Y] when casting down, are accepted, and
     /// distance shrinks to the nearest one found across all floors.
     /// </summary>
     public Boolean raycastUpDownFloor(Sce.PlayStation.Core.Vector2 origin
                                      ,ref Sce.PlayStation.Core.Vector2 point
                                      ,Boolean needPoint
                                      ,ref Sce.PlayStation.Core.Vector2 normal
                                      ,Boolean needNormal
                                      ,ref float distance
                                      ,Boolean isUp
                                      ) 
     {
     	List<ChariObject> floorList = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_FLOOR);
        bool ret = false;
        // Results are buffered and written to point and normal only after every floor is scanned,
        // so the caller's values stay untouched on a miss.
        Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
        Sce.PlayStation.Core.Vector2 normal_work = Sce.PlayStation.Core.Vector2.Zero;
        float posX = origin.X;
        foreach (ChariObject pObject in floorList) {
            ChariFloor pFloor = (ChariFloor)pObject;

            // ポイントリスト取得
            List<Sce.PlayStation.Core.Vector2> ptCont = pFloor.getPointList();
            // The binary search below assumes the points are ordered by ascending X.
            int sizePtCont = ptCont.Count;

            // X座標判定
            float xMin = 0.0f, xMax = 0.0f;
            // Cheap X-range rejection before any segment search.
            pFloor.getRange(ref xMin, ref xMax);
            if (xMin <= posX && posX <= xMax) {
            
                // A floor needs at least two points to form one segment; shorter lists are
                // skipped.
                if (2 <= sizePtCont) {
                    // 二分探索
                    int bgnIndex = 0;
                    int endIndex = sizePtCont - 1;

                    int crntIndex;
                    float crntMin, crntMax;
                    while (true) {
                        // Each probe treats crntIndex and crntIndex+1 as one segment. Example: X =
                        // 0,10,20,30 and posX 25: probe 1 covers [10,20], 25 is past it so
                        // bgnIndex becomes 2; probe 2 covers [20,30] and contains 25.
                        crntIndex = (bgnIndex + endIndex) / 2;

                        crntMin = ptCont[crntIndex].X;
                        crntMax = ptCont[crntIndex + 1].X;
                        if (posX < crntMin) {
                            endIndex = crntIndex - 1;
                            continue;
                        }
                        if (crntMax < posX) {
                            bgnIndex = crntIndex + 1;
                            continue;
                        }

                        // By default only the found segment is scanned; the cases below widen the
                        // scan to neighbours that can also contain posX.
                        int bgnIndex2 = crntIndex;
                        int endIndex2 = crntIndex;
                        // A vertical segment has no single Y at posX, so both adjacent segments
                        // are scanned instead.
                        if (crntMin == crntMax) {
                            bgnIndex2 = crntIndex - 1;
                            endIndex2 = crntIndex + 1;
                        } else if (crntMin == posX) {
                            bgnIndex2 = crntIndex - 2;
                            endIndex2 = crntIndex;
                        } else if (posX == crntMax) {
                            bgnIndex2 = crntIndex;
                            endIndex2 = crntIndex + 2;
                        }
                        if (bgnIndex2 < 0) {
                            bgnIndex2 = 0;
                        }
                        // Clamp so that ptCont[i + 1] stays inside the list; the last valid
                        // segment index is Count-2.
                        if (sizePtCont - 2 < endIndex2) {
                            endIndex2 = sizePtCont - 2;
                        }

                        // 点が線クラスタのどっかに乗っているか線形探索
                        for (int i = bgnIndex2; i <= endIndex2; ++i) {
                            crntMin = ptCont[i].X;
                            crntMax = ptCont[i + 1].X;
                            // Vertical segments are skipped here, since dx would be zero in the
                            // interpolation below.
                            if (crntMin <= posX && posX <= crntMax && crntMin != crntMax) {
                                float crntMinY = ptCont[i    ].Y;
                                float crntMaxY = ptCont[i + 1].Y;

                                float dx = crntMax - crntMin;
                                float dy = crntMaxY - crntMinY;

                                float modX = posX - crntMin;
                                // Linear interpolation along the segment. Example: points (0,0)
                                // and (10,5) with posX 4 give yardage 4*5/10 = 2, so posY is 2.
                                float yardage = (modX * dy) / dx;
                                float posY = crntMinY + yardage;

                                // Exact equality test: only points sitting precisely at the course
                                // deadline height are excluded.
                                if (posY != mCourseDeadline) {
                                    // The accepted band runs from origin.Y towards the cast
                                    // direction by the current distance, ends included.
                                    if (isUp ? (origin.Y <= posY && posY <= origin.Y + distance)
                                             : (origin.Y - distance <= posY && posY <= origin.Y) ) {
        
                                        float dst = Sce.PlayStation.Core.FMath.Abs(posY - origin.Y);

                                        // Shrinking distance makes any later floor or segment
                                        // count only if it is at least as near.
                                        if (distance > dst) (distance) = dst;
                                
                                        point_work.X = posX;
                                        point_work.Y = posY;
                                         
                                        // Stores the segment direction (dx, dy); it is turned into
                                        // the reported normal after the scan.
                                        normal_work.X = dx;
                                        normal_work.Y = dy;
                                         
                                        ret = true;
                                    }
                                }
                                             
                            }
                        }
                        
                        // The search ends after one hit region has been scanned; the break leaves
                        // the while loop for this floor only.
                        break;
                    }
                    // 探索終了
                }
            }
        }
 		
        if (ret) {
            if (needPoint) point = point_work;
            
            if (needNormal) {
              // Normalizes the stored segment direction and swaps its components into normal. A
              // flat segment (10,0) gives invLength 0.1 and normal (0,1).
              float invLength = 1.0f / Sce.PlayStation.Core.FMath.Sqrt( Sce.PlayStation.Core.Vector2.LengthSquared(normal_work) );
              normal.X = normal_work.Y * invLength;
              normal.Y = normal_work.X * invLength;
            }
        }
        return ret;
}



      /// <summary>
      /// Falling blocks are axis-aligned boxes centred on mWork with half extents mHalfScale. With
      /// isCheckCeil false the top face is tested, otherwise the bottom face. The reported normal
      /// is (0,1) or (0,-1) to match.
      /// </summary>
      public Boolean raycastUpDownFallingBlock(Sce.PlayStation.Core.Vector2 origin
                                      ,ref Sce.PlayStation.Core.Vector2 point
                                      ,Boolean needPoint
                                      ,ref Sce.PlayStation.Core.Vector2 normal
                                      ,Boolean needNormal
                                      ,ref float distance
                                      ,Boolean isUp
                                      ,Boolean isCheckCeil=false
                                      ) 
     {
 		bool ret = false;

 		Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
 		float posX = origin.X;
 
 		List<ChariObject> listChariFallingBlock = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK);
 		foreach (ChariObject pObject in listChariFallingBlock) {
   			ChariGimmickFallingBlock pFallingBlock = (ChariGimmickFallingBlock)pObject;

 		  	List<ChariGimmickFallingBlock.OneBlock> containerOneBlock = pFallingBlock.getBlockList();
   			int sizeOfcontainerOneBlock = containerOneBlock.Count;
   		
   			for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
     				ChariGimmickFallingBlock.OneBlock pOneBlock = containerOneBlock[i];

		      		// Blocks without flag bit 1 set are skipped.
		      		if ((pOneBlock.mFlags & 1) == 0) continue;

		      		// The cast only hits when origin.X lies within the box's horizontal extent,
		      		// edges included.
		      		float tmin_x = pOneBlock.mWork.X - pOneBlock.mHalfScale.X;
		      		float tmax_x = pOneBlock.mWork.X + pOneBlock.mHalfScale.X;
		      		if (tmin_x <= posX && posX <= tmax_x) {
				       	float posY;
		        		if (!isCheckCeil) {
		        			 posY = pOneBlock.mWork.Y + pOneBlock.mHalfScale.Y;
		        		} else {
		        			posY =  pOneBlock.mWork.Y - pOneBlock.mHalfScale.Y;
		        		} 
			        		// Same direction-dependent band as the floor test; ceiling probes pass
			        		// isUp true.
			        		if (isUp ? (origin.Y <= posY && posY <= origin.Y + distance)
			   	                 : (origin.Y - distance <= posY && posY <= origin.Y) )	{

			          		float dst = Math.Abs(posY - origin.Y);
			          		// Nearer hits shrink distance, so within this list the last accepted
			          		// block is also the nearest one.
			          		if (distance > dst) (distance) = dst;

			          		point_work.X = posX;
				        	point_work.Y = posY;
				        
				        	ret = true;
			        	}
		       		}
		     	}
	   	}

		if (ret) {
   			if (needPoint) {
     				point = point_work;
    			}
   			if (needNormal) {
     				normal.X = 0;
     				normal.Y = isCheckCeil ? (-1.0f) : (1.0f);
    			}
 		}
		return ret;
}

/// <summary>
/// Frail blocks are tested as flat faces at a fixed 2.5 above or below mWork.Y, with mHalfWidth as
/// the horizontal extent. Unlike the other surface tests, this one writes point and normal directly
/// and returns on the first block in range. Later frail blocks are not compared, though the
/// in-range check still uses the distance already shrunk by earlier tests.
/// </summary>
public Boolean raycastUpDownFrailBlock(Sce.PlayStation.Core.Vector2 origin
                                      ,ref Sce.PlayStation.Core.Vector2 point
                                      ,Boolean needPoint
                                      ,ref Sce.PlayStation.Core.Vector2 normal
                                      ,Boolean needNormal
                                      ,ref float distance
                                      ,Boolean isUp
                                      ,Boolean isCheckCeil=false
                                      ) 
     {
     float posX = origin.X;
 
 List<ChariObject> listChariFrailBlock = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK);
 		foreach (ChariObject pObject in listChariFrailBlock) {
   			ChariGimmickFrailBlock pFrailBlock = (ChariGimmickFrailBlock)pObject;

 		  	List<ChariGimmickFrailBlock.OneBlock> containerOneBlock = pFrailBlock.getBlockList();
   			int sizeOfcontainerOneBlock = containerOneBlock.Count;
   		
   			for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
     				ChariGimmickFrailBlock.OneBlock pOneBlock = containerOneBlock[i];

		      // Requires flag bit value 1 set and bit value 8 clear; any other combination skips
		      // the block.
		      if ((pOneBlock.mFlags & 9) != 1) continue;

		      float halfWidth = pOneBlock.mHalfWidth;
		      float tmin_x = pOneBlock.mWork.X - halfWidth;
		      float tmax_x = pOneBlock.mWork.X + halfWidth;
		      if (tmin_x <= posX && posX <= tmax_x) {
		       	float posY;
                if (!isCheckCeil) {
                    // The face height is a fixed offset from the centre, independent of any
                    // per-block scale.
                    posY = pOneBlock.mWork.Y + 2.5f;
                } else {
                    posY = pOneBlock.mWork.Y - 2.5f;
                };
		        if (isUp ? (origin.Y <= posY && posY <= origin.Y + distance) 
		        	     : (origin.Y - distance <= posY && posY <= origin.Y) )	{

		          float dst = Math.Abs(posY - origin.Y);
		          if (distance > dst) (distance) = dst;

		          if (needPoint) {
		          	  point.X = posX;
		          	  point.Y = posY;
             }

		          if (needNormal) {
		              normal.X = 0;
				      normal.Y = isCheckCeil ? (-1.0f) : (1.0f);
		          }
		          // Returns immediately, so distance shrinks only to this block's hit and the
		          // remaining blocks are not examined.
		          return true;  
		        }
		      }
            }
   }
   return false;
}

     /// <summary>
     /// Sine-moving blocks are boxes centred on mWork. Only their top face is tested, even when
     /// casting up, and the normal is always (0,1). The nearest in-range block wins through the
     /// shared distance.
     /// </summary>
     public Boolean raycastUpDownSinMovingBlock(Sce.PlayStation.Core.Vector2 origin
                                      ,ref Sce.PlayStation.Core.Vector2 point
                                      ,Boolean needPoint
                                      ,ref Sce.PlayStation.Core.Vector2 normal
                                      ,Boolean needNormal
                                      ,ref float distance
                                      ,Boolean isUp
                                      ) 
     {
    bool ret = false;


 Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
 float posX = origin.X;

 List<ChariObject> listChariSinMovingBlock = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK);
 foreach (ChariObject pObject in listChariSinMovingBlock) {
     ChariGimmickSinMovingBlock pSinMovingBlock = (ChariGimmickSinMovingBlock)pObject;

     List < ChariGimmickSinMovingBlock.OneBlock > containerOneBlock = pSinMovingBlock.getBlockList();
     int sizeOfcontainerOneBlock = containerOneBlock.Count;

     for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
         ChariGimmickSinMovingBlock.OneBlock pOneBlock = containerOneBlock[i];

         // Requires flag bit value 1 set and bit value 8 clear.
         if ((pOneBlock.mFlags & 9) != 1) continue;

         // Blocks with mPosZ of 10 or more never register a hit.
         if (pOneBlock.mPosZ >= 10.0f) continue;
         float tmin_x = pOneBlock.mWork.X - pOneBlock.mHalfScale.X;
         float tmax_x = pOneBlock.mWork.X + pOneBlock.mHalfScale.X;
         if (tmin_x <= posX && posX <= tmax_x) {
             // Top face of the box: centre Y plus half height.
             float posY = pOneBlock.mWork.Y + pOneBlock.mHalfScale.Y;
             if (isUp ? (origin.Y <= posY && posY <= origin.Y + distance) 
                     : (origin.Y - distance <= posY && posY <= origin.Y) )	{

                 float dst = Math.Abs(posY - origin.Y);
                 if (distance > dst) (distance) = dst;

                 point_work.X = posX;
                 point_work.Y = posY;

                 ret = true;  
             }
         }
     }
 }

 if (ret) {
     if (needPoint) {
         point = point_work;
     }

     if (needNormal) {
         normal.X = 0;
         // The normal is fixed at straight up for every hit, whatever the cast direction.
         normal.Y = 1f;
     }
 }

 return ret;

     }

     /// <summary>
     /// Same rules as the sine-moving block test, applied to the moving-block list: the flag mask,
     /// the mPosZ cut-off, top faces only and an upward normal.
     /// </summary>
     public Boolean raycastUpDownMovingBlock(Sce.PlayStation.Core.Vector2 origin
                                      ,ref Sce.PlayStation.Core.Vector2 point
                                      ,Boolean needPoint
                                      ,ref Sce.PlayStation.Core.Vector2 normal
                                      ,Boolean needNormal
                                      ,ref float distance
                                      ,Boolean isUp
                                      ) 
     {
    bool ret = false;


    Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
    float posX = origin.X;

    List<ChariObject> listChariMovingBlock =   mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MOVING_BLOCK);
    foreach (ChariObject pObject in listChariMovingBlock) {
        ChariGimmickMovingBlock pMovingBlock = (ChariGimmickMovingBlock)pObject;

        List < ChariGimmickMovingBlock.OneBlock > containerOneBlock = pMovingBlock.getBlockList();
        int sizeOfcontainerOneBlock = containerOneBlock.Count;

        for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
            ChariGimmickMovingBlock.OneBlock pOneBlock = containerOneBlock[i];

            if ((pOneBlock.mFlags & 9) != 1) continue;

            // Blocks with mPosZ of 10 or more are excluded, as in the sine-moving test.
            if (pOneBlock.mPosZ >= 10.0f) continue;
            float tmin_x = pOneBlock.mWork.X - pOneBlock.mHalfScale.X;
            float tmax_x = pOneBlock.mWork.X + pOneBlock.mHalfScale.X;
            if (tmin_x <= posX && posX <= tmax_x) {
                float posY = pOneBlock.mWork.Y + pOneBlock.mHalfScale.Y;
                if (isUp ? (origin.Y <= posY && posY <= origin.Y + distance) 
                         : (origin.Y - distance <= posY && posY <= origin.Y) ) {

                    float dst = Math.Abs(posY - origin.Y);
                    if (distance > dst) (distance) = dst;

                    point_work.X = posX;
                    point_work.Y = posY;

                    ret = true;  
                }
            }
        }
    }

 if (ret) {
     if (needPoint) {
         point = point_work;
     }

     if (needNormal) {
         normal.X = 0;
         normal.Y = 1f;
     }
 }

 return ret;

     }

     /// <summary>
     /// A bridge is a chain of blocks whose consecutive mBasePosition points form a polyline. The
     /// hit Y is interpolated on each span containing origin.X, every span is checked and no early
     /// exit is taken, and the normal is derived from the span direction as for floors.
     /// </summary>
     public Boolean raycastUpDownBridge(Sce.PlayStation.Core.Vector2 origin
                                      ,ref Sce.PlayStation.Core.Vector2 point
                                      ,Boolean needPoint
                                      ,ref Sce.PlayStation.Core.Vector2 normal
                                      ,Boolean needNormal
                                      ,ref float distance
                                      ,Boolean isUp
                                      ) 
     {


 bool ret = false;

 Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
 Sce.PlayStation.Core.Vector2 normal_work = Sce.PlayStation.Core.Vector2.Zero;
 float posX = origin.X;

 List<ChariObject> listChariBridge = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_BRIDGE);
 foreach (ChariObject pObject in listChariBridge) {
     ChariGimmickBridge pBridge = (ChariGimmickBridge)pObject;

     List <ChariGimmickBridge.OneBlock> containerOneBlock = pBridge.getBlockList();
     int sizeOfcontainerOneBlock = containerOneBlock.Count;
     // Count-1 spans for Count blocks; a bridge with fewer than two blocks contributes nothing.
     for (int i = 0; i < sizeOfcontainerOneBlock - 1; ++i) {
         ChariGimmickBridge.OneBlock pOneBlockFront = containerOneBlock[i];
         ChariGimmickBridge.OneBlock pOneBlockNext = containerOneBlock[i + 1];

         // Each span runs from the front block's X to the next block's X, so a span is only found
         // when the points ascend in X.
         float tmin_x = pOneBlockFront.mBasePosition.X;
         float tmax_x = pOneBlockNext.mBasePosition.X;
         if (tmin_x <= posX && posX <= tmax_x) {
             float fPosYFront = pOneBlockFront.mBasePosition.Y;
             float fPosYNext = pOneBlockNext.mBasePosition.Y;

             float dx = tmax_x - tmin_x;
             float dy = fPosYNext - fPosYFront;
             float modX = posX - tmin_x;
             // Example: front (0,2), next (4,0), posX 1: yardage 1*(-2)/4 = -0.5, so posY is 1.5.
             float yardage = modX * dy / dx;

             float posY = fPosYFront + yardage;
             if (isUp ? (origin.Y <= posY && posY <= origin.Y + distance) 
                          : (origin.Y - distance <= posY && posY <= origin.Y)	) {

                 float dst = Math.Abs(posY - origin.Y);
                 if (distance > dst) (distance) = dst;

                 point_work.X = posX;
                 point_work.Y = posY;

                 // The span direction is kept for the normal, which is computed once after all
                 // bridges are scanned.
                 normal_work.X = dx;
                 normal_work.Y = dy;

                 ret = true;
             }
         }
     }
 }

 if (ret) {
     if (needPoint) {
         point = point_work;
     }

     if (needNormal) {
         float invLength = 1.0f / Sce.PlayStation.Core.FMath.Sqrt(Sce.PlayStation.Core.Vector2.LengthSquared(normal_work));
         // Swaps the components of the unit span direction, as the floor test does.
         normal.X = normal_work.Y * invLength ;
         normal.Y = normal_work.X * invLength ;
     }
 }
 return ret;

     } 

     /// <summary>
     /// Horizontal probe from origin.X to origin.X+distance at height origin.Y. Cliff columns are
     /// checked first, then the left edges of falling blocks. The first match in list order is
     /// returned, not the nearest one. On a hit, PosX receives the wall X and DistanceFromTop
     /// receives the wall top minus origin.Y; both are left alone on a miss.
     /// </summary>
     public Boolean raycastRight(Sce.PlayStation.Core.Vector2 origin
                                     ,float distance
                                     ,ref float    PosX
                                     ,Boolean needPosX
                                     ,ref float    DistanceFromTop
                                     ,Boolean needDistanceFromTop
                                     ) 
     {
  // The probe covers only the rightward interval; a wall behind origin.X is never found.
  float left_x = origin.X;
  float right_x = origin.X + distance;
  float posY = origin.Y;


   // チップ
  	List<ChariObject> listChariCliff = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CLIFF);
 		foreach (ChariObject pObject in listChariCliff) {
   			ChariCliff pCliff = (ChariCliff)pObject;

      
         // ポイントリスト取得
        List<Sce.PlayStation.Core.Vector3> cliffVec3List = pCliff.getPointList();
        int sizeVec3 = cliffVec3List.Count;

         // X座標判定
        float xMin = 0.0f, xMax = 0.0f;
        pCliff.getRange(ref xMin, ref xMax);
        // Interval overlap between the cliff's X range and the probe keeps the per-column scan to
        // cliffs that can matter.
        if (xMin <= right_x && left_x <= xMax) {
            
      
            for (int ii = 0; ii < sizeVec3; ++ii) {
                float orgX = cliffVec3List[ii].X;
                // Columns are tested individually in list order, so the first column inside both X
                // and Y spans returns, even if a nearer column comes later.
                if (left_x <= orgX && orgX <= right_x) {
                    // Each cliff point packs a vertical wall column: X, top Y in Y and bottom Y in
                    // Z. Columns with the bottom above the top are ignored.
                    float orgMinY = cliffVec3List[ii].Z;
                    float orgMaxY = cliffVec3List[ii].Y;
                    if (orgMinY > orgMaxY) continue;

                    if (orgMinY <= posY && posY <= orgMaxY) {
                        if (needPosX) {
                            PosX = orgX;
                        }
                        if (needDistanceFromTop) {
                            DistanceFromTop = orgMaxY - posY;
                        }
                        // Example: a column with top 12 and bottom 4 and a probe at Y 9 returns
                        // DistanceFromTop 3.
                        return true;
                    }
                }
            }
            
        }
    }

     // 落下床
     List<ChariObject> listChariFallingBlock = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK);
         // Falling blocks act as walls through their left face only, mWork.X minus the half width,
         // spanning the block's full height.
         foreach (ChariObject pObject in listChariFallingBlock) {
            ChariGimmickFallingBlock pFallingBlock = (ChariGimmickFallingBlock)pObject;

             List<ChariGimmickFallingBlock.OneBlock> containerOneBlock = pFallingBlock.getBlockList();
                int sizeOfcontainerOneBlock = containerOneBlock.Count;
       
            for (int ii = 0; ii < sizeOfcontainerOneBlock; ++ii) {
                ChariGimmickFallingBlock.OneBlock pOneBlock = containerOneBlock[ii];

                  if ((pOneBlock.mFlags & 1) == 0) continue;

                  // Only the left edge is considered, matching a probe that travels rightwards.
                  float orgX = pOneBlock.mWork.X - pOneBlock.mHalfScale.X;
                  if (left_x <= orgX && orgX <= right_x) {
                     float orgMinY = pOneBlock.mWork.Y - pOneBlock.mHalfScale.Y;
                     float orgMaxY = pOneBlock.mWork.Y + pOneBlock.mHalfScale.Y;

                      if (orgMinY <= posY && posY <= orgMaxY) {
                          if (needPosX) {
                              PosX = orgX;
                          }
                          if (needDistanceFromTop) {
                              DistanceFromTop = orgMaxY - posY;
                          }
                          return true;
                      }
                 }
            }
                       
        }


      // Reached only when no cliff column or falling-block left face crosses the probe.
      return false;
}

/// <summary>
/// Upward probe for a ceiling within checkHeight above pos. ceilHeight receives the hit Y and is
/// left unchanged on a miss.
/// </summary>
public bool checkCeil(Sce.PlayStation.Core.Vector2 pos, float checkHeight, ref float ceilHeight) {

	Sce.PlayStation.Core.Vector2 point;
	 
	Sce.PlayStation.Core.Vector2 normal;

 	bool ret = raycastCeil(pos, out point,true,out normal,true, checkHeight);
 	
 	// The point is requested from raycastCeil, so on a hit it holds the nearest ceiling Y across
 	// all ceiling sources.
 	if (ret) ceilHeight = point.Y;
 	
 	return ret;

 }


     /// <summary>
     /// Casts upward against block-container undersides, falling-block bottoms and frail-block
     /// bottoms, in that order, sharing a shrinking distance so the nearest hit is reported.
     /// </summary>
     private bool raycastCeil( Sce.PlayStation.Core.Vector2 origin,out Sce.PlayStation.Core.Vector2 point,Boolean needPoint,out Sce.PlayStation.Core.Vector2 normal,Boolean needNormal,
                               float            distance) 
     {
        // Out parameters must be assigned before the ref-taking casts below can use them; they
        // stay zero when nothing is hit.
        point = Sce.PlayStation.Core.Vector2.Zero;
        normal = Sce.PlayStation.Core.Vector2.Zero;
    
        bool ret = false;

 		if (raycastUpBlockContainer(origin, ref point, needPoint, ref normal, needNormal, ref distance)) {
   			ret = true;
		 }
 		// isUp and isCheckCeil are both true, so the bottom face of each falling block is tested.
 		if (raycastUpDownFallingBlock(origin, ref point, needPoint, ref normal, needNormal, ref distance, true, true)) {
   			ret = true;
		 }

 		if (raycastUpDownFrailBlock(origin, ref point, needPoint, ref normal, needNormal, ref distance, true, true)) {
            ret = true;
        }
        
      return ret ;

    }
// blockcont
private bool raycastUpBlockContainer(Sce.PlayStation.Core.Vector2 origin
                                    ,ref Sce.PlayStation.Core.Vector2 point
                                    ,bool needPoint
                                    ,ref Sce.PlayStation.Core.Vector2 normal
                                    ,bool needNormal
                                    ,ref float distance
                                    ) 
{
     // Tests the lower edge of each block in non-floating containers, interpolating along that
     // edge at origin.X. Only upward hits in [origin.Y, origin.Y+distance] are accepted, and
     // distance shrinks to the nearest one.
     bool ret = false;

     List<ChariObject> listBlockContainer = mpChariComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BLOCK_CONTAINER);

     Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
     Sce.PlayStation.Core.Vector2 normal_work = Sce.PlayStation.Core.Vector2.Zero;

     float posX = origin.X;

     foreach (ChariObject pObject in listBlockContainer) {
         ChariBlockContainer pBlockContainer = (ChariBlockContainer)pObject;

         // Floating containers are excluded from ceiling checks entirely.
         if (pBlockContainer.isFloatContainer()) continue;
         // X範囲判定

         float xMin = 0.0f, xMax = 0.0f;
         // Rejects containers whose bottom X range does not cover origin.X before any per-block
         // work.
         pBlockContainer.getBottomRange(ref xMin, ref xMax);
         if (posX < xMin || xMax < posX ) continue;

         List <OneBlock> pBlocks = pBlockContainer.getBlockList();
         int blockCount = pBlocks.Count;

         for (int i = 0; i < blockCount; ++i) {
             OneBlock pBlock = pBlocks[i];

             float orgMinX = pBlock.mPoints[2].X; // 4点ある中で下の２点
             float orgMaxX = pBlock.mPoints[3].X;

             if (orgMinX <= posX && posX <= orgMaxX) {
                 float orgMinY = pBlock.mPoints[2].Y; // 4点ある中で下の２点
                 float orgMaxY = pBlock.mPoints[3].Y;

                 // Edge direction from point 2 to point 3; it is used both for the interpolation
                 // and for the reported normal.
                 float dx = orgMaxX - orgMinX;
                 float dy = orgMaxY - orgMinY;
                 float modX = posX - orgMinX;
                 float yardage = modX * dy / dx;
                 float posY = orgMinY + yardage;

                 // This test only casts upward, so there is no isUp switch here.
                 if (origin.Y <= posY && posY <= origin.Y + distance) {

                     float dst = Math.Abs(posY - origin.Y);
                     if (distance > dst) (distance) = dst;

                     point_work.X = posX;
                     point_work.Y = posY;

                     normal_work.X = dx;
                     normal_work.Y = dy;

                     ret = true;
                 }
             }
         }
     }



     if (ret) {
         if (needPoint) {
             point = point_work;
         }

         if (needNormal) {
             float invLength = 1.0f / Sce.PlayStation.Core.FMath.Sqrt ( Sce.PlayStation.Core.Vector2.LengthSquared(normal_work));
             // Same component swap as the floor normal; a level underside (dx, 0) gives (0,1).
             normal.X = normal_work.Y * invLength;
             normal.Y = normal_work.X * invLength;
         }
     }


     return ret;
  }







/// <summary>
/// Treats each active caber block as the upper half of a circle of radius 0.5*mScale centred on
/// mWork, and casts downward onto its arc. Here distance is a by-value copy, so shrinking it only
/// ranks hits within this method. The normal is the true radial direction from the circle centre to
/// the hit.
/// </summary>
private bool raycastDownCaber(Sce.PlayStation.Core.Vector2 origin
                                    ,ref Sce.PlayStation.Core.Vector2 point
                                    ,bool needPoint
                                    ,ref Sce.PlayStation.Core.Vector2 normal
                                    ,bool needNormal
                                    ,float distance
                                    )
{
    bool ret = false;

    List<ChariObject> listChariCaber = mpChariComponent.getTypedList(
     ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CABER);
    
    Sce.PlayStation.Core.Vector2 point_work = Sce.PlayStation.Core.Vector2.Zero;
    Sce.PlayStation.Core.Vector2 normal_work = Sce.PlayStation.Core.Vector2.Zero;
    float posX = origin.X;
    
    foreach (ChariObject pObject in listChariCaber) {
    	ChariGimmickCaber pCaber = (ChariGimmickCaber)pObject;

        List<ChariGimmickCaber.OneBlock> containerOneBlock = pCaber.getBlockList();
        int sizeOfcontainerOneBlock = containerOneBlock.Count;
        
        for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
             ChariGimmickCaber.OneBlock pOneBlock = containerOneBlock[i];

             // Both flag bit 1 and bit 4 must be set for a caber block to collide.
             if ((pOneBlock.mFlags & 1) == 0) continue;
             if ((pOneBlock.mFlags & 4) == 0) continue;

             // Horizontal extent of the circle; outside it the square root below would get a
             // negative argument.
             float orgMinX = pOneBlock.mWork.X - 0.5f * pOneBlock.mScale;
             float orgMaxX = pOneBlock.mWork.X + 0.5f * pOneBlock.mScale;
             if (orgMinX <= posX && posX <= orgMaxX) {
                 float orgMinY = pOneBlock.mWork.Y;
                 // The block's vertical extent is the upper half only, from the centre up to
                 // centre plus radius.
                 float orgMaxY = pOneBlock.mWork.Y + 0.5f * pOneBlock.mScale;

                 if ((origin.Y - distance <= orgMaxY && orgMinY <= origin.Y)) {

                     float dx = posX - pOneBlock.mWork.X;
                     // Height of the arc above the centre at offset dx. Example: mScale 4 gives
                     // radius 2, and dx 1.2 gives dy = sqrt(4 - 1.44) = 1.6.
                     float dy = Sce.PlayStation.Core.FMath.Sqrt( 0.5f * pOneBlock.mScale * (0.5f * pOneBlock.mScale) - dx * dx ) ;

                     float posY = pOneBlock.mWork.Y + dy;
                     if ((origin.Y - distance <= posY && posY <= origin.Y) ) {

                         float dst = Math.Abs(posY - origin.Y);
                         // Keeps the nearest arc hit among overlapping cabers.
                         if (distance > dst) (distance) = dst;

                         point_work.X = posX;
                         point_work.Y = posY;

                         normal_work.X = dx;
                         normal_work.Y = dy;      
                         ret = true;
                     }
                 }     
             }
        }
    }

    if (ret) {
	    if (needPoint) {
	        point = point_work ;
	    }
	    if (needNormal) {
	        float invLength = 1.0f / Sce.PlayStation.Core.FMath.Sqrt( Sce.PlayStation.Core.Vector2.LengthSquared(normal_work) );
	        // Unlike the floor normal there is no swap: (dx, dy) already points outward. The
	        // example above yields (0.6, 0.8).
	        normal.X = normal_work.X * invLength;
	        normal.Y = normal_work.Y * invLength;
	    }
    }

    return ret;
}

/// <summary>
/// Lifts a point lying inside the upper half-circle of any active caber up onto its arc. Point is
/// modified in place, so a later caber is tested against the already lifted Y. Returns true if any
/// lift happened.
/// </summary>
private bool getOutsideCaberPoint(ref Sce.PlayStation.Core.Vector2 point) {	
	bool isHitCaber = false ;

     List<ChariObject> listChariCaber = mpChariComponent.getTypedList(
        ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CABER);
     
     float posX = point.X;
     
     foreach (ChariObject pObject in listChariCaber ) {
         ChariGimmickCaber pCaber = (ChariGimmickCaber)pObject;

         List<ChariGimmickCaber.OneBlock> containerOneBlock = pCaber.getBlockList();
         int sizeOfcontainerOneBlock = containerOneBlock.Count;
        
         for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
             ChariGimmickCaber.OneBlock pOneBlock = containerOneBlock[i];

             if ((pOneBlock.mFlags & 1) == 0) continue;
             if ((pOneBlock.mFlags & 4) == 0) continue;

             float orgMinX = pOneBlock.mWork.X - 0.5f * pOneBlock.mScale;
             float orgMaxX = pOneBlock.mWork.X + 0.5f * pOneBlock.mScale;
             if (orgMinX <= posX && posX <= orgMaxX) {
                 float orgMinY = pOneBlock.mWork.Y;
                 float orgMaxY = pOneBlock.mWork.Y + 0.5f * pOneBlock.mScale;

                 float posY = point.Y;
                 // Only points inside the half-circle's bounding box are candidates; points below
                 // the centre line are left alone.
                 if (orgMinY <= posY && posY <= orgMaxY ) {

                     float dx = posX - pOneBlock.mWork.X;
                     float dy = Sce.PlayStation.Core.FMath.Sqrt( 0.5f * pOneBlock.mScale * (0.5f * pOneBlock.mScale) - dx * dx ) ;

                     float arcY = pOneBlock.mWork.Y + dy;
                     // The point is lifted only when it is below the arc; points already on or
                     // above the arc are unchanged.
                     if (posY < arcY ) {

                        point.Y = arcY;
                             
                        isHitCaber = true;


                     }
                 }     
             }
        }
    }

    return isHitCaber ;
}

    /// <summary>
    /// チャリん自機のCollider中心座標から、チャリんにめり込んだしゃくとり虫の位置を算出する
    /// </summary>
    /// <param name="centerOrg">チャリん自機ColliderのWorld座標</param>
    /// <param name="resultPoint">チャリん自機Colliderから算出したしゃくとり虫の外側の座標</param>
    ///
    private bool getOutsideCaberCircle(Sce.PlayStation.Core.Vector2 centerOrg, ref Sce.PlayStation.Core.Vector2 resultPoint, float radius, float myPosY) {	
    	// Pushes a collider circle of the given radius out of caber half-circles by raising its
    	// centre until the two circles touch. X never changes. The vertical gate uses myPosY
    	// rather than the circle centre, and each caber that pushes is flagged mSkipCollision.
    	bool isHitCaber = false ;
         
        List<ChariObject> listChariCaber = mpChariComponent.getTypedList(
            ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CABER);
    	
    	Sce.PlayStation.Core.Vector2 center;
    	center.X = centerOrg.X;
    	center.Y = centerOrg.Y;
    	
    	// Horizontal span of the collider circle, used for a cheap overlap test against each
    	// caber's width.
    	float cxmin = center.X - radius;
    	float cxmax = center.X + radius;
    	
         foreach (ChariObject pObject in listChariCaber) {
             ChariGimmickCaber pCaber = (ChariGimmickCaber)pObject;

             List<ChariGimmickCaber.OneBlock> containerOneBlock = pCaber.getBlockList();
             int sizeOfcontainerOneBlock = containerOneBlock.Count;
            
             for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
                 ChariGimmickCaber.OneBlock pOneBlock = containerOneBlock[i];

                 if ((pOneBlock.mFlags & 1) == 0) continue;
                 if ((pOneBlock.mFlags & 4) == 0) continue;

                 // The caber radius is half its scale; it serves as the half width and as the
                 // circle radius.
                 float halfBlockWidth = 0.5f * pOneBlock.mScale;
                 float xminBlock = pOneBlock.mWork.X - halfBlockWidth;
                 float xmaxBlock = pOneBlock.mWork.X + halfBlockWidth;

                 // X方向判定
                 if ( cxmax < xminBlock || xmaxBlock < cxmin ) continue;

                 float playerY = myPosY;//player Y
                 float yminBlock = pOneBlock.mWork.Y;
                 // The vertical gate spans the caber's upper half only, extended downward by the
                 // handicap below.
                 float ymaxBlock  = pOneBlock.mWork.Y + halfBlockWidth;


                 yminBlock -= ChariVehicle.sColliderHandicap; // めり込んでしまっているしゃくとり虫に対応する為、そもそも判定を低めに取っておく


                 // Y方向判定
                 if ( yminBlock <= playerY && playerY <= ymaxBlock ) {

					// resultX is computed but the reported X comes from center.X, which this loop
					// never changes.
					float resultX = center.X;
					float distanceSq = Sce.PlayStation.Core.Vector2.DistanceSquared(center, pOneBlock.mWork);
					// Two circles overlap when the distance between their centres is below the sum
					// of the radii; squared values avoid a square root.
					float radiusSumSq = (halfBlockWidth + radius) * (halfBlockWidth + radius);

                     // center.Y may already have been raised by an earlier caber, so this test
                     // uses the updated position.
                     if (distanceSq < radiusSumSq) {
                         float absXWork = (center.X - pOneBlock.mWork.X) * (center.X - pOneBlock.mWork.X);
                         float absYWork = radiusSumSq - absXWork;
                         // Solves for the Y offset at which the centres are exactly radiusSumSq
                         // apart at the current X offset. Example: caber radius 1, collider radius
                         // 1, dx 1.2 gives sqrt(4 - 1.44) = 1.6. The argument is positive because
                         // the overlap test implies dx² < radiusSumSq.
                         float absY = Sce.PlayStation.Core.FMath.Sqrt( absYWork );
                        	
                         // Places the collider centre on the enlarged circle above the caber, so
                         // the two circles touch from above.
                         center.Y = pOneBlock.mWork.Y + absY;

                         // Side effect on the caber block itself; it is set on every push, and
                         // this code never clears it.
                         pOneBlock.mSkipCollision = true;
                         isHitCaber = true;
                     }
                 }
             }
         }


	    if (isHitCaber) {
	        resultPoint.X = center.X ;
	        resultPoint.Y = center.Y ;
	    }

        return isHitCaber ;
    }



    /// <summary>
    /// 自機の当たり判定用円形が壁にめりこんでいるかどうか（壁床判定をしている最中の自機の位置も含む）と
    /// めり込んでいる場合はどこに自機を外に押し出せばよいかを調べる。
    /// </summary>
    /// <param name="centerOrg">現在の自機の円形当たり判定の中心座標（めり込んでいる可能性あり）</param>
    /// <param name="resultPoint">めり込んでいる場合に、外側に押し出すときの移動先座標格納先</param>
    /// <param name="radius">自機の当たり判定円形の半径</param>
    /// <param name="prevCenter">前回の自機の円形当たり判定の中心座標</param>
    /// <returns>めり込んでいる場合は壁との当たり方を返す。めり込んでいなければWALL_HIT_MODE_NONEを返す。</returns>
    private ChariConst.WALL_HIT_MODE getOutsideWallCircle(Sce.PlayStation.Core.Vector2 centerOrg, ref Sce.PlayStation.Core.Vector2 resultPoint, float radius, Sce.PlayStation.Core.Vector2 prevCenter) {	
		// Working copy of the centre; each wall hit moves it and later walls are tested against
		// the moved position.
		Sce.PlayStation.Core.Vector2 center;
		center.X = centerOrg.X;
		center.Y = centerOrg.Y;

        ChariConst.WALL_HIT_MODE hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_NONE;

        // Walls are only met from their left side: a candidate X must be right of the previous
        // centre and no farther right than the current circle's right edge.
        float prevcxmin = prevCenter.X - radius;
        // prevcxmax is the previous centre X itself, so a wall exactly at or left of it is never
        // hit.
        float prevcxmax = prevCenter.X;
        float prevcymin = prevCenter.Y - radius;
        float prevcymax = prevCenter.Y + radius;

        float cxmax = center.X + radius;
        float cymin = center.Y - radius;
        float cymax = center.Y + radius;

        // The Y band spans both the previous and the current circle, so a wall passed between
        // frames is still considered.
        float minY = Math.Min(prevcymin, cymin);
        float maxY = Math.Max(prevcymax, cymax);

         List<ChariObject> listChariCliff = mpChariComponent.getTypedList(
            ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CLIFF);
         foreach ( ChariObject pObject in listChariCliff ) {
             ChariCliff pCliff = (ChariCliff)pObject;

             List< Sce.PlayStation.Core.Vector3 > cliffVec3List = pCliff.getPointList();
             int sizeVec3 = cliffVec3List.Count;

             float xmin = 0.0f, xmax = 0.0f;
             pCliff.getRange(ref xmin, ref xmax);
             // Overlap of the cliff's X range with the swept interval from the previous left edge
             // to the current right edge.
             if (xmin <= cxmax && prevcxmin <= xmax) {
                 for (int i = 0; i < sizeVec3; ++i) {
                     float fX = cliffVec3List[i].X;
                     if (prevcxmax < fX && prevcxmin <= fX && fX <= cxmax) {
                         float fMinY = cliffVec3List[i].Z;
                         float fMaxY = cliffVec3List[i].Y;
                         // Same rule as raycastRight: Y holds the column top, Z the bottom, and
                         // inverted columns are ignored.
                         if (fMinY > fMaxY) continue;

                         if (fMinY <= maxY && minY <= fMaxY ) {
                             // Resolves against this column; center may move to the wall face or
                             // to one of its ends.
                             ChariConst.WALL_HIT_MODE hitModeWork = wallCollisionCheck(prevCenter, ref center, fX, fMinY, fMaxY, radius);
                            if (hitModeWork != ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_NONE) {
                                hitMode = hitModeWork;
                                
                                // The bounds are refreshed after a push so later walls compare
                                // against the corrected circle, not the original one.
                                cxmax = center.X + radius;
                                cymin = center.Y - radius;
                                cymax = center.Y + radius;

                                minY = Math.Min(prevcymin, cymin);
                                maxY = Math.Max(prevcymax, cymax);

                            }
                         }
                     }
                 }
             }
        }

        List<ChariObject> listChariFallingBlock = mpChariComponent.getTypedList(
            ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK);
         foreach ( ChariObject pObject in listChariFallingBlock ) {
            ChariGimmickFallingBlock pFallingBlock = (ChariGimmickFallingBlock)pObject;

           	List<ChariGimmickFallingBlock.OneBlock> containerOneBlock = pFallingBlock.getBlockList();
           	int sizeOfcontainerOneBlock = containerOneBlock.Count;
   		
   	       	for (int i = 0; i < sizeOfcontainerOneBlock; ++i) {
       		 	ChariGimmickFallingBlock.OneBlock pOneBlock = containerOneBlock[i];

      			if ((pOneBlock.mFlags & 1) == 0) continue;

      			// Falling blocks contribute their left face as a vertical wall, under the same
      			// left-side-only rule as cliffs.
      			float fPosX = pOneBlock.mWork.X - pOneBlock.mHalfScale.X;
   				// Same swept-interval test as for cliff columns.
   				if (prevcxmax < fPosX && prevcxmin <= fPosX && fPosX <= cxmax) {
			       	float fPosYMin = pOneBlock.mWork.Y - pOneBlock.mHalfScale.Y;
			       	float fPosYMax = pOneBlock.mWork.Y + pOneBlock.mHalfScale.Y;

	    			if (fPosYMin <= maxY && minY <= fPosYMax) {
	                    ChariConst.WALL_HIT_MODE hitModeWork = wallCollisionCheck(prevCenter, ref center, fPosX, fPosYMin, fPosYMax, radius);
	                    if (hitModeWork != ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_NONE) {
	                        hitMode = hitModeWork;
                            
                            cxmax = center.X + radius;
                            cymin = center.Y - radius;
                            cymax = center.Y + radius;

                            minY = Math.Min(prevcymin, cymin);
                            maxY = Math.Max(prevcymax, cymax);
	                    }
	                }
                }
            }
        }

        // The mode of the last wall that pushed is returned, and resultPoint holds the position
        // after every push so far; resultPoint is untouched when nothing was hit.
        if (hitMode != ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_NONE) {
           resultPoint.X = center.X;
           resultPoint.Y = center.Y;
        }

        return hitMode;
    }


    /// <summary>
    /// Classifies how a circle moving from prevCenter to centerWork meets a vertical wall at x0
    /// spanning y0..y1. LEFT means it reached the wall's face, UP means it caught the top end y1
    /// and DOWN the bottom end y0. The order of the tests depends on the sign of cyMove, so the end
    /// on the moving side wins when more than one test passes. Assumes y0 &lt;= y1.
    /// </summary>
    ChariConst.WALL_HIT_MODE wallCollisionCheck(Sce.PlayStation.Core.Vector2 prevCenter, ref Sce.PlayStation.Core.Vector2 centerWork, float x0, float y0, float y1, float radius) {
        // Stays NONE unless one of the geometric tests below passes; NONE leaves centerWork
        // unchanged.
        ChariConst.WALL_HIT_MODE hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_NONE;

        // The sign of the vertical motion chooses which end of the wall is tested first.
        float cyMove = centerWork.Y - prevCenter.Y;
        // With no vertical motion the face is tested first; only if the face test fails are the
        // top end and then the bottom end checked.
        if (cyMove == 0) {
            if (
                isPointInRectangle(prevCenter, x0-radius, x0, y0, y1)
                || isPointInRectangle(centerWork, x0-radius, x0, y0, y1)
                || isIntersectedLineSegment(centerWork, prevCenter, x0-radius, y0, y1)
            ) {
                hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_LEFT;
            } else {
                // The end counts as hit when the motion segment passes within radius of it. The
                // test uses squared distances, and a distance exactly equal to radius is not a
                // hit.
                float distSq = getDistSqOfLineSegmentAndPoint(prevCenter, centerWork, x0, y1);
                if (distSq < radius * radius) {
                    hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_UP;
                } else {
                    distSq = getDistSqOfLineSegmentAndPoint(prevCenter, centerWork, x0, y0);
                    if (distSq < radius * radius) {
                        hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_DOWN;
                    }
                }
            }
        } else if (cyMove < 0) {
            // Moving down: the top end y1 is tested first, so a circle dropping onto the wall
            // lands on top rather than being pushed sideways.
            float distSq = getDistSqOfLineSegmentAndPoint(prevCenter, centerWork, x0, y1);
            if (distSq < radius*radius) {
                hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_UP;
            } else {
                if (
                    isPointInRectangle(prevCenter, x0-radius, x0, y0, y1)
                    || isPointInRectangle(centerWork, x0-radius, x0, y0, y1)
                    || isIntersectedLineSegment(centerWork, prevCenter, x0-radius, y0, y1)
                ) {
                    hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_LEFT;
                } else {
                    distSq = getDistSqOfLineSegmentAndPoint(prevCenter, centerWork, x0, y0);
                    if (distSq < radius*radius) {
                        hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_DOWN;
                    }
                }
            }
        } else {
            // Moving up: the bottom end y0 is tested first, so a circle rising into the wall is
            // stopped below it.
            float distSq = getDistSqOfLineSegmentAndPoint(prevCenter, centerWork, x0, y0);
            if (distSq < radius*radius) {
                hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_DOWN;
            } else {
                if (
                    isPointInRectangle(prevCenter, x0-radius, x0, y0, y1)
                    || isPointInRectangle(centerWork, x0-radius, x0, y0, y1)
                    || isIntersectedLineSegment(centerWork, prevCenter, x0-radius, y0, y1)
                ) {
                    hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_LEFT;
                } else {
                    distSq = getDistSqOfLineSegmentAndPoint(prevCenter, centerWork, x0, y1);
                    if (distSq < radius*radius) {
                        hitMode = ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_UP;
                    }
                }
            }
        }

        switch (hitMode) {
        case ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_LEFT: {
                // The circle is stopped with its right edge on the wall, which puts its centre at
                // x0 - radius.
                float absMoveX = x0-radius;
                float cyNext;
                Sce.PlayStation.Core.Vector2 difVec = centerWork - prevCenter;
                // If the motion is not rightward by more than epsilon, which includes leftward
                // motion, the current Y is kept to avoid dividing by a near-zero X step.
                if (difVec.X < sEpsilon ) {
                    cyNext = centerWork.Y;
                } else {
                    // Y on the motion line at the stop X. Example: prev (0,0), current (10,4), x0
                    // 8 and radius 1 give absMoveX 7 and cyNext = 0 + 4*7/10 = 2.8.
                    cyNext = prevCenter.Y + difVec.Y * (absMoveX - prevCenter.X) / difVec.X;
                }

                centerWork.X = absMoveX;
                centerWork.Y = cyNext;
                break; }
        case ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_UP:
            centerWork.X = x0;
            // Rests the centre straight above the wall top at distance radius.
            centerWork.Y = y1 + radius;
            break;
        case ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_DOWN:
            centerWork.X = x0;
            // Places the centre straight below the wall bottom at distance radius.
            centerWork.Y = y0 - radius;
            break;
        }
        return hitMode;
    }

	/// <summary>
	/// ぶつかった壁の一番近くの座標を取得するための関数。
	/// raycastのようなものを一本だけとばしても、そのベクトルが壁のポリゴンから外れた場所であれば、
	/// あたり判定解消がうまくおこなえないので、後処理として確認しておく必要がある。
	/// 原点（pos）が壁の外側にあるときのみ使用可能
	/// </summary>
	/// <param name="pos">計算を行う起点（当たり判定がとられた座標を指定）</param>
	/// <param name="checkFront">当たり判定をとりたい距離</param>
	/// <param name="wallPosX">見つかった壁のX座標の格納先</param>
	/// <returns>壁が見つかればtrue</returns>
private bool checkWallPoint(Sce.PlayStation.Core.Vector2 pos, float checkFront, ref float wallPosX) {
	
	 // Scratch outputs for raycastRight; only the X result is passed on.
	 float orgPosX = 0;
	
	 float orgPosY = 0;
	
 	// DistanceFromTop is not requested, so orgPosY stays 0. wallPosX is written only on a hit.
 	bool ret = raycastRight(pos, checkFront, ref orgPosX, true, ref orgPosY, false);
 	
 	if (ret) wallPosX = orgPosX;
 	
 	return ret;
 }
    /// <summary>
    /// しゃくとり虫を自機の当たり判定にしている為の処理
    /// （外側から押し出す方法に統一）
    ///
    /// 壁床との判定解消後の自機を、しゃくとり虫の外側に押し出すための判定。
    /// </summary>
    /// <param name="pos">めり込みをチェックしたい自機の中心座標</param>
    /// <param name="resultPosY">しゃくとり虫の外に押し出した後のY座標</param>
    /// <returns>押し出した場合はtrue</returns>
    private bool checkCaberPoint(Sce.PlayStation.Core.Vector2 pos, ref float resultPosY)
    {
        // Copies pos so the lift applied by getOutsideCaberPoint does not change the caller's
        // vector.
        Sce.PlayStation.Core.Vector2 origin;
        origin.X = pos.X;
        origin.Y = pos.Y;

       // Only the Y of the lifted point is reported, since getOutsideCaberPoint never changes X.
       bool ret = getOutsideCaberPoint(ref origin);

       if (ret) {
            resultPosY = origin.Y ;
           
           return true ; 
       } else 
           return false ;
       
    }
    
    /// <summary>
    /// しゃくとり虫を自機の当たり判定にしている為の処理
    /// （外側から押し出す方法に統一）
    ///
    /// 壁床との判定解消後の自機の円形を、しゃくとり虫の外側に押し出すための判定。
    /// </summary>
    /// <param name="pos">めり込みをチェックしたい自機の中心座標</param>
    /// <param name="radius">自機の当たり判定円形の半径</param>
    /// <param name="resultPosY">しゃくとり虫の外に押し出した後のY座標</param>
    /// <param name="myPosY">自機のY座標</param>
    /// <returns>押し出した場合はtrue</returns>
    public bool checkCaberCircle(Sce.PlayStation.Core.Vector2 pos, float radius, ref float resultPosY, float myPosY)
    {
    // resultPosY is written only when a caber pushed the circle; otherwise it keeps the caller's
    // value.
    Sce.PlayStation.Core.Vector2 resultPoint = Sce.PlayStation.Core.Vector2.Zero;
    
    bool ret = getOutsideCaberCircle(pos, ref resultPoint, radius, myPosY);
    
    if (ret) {
    resultPosY = resultPoint.Y ;
       
       return true ; 
    } else 
        return false ;
    
    }
	
	        /// <summary>
	        /// 自機が壁の中へ行かないように判定したい時に呼ばれる関数
	        /// めり込んでいる場合は resultPos に押し返す座標をいれて、壁との当たり方を返す
	        /// めり込んでいない場合は resultPos を変更しない
	        /// </summary>
	        /// <param name="pos"> 判定したい場所 自機の座標</param>
	        /// <param name="radius">自機の判定</param>
	        /// <param name="resultPos">押し返す座標</param>
	        /// <param name="prevPos">前回の自機の座標</param>
	        public ChariConst.WALL_HIT_MODE checkWallCircle(Sce.PlayStation.Core.Vector2 pos, float radius, ref Sce.PlayStation.Core.Vector2 resultPos, Sce.PlayStation.Core.Vector2 prevPos)
	        {
	        	
                // Intermediate target; it is copied to resultPos only when a wall was hit.
                Sce.PlayStation.Core.Vector2 resultPoint = Sce.PlayStation.Core.Vector2.Zero;

                ChariConst.WALL_HIT_MODE resultMode = getOutsideWallCircle(pos, ref resultPoint, radius, prevPos);

                // Both branches return resultMode; the branch exists so that resultPos is written
                // only on a hit.
                if (resultMode != ChariConst.WALL_HIT_MODE.WALL_HIT_MODE_NONE) {
	                resultPos.X = resultPoint.X;
	                resultPos.Y = resultPoint.Y;
	                return resultMode ;
                }
                return resultMode;
		}



        /// <summary>
        /// Squared distance from point b to the vertical segment at x from y0 to y1, assuming y0
        /// &lt;= y1. Below the segment it measures to the bottom end, above it to the top end, and
        /// in between horizontally. Example: x 5, y 0..10 and b (8,12) give b1 = (3,2) and a result
        /// of 13.
        /// </summary>
        private float getDistSqOfLineSegmentAndPoint(float x, float y0, float y1, Sce.PlayStation.Core.Vector2 b) {
            Sce.PlayStation.Core.Vector2 b0 = new Sce.PlayStation.Core.Vector2(b.X - x, b.Y - y0);
            // b at or below y0: the nearest point of the segment is its bottom end.
            if (b0.Y <= 0) {
                return Sce.PlayStation.Core.Vector2.LengthSquared(b0);
            }
        
	        // b1 keeps the same horizontal offset and measures height from the top end.
	        Sce.PlayStation.Core.Vector2 b1 = new Sce.PlayStation.Core.Vector2(b0.X, b.Y - y1);
	        if (b1.Y >= 0) {
	            return Sce.PlayStation.Core.Vector2.LengthSquared(b1);
	        }
	        // b lies within the segment's height, so only the horizontal gap counts.
	        return b0.X * b0.X;
    }

        /// <summary>
        /// Convenience overload that packs the point (x, y) into a vector.
        /// </summary>
        private float getDistSqOfLineSegmentAndPoint(Sce.PlayStation.Core.Vector2 a1, Sce.PlayStation.Core.Vector2 a2, float x, float y) {
            Sce.PlayStation.Core.Vector2 b = new Sce.PlayStation.Core.Vector2(x, y);
            return getDistSqOfLineSegmentAndPoint(a1, a2, b);
        }
        /// <summary>
        /// Squared distance from b to segment a1-a2. If b projects before a1 or past a2, the
        /// distance to that endpoint is used; otherwise the perpendicular distance is cross²/|a|².
        /// A zero-length segment gives a zero dot product and so falls into the first branch, which
        /// avoids a division by zero.
        /// </summary>
        private float getDistSqOfLineSegmentAndPoint(Sce.PlayStation.Core.Vector2 a1, Sce.PlayStation.Core.Vector2 a2, Sce.PlayStation.Core.Vector2 b) {
            Sce.PlayStation.Core.Vector2 a = a2 - a1;
            Sce.PlayStation.Core.Vector2 aP = b - a1;
            // A non-positive projection onto a means the nearest segment point is a1.
            if (Sce.PlayStation.Core.Vector2.Dot(a, aP) < sEpsilon) return Sce.PlayStation.Core.Vector2.LengthSquared(aP);

            Sce.PlayStation.Core.Vector2 ba = a1 - a2;
            Sce.PlayStation.Core.Vector2 bp = b - a2 ;
            // The same test from the a2 end catches points beyond a2.
            if (Sce.PlayStation.Core.Vector2.Dot(ba, bp) < sEpsilon) return Sce.PlayStation.Core.Vector2.LengthSquared(bp);
            float cross = (ChariRaycast.cross(a,aP));
            // Example: a1 (0,0), a2 (10,0) and b (4,3) give cross 30 and a result of 900/100 = 9.
            return ((cross) * (cross)) / Sce.PlayStation.Core.Vector2.LengthSquared(a);
        }

        /// <summary>
        /// Tests segment a1-a2 against the vertical segment at x from y1 to y2.
        /// </summary>
        private  bool isIntersectedLineSegment(Sce.PlayStation.Core.Vector2 a1, Sce.PlayStation.Core.Vector2 a2, float x, float y1, float y2) {
            Sce.PlayStation.Core.Vector2 b1 = new Sce.PlayStation.Core.Vector2(x, y1);
            Sce.PlayStation.Core.Vector2 b2 = new Sce.PlayStation.Core.Vector2(x, y2);
            return isIntersectedLineSegment(a1, a2, b1, b2);
        }
        /// <summary>
        /// Two segments intersect when each one's endpoints lie on opposite sides of the other's
        /// line. Comparing the cross-product products against sEpsilon also counts touching and
        /// collinear cases, whose products are zero.
        /// </summary>
        private bool isIntersectedLineSegment(Sce.PlayStation.Core.Vector2 a1, Sce.PlayStation.Core.Vector2 a2, Sce.PlayStation.Core.Vector2 b1, Sce.PlayStation.Core.Vector2 b2) {
            Sce.PlayStation.Core.Vector2 a = a2 - a1;
            Sce.PlayStation.Core.Vector2 b = b2 - b1;
            // The first product checks b1 and b2 against line a; the second checks a1 and a2
            // against line b.
            if (ChariRaycast.cross(a, b1 - a1) * ChariRaycast.cross(a, b2 - a1) < sEpsilon && ChariRaycast.cross(b, a1 - b1) * ChariRaycast.cross(b, a2 - b1) < sEpsilon) return true;
            return false;
        }

        /// <summary>
        /// Inclusive bounds on all sides, so a point exactly on the rectangle's edge is inside.
        /// </summary>
        private bool isPointInRectangle(Sce.PlayStation.Core.Vector2 a, float x0, float x1, float y0, float y1) {
            if (x0 <= a.X && a.X <= x1 && y0 <= a.Y && a.Y <= y1) return true;
            return false;
        }

        /// <summary>
        /// Shared tolerance for the sign tests above; it is public and static, so changing it
        /// affects every instance's geometry checks.
        /// </summary>
        public static float sEpsilon = 0.0000001f;

    }
}
