using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariGimmickFan : ChariObject
	{
		public ChariGimmickFan() { throw new NotImplementedException(); }
	}
}
