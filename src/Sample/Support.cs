using System;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Sample
{
	public static class Support
	{
		public class SoundSystem
		{
			public static SoundSystem Instance { get { throw new NotImplementedException(); } }
			public void Play(string name) { throw new NotImplementedException(); }
			public void PlayRepeat(string name) { throw new NotImplementedException(); }
			public void Stop(string name) { throw new NotImplementedException(); }
			public bool IsPlaying(string name) { throw new NotImplementedException(); }
		}

		public class MusicSystem
		{
			public static MusicSystem Instance { get { throw new NotImplementedException(); } }
			public void PlayNoClobber(string name) { throw new NotImplementedException(); }
			public void Precache(string name) { throw new NotImplementedException(); }
			public void StopAll() { throw new NotImplementedException(); }
		}

		public static SpriteUV SpriteUVFromFile(string filename) { throw new NotImplementedException(); }
		public static SpriteTile SpriteFromFile(string filename) { throw new NotImplementedException(); }
		public static SpriteTile TiledSpriteFromFile(string filename, int tilesX, int tilesY) { throw new NotImplementedException(); }
		public static void PrecacheTexture(string filename) { throw new NotImplementedException(); }
		public static void RemoveWithDisposeTexture(string filename) { throw new NotImplementedException(); }
		public static Texture2D createTexture(string text, Font font, uint argb) { throw new NotImplementedException(); }
		public static void SetTile(SpriteTile sprite, int index) { throw new NotImplementedException(); }
		public static void IncrementTile(SpriteTile sprite, int step, int first, int last, bool loop) { throw new NotImplementedException(); }
		public static int GetTileIndex2D(SpriteTile sprite) { throw new NotImplementedException(); }
	}
}
