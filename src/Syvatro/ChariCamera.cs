/*
 * Keeps a 2D camera on the player vehicle and, from its position, builds a world-to-window matrix
 * and its inverse. onInitialize fetches the vehicle and game manager from the root component and
 * seeds the position, so it must run before any frame update. Each onUpdateFrame first runs
 * updateNormalCamera, which follows the player horizontally and eases vertically toward a target Y
 * from the player or the current camera path point. It then runs updateDebugCamera and converts
 * two fixed window points back to world space for the visible bounds. A separate debug position
 * and matrix pair either copies the normal camera or is set by hand.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Syvatro
{
	/// <summary>
	/// チャリカメラ
	/// </summary>
	public class ChariCamera : ChariObject
	{
		/// <summary>
		/// Number of frames over which a grand prix camera path change blends from the previous
		/// path point's easing into the new one.
		/// </summary>
		private const int	 sGrandPrixCameraChangeFrameCountMax 	= 4;

		// カメラの座標系の情報
		public  Vector2			mCamPos				=new Vector2(0, 0); 			// カメラの座標系

		// ウィンドウの情報
		public  Vector2			mWindowMin			=new Vector2(0, 0);
		public  Vector2			mWindowMax			=new Vector2(0, 0);
		
		// カメラデバッグ座標系の情報
		private Vector2 		mCamDebugPos 		=new Vector2();
		/*カメラ用ベクトル*/
		private Vector2			mCamDebugPos2		= new Vector2();
		/// <summary>
		/// The previous path object, its index, its target Y and its speed are remembered so that a
		/// grand prix path change can keep easing toward the old point while the blend runs.
		/// </summary>
		private float			mPrevTargetY;
		private int				mPrevPathIndex;
		
		// フレーム毎の回転終了時のカメラの座標系
		private Matrix3 mWorldToWindowDebugMtx;
		private Matrix3	mWindowToWorldDebugMtx;
		private Matrix3 mWorldToWindowMtx;
		private Matrix3	mWindowToWorldMtx;

		private ChariGameManager mpGameManager = null;
		private int mGrandPrixCameraChangeFrameCount;
		/// <summary>
		/// Target Y and speed of the path point used this frame; on the next path change they
		/// become the previous values.
		/// </summary>
		private float mTargetY;
		private float mPrevSpeed;
		private float mSpeed;
		private ChariVehicle mpPlayer = null;
		private ChariCameraPath mpPrevPathObject;
		private ChariCameraPath mpCurrentPathObject;
		/// <summary>
		/// Lowest Y the camera may take; set from the course deadline and applied after every other
		/// vertical limit.
		/// </summary>
		private float mCamDeadline;
		private bool mIsGrandPrix;
		/// <summary>
		/// Player X from the last unfrozen update, clamped to zero or more; a frozen camera keeps
		/// following this value.
		/// </summary>
		private float mLastPlayerPosX;
		private int mCurrentPathIndex;
		private bool mIsCamDebugPos2Enable;
		/// <summary>
		/// While true, the debug position is overwritten with the normal camera position on every
		/// update.
		/// </summary>
		private bool mIsCopyNormalMtx;
		/// <summary>
		/// mFreeze stops all following except the horizontal offset; mFreezeX only stops X from
		/// being written.
		/// </summary>
		private bool mFreeze;
		private bool mFreezeX;
		
		/// <summary>
		/// Fraction of s_camWidth added to the player X; positive values come from moving left in
		/// changeHorizontalOffset.
		/// </summary>
		public float	mCamHorizontalOffset;
		
		public 
		Vector2 getCamPos()
		{
		  return mCamPos;
		}
		
		public 
			Matrix3 getWorldToWindowMtx()
		{
		  return mWorldToWindowMtx;
		}

		public
			Matrix3 getWorldToWindowDebugMtx()
		{
		  return mWorldToWindowDebugMtx;
		}
		
		public
			Vector2 getWindowMin()
		{
		  return mWindowMin;
		}
		
		public
			Vector2 getWindowMax()
		{
		  return mWindowMax;
		}
		
		public
			float getWindowMinX()
		{
		  return mWindowMin.X;
		}
		
		public
			float getWindowMaxX()
		{
		  return mWindowMax.X;
		}
		
		public
			float getWindowMinY()
		{
		  return mWindowMin.Y;
		}
		
		public
			float getWindowMaxY()
		{
		  return mWindowMax.Y;
		}

		/// <summary>
		/// Whether x - halfWidth .. x + halfWidth lies wholly left or wholly right of the window.
		/// </summary>
		public
			bool isOutsideWindowX(float x, float halfWidth)
		{
		  return x + halfWidth < getWindowMinX() || x - halfWidth > getWindowMaxX();
		}

		/*Init*/
		public ChariCamera()
		{
			setType( (int) ( CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA ) );

			// 実行タイミング
			setExecutionOrder((int) (CHARI_EXECUTION_ORDER_ENUM.CHARI_EXECUTION_ORDER_CAMERA));

			setTriggerOrder(	-1);

			// 描画タイミング
            setDrawOrder(		-1);
            setDrawLowerOrder(	(int) CHARI_DRAW_LOWER_ORDER.CHARI_DRAW_LOWER_ORDER_CAMERA);
			setDrawTextOrder(	(int) CHARI_DRAW_TEXT_ORDER.CHARI_DRAW_TEXT_ORDER_CAMERA);

			mpPlayer 								= null; // プレイヤー

			// カメラの座標系の初期化
			mCamPos 								= Vector2.Zero;
			// カメラデバッグ座標系の初期化
			mCamDebugPos							= Vector2.Zero;
			
			// フレーム毎の回転終了時のカメラの座標系
			//設定
			mWorldToWindowMtx						= new Matrix3();
			// Both matrices start as identity, and calcMatrix and calcInvMatrix never write the
			// Z.X-to-Z.Z third column, so it keeps these values.
			mWorldToWindowMtx.X.X					= 1.0f;
			mWorldToWindowMtx.X.Y					= 0.0f;
			mWorldToWindowMtx.X.Z					= 0.0f;
			mWorldToWindowMtx.Y.X					= 0.0f;
			mWorldToWindowMtx.Y.Y					= 1.0f;
			mWorldToWindowMtx.Y.Z					= 0.0f;
			mWorldToWindowMtx.Z.X					= 0.0f;
			mWorldToWindowMtx.Z.Y					= 0.0f;
			mWorldToWindowMtx.Z.Z					= 1.0f;
			//設定
			mWindowToWorldMtx						= new Matrix3();
			mWindowToWorldMtx.X.X					= 1.0f;
			mWindowToWorldMtx.X.Y					= 0.0f;
			mWindowToWorldMtx.X.Z					= 0.0f;
			mWindowToWorldMtx.Y.X					= 0.0f;
			mWindowToWorldMtx.Y.Y					= 1.0f;
			mWindowToWorldMtx.Y.Z					= 0.0f;
			mWindowToWorldMtx.Z.X					= 0.0f;
			mWindowToWorldMtx.Z.Y					= 0.0f;
			mWindowToWorldMtx.Z.Z					= 1.0f;
			
			// The debug matrices start equal to the normal ones until calcDebugMatrix first runs.
			mWorldToWindowDebugMtx					= mWorldToWindowMtx;
			mWindowToWorldDebugMtx					= mWindowToWorldMtx;

			mpCurrentPathObject						= null;
			mCurrentPathIndex						= 0;
			mpPrevPathObject						= null;
			mPrevPathIndex							= 0;

			mGrandPrixCameraChangeFrameCount		= 0;

			mFreeze									= false;
			mFreezeX								= false;

			mIsCopyNormalMtx						= true;
			mIsCamDebugPos2Enable					= false;
		}
		
		public 
			void onDrawLowerAndText(ref IGraphicsServer pGraphicsServer, bool bDrawText)
		{
		}

		public 
			void onDrawText(ref IGraphicsServer pGraphicsServer)
		{
			onDrawLowerAndText(ref pGraphicsServer, true);
		}
		
		public 
			void onDrawLower(ref IGraphicsServer pGraphicsServer)
		{
			onDrawLowerAndText(ref pGraphicsServer, false);
			Matrix3 worldToWindowMtx = getWorldToWindowDebugMtx();

			// The debug position is taken into window space through the debug matrix before the
			// marker endpoints are built around it.
			Vector2 tempVec2L 		= ChariMath.Vec2Transform(worldToWindowMtx, mCamDebugPos);

			Vector2[] vec2Array1 	= new Vector2[2];
			
			vec2Array1[0] 			= new Vector2(tempVec2L.X, tempVec2L.Y - 5);
			vec2Array1[1] 			= new Vector2(tempVec2L.X, tempVec2L.Y + 5);
			vec2Array1[0] 			= new Vector2(tempVec2L.X - 5, tempVec2L.Y);
			vec2Array1[1] 			= new Vector2(tempVec2L.X + 5, tempVec2L.Y);

			// With a second debug position set, the endpoints become the first and second debug
			// positions, both in window space.
			if(true == mIsCamDebugPos2Enable)
			{
				vec2Array1[0] 		= new Vector2(tempVec2L.X, tempVec2L.Y);
				tempVec2L 			= ChariMath.Vec2Transform(worldToWindowMtx, mCamDebugPos2);
				
				vec2Array1[1] 		= new Vector2(tempVec2L.X, tempVec2L.Y);
			}
		}

		public
			void setCamDebugPos2(Vector2 pos)
		{
			mCamDebugPos2			= pos;
			mIsCamDebugPos2Enable	= true;
		}
		
		public
			void resetCamDebugPos2()
		{
			mIsCamDebugPos2Enable	= false;
		}

		public 
			void setIsCopyNormalMtx(bool isCopyNormalMtx)
		{
			mIsCopyNormalMtx		= isCopyNormalMtx;
			
			// Turning copying on snaps the debug position to the camera at once; the debug
			// matrices are recomputed either way.
			if(mIsCopyNormalMtx)
			{
				mCamDebugPos		= mCamPos;
			}
			
			calcDebugMatrix();
		}
		
		public 
			void changeHorizontalOffsetToDefault(float ratio)
		{
			// Linear blend toward the default offset: offset 0.4, default 0 and ratio 0.25 give
			// 0.4 × 0.75 + 0 = 0.3; ratio 1 jumps straight to the default.
			mCamHorizontalOffset = mCamHorizontalOffset * (1.0f - ratio) + ChariCameraConst.s_camHorizontalOffset * ratio;
		}
		
		public 
			void setCamDebugPos(Vector2 pos)
		{
			mCamDebugPos 		= pos;
			
			// While copying is on, updateDebugCamera overwrites the debug position each frame, so
			// the matrices are only rebuilt here when it is off.
			if (!mIsCopyNormalMtx)
			{
				calcDebugMatrix();	
			}
		}
		public 
			void changeHorizontalOffset(bool toLeft, bool ignoreLimit = false)
		{
			// Moving left raises the offset and moving right lowers it, each by one speed step;
			// without ignoreLimit the result is clamped to the matching limit.
			if(toLeft)
			{
				mCamHorizontalOffset += ChariCameraConst.s_camHorizontalOffsetSpeed;
				
				if(mCamHorizontalOffset > ChariCameraConst.s_camHorizontalOffsetLimitLeft && !ignoreLimit)
				{
					mCamHorizontalOffset = ChariCameraConst.s_camHorizontalOffsetLimitLeft;
				}
			}
			else
			{
				mCamHorizontalOffset -= ChariCameraConst.s_camHorizontalOffsetSpeed;
				
				if(mCamHorizontalOffset < ChariCameraConst.s_camHorizontalOffsetLimitRight && !ignoreLimit)
				{
					mCamHorizontalOffset = ChariCameraConst.s_camHorizontalOffsetLimitRight;
				}
			}
		}
		
		public 
			void setFreezeX(bool freeze)
		{
			mFreezeX = freeze;
		}
		
		public 
			bool canChangeHorizontalOffset(bool toLeft)
		{
			if(toLeft)
			{
				// The strict comparisons return false once the offset sits exactly on a limit.
				return 	( mCamHorizontalOffset < ChariCameraConst.s_camHorizontalOffsetLimitLeft );
			}
			else
			{
				return 	( mCamHorizontalOffset > ChariCameraConst.s_camHorizontalOffsetLimitRight );
			}
		}
		
		public 
			bool		IsFreezeX()
		{
			return mFreezeX;
		}

		public 
			void setCurrentPath(ChariCameraPath pObject, int index)
		{
			mpCurrentPathObject 	=pObject;
			mCurrentPathIndex	 	=index;
		}
		
	    public 
			void setFreeze(bool f)
		{
			mFreeze 				=f;
		}
		
		public 
			void calcInvMatrix(ref Matrix3 mtx, Vector2 pos, float ofsX, float ofsY, float scale)
		{
			// Inverse of calcMatrix: world = window / scale − (ofs − pos × scale) / scale. With
			// scale 2, pos.X 100 and ofsX 50, window X 50 gives 25 + 75 = 100.
			mtx.X.X 				= 1 / scale;
            mtx.Y.X 				= 0;
            mtx.Z.X 				= -(ofsX - pos.X * scale) / scale;
            mtx.X.Y 				= 0;
            mtx.Y.Y 				= 1 / scale;
            mtx.Z.Y 				= -(ofsY - pos.Y * scale) / scale;
		}
		
		public 
			void getCurrentPath(ref ChariCameraPath pObject, ref int index)
		{
			pObject 				= mpCurrentPathObject;
			index 					= mCurrentPathIndex;
		}
		
		public 
			bool IsFreeze()
		{
			return mFreeze;
		}
		
		public 
			void calcDebugMatrix()
		{
			calcMatrix(ref mWorldToWindowDebugMtx, mCamDebugPos, ChariCameraConst.s_camFactorDebugOffsetX, ChariCameraConst.s_camFactorOffsetY, ChariCameraConst.s_camFactorScale);
			calcInvMatrix(ref mWindowToWorldDebugMtx, mCamDebugPos, ChariCameraConst.s_camFactorDebugOffsetX, ChariCameraConst.s_camFactorOffsetY, ChariCameraConst.s_camFactorScale);
		}
		
		public 
			void calcMatrix(ref Matrix3 mtx, Vector2 pos, float ofsX, float ofsY, float scale)
		{
			// Maps world to window as world × scale + (ofs − pos × scale), so the camera position
			// lands on the window offset: with scale 2, pos.X 100 and ofsX 50, world X 100 maps to
			// 200 − 150 = 50.
			mtx.X.X 				= scale;
            mtx.Y.X 				= 0;
            mtx.Z.X 				= ofsX - pos.X * scale;
            mtx.X.Y 				= 0;
            mtx.Y.Y 				= scale;
            mtx.Z.Y 				= ofsY - pos.Y * scale;
		}
		
		public 
			void updateDebugCamera()
		{
		    // Runs after updateNormalCamera in onUpdateFrame, so the copied position is this
		    // frame's.
		    if(mIsCopyNormalMtx)
			{
				mCamDebugPos 		= mCamPos;
			}

			calcDebugMatrix();
		}
		
		public 
			void calcMatrix()
		{
			calcMatrix(ref mWorldToWindowMtx, mCamPos, ChariCameraConst.s_camFactorOffsetX, ChariCameraConst.s_camFactorOffsetY, ChariCameraConst.s_camFactorScale);
			calcInvMatrix(ref mWindowToWorldMtx, mCamPos, ChariCameraConst.s_camFactorOffsetX, ChariCameraConst.s_camFactorOffsetY, ChariCameraConst.s_camFactorScale);
		}
		
		public 
			void updateNormalCamera()
		{
			// When frozen, Y is not touched; X is still recomputed from the last recorded player
			// X, so offset changes still pan the view.
			if (IsFreeze())
			{
				mCamPos.X = mLastPlayerPosX + ChariCameraConst.s_camWidth * mCamHorizontalOffset;
				
				calcMatrix();
			}
			else
			{
				Vector2 playerPos 				= mpPlayer.getPos();
				float targetY 				= playerPos.Y + 15.000001f;
				mLastPlayerPosX 			= 0;
                // A negative player X is replaced by 0, so the camera never follows left of the
                // origin.
                if (0.0f <= playerPos.X) mLastPlayerPosX = playerPos.X;
				float camPosX 				= mLastPlayerPosX + ChariCameraConst.s_camWidth * mCamHorizontalOffset;
				float camPosY 				= mCamPos.Y;
				float speed 				= ChariCameraConst.s_camVerticalUpSpeed;
				float diff 					= 0f;
				ChariCameraPath pPath 		= null;
				int index 					= 0;

				getCurrentPath(ref pPath, ref index);
				Vector4 value 				= new Vector4();
				
				// A current path point overrides the target Y with its Y and the easing speed with
				// its W.
				if (pPath != null)
				{
					value 					= pPath.getPoint(index);
					targetY 				= value.Y;
					speed 					= value.W;
				}
				float margin 				= ChariCameraConst.s_camDownMargin;
				float velocityRatio 		= 1f;
				
				float stageVelocity;
				// In a grand prix, easing speeds scale with the stage velocity relative to the
				// vehicle's normal velocity; the ratio is floored at 1, so slower stages never
				// slow the camera.
				if (mIsGrandPrix)
				{
					stageVelocity 			= mpGameManager.GetStageVelocity(ChariVehicle.sNormalVelocityX);
					velocityRatio 			= stageVelocity / ChariVehicle.sNormalVelocityX;
					
					if (velocityRatio < 1f) 
					{
						velocityRatio 		= 1f;
					}
				}

				// The direction toward the target picks the margin and, without a path, the up or
				// down speed; with targetY equal to camPosY, diff stays 0 and the down margin is
				// kept.
				if (targetY > camPosY)
				{
					diff 					= targetY - camPosY;
					margin 					= ChariCameraConst.s_camUpMargin;
					if (pPath == null)
					{
						speed 				= ChariCameraConst.s_camVerticalUpSpeed * velocityRatio;
					}
				}
				else if (targetY < camPosY)
				{
					diff 					= camPosY - targetY;
					margin 					= ChariCameraConst.s_camDownMargin;
					if (pPath == null) 
					{
						speed 				= ChariCameraConst.s_camVerticalDownSpeed * velocityRatio;
					}
				}
				if (pPath != null) 
				{
					speed 					*= velocityRatio;
				}
				// Margin 5 and diff 20: 20 > 11.666666, so the divisor is 5. Diff 4 gives
				// 16.666666 − 4 = 12.666666. The step is then (targetY − camPosY) / divisor ×
				// speed × s_fixedDeltaTime.
				float divisor 				= (diff > (16.666666f - margin)) ? margin : (16.666666f - diff);
				camPosY 					= camPosY + ((targetY - camPosY) / divisor) * speed * s_fixedDeltaTime;

				// While the player is invincible and has just found a floor, the easing is skipped
				// and the camera jumps to the target.
				if (mpPlayer.isInvincibleAndFoundFloorTiming()) 
				{
					camPosY 				= targetY;
				}

				if (mIsGrandPrix)
				{
					// A change of path object or index starts a blend only when both the old and
					// the new path are non-null; the previous point is recorded in every case.
					if ((mpPrevPathObject != pPath) || (mPrevPathIndex != index))
					{
						if ((mpPrevPathObject != null) && (pPath != null))
						{
							mGrandPrixCameraChangeFrameCount 	= sGrandPrixCameraChangeFrameCountMax;
							mPrevTargetY 						= mTargetY;
							mPrevSpeed 							= mSpeed;
						}
						mpPrevPathObject 						= pPath;
						mPrevPathIndex 							= index;
					}
					if (mGrandPrixCameraChangeFrameCount > 0)
					{
						// The counter is decremented before use, so blends happen at counts 3, 2
						// and 1, with weights 0.75, 0.5 and 0.25 on the previous-path result; at 0
						// the new result is used alone.
						mGrandPrixCameraChangeFrameCount--;
						if ((mpPrevPathObject != null) && (pPath != null) && (mGrandPrixCameraChangeFrameCount != 0))
						{
							float prevCamPosY 	= mCamPos.Y;
							float prevDiff 		= 0f;
							float prevMargin	= ChariCameraConst.s_camDownMargin;

							if (mPrevTargetY > prevCamPosY)
							{
								prevDiff 	= mPrevTargetY - prevCamPosY;
								prevMargin 	= ChariCameraConst.s_camUpMargin;
							}
							else if (mPrevTargetY < prevCamPosY)
							{
								prevDiff 	= prevCamPosY - mPrevTargetY;
								prevMargin 	= ChariCameraConst.s_camDownMargin;
							}
							
							// The previous path's easing starts from last frame's camera Y and
							// uses the same divisor rule and velocity ratio as the current one.
							float prevSpeed  	= mPrevSpeed * velocityRatio;
							float prevDivisor  	= (prevDiff > (16.666666f - prevMargin)) ? prevMargin : (16.666666f - prevDiff);
							prevCamPosY 		+= ((mPrevTargetY - prevCamPosY) / prevDivisor) * prevSpeed * s_fixedDeltaTime;
							float blendRatio  	= ((float)mGrandPrixCameraChangeFrameCount) / sGrandPrixCameraChangeFrameCountMax;
							camPosY 			= (prevCamPosY * blendRatio) + (camPosY * (1f - blendRatio));
						}
					}
					// Stored after the blend so that, on the next path change, these values are
					// the previous target and speed.
					if (pPath != null)
					{
						value 			= pPath.getPoint(index);
						mTargetY 		= value.Y;
						mSpeed 			= value.W;
					}
				}
				float playerPosY 		= playerPos.Y;
				// Hard clamp keeping the player within 50 + margin of the camera Y in both
				// directions; this overrides the easing.
				if ((camPosY + 50f + margin) < playerPosY)
				{
					camPosY = (playerPosY - 50f) - margin;
				}
				if ((camPosY - 50f - margin) > playerPosY)
				{
					camPosY = (playerPosY + 50f) + margin;
				}

				if (mIsGrandPrix)
				{
					// Grand prix uses a tighter clamp of 37.5 on top of the general one.
					if ((camPosY + 37.5f) < playerPosY)
					{
						camPosY = playerPosY - 37.5f;
					}
					float limit 		= 37.5f;
					if ((camPosY - limit) > playerPosY)
					{
						camPosY = playerPosY + limit;
					}
				}
				// Applied last, so the deadline wins even if it pushes the player past the clamps
				// above.
				if (camPosY < mCamDeadline)
				{
					camPosY = mCamDeadline;
				}


				// mFreezeX drops the computed X but still lets Y update.
				if(!IsFreezeX())
				{
					mCamPos.X 			= camPosX;
				}
				
				mCamPos.Y 				= camPosY;

				calcMatrix();
			}
		}
		
		public
			override void onUpdateFrame()
		{
			// The normal camera must update first: the debug copy and the window bounds both read
			// its new position and matrix.
			updateNormalCamera();
			updateDebugCamera();

			// 左上と右下
			Vector2[] position 		= new Vector2[2];
			// These two window-space corners are turned into world space with the inverse matrix;
			// the first gives min X and max Y, the second max X and min Y.
			position[0] 			= new Vector2(-76.8f, 453.33334f);
			position[1] 			= new Vector2(1036.8f, 0f);
			for(int i = 0; i < 2; i++)
			{
				position[i] 		= ChariMath.Vec2Transform(mWindowToWorldMtx, position[i]);
			}

			mWindowMin.X 			= position[0].X;
			mWindowMax.X 			= position[1].X;
			mWindowMin.Y 			= position[1].Y;
			mWindowMax.Y 			= position[0].Y;
		}

		public override void onInitialize()
		{
			// プレイヤーへのリファレンス
			ChariComponent root		= ChariComponent.getRoot();
			// Takes the first vehicle and the first game manager under the root; both must already
			// be in the tree when this runs.
			mpPlayer 				= (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			Vector2 playerPos			= mpPlayer.getPos();
			mCamPos.X 				= Math.Max(playerPos.X, 0.0f);
			// The starting Y uses the same player offset as the target in updateNormalCamera, so
			// the first frame starts on target.
			mCamPos.Y 				= playerPos.Y + 15.000001f;
			mpGameManager 			= (ChariGameManager)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			// The deadline sits 60 above the course deadline reported by the game manager.
			mCamDeadline 			= mpGameManager.getCourseDeadline() + 50f + 10f;
			mIsGrandPrix 			= mpGameManager.getIsGrandPrix();
			
			setCurrentPath(null, 0);
			
			mCamHorizontalOffset 	= ChariCameraConst.s_camHorizontalOffset;
			mLastPlayerPosX 		= 0.0f;
			
			mFreeze 				= false;
			mFreezeX 				= false;
			
			mIsCopyNormalMtx 		= true;
			mIsCamDebugPos2Enable 	= false;
		}
	}
}
