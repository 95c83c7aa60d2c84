using System;
using Sce.PlayStation.Core.Graphics;

namespace Tutorial.Utility
{
	public class DebugString
	{
		public DebugString(GraphicsContext graphics, Texture2D font, int charWidth, int charHeight) { throw new NotImplementedException(); }
		public void Clear() { throw new NotImplementedException(); }
		public void Render() { throw new NotImplementedException(); }
	}
}
