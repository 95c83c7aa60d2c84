using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Bike items, each (X, Y, vehicle type, time in seconds): 1 the rocket, 2 the propeller, 3 the
	/// glider of CHARI_VEHICLE_TYPE_ENUM. A rider who touches one takes it (SE202, SE203 or SE204)
	/// and rides that bike (ChariVehicle.mVehicleType) for the item's time, then the normal bike
	/// again (SE106); a new item ends the one before.
	/// </summary>
	public class ChariGimmickVehicle : ChariObject
	{
		const float sRadius = 3.0f;

		public class OneBlock
		{
			public Vector2 mPos;
			public CHARI_VEHICLE_TYPE_ENUM mVehicleType;
			public float mTime;
			public int mFlags;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		OneBlock mpRidden;
		int mTimer;
		ChariGameManager mpGameManager;
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		SpriteUV mSprite;
		ChariDrawObject mDrawObject;

		public ChariGimmickVehicle()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_VEHICLE);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_VEHICLE);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_VEHICLE);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_VEHICLE);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_VEHICLE);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_VEHICLE);
		}

		public void setGimmickVehiclePoints(List<float> points)
		{
			for (int i = 0; i + 3 < points.Count; i += 4) {
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mVehicleType = (CHARI_VEHICLE_TYPE_ENUM)(int)points[i + 2], mTime = points[i + 3], mFlags = GimmickFlagsActive });
			}
		}

		public override void onInitialize()
		{
			mpGameManager = (ChariGameManager)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mSprite = new SpriteUV();
			mDrawObject = new ChariDrawObject("vehicleitem", mSprite, mSprite.Position, getDrawOrder());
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
			if (mpRidden != null && --mTimer <= 0) endItem();
		}

		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			float reach = sRadius + ChariVehicle.sColliderRadius;
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (Vector2.DistanceSquared(mpPlayer.getCenterPos(), ob.mPos) > reach * reach) continue;
				if (mpRidden != null) endItem();
				ob.mFlags &= ~GimmickFlagsActive;
				mpRidden = ob;
				mTimer = (int)(ob.mTime / s_fixedDeltaTime);
				mpPlayer.mVehicleType = ob.mVehicleType;
				Sample.Support.SoundSystem.Instance.Play("SoundSE20" + (1 + (int)ob.mVehicleType) + ".wav");
				Achievement.ReportJewelGet((int)ob.mVehicleType);
				if (ob.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET) Achievement.ReportStartRocketItem(mpGameManager.GetScore());
				if (ob.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_GLIDER) Achievement.ReportStartGliderItem(mpGameManager.GetScore());
			}
		}

		void endItem()
		{
			if (mpPlayer.mVehicleType == mpRidden.mVehicleType) mpPlayer.mVehicleType = CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_NORMAL;
			if (mpRidden.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET) Achievement.ReportEndRocketItem(mpGameManager.GetScore());
			if (mpRidden.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_GLIDER) Achievement.ReportEndGliderItem(mpGameManager.GetScore());
			Sample.Support.SoundSystem.Instance.Play("SoundSE106.wav");
			mpRidden = null;
		}

		/// <summary>
		/// An item shows its bike (71..73) and its balloon (74..76), as the rider does while riding it.
		/// </summary>
		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			Vector2[] uv = { new Vector2(1, 1), new Vector2(0, 1), new Vector2(0, 0), new Vector2(1, 0) };
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (ob.mPos.X + sRadius < mpCamera.getWindowMinX() || ob.mPos.X - sRadius > mpCamera.getWindowMaxX()) continue;
				Vector2[] quad = new Vector2[4];
				for (int i = 0; i < 4; i++) {
					quad[i] = ChariMath.Vec2Transform(mtx, ob.mPos + new Vector2(i == 0 || i == 3 ? sRadius : -sRadius, i < 2 ? sRadius : -sRadius));
				}
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(70 + (int)ob.mVehicleType, quad, uv, -1.0f, sNormalDrawOffsetChariBack * sDrawOffsetScale, false);
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(73 + (int)ob.mVehicleType, quad, uv, -1.0f, sNormalDrawOffsetChariFront * sDrawOffsetScale, false);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickVehicle self = new ChariGimmickVehicle();
			foreach (OneBlock ob in mBlockList) {
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mVehicleType = ob.mVehicleType, mTime = ob.mTime, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
