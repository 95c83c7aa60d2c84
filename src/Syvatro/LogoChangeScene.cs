/*
 * Holds a plain white sprite scaled to cover the 960x544 screen. init creates it from the engine's
 * white texture and adds it as a child. Dispose removes it without cleanup and drops the
 * reference. Refresh and Tick do nothing.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class LogoChangeScene : Node
	{
		public SpriteUV			m_backSprite;
		public LogoChangeScene()
		{
		}

		public void init()
		{
			m_backSprite = new SpriteUV() {
				TextureInfo = Director.Instance.GL.WhiteTextureInfo
			};
			m_backSprite.Position = new Vector2(0.0f,0.0f);
			m_backSprite.Scale = new Vector2(960.0f,544.0f);
			m_backSprite.Color = new Vector4(1.0f,1.0f,1.0f,1.0f);
			m_backSprite.BlendMode = BlendMode.Normal;

			AddChild(m_backSprite);
		}
		
		public void Refresh()
		{

		}

		public void Dispose()
		{
			RemoveChild(m_backSprite, false);
			m_backSprite = null;
		}
		public void Tick(float dt)
		{
		}
	}
}
