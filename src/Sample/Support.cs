using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using GraphicsManager = Syvatro.GraphicsManager;

namespace Sample
{
	/// <summary>
	/// Front end for files: sprites share the texture cache of GraphicsManager (one texture per
	/// file name), and sounds and music are named relative to ResourcesIndex.SOUND_ROOT.
	/// </summary>
	public static class Support
	{
		/// <summary>
		/// Sound effects. Each file gets one player on first use, kept for later plays.
		/// </summary>
		public class SoundSystem
		{
			static readonly SoundSystem sInstance = new SoundSystem();
			public static SoundSystem Instance { get { return sInstance; } }

			readonly Dictionary<string, SoundPlayer> mPlayers = new Dictionary<string, SoundPlayer>();

			SoundPlayer GetPlayer(string name)
			{
				SoundPlayer player;
				if (!mPlayers.TryGetValue(name, out player))
				{
					player = new Sound(ResourcesIndex.SOUND_ROOT + name).CreatePlayer();
					mPlayers[name] = player;
				}
				return player;
			}

			public void Play(string name)
			{
				SoundPlayer player = GetPlayer(name);
				player.Loop = false;
				player.Play();
			}

			public void PlayRepeat(string name)
			{
				SoundPlayer player = GetPlayer(name);
				player.Loop = true;
				player.Play();
			}

			public void Stop(string name)
			{
				SoundPlayer player;
				if (mPlayers.TryGetValue(name, out player)) player.Stop();
			}

			public bool IsPlaying(string name)
			{
				SoundPlayer player;
				return mPlayers.TryGetValue(name, out player) && player.Status == SoundStatus.Playing;
			}
		}

		/// <summary>
		/// Music: one looping track at a time, as the device has a single music player.
		/// </summary>
		public class MusicSystem
		{
			static readonly MusicSystem sInstance = new MusicSystem();
			public static MusicSystem Instance { get { return sInstance; } }

			readonly Dictionary<string, Bgm> mMusics = new Dictionary<string, Bgm>();
			BgmPlayer mPlayer;
			string mPlayingName;

			public void Precache(string name)
			{
				if (!mMusics.ContainsKey(name)) mMusics[name] = new Bgm(ResourcesIndex.SOUND_ROOT + name);
			}

			/// <summary>
			/// Starts the track unless it is the one already playing, so it can be called every
			/// frame; another track stops first.
			/// </summary>
			public void PlayNoClobber(string name)
			{
				if (mPlayer != null && mPlayingName == name && mPlayer.Status == BgmStatus.Playing) return;
				StopAll();
				Precache(name);
				mPlayer = mMusics[name].CreatePlayer();
				mPlayingName = name;
				mPlayer.Loop = true;
				mPlayer.Play();
			}

			public void StopAll()
			{
				if (mPlayer == null) return;
				mPlayer.Stop();
				mPlayer.Dispose();
				mPlayer = null;
			}
		}

		public static SpriteUV SpriteUVFromFile(string filename)
		{
			PrecacheTexture(filename);
			return GraphicsManager.SpriteUVFromFile(filename, Vector2.Zero, GraphicsManager.sTextureInfoCache[filename].TextureSizef);
		}

		public static SpriteTile SpriteFromFile(string filename)
		{
			return GraphicsManager.SpriteFromFile(filename);
		}

		/// <summary>
		/// The cached TextureInfo keeps the tile grid of the file's first load (PrecacheTexture
		/// loads 1 x 1), so the sprite gets its own grid over the shared texture.
		/// </summary>
		public static SpriteTile TiledSpriteFromFile(string filename, int tilesX, int tilesY)
		{
			SpriteTile sprite = GraphicsManager.TiledSpriteFromFile(filename, tilesX, tilesY);
			sprite.TextureInfo = new TextureInfo(sprite.TextureInfo.Texture, new Vector2i(tilesX, tilesY));
			return sprite;
		}

		public static void PrecacheTexture(string filename)
		{
			GraphicsManager.PrecacheTiledSprite(filename, 1, 1);
		}

		public static void RemoveWithDisposeTexture(string filename)
		{
			GraphicsManager.RemoveWithDisposeTexture(filename);
		}

		/// <summary>
		/// Draws the text into a texture just its size, one em high (the advance of a full-width
		/// space), in the colour argb (0xAARRGGBB).
		/// </summary>
		public static Texture2D createTexture(string text, Font font, uint argb)
		{
			int width = System.Math.Max(font.GetTextWidth(text), 1);
			int height = font.GetTextWidth("\u3000");
			Image image = new Image(ImageMode.Rgba, new ImageSize(width, height), new ImageColor(0, 0, 0, 0));
			ImageColor color = new ImageColor((int)(argb >> 16) & 0xff, (int)(argb >> 8) & 0xff, (int)argb & 0xff, (int)(argb >> 24));
			image.DrawText(text, color, font, new ImagePosition(0, 0));
			Texture2D texture = new Texture2D(width, height, false, PixelFormat.Rgba);
			texture.SetPixels(0, image.ToBuffer());
			image.Dispose();
			return texture;
		}

		// Tiles per row of a sheet made by TiledSpriteFromFile, whose quad is one tile.
		static int TilesPerRow(SpriteTile sprite)
		{
			return (int)(sprite.TextureInfo.TextureSizef.X / sprite.Quad.S.X);
		}

		/// <summary>
		/// Shows tile number index, counted row by row from the top left.
		/// </summary>
		public static void SetTile(SpriteTile sprite, int index)
		{
			int perRow = TilesPerRow(sprite);
			sprite.TileIndex2D = new Vector2i(index % perRow, index / perRow);
		}

		/// <summary>
		/// Moves step tiles on within first..last; past last it wraps to first when loop is set and
		/// stays on last otherwise.
		/// </summary>
		public static void IncrementTile(SpriteTile sprite, int step, int first, int last, bool loop)
		{
			int index = GetTileIndex2D(sprite) + step;
			if (index > last) index = loop ? first + (index - first) % (last - first + 1) : last;
			SetTile(sprite, index);
		}

		public static int GetTileIndex2D(SpriteTile sprite)
		{
			return sprite.TileIndex2D.Y * TilesPerRow(sprite) + sprite.TileIndex2D.X;
		}
	}
}
