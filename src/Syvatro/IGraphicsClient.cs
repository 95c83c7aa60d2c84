/*
 * Declares three draw-mode constants, all equal to zero, in a class whose private constructor
 * prevents creating instances from outside it.
 */
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core; // DisplayManager 参照用
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Syvatro
{
	public class IGraphicsClient
	{
		public const int DRAW_MODE_PRE_DRAW		= 0;
		public const int DRAW_MODE_LOWER		= 0;
		public const int DRAW_MODE_TEXT		= 0;


		private IGraphicsClient ()
		{
		}
	}
}
