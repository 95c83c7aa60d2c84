using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class SceneRenderer : Node
	{
		public class RenderSource
		{
			public int ID { get { throw new NotImplementedException(); } }
			public SpriteUV Sprite { get { throw new NotImplementedException(); } }
		}
		public SceneRenderer() { throw new NotImplementedException(); }
		public RenderSource Register(int id, string filename) { throw new NotImplementedException(); }
		public RenderSource Register(int id, string filename, BlendMode blendMode) { throw new NotImplementedException(); }
		public RenderSource RegisterX(int id, string filename) { throw new NotImplementedException(); }
		public bool isRegistered(int id) { throw new NotImplementedException(); }
		public void RemoveFile(int id) { throw new NotImplementedException(); }
		public void DrawRequest(int textureId, Vector2[] quad, Vector2[] uvs, float z, bool shadow) { throw new NotImplementedException(); }
		public void DrawRequestRT_LT_LB_RB(int textureId, Vector2[] quad, Vector2[] uvs, float depth, float z, bool shadow) { throw new NotImplementedException(); }
		public void ClearStacks() { throw new NotImplementedException(); }
		public void Dispose() { throw new NotImplementedException(); }
	}
}
