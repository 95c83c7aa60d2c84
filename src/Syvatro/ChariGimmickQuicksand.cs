/*
 * Manages a set of quicksand rectangles that slow, stop or crash the vehicles touching them.
 * Blocks come from a flat float list or are copied from another instance with an offset, and are
 * only ever appended. Each frame, blocks that have scrolled far enough behind the camera are
 * switched off for good, and the rest advance a texture scroll offset. Collision tests the player
 * and every rival against each active block. Drawing maps each visible block's corners through the
 * camera into a textured quad. onInitialize must run first, because the other passes use the
 * player and camera it caches.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sample;

namespace Syvatro
{    
    //========================================
    //!     砂
    //========================================
    public class ChariGimmickQuicksand : ChariObject
    {
        /// <summary>
        /// How far below a block's top edge a vehicle's bottom may reach before it crashes: a block
        /// at Y 100 with half height 20 has its top at 120 and its crash line at 115.
        /// </summary>
        private const float sDeep = 5.0f;
        /// <summary>
        /// Downward speed that a falling vehicle is clamped to while it touches the sand.
        /// </summary>
        private const float sPower = 2.0f;

        private ChariVehicle mpPlayer;
        private ChariCamera mpCamera;
		/// <summary>
		/// Blocks are never removed; clearing the active flag stands in for removal, so indices
		/// stay stable while the loops run.
		/// </summary>
		private List<OneBlock> mBlockList = new List<OneBlock>();
		public SpriteUV mSprite;
		public ChariDrawObject mNewDrawObject;
        
		//========================================
		//!     コンストラクタ
		//========================================
		public ChariGimmickQuicksand()
		{
			setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_QUICKSAND);
			setExecutionOrder((int)CHARI_TASK_ORDER_ENUM.CHARI_TASK_ORDER_QUICKSAND);
			setTriggerOrder((int)CHARI_TRIGGER_ORDER_ENUM.CHARI_TRIGGER_ORDER_QUICKSAND);
			setDrawOrder((int)DrawOrder.SAND);
			setDrawLowerOrder((int)DrawOrder.SAND_LOWER);
			setDrawTextOrder((int)DrawTextOrder.NONE);
		}		
		
		//========================================
		//!		砂入れる
		//========================================
		public void setGimmickQuicksandPoints(List<float> points)
		{
			// Each block takes six consecutive floats (X, Y, Z, width, height, depth), hence the
			// stride 1+2+1+2. For example, 12 floats give two blocks. The count must be a multiple
			// of six, or indexing past the end throws.
			for(int i=0, count=points.Count; i < count; i+=(1+2+1+2))
			{
				Vector2 pos = new Vector2(points[i+0], points[i+1]);
				float posZ  = points[i+2];
				Vector2 scale = new Vector2(points[i+3], points[i+4]);
				float scaleZ  = points[i+5];
				uint flag = GimmickFlagsActive;
				OneBlock newBlock = new OneBlock(pos, posZ, scale, scaleZ, flag);
				mBlockList.Add(newBlock);
			}
		}
		
		/// <summary>
		/// Builds a fresh OneBlock per source block, shifted by offset, so the two lists share no
		/// block objects; flags reset to active and the texture scroll restarts at zero.
		/// </summary>
		public void setGimmickQuicksandPoints(List<OneBlock> points, Vector2 offset)
		{
			for(int i=0, count=points.Count; i < count; ++i)
			{
				Vector2 pos = points[i].mPos; pos += offset;
				float posZ  = points[i].mPosZ;
				Vector2 scale = points[i].mScale;
				float scaleZ  = points[i].mScaleZ;
				uint flag = GimmickFlagsActive;
				OneBlock newBlock = new OneBlock(pos, posZ, scale, scaleZ, flag);
				mBlockList.Add(newBlock);
			}
		}
        
		//========================================
		//!     関数
		//========================================
        public override void onInitialize()
        {
            // The first vehicle and camera under the root are cached here and dereferenced by the
            // update, collision and draw passes.
            ChariComponent root = ChariComponent.getRoot();
            mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
            mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
			
			mSprite = new SpriteUV();
			// Registers a draw object in the scene's stage list and hooks draw to its mDrawUpdate
			// event.
			mNewDrawObject = new ChariDrawObject("sand", mSprite, mSprite.Position, getDrawOrder());
			MainScene.getRoot().m_stageList.Add(mNewDrawObject);
			// The stage list is re-sorted in ascending mOrder after the insert, so the new entry
			// takes its place by draw order.
			MainScene.getRoot().m_stageList.Sort((ChariDrawObject x, ChariDrawObject y) => {return (x.mOrder-y.mOrder);});
			mNewDrawObject.mDrawUpdate += draw;
        }
		
        public override void onRestart()
        {
            // Restart tears down only the draw registration; the blocks and the cached player and
            // camera are kept.
            onFinalize();
        }

        public override void onFinalize()
        {
			// The null check makes a second call do nothing, for example onFinalize after
			// onRestart.
			if(mNewDrawObject != null)
			{
				MainScene.getRoot().m_stageList.Remove(mNewDrawObject);
				// Detaching the handler leaves the disposed draw object with no delegate pointing
				// back to this gimmick.
				mNewDrawObject.mDrawUpdate -= this.draw;
				mNewDrawObject.Dispose();
				mNewDrawObject = null;
				
				MainScene.getRoot().RemoveChild(mSprite, true);
				mSprite = null;
			}
        }
        
		private List<OneBlock> getBlockList()
		{
			return mBlockList;
		}
		
		//========================================
		//!     更新
		//========================================
        public override void onUpdateFrame()
        {
			// Camera X 1000, camera width 480 and half width 50 give a limit of 470, so a block
			// centred at 469 is deactivated and one at 470 is kept. Nothing sets the flag again.
			float camPosX = mpCamera.getCamPos().X;
			
			int blockNum = mBlockList.Count;
			for(int i=0; i < blockNum; ++i)
			{
				OneBlock oneBlock = mBlockList[i];
				if( (oneBlock.mFlags & GimmickFlagsActive) == 0 )//有効化
				{
					continue;
				}
				if(oneBlock.mPos.X < camPosX - ChariCameraConst.s_camWidth - oneBlock.mHalfScale.X )//ハリボテの横幅はスクロールの関係上含まない
				{
					mBlockList[i].mFlags &= ~GimmickFlagsActive;//無効化
					continue;
				}
				
				// Grows 0.001 per frame and wraps into [0,1) by modulo, so it returns near zero
				// after about 1000 frames; onDraw uses it to scroll the sand vertically.
				mBlockList[i].mTextureOffsetY = (mBlockList[i].mTextureOffsetY + 0.001f) % 1.0f;
				
				if( (oneBlock.mFlags & GimmickFlagsAfterEffect) != 0)
				{
					AfterEffect(oneBlock);
				}
			}
        }
		
		private void AfterEffect(OneBlock oneBlock)
		{
		}
		
		public override void onCheckCollision()
		{
			// The player is tested first, then every object of the rival gimmick type, each cast
			// to ChariVehicle.
			onCheckCollision(mpPlayer);
			
			ChariComponent root = ChariComponent.getRoot();
			List<ChariObject> list = root.getTypedList(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_RIVAL);
			foreach(ChariObject obj in list)
			{
				ChariVehicle otherVehicle = (ChariVehicle)obj;
				onCheckCollision(otherVehicle);
			}
		}
		
		private void onCheckCollision(ChariVehicle pVehicle)
		{
			Vector2 vehiclePos = pVehicle.getCenterPos();
			
			// The vehicle is treated as a square of side twice sColliderRadius around its centre.
			float vMinX = vehiclePos.X - ChariVehicle.sColliderRadius;
			float vMaxX = vehiclePos.X + ChariVehicle.sColliderRadius;
			float vMinY = vehiclePos.Y - ChariVehicle.sColliderRadius;
			float vMaxY = vehiclePos.Y + ChariVehicle.sColliderRadius;
				
			int blockNum = mBlockList.Count;
			for(int i=0; i < blockNum; ++i)
			{
				OneBlock oneBlock = mBlockList[i];
				if((oneBlock.mFlags & GimmickFlagsActive) == 0) continue;
				
				float sandMinX = oneBlock.mPos.X - oneBlock.mHalfScale.X;
				float sandMaxX = oneBlock.mPos.X + oneBlock.mHalfScale.X;
				float sandMinY = oneBlock.mPos.Y - oneBlock.mHalfScale.Y;
				float sandMaxY = oneBlock.mPos.Y + oneBlock.mHalfScale.Y;
				
				// Bounds are inclusive, so touching edges count; a vehicle overlapping two blocks
				// gets onTriggerStay once for each block in the same pass.
				if(sandMinX <= vMaxX && vMinX <= sandMaxX && sandMinY <= vMaxY && vMinY <= sandMaxY)
				{//軸並行ボックス判定
					onTriggerStay(oneBlock, pVehicle);
					continue;
				}
			}
		}
		
		private void onTriggerStay(OneBlock oneBlock, ChariVehicle pVehicle)
		{
			Vector2 vehiclePos = pVehicle.getCenterPos();
            // Bottom is centre Y minus the radius, as Y grows upward; the crash test compares
            // against the top edge minus sDeep.
            float vehicleBottom = vehiclePos.Y - ChariVehicle.sColliderRadius;
			float sandTopPos = oneBlock.mPos.Y + oneBlock.mHalfScale.Y;
			float deepPos = sandTopPos - sDeep;
			
			if(vehicleBottom <= deepPos)
			{
				pVehicle.miss(ChariVehicle.MISS.CRASH);
			}
			else
			{
				// The jump count is reset on every overlap that is not deep enough to crash,
				// including for kinematic vehicles, which then keep their velocity unchanged.
				pVehicle.resetJumpCount();
				if(pVehicle.getIsKinematic()) 
				{
					return;
				}
				
				Vector2 vehicleVel = pVehicle.getVelocity();
				if(vehicleVel.Y < 0)
				{
					// A fall is slowed to exactly sPower, so the vehicle sinks slowly into the
					// sand.
					vehicleVel.Y = -sPower;
					pVehicle.setVelocity(vehicleVel);
				}
				else
				{
					// Upward or zero velocity keeps 75% each collision pass, so a jump speed of 8
					// becomes 6, then 4.5, while inside the sand.
					vehicleVel.Y *= 0.75f;
					pVehicle.setVelocity(vehicleVel);
				}
			}
		}
		
		//========================================
		//!     表示
		//========================================
		public override void onDraw()
		{
			Matrix3 worldToWindowMtx = mpCamera.getWorldToWindowMtx();
			float window_min_x = mpCamera.getWindowMinX();
			float window_max_x = mpCamera.getWindowMaxX();
				
			Vector2[] texUVs = new Vector2[4];
			Vector2[] meshPoss = new Vector2[4];
			
			int blockNum = mBlockList.Count;
			for(int i=0; i < blockNum; ++i)
			{
				OneBlock oneBlock = mBlockList[i];
				if( (oneBlock.mFlags & GimmickFlagsActive) == 0 )//有効化
				{
					continue;
				}
				
				Vector2 world = new Vector2(oneBlock.mPos.X, oneBlock.mPos.Y);

				float halfX = oneBlock.mHalfScale.X;
				float minX = world.X - halfX;
				float maxX = world.X + halfX;
				// Culling is horizontal only; a block that is off screen vertically is still
				// submitted.
				if(minX > window_max_x || maxX < window_min_x) continue;//画面外なので描かない

				// V spans one texture height, shifted by the scroll offset, while U runs from 0 to
				// 10 across the width.
				float v_w = 1.0f+oneBlock.mTextureOffsetY;
				float v_z =      oneBlock.mTextureOffsetY;
				texUVs[0] = new Vector2(10.0f, v_w );
				texUVs[1] = new Vector2( 0.0f, v_w );
				texUVs[2] = new Vector2( 0.0f, v_z );
				texUVs[3] = new Vector2(10.0f, v_z );
				
				float halfY = oneBlock.mHalfScale.Y;
				float topY    = world.Y + halfY;
				float bottomY = world.Y - halfY;
				
				// Corners go right-top, left-top, left-bottom, right-bottom, matching the UV array
				// order and the renderer call's name.
				meshPoss[0] = new Vector2(maxX, topY   );
				meshPoss[1] = new Vector2(minX, topY   );
				meshPoss[2] = new Vector2(minX, bottomY);
				meshPoss[3] = new Vector2(maxX, bottomY);

				for(uint j=0; j < 4; ++j)
				{
					meshPoss[j] = ChariMath.Vec2Transform(worldToWindowMtx, meshPoss[j]);
				}
				
				// Depth comes from the block's lower Z face: Z 10 with depth 4 gives 8 times
				// sDrawOffsetScale.
				Sample.Game.Renderer.DrawRequestRT_LT_LB_RB(146, meshPoss, texUVs, -1.0f, (oneBlock.mPosZ-oneBlock.mHalfScaleZ)*sDrawOffsetScale, false);
			}
		}
		
		//========================================
		//!     複製
		//========================================
		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			// The duplicate gets its own blocks but no cached player, camera or draw object until
			// its own onInitialize runs.
			ChariGimmickQuicksand ret = new ChariGimmickQuicksand();
			ret.setGimmickQuicksandPoints(this.getBlockList(), offset);
			return ret;
		}
		
		/// <summary>
		/// One sand rectangle; mPos is the centre, and the halves are computed once from the scale
		/// for the collision and draw bounds.
		/// </summary>
		public class OneBlock
		{
			public Vector2 mPos;
			public float mPosZ;
			public Vector2 mScale;
			public float mScaleZ;
			public Vector2 mHalfScale;
			public float mHalfScaleZ;
			public float mTextureOffsetY;
			public int mFlags;
			public byte mAfterEffectStep;

			public OneBlock()
			{
			}

			/// <summary>
			/// Copies every field except mAfterEffectStep, which restarts at zero.
			/// </summary>
			public OneBlock(OneBlock ob)
			{
				mPos = ob.mPos;
				mPosZ = ob.mPosZ;
				mScale = ob.mScale;
				mScaleZ = ob.mScaleZ;
				mHalfScale = ob.mHalfScale;
				mHalfScaleZ = ob.mHalfScaleZ;
				mTextureOffsetY = ob.mTextureOffsetY;
				mFlags = ob.mFlags;
				mAfterEffectStep = 0;
			}
			
			public OneBlock(Vector2 vec, float posZ, Vector2 scale, float scaleZ, uint flag)
			{
				mPos = vec;
				mPosZ = posZ;
				mScale = scale;
				mScaleZ = scaleZ;
				// Halves are fixed at construction, so changing mScale afterwards does not change
				// the collision or draw bounds.
				mHalfScale = new Vector2(scale.X*0.5f, scale.Y*0.5f);
				mHalfScaleZ = scaleZ*0.5f;
				mTextureOffsetY = 0.0f;
				mFlags = (int)flag;
				mAfterEffectStep = 0;
			}
		}
    }
}
