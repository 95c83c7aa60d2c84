using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// 2D affine helpers on Matrix3 in the layout of ChariCamera.calcMatrix: X.X/X.Y and Y.X/Y.Y
	/// are the axes, Z.X/Z.Y the translation.
	/// </summary>
	public static class ChariMath
	{
		public const float DEGREE_RADIAN_RATE = FMath.PI / 180.0f;

		public static Vector2 Vec2Transform(Matrix3 m, Vector2 v)
		{
			return new Vector2(m.X.X * v.X + m.Y.X * v.Y + m.Z.X, m.X.Y * v.X + m.Y.Y * v.Y + m.Z.Y);
		}

		/// <summary>
		/// Rotation by an angle in 256ths of a turn, clockwise for a positive index (so callers pass
		/// -degrees * 256 / 360 for a counter-clockwise angle in degrees).
		/// </summary>
		public static Matrix3 Mtx23RotFIdx(float angleIndex)
		{
			return Matrix3.Rotation(-angleIndex * 2.0f * FMath.PI / 256.0f);
		}

		/// <summary>
		/// m first, then the translation by t.
		/// </summary>
		public static Matrix3 Mtx23MultTranslate(Vector2 t, Matrix3 m)
		{
			return Matrix3.Translation(t) * m;
		}
	}
}
