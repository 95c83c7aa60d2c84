/*
 * Holds needle rows as boxes read from a flat float list, four floats each. Every collision pass
 * tests the rider against each box. The first needle touched ends the rider's run with a crash
 * miss, and the pass stops there. Needles never move or change, so drawing and copying use the
 * records as read.
 */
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
				// Width and height are halved so the box tests can measure distances from the
				// centre.
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mHalfScale = new Vector2(points[i + 2], points[i + 3]) * 0.5f });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("needle");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		/// <summary>
		/// The rider's collider circle is taken as its bounding square.
		/// </summary>
		public override void onCheckCollision()
		{
			// A rider who has already missed is not tested.
			if (mpPlayer.isMiss()) return;
			Vector2 center = mpPlayer.getCenterPos();
			foreach (OneBlock ob in mBlockList) {
				// Each needle box is widened by the collider radius on every side. For a needle at
				// (50, 10) with half size (4, 1), and a radius of 2, a rider centred at (55, 12.5)
				// crashes: 5 ≤ 6 and 2.5 ≤ 3.
				if (FMath.Abs(center.X - ob.mPos.X) <= ob.mHalfScale.X + ChariVehicle.sColliderRadius && FMath.Abs(center.Y - ob.mPos.Y) <= ob.mHalfScale.Y + ChariVehicle.sColliderRadius) {
					mpPlayer.miss(ChariVehicle.MISS.CRASH);
					// One crash is enough, so the remaining needles are not tested.
					return;
				}
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				// Needles are culled by their horizontal extent only.
				if (mpCamera.isOutsideWindowX(ob.mPos.X, ob.mHalfScale.X)) continue;
				drawRect(144, mtx, ob.mPos, ob.mHalfScale, 0.0f);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickNeedle self = new ChariGimmickNeedle();
			foreach (OneBlock ob in mBlockList) {
				// Copies are shifted by offset and keep their size.
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mHalfScale = ob.mHalfScale });
			}
			return self;
		}
	}
}
