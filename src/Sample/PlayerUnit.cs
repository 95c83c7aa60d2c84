/*
 * Holds the player sprite and a small state machine. In Setup, Normal and Invincible the d-pad
 * moves the sprite 4 units per tick inside the screen. Invincible returns to Normal after a count,
 * and Explosion ends in Invincible or GameOver after another count. Initialize puts the player
 * back in Setup, and PlayStart moves it to Normal.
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
	public class PlayerUnit
	{
		public enum PlayerStatus
		{
		    Normal,
			Setup,
			Explosion,
			Invincible,
			GameOver,
		}
		
		private int m_playerSizeW;
		private int m_playerSizeH;
		
		/// <summary>
		/// Tick counter shared by the Invincible and Explosion timers. It is reset when Invincible
		/// ends, when Explosion moves to Invincible, and by Initialize.
		/// </summary>
		private int cnt = 0;
		
		public SpriteTile m_player;
		public SpriteUV m_playerUV;
			
		public PlayerUnit.PlayerStatus playerStatus;
		
		public PlayerUnit( string name, SpriteTile sprite )
		{
			m_player = sprite;
			
			Support.IncrementTile(m_player, 0, 0, 11, true); 
			
       		Support.SetTile(m_player,0);
       			m_player.BlendMode = BlendMode.Normal;
			Initialize();
		}

		public void Initialize(){
			playerStatus = PlayerStatus.Setup;
			// Used with the screen size to keep the whole 64x64 sprite on screen at the right and
			// top edges.
			m_playerSizeW = 64;
			m_playerSizeH = 64;
				
			cnt = 0;
		}
		
		public void PlayStart(){
			playerStatus = PlayerStatus.Normal;
		}
		
		private int m_numCounter = 0;
		private int speed = 4;
        public void Tick(float dt){
        	if( playerStatus == PlayerStatus.Normal ||
                playerStatus == PlayerStatus.Invincible ||
                playerStatus == PlayerStatus.Setup){
				if(playerStatus == PlayerStatus.Invincible){
					// ++cnt reaches 121 on the 121st Invincible tick, which switches the state
					// back to Normal.
					if( ++cnt > 120 ){
						playerStatus = PlayerStatus.Normal;
						cnt = 0;
					}
				}
				
				GamePadData pad = GamePad.GetData( 0 );
				Vector2 pos = m_player.Position;
	  			// pos is shared by all four checks, so opposite directions held together cancel
	  			// out. The clamps keep X in 0..width-64 and Y in 0..height-64.
	  			if ( ( pad.Buttons & GamePadButtons.Left ) != 0 ){
					pos.X -= speed;
					if ( pos.X < 0 ) pos.X = 0;
					m_player.Position = pos;
				}
				if ( ( pad.Buttons & GamePadButtons.Right ) != 0 ){
					pos.X += speed;
					if ( pos.X > Game.Instance.m_screenSize.X-m_playerSizeW ) pos.X = Game.Instance.m_screenSize.X-m_playerSizeW;
					m_player.Position = pos;
				}
				// Up raises Y and Down lowers it.
				if ( ( pad.Buttons & GamePadButtons.Up ) != 0 ){
					pos.Y += speed;
					if ( pos.Y > Game.Instance.m_screenSize.Y-m_playerSizeH ) pos.Y = Game.Instance.m_screenSize.Y-m_playerSizeH;
					m_player.Position = pos;
				}
				if ( ( pad.Buttons & GamePadButtons.Down ) != 0 ){
					pos.Y -= speed;
					if ( pos.Y < 0 ) pos.Y = 0;
					m_player.Position = pos;
				}
			}else if( playerStatus == PlayerStatus.Explosion ){
				// Explosion lasts 61 ticks, then goes to Invincible if m_numCounter is positive
				// and to GameOver otherwise; neither timer uses dt.
				if( ++cnt > 60 ){
					if( m_numCounter > 0  ){
						playerStatus = PlayerStatus.Invincible;
						cnt = 0;
					}else{
				        playerStatus = PlayerStatus.GameOver;
					}
				}
			}
        }
    }
}
