using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Trampolines standing on the course, each (X, Y, power) with X, Y the middle of its foot. A
	/// rider who runs or drops onto one is thrown up at the power's vertical speed (SE301) and may
	/// jump again in the air.
	/// </summary>
	public class ChariGimmickTrampoline : ChariObject
	{
		const float sHalfWidth = 4.0f;
		const float sHeight = 2.0f;

		public class OneBlock
		{
			public Vector2 mPos;
			public float mPower;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickTrampoline()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_TRAMPOLINE);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_TRAMPOLINE);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_TRAMPOLINE);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_TRAMPOLINE);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_TRAMPOLINE);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_TRAMPOLINE);
		}

		public void setGimmickTrampolinePoints(List<float> points)
		{
			for (int i = 0; i + 2 < points.Count; i += 3) {
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mPower = points[i + 2] });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("trampoline");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		/// <summary>
		/// Only a rider that is not going up is thrown, so one bounce does not repeat while the
		/// rider leaves the trampoline.
		/// </summary>
		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			Vector2 pos = mpPlayer.getPos();
			Vector2 velocity = mpPlayer.getVelocity();
			foreach (OneBlock ob in mBlockList) {
				if (velocity.Y > 0 || FMath.Abs(pos.X - ob.mPos.X) > sHalfWidth || pos.Y < ob.mPos.Y || pos.Y > ob.mPos.Y + sHeight) continue;
				mpPlayer.setVelocity(new Vector2(velocity.X, ob.mPower));
				mpPlayer.resetJumpCount();
				Sample.Support.SoundSystem.Instance.Play("SoundSE301.wav");
				return;
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				if (mpCamera.isOutsideWindowX(ob.mPos.X, sHalfWidth)) continue;
				drawRect(135, mtx, ob.mPos, new Vector2(sHalfWidth, sHeight), new Vector2(-sHalfWidth, 0), 0.0f);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickTrampoline self = new ChariGimmickTrampoline();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mPower = ob.mPower });
			}
			return self;
		}
	}
}
