/*
 * Holds public UI values: two scale vectors, a position, X/Y floats, a counter, and select and
 * view flags.
 */
using Sce.PlayStation.Core;

namespace Syvatro
{
    public class DirectUIOffset{
        public Vector2 mScale = Vector2.Zero;
        public Vector2 mScaleSub = Vector2.Zero;
        public Vector2 mPosition = Vector2.Zero;
		public float posX;
		public float posY;
		public float counter;
		public bool isSelect;
		public bool isView;
    }
}
