/*
 * Each frame, the collision step sets GimmickFlagsLaunched on every bird still active once the
 * rider's front is near, and crashes the rider on touch. The update step moves only birds whose
 * flags are exactly active plus launched, and clears all flags once a bird is off the window.
 * Cleared birds are skipped everywhere, and copies are rebuilt from base positions, so they start
 * out waiting.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Birds, each (X, Y, speed X) with X, Y where it waits. A bird takes off at its speed (negative
	/// toward the rider) once the rider's front comes within sWakeDistance, and is gone when it has
	/// left the window on the left. A rider who touches a bird crashes.
	/// </summary>
	public class ChariGimmickBird : ChariObject
	{
		const float sRadius = 2.5f;
		const float sWakeDistance = 120.0f;

		/// <summary>
		/// mPos moves in flight; mBasePosition keeps the waiting point so copies can start from
		/// there.
		/// </summary>
		public class OneBlock
		{
			public Vector2 mPos;
			public Vector2 mBasePosition;
			public float mVelocityX;
			public int mFlags;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickBird()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_BIRD);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_BIRD);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_BIRD);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_BIRD);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_BIRD);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_BIRD);
		}

		public void setGimmickBirdPoints(List<float> points)
		{
			for (int i = 0; i + 2 < points.Count; i += 3) {
				Vector2 pos = new Vector2(points[i], points[i + 1]);
				mBlockList.Add(new OneBlock { mPos = pos, mBasePosition = pos, mVelocityX = points[i + 2], mFlags = GimmickFlagsActive });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("bird");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		/// <summary>
		/// A flying bird has GimmickFlagsLaunched set.
		/// </summary>
		public override void onUpdateFrame()
		{
			foreach (OneBlock ob in mBlockList) {
				if (ob.mFlags != (GimmickFlagsActive | GimmickFlagsLaunched)) continue;
				// mVelocityX is per second, scaled to one frame by s_fixedDeltaTime.
				ob.mPos.X += ob.mVelocityX * s_fixedDeltaTime;
				// The test uses the bird's right edge, so a bird is dropped only once it is wholly
				// left of the window.
				if (ob.mPos.X + sRadius < mpCamera.getWindowMinX()) ob.mFlags = 0;
			}
		}

		public override void onCheckCollision()
		{
			// A rider who has already missed is not crashed a second time.
			if (mpPlayer.isMiss()) return;
			Vector2 center = mpPlayer.getCenterPos();
			float reach = sRadius + ChariVehicle.sColliderRadius;
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				// For a bird waiting at X 300, launch happens once center.X plus the rider's
				// collider radius reaches 180.
				if (center.X + ChariVehicle.sColliderRadius >= ob.mPos.X - sWakeDistance) ob.mFlags |= GimmickFlagsLaunched;
				// Touch uses squared distance against the summed radii; the first touching bird
				// ends the check.
				if (Vector2.DistanceSquared(center, ob.mPos) <= reach * reach) {
					mpPlayer.miss(ChariVehicle.MISS.CRASH);
					return;
				}
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (mpCamera.isOutsideWindowX(ob.mPos.X, sRadius)) continue;
				drawRect(145, mtx, ob.mPos, new Vector2(sRadius, sRadius), 0.0f);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickBird self = new ChariGimmickBird();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mPos = ob.mBasePosition + offset, mBasePosition = ob.mBasePosition + offset, mVelocityX = ob.mVelocityX, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
