/*
 * Plays a logo sequence: a white backdrop, three logo sprites shown one at a time, and a
 * full-screen white mask that fades out, holds, then fades back to white. Tick runs a three-state
 * fade machine on the mask's alpha and calls Game.Instance.NextLogo when a fade to white completes
 * or Circle is pressed. ChangeLogo moves visibility to the next sprite and calls
 * Game.Instance.Loading once the last is showing. init must run before Tick or ChangeLogo, and
 * Dispose detaches the children and releases the three logo textures.
 */
using System.Collections.Generic;

using Sce.PlayStation.HighLevel.GameEngine2D ;
using Sce.PlayStation.HighLevel.GameEngine2D.Base ;
using Sce.PlayStation.Core.Environment ;
using Sce.PlayStation.Core.Graphics ;
using Sce.PlayStation.Core ;
using Sce.PlayStation.HighLevel.GameEngine2D.Primitives ;

using Sample ;

namespace Syvatro
{
	public class LogoScene : Node
	{
		public SpriteUV m_backSprite ;

		public List<GroundParts> m_partsList = new List<GroundParts>() ;
		/// <summary>
		/// Holds the same sprites as m_partsList in the same order; ChangeLogo indexes it directly
		/// and needs exactly three entries.
		/// </summary>
		public List<SpriteUV> m_grList = new List<SpriteUV>() ;

		const float PrintWaitLogo = 1.0f ;
		public int mPrintIndex = 0 ;
		public float mPrintTimer = 0 ;

		SpriteTile m_maskSprite ;

		const int StateFadeIn = 0 ;
		const int StateIdle = 1 ;
		const int StateFadeOut = 2 ;
		int mFadeState ;
		/// <summary>
		/// Fade lengths are in ticks, not seconds: alpha moves by 1/30 or 1/60 per Tick regardless
		/// of dt.
		/// </summary>
		const int FadeInDuration = 30 ;
		const int FadeOutDuration = 60 ;

		public LogoScene ()
		{
		}

		public void init() {
			//create the background of logo
			m_backSprite = new SpriteUV ();
			m_backSprite.TextureInfo = Director.Instance.GL.WhiteTextureInfo ;
			m_backSprite.Position = new Vector2(0.0f,0.0f) ;
			m_backSprite.Scale = new Vector2(960.0f,544.0f) ;
			m_backSprite.Color = new Vector4 (1.0f, 1.0f, 1.0f , 1.0f) ;
			m_backSprite.BlendMode = BlendMode.None ;
			this.AddChild( m_backSprite );

			SpriteUV s_spicy = Support.SpriteUVFromFile("/Application/resources/img_PSMsize/spicy_logo.png") ;
			GroundParts g_spicy = new GroundParts("spicy", s_spicy, new Vector2(30.0f,2.0f) ) ;
			m_partsList.Add(g_spicy) ;
			this.AddChild(s_spicy) ;
			m_grList.Add(s_spicy);

			SpriteUV s_jalnotor = Support.SpriteUVFromFile("/Application/resources/img_PSMsize/jalnotor_logo.png") ;
			GroundParts g_jalnotor = new GroundParts("jalnotor", s_jalnotor, new Vector2(30.0f,2.0f) ) ;
			m_partsList.Add(g_jalnotor) ;
			this.AddChild(s_jalnotor) ;
			m_grList.Add(s_jalnotor);
			// Only the first logo starts visible; ChangeLogo advances visibility from index 0 to 1
			// to 2.
			m_grList [1].Visible = false;

			SpriteUV s_fenleren = Support.SpriteUVFromFile("/Application/resources/img_PSMsize/fenleren_logo.png") ;
			GroundParts g_fenleren = new GroundParts("fenleren", s_fenleren, new Vector2(30.0f,2.0f) ) ;
			m_partsList.Add(g_fenleren) ;
			this.AddChild(s_fenleren) ;
			m_grList.Add(s_fenleren);
			m_grList [2].Visible = false;

			//フェードの実装
			m_maskSprite = new SpriteTile ();
			m_maskSprite.TextureInfo = Director.Instance.GL.WhiteTextureInfo ;
			m_maskSprite.Position = new Vector2(0.0f,0.0f) ;
			m_maskSprite.Scale = new Vector2(960.0f,544.0f) ;
			m_maskSprite.Color = Colors.White ;
			m_maskSprite.BlendMode = BlendMode.Normal ;
			// Added last so it draws over every logo; it starts opaque white, so the scene opens
			// hidden and fades in.
			this.AddChild( m_maskSprite );

			mPrintTimer = PrintWaitLogo ;
			mFadeState = StateFadeIn;
		}

