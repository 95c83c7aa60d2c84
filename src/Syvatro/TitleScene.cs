using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class TitleScene : Node
	{
		public static string[] NoCacheResources;
		public TitleScene() { throw new NotImplementedException(); }
		public void init() { throw new NotImplementedException(); }
		public bool InitialEnd() { throw new NotImplementedException(); }
		public void Tick(float dt) { throw new NotImplementedException(); }
		public void Dispose() { throw new NotImplementedException(); }
	}
}
