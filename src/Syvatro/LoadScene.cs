using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// The loading screen: a black backdrop (PrintType.NORMAL) or a help page (PrintType.HELP), the
	/// "now loading" sign with its dots, and the progress in percent in the 12ss digits. It is
	/// built from the textures Game precaches at boot.
	/// </summary>
	public class LoadScene : Node
	{
		public enum PrintType { NORMAL, HELP }

		/// <summary>
		/// Loads queued for a stage and how many of them are left (ChariTitle); the help screen
		/// shows its progress from them.
		/// </summary>
		public static int LoadStackCount;
		public static int LoadStackRest;
		/// <summary>
		/// Progress in percent, shown by SetPrintNum unless IsCountNotPrint is set.
		/// </summary>
		public int mCount;
		public bool IsCountNotPrint;

		const string ImagePath = "/Application/resources/img_PSMsize/";
		const float DotTime = 0.25f;

		static LoadScene sLoadScene;

		SpriteUV m_backSprite;
		List<SpriteUV> m_helpList = new List<SpriteUV>();
		List<SpriteUV> m_dotList = new List<SpriteUV>();
		List<SpriteTile> m_numList = new List<SpriteTile>();
		PrintType mPrintType;
		int mHelpIndex;
		float mDotTimer;

		public static LoadScene getRoot()
		{
			return sLoadScene;
		}

		public LoadScene()
		{
			sLoadScene = this;
		}

		/// <summary>
		/// Builds the sprites: backdrop, the two help pages, "now loading" with three dots, and
		/// three digits right-aligned at the bottom right.
		/// </summary>
		public void StartLoad()
		{
			m_backSprite = new SpriteUV();
			m_backSprite.TextureInfo = Director.Instance.GL.WhiteTextureInfo;
			m_backSprite.Scale = new Vector2(960.0f, 544.0f);
			m_backSprite.Color = new Vector4(0.0f, 0.0f, 0.0f, 1.0f);
			m_backSprite.BlendMode = BlendMode.Normal;
			AddChild(m_backSprite);

			m_helpList.Add(Sample.Support.SpriteUVFromFile(ImagePath + "help_jump_us.png"));
			m_helpList.Add(Sample.Support.SpriteUVFromFile(ImagePath + "help_item_us.png"));
			foreach (SpriteUV help in m_helpList) {
				help.Visible = false;
				AddChild(help);
			}

			SpriteUV anime = Sample.Support.SpriteUVFromFile(ImagePath + "now_loding_01.png");
			anime.Position = new Vector2(560.0f, 16.0f);
			AddChild(anime);
			SpriteUV logo = Sample.Support.SpriteUVFromFile(ImagePath + "now_loding_02.png");
			logo.Position = new Vector2(624.0f, 16.0f);
			AddChild(logo);
			for (int i = 0; i < 3; i++) {
				SpriteUV dot = Sample.Support.SpriteUVFromFile(ImagePath + "now_loding_03.png");
				dot.Position = new Vector2(784.0f + i * 16.0f, 16.0f);
				dot.Visible = false;
				m_dotList.Add(dot);
				AddChild(dot);
			}
			for (int i = 0; i < 3; i++) {
				SpriteTile num = Sample.Support.TiledSpriteFromFile(ImagePath + "12ss.png", 10, 1);
				num.Position = new Vector2(912.0f - i * 32.0f, 16.0f);
				num.Visible = false;
				m_numList.Add(num);
				AddChild(num);
			}
		}

		/// <summary>
		/// Restarts the dots and the count.
		/// </summary>
		public void init()
		{
			mDotTimer = 0.0f;
			mCount = 0;
			IsCountNotPrint = false;
		}

		/// <summary>
		/// Each help screen shows the other help page than the last one. The number stays hidden
		/// until the next SetPrintNum, and the stage load counts start again.
		/// </summary>
		public void SetPrintType(PrintType type)
		{
			mPrintType = type;
			foreach (SpriteUV help in m_helpList)
				help.Visible = false;
			if (type == PrintType.HELP) {
				m_helpList[mHelpIndex].Visible = true;
				mHelpIndex = (mHelpIndex + 1) % m_helpList.Count;
			}
			foreach (SpriteTile num in m_numList)
				num.Visible = false;
			LoadStackCount = 0;
			LoadStackRest = 0;
		}

		/// <summary>
		/// Shows num (0 to 999) without leading zeros, or nothing while IsCountNotPrint is set.
		/// </summary>
		public void SetPrintNum(int num)
		{
			string digits = num.ToString();
			for (int i = 0; i < m_numList.Count; i++) {
				bool print = !IsCountNotPrint && i < digits.Length;
				m_numList[i].Visible = print;
				if (print) m_numList[i].TileIndex2D = new Vector2i(digits[digits.Length - 1 - i] - '0', 0);
			}
		}

		/// <summary>
		/// Moves the dots on (none to three, a step every DotTime seconds); on the help screen it
		/// also shows the share of the stage loads done.
		/// </summary>
		public void Tick(float dt)
		{
			mDotTimer += dt;
			int dots = (int)(mDotTimer / DotTime) % (m_dotList.Count + 1);
			for (int i = 0; i < m_dotList.Count; i++)
				m_dotList[i].Visible = i < dots;

			if (mPrintType == PrintType.HELP && LoadStackCount > 0) {
				mCount = (LoadStackCount - LoadStackRest) * 100 / LoadStackCount;
				SetPrintNum(mCount);
			}
		}
	}
}
