using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// A full-screen black mask over the loading screen. Init makes it opaque, and each Update
	/// fades it by 1/frames the way LogoScene fades its mask, until it is gone.
	/// </summary>
	public class BlackFader : Node
	{
		SpriteUV m_maskSprite;
		int mFrames;

		/// <summary>
		/// Starts hidden, so the screen under it shows until Init is called.
		/// </summary>
		public BlackFader(int frames)
		{
			mFrames = frames;
			m_maskSprite = new SpriteUV();
			m_maskSprite.TextureInfo = Director.Instance.GL.WhiteTextureInfo;
			m_maskSprite.Position = new Vector2(0.0f, 0.0f);
			m_maskSprite.Scale = new Vector2(960.0f, 544.0f);
			m_maskSprite.Color = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
			m_maskSprite.BlendMode = BlendMode.Normal;
			m_maskSprite.Visible = false;
			AddChild(m_maskSprite);
		}

		public void Init()
		{
			m_maskSprite.Color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
			m_maskSprite.Visible = true;
		}

		/// <summary>
		/// One frame of the fade; true once the mask is fully transparent.
		/// </summary>
		public bool Update()
		{
			Vector4 c_temp = m_maskSprite.Color;
			if (c_temp.A > 0.0f) {
				c_temp.A -= 1.0f / mFrames;
				m_maskSprite.Color = c_temp;
				return false;
			}
			m_maskSprite.Visible = false;
			return true;
		}
	}
}
