using System;
using Sce.PlayStation.Core.Input;

namespace Syvatro
{
	public class SyvatroGP
	{
		public void Tick(float dt, GamePadData pad) { throw new NotImplementedException(); }
	}
}
