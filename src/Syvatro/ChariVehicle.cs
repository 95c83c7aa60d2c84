using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariVehicle : ChariObject
	{
		public enum MISS { CRASH }
		public static float sColliderRadius;
		public static float sColliderHandicap;
		public const float sNormalVelocityX = 0.0f;
		public static float sViewScale;
		public static Vector2 sVisualFrontWheelCenter;
		public static Vector2 sVisualRearWheelCenter;
		public static float sVisualWheelRadius;
		public static float s_bottomY;
		public ChariVehicle() { throw new NotImplementedException(); }
		public Vector2 getPos() { throw new NotImplementedException(); }
		public Vector2 getCenterPos() { throw new NotImplementedException(); }
		public Vector2 getPrevCenterPos() { throw new NotImplementedException(); }
		public Vector2 getVelocity() { throw new NotImplementedException(); }
		public void setVelocity(Vector2 velocity) { throw new NotImplementedException(); }
		public void setVelocityBySwamp(Vector2 velocity) { throw new NotImplementedException(); }
		public void setEffectSwamp(float surfaceY) { throw new NotImplementedException(); }
		public float getStompFeedback() { throw new NotImplementedException(); }
		public void resetJumpCount() { throw new NotImplementedException(); }
		public void miss(MISS reason) { throw new NotImplementedException(); }
		public bool isMiss() { throw new NotImplementedException(); }
		public bool isMissEffectEnd() { throw new NotImplementedException(); }
		public bool getIsKinematic() { throw new NotImplementedException(); }
		public Matrix3 getLocal2WorldMatrix() { throw new NotImplementedException(); }
		public bool isInvincibleAndFoundFloorTiming() { throw new NotImplementedException(); }
		protected void onInitializeSub(RivalInfo info) { throw new NotImplementedException(); }
	}
}
