// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.Core maths types
// (part of the plain stand-in in stubs/, not the real SDK).
using System;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public float X;
		public float Y;

		public Vector2(float x, float y) { X = x; Y = y; }
		public Vector2(float xy) { X = xy; Y = xy; }

		public static Vector2 Zero { get { return new Vector2(0f, 0f); } }

		public static float Dot(Vector2 a, Vector2 b) { return a.X * b.X + a.Y * b.Y; }
		public static float LengthSquared(Vector2 v) { return v.X * v.X + v.Y * v.Y; }
		public static float Length(Vector2 v) { return MathF.Sqrt(LengthSquared(v)); }
		public static float DistanceSquared(Vector2 a, Vector2 b) { return LengthSquared(a - b); }
		public static void Multiply(ref Vector2 a, ref Vector2 b, out Vector2 result) { result = new Vector2(a.X * b.X, a.Y * b.Y); }

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
		public static Vector2 operator *(Vector2 a, float b) { return new Vector2(a.X * b, a.Y * b); }
		public static Vector2 operator *(Vector2 a, Vector2 b) { return new Vector2(a.X * b.X, a.Y * b.Y); }
		public static Vector2 operator /(Vector2 a, float b) { return new Vector2(a.X / b, a.Y / b); }
		public static Vector2 operator /(Vector2 a, Vector2 b) { return new Vector2(a.X / b.X, a.Y / b.Y); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

		public override bool Equals(object o) { return o is Vector2 v && this == v; }
		public override int GetHashCode() { return HashCode.Combine(X, Y); }
	}

	public struct Vector2i
	{
		public int X;
		public int Y;

		public Vector2i(int x, int y) { X = x; Y = y; }
	}

	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
	}

	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

		// Alpha of a colour: the same storage as W.
		public float A { get { return W; } set { W = value; } }
	}

	// Columns X, Y, Z; a point p maps to X*p.x + Y*p.y + Z (Z holds the translation).
	public struct Matrix3
	{
		public Vector3 X;
		public Vector3 Y;
		public Vector3 Z;

		static Matrix3 Columns(Vector3 x, Vector3 y, Vector3 z)
		{
			Matrix3 m;
			m.X = x; m.Y = y; m.Z = z;
			return m;
		}

		public static Matrix3 Scale(Vector2 s)
		{
			return Columns(new Vector3(s.X, 0f, 0f), new Vector3(0f, s.Y, 0f), new Vector3(0f, 0f, 1f));
		}

		public static Matrix3 Rotation(float radians)
		{
			float c = MathF.Cos(radians), s = MathF.Sin(radians);
			return Columns(new Vector3(c, s, 0f), new Vector3(-s, c, 0f), new Vector3(0f, 0f, 1f));
		}

		public static Matrix3 Translation(Vector2 t)
		{
			return Columns(new Vector3(1f, 0f, 0f), new Vector3(0f, 1f, 0f), new Vector3(t.X, t.Y, 1f));
		}

		static Vector3 Apply(Matrix3 m, Vector3 v)
		{
			return new Vector3(
				m.X.X * v.X + m.Y.X * v.Y + m.Z.X * v.Z,
				m.X.Y * v.X + m.Y.Y * v.Y + m.Z.Y * v.Z,
				m.X.Z * v.X + m.Y.Z * v.Y + m.Z.Z * v.Z);
		}

		// (a * b) applied to p equals a applied to (b applied to p).
		public static Matrix3 operator *(Matrix3 a, Matrix3 b)
		{
			return Columns(Apply(a, b.X), Apply(a, b.Y), Apply(a, b.Z));
		}
	}

	public static class FMath
	{
		public const float PI = MathF.PI;

		public static float Abs(float x) { return MathF.Abs(x); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Cos(float x) { return MathF.Cos(x); }
		public static float Floor(float x) { return MathF.Floor(x); }
		public static float Sin(float x) { return MathF.Sin(x); }
		public static float Sqrt(float x) { return MathF.Sqrt(x); }
	}
}

namespace Sce.PlayStation.Core.Memory
{
	// Nothing from this namespace is used; this type only makes the namespace exist.
	internal static class MemoryNamespace
	{
	}
}
