/*
 * Two plain data carriers with public fields and no behaviour of their own. Code that fills these
 * types gives the fields their meaning. The only work done here is the swamp type's constructor
 * allocating its three-element int array.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sample;

namespace Syvatro {
	public class RivalInfo {
		public Vector2	mPos;
		public float	mDefaultVelocity;
		public float	mMinimumVelocity;
		public float	mMaximumVelocity;
	};


	public class EffectSwamp {
		public EffectSwamp() {
			mPadding= new int[3];
		}
		public Vector2	mPos;
		public Vector2	mVelocity;
		public int		mRestLife;
		public bool		mActive;
		public int[]	mPadding;
	};
}
