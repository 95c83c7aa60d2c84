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
		SpriteUV mSprite;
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
			mSprite = new SpriteUV();
			mDrawObject = new ChariDrawObject("sinmovingblock", mSprite, mSprite.Position, getDrawOrder());
			MainScene.getRoot().m_stageList.Add(mDrawObject);
			MainScene.getRoot().m_stageList.Sort((x, y) => x.mOrder - y.mOrder);
			mDrawObject.mDrawUpdate += draw;
		}

		public override void onFinalize()
		{
			if (mDrawObject != null) {
				MainScene.getRoot().m_stageList.Remove(mDrawObject);
				mDrawObject.mDrawUpdate -= draw;
				mDrawObject.Dispose();
				mDrawObject = null;
			}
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
			Vector2[] uv = { new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0) };
			foreach (OneBlock ob in mBlockList) {
				if (ob.mWork.X + ob.mHalfScale.X < mpCamera.getWindowMinX() || ob.mWork.X - ob.mHalfScale.X > mpCamera.getWindowMaxX()) continue;
				Vector2[] quad = new Vector2[4];
				for (int i = 0; i < 4; i++) {
					quad[i] = ChariMath.Vec2Transform(mtx, ob.mWork + new Vector2(i == 0 || i == 3 ? ob.mHalfScale.X : -ob.mHalfScale.X, i < 2 ? ob.mHalfScale.Y : -ob.mHalfScale.Y));
				}
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(143, quad, uv, -1.0f, ob.mPosZ * sDrawOffsetScale, false);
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
