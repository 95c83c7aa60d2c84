/*
 * Lets the rider pick up timed bike items. At most one ride is tracked at a time, in mpRidden and
 * mTimer. onCheckCollision takes an item and switches the rider's vehicle type. onUpdateFrame
 * counts the ride down in frames, and endItem switches back. Rocket and glider rides report the
 * game manager's score to Achievement when they start and end. A taken item is no longer drawn and
 * never returns in this object. Copies start with every item active again.
 */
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
		/// <summary>
		/// The item whose ride is running, or null when no item ride is running.
		/// </summary>
		OneBlock mpRidden;
		/// <summary>
		/// Frames left in the current ride.
		/// </summary>
		int mTimer;
		ChariGameManager mpGameManager;
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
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
				// The type float is truncated to an int and then cast to the enum without a range
				// check.
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mVehicleType = (CHARI_VEHICLE_TYPE_ENUM)(int)points[i + 2], mTime = points[i + 3], mFlags = GimmickFlagsActive });
			}
		}

		public override void onInitialize()
		{
			mpGameManager = (ChariGameManager)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("vehicleitem");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onUpdateFrame()
		{
			// The countdown runs only during a ride. The decrement comes first, so a timer of 0
			// ends the ride on the next update.
			if (mpRidden != null && --mTimer <= 0) endItem();
		}

		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			float reach = sRadius + ChariVehicle.sColliderRadius;
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (Vector2.DistanceSquared(mpPlayer.getCenterPos(), ob.mPos) > reach * reach) continue;
				// The previous ride is closed first, so its end reports and sound come before the
				// new ride's start.
				if (mpRidden != null) endItem();
				ob.mFlags &= ~GimmickFlagsActive;
				mpRidden = ob;
				// Seconds are turned into steps and truncated. With a step of 0.02 s, a 5 s item
				// gives 250 frames. A time shorter than one step gives 0, which ends the ride on
				// the next update.
				mTimer = (int)(ob.mTime / s_fixedDeltaTime);
				mpPlayer.mVehicleType = ob.mVehicleType;
				// The sound name is built from the type, so type 1 plays SoundSE202.wav.
				Sample.Support.SoundSystem.Instance.Play("SoundSE20" + (1 + (int)ob.mVehicleType) + ".wav");
				Achievement.ReportJewelGet((int)ob.mVehicleType);
				if (ob.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET) Achievement.ReportStartRocketItem(mpGameManager.GetScore());
				if (ob.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_GLIDER) Achievement.ReportStartGliderItem(mpGameManager.GetScore());
			}
		}

		void endItem()
		{
			// The normal bike is restored only if the rider still has this item's type, so a type
			// set elsewhere in the meantime is kept.
			if (mpPlayer.mVehicleType == mpRidden.mVehicleType) mpPlayer.mVehicleType = CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_NORMAL;
			if (mpRidden.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_ROCKET) Achievement.ReportEndRocketItem(mpGameManager.GetScore());
			if (mpRidden.mVehicleType == CHARI_VEHICLE_TYPE_ENUM.CHARI_VEHICLE_TYPE_GLIDER) Achievement.ReportEndGliderItem(mpGameManager.GetScore());
			Sample.Support.SoundSystem.Instance.Play("SoundSE106.wav");
			// Clearing the ride stops the countdown in onUpdateFrame.
			mpRidden = null;
		}

		/// <summary>
		/// An item shows its bike (71..73) and its balloon (74..76), as the rider does while riding it.
		/// </summary>
		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (mpCamera.isOutsideWindowX(ob.mPos.X, sRadius)) continue;
				drawRect(70 + (int)ob.mVehicleType, mtx, ob.mPos, new Vector2(sRadius, sRadius), sNormalDrawOffsetChariBack * sDrawOffsetScale);
				drawRect(73 + (int)ob.mVehicleType, mtx, ob.mPos, new Vector2(sRadius, sRadius), sNormalDrawOffsetChariFront * sDrawOffsetScale);
			}
		}

		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickVehicle self = new ChariGimmickVehicle();
			foreach (OneBlock ob in mBlockList) {
				// Copies do not carry over a ride in progress, because mpRidden and mTimer stay at
				// their defaults.
				self.mBlockList.Add(new OneBlock { mPos = ob.mPos + offset, mVehicleType = ob.mVehicleType, mTime = ob.mTime, mFlags = GimmickFlagsActive });
			}
			return self;
		}
	}
}
