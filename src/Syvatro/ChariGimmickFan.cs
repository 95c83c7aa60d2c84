/*
 * Reads fans from a flat float list, five per fan, and pushes the rider upward while the rider
 * stands in a fan's wind box. The rider and camera are looked up in onInitialize, so collision and
 * drawing rely on it having run first. In each collision pass, every fan whose box holds the
 * rider's position adds its own push. Overlapping fans therefore stack. A copy made by
 * onDupeWithOffset holds shifted fans but finds its rider and camera only in its own onInitialize.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Fans blowing upward, each (X, Y, width, height, power) with X, Y the middle of the fan's top:
	/// over the fan's width and up to its height above it, the wind speeds the rider upward by the
	/// power (units per second, each second).
	/// </summary>
	public class ChariGimmickFan : ChariObject
	{
		/// <summary>
		/// Thickness of the drawn fan body. It plays no part in the wind test.
		/// </summary>
		const float sFanHeight = 4.0f;

		public class OneBlock
		{
			public Vector2 mPos;
			public float mHalfWidth;
			public float mHeight;
			public float mPower;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickFan()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_FAN);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_FAN);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_FAN);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_FAN);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_FAN);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_FAN);
		}

		public void setGimmickFanPoints(List<float> points)
		{
			// Only whole groups of five are read. For example, 12 floats give two fans, and the
			// last two floats are ignored.
			for (int i = 0; i + 4 < points.Count; i += 5) {
				// The width is halved once here so the collision and cull tests can compare
				// distances from the centre directly. A width of 10 gives mHalfWidth 5.
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mHalfWidth = points[i + 2] * 0.5f, mHeight = points[i + 3], mPower = points[i + 4] });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("fan");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onCheckCollision()
		{
			// A rider who has already missed gets no push.
			if (mpPlayer.isMiss()) return;
			Vector2 pos = mpPlayer.getPos();
			foreach (OneBlock ob in mBlockList) {
				// The box runs from the fan's top up to top plus height, and all bounds are
				// inclusive. For a fan at (100, 20) with half width 5 and height 30, a rider at
				// (103, 40) is pushed and one at (106, 40) is skipped.
				if (FMath.Abs(pos.X - ob.mPos.X) > ob.mHalfWidth || pos.Y < ob.mPos.Y || pos.Y > ob.mPos.Y + ob.mHeight) continue;
				Vector2 velocity = mpPlayer.getVelocity();
				// The velocity is read again for each fan, so a rider inside two fans gets both
				// pushes in one pass. For example, power 60 over a step of 0.02 s adds 1.2 to the
				// vertical speed.
				mpPlayer.setVelocity(new Vector2(velocity.X, velocity.Y + ob.mPower * s_fixedDeltaTime));
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				// Fans are culled by their horizontal extent only.
				if (mpCamera.isOutsideWindowX(ob.mPos.X, ob.mHalfWidth)) continue;
				drawRect(133, mtx, ob.mPos, new Vector2(ob.mHalfWidth, 0), new Vector2(-ob.mHalfWidth, -sFanHeight), 0.0f);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickFan self = new ChariGimmickFan();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mHalfWidth = ob.mHalfWidth, mHeight = ob.mHeight, mPower = ob.mPower });
			}
			return self;
		}
	}
}
