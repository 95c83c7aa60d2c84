using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Blocks swinging on a sine wave, each (X, Y, Z, width, height, amplitude X, amplitude Y,
	/// period in seconds) with X, Y the centre of the swing: at course time t a block stands at
	/// (X, Y) + amplitude * sin(2 pi t / period). ChariRaycast takes its top as a floor while its Z
	/// is below 10.
	/// </summary>
	public class ChariGimmickSinMovingBlock : ChariObject
	{
		public class OneBlock
		{
			public int mFlags;
			public Vector2 mWork;
			public Vector2 mHalfScale;
			public float mPosZ;
			public Vector2 mBasePosition;
			public Vector2 mAmplitude;
			public float mPeriod;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickSinMovingBlock()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_SIN_MOVING_BLOCK);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_SIN_MOVING_BLOCK);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_SIN_MOVING_BLOCK);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_SIN_MOVING_BLOCK);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_SIN_MOVING_BLOCK);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_SIN_MOVING_BLOCK);
		}

		public void setGimmickSinMovingBlockPoints(List<float> points)
		{
			for (int i = 0; i + 7 < points.Count; i += 8) {
				Vector2 pos = new Vector2(points[i], points[i + 1]);
				mBlockList.Add(new OneBlock { mWork = pos, mBasePosition = pos, mPosZ = points[i + 2], mHalfScale = new Vector2(points[i + 3], points[i + 4]) * 0.5f,
					mAmplitude = new Vector2(points[i + 5], points[i + 6]), mPeriod = points[i + 7], mFlags = GimmickFlagsActive });
			}
		}

		public List<OneBlock> getBlockList()
		{
			return mBlockList;
		}

		public override void onInitialize()
		{
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("sinmovingblock");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onUpdateFrame()
		{
			float t = getRoot().getTimeTime();
			foreach (OneBlock ob in mBlockList) {
				ob.mWork = ob.mBasePosition + ob.mAmplitude * FMath.Sin(2.0f * FMath.PI * t / ob.mPeriod);
			}
		}

		/// <summary>
		/// There is no texture of its own; it is drawn like the straight-moving block (143).
		/// </summary>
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
			ChariGimmickSinMovingBlock self = new ChariGimmickSinMovingBlock();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mWork = ob.mBasePosition + offset, mBasePosition = ob.mBasePosition + offset, mPosZ = ob.mPosZ, mHalfScale = ob.mHalfScale,
					mAmplitude = ob.mAmplitude, mPeriod = ob.mPeriod, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
