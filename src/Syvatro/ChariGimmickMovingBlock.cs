using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Blocks going to and fro on a straight line, each (X, Y, Z, width, height, move X, move Y,
	/// time in seconds) with X, Y the centre at the start: a block goes from (X, Y) to (X, Y) + move
	/// at an even speed in that time, comes back in the same time, and so on. ChariRaycast takes its
	/// top as a floor while its Z is below 10. ChariGimmickSinMovingBlock is the same block on another
	/// path.
	/// </summary>
	public class ChariGimmickMovingBlock : ChariObject
	{
		public class OneBlock
		{
			public int mFlags;
			public Vector2 mWork;
			public Vector2 mHalfScale;
			public float mPosZ;
			public Vector2 mBasePosition;
			// the move and its time; a sine-moving block's amplitude and period
			public Vector2 mMove;
			public float mTime;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;
		protected string mDrawName = "movingblock";

		public ChariGimmickMovingBlock()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MOVING_BLOCK);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_MOVING_BLOCK);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_MOVING_BLOCK);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_MOVING_BLOCK);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_MOVING_BLOCK);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_MOVING_BLOCK);
		}

		public void setGimmickMovingBlockPoints(List<float> points)
		{
			for (int i = 0; i + 7 < points.Count; i += 8) {
				Vector2 pos = new Vector2(points[i], points[i + 1]);
				mBlockList.Add(new OneBlock { mWork = pos, mBasePosition = pos, mPosZ = points[i + 2], mHalfScale = new Vector2(points[i + 3], points[i + 4]) * 0.5f,
					mMove = new Vector2(points[i + 5], points[i + 6]), mTime = points[i + 7], mFlags = GimmickFlagsActive });
			}
		}

		public List<OneBlock> getBlockList()
		{
			return mBlockList;
		}

		public override void onInitialize()
		{
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList(mDrawName);
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onUpdateFrame()
		{
			float t = getRoot().getTimeTime();
			foreach (OneBlock ob in mBlockList) {
				ob.mWork = ob.mBasePosition + ob.mMove * getMoveRate(t, ob.mTime);
			}
		}

		/// <summary>
		/// How much of mMove a block has gone at course time t: 0 at the start, 1 at the end of the
		/// line, the rising and falling edges of a triangle wave.
		/// </summary>
		protected virtual float getMoveRate(float t, float time)
		{
			float phase = t / time % 2.0f;
			return phase < 1.0f ? phase : 2.0f - phase;
		}

		/// <summary>
		/// An empty object of this kind, for onDupeWithOffset.
		/// </summary>
		protected virtual ChariGimmickMovingBlock newBlock()
		{
			return new ChariGimmickMovingBlock();
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				if (mpCamera.isOutsideWindowX(ob.mWork.X, ob.mHalfScale.X)) continue;
				drawRect(143, mtx, ob.mWork, ob.mHalfScale, ob.mPosZ * sDrawOffsetScale);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickMovingBlock self = newBlock();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mWork = ob.mBasePosition + offset, mBasePosition = ob.mBasePosition + offset, mPosZ = ob.mPosZ, mHalfScale = ob.mHalfScale,
					mMove = ob.mMove, mTime = ob.mTime, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
