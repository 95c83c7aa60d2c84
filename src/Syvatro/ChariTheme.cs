using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public static class ChariTheme
	{
		public static float[] Bg01ScrollVelocity;
		public static string[] ChariThemeBgmName;
		public static void getThemeTextureNames(int theme, out string goal, out string bg0, out string bg1, out string bg2, out string bg3) { throw new NotImplementedException(); }
	}
}
