// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.HighLevel.GameEngine2D.Base
// (part of the plain stand-in in stubs/, not the real SDK).
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public enum BlendMode { None, Normal }

	public static class Math
	{
		// UV transforms as (offset u, offset v, scale u, scale v).
		public static Vector4 UV_TransformIdentity = new Vector4(0f, 0f, 1f, 1f);
		public static Vector4 UV_TransformFlipV = new Vector4(0f, 1f, 1f, -1f);
	}

	public static class Colors
	{
		public static Vector4 White { get { return new Vector4(1f, 1f, 1f, 1f); } }
	}

	public struct TRS
	{
		public Vector2 T;
		public Vector2 S;
	}

	public class Camera2D
	{
		float viewHeight;
		Vector2 viewCenter;

		public void SetViewFromHeightAndCenter(float height, Vector2 center)
		{
			viewHeight = height;
			viewCenter = center;
		}
	}

	public class TextureInfo : IDisposable
	{
		public TextureInfo(Texture2D texture) { Texture = texture; }
		public TextureInfo(Texture2D texture, Vector2i numTiles) { Texture = texture; }

		public Texture2D Texture { get; set; }
		public bool Disposed { get; private set; }
		public Vector2 TextureSizef { get { return new Vector2(Texture.Width, Texture.Height); } }
		public Vector2i TextureSizei { get { return new Vector2i(Texture.Width, Texture.Height); } }

		public void Dispose()
		{
			if (Texture != null)
				Texture.Dispose();
			Disposed = true;
		}

		// Name used by the screen dump.
		internal static string DumpName(TextureInfo info)
		{
			return info != null && info.Texture != null && !string.IsNullOrEmpty(info.Texture.Name) ? info.Texture.Name : "-";
		}
	}

	public class SpriteShader
	{
		internal SpriteShader() { }

		public void SetColor(ref Vector4 color) { }
		public void SetUVTransform(ref Vector4 uvTransform) { }
	}

	// The type of Director.GL.
	public class GL
	{
		TextureInfo white;

		internal GL(GraphicsContext context) { Context = context; }

		public GraphicsContext Context { get; private set; }

		public TextureInfo WhiteTextureInfo
		{
			get
			{
				if (white == null)
				{
					Texture2D t = new Texture2D(1, 1, false, PixelFormat.Rgba);
					t.Name = "white";
					white = new TextureInfo(t);
				}
				return white;
			}
		}

		public void SetBlendMode(BlendMode mode) { }
	}

	// The type of Director.SpriteRenderer: draws nothing, records each quad added while the Director renders.
	public class SpriteRenderer
	{
		TextureInfo current;
		internal bool Recording;
		internal readonly List<string> Quads = new List<string>();

		internal SpriteRenderer() { }

		public bool FlipU { get; set; }
		public bool FlipV { get; set; }

		public void BeginSprites(TextureInfo textureInfo, SpriteShader shader, int numSprites) { current = textureInfo; }

		// Vertices are (x, y, u, v); the quad is recorded at its smallest x and y.
		public void AddSprite(Vector4 v0, Vector4 v1, Vector4 v2, Vector4 v3)
		{
			Record(MathF.Min(MathF.Min(v0.X, v1.X), MathF.Min(v2.X, v3.X)), MathF.Min(MathF.Min(v0.Y, v1.Y), MathF.Min(v2.Y, v3.Y)));
		}

		public void AddSprite(ref TRS quad, Vector2i tileIndex) { Record(quad.T.X, quad.T.Y); }

		public void EndSprites() { }

		void Record(float x, float y)
		{
			if (Recording)
				Quads.Add("quad: " + TextureInfo.DumpName(current) + " " + Director.Round(x) + " " + Director.Round(y));
		}
	}
}
