using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariBg : ChariObject
	{
		public ChariBg() { throw new NotImplementedException(); }
		public void setBgIndex(int index) { throw new NotImplementedException(); }
		public void setSpecial(bool isClassicNeo) { throw new NotImplementedException(); }
		public void setVelocity(float x, float y) { throw new NotImplementedException(); }
	}
}
