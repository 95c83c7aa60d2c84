using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// Per-theme tables, indexed by the course definition's theme 0..15. Themes 0 and 15 are the
	/// classic-neo themes, which have two background layers only.
	/// </summary>
	public static class ChariTheme
	{
		static readonly string[] sThemeName = {
			"NeoClassic", "Paris", "Alps", "Newdelhi", "London", "Beijing", "Hawaii", "Tokyo",
			"Giza", "Antarctic", "Newyork", "Extra1", "Extra2", "Extra3", "Extra4", "NeoClassic"
		};

		/// <summary>
		/// Own horizontal scroll of background layer 0, in world units per frame.
		/// </summary>
		public static float[] Bg01ScrollVelocity = {
			0.0f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f,
			0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.05f, 0.0f
		};

		public static string[] ChariThemeBgmName = {
			"doja/Syvatro2nd/bgm1.mp3",
			"SoundBGM101.mp3", "SoundBGM102.mp3", "SoundBGM103.mp3", "SoundBGM104.mp3", "SoundBGM105.mp3",
			"SoundBGM107.mp3", "SoundBGM108.mp3", "SoundBGM101.mp3", "SoundBGM102.mp3", "SoundBGM103.mp3",
			"SoundBGM104.mp3", "SoundBGM105.mp3", "SoundBGM107.mp3", "SoundBGM108.mp3",
			"doja/Syvatro2nd/bgm1.mp3"
		};

		/// <summary>
		/// The goal flag is shared by every theme; the four layers are named after the theme, for
		/// example theme 1 gives img_PSMcourse/Texture01ParisBackground01.png.
		/// </summary>
		public static void getThemeTextureNames(int theme, out string goal, out string bg0, out string bg1, out string bg2, out string bg3)
		{
			string head = "/Application/resources/img_PSMcourse/Texture" + theme.ToString("00") + sThemeName[theme];
			goal = "/Application/resources/img_PSMsize/TextureGimmickGoal.png";
			bg0 = head + "Background01.png";
			bg1 = head + "Background02.png";
			bg2 = head + "Background03.png";
			bg3 = head + "Foreground.png";
		}
	}
}
