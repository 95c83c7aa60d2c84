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
		const float sHalfHeight = 2.5f;
		const int sBreakFrames = 10;

		public class OneBlock
		{
			public int mFlags;
			public Vector2 mWork;
			public float mHalfWidth;
			public int mTimer;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		SpriteUV mSprite;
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
			for (int i = 0; i + 2 < points.Count; i += 3) {
				mBlockList.Add(new OneBlock { mWork = new Vector2(points[i], points[i + 1]), mHalfWidth = points[i + 2] * 0.5f, mFlags = GimmickFlagsActive });
			}
		}

		public List<OneBlock> getBlockList()
		{
			return mBlockList;
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mSprite = new SpriteUV();
			mDrawObject = new ChariDrawObject("frailblock", mSprite, mSprite.Position, getDrawOrder());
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
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & (GimmickFlagsAfterEffect | GimmickFlagsDisabled)) != GimmickFlagsAfterEffect) continue;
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
				if (ob.mFlags != GimmickFlagsActive) continue;
				if (FMath.Abs(pos.X - ob.mWork.X) > ob.mHalfWidth || FMath.Abs(pos.Y - (ob.mWork.Y + sHalfHeight)) > 0.01f) continue;
				ob.mFlags |= GimmickFlagsAfterEffect;
				ob.mTimer = sBreakFrames;
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			Vector2[] uv = { new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0) };
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsDisabled) != 0) continue;
				if (ob.mWork.X + ob.mHalfWidth < mpCamera.getWindowMinX() || ob.mWork.X - ob.mHalfWidth > mpCamera.getWindowMaxX()) continue;
				Vector2[] quad = new Vector2[4];
				for (int i = 0; i < 4; i++) {
					quad[i] = ChariMath.Vec2Transform(mtx, ob.mWork + new Vector2(i == 0 || i == 3 ? ob.mHalfWidth : -ob.mHalfWidth, i < 2 ? sHalfHeight : -sHalfHeight));
				}
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(142, quad, uv, -1.0f, 0.0f, false);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickFrailBlock self = new ChariGimmickFrailBlock();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mWork = ob.mWork + offset, mHalfWidth = ob.mHalfWidth, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
