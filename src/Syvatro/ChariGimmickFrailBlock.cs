/*
 * Tracks each frail block through three flag states. A block starts active. When the rider's
 * wheels rest exactly on its top, onCheckCollision adds the after-effect flag and starts a
 * countdown. onUpdateFrame then adds the disabled flag when the countdown runs out. getBlockList
 * hands out the live list, so callers see every flag change as soon as it is made. Blocks stay
 * drawn while breaking and vanish once disabled. Copies from onDupeWithOffset start active again.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Blocks that crumble, each (X, Y, width) with X, Y its centre; ChariRaycast gives every frail
	/// block a height of 5. Once the rider has stood on a block, the block breaks sBreakFrames
	/// updates later (SE306): it is disabled (GimmickFlagsDisabled) and no longer carries anything.
	/// </summary>
	public class ChariGimmickFrailBlock : ChariObject
	{
		/// <summary>
		/// The top surface sits at mWork.Y + sHalfHeight.
		/// </summary>
		const float sHalfHeight = 2.5f;
		/// <summary>
		/// Counted in onUpdateFrame calls, not seconds.
		/// </summary>
		const int sBreakFrames = 10;

		public class OneBlock
		{
			/// <summary>
			/// A bit set of the GimmickFlags values that gives the block's state.
			/// </summary>
			public int mFlags;
			public Vector2 mWork;
			public float mHalfWidth;
			public int mTimer;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickFrailBlock()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FRAIL_BLOCK);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_FRAIL_BLOCK);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_FRAIL_BLOCK);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_FRAIL_BLOCK);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_FRAIL_BLOCK);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_FRAIL_BLOCK);
		}

		public void setGimmickFrailBlockPoints(List<float> points)
		{
			// Only whole groups of three are read, and trailing floats are ignored.
			for (int i = 0; i + 2 < points.Count; i += 3) {
				mBlockList.Add(new OneBlock { mWork = new Vector2(points[i], points[i + 1]), mHalfWidth = points[i + 2] * 0.5f, mFlags = GimmickFlagsActive });
			}
		}

		public List<OneBlock> getBlockList()
		{
			// This is the list itself, so any change made through it changes these blocks.
			return mBlockList;
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("frailblock");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onUpdateFrame()
		{
			foreach (OneBlock ob in mBlockList) {
				// Only a block that has the after-effect flag and is not yet disabled counts down.
				// A broken block carries both flags and is skipped.
				if ((ob.mFlags & (GimmickFlagsAfterEffect | GimmickFlagsDisabled)) != GimmickFlagsAfterEffect) continue;
				// Because the decrement comes first, a timer of 10 disables the block on the 10th
				// update after the rider stood on it.
				if (--ob.mTimer <= 0) {
					ob.mFlags |= GimmickFlagsDisabled;
					Sample.Support.SoundSystem.Instance.Play("SoundSE306.wav");
				}
			}
		}

		/// <summary>
		/// The rider stands on a block when its wheels are on the block's top.
		/// </summary>
		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			Vector2 pos = mpPlayer.getPos();
			foreach (OneBlock ob in mBlockList) {
				// The exact comparison skips a block that is already breaking, so standing on it
				// again does not restart its timer.
				if (ob.mFlags != GimmickFlagsActive) continue;
				// The wheels must be within 0.01 of the top. For a block centred at Y 40 the top
				// is 42.5, so a rider at 42.505 counts and one at 42.6 does not. The horizontal
				// bound is inclusive.
				if (FMath.Abs(pos.X - ob.mWork.X) > ob.mHalfWidth || FMath.Abs(pos.Y - (ob.mWork.Y + sHalfHeight)) > 0.01f) continue;
				ob.mFlags |= GimmickFlagsAfterEffect;
				ob.mTimer = sBreakFrames;
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsDisabled) != 0) continue;
				if (mpCamera.isOutsideWindowX(ob.mWork.X, ob.mHalfWidth)) continue;
				drawRect(142, mtx, ob.mWork, new Vector2(ob.mHalfWidth, sHalfHeight), 0.0f);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickFrailBlock self = new ChariGimmickFrailBlock();
			foreach (OneBlock ob in mBlockList) {
				// Copies get fresh active flags and a zero timer, whatever state the source block
				// is in.
				self.mBlockList.Add(new OneBlock { mWork = ob.mWork + offset, mHalfWidth = ob.mHalfWidth, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
