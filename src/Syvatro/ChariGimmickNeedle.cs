using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Rows of needles, each (X, Y, width, height) with X, Y its centre. A rider who touches one
	/// crashes.
	/// </summary>
	public class ChariGimmickNeedle : ChariObject
	{
		public class OneBlock
		{
			public Vector2 mPos;
			public Vector2 mHalfScale;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		SpriteUV mSprite;
		ChariDrawObject mDrawObject;

		public ChariGimmickNeedle()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_NEEDLE);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_NEEDLE);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_NEEDLE);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_NEEDLE);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_NEEDLE);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_NEEDLE);
		}

		public void setGimmickNeedlePoints(List<float> points)
		{
			for (int i = 0; i + 3 < points.Count; i += 4) {
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mHalfScale = new Vector2(points[i + 2], points[i + 3]) * 0.5f });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mSprite = new SpriteUV();
			mDrawObject = new ChariDrawObject("needle", mSprite, mSprite.Position, getDrawOrder());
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

		/// <summary>
		/// The rider's collider circle is taken as its bounding square.
		/// </summary>
		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			Vector2 center = mpPlayer.getCenterPos();
			foreach (OneBlock ob in mBlockList) {
				if (FMath.Abs(center.X - ob.mPos.X) <= ob.mHalfScale.X + ChariVehicle.sColliderRadius && FMath.Abs(center.Y - ob.mPos.Y) <= ob.mHalfScale.Y + ChariVehicle.sColliderRadius) {
					mpPlayer.miss(ChariVehicle.MISS.CRASH);
					return;
				}
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			Vector2[] uv = { new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0) };
			foreach (OneBlock ob in mBlockList) {
				if (ob.mPos.X + ob.mHalfScale.X < mpCamera.getWindowMinX() || ob.mPos.X - ob.mHalfScale.X > mpCamera.getWindowMaxX()) continue;
				Vector2[] quad = new Vector2[4];
				for (int i = 0; i < 4; i++) {
					quad[i] = ChariMath.Vec2Transform(mtx, ob.mPos + new Vector2(i == 0 || i == 3 ? ob.mHalfScale.X : -ob.mHalfScale.X, i < 2 ? ob.mHalfScale.Y : -ob.mHalfScale.Y));
				}
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(144, quad, uv, -1.0f, 0.0f, false);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickNeedle self = new ChariGimmickNeedle();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mHalfScale = ob.mHalfScale });
			}
			return self;
		}
	}
}
