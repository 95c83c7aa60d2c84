/*
 * A course floor is a polyline of world points, drawn through its camera. onInitialize finds the
 * camera and game manager in the root component, creates a draw object sorted into MainScene's
 * stage list, and hooks this floor's draw method onto it. onDraw culls against the camera window
 * and issues three kinds of draw requests. Side quads run from each segment down to the course
 * bottom, grass strips run along each segment, and shadow strips sit beside vertical steps.
 * onFinalize and onRestart unhook and release the draw object and sprite.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariFloor : ChariObject
	{
		
		/// <summary>
		/// Height of the grass strip drawn along each segment, in world units: 1.6 × 2 = 3.2.
		/// </summary>
		public static float grassSize = 1.6f*2f;
		/// <summary>
		/// Width of the shadow strip drawn beside each vertical step.
		/// </summary>
		public static float shadowSize = 3f;
		
		public int mSideTexIndex;
		public int mTopTexIndex;
		public float mPosZ;
		/// <summary>
		/// getRange takes the first and last entries as the X extent, so points are expected in
		/// ascending X order.
		/// </summary>
		public List<Vector2> mPointList = new List<Vector2>();
		public ChariCamera mpCamera;
		public float mCourseBottom;
		public float mSideTexWidth;
		public float mSideTexHeight;
		public SpriteUV mSprite;
		private ChariDrawObject mDrawObject;
		public ChariFloor()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_FLOOR);
			setExecutionOrder(-1);
			setTriggerOrder(-1);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_FLOOR);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_FLOOR);
			setDrawTextOrder(-1);
		}
		
		/// <summary>
		/// Copies this floor's points shifted by offset into a new floor, keeping the texture
		/// indices and depth.
		/// </summary>
		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariFloor rData = new ChariFloor();
			rData.setFloorPoints(getPointList(), offset, mSideTexIndex, mTopTexIndex, mPosZ);
			return rData;
		}
		
		public void getTexIndex(ref int sideTexIndex, ref int topTexIndex, ref float posZ)
		{
			sideTexIndex = mSideTexIndex;
			topTexIndex = mTopTexIndex;
			posZ = mPosZ;
		}
		
		/// <summary>
		/// Reads the list as flat x, y pairs, so it must hold an even number of values.
		/// </summary>
		public void setFloorPoints(List<float> points, int sideTexIndex, int topTexIndex, float posZ)
		{
			mSprite = new SpriteUV();
			int size = points.Count;
			for (int i = 0;i < size;i += 2) {
				Vector2 pos = new Vector2(points[i], points[i+1]);
				mSprite.Position = pos;
				mPointList.Add(pos);
			}
			mSideTexIndex = sideTexIndex;
			mTopTexIndex = topTexIndex;
			mPosZ = posZ;
		}
		
		/// <summary>
		/// Returns the live list rather than a copy, so callers that change it change this floor.
		/// </summary>
		public List<Vector2> getPointList()
		{
			return mPointList;
		}
		
		public List<Vector2> getPointListForEdit()
		{
			return mPointList;
		}
		
		/// <summary>
		/// Expects a camera and a game manager to exist in the root component already. The stage
		/// list is re-sorted ascending by mOrder after every insertion, so a lower draw order comes
		/// earlier.
		/// </summary>
		public override void onInitialize()
		{
			ChariComponent rRoot = ChariComponent.getRoot();
			mpCamera = (ChariCamera) rRoot.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			ChariGameManager pGameManager = (ChariGameManager) rRoot.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			mCourseBottom = pGameManager.getCourseBottom();
			ChariSkinTexture.getSideSkinSizeStatic(mSideTexIndex, ref mSideTexWidth, ref mSideTexHeight);
			mSprite = new SpriteUV();
			mDrawObject = new ChariDrawObject("floor", mSprite, mSprite.Position, getDrawOrder());
			MainScene.getRoot().m_stageList.Add(mDrawObject);
			MainScene.getRoot().m_stageList.Sort(delegate(ChariDrawObject x, ChariDrawObject y)
			{
				return x.mOrder - y.mOrder;
	 		});
			mDrawObject.mDrawUpdate += new ShowUpdate_delegate(draw);
		}
		
		public override void onRestart()
		{
			onFinalize();
		}
		
		/// <summary>
		/// Guarded by mDrawObject, so a second call, or a call after onRestart, does nothing.
		/// </summary>
		public override void onFinalize()
		{
			if (mDrawObject != null) {
				MainScene.getRoot().m_stageList.Remove(mDrawObject);
				mDrawObject.mDrawUpdate -= new ShowUpdate_delegate(draw);
				mDrawObject.Dispose();
				mDrawObject = null;
				MainScene.getRoot().RemoveChild(mSprite, true);
				mSprite = null;
			}
		}
		
		/// <summary>
		/// Elapsed minutes times beats per minute gives beats elapsed, e.g. 1.5 minutes at 120 bpm
		/// returns 180.
		/// </summary>
		public float getBeatRest(float bpm)
		{
			TimeSpan ts = getTimeSpan();
			// TotalMinutes already holds the seconds and milliseconds as its fraction.
			double now_min = ts.TotalMinutes;
			float now_bpm = (float) (now_min * bpm);
			return now_bpm;
		}
		
		/// <summary>
		/// Returns false on an empty list and leaves min and max as the caller set them.
		/// </summary>
		public bool getRange(ref float min, ref float max)
		{
			if (mPointList.Count == 0) return false;
			min = mPointList[0].X;
			max = mPointList[mPointList.Count-1].X;
			return true;
		}
		
		/// <summary>
		/// Points whose Y equals sPartsDeadLine keep their Y, so only X moves for them.
		/// </summary>
		public void setFloorPoints(List<Vector2> pointList, Vector2 offset, int sideTexIndex, int topTexIndex, float posZ)
		{
			int size = pointList.Count;
			for (int i = 0;i < size;i++) {
				Vector2 pos = new Vector2(0, 0);
				pos = pointList[i];
				pos.X += offset.X;
				if (pos.Y != sPartsDeadLine)
					pos.Y += offset.Y;
				mPointList.Add(pos);
			}
			mSideTexIndex = sideTexIndex;
			mTopTexIndex = topTexIndex;
			mPosZ = posZ;
		}
		
		/// <summary>
		/// Shifts only points at or to the right of pos.X, and points to the left stay put.
		/// </summary>
		public override void editAddOffset(Vector2 pos, Vector2 offset)
		{
			int size = mPointList.Count;
			for (int i = 0;i < size;i++) {
				if (mPointList[i].X < pos.X) continue;
				mPointList[i] += offset;
			}	
		}
		
		/// <summary>
		/// When the whole floor lies left of the window, the draw callback is unhooked. Within this
		/// class only onInitialize hooks it again.
		/// </summary>
		public override void onDraw()
		{
			Matrix3 mat = mpCamera.getWorldToWindowMtx();
			float range_min = 0f;
			float range_max = 0f;
			// The result is ignored, so an empty list leaves both ends at 0.
			getRange(ref range_min, ref range_max);
			float wmin = mpCamera.getWindowMinX();
			float wmax = mpCamera.getWindowMaxX();
			if (range_min > wmax) return;
			if (range_max < wmin) {
				if (mDrawObject != null) {
					mDrawObject.mDrawUpdate -= new ShowUpdate_delegate(draw);
				}
				return;
			}
			float window_y_min = mpCamera.getWindowMinY();
			Vector2[] pos = new Vector2[2];
			pos[0].X = range_min;
			pos[0].Y = mCourseBottom;
			pos[1].X = range_max;
			pos[1].Y = mCourseBottom;
			Vector2[] pp = new Vector2[4];
			// The side pass is skipped when the side texture reported a zero size.
			if (mSideTexWidth != 0f && mSideTexHeight != 0f) {
				Vector2[] tex_t = new Vector2[4];
				// Converts world units to texture repeats, so one repeat spans width × zoom world
				// units.
				float xx = 1.0f / (mSideTexWidth * ChariCameraConst.s_camTexZoom);
				float yy = 1.0f / (mSideTexHeight * ChariCameraConst.s_camTexZoom);
				Vector2 uvScale = new Vector2(xx, yy);
				float addx = 0.0f;
				bool first = false;
				int listmax=mPointList.Count;
				for(int l=0;l<listmax-1;l++)
				{		
				    Vector2 vs1=mPointList[l];
					Vector2 vs2=mPointList[l+1];
					
					// Vertical segments (equal X) get no side quad; the shadow passes below handle
					// them.
					if(vs1.X==vs2.X){
					}else{
						if (vs1.X > wmax || vs2.X < wmin) continue;
						// A segment is skipped only when both ends are below window_y_min.
						if (vs1.Y < window_y_min && vs2.Y < window_y_min) continue;
						
						//右端と左端が存在する時のみのせる。
						pos[0].X = vs1.X;
						// The quad is segment top-left, top-right, then straight down to
						// mCourseBottom at each end, forming a trapezoid.
						pos[1].X = vs2.X;
										
						pp[0] = ChariMath.Vec2Transform(mat, vs1);
						pp[1] = ChariMath.Vec2Transform(mat, vs2);
						pp[2] = ChariMath.Vec2Transform(mat, pos[1]);
						pp[3] = ChariMath.Vec2Transform(mat, pos[0]);
						Vector2.Multiply(ref vs1, ref uvScale, out tex_t[0]);
						Vector2.Multiply(ref vs2, ref uvScale, out tex_t[1]);
						Vector2.Multiply(ref pos[1], ref uvScale, out tex_t[2]);
						Vector2.Multiply(ref pos[0], ref uvScale, out tex_t[3]);
						// Takes the integer part of the first drawn segment's U and subtracts it
						// from every U, keeping the values small while preserving their fraction,
						// e.g. 37.4 becomes 0.4.
						if (first == false) {
							addx = FMath.Floor(tex_t[0].X);
							first = true;
						}
						for (int i = 0; i < 4; i++)
							tex_t[i].X -= addx;
						
                        if (mSideTexIndex < 0) continue;                        
						// The texture id is 7 plus the side index. Depth is (mPosZ + sFloorSideZ)
						// scaled by sDrawOffsetScale.
						Sample.Game.Renderer.DrawRequest(7+mSideTexIndex,pp,tex_t,(mPosZ + sFloorSideZ)*sDrawOffsetScale, false);
					}
				}
			}
			// ---- 表面上
			Vector2[] l_tex = new Vector2[2];
			Vector2[] l_pp = new Vector2[4];
			Vector2[] uv = new Vector2[4];
			uv[0] = new Vector2(   0.0f,  1.0f );
			uv[1] = new Vector2(   1.0f,  1.0f );
			uv[2] = new Vector2(   1.0f,  0.0f );
			uv[3] = new Vector2(   0.0f,  0.0f );
			float addx2 = 0.0f;
			bool first2 = false;
			int listmax2=mPointList.Count;
			for(int l=0;l<listmax2-1;l++)
			{	
			    Vector2 vs1=mPointList[l];
				Vector2 vs2=mPointList[l+1];
				if(vs1.X==vs2.X){
				}else{
					if (vs1.X > wmax || vs2.X < wmin) continue;
					if (vs1.Y < window_y_min && vs2.Y < window_y_min) continue;
					// 草部分、
					l_tex[0] = new Vector2(vs1.X, vs1.Y-grassSize);
					l_tex[1] = new Vector2(vs2.X, vs2.Y-grassSize);
					l_pp[0] = ChariMath.Vec2Transform(mat, vs1);
					l_pp[1] = ChariMath.Vec2Transform(mat, vs2);
					l_pp[2] = ChariMath.Vec2Transform(mat, l_tex[1]);
					l_pp[3] = ChariMath.Vec2Transform(mat, l_tex[0]);
					
					uv[0].X = vs1.X*0.17f; // 幅213pix、1280÷213=6.01
					uv[1].X = vs2.X*0.17f;
					uv[2].X = uv[1].X;
					uv[3].X = uv[0].X;
					if (first2 == false) {
						// Same U rebasing as the side pass, computed separately for the grass.
						addx2 = FMath.Floor(uv[0].X);
						first2 = true;
					}
					for (int i = 0; i < 4; i++)
						uv[i].X -= addx2;

					// The top texture id is 22 plus mTopTexIndex.
					Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(22+mTopTexIndex,l_pp,uv,-1.0f,(mPosZ+sFloorTopZ)*sDrawOffsetScale, true);
				}
			}

			// *** 表面下
			if (mSideTexIndex < 0) return;
			Vector2[] l_tex2 = new Vector2[2];
			Vector2[] l_uv2 = new Vector2[4];
			// Selects the leftmost quarter of the shadow texture (U 0 to 0.25).
			l_uv2[0] = new Vector2(0.0f * 0.25f, 1.0f);
			l_uv2[1] = new Vector2(1.0f * 0.25f, 1.0f);
			l_uv2[2] = new Vector2(1.0f * 0.25f, 0.0f);
			l_uv2[3] = new Vector2(0.0f * 0.25f, 0.0f);
			// 影
			int listmax3=mPointList.Count;
			for(int l=0;l<listmax3-1;l++)
			{	
				Vector2 vs1=mPointList[l];
				Vector2 vs2=mPointList[l+1];
				if(vs1.X==vs2.X){
					if (vs1.X > wmax || vs1.X < wmin) continue;
					if (vs1.Y < window_y_min && vs2.Y < window_y_min) continue;
					// A rising step (vs1.Y < vs2.Y) gets a shadow of width shadowSize to the right
					// of vs2, reaching down to grassSize below vs1. The last segment is skipped.
					if (vs1.Y < vs2.Y) {
						if (l == listmax3-2) continue;
						l_uv2[0].X = 0.0f;
						l_uv2[1].X = 1.0f * 0.25f;
						l_uv2[2].X = 1.0f * 0.25f;
						l_uv2[3].X = 0.0f * 0.25f;
						l_tex[0] = vs2;
						l_tex[1] = new Vector2(vs2.X+shadowSize, vs2.Y);
						l_tex2[0] = new Vector2(l_tex[0].X, vs1.Y-grassSize);	
						l_tex2[1] = new Vector2(l_tex[1].X, vs1.Y-grassSize);
					} else {
						continue;
					}
					
					// l_pp[0] and l_pp[2] are the top edge, and l_pp[1] and l_pp[3] the lower
					// edge.
					l_pp[0] = ChariMath.Vec2Transform(mat, l_tex[0]);
					l_pp[2] = ChariMath.Vec2Transform(mat, l_tex[1]);
					l_pp[1] = ChariMath.Vec2Transform(mat, l_tex2[1]);
					l_pp[3] = ChariMath.Vec2Transform(mat, l_tex2[0]);
					int shadow_dtex = 130;// 影
					
					Sample.Game.Renderer.DrawRequest(shadow_dtex, l_pp, l_uv2, (mPosZ + sFloorShadowZ)*sDrawOffsetScale ,true);
				}
			}
			// *** 右向き
			for(int l=0;l<listmax3-1;l++)
			{	
				Vector2 vs1=mPointList[l];
				Vector2 vs2=mPointList[l+1];
				if(vs1.X==vs2.X){
					if (vs1.X > wmax || vs1.X < wmin) continue;
					if (vs1.Y < window_y_min && vs2.Y < window_y_min) continue;
					if (vs1.Y < vs2.Y) {
						continue;
					} else {
						if (l == 0) continue;
						l_uv2[0].X = 0.265625f;
						l_uv2[1].X = 0.515625f;
						l_uv2[2].X = 0.515625f;
						l_uv2[3].X = 0.265625f;
						l_tex[0] = new Vector2(vs1.X-shadowSize, vs1.Y);
						l_tex[1] = vs1;
						l_tex2[0] = new Vector2(l_tex[0].X, vs2.Y-grassSize);	
						l_tex2[1] = new Vector2(l_tex[1].X, vs2.Y-grassSize);
					}
					
					l_pp[0] = ChariMath.Vec2Transform(mat, l_tex[0]);
					l_pp[2] = ChariMath.Vec2Transform(mat, l_tex[1]);
					l_pp[1] = ChariMath.Vec2Transform(mat, l_tex2[1]);
					l_pp[3] = ChariMath.Vec2Transform(mat, l_tex2[0]);
					int shadow_dtex = 130;// 影
					
					Sample.Game.Renderer.DrawRequest(shadow_dtex, l_pp, l_uv2, (mPosZ + sFloorShadowZ)*sDrawOffsetScale ,true);
				}
			}
		}
	}
}
