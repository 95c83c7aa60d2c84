using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariGimmickMovingBlock : ChariObject
	{
		public class OneBlock
		{
			public int mFlags;
			public Vector2 mWork;
			public Vector2 mHalfScale;
			public float mPosZ;
		}
		public ChariGimmickMovingBlock() { throw new NotImplementedException(); }
		public List<OneBlock> getBlockList() { throw new NotImplementedException(); }
	}
}
