/*
 * Scrolls one background sprite left each tick at a speed chosen by its name, and jumps it back to
 * the right once it passes a left limit. Names not in the switch leave the sprite where it is.
 */
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;

namespace Sample
{
	public class GroundParts
	{
		public SpriteUV m_sprite;
		private string m_name;
		
        public GroundParts( string name, SpriteUV sprite, Vector2 position )
        {
			m_name = name;
			m_sprite = sprite;
			
			// Sets repeat wrapping on the texture object itself, so every sprite drawing that
			// texture is affected.
			m_sprite.TextureInfo.Texture.SetWrap(TextureWrapMode.Repeat);

			m_sprite.BlendMode = BlendMode.Normal;
			
			m_sprite.Position = position;
		}
		
		public void Initialize()
		{
			
		}
		
		public void Tick( float dt )
		{
			Vector2 pos = m_sprite.Position;
			float spd = 0.0f;
			// Each name and its "v" variant share one speed and limit. For example, BG4 at X -954
			// moves to -958, which is below -956, so it jumps to 956. Speeds are per tick and dt
			// is not read.
			switch( m_name ){
				case "BG1":
				case "BG1v":
					spd = 0.3f;
					pos.X -= spd;
					if( pos.X < -959 ) pos.X = 959;
					m_sprite.Position = pos; break;
				case "BG2":
				case "BG2v":
					spd = 1.5f;
					pos.X -= spd;
					if( pos.X < -958 ) pos.X = 958;
					m_sprite.Position = pos; break;
				case "BG3":
				case "BG3v":
					spd = 2.0f;
					pos.X -= spd;
					if( pos.X < -958 ) pos.X = 958;
					m_sprite.Position = pos; break;
				case "BG4":
				case "BG4v":
					spd = 4.0f;
					pos.X -= spd;
					if( pos.X < -956 ) pos.X = 956;
					m_sprite.Position = pos; break;
				default:
				break;
			}		
		}
		
		public void Dispose(){
			m_sprite = null;
		}
	}
}
