using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public static class ChariMath
	{
		public const float DEGREE_RADIAN_RATE = 0.0f;
		public static Vector2 Vec2Transform(Matrix3 m, Vector2 v) { throw new NotImplementedException(); }
		public static Matrix3 Mtx23RotFIdx(float angleIndex) { throw new NotImplementedException(); }
		public static Matrix3 Mtx23MultTranslate(Vector2 t, Matrix3 m) { throw new NotImplementedException(); }
	}
}
