/*
 * Positions, scales and shows or hides the menu sprites for whichever mode m_NowMode selects, once
 * per call. Static menus (mode and grand select) keep each sprite's position and scale in its
 * mDirectListX record, fill that record from the sprite the first time it is zero, then copy it
 * back to the sprite. Sliding lists (stage, part, classic, award) place each sprite between its
 * stored posX/posY and a target worked out from the current selection, using a progress value
 * divided by two. The isSelect flags remember which entry was enlarged, so that it can shrink back
 * while the next selection grows.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro {
	public partial class MenuScene : Node {
		/// <summary>
		/// Writes only Position, Scale and Visible on existing sprites, plus the per-sprite
		/// records; posX/posY are read here but never written, so they act as the start point of
		/// every slide in this method.
		/// </summary>
		public void Draw( float dt ) {
			int i = 0;
			int j = 0;
			int p;
			int k;
			float pos;

			float vx;
			float vy;

			// Only the branch for the current mode runs, so sprites that belong to other modes
			// keep whatever state they were last given.
			switch( m_NowMode ) {
			case Mode.Mode_select:
				// Sprites 9 to 20 need their records filled before the column loops below, because
				// those loops change only X and scale and keep the stored Y.
				i = 9;							// 9 - 20 (12)
				for( p = i; p <= 20; p ++ ) {
					// A zero vector stands for "not yet captured", so the sprite's current
					// position is taken as the starting layout once; a sprite really placed at the
					// origin would be captured again on every call.
					if( mDirectListX[ p ].mPosition == Vector2.Zero ){ mDirectListX[ p ].mPosition = new Vector2( mspList[ p ].Position.X, mspList[ p ].Position.Y ); }
					mspList[ p ].Position		= mDirectListX[ p ].mPosition;
					
					if( mDirectListX[ p ].mScale == Vector2.Zero ) { mDirectListX[ p ].mScale = new Vector2( 1.0f, 1.0f ); }
					mspList[ p ].Scale			= mDirectListX[ p ].mScale;
				}
				
				// Items 9-12, 13-16 and 17-20 with 438-440 (the classic entry) are three columns of
				// five mode entries. Each column's selected entry is enlarged to 1.05 and moved to
				// its own highlight X.
				for( j = 0; j <= m_MaxModeSelect; j ++ ){
					// ModeSprite( column, row ) gives the mspList index for that cell; rows 0
					// through m_MaxModeSelect inclusive are visited.
					p = ModeSprite( 0, j );
					if( m_ModeSelect == j ) {
						mDirectListX[ p ].mScale.X	= 1.05f;
						mDirectListX[ p ].mScale.Y	= 1.05f;
						mDirectListX[ p ].mPosition.X	= 151.0f;
					} else {
						mDirectListX[ p ].mScale.X	= 1.00f;
						mDirectListX[ p ].mScale.Y	= 1.00f;
						mDirectListX[ p ].mPosition.X	= 165.0f;
					}
					// The record is the source of truth and the sprite is overwritten from it each
					// call, so any position set on the sprite elsewhere is lost here.
					mspList[ p ].Position		= mDirectListX[ p ].mPosition;
					mspList[ p ].Scale			= mDirectListX[ p ].mScale;
				}
				
				for( j = 0; j <= m_MaxModeSelect; j ++ ) {
					// The second column moves only 2 units when selected (273 to 271), the first
					// and third move 14.
					p = ModeSprite( 1, j );
					if( m_ModeSelect == j ) {
						mDirectListX[ p ].mScale.X		= 1.05f;
						mDirectListX[ p ].mScale.Y		= 1.05f;
						mDirectListX[ p ].mPosition.X	= 271.0f;
					} else {
						mDirectListX[ p ].mScale.X		= 1.00f;
						mDirectListX[ p ].mScale.Y		= 1.00f;
						mDirectListX[ p ].mPosition.X	= 273.0f;
					}
					mspList[ p ].Position	= mDirectListX[ p ].mPosition;
					mspList[ p ].Scale		= mDirectListX[ p ].mScale;
				}
				
				for( j = 0; j <= m_MaxModeSelect; j ++ ){
					p = ModeSprite( 2, j );
					if( m_ModeSelect == j ) {
						mDirectListX[ p ].mScale.X		= 1.05f;
						mDirectListX[ p ].mScale.Y		= 1.05f;
						mDirectListX[ p ].mPosition.X	= 180.0f;	
					} else {
						mDirectListX[ p ].mScale.X		= 1.00f;
						mDirectListX[ p ].mScale.Y		= 1.00f;
						mDirectListX[ p ].mPosition.X	= 194.0f;	
					}
					mspList[ p ].Position			= mDirectListX[ p ].mPosition;
					mspList[ p ].Scale				= mDirectListX[ p ].mScale;
				}
				
				// OffsetList
				float oy = 0.0f;
				// oy lifts the cursor start by 30 unless the row step is 94. For example, with
				// m_MoveOffset 80 and m_ModeSelect 1 the cursor Y is (358 - 30) - 80 = 248; with
				// m_MoveOffset 94 and m_ModeSelect 2 it is 358 - 188 = 170.
				oy = 30.0f;
				if( m_MoveOffset == 94 ) { oy = 0; }
				if( mDirectListX[ 21 ].mPosition == Vector2.Zero ) {
					mDirectListX[ 21 ].mPosition = new Vector2( 153, 358 - oy );
				}
				// Y is recomputed from the selection every call, so the stored starting Y of
				// sprite 21 matters only when it is first created.
				mDirectListX[ 21 ].mPosition.Y = ( 358 - oy ) - ( m_ModeSelect * m_MoveOffset );
				mspList[ 21 ].Position		  = mDirectListX[ 21 ].mPosition;

				
				k = 2;
				// Sprite 8 follows the stored Y of sprite 15 plus 10, so it depends on the first
				// loop having filled record 15 earlier in this same call.
				mDirectListX[ 8 ].mPosition.Y = mDirectListX[ 15 ].mPosition.Y + 10.0f;		// y
				if( m_ModeSelect == k ) { mDirectListX[ 8 ].mPosition.X = 112; }			
				else { mDirectListX[ 8 ].mPosition.X = 132; }								// x
				mspList[ 8 ].Position = mDirectListX[ 8 ].mPosition;
				
				// Only the cursor and the three sprites in the selected row are switched; sprites
				// of unselected rows keep their current visibility, and sprite 8 is touched only
				// while IsAwardNew is set and row 2 is selected.
				if( m_ModeDirectType == 0 ) {
					mspList[ 21 ].Visible	= true;
					mspList[ ModeSprite( 0, m_ModeSelect ) ].Visible		= true;
					mspList[ ModeSprite( 1, m_ModeSelect ) ].Visible = true;		
					mspList[ ModeSprite( 2, m_ModeSelect ) ].Visible	= true;		
					if( IsAwardNew && m_ModeSelect == k ) { mspList[ 8 ].Visible = true; }
				
				} else {
					mspList[ 21 ].Visible	= false;
					mspList[ ModeSprite( 0, m_ModeSelect ) ].Visible		= false;
					mspList[ ModeSprite( 1, m_ModeSelect ) ].Visible = false;
					mspList[ ModeSprite( 2, m_ModeSelect ) ].Visible	= false;
					if( IsAwardNew && m_ModeSelect == k ) { mspList[ 8 ].Visible = false; }
				}
				break;





			case Mode.Stage_select:
				// Every stage card is spaced 400 units apart, and the whole row is shifted left by
				// 400 per selection step above m_StageSelectMin, so the selected card always lands
				// on the same X.
				float rectBarX = 0;
				float rectBarY = 0;
				float rowSpacing;
				float selectOffset = 10.0f;
				
				rectBarX = 290.0f;
				rectBarY = 100.0f;
				
				float offsetListX = -( m_StageSelect * 400 ) + m_StageSelectMin * 400;
				
				i = 0;
				
				float tmpOffsetX = 118f;
				// Stage cards are sprites 140 + m_StageSelectMin through 149, so j counts from 0
				// for the first card still shown and a higher minimum leaves fewer cards.
				i = m_StageSelectMin + 140;
				for( int l = i; l <= 149; l ++ ) {									// 149
					j = l - i;
					// i - m_StageSelectMin is always 140, so the first branch applies whenever the
					// loop index is at least 140.
					if( l >= ( i - m_StageSelectMin ) ) {
						vx = ( rectBarX + tmpOffsetX) + ( l - i ) * 400 + offsetListX - mDirectListX[ l ].posX;
						vy = rectBarY + 290.0f - mDirectListX[ l ].posY;
					} else {
						vx = (rectBarX + 169.0f) + ( l - i )  * 400 + offsetListX - mDirectListX[ l ].posX;
						vy = rectBarY + 302.0f - mDirectListX[ l ].posY;
					}
					// Slide step: with progress 2 the card sits on its target, with 1 it sits
					// halfway between posX/posY and the target, with 0 it stays at posX/posY.
					mspList[ l ].Position = new Vector2( ( mDirectListX[ l ].posX + vx * m_DirectStageSelect / 2.0f), ( mDirectListX[ l ].posY + vy * m_DirectStageSelect / 2.0f));
					// Example with m_StageSelectMin 0, m_StageSelect 3 and progress 2: offsetListX
					// is -1200, card 143 has j 3, and its target is X 408 + 1200 - 1200 - 5 + 10 =
					// 413, Y 400, scale 1.1.
					if( m_StageSelect - m_StageSelectMin == j ) {
						mDirectListX[ l ].isSelect = true;
						if( l >= ( i - m_StageSelectMin ) ) {
							vx = ( rectBarX + tmpOffsetX ) + ( l - i ) * 400 + offsetListX - 5.0f + selectOffset - mDirectListX[ l ].posX;
							vy = rectBarY + 290.0f + 10.0f - mDirectListX[ l ].posY;
						} else {
							vx = ( rectBarX + 169.0f ) + ( l - i )  * 400 + offsetListX - 5.0f + selectOffset - mDirectListX[ l ].posX;
							vy = rectBarY + 302.0f + 10.0f - mDirectListX[ l ].posY;
						}
						mspList[ l ].Position = new Vector2( ( mDirectListX[ l ].posX + vx * m_DirectStageSelect / 2.0f), ( mDirectListX[ l ].posY + vy * m_DirectStageSelect / 2.0f));
						mspList[ l ].Scale = new Vector2( 1.0f + 0.1f * m_DirectStageSelect / 2.0f, 1.0f + 0.1f * m_DirectStageSelect / 2.0f );
					} else {
						// A card that was enlarged last time shrinks from 1.1 back to 1.0 as
						// progress goes to 2, and only at exactly 2 is its flag cleared, so it
						// keeps shrinking through the whole slide.
						if( mDirectListX[ l ].isSelect ) {
							mspList[ l ].Scale = new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectStageSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectStageSelect / 2.0f ) ) );
							if( m_DirectStageSelect == 2 ) { mDirectListX[ l ].isSelect = false; }
						} else {
							mspList[ l ].Scale = new Vector2( 1.0f, 1.0f );
						}
					}
				}

				// tile font
				i = 0;
				j = 0;
				// Title-font sprites 0 to 9 are indexed by the absolute stage number, not by the
				// offset from m_StageSelectMin as the cards are.
				for( int l = i; l <= 9; l ++ ) {
					float fontX = 201f;
					vx = ( rectBarX + fontX ) + ( l - i ) * 400 - m_StageSelect * 400 - mDirectListfontX[ l ].posX;
					vy = rectBarY + 298.0f - mDirectListfontX[ l ].posY;
					j = l - i;
					mspTileList[ l ].Position = new Vector2( ( mDirectListfontX[ l ].posX + vx * m_DirectStageSelect / 2.0f), ( mDirectListfontX[ l ].posY + vy * m_DirectStageSelect / 2.0f));
					// Example with m_StageSelect 3 and progress 2: font 3 goes to X 491 + 1200 -
					// 1200 + 15 = 506, Y 408, while font 4 sits at X 891, Y 398.
					if( m_StageSelect == j ) {
						vx = ( rectBarX + fontX ) + ( l - i )  * 400 - m_StageSelect * 400 + 5.0f + selectOffset - mDirectListfontX[ l ].posX;
						vy = rectBarY + 298.0f + 10.0f - mDirectListfontX[ l ].posY;
						mDirectListfontX[ l ].isSelect = true;
						mspTileList[ l ].Position = new Vector2( ( mDirectListfontX[ l ].posX + vx * m_DirectStageSelect / 2.0f), ( mDirectListfontX[ l ].posY + vy * m_DirectStageSelect / 2.0f));
						mspTileList[ l ].Scale = new Vector2( 1.0f + 0.1f * m_DirectStageSelect / 2.0f, 1.0f + 0.1f * m_DirectStageSelect / 2.0f );
					} else {
						if( mDirectListfontX[ l ].isSelect ) {
							mspTileList[ l ].Scale = new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectStageSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectStageSelect / 2.0f ) ) );
							if( m_DirectStageSelect == 2 ) { mDirectListfontX[ l ].isSelect = false; }
						} else {
							mspTileList[ l ].Scale = new Vector2( 1.0f, 1.0f );
						}
					}
				}
				// Each range starts at a base plus m_StageSelectMin but ends at a fixed index, so
				// it loses one entry for each step the minimum rises; with minimum 0 the HAND
				// range is 28 to 37, with 3 it is 31 to 37.
				DrawAssistSelectFontObject(  16 + m_StageSelectMin, 25, rectBarX + 106.0f, rectBarY + 25.0f );	// EASY
				DrawAssistSelectFontObject(  32 + m_StageSelectMin, 41, rectBarX + 210.0f, rectBarY + 21.0f );	// NORMAL
				
				DrawAssistSelectObject( 28 + m_StageSelectMin, 37, rectBarX +  41.0f, rectBarY +  81.0f );		// HAND
				DrawAssistSelectObject( 44 + m_StageSelectMin, 53, rectBarX +  20.0f, rectBarY -  15.0f );		// LIFE
				DrawAssistSelectObject( 60 + m_StageSelectMin, 69, rectBarX +  45.0f, rectBarY + 250.0f );		// TIME
				DrawAssistSelectObject( 76 + m_StageSelectMin, 85, rectBarX +  45.0f, rectBarY + 20.0f );			// TIME
				DrawAssistSelectObject( 92 + m_StageSelectMin, 101, rectBarX + 154.0f, rectBarY + 13.0f );			// SECRET
				DrawAssistSelectObject( 108 + m_StageSelectMin, 117, rectBarX + 26.0f, rectBarY );				// EASY
				DrawAssistSelectObject( 124 + m_StageSelectMin, 133, rectBarX + 34.0f, rectBarY + 35.0f);			// NORMAL
				
				// Each of these five groups is first hidden, then only entries within two of the
				// selected offset are shown, so at most five per group are visible; with offset 0
				// only j 0 to 2 qualify.
				i = 28 + m_StageSelectMin;	
				j = 0;
				for( int l = i; l <= 37; l ++ ) {
					j = l - i;
					mspList[ l ].Visible = false;
					if( -2 <= ( ( m_StageSelect - m_StageSelectMin ) - j ) && ( ( m_StageSelect - m_StageSelectMin ) - j ) <= 2 ){ mspList[ l ].Visible = true; }
				}
				i = 44 + m_StageSelectMin;
				for( int l = i; l <= 53; l ++ ) {
					j = l - i;
					mspList[ l ].Visible = false;
					if( -2 <= ( ( m_StageSelect - m_StageSelectMin ) - j ) && ( ( m_StageSelect - m_StageSelectMin ) - j ) <= 2 ){ mspList[ l ].Visible = true; }
				}
				i = 60 + m_StageSelectMin;
				for( int l = i; l <= 69; l ++ ) {
					j = l - i;
					mspList[ l ].Visible = false;
					if( -2 <= ( ( m_StageSelect - m_StageSelectMin ) - j ) && ( ( m_StageSelect - m_StageSelectMin ) - j ) <= 2 ){ mspList[ l ].Visible = true; }
				}
				i = 76 + m_StageSelectMin;
				for( int l = i; l <= 85; l ++ ) {
					j = l - i;
					mspList[ l ].Visible = false;
					if( -2 <= ( ( m_StageSelect - m_StageSelectMin ) - j ) && ( ( m_StageSelect - m_StageSelectMin ) - j ) <= 2 ){ mspList[ l ].Visible = true; }
				}
				i = 92 + m_StageSelectMin;
				for( int l = i; l <= 101; l ++ ) {
					j = l - i;
					mspList[ l ].Visible = false;
					if( -2 <= ( ( m_StageSelect - m_StageSelectMin ) - j ) && ( ( m_StageSelect - m_StageSelectMin ) - j ) <= 2 ){ mspList[ l ].Visible = true; }
				}
				break;
			case Mode.Part_select:
				// The first and fourth part groups start at indices held in fields, and each
				// covers six sprites (offset to offset + 5).
				int offSet = m_PartIndexOffset;
				DrawAssistPartObject( offSet, offSet + 5, 353.0f, 149.0f );
				
				// tile List Select
				p = 203;
				// Part tiles come in triples at 203, 206, 209, 212 and 215, so j runs from 0 to 4
				// and each triple is one column 290 units wide.
				for( ; p <= 217; p += 3 ) {
					j = ( p - 203 ) / 3;
					pos = 373 + j * 290;
					vx = pos - m_PartSelect * 290.0f - mDirectListX[ p ].posX;
					vy = 208.0f - mDirectListX[ p ].posY;
					mspList[ p ].Position = new Vector2( ( mDirectListX[ p ].posX + vx * m_DirectPartSelect / 2.0f), ( mDirectListX[ p ].posY + vy * m_DirectPartSelect / 2.0f));
					if( m_PartSelect == j ) {
						mDirectListX[ p ].isSelect = true;
						mspList[ p ].Scale		= new Vector2( 1.0f + 0.1f * m_DirectPartSelect / 2.0f, 1.0f + 0.1f * m_DirectPartSelect / 2.0f );
						// Example with m_PartSelect 1 and progress 2: in column 1 the three
						// sprites aim at X 373, 441 and 508, and because they are selected they
						// land at 361, 436 and 508 with Y 201 instead of 208.
						vx = pos - m_PartSelect * 290.0f - 12.0f - mDirectListX[ p ].posX;
						vy = 201.0f - mDirectListX[ p ].posY;
						mspList[ p ].Position = new Vector2( ( mDirectListX[ p ].posX + vx * m_DirectPartSelect / 2.0f), ( mDirectListX[ p ].posY + vy * m_DirectPartSelect / 2.0f));
					} else {
						if( mDirectListX[ p ].isSelect ) {
							mspList[ p ].Scale		= new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectPartSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectPartSelect / 2.0f ) ) );
							if( m_DirectPartSelect == 2.0f ) { mDirectListX[ p ].isSelect = false; }
						} else {
							mspList[ p ].Scale = new Vector2( 1.0f, 1.0f );
						}
					}
					
					// Second sprite of the triple, 68 units right of the first, with the same
					// grow, shrink and flag rules as the first.
					pos = ( 373 + 68 ) + j * 290;
					vx = pos - m_PartSelect * 290.0f - mDirectListX[ p + 1 ].posX;
					vy = 208.0f - mDirectListX[ p + 1 ].posY;
					mspList[ p + 1 ].Position = new Vector2( ( mDirectListX[ p + 1 ].posX + vx * m_DirectPartSelect / 2.0f), ( mDirectListX[ p + 1 ].posY + vy * m_DirectPartSelect / 2.0f));
					if( m_PartSelect == j ) {
						mDirectListX[ p + 1 ].isSelect = true;
						mspList[ p + 1 ].Scale = new Vector2( 1.0f + 0.1f * m_DirectPartSelect / 2.0f, 1.0f + 0.1f * m_DirectPartSelect / 2.0f );
						vx = pos - m_PartSelect * 290.0f - 5.0f - mDirectListX[ p + 1 ].posX;
						vy = 201.0f - mDirectListX[ p + 1 ].posY;
						mspList[ p + 1 ].Position = new Vector2( ( mDirectListX[ p + 1 ].posX + vx * m_DirectPartSelect / 2.0f ), ( mDirectListX[ p + 1 ].posY + vy * m_DirectPartSelect / 2.0f ));
					} else {
						if( mDirectListX[ p + 1 ].isSelect ) {
							mspList[ p + 1 ].Scale = new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectPartSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectPartSelect / 2.0f ) ) );
							if( m_DirectPartSelect == 2.0f ) { mDirectListX[ p + 1 ].isSelect = false; }
						} else {
							mspList[ p + 1 ].Scale = new Vector2( 1.0f, 1.0f );
						}
					}

					// Third sprite of the triple, 135 units right of the first; its selected
					// offset is 0, so only Y changes on selection.
					pos = ( 373 + 135 ) + j * 290;
					vx = pos - m_PartSelect * 290.0f - mDirectListX[ p + 2 ].posX;
					vy = 208.0f - mDirectListX[ p + 2 ].posY;
					mspList[ p + 2 ].Position = new Vector2( ( mDirectListX[ p + 2 ].posX + vx * m_DirectPartSelect / 2.0f), ( mDirectListX[ p + 2 ].posY + vy * m_DirectPartSelect / 2.0f));
					if( m_PartSelect == j ) {
						mDirectListX[ p + 2 ].isSelect = true;
						mspList[ p + 2 ].Scale = new Vector2( 1.0f + 0.1f * m_DirectPartSelect / 2.0f, 1.0f + 0.1f * m_DirectPartSelect / 2.0f );
						vx = pos - m_PartSelect * 290.0f - 0.0f - mDirectListX[ p + 2 ].posX;
						vy = 201.0f - mDirectListX[ p + 2 ].posY;
						mspList[ p + 2 ].Position = new Vector2( ( mDirectListX[ p + 2 ].posX + vx * m_DirectPartSelect / 2.0f ), ( mDirectListX[ p + 2 ].posY + vy * m_DirectPartSelect / 2.0f ));
					} else {
						if( mDirectListX[ p + 2 ].isSelect ) {
							mspList[ p + 2 ].Scale = new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectPartSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectPartSelect / 2.0f ) ) );
							if( m_DirectPartSelect == 2.0f ) { mDirectListX[ p + 2 ].isSelect = false; }
						} else {
							mspList[ p + 2 ].Scale = new Vector2( 1.0f, 1.0f );
						}
					}
				}
				// These two groups have fixed index ranges of five sprites each, independent of
				// any selection.
				DrawAssistPartObject( 193, 193+4, 458.0f, 325.0f );
				DrawAssistPartObject( 198, 198+4, 512.0f, 317.0f );
				DrawAssistPartObject( m_PartIndexOffset_Lock, m_PartIndexOffset_Lock + 5, 353.0f, 149.0f );
				DrawAssistPartObject( 238, 242, 329.0f, 157.0f );
				break;





			
			
			case Mode.Grand_select:
				// Sprite 253 is the cursor and is skipped here because its record is filled with
				// its own starting point further down.
				i = 247;
				for( p = i; p <= 256; p ++ ) {
					if( p == 253 ) { continue; }
					if( mDirectListX[ p ].mPosition == Vector2.Zero ){ mDirectListX[ p ].mPosition = new Vector2( mspList[ p ].Position.X, mspList[ p ].Position.Y ); }
					mspList[ p ].Position	= mDirectListX[ p ].mPosition;
					
					if( mDirectListX[ p ].mScale == Vector2.Zero) { mDirectListX[ p ].mScale = new Vector2( 1.0f, 1.0f );  }
					mspList[ p ].Scale		= mDirectListX[ p ].mScale;
				}
				
				i = 247;
				// Same three-column layout and X values as the mode menu, but each column has
				// exactly three rows and m_GrandSelect is compared with the row directly.
				for( p = i; p <= 249; p ++ ) {
					j = p - 247;
					if( m_GrandSelect == j ) {
						mDirectListX[ p ].mScale.X		= 1.05f;
						mDirectListX[ p ].mScale.Y		= 1.05f;
						mDirectListX[ p ].mPosition.X	= 151.0f;
					} else {
						mDirectListX[ p ].mScale.X		= 1.00f;
						mDirectListX[ p ].mScale.Y		= 1.00f;
						mDirectListX[ p ].mPosition.X	= 165.0f;
					}
					mspList[ p ].Position	= mDirectListX[ p ].mPosition;
					mspList[ p ].Scale		= mDirectListX[ p ].mScale;
				}

				i = 250;
				for( p = i; p <= 252; p ++ ) {
					j = p - 250;
					if( m_GrandSelect == j ) {
						mDirectListX[ p ].mScale.X		= 1.05f;
						mDirectListX[ p ].mScale.Y		= 1.05f;
						mDirectListX[ p ].mPosition.X	= 271.0f;
					} else {
						mDirectListX[ p ].mScale.X		= 1.00f;
						mDirectListX[ p ].mScale.Y		= 1.00f;
						mDirectListX[ p ].mPosition.X	= 273.0f;
					}
					mspList[ p ].Position	= mDirectListX[ p ].mPosition;
					mspList[ p ].Scale		= mDirectListX[ p ].mScale;
				}
				
				i = 254;
				for( p = i; p <= 256; p ++ ) {
					j = p - 254;
					if( m_GrandSelect == j ) {
						mDirectListX[ p ].mScale.X		= 1.05f;
						mDirectListX[ p ].mScale.Y		= 1.05f;
						mDirectListX[ p ].mPosition.X	= 180.0f;
					} else {
						mDirectListX[ p ].mScale.X		= 1.00f;
						mDirectListX[ p ].mScale.Y		= 1.00f;
						mDirectListX[ p ].mPosition.X	= 194.0f;
					}
					mspList[ p ].Position = mDirectListX[ p ].mPosition;
					mspList[ p ].Scale = mDirectListX[ p ].mScale;
				}
				
				if( mDirectListX[ 253 ].mPosition == Vector2.Zero) { mDirectListX[ 253 ].mPosition = new Vector2( 153, 317 ); }
				// Rows are 70 units apart: m_GrandSelect 0 puts the cursor at Y 317, 2 puts it at
				// 177.
				mDirectListX[ 253 ].mPosition.Y = 317 - ( m_GrandSelect * 70 );
				mspList[ 253 ].Position = mDirectListX[ 253 ].mPosition;
				
				if( m_GrandDirectType == 0 ) {
					mspList[ 253 ].Visible = true;
					// These indices assume m_GrandSelect is 0 to 2; a value of 3 would reach
					// sprite 250, which belongs to the second column.
					mspList[ 247 + m_GrandSelect ].Visible = true;
					mspList[ 250 + m_GrandSelect ].Visible = true;
					mspList[ 254 + m_GrandSelect ].Visible = true;
				} else {
					mspList[ 253 ].Visible = false;
					mspList[ 247 + m_GrandSelect ].Visible = false;
					mspList[ 250 + m_GrandSelect ].Visible = false;
					mspList[ 254 + m_GrandSelect ].Visible = false;
				}
				break;
			case Mode.Classic_select:
				// Seven groups of four sprites at fixed ranges from 273 to 300.
				DrawAssistClassicObject( 273, 276, 343.0f, 181.0f );
				DrawAssistClassicObject( 277, 280, 322.0f, 85.0f );
				DrawAssistClassicObject( 281, 284, 349.0f, 393.0f );
				DrawAssistClassicObject( 285, 288, 349.0f, 356.0f );
				DrawAssistClassicObject( 289, 292, 349.0f, 160.0f );
				DrawAssistClassicObject( 293, 296, 328.0f, 99.0f );
				DrawAssistClassicObject( 297, 300, 336.0f, 127.0f );
				// Tiles 36 to 39 belong to classic entries 0 to 3; a tile whose entry is not open
				// is neither moved nor made visible here.
				for( int tileIndex = 36; tileIndex <= 39; tileIndex ++ ) {
					j = tileIndex - 36;
					pos = 400 * j;
					if( isClassicOpen[ j ] ) {
						vx = 580 + pos - m_ClassicSelect * 400 - mDirectListTile[ tileIndex ].posX;
						vy = 126 - mDirectListTile[ tileIndex ].posY;
						mspClassicTileList[ tileIndex ].Position = new Vector2( ( mDirectListTile[ tileIndex ].posX + vx * m_DirectClassicSelect / 2.0f), ( mDirectListTile[ tileIndex ].posY + vy * m_DirectClassicSelect / 2.0f));
						mspClassicTileList[ tileIndex ].Visible = true;
						if( m_ClassicSelect == j ) {
							mDirectListTile[ tileIndex ].isSelect = true;
							mspClassicTileList[ tileIndex ].Scale = new Vector2( 1.0f + 0.1f * m_DirectClassicSelect / 2.0f, 1.0f + 0.1f * m_DirectClassicSelect / 2.0f );
							mspClassicTileList[ tileIndex ].Visible = true;
							// Example with m_ClassicSelect 1 and progress 2: tile 37 aims at X 580
							// + 400 - 400 = 580, and as the selected tile it lands at 579, Y 116.
							vx = 580 + pos - m_ClassicSelect * 400 - 1 - mDirectListTile[ tileIndex ].posX;
							vy = 126 - 10 - mDirectListTile[ tileIndex ].posY;
							mspClassicTileList[ tileIndex ].Position = new Vector2( ( mDirectListTile[ tileIndex ].posX + vx * m_DirectClassicSelect / 2.0f), ( mDirectListTile[ tileIndex ].posY + vy * m_DirectClassicSelect / 2.0f));
						} else {
							if( mDirectListTile[ tileIndex ].isSelect ) {
								mspClassicTileList[ tileIndex ].Scale = new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectClassicSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectClassicSelect / 2.0f ) ) );
								if( m_DirectClassicSelect == 2 ) { mDirectListTile[ tileIndex ].isSelect = false; }
							} else {
								mspClassicTileList[ tileIndex ].Scale = new Vector2( 1.0f, 1.0f );
							}
						}
					}
				}
				
				// Tiles 40 to 43 are not moved directly; their slid position and scale are kept in
				// the records and passed on to PrintClassicScore.
				for( int tileIndex = 40; tileIndex <= 43; tileIndex ++ ) {
					j = tileIndex - 40;
					pos = 400 * j;
					if( isClassicOpen[ j ] ) {
						vx = 552 + pos - m_ClassicSelect * 400 - mDirectListTile[ tileIndex ].posX;
						vy = 126 - mDirectListTile[ tileIndex ].posY;
						mDirectListTile[ tileIndex ].mPosition = new Vector2( ( mDirectListTile[ tileIndex ].posX + vx * m_DirectClassicSelect / 2.0f), ( mDirectListTile[ tileIndex ].posY + vy * m_DirectClassicSelect / 2.0f));
						if( m_ClassicSelect == j ) {
							mDirectListTile[ tileIndex ].isSelect = true;
							mDirectListTile[ tileIndex ].mScale = new Vector2( 1.0f + 0.1f * m_DirectClassicSelect / 2.0f, 1.0f + 0.1f * m_DirectClassicSelect / 2.0f );
							// Same example as above: tile 41 lands at X 552 - 5 = 547, Y 116.
							vx = 552 + pos - m_ClassicSelect * 400 - 5 - mDirectListTile[ tileIndex ].posX;
							vy = 126 - 10 - mDirectListTile[ tileIndex ].posY;
							mDirectListTile[ tileIndex ].mPosition = new Vector2( ( mDirectListTile[ tileIndex ].posX + vx * m_DirectClassicSelect / 2.0f), ( mDirectListTile[ tileIndex ].posY + vy * m_DirectClassicSelect / 2.0f));
						} else {
							if( mDirectListTile[ tileIndex ].isSelect ) {
								mDirectListTile[ tileIndex ].mScale = new Vector2( 1.0f + ( 0.1f - ( 0.1f * m_DirectClassicSelect / 2.0f ) ), 1.0f + ( 0.1f - ( 0.1f * m_DirectClassicSelect / 2.0f ) ) );
								if( m_DirectClassicSelect == 2 ) { mDirectListTile[ tileIndex ].isSelect = false; }
							} else {
								mDirectListTile[ tileIndex ].mScale = new Vector2( 1.0f, 1.0f );
							}
						}
						// Each open entry j gets its own score field, A through D, drawn at the
						// position and scale just worked out.
						if( j == 0 ) { PrintClassicScore( isClassicOpen[ 0 ], 0, m_Classic_ScoreA, mDirectListTile[ tileIndex ].mPosition, mDirectListTile[ tileIndex ].mScale ); }
						else if( j == 1 ) { PrintClassicScore( isClassicOpen[ 1 ], 1, m_Classic_ScoreB, mDirectListTile[ tileIndex ].mPosition, mDirectListTile[ tileIndex ].mScale ); }
						else if( j == 2 ) { PrintClassicScore( isClassicOpen[ 2 ], 2, m_Classic_ScoreC, mDirectListTile[ tileIndex ].mPosition, mDirectListTile[ tileIndex ].mScale ); }
						else if( j == 3 ) { PrintClassicScore( isClassicOpen[ 3 ], 3, m_Classic_ScoreD, mDirectListTile[ tileIndex ].mPosition, mDirectListTile[ tileIndex ].mScale ); }
					}
				}
				break;
				
			case Mode.Award_select:
				float offsetXAdd = 0;
				offsetXAdd = 40;
				// The indicator X is 786 + 40 = 826; its Y goes from 359 at selection 0 to 359 -
				// 248 = 111 at selection 61.
				mspList[ 309 ].Position = new Vector2( ( 786 + offsetXAdd ), ( 359 - ( 248 * m_AwardSelect / 61 ) ) );
				
				offsetXAdd = 48;
				
				p = 310;
				// Rows 310 to 371 are 62 entries, j 0 to 61, stacked 70 units apart and scrolled
				// so that the selected row sits at Y 234.
				for( ; p <= 371; p ++ ) {
					j = p - 310;
					rowSpacing = 70; 
					vx = 200 - offsetXAdd - mDirectListX[ p ].posX;
					// Example with m_AwardSelect 10 and progress 2: row j 10 is at Y 234, row 12
					// at Y 94, and row 13 is outside the visibility window.
					vy = 234 - ( j * ( rowSpacing ) ) + ( m_AwardSelect * ( rowSpacing ) ) - mDirectListX[ p ].posY;
					mspList[ p ].Position = new Vector2( mDirectListX[ p ].posX + vx * m_DirectAwardSelect / 2.0f, mDirectListX[ p ].posY + vy * m_DirectAwardSelect / 2.0f );
					// Scale runs from mScale at progress 0 to mScale + mScaleSub at progress 2, so
					// these two record fields decide whether a row grows or shrinks.
					mspList[ p ].Scale = new Vector2( mDirectListX[ p ].mScale.X + mDirectListX[ p ].mScaleSub.X * m_DirectAwardSelect / 2.0f, mDirectListX[ p ].mScale.Y + mDirectListX[ p ].mScaleSub.Y * m_DirectAwardSelect / 2.0f );
					// Neither branch runs for a row with scale strictly between 0.79 and 0.8, or
					// for one at 0.8 or more that is over two rows from the selection, so such
					// rows keep their earlier visibility; isView must also be set for a row to be
					// shown.
					if( mspList[ p ].Scale.Y <= 0.79f ) { mspList[ p ].Visible = false; }
					else if( mspList[ p ].Scale.Y >= 0.8f && ( -2 <= ( m_AwardSelect - j ) ) && ( ( m_AwardSelect - j ) <= 2 ) && mDirectListX[ p ].isView ) {
						mspList[ p ].Visible = true;
					}
				}
				p = 372;
				// Second set of 62 rows, 40 units left of the first and 26 units higher in Y, with
				// the same rules.
				for( ; p <= 433; p ++ ) {
					j = p - 372;
					rowSpacing = 70;
					vx = 160 - offsetXAdd - mDirectListX[ p ].posX;
					vy = 260 - ( j * ( rowSpacing ) ) + ( m_AwardSelect * ( rowSpacing ) ) - mDirectListX[ p ].posY;
					mspList[ p ].Position = new Vector2( mDirectListX[ p ].posX + vx * m_DirectAwardSelect / 2.0f, mDirectListX[ p ].posY + vy * m_DirectAwardSelect / 2.0f );
					mspList[ p ].Scale = new Vector2( mDirectListX[ p ].mScale.X + mDirectListX[ p ].mScaleSub.X * m_DirectAwardSelect / 2.0f, mDirectListX[ p ].mScale.Y + mDirectListX[ p ].mScaleSub.Y * m_DirectAwardSelect / 2.0f );
					if( mspList[ p ].Scale.Y <= 0.79f ) { mspList[ p ].Visible = false; }
					else if( mspList[ p ].Scale.Y >= 0.8f && ( -2 <= ( m_AwardSelect - j ) ) && ( ( m_AwardSelect - j ) <= 2 ) && mDirectListX[ p ].isView ) {
						mspList[ p ].Visible = true;
					}
					
				}
				j = 0;
				// Award tiles 0 to 61 follow the same rows; each also has a partner at aw + 62, so
				// both lists must hold at least 124 entries.
				for( int aw = j; aw <= 61; aw ++ ) {
					j = aw;
					rowSpacing = 70;
					vx = 280 - offsetXAdd - mDirectAwardList[ aw ].posX;
					vy = 264 - ( j * ( rowSpacing ) ) + ( m_AwardSelect * ( rowSpacing ) ) - mDirectAwardList[ aw ].posY;
					mspTileAwardList[ aw ].Position = new Vector2( mDirectAwardList[ aw ].posX + vx * m_DirectAwardSelect / 2.0f, mDirectAwardList[ aw ].posY + vy * m_DirectAwardSelect / 2.0f );
					mspTileAwardList[ aw ].Scale = new Vector2( 0.5f, 0.5f );
					// The selected tile keeps the same X target but aims 5 units higher in Y (269
					// instead of 264).
					if( ( m_AwardSelect - aw ) == 0 ) {
						mDirectAwardList[ aw ].isSelect = true;
						vy = 269 - ( j * ( rowSpacing ) ) + ( m_AwardSelect * ( rowSpacing ) ) - mDirectAwardList[ aw ].posY;
						mspTileAwardList[ aw ].Position = new Vector2( mDirectAwardList[ aw ].posX + vx * m_DirectAwardSelect / 2.0f, mDirectAwardList[ aw ].posY + vy * m_DirectAwardSelect / 2.0f );
					} else {
						// Every tile that is not selected has its flag cleared once progress
						// reaches 2.
						if( m_DirectAwardSelect == 2 ) { mDirectAwardList[ aw ].isSelect = false; }
					}
					// This scale replaces the 0.5 set above, so the final scale comes only from
					// mScale and mScaleSub.
					mspTileAwardList[ aw ].Scale = new Vector2( mDirectAwardList[ aw ].mScale.X + mDirectAwardList[ aw ].mScaleSub.X * m_DirectAwardSelect / 2.0f, mDirectAwardList[ aw ].mScale.Y + mDirectAwardList[ aw ].mScaleSub.Y * m_DirectAwardSelect / 2.0f );
					if( mspTileAwardList[ aw ].Scale.Y <= 0.79f ) { mspTileAwardList[ aw ].Visible = false; }
					else if( mspTileAwardList[ aw ].Scale.Y >= 0.8f && ( -2 <= ( m_AwardSelect - aw ) ) && ( ( m_AwardSelect - aw ) <= 2 ) ) {
						mspTileAwardList[ aw ].Visible = true;
					}
					
					// The partner tile sits 16 units below the main tile's base Y and never gets
					// the selected Y offset.
					int addTile = aw + 62;
					vx = 280 - offsetXAdd - mDirectAwardList[addTile].posX;
					vy = 248 - ( j * ( rowSpacing ) ) + ( m_AwardSelect * ( rowSpacing ) ) - mDirectAwardList[addTile ].posY;
					mspTileAwardList[addTile].Scale		= new Vector2( 0.5f, 0.5f );
					mspTileAwardList[addTile].Position	= new Vector2( mDirectAwardList[addTile ].posX + vx * m_DirectAwardSelect / 2.0f, mDirectAwardList[addTile ].posY + vy * m_DirectAwardSelect / 2.0f );
					mspTileAwardList[addTile].Scale		= new Vector2( mDirectAwardList[addTile ].mScale.X + mDirectAwardList[addTile ].mScaleSub.X * m_DirectAwardSelect / 2.0f, mDirectAwardList[addTile ].mScale.Y + mDirectAwardList[addTile ].mScaleSub.Y * m_DirectAwardSelect / 2.0f );
					
					// Unlike the rows above, award tiles need no isView flag to be shown.
					if( mspTileAwardList[addTile].Scale.Y <= 0.79f ) { mspTileAwardList[addTile].Visible = false; }
					else if( mspTileAwardList[addTile].Scale.Y >= 0.8f && ( -2 <= ( m_AwardSelect - aw ) ) && ( ( m_AwardSelect - aw ) <= 2 ) ) {
						mspTileAwardList[addTile].Visible = true;
					}
				}
				break;
				
				
			case Mode.Credit_select:
				// The credit object may be absent, so it is advanced by 100 only when it exists.
				if (mChariCredit != null){
					mChariCredit.moveCreditPos(100);
				}
				break;
				
			}
		}
	}
}
