/*
 * Moves one enemy sprite down the screen by m_moveSpeed each tick by lowering Y. Once the sprite
 * is fully off the bottom edge, it reappears at the top at a random X with a new random speed.
 */
using System;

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
	public class EnemyUnit
	{
		private SpriteUV m_sprite;
		private float m_moveSpeed = 0.0f;
        public EnemyUnit( string name, SpriteUV sprite, Vector2 position, float speed )
        {
			m_sprite = sprite;
			
			m_sprite.Position = position;
			
			m_sprite.BlendMode = BlendMode.Normal;
			
			m_moveSpeed = speed;
		}
		
		public void Initialize()
		{
			
		}
		
		public void Tick(float dt)
		{
			Vector2 position = m_sprite.Position;
				position.Y -= m_moveSpeed;
				// The sprite is off screen when Y is below minus its texture height; for example,
				// a 32-px texture wraps once Y drops under -32.
				if( position.Y < 0-m_sprite.TextureInfo.Texture.Height ){
					position.Y = Game.Instance.m_screenSize.Y;
					position.X = Game.Instance.Random.Next((int)Game.Instance.m_screenSize.X) % Game.Instance.m_screenSize.X;
					// Next(4) gives 0-3, so the new speed is 1-4 units per tick; dt is not read,
					// so the speed depends on the tick rate.
					m_moveSpeed = Game.Instance.Random.Next(4) % 4 + 1;
				}
			m_sprite.Position = position;
		}
		
        public void Dispose()
        {
			m_sprite = null;
			m_moveSpeed = 0.0f;
		}
	}
}
