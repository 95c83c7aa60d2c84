using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class BlackFader : Node
	{
		public BlackFader(int n) { throw new NotImplementedException(); }
		public void Init() { throw new NotImplementedException(); }
		public bool Update() { throw new NotImplementedException(); }
	}
}