		public void Refresh(){
		}

		public void Dispose(){
			//Background
			this.RemoveChild(m_backSprite,false);
			m_backSprite = null;

			//Logos
			var i=m_partsList.Count ;
			// Walks backwards so RemoveAt never shifts an index not yet visited; the count comes
			// from m_partsList and is used for both lists.
			for( i-- ; i >= 0 ; i -- ){
				//Sprite
				var sprite = m_grList[i] ;
				this.RemoveChild(sprite,false);
				sprite = null ;
				m_grList[i] = null ;

				//Class
				m_partsList[i].Dispose();
				m_partsList[i] = null ;
				m_partsList.RemoveAt(i);
			}

			// mask sprite
			this.RemoveChild(m_maskSprite,false);
			m_maskSprite = null;

			m_partsList = null ;
			m_grList = null ;
			Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/spicy_logo.png") ;
			Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/jalnotor_logo.png") ;
			Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/fenleren_logo.png") ;
		}

		public void Tick(float dt){
			bool change = false ;

			//ボタン押して次のロゴへ
			if( UserInput.Circle.Press ) {
				// A press skips the rest of the current logo: the mask snaps back to opaque and
				// the fade-in restarts.
				mPrintTimer = PrintWaitLogo ;
				change = true ;
				mFadeState = StateFadeIn;
				m_maskSprite.Color = Colors.White ;
			}

			Vector4 c_temp ;
			switch( mFadeState ){
			case StateFadeIn:
				c_temp = m_maskSprite.Color ;
				// Repeated subtraction of 1/30 can leave A slightly below zero before this check
				// fails; the else branch then clamps it to 0 one tick later.
				if( c_temp.A > 0.0f ){
					//touomudo
					c_temp.A -= 1.0f/FadeInDuration ;
				}else{
					//taiki
					c_temp.A = 0.0f ;
					mFadeState = StateIdle ;
				}
				m_maskSprite.Color = c_temp ;
				break ;

			case StateIdle:
				// The hold is timed with dt, so it lasts PrintWaitLogo seconds (1.0) whatever the
				// frame rate.
				mPrintTimer -= dt;
				if( mPrintTimer <= 0.0f ) {
					mPrintTimer = PrintWaitLogo ;
					mFadeState = StateFadeOut;
				}
				break ;

			case StateFadeOut:
				c_temp = m_maskSprite.Color ;
				if( c_temp.A < 1.0f ){
					c_temp.A += 1.0f/FadeOutDuration ;
				}else{
					c_temp.A = 1.0f ;
					// The screen is fully white here, so the next logo can be requested without a
					// visible swap.
					change = true ;
					mFadeState = StateFadeIn;
				}
				m_maskSprite.Color = c_temp ;
				break ;
			}
			//Update Logo
			foreach( var p in m_partsList )
				p.Tick(dt);

			// Runs after the logo parts have ticked, so the request happens at the end of the
			// frame.
			if (change)
				Game.Instance.NextLogo ();

		} /* Tick() */

		public bool ChangeLogo(){
			bool ret = false ;
			// Returns true when visibility moved to another logo; returns false after starting
			// Loading on the last logo, or when none is visible.
			if (m_grList [0].Visible) {
				m_grList [0].Visible = false ;
				m_grList [1].Visible = true;
				ret = true ;
			} else if (m_grList [1].Visible) {
				m_grList [1].Visible = false ;
				m_grList [2].Visible = true;
				ret = true ;
			} else if (m_grList [2].Visible) {
				//最終ロゴだったら
				Game.Instance.Loading () ;
				ret = false ;
			}
			return ret ;
		} /* ChangeLogo() */

	}
}
