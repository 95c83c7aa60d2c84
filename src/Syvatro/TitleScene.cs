using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

using Sample;

namespace Syvatro
{
	/// <summary>
	/// The title screen: the title logo on a white screen and a blinking "press any button" sign.
	/// Game.TitleTask leaves it on any button.
	/// </summary>
	public class TitleScene : Node
	{
		/// <summary>
		/// The title's textures. Dispose keeps them cached for the next title; Game frees them
		/// before a stage loads.
		/// </summary>
		public static string[] NoCacheResources = {
			"/Application/resources/img_PSMsize/logo_us.png",
			"/Application/resources/img_PSMsize/01_pressanybutton_us.png",
		};

		public SpriteUV m_backSprite;
		public List<SpriteUV> m_grList = new List<SpriteUV>();

		const int BlinkFrames = 30;
		int mBlinkCounter;
		bool mInitialEnd = false;

		public TitleScene()
		{
		}

		public void init()
		{
			m_backSprite = new SpriteUV();
			m_backSprite.TextureInfo = Director.Instance.GL.WhiteTextureInfo;
			m_backSprite.Position = new Vector2(0.0f, 0.0f);
			m_backSprite.Scale = new Vector2(960.0f, 544.0f);
			m_backSprite.Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);
			m_backSprite.BlendMode = BlendMode.None;
			this.AddChild(m_backSprite);

			// Both are centred across the screen, the logo above the sign.
			SpriteUV s_logo = Support.SpriteUVFromFile(NoCacheResources[0]);
			s_logo.Position = new Vector2((960.0f - s_logo.Quad.S.X) / 2, 200.0f);
			SpriteUV s_button = Support.SpriteUVFromFile(NoCacheResources[1]);
			s_button.Position = new Vector2((960.0f - s_button.Quad.S.X) / 2, 80.0f);
			m_grList.Add(s_logo);
			m_grList.Add(s_button);
			foreach (SpriteUV sprite in m_grList)
				this.AddChild(sprite);

			mBlinkCounter = 0;
			mInitialEnd = true;
		}

		/// <summary>
		/// True once init has built the screen.
		/// </summary>
		public bool InitialEnd()
		{
			return mInitialEnd;
		}

		public void Tick(float dt)
		{
			// The sign is shown for BlinkFrames frames, then hidden for as many.
			mBlinkCounter++;
			m_grList[1].Visible = (mBlinkCounter / BlinkFrames) % 2 == 0;
		}

		public void Dispose()
		{
			this.RemoveChild(m_backSprite, false);
			m_backSprite = null;
			foreach (SpriteUV sprite in m_grList)
				this.RemoveChild(sprite, false);
			m_grList.Clear();
			mInitialEnd = false;
		}
	}
}
