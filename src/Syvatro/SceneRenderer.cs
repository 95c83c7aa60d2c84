using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// The race renderer: textures registered by id, and the quads the course objects request
	/// during a frame, drawn back to front (smallest depth first) when the node is drawn and then
	/// dropped.
	/// </summary>
	public class SceneRenderer : Node
	{
		public class RenderSource
		{
			public RenderSource(int id, SpriteUV sprite) { ID = id; Sprite = sprite; }
			public int ID { get; private set; }
			public SpriteUV Sprite { get; private set; }
		}

		struct Request
		{
			public RenderSource Source;
			public Vector4[] Vertices;
			public float Depth;
		}

		Dictionary<int, RenderSource> mSources = new Dictionary<int, RenderSource>();
		List<Request> mStack = new List<Request>();

		public SceneRenderer()
		{
			AdHocDraw = Render;
		}

		public RenderSource Register(int id, string filename)
		{
			return Register(id, filename, BlendMode.Normal);
		}

		public RenderSource Register(int id, string filename, BlendMode blendMode)
		{
			SpriteUV sprite = new SpriteUV { TextureInfo = new TextureInfo(new Texture2D(filename, false)), BlendMode = blendMode };
			RemoveFile(id);
			mSources[id] = new RenderSource(id, sprite);
			return mSources[id];
		}

		/// <summary>
		/// The particle sheet, registered like any other texture.
		/// </summary>
		public RenderSource RegisterParticleSheet(int id, string filename)
		{
			return Register(id, filename);
		}

		public bool isRegistered(int id)
		{
			return mSources.ContainsKey(id);
		}

		public void RemoveFile(int id)
		{
			RenderSource rs;
			if (mSources.TryGetValue(id, out rs)) {
				rs.Sprite.TextureInfo.Dispose();
				mSources.Remove(id);
			}
		}

		/// <summary>
		/// quad is left-top, right-top, right-bottom, left-bottom in window pixels.
		/// </summary>
		public void DrawRequest(int textureId, Vector2[] quad, Vector2[] uvs, float z, bool shadow)
		{
			Push(textureId, quad, uvs, 0, 1, 3, 2, ChariConst.sDrawDepthCourse + z);
		}

		/// <summary>
		/// quad is right-top, left-top, left-bottom, right-bottom in window pixels.
		/// </summary>
		public void DrawRequestRT_LT_LB_RB(int textureId, Vector2[] quad, Vector2[] uvs, float depth, float z, bool shadow)
		{
			Push(textureId, quad, uvs, 1, 2, 0, 3, depth + z);
		}

		// Vertices go to the sprite renderer as left-top, left-bottom, right-top, right-bottom.
		void Push(int textureId, Vector2[] quad, Vector2[] uvs, int lt, int lb, int rt, int rb, float depth)
		{
			RenderSource rs;
			if (!mSources.TryGetValue(textureId, out rs)) return;
			Vector4[] v = new Vector4[4];
			int[] order = { lt, lb, rt, rb };
			for (int i = 0; i < 4; i++) {
				v[i] = new Vector4(quad[order[i]].X, quad[order[i]].Y, uvs[order[i]].X, uvs[order[i]].Y);
			}
			mStack.Add(new Request { Source = rs, Vertices = v, Depth = depth });
		}

		public void ClearStacks()
		{
			mStack.Clear();
		}

		void Render()
		{
			// OrderBy is stable, so requests of equal depth keep the order they were made in.
			List<Request> list = mStack;
			mStack = new List<Request>();
			foreach (Request r in System.Linq.Enumerable.OrderBy(list, r => r.Depth)) {
				SpriteUV s = r.Source.Sprite;
				Director.Instance.GL.SetBlendMode(s.BlendMode);
				Director.Instance.SpriteRenderer.BeginSprites(s.TextureInfo, s.Shader, 1);
				Director.Instance.SpriteRenderer.AddSprite(r.Vertices[0], r.Vertices[1], r.Vertices[2], r.Vertices[3]);
				Director.Instance.SpriteRenderer.EndSprites();
			}
		}

		public void Dispose()
		{
			foreach (RenderSource rs in mSources.Values) {
				rs.Sprite.TextureInfo.Dispose();
			}
			mSources.Clear();
			mStack.Clear();
		}
	}
}
