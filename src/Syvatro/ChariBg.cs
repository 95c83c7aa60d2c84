using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// One background layer (renderer ids 84..87) filling the window. Its texture moves with the
	/// camera by a parallax factor that grows from the far layer 0 to the near layer 3, and layer 0
	/// may also scroll on its own.
	/// </summary>
	public class ChariBg : ChariObject
	{
		static readonly float[] sParallax = { 0.05f, 0.15f, 0.3f, 0.5f };
		static readonly float[] sDepth = { sDrawDepthBackGround01, sDrawDepthBackGround02, sDrawDepthBackGround03, sDrawDepthBackGround03x };
		// World units covered by one repeat of a layer texture.
		const float sRepeatWidth = 176.47058f;

		int mBgIndex;
		bool mSpecial;
		Vector2 mVelocity;
		Vector2 mScroll;
		ChariCamera mpCamera;
		ChariDrawObject mDrawObject;

		public ChariBg()
		{
			setType(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BG);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_BG);
			setTriggerOrder(-1);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_BG);
			setDrawLowerOrder(-1);
			setDrawTextOrder(-1);
		}

		public void setBgIndex(int index) { mBgIndex = index; }

		/// <summary>
		/// Classic-neo layers have no parallax of their own: both move as the far layer does.
		/// </summary>
		public void setSpecial(bool isClassicNeo) { mSpecial = isClassicNeo; }

		public void setVelocity(float x, float y) { mVelocity = new Vector2(x, y); }

		public override void onInitialize()
		{
			mpCamera = (ChariCamera)getRoot().getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			mDrawObject = addToDrawList("bg");
		}

		public override void onFinalize()
		{
			removeFromDrawList(ref mDrawObject);
		}

		public override void onUpdateFrame()
		{
			mScroll += mVelocity;
		}

		public override void onDraw()
		{
			float parallax = mSpecial ? sParallax[0] : sParallax[mBgIndex];
			float u = (mpCamera.getCamPos().X * parallax + mScroll.X) / sRepeatWidth;
			u -= FMath.Floor(u);
			Vector2[] quad = { new Vector2(960, 544), new Vector2(0, 544), new Vector2(0, 0), new Vector2(960, 0) };
			Vector2[] uv = { new Vector2(u + 1, 0), new Vector2(u, 0), new Vector2(u, 1), new Vector2(u + 1, 1) };
			Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(84 + mBgIndex, quad, uv, sDepth[mBgIndex], 0.0f, false);
		}
	}
}
