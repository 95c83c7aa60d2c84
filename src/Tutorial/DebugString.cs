using System;
using System.Text;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Tutorial.Utility
{
	/// <summary>
	/// Debug text drawn over the screen with a font sheet of fixed cells in ASCII order from the
	/// space. Clear empties it; AppMain calls Render only when MenuScene.IsSystemDebug.
	/// </summary>
	public class DebugString
	{
		readonly SpriteTile mFont;
		readonly StringBuilder mText = new StringBuilder();

		public DebugString(GraphicsContext graphics, Texture2D font, int charWidth, int charHeight)
		{
			mFont = new SpriteTile { TextureInfo = new TextureInfo(font, new Vector2i(font.Width / charWidth, font.Height / charHeight)) };
			mFont.Quad.S = new Vector2(charWidth, charHeight);
		}

		public void Clear()
		{
			mText.Length = 0;
		}

		/// <summary>
		/// Draws the text one cell per character, from the top left of the screen.
		/// </summary>
		public void Render()
		{
			int perRow = mFont.TextureInfo.Texture.Width / (int)mFont.Quad.S.X;
			Vector2 pos = new Vector2(0.0f, 544.0f - mFont.Quad.S.Y);
			Director.Instance.SpriteRenderer.BeginSprites(mFont.TextureInfo, mFont.Shader, mText.Length);
			foreach (char c in mText.ToString()) {
				int cell = c - ' ';
				mFont.Quad.T = pos;
				Director.Instance.SpriteRenderer.AddSprite(ref mFont.Quad, new Vector2i(cell % perRow, cell / perRow));
				pos.X += mFont.Quad.S.X;
			}
			Director.Instance.SpriteRenderer.EndSprites();
		}
	}
}
