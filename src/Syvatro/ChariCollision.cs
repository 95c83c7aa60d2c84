/*
 * Builds and draws groups of rotated, scaled rectangular blocks. Each OneBlock is laid out from a
 * unit square, transformed to world space, and given top-face UVs plus thin strip quads along its
 * left, right and bottom edges. A container is filled by a setBlockPoints overload; onInitialize
 * then finds the camera and course definition, reads the side texture size, computes the geometry
 * and registers a draw object in the scene's stage list. Each frame, onDraw culls blocks against
 * the camera window, requests their faces, and then requests edge shadows for the blocks it marked
 * visible.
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
using Math = System.Math;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sample;

namespace Syvatro {
	/// <summary>
	/// One block's placement (position, XY scale, Z rotation in degrees, depth and depth size)
	/// together with the geometry that ChariBlockContainer.calcPointsAndTexcoords derives from it.
	/// </summary>
	public class OneBlock {
		/// <summary>
		/// Row indices into mEdgePoints and mEdgeUv; onDraw's shadow loop runs from MIN up to but
		/// not including MAX, which visits rows 0 to 3.
		/// </summary>
		public enum EDGE_TYPE_ENUM {
			EDGE_TYPE_MIN	= 0,
			EDGE_TYPE_BOTTOM= EDGE_TYPE_MIN,
			EDGE_TYPE_LEFT,
			EDGE_TYPE_RIGHT,
			EDGE_TYPE_MAX= 4,
		};

		public Vector2 mPos;
		public Vector2 mScale;
		public float mRotateZ;
		public float mPosZ;
		public float mScaleZ;
		public float mDrawPosZ;
		/// <summary>
		/// Corners are stored right-top, left-top, left-bottom, right-bottom, the same order as the
		/// renderer's RT_LT_LB_RB call.
		/// </summary>
		public Vector2[] mPoints= new Vector2[4];	// : float[4][2]; WSのブロック頂点
		public Vector2[] mUv= new Vector2[4];	// : float[4][2]; 上面ブロックのUV
		public Vector2[ , ] mEdgePoints= new Vector2[4,4];	// : float[4][4][2]; WSのブロック辺頂点
		public Vector2[ , ] mEdgeUv= new Vector2[4,4];	// : float[4][4][2]; 上面ブロック側面のUV
		/// <summary>
		/// mMinX, mMaxX and mMaxY are taken from the transformed corners and drive culling in
		/// onDraw and onDrawLower.
		/// </summary>
		public float mMinX;
		public float mMaxX;
		public float mMinY;
		public float mMaxY;
		public bool mSelected;
		public bool[] mPadding= new bool[3];
		/// <summary>
		/// Written by onDraw's face pass and read by its shadow pass later in the same call.
		/// </summary>
		public bool mDraw;

		/// <summary>
		/// scaleZ defaults to 4, and setBlockPoints6 relies on this because its records carry no
		/// depth size.
		/// </summary>
		public OneBlock( Vector2 vec, Vector2 scale, float rotateZ, float posZ, float scaleZ= 4.0f ) {
			mPos= vec;
			mScale= scale;
			mRotateZ= rotateZ;
			mPosZ= posZ;
			mScaleZ= scaleZ;
		}
	};

	public class ChariBlockContainer : ChariObject {
		private int			mTopTexIndex;		// 上面テクスチャインデックス
		private int			mSideTexIndex;		// 横面テクスチャインデックス
		private float		mPosZ;
		/// <summary>
		/// Each setBlockPoints overload only appends blocks, but it replaces the texture indices
		/// and flags, so the last call decides them for the whole list.
		/// </summary>
		private List<OneBlock>	mBlockList= new List<OneBlock>();
		private int			mStratum;			// 地層フラグ
		private int			mGroundfront;		// 地面手前フラグ
		private int			mDisableshadow;		// 影無しフラグ
		private int			mFloatcontainer;	// 浮いた板フラグ
		private float		mSideTexWidth;		// 横面テクスチャ幅
		private float		mSideTexHeight;		// 横面テクスチャ高さ
		private ChariCamera	mpCamera;
		private ChariCourseDefinition	mpChariCourseDefinition;
		/// <summary>
		/// The leftmost left-bottom X and rightmost right-bottom X across all blocks, filled by
		/// calcCeilPoints; both stay 0 when the list is empty.
		/// </summary>
		private float		mBottomMinX;
		private float		mBottomMaxX;

		public	SpriteUV		mSprite= null;		//!< スプライト
		public	ChariDrawObject	mNewDrawObject= null;


		public ChariBlockContainer() {
			setType( (int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BLOCK_CONTAINER );
			setExecutionOrder( CHARI_COMPONENT_NONE_ORDER );
			setTriggerOrder( CHARI_COMPONENT_NONE_ORDER );;
			setDrawOrder( (int)_COD_.CHARI_OBJECT_DRAW_BLOCK_CONTAINER );
			setDrawLowerOrder( (int)_CODD_.CHARI_OBJECT_DLOW_BLOCK_CONTAINER );
			setDrawTextOrder( CHARI_COMPONENT_NONE_ORDER );
		}

		public bool	isFloatContainer() {
			return( 0!=mFloatcontainer );
		}

		public void	getBottomRange( ref float min, ref float max ) {
			min= mBottomMinX;
			max= mBottomMaxX;
		}


		public void	setBlockPoints6( List<float> points,
									 int sideTexIndex, int topTexIndex,
									 int stratum, int groundfront,
									 int disableshadow, int floatcontainer  ) {
			// Records are six floats: x, y, scale x, scale y, rotation and depth. The count must
			// be a multiple of six, or the last record indexes past the end.
			for( int i= 0, num= points.Count ; i < num ; i+= 6 ) {
				Vector2	pos= new Vector2( points[i+0], points[i+1] );
				Vector2	scale= new Vector2( points[i+2], points[i+3] );
				float	rotateZ= points[i+4];
				float	posZ= points[i+5];

				OneBlock	oneBlock= new OneBlock( pos, scale, rotateZ, posZ );
				mBlockList.Add( oneBlock );
			}

			mSideTexIndex= sideTexIndex;
			mTopTexIndex= topTexIndex;
			mStratum= stratum;
			mGroundfront= groundfront;
			mDisableshadow= disableshadow;
			mFloatcontainer= floatcontainer;
		}


		public void	setBlockPoints( List<float> points,
									int sideTexIndex, int topTexIndex,
									int stratum, int groundfront,
									int disableshadow, int floatcontainer  ) {
			// Same as setBlockPoints6, but each record has a seventh float that gives the depth
			// size.
			for( int i= 0, num= points.Count ; i < num ; i+= 7 ) {
				Vector2	pos= new Vector2( points[i+0], points[i+1] );
				Vector2	scale= new Vector2( points[i+2], points[i+3] );
				float	rotateZ= points[i+4];
				float	posZ= points[i+5];
				float	scaleZ= points[i+6];

				OneBlock	oneBlock= new OneBlock( pos, scale, rotateZ, posZ, scaleZ );
				mBlockList.Add( oneBlock );
			}

			mSideTexIndex= sideTexIndex;
			mTopTexIndex= topTexIndex;
			mStratum= stratum;
			mGroundfront= groundfront;
			mDisableshadow= disableshadow;
			mFloatcontainer= floatcontainer;
		}


		public void	setBlockPoints( List<OneBlock> points, Vector2 offset,
									int sideTexIndex, int topTexIndex,
									int stratum, int groundfront,
									int disableshadow, int floatcontainer  ) {
			// Copies each source block's placement into a new OneBlock shifted by offset, so no
			// OneBlock instance is shared with the source; derived geometry is not copied and must
			// be rebuilt by calcPointsAndTexcoords.
			for( int i= 0, num= points.Count ; i < num ; i++ ) {
				Vector2	pos= points[i].mPos;
				pos+= offset;
				Vector2	scale= points[i].mScale;
				float	rotateZ= points[i].mRotateZ;
				float	posZ= points[i].mPosZ;
				float	scaleZ= points[i].mScaleZ;

				OneBlock	oneBlock= new OneBlock( pos, scale, rotateZ, posZ, scaleZ );
				mBlockList.Add( oneBlock );
			}

			mSideTexIndex= sideTexIndex;
			mTopTexIndex= topTexIndex;
			mStratum= stratum;
			mGroundfront= groundfront;
			mDisableshadow= disableshadow;
			mFloatcontainer= floatcontainer;
		}


		public List<OneBlock>	getBlockList() {
			return( mBlockList );
		}


		public void	getTexIndex( ref int sideTexIndex, ref int topTexIndex ) {
			sideTexIndex= mSideTexIndex;
			topTexIndex= mTopTexIndex;
		}


		public void	getFlags( ref int stratum, ref int groundfront, ref int disableshadow, ref int floatcontainer ) {
			stratum= mStratum;
			groundfront= mGroundfront;
			disableshadow= mDisableshadow;
			floatcontainer= mFloatcontainer;
		}


		/// <summary>
		/// Rebuilds every block's derived geometry from the fixed unit-square corners, so a repeat
		/// call after positions change replaces earlier results instead of compounding them. It
		/// divides by the side texture size and reads the course definition, and onInitialize sets
		/// both before its first call.
		/// </summary>
		public void	calcPointsAndTexcoords() {
			float	gr= ChariCameraConst.s_camTexZoom;

			Vector2[]	tvpos= new Vector2[4];
			tvpos[0]= new Vector2(  0.50f,  0.50f );
			tvpos[1]= new Vector2( -0.50f,  0.50f );
			tvpos[2]= new Vector2( -0.50f, -0.50f );
			tvpos[3]= new Vector2(  0.50f, -0.50f );

			int	cnt= mBlockList.Count;
			for( int oneIndex= 0 ; oneIndex < cnt ; oneIndex++ ) {
				OneBlock	oneBlock= mBlockList[oneIndex];

				// Worked example: mPosZ 10 with mScaleZ 4 gives a draw depth of 8.
				oneBlock.mDrawPosZ= oneBlock.mPosZ - ( 0.5f * oneBlock.mScaleZ );	// 手前面を考慮


				int	leftSide= 0;
				int	rightSide= 0;
				int	bottomEdge= 0;
				for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
					Vector2		tvp= tvpos[ptsno];

					// 地層ブロックの下辺処理
					if( 0 != mStratum ) {	// 地層ブロックは下面をカメラ下端に合わせる
						// Example with zero rotation: pos.Y 50 and scale.Y 20 give y1 40; with
						// mBottom 100 the target is 10, so tvp.Y goes from -0.5 to -0.5 +
						// (10-40)/20 = -2.0, and the world Y becomes -2.0*20+50 = 10. Because the
						// shifted Y usually no longer equals -0.5, the bottom-edge branch below is
						// then skipped.
						if( -0.5f == tvp.Y ) {
							float	y1= oneBlock.mPos.Y - oneBlock.mScale.Y / 2;
							tvp.Y+= ( mpChariCourseDefinition.mBottom * 0.1f  - y1 ) / oneBlock.mScale.Y;
						}
					}


					// UV設定
					oneBlock.mUv[ptsno].X= ( tvp.X * oneBlock.mScale.X + oneBlock.mPos.X ) / ( mSideTexWidth * gr );
					// U is measured from world X and V from the height above the course bottom, so
					// the texture runs on continuously across neighbouring blocks. V is written to
					// the diagonally opposite corner, since ptsno ^ 2 swaps 0 with 2 and 1 with 3.
					oneBlock.mUv[ptsno ^ 2].Y= 1.0f - ( tvp.Y * oneBlock.mScale.Y + oneBlock.mPos.Y - mpChariCourseDefinition.mBottom ) / ( mSideTexHeight * gr );


					// ブロックの本体
					oneBlock.mPoints[ptsno]= tvp;


					// 横辺処理
					if( -0.5f == tvp.X ) {
						// The left corners arrive as 1 (top) and then 2 (bottom). The top corner
						// fills slots 0 (inset) and 1 (outer), and the bottom corner fills slots 3
						// (inset) and 2 (outer). This gives a strip 3 units wide in unscaled local
						// terms, in RT, LT, LB, RB order.
						int	left= 0;
						int	right= 1;
						if( 0!=leftSide ) {
							left= 1;
							right= 0;
						}
						oneBlock.mEdgePoints[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_LEFT,leftSide+left]
							= new Vector2( tvp.X+ ( 3.0f / oneBlock.mScale.X ), tvp.Y );
						oneBlock.mEdgePoints[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_LEFT,leftSide+right]
							= new Vector2( tvp.X, tvp.Y );
						oneBlock.mEdgeUv[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_LEFT,leftSide+left]
							= new Vector2(0.25f, ( tvp.Y + ( 0.5f ) ) * oneBlock.mScale.Y / ( mpChariCourseDefinition.mOver - mpChariCourseDefinition.mBottom ) );
						oneBlock.mEdgeUv[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_LEFT,leftSide+right]
							= new Vector2(0.0f, ( tvp.Y + ( 0.5f ) ) * oneBlock.mScale.Y / ( mpChariCourseDefinition.mOver - mpChariCourseDefinition.mBottom ) );

						leftSide+= 2;
					} else if( 0.5f == tvp.X ) {
						// The right corners arrive as 0 (top) and then 3 (bottom). The outer
						// corner goes to slots 0 and 3, and the point 3 units inward goes to slots
						// 1 and 2.
						int	left= 0;
						int	right= 1;
						if( 0!=rightSide ) {
							left= 1;
							right= 0;
						}
						oneBlock.mEdgePoints[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_RIGHT,rightSide+left]
							= new Vector2( tvp.X, tvp.Y );
						oneBlock.mEdgePoints[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_RIGHT,rightSide+right]
							= new Vector2( tvp.X- ( 3.0f / oneBlock.mScale.X ), tvp.Y );
						oneBlock.mEdgeUv[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_RIGHT,rightSide+left]
							= new Vector2(0.515625f, ( tvp.Y + ( 0.5f ) ) * oneBlock.mScale.Y / ( mpChariCourseDefinition.mOver - mpChariCourseDefinition.mBottom ) );
						oneBlock.mEdgeUv[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_RIGHT,rightSide+right]
							= new Vector2(0.265625f, ( tvp.Y + ( 0.5f ) ) * oneBlock.mScale.Y / ( mpChariCourseDefinition.mOver - mpChariCourseDefinition.mBottom ) );

						rightSide+= 2;
					}


					// 下辺処理
					if( -0.5f == tvp.Y ) {
						// The bottom corners arrive as 2 (left) and then 3 (right). Each one puts
						// its raised point in the left slot and its own corner in the right slot,
						// with the slots swapped for the second corner.
						int	left= 0;
						int	right= 1;
						if( 0!=bottomEdge ) {
							left= 1;
							right= 0;
						}
						float	h;
						// The strip rises 3.2 world units but never above the top edge. For
						// example, scale.Y 32 gives h = -0.4, while scale.Y 2 gives 1.1, which is
						// clamped to 0.5 so the strip covers the whole block.
						h= tvp.Y + ( 3.2f / oneBlock.mScale.Y );
						if( 0.5f < h ) h= 0.5f;
						oneBlock.mEdgePoints[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_BOTTOM,bottomEdge+left]= new Vector2( tvp.X, h );
						oneBlock.mEdgePoints[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_BOTTOM,bottomEdge+right]= new Vector2( tvp.X, tvp.Y );
						oneBlock.mEdgeUv[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_BOTTOM,bottomEdge+left]= new Vector2( 0.78125f, 1.0f );
						oneBlock.mEdgeUv[(int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_BOTTOM,bottomEdge+right]= new Vector2( 0.53125f, 0.0f );
						bottomEdge+= 2;
					}
				}


				// The local-to-world transform applies scale first, then rotation (degrees
				// converted to radians), then translation.
				Matrix3	scaleMat= Matrix3.Scale( new Vector2( oneBlock.mScale.X, oneBlock.mScale.Y ) );
				Matrix3	rotatzMat= Matrix3.Rotation( oneBlock.mRotateZ * ChariMath.DEGREE_RADIAN_RATE );
				Matrix3	comMat= rotatzMat * scaleMat;
				Matrix3	tranMat= Matrix3.Translation( new Vector2( oneBlock.mPos.X, oneBlock.mPos.Y ) );
				comMat= tranMat * comMat;
				for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
					oneBlock.mPoints[ptsno]= ChariMath.Vec2Transform( comMat, oneBlock.mPoints[ptsno] );
					for( int lineno= 0 ; lineno < 4 ; lineno++ ) {
						if( ( lineno == (int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_BOTTOM ) && ( 0 != mStratum ) ) // 地層ブロックは下辺を復活させない
						{
						} else {
							oneBlock.mEdgePoints[lineno,ptsno]= ChariMath.Vec2Transform( comMat, oneBlock.mEdgePoints[lineno,ptsno] );
						}
					}
				}
				oneBlock.mMinX= oneBlock.mMaxX= oneBlock.mPoints[0].X;
				oneBlock.mMaxY= oneBlock.mPoints[0].Y;
				float	uvminx= oneBlock.mUv[0].X;
				for( int ptsno= 1 ; ptsno < 4 ; ptsno++ ) {
					if( oneBlock.mMinX > oneBlock.mPoints[ptsno].X )	oneBlock.mMinX= oneBlock.mPoints[ptsno].X;
					if( oneBlock.mMaxX < oneBlock.mPoints[ptsno].X )	oneBlock.mMaxX= oneBlock.mPoints[ptsno].X;
					if( oneBlock.mMaxY < oneBlock.mPoints[ptsno].Y )	oneBlock.mMaxY= oneBlock.mPoints[ptsno].Y;
					if( uvminx > oneBlock.mUv[ptsno].X ) uvminx= oneBlock.mUv[ptsno].X;
				}
				// Shifts U by a whole number of texture widths so the smallest U falls in [0,1);
				// for example, U values 3.4..4.1 become 0.4..1.1.
				uvminx= (float)Math.Floor( uvminx );
				for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
					oneBlock.mUv[ptsno].X-= uvminx;
				}
			}
		}


		/// <summary>
		/// Scans only the bottom corners (2 for the minimum, 3 for the maximum) of every block; the
		/// started flag makes the first block seed both values.
		/// </summary>
		public void	calcCeilPoints() {
			bool started= false;
			mBottomMinX= 0.0f;
			mBottomMaxX= 0.0f;
			for( int oneIndex= 0, num= mBlockList.Count ; oneIndex < num ; oneIndex++ ) {
				OneBlock	oneBlock= mBlockList[oneIndex];
				if( !started ) {
					started= true;
					mBottomMinX= oneBlock.mPoints[2].X;
					mBottomMaxX= oneBlock.mPoints[3].X;
				} else {
					if( mBottomMinX > oneBlock.mPoints[2].X ) mBottomMinX= oneBlock.mPoints[2].X;
					if( mBottomMaxX < oneBlock.mPoints[3].X ) mBottomMaxX= oneBlock.mPoints[3].X;
				}
			}
		}


		public override void onInitialize() {
			ChariComponent	root= getRoot();
			mpCamera= (ChariCamera)root.getTypedFirstObject( ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA );
			mpChariCourseDefinition= (ChariCourseDefinition)root.getTypedFirstObject( ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_DEFINITION );
			// The order matters: the texture size and course definition must be in place before
			// calcPointsAndTexcoords, and calcCeilPoints reads the corners it produces.
			ChariSkinTexture.getSideSkinSizeStatic( mSideTexIndex, ref mSideTexWidth, ref mSideTexHeight );

			calcPointsAndTexcoords();
			calcCeilPoints();


			mSprite= new SpriteUV();
			mNewDrawObject= new ChariDrawObject( "block", mSprite, mSprite.Position, getDrawOrder() );
			MainScene.getRoot().m_stageList.Add( mNewDrawObject );

			// Keeps the shared stage list in ascending mOrder after each insertion; List.Sort is
			// not stable, so entries with equal mOrder may change their relative order.
			MainScene.getRoot().m_stageList.Sort(
				delegate( ChariDrawObject x, ChariDrawObject y ) {
					return x.mOrder - y.mOrder;
				} );

			// From here, the draw object's mDrawUpdate calls this container's draw.
			mNewDrawObject.mDrawUpdate+= this.draw;
		}


		/// <summary>
		/// A restart only tears down the draw registration; the blocks and their computed geometry
		/// are kept.
		/// </summary>
		public override void onRestart() {
			onFinalize();
		}


		public override void onFinalize() {
			// The null check turns a second call, for example a restart followed by finalize, into
			// a no-op.
			if( null != mNewDrawObject ) {
				MainScene.getRoot().m_stageList.Remove( mNewDrawObject );

				// Unsubscribes before Dispose so a disposed object is never left holding a
				// callback to this container.
				mNewDrawObject.mDrawUpdate-= this.draw;

				mNewDrawObject.Dispose();
				mNewDrawObject= null;

				MainScene.getRoot().RemoveChild( mSprite, true );
				mSprite= null;
			}
		}


		public override void onDraw() {
			Matrix3		worldToDot= mpCamera.getWorldToWindowMtx();
			Vector2[]	windowDotPoints= new Vector2[4];
			Vector2[]	windowDotUvs= new Vector2[4];
			float		camMinX= mpCamera.getWindowMinX();
			float		camMaxX= mpCamera.getWindowMaxX();
			float		camMinY= mpCamera.getWindowMinY();


			// Top faces are skipped while either side texture dimension is 0. In that case mDraw
			// keeps its earlier value, which starts as false, for the shadow pass.
			if( ( 0.0f != mSideTexWidth ) && ( 0.0f != mSideTexHeight ) ) {
				// 上下面部分
				int		blockListCnt= mBlockList.Count;
				for( int oneBlockIndex= 0 ; oneBlockIndex < blockListCnt ; oneBlockIndex++ ) {
					OneBlock	oneBlock= mBlockList[oneBlockIndex];

					// Culls blocks off to either side or whose top lies below the window's lower edge.
					if( ( oneBlock.mMinX > camMaxX ) || ( oneBlock.mMaxX < camMinX ) || ( oneBlock.mMaxY < camMinY ) ) {
						oneBlock.mDraw= false;
						continue;
					}
					oneBlock.mDraw= true;


					for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
						windowDotPoints[ptsno]= ChariMath.Vec2Transform( worldToDot, oneBlock.mPoints[ptsno] );
					}


					Sample.Game.Renderer.DrawRequestRT_LT_LB_RB( ( 7 + mSideTexIndex ), windowDotPoints, oneBlock.mUv, -1.0f, ( oneBlock.mDrawPosZ + 0.0f ) * sDrawOffsetScale, false );
				}
			}


			if( 0 == mDisableshadow ) {
				// 影部分
				for( int edgeType= (int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_MIN ;
					 edgeType < (int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_MAX ;
					 edgeType++ ) {
					if( ( (int)OneBlock.EDGE_TYPE_ENUM.EDGE_TYPE_BOTTOM == edgeType ) && ( 0 != mStratum ) ) continue;	// 地層ブロックは下辺を復活させない

					int		blockListCnt= mBlockList.Count;
					for( int oneBlockIndex= 0 ; oneBlockIndex < blockListCnt ; oneBlockIndex++ ) {
						OneBlock	oneBlock= mBlockList[oneBlockIndex];

						if( !oneBlock.mDraw ) continue;

						for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
							windowDotPoints[ptsno]= ChariMath.Vec2Transform( worldToDot, oneBlock.mEdgePoints[edgeType,ptsno] );
							windowDotUvs[ptsno]= oneBlock.mEdgeUv[edgeType,ptsno];
						}


						int		shadowProgram= 130;
						// Shadows use the block's draw depth plus sBlockShadowZ, both scaled by
						// sDrawOffsetScale.
						Sample.Game.Renderer.DrawRequestRT_LT_LB_RB( shadowProgram, windowDotPoints, windowDotUvs, -1.0f, ( oneBlock.mDrawPosZ + sBlockShadowZ ) * sDrawOffsetScale, true );
					}
				}
			}
		}


		public override void onDrawLower() {
			Matrix3		worldToDot= mpCamera.getWorldToWindowDebugMtx();
			float	windowDotMaxX= 320.0f;
			float	windowDotMinX= 0.0f;

			Vector2[]	windowDotPoints= new Vector2[4];
			int		blockListCnt= mBlockList.Count;
			for( int oneBlockIndex= 0 ; oneBlockIndex < blockListCnt ; oneBlockIndex++ ) {
				OneBlock	oneBlock= mBlockList[oneBlockIndex];

				// Culls on the block's X extent alone, mapped at Y 0 through the debug matrix,
				// against the window range 0..320.
				Vector2	leftPoint= new Vector2( oneBlock.mMinX, 0.0f );
				Vector2	rightPoint= new Vector2( oneBlock.mMaxX, 0.0f );
				leftPoint= ChariMath.Vec2Transform( worldToDot, leftPoint );
				rightPoint= ChariMath.Vec2Transform( worldToDot, rightPoint );
				if( ( leftPoint.X > windowDotMaxX ) || ( rightPoint.X < windowDotMinX ) ) {
					continue;
				}

				for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
					windowDotPoints[ptsno]= ChariMath.Vec2Transform( worldToDot, oneBlock.mPoints[ptsno] );
				}


				for( int ptsno= 0 ; ptsno < 4 ; ptsno++ ) {
					int		current_pos= ptsno;
					// Masking with 3 wraps corner 3 back to corner 0, so the four sides form a
					// closed loop.
					int		next_pos= ( ptsno + 1 ) & ( 4 - 1 );

					float	left_pos= Math.Min( windowDotPoints[current_pos].X, windowDotPoints[next_pos].X );
					float	right_pos= Math.Max( windowDotPoints[current_pos].X, windowDotPoints[next_pos].X );
					if( ( left_pos > windowDotMaxX ) || ( right_pos < 0.0f ) ) {
						continue;
					}
				}

			}
		}


		/// <summary>
		/// Moves every block at or to the right of pos.X. For example, with pos.X 100, an offset of
		/// (16,0) and blocks at X 90 and 120, only the second block moves, to 136. Geometry is
		/// rebuilt only when at least one block moved.
		/// </summary>
		public override void editAddOffset( Vector2 pos, Vector2 offset ) {
			bool		recalced= false;
			int			blockCnt= mBlockList.Count;
			for( int oneBlockIndex= 0 ; oneBlockIndex < blockCnt ; oneBlockIndex++ ) {
				OneBlock	oneBlock= mBlockList[oneBlockIndex];

				if( oneBlock.mPos.X >= pos.X ) {
					oneBlock.mPos+= offset;
					recalced= true;
				}
			}

			if( recalced ) {
				calcPointsAndTexcoords();
			}
		}


		/// <summary>
		/// The copy's blocks are shifted by offset, but their geometry stays uncomputed until the
		/// copy's own onInitialize runs.
		/// </summary>
		public override ChariObject	onDupeWithOffset( ref Vector2 offset ) {
			ChariBlockContainer	newBlockContainer= new ChariBlockContainer();
			newBlockContainer.setBlockPoints( this.getBlockList(), offset, mSideTexIndex, mTopTexIndex, mStratum, mGroundfront, mDisableshadow, mFloatcontainer );
			return( newBlockContainer );
		}
	}
}
