using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Cannons standing on the course, each (X, Y, angle in degrees, power) with X, Y the middle of
	/// its foot and the angle counter-clockwise from the course's forward direction. A rider who
	/// reaches one gets in (SE308) and is held there for sHoldFrames updates; then the cannon fires
	/// (SE309) and the rider flies off at the power's speed along the angle. Each cannon fires once.
	/// </summary>
	public class ChariGimmickCannon : ChariObject
	{
		const float sHalfSize = 4.0f;
		const int sHoldFrames = 20;

		public class OneBlock
		{
			public Vector2 mPos;
			public float mAngle;
			public float mPower;
			public int mFlags;
			public int mTimer;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickCannon()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CANNON);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_CANNON);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_CANNON);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_CANNON);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_CANNON);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_CANNON);
		}

		public void setGimmickCannonPoints(List<float> points)
		{
			for (int i = 0; i + 3 < points.Count; i += 4) {
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mAngle = points[i + 2], mPower = points[i + 3], mFlags = GimmickFlagsActive });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("cannon");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		/// <summary>
		/// Waiting (GimmickFlagsActive), holding the rider (GimmickFlagsAfterEffect), fired
		/// (GimmickFlagsLaunched).
		/// </summary>
		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			Vector2 pos = mpPlayer.getPos();
			foreach (OneBlock ob in mBlockList) {
				if (ob.mFlags == GimmickFlagsActive && FMath.Abs(pos.X - ob.mPos.X) <= sHalfSize && FMath.Abs(pos.Y - ob.mPos.Y) <= sHalfSize) {
					ob.mFlags = GimmickFlagsAfterEffect;
					ob.mTimer = sHoldFrames;
					Sample.Support.SoundSystem.Instance.Play("SoundSE308.wav");
				}
				if (ob.mFlags != GimmickFlagsAfterEffect) continue;
				if (--ob.mTimer > 0) {
					mpPlayer.setVelocity(Vector2.Zero);
				} else {
					float angle = ob.mAngle * ChariMath.DEGREE_RADIAN_RATE;
					mpPlayer.setVelocity(new Vector2(FMath.Cos(angle), FMath.Sin(angle)) * ob.mPower);
					ob.mFlags = GimmickFlagsLaunched;
					Sample.Support.SoundSystem.Instance.Play("SoundSE309.wav");
				}
			}
		}

		/// <summary>
		/// The barrel turned by its angle about its middle.
		/// </summary>
		public override void onDraw()
		{
			foreach (OneBlock ob in mBlockList) {
				if (mpCamera.isOutsideWindowX(ob.mPos.X, sHalfSize)) continue;
				Matrix3 mtx = mpCamera.getWorldToWindowMtx() * ChariMath.Mtx23MultTranslate(ob.mPos + new Vector2(0, sHalfSize), ChariMath.Mtx23RotFIdx(ob.mAngle * -0.7111111f));
				drawRect(141, mtx, Vector2.Zero, new Vector2(sHalfSize, sHalfSize), sNormalDrawOffsetCannon * sDrawOffsetScale);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickCannon self = new ChariGimmickCannon();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mAngle = ob.mAngle, mPower = ob.mPower, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
