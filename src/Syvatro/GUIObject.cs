using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sample;

namespace Syvatro
{
	/// <summary>
	/// getからもらえるオブジェクト
	/// </summary>
	public class GUIObject : Node
	{
		private String m_name;

		public SpriteUV m_textrue;

		public float mPrintOffset = 0.0f;

		public GUIObject(String name, SpriteUV tex, Vector2 position)
		{
			m_name = name;
			m_textrue = tex;

			m_textrue.TextureInfo.Texture.SetWrap(TextureWrapMode.Repeat);
			m_textrue.BlendMode = BlendMode.Normal;

			m_textrue.Position = position;


		}

		public void Initialize()
		{
		}
		public void Dispose()
		{
			m_textrue = null;
		}

		public void Tick(float dt)
		{
			// Moves up 3 units per tick, whatever dt is, then clamps so the panel stops at 470
			// plus mPrintOffset and never passes that height.
			Vector2 pos = m_textrue.Position;
			pos.Y -= 3.0f;
			if( pos.Y <= 470 + mPrintOffset )pos.Y = 470 + mPrintOffset;
			m_textrue.Position = pos;
		}

	}
}
