/*
 * Loads image files into textures and builds GameEngine2D sprites from them, keeping one Texture2D
 * and one TextureInfo per filename in two shared static dictionaries so that later requests reuse
 * them. Each sprite factory fills both caches on a miss, reads the cached pair, builds a sprite
 * sized from the texture, and then applies the shared filter mode. RemoveWithDisposeTexture drops
 * and disposes a cached pair, so a later request loads the file again. DrawTexture draws one
 * SpriteTile straight away through the Director's sprite renderer.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro {
	public class GraphicsManager {
		/// <summary>
		/// Applied on every sprite request, not only on load, so changing it also affects cached
		/// textures the next time a sprite is made from them.
		/// </summary>
		public static TextureFilterMode sDefaultTextureFilterMode = TextureFilterMode.Linear;
		/// <summary>
		/// Keyed by filename like sTextureCache; the methods here add to and remove from both
		/// together.
		/// </summary>
		public static Dictionary<string,TextureInfo> sTextureInfoCache = new Dictionary<string, TextureInfo> ();
		public static Dictionary<string,Texture2D> sTextureCache = new Dictionary<string, Texture2D> ();
		
		const string ResourcesPath = "";
		
		private GraphicsManager () {
			
		}
		
		public static void Initialize () {
		}
		
		/// <summary>
		/// Loads with an x by y tile grid without making a sprite. If the file is already cached by
		/// any method, nothing changes and its earlier grid stays.
		/// </summary>
		public static void PrecacheTiledSprite (string filename, int x, int y) {
			if (sTextureCache.ContainsKey (filename) == false) {
				sTextureCache [filename] = new Texture2D (filename, false);
				sTextureInfoCache [filename] = new TextureInfo (sTextureCache [filename], new Vector2i (x, y));	
			}
		}
		
		public static SpriteTile SpriteFromFile (string filename, bool sRepeat = false, bool tRepeat = false) {
			if (sTextureCache.ContainsKey (filename) == false) {
				sTextureCache [filename] = new Texture2D (filename, false);
				// Wrap modes are set only on first load, so later calls with other repeat flags
				// get the cached texture as it was.
				sTextureCache [filename].SetWrap (sRepeat == true ? TextureWrapMode.Repeat : TextureWrapMode.ClampToEdge, tRepeat == true ? TextureWrapMode.Repeat : TextureWrapMode.ClampToEdge);
				// A 1x1 grid makes the whole texture a single tile.
				sTextureInfoCache [filename] = new TextureInfo (sTextureCache [filename], new Vector2i (1, 1));	
			}
			
			Texture2D texture = sTextureCache [filename];
			TextureInfo textureInfo = sTextureInfoCache [filename];
			
			// The quad matches the texture's pixel size; a 256x128 image gives a 256x128 quad.
			SpriteTile sprite = new SpriteTile () {
				TextureInfo = textureInfo,
				Quad = { S = new Vector2 (textureInfo.Texture.Width, textureInfo.Texture.Height) },
				Scale = new Vector2 (1.0f),
				BlendMode = BlendMode.Normal,				
			};
			
			texture.SetFilter (sDefaultTextureFilterMode);
						
			return sprite;
		}

		public static SpriteTile SpriteFromFile (string filename, BlendMode blendMode, bool sRepeat = false, bool tRepeat = false) {
			if (sTextureCache.ContainsKey (filename) == false) {
				sTextureCache [filename] = new Texture2D (filename, false);
				sTextureCache [filename].SetWrap (sRepeat == true ? TextureWrapMode.Repeat : TextureWrapMode.ClampToEdge, tRepeat == true ? TextureWrapMode.Repeat : TextureWrapMode.ClampToEdge);
				sTextureInfoCache [filename] = new TextureInfo (sTextureCache [filename], new Vector2i (1, 1));	
			}
			
			Texture2D texture = sTextureCache [filename];
			TextureInfo textureInfo = sTextureInfoCache [filename];
			
			SpriteTile sprite = new SpriteTile () {
				TextureInfo = textureInfo,
				Quad = { S = new Vector2 (textureInfo.Texture.Width, textureInfo.Texture.Height) },
				Scale = new Vector2 (1.0f),
				BlendMode = blendMode,				
			};
			
			texture.SetFilter (sDefaultTextureFilterMode);
			
			return sprite;
		}
		
		/// <summary>
		/// Pixel position and size are divided by the texture size to give UVs: imagePos (32,0) and
		/// size (64,64) in a 256x256 texture give T = (0.125,0) and S = (0.25,0.25).
		/// </summary>
		public static SpriteUV SpriteUVFromFile (string filename, Vector2 imagePos, Vector2 size) {
			if (sTextureCache.ContainsKey (filename) == false) {
				sTextureCache [filename] = new Texture2D (filename, false);
				sTextureInfoCache [filename] = new TextureInfo (sTextureCache [filename]);	
			}
			
			Texture2D texture = sTextureCache [filename];
			TextureInfo textureInfo = sTextureInfoCache [filename];
			
			SpriteUV sprite = new SpriteUV () {
				TextureInfo = textureInfo,
				UV = { 
					T = imagePos / textureInfo.TextureSizef, 
					S = size / textureInfo.TextureSizef 
				},
				Quad = { S = new Vector2 (size.X, size.Y) },
				Scale = new Vector2 (1.0f),
				BlendMode = BlendMode.Normal,				
			};
			
			texture.SetFilter (sDefaultTextureFilterMode);

			return sprite;
		}
		
		/// <summary>
		/// If another method cached this file first, the TextureInfo keeps that grid while the quad
		/// below still uses x and y.
		/// </summary>
		public static SpriteTile TiledSpriteFromFile (string filename, int x, int y) {
			if (sTextureCache.ContainsKey (filename) == false) {
				sTextureCache [filename] = new Texture2D (filename, false);
				sTextureInfoCache [filename] = new TextureInfo (sTextureCache [filename], new Vector2i (x, y));	
			}
			
			Texture2D texture = sTextureCache [filename];
			TextureInfo textureInfo = sTextureInfoCache [filename];
			
			SpriteTile sprite = new SpriteTile () {
				TextureInfo = textureInfo,
				TileIndex2D = new Vector2i (0, 0),
				Quad = { S = new Vector2 (textureInfo.Texture.Width / x, textureInfo.Texture.Height / y) },
				BlendMode = BlendMode.Normal,
			};
			
			texture.SetFilter (sDefaultTextureFilterMode);

			return sprite;			
		}
		
		/// <summary>
		/// A null or uncached filename does nothing; the TextureInfo is removed only when a texture
		/// entry existed.
		/// </summary>
		public static void RemoveWithDisposeTexture (string filename) {
			if (filename == null) return;
			if (sTextureCache.ContainsKey (filename) == true) {
				Texture2D tempTexture = sTextureCache [filename];
				sTextureCache.Remove (filename);
				tempTexture.Dispose ();  
				if (sTextureInfoCache.ContainsKey (filename) == true) {
					TextureInfo tempTextureInfo = sTextureInfoCache [filename];
					sTextureInfoCache.Remove (filename);
					tempTextureInfo.Dispose ();
				}
			}
		}
		
		/// <summary>
		/// Draws as a batch of one sprite placed at pos.
		/// </summary>
		public static void DrawTexture (Vector2 pos, SpriteTile sprite) {
			Director.Instance.GL.SetBlendMode (sprite.BlendMode);
			
			sprite.Shader.SetColor (ref sprite.Color);
			sprite.Shader.SetUVTransform (ref Sce.PlayStation.HighLevel.GameEngine2D.Base.Math.UV_TransformFlipV);			
			
			Director.Instance.SpriteRenderer.BeginSprites (sprite.TextureInfo, sprite.Shader, 1);
			
			// These two lines overwrite the caller's sprite, so afterwards it keeps pos and always
			// shows tile (0,0).
			sprite.Quad.T = pos;
			sprite.TileIndex2D = new Vector2i (0, 0);

			Director.Instance.SpriteRenderer.FlipU = sprite.FlipU;
			Director.Instance.SpriteRenderer.FlipV = sprite.FlipV;
			TRS quad = sprite.Quad;
			Director.Instance.SpriteRenderer.AddSprite (ref quad, sprite.TileIndex2D);
			Director.Instance.SpriteRenderer.EndSprites ();			
		}
	}
}
