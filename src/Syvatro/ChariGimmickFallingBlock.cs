using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Math = System.Math;

namespace Syvatro
{
	/// <summary>
	/// Blocks hanging in the air, each (X, Y, width, height) with X, Y its centre. When the rider's
	/// front comes within sTriggerDistance of a block's left edge, the block falls until it lands on
	/// what lies below it, and there it stays. Hanging, falling or landed, ChariRaycast takes its top
	/// as a floor, its bottom as a ceiling and its left edge as a wall, while GimmickFlagsActive is
	/// set; a block that falls below the course deadline is gone.
	/// </summary>
	public class ChariGimmickFallingBlock : ChariObject
	{
		const float sTriggerDistance = 40.0f;
		const float sGravity = 200.0f;
		const float sMaxFallVelocity = 150.0f;

		public class OneBlock
		{
			public int mFlags;
			public Vector2 mWork;
			public Vector2 mHalfScale;
			public Vector2 mBasePosition;
			public float mVelocityY;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariGameManager mpGameManager;
		ChariRaycast mpRaycast;
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickFallingBlock()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FALLING_BLOCK);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_FALLING_BLOCK);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_FALLING_BLOCK);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_FALLING_BLOCK);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_FALLING_BLOCK);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_FALLING_BLOCK);
		}

		public void setGimmickFallingBlockPoints(List<float> points)
		{
			for (int i = 0; i + 3 < points.Count; i += 4) {
				Vector2 pos = new Vector2(points[i], points[i + 1]);
				mBlockList.Add(new OneBlock { mWork = pos, mBasePosition = pos, mHalfScale = new Vector2(points[i + 2], points[i + 3]) * 0.5f, mFlags = GimmickFlagsActive });
			}
		}

		public List<OneBlock> getBlockList()
		{
			return mBlockList;
		}

		public override void onInitialize()
		{
			ChariComponent root = getRoot();
			mpGameManager = (ChariGameManager)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			mpRaycast = (ChariRaycast)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_RAYCAST);
			mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("fallingblock");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		/// <summary>
		/// A falling block (GimmickFlagsLaunched) gains speed and is stopped by the first surface
		/// its bottom passes; then it is landed (GimmickFlagsAfterEffect).
		/// </summary>
		public override void onUpdateFrame()
		{
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsLaunched) == 0) continue;
				ob.mVelocityY = Math.Max(ob.mVelocityY - sGravity * s_fixedDeltaTime, -sMaxFallVelocity);
				float step = -ob.mVelocityY * s_fixedDeltaTime;
				Vector2 hit = Vector2.Zero, normal = Vector2.Zero;
				if (mpRaycast.raycastDown(new Vector2(ob.mWork.X, ob.mWork.Y - ob.mHalfScale.Y), ref hit, true, ref normal, false, step)) {
					ob.mWork.Y = hit.Y + ob.mHalfScale.Y;
					ob.mVelocityY = 0;
					ob.mFlags = GimmickFlagsActive | GimmickFlagsAfterEffect;
				} else {
					ob.mWork.Y -= step;
					if (ob.mWork.Y + ob.mHalfScale.Y < mpGameManager.getCourseDeadline()) ob.mFlags = 0;
				}
			}
		}

		public override void onCheckCollision()
		{
			float front = mpPlayer.getPos().X + ChariVehicle.sColliderRadius;
			foreach (OneBlock ob in mBlockList) {
				if (ob.mFlags == GimmickFlagsActive && front >= ob.mWork.X - ob.mHalfScale.X - sTriggerDistance) {
					ob.mFlags |= GimmickFlagsLaunched;
				}
			}
		}

		/// <summary>
		/// Texture 131 while the block hangs, 132 once it has been let go.
		/// </summary>
		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (mpCamera.isOutsideWindowX(ob.mWork.X, ob.mHalfScale.X)) continue;
				drawRect(ob.mFlags == GimmickFlagsActive ? 131 : 132, mtx, ob.mWork, ob.mHalfScale, 0.0f);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickFallingBlock self = new ChariGimmickFallingBlock();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mWork = ob.mBasePosition + offset, mBasePosition = ob.mBasePosition + offset, mHalfScale = ob.mHalfScale, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
