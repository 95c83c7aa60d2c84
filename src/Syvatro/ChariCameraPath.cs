using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariCameraPath : ChariObject
	{
		public ChariCameraPath() { throw new NotImplementedException(); }
		public Vector4 getPoint(int index) { throw new NotImplementedException(); }
	}
}
