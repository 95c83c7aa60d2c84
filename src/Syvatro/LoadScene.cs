using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class LoadScene : Node
	{
		public enum PrintType { NORMAL, HELP }
		public static int LoadStackCount;
		public static int LoadStackRest;
		public int mCount;
		public bool IsCountNotPrint;
		public static LoadScene getRoot() { throw new NotImplementedException(); }
		public LoadScene() { throw new NotImplementedException(); }
		public void init() { throw new NotImplementedException(); }
		public void StartLoad() { throw new NotImplementedException(); }
		public void Tick(float dt) { throw new NotImplementedException(); }
		public void SetPrintType(PrintType type) { throw new NotImplementedException(); }
		public void SetPrintNum(int num) { throw new NotImplementedException(); }
	}
}
