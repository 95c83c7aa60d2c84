using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Syvatro
{
	/// <summary>
	/// The rider (and, through ChariGimmickRival, the rival). getPos is the point under the wheels,
	/// the collider is a circle of sColliderRadius above it. World units are Y-up; velocities are
	/// in units per second and one update is s_fixedDeltaTime long. The player runs at the stage
	/// velocity once the countdown is over, jumps with Circle (a second jump in the air), lands on
	/// floors, bridges and blocks, is held back by walls and stopped by ceilings, all through
	/// ChariRaycast. On an item bike (mVehicleType, set by ChariGimmickVehicle) it runs twice as
	/// fast (rocket), jumps as often as the player likes (propeller) or sinks slowly (glider).
	/// </summary>
	public class ChariVehicle : ChariObject
	{
		public enum MISS { CRASH, FALL }
		public static float sColliderRadius = 3.0f;
		public static float sColliderHandicap = 1.0f;
		public const float sNormalVelocityX = 40.0f;
		public static float sViewScale = 1.0f;
		public static Vector2 sVisualFrontWheelCenter = new Vector2(2.5f, 1.5f);
		public static Vector2 sVisualRearWheelCenter = new Vector2(-2.5f, 1.5f);
		public static float sVisualWheelRadius = 1.5f;
		public static float s_bottomY = 0.0f;

		const float sGravity = 200.0f;
		const float sJumpVelocity = 100.0f;
		const float sMaxFallVelocity = 150.0f;
		const float sGliderFallVelocity = 20.0f;
		const float sRocketVelocityRatio = 2.0f;
		const float sAcceleration = 1.0f;
		const float sStepUp = 1.5f;
		const float sSnap = 2.0f;
		const int sMaxJumpCount = 2;
		const float sHalfSize = 4.0f;

		public ChariConst.CHARI_VEHICLE_TYPE_ENUM mVehicleType = ChariConst.CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_NORMAL;
		Vector2 mPos;
		Vector2 mVelocity;
		Vector2 mPrevCenter;
		float mAngle;
		bool mOnGround;
		bool mSwamp;
		int mJumpCount;
		int mSeriesJumpCount;
		bool mMiss;
		int mMissCounter;
		int mAnimCounter;
		RivalInfo mRivalInfo;
		List<EffectSwamp> mEffectSwamp = new List<EffectSwamp>();
		ChariGameManager mpGameManager;
		ChariRaycast mpRaycast;
		ChariCamera mpCamera;
		ChariVehicle mpPlayer;
		ChariDrawObject mDrawObject;

		public ChariVehicle()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_VEHICLE);
			setTriggerOrder(-1);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_VEHICLE);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_VEHICLE);
			setDrawTextOrder(-1);
		}

		public Vector2 getPos() { return mPos; }
		public Vector2 getCenterPos() { return mPos + new Vector2(0, sColliderRadius); }
		public Vector2 getPrevCenterPos() { return mPrevCenter; }
		public Vector2 getVelocity() { return mVelocity; }
		public void setVelocity(Vector2 velocity) { mVelocity = velocity; }

		/// <summary>
		/// The swamp's slowed velocity, down to a quarter of the normal one; the rider does not
		/// speed up again in the next update.
		/// </summary>
		public void setVelocityBySwamp(Vector2 velocity)
		{
			mVelocity = new Vector2(Math.Max(velocity.X, sNormalVelocityX * 0.25f), velocity.Y);
			mSwamp = true;
		}

		public void setEffectSwamp(float surfaceY)
		{
			if (mAnimCounter % 4 != 0) return;
			mEffectSwamp.Add(new EffectSwamp { mPos = new Vector2(mPos.X - 2.0f, surfaceY), mVelocity = new Vector2(-5.0f, 20.0f), mRestLife = 16, mActive = true });
		}

		public float getStompFeedback() { return sJumpVelocity * 0.8f; }
		public void resetJumpCount() { mJumpCount = 0; }

		public void miss(MISS reason)
		{
			if (mMiss) return;
			mMiss = true;
			mMissCounter = 0;
			if (reason == MISS.CRASH) mVelocity = new Vector2(-10.0f, 60.0f);
			if (mRivalInfo == null) Sample.Support.SoundSystem.Instance.Play("SoundSE104.wav");
		}

		public bool isMiss() { return mMiss; }
		public bool isMissEffectEnd() { return mMissCounter >= sMissEffectEnd; }

		/// <summary>
		/// During the miss effect the rider follows it, not the forces of the course.
		/// </summary>
		public bool getIsKinematic() { return mMiss; }

		public Matrix3 getLocal2WorldMatrix()
		{
			return Matrix3.Translation(mPos) * Matrix3.Rotation(mAngle);
		}

		/// <summary>
		/// A World Tour rider has no spare lives, so it is never invincible.
		/// </summary>
		public bool isInvincibleAndFoundFloorTiming() { return false; }

		public override void onInitialize()
		{
			initializeCommon();
			Vector2 hit = Vector2.Zero, normal = Vector2.Zero;
			if (mpRaycast.raycastDown(new Vector2(0, 1000.0f), ref hit, true, ref normal, false, 2000.0f)) mPos = hit;
			mPrevCenter = getCenterPos();
		}

		protected void onInitializeSub(RivalInfo info)
		{
			initializeCommon();
			mRivalInfo = info;
			mPos = info.mPos;
			mVelocity = new Vector2(info.mDefaultVelocity, 0);
			mPrevCenter = getCenterPos();
		}

		void initializeCommon()
		{
			ChariComponent root = getRoot();
			mpGameManager = (ChariGameManager)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			mpRaycast = (ChariRaycast)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_RAYCAST);
			mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpRaycast.initialize();
			mDrawObject = addToDrawList("vehicle");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onUpdateFrame()
		{
			mAnimCounter++;
			mPrevCenter = getCenterPos();
			updateEffectSwamp();
			if (mMiss) {
				// The miss effect: the rider tumbles away through the course.
				mMissCounter++;
				mVelocity.Y -= sGravity * s_fixedDeltaTime;
				mPos += mVelocity * s_fixedDeltaTime;
				mAngle += 0.2f;
				return;
			}

			bool running = !MainScene.getRoot().isScrollstop && !mpGameManager.IsGameover();
			if (running) {
				float target = getTargetVelocity();
				if (mSwamp) mSwamp = false;
				else if (mVelocity.X < target) mVelocity.X = Math.Min(target, mVelocity.X + sAcceleration);
				// a rider thrown off the ground (by a cannon) keeps its speed until it lands
				if (mVelocity.X > target && mOnGround && mVelocity.Y <= 0) mVelocity.X = target;
				// the propeller bike jumps as often as the rider likes
				if (mRivalInfo == null && UserInput.Circle.Press && (mJumpCount < sMaxJumpCount || mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_PROPELLER)) jump();
			} else {
				mVelocity.X = 0;
			}
			if (!mOnGround) {
				// the glider sinks slowly
				mVelocity.Y = Math.Max(mVelocity.Y - sGravity * s_fixedDeltaTime, mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_GLIDER ? -sGliderFallVelocity : -sMaxFallVelocity);
			}
			float prevY = mPos.Y;
			mPos.Y += mVelocity.Y * s_fixedDeltaTime;

			// walls, met by the horizontal part of the move
			Vector2 from = getCenterPos();
			mPos.X += mVelocity.X * s_fixedDeltaTime;
			Vector2 pushed = getCenterPos();
			WALL_HIT_MODE mode = mpRaycast.checkWallCircle(getCenterPos(), sColliderRadius, ref pushed, from);
			if (mode != WALL_HIT_MODE.WALL_HIT_MODE_NONE) {
				mPos = pushed - new Vector2(0, sColliderRadius);
				if (mode == WALL_HIT_MODE.WALL_HIT_MODE_LEFT) mVelocity.X = 0;
				if (mode == WALL_HIT_MODE.WALL_HIT_MODE_UP && mVelocity.Y < 0) mVelocity.Y = 0;
				if (mode == WALL_HIT_MODE.WALL_HIT_MODE_DOWN && mVelocity.Y > 0) mVelocity.Y = 0;
			}

			// ceilings
			float ceil = 0;
			if (mVelocity.Y > 0 && mpRaycast.checkCeil(getCenterPos(), sColliderRadius, ref ceil)) {
				mPos.Y = ceil - 2.0f * sColliderRadius;
				mVelocity.Y = 0;
			}

			// floors: anything between a small step above the last height and a little below now
			float top = Math.Max(prevY, mPos.Y) + sStepUp;
			float bottom = mPos.Y - (mOnGround ? sSnap : 0.0f);
			Vector2 hit = Vector2.Zero, normal = Vector2.Zero;
			if (mVelocity.Y <= 0 && mpRaycast.raycastDown(new Vector2(mPos.X, top), ref hit, true, ref normal, true, top - bottom)) {
				if (!mOnGround) {
					mJumpCount = 0;
					mSeriesJumpCount = 0;
				}
				mPos.Y = hit.Y;
				mVelocity.Y = 0;
				mOnGround = true;
				mAngle = FMath.Atan2(normal.X, normal.Y);
			} else {
				mOnGround = false;
			}

			// riding on top of a rolling rock
			float caberY = 0;
			if (mpRaycast.checkCaberCircle(getCenterPos(), sColliderRadius, ref caberY, mPos.Y)) {
				mPos.Y = caberY - sColliderRadius;
				if (mVelocity.Y < 0) mVelocity.Y = 0;
			}

			if (mRivalInfo != null && mPos.Y < mpGameManager.getCourseDeadline()) miss(MISS.FALL);
		}

		float getTargetVelocity()
		{
			if (mRivalInfo == null) return mpGameManager.GetStageVelocity(sNormalVelocityX) * (mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET ? sRocketVelocityRatio : 1.0f);
			// The rival keeps close to the player: fast while behind, slow when far ahead.
			float playerX = mpPlayer.getPos().X;
			if (mPos.X < playerX - 10.0f) return mRivalInfo.mMaximumVelocity;
			if (mPos.X > playerX + 30.0f) return mRivalInfo.mMinimumVelocity;
			return mRivalInfo.mDefaultVelocity;
		}

		void jump()
		{
			mVelocity.Y = sJumpVelocity;
			mOnGround = false;
			mJumpCount++;
			mSeriesJumpCount++;
			LogRecord.jumpCounter++;
			Sample.Support.SoundSystem.Instance.Play("SoundSE10" + Math.Min(mJumpCount, 3) + ".wav");
			Achievement.ReportJumpCount(mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_PROPELLER, mSeriesJumpCount);
		}

		void updateEffectSwamp()
		{
			foreach (EffectSwamp e in mEffectSwamp) {
				e.mPos += e.mVelocity * s_fixedDeltaTime;
				e.mActive = --e.mRestLife > 0;
			}
			mEffectSwamp.RemoveAll(e => !e.mActive);
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx() * getLocal2WorldMatrix();
			Vector2 rightTop = new Vector2(sHalfSize, 2.0f * sHalfSize), leftBottom = new Vector2(-sHalfSize, 0);
			Vector2[] quad = getRectQuad(mtx, Vector2.Zero, rightTop, leftBottom);
			// Sheets of 4 x 2 frames: four running frames, then the frames in the air.
			int frame = mOnGround ? (mAnimCounter / 4) % 4 : 4 + (mVelocity.Y > 0 ? 0 : 1);
			float u = (frame % 4) * 0.25f, v = (frame / 4) * 0.5f;
			Vector2[] uv = { new Vector2(u + 0.25f, v), new Vector2(u, v), new Vector2(u, v + 0.5f), new Vector2(u + 0.25f, v + 0.5f) };
			float z = sNormalDrawOffsetChariBody * sDrawOffsetScale;
			if (mRivalInfo != null) {
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(2, quad, uv, -1.0f, z, false);
			} else {
				if (mVehicleType != CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_NORMAL) {
					// item bike (ids 71..73) and its balloon (74..76)
					drawRect(70 + (int)mVehicleType, mtx, Vector2.Zero, rightTop, leftBottom, sNormalDrawOffsetChariBack * sDrawOffsetScale);
					drawRect(73 + (int)mVehicleType, mtx, Vector2.Zero, rightTop, leftBottom, sNormalDrawOffsetChariFront * sDrawOffsetScale);
				}
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(0, quad, uv, -1.0f, z, false);
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(1, quad, uv, -1.0f, z, false);
			}
			foreach (EffectSwamp e in mEffectSwamp) {
				Vector2 p = ChariMath.Vec2Transform(mpCamera.getWorldToWindowMtx(), e.mPos);
				Vector2[] q = { p + new Vector2(4, 4), p + new Vector2(-4, 4), p + new Vector2(-4, -4), p + new Vector2(4, -4) };
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(82, q, sRectUv, -1.0f, z, false);
			}
		}
	}
}
