/*
 * Holds a positioned sprite whose Tick lowers its Y by a fixed 3 units per call until it rests at
 * 470 plus mPrintOffset.
 */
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

		public SpriteUV m_sprite;

		public float mPrintOffset = 0.0f;

		public GUIObject(String name, SpriteUV tex, Vector2 position)
		{
			m_name = name;
			m_sprite = tex;

			m_sprite.TextureInfo.Texture.SetWrap(TextureWrapMode.Repeat);
			m_sprite.BlendMode = BlendMode.Normal;

			m_sprite.Position = position;


		}

		public void Initialize()
		{
		}
		public void Dispose()
		{
			m_sprite = null;
		}

		public void Tick(float dt)
		{
			Vector2 pos = m_sprite.Position;
			pos.Y -= 3.0f;
			// The step ignores dt, so speed depends on call rate; with mPrintOffset 10, Y stops at
			// 480 and stays there on later ticks.
			if( pos.Y <= 470 + mPrintOffset )pos.Y = 470 + mPrintOffset;
			m_sprite.Position = pos;
		}

	}
}
