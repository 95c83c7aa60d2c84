/*
 * Medals are circles tested against the rider's collider circle. A medal is taken at most once
 * because its active bit is cleared on contact. The number is then passed to MainScene and a sound
 * is chosen from the coin flags held there. This class overrides no per-frame update and no
 * onDupeWithOffset.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// The medals of a stage, each (X, Y, medal number 0..2). The rider takes a medal by touching
	/// it; the medal then goes away and MainScene.GetCoin records its number.
	/// </summary>
	public class ChariGimmickMedal : ChariObject
	{
		const float sRadius = 3.0f;

		public class OneBlock
		{
			public Vector2 mPos;
			public int mNumber;
			public int mFlags;
		}
		List<OneBlock> mBlockList = new List<OneBlock>();
		ChariVehicle mpPlayer;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariGimmickMedal()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_MEDAL);
			setExecutionOrder(-1);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_MEDAL);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_MEDAL);
			setDrawLowerOrder(-1);
			setDrawTextOrder(-1);
		}

		public void setGimmickMedalPoints(List<float> points)
		{
			for (int i = 0; i + 2 < points.Count; i += 3) {
				// The third float is truncated to an int, so 1.9 gives medal number 1.
				mBlockList.Add(new OneBlock { mPos = new Vector2(points[i], points[i + 1]), mNumber = (int)points[i + 2], mFlags = GimmickFlagsActive });
			}
		}

		public override void onInitialize()
		{
			mpPlayer = (ChariVehicle)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("medal");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onCheckCollision()
		{
			if (mpPlayer.isMiss()) return;
			// Two circles touch when their centres are no further apart than the sum of their
			// radii. Squared distances are compared so no square root is needed.
			float reach = sRadius + ChariVehicle.sColliderRadius;
			foreach (OneBlock ob in mBlockList) {
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				// For example, if sColliderRadius were 2 then reach would be 5, and a medal 4
				// units from the rider's centre would be taken.
				if (Vector2.DistanceSquared(mpPlayer.getCenterPos(), ob.mPos) > reach * reach) continue;
				// The bit is cleared before recording, so a later pass skips this medal.
				ob.mFlags &= ~GimmickFlagsActive;
				MainScene.getRoot().GetCoin(ob.mNumber);
				// m_getCoinFlags is read after GetCoin has run, so it already includes this medal.
				// A value of 7 picks SE319, and any other value picks SE318.
				Sample.Support.SoundSystem.Instance.Play(MainScene.getRoot().m_getCoinFlags == 7 ? "SoundSE319.wav" : "SoundSE318.wav");
			}
		}

		public override void onDraw()
		{
			Matrix3 mtx = mpCamera.getWorldToWindowMtx();
			foreach (OneBlock ob in mBlockList) {
				// Taken medals are no longer drawn.
				if ((ob.mFlags & GimmickFlagsActive) == 0) continue;
				if (mpCamera.isOutsideWindowX(ob.mPos.X, sRadius)) continue;
				drawRect(136, mtx, ob.mPos, new Vector2(sRadius, sRadius), sNormalDrawOffsetMedal * sDrawOffsetScale);
			}
		}
	}
}
