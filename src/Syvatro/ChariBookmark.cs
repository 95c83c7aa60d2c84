/*
 * Keeps a list of horizontal ranges, each packed into a Vector2 with its start in X and its end in
 * Y. The setters and addBookmark append ranges, and delBookmark removes every range that contains
 * a given X. Both the lower and text passes go through onDrawLowerAndText, which uses the camera
 * that onInitialize caches, so onInitialize must run before either pass. That method maps each
 * range to window space through the camera's debug matrix and skips ranges that lie outside 0..320
 * in X.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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
	public class ChariBookmark : ChariObject {
		public List<Vector2>	mPointList= new List<Vector2>();
		public ChariCamera			mpCamera;

		public ChariBookmark() {
			setType( (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BOOKMARK);
			setExecutionOrder( CHARI_COMPONENT_NONE_ORDER );
			setTriggerOrder( CHARI_COMPONENT_NONE_ORDER );
			setDrawOrder( CHARI_COMPONENT_NONE_ORDER );
			setDrawLowerOrder( 25 );
			setDrawTextOrder( 2 );
		}

		public List<Vector2>	getBookmark() {
			return( mPointList );
		}

		/// <summary>
		/// Appends num identical copies of the same range; num of zero or less adds nothing.
		/// </summary>
		public void	setBookmark( Vector2 points, int num ) {
			for( int i= 0 ; i < num ; i++ ) {
				mPointList.Add( new Vector2( points.X, points.Y ) );
			}
		}


		public void	setBookmark( List<float> points ) {
			// Reads the floats as start/end pairs, so the count must be even; an odd count makes
			// points[i+1] index past the end on the last pair.
			for( int i= 0, num= points.Count ; i < num ; i+= 2 ) {
				mPointList.Add( new Vector2( points[i], points[i+1] ) );
			}
		}

		public void	addBookmark( Vector2 pPoint ) {
			mPointList.Add( new Vector2( pPoint.X, pPoint.Y ) );
		}
		
		public void	delBookmark( float posx ) {
			// Removes every range whose start <= posx <= end. After a removal, later items shift
			// down, so both the count and the index step back to re-check the item that moved into
			// this slot. For example, with ranges (0,10), (5,20) and (30,40) and posx 7, the first
			// two are removed and (30,40) stays.
			for( int i= mPointList.Count, oneNo= 0 ; oneNo < i ; oneNo++ ) {
				Vector2	bookMark= mPointList[oneNo];

				if( bookMark.X <= posx && posx <= bookMark.Y ) {
					mPointList.Remove( bookMark );
					i--;
					oneNo--;
				}
			}
		}

		public override void onInitialize() {
			ChariComponent	root= getRoot();
			mpCamera= (ChariCamera)root.getTypedFirstObject( ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA );
		}

		public override void onDrawLower() {
			onDrawLowerAndText( false );
		}
		public override void onDrawText() {
			onDrawLowerAndText();
		}


		public void	onDrawLowerAndText( bool bDrawText= false ) {
			Matrix3		worldToDot= mpCamera.getWorldToWindowDebugMtx();

			int		bookmarkCnt= mPointList.Count;
			for( int bookmarkIndex= 0 ; bookmarkIndex < bookmarkCnt ; bookmarkIndex++ ) {
				Vector2		bookmark= mPointList[bookmarkIndex];

				float[]		bp= new float[2];
				bp[0]= bookmark.X;
				bp[1]= bookmark.Y;

				Vector2[]	uvbpnt= new Vector2[2];
				uvbpnt[0]= new Vector2( bp[0], ChariVehicle.s_bottomY );
				uvbpnt[1]= new Vector2( bp[1], ChariVehicle.s_bottomY );
				uvbpnt[0]= ChariMath.Vec2Transform( worldToDot, uvbpnt[0] );
				uvbpnt[1]= ChariMath.Vec2Transform( worldToDot, uvbpnt[1] );


				// Culls a range only when it lies entirely off one side: its start is right of 320
				// or its end is left of 0.
				if( ( uvbpnt[0].X > 320.0f ) || ( uvbpnt[1].X < 0.0f ) ) {
					continue;
				}


				uvbpnt[0].Y= 220.0f;
				uvbpnt[1].Y= 220.0f;
			}
		}
	}
}
