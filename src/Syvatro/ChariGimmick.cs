/*
 * Three level gimmicks built from lists of floats: a sagging bridge, a swamp, and a rival vehicle.
 * The bridge is a row of square pieces between two piles; pieces dip under the player's wheels and
 * rise back, and a creak loops while the bridge is ridden. The swamp is a set of rectangles that
 * slow the player and rivals, looping a sound while the player is inside. The rival stays hidden
 * until the player crosses a line, then races and can be stomped or crash the player. Each class
 * follows the same hooks: fill from data, resolve shared objects in onInitialize, then per frame
 * update, collide, draw, and clone with an offset.
 */
using System;
using System.Collections.Generic;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

using Sample;
using static Sample.Support;
using static Sample.Game;

namespace Syvatro
{
	/// <summary>
	/// A bridge of square pieces whose positions are stored in mBlockList. Each piece keeps a rest
	/// position and a current one, and only the current one is drawn and collided.
	/// </summary>
	public class ChariGimmickBridge : ChariObject
	{
		public const float s_GimmickBridgeAccelRatioY = -98.1f;
		const float sPieceScale = 2.0f;
		const float sPieceHalfSize = 1.0f;
		const float sPileScale = 10.0f;
		const float sPileHalfSize = 5.0f;
		/// <summary>
		/// The largest downward offset a piece takes when a wheel sits right over its centre;
		/// onTriggerEnter scales it down with distance from the centre.
		/// </summary>
		const float sPieceTargetY = -1.5f;

		public struct Info
		{
			public Vector2 mPos;
			public Vector2 mBridgeScale;
			public float mPieceScaleY;
		}
		private Info mInfo;
		/// <summary>
		/// Object-level flags; the after-effect bit means the creak sound is being watched for
		/// stopping.
		/// </summary>
		private int mFlags;

		private ChariGameManager mpGameManager;
		private ChariVehicle mpPlayer;
		private ChariCamera mpCamera;
		/// <summary>
		/// World positions of the two end piles. They bound the X range for collision and culling,
		/// and they are drawn as large quads.
		/// </summary>
		private Vector2[] mPilePos = new Vector2[2];
		/// <summary>
		/// Update-counter value at which the creak stops unless the player touches the bridge
		/// again.
		/// </summary>
		private uint mTimer;
		/// <summary>
		/// Root update counter, copied at the start of each update so later trigger code in the
		/// frame can read it.
		/// </summary>
		private uint mUpdateCounter;
		private bool mBridgeSoundPlaying;
		public SpriteUV mSprite;
		public ChariDrawObject mNewDrawObject;
		/// <summary>
		/// Step of the sound state machine in AfterEffect(); separate from the per-piece steps.
		/// </summary>
		private byte mAfterEffectStep;

		private List<OneBlock> mBlockList = new List<OneBlock>();
		public ChariGimmickBridge()
		{
			setType(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_BRIDGE);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_BRIDGE);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_BRIDGE);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_BRIDGE);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_BRIDGE);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_BRIDGE);
		}
		/// <summary>
		/// Reads up to five floats in the order pos X, pos Y, bridge width, bridge sag height,
		/// piece height; extra values are ignored, and missing ones keep their previous values.
		/// Blocks are appended, so a second call adds a second set of pieces.
		/// </summary>
		public void setGimmickBridgeInfo(List<float> points)
		{
			int c = points.Count;
			int wI;

			{
				for(wI=0; wI<c; wI++)
				{
					float w = points[wI];
					switch(wI)
					{
					case 0:
						mInfo.mPos.X = w;
						break;
					case 1:
						mInfo.mPos.Y = w;
						break;
					case 2:
						mInfo.mBridgeScale.X = w;
						break;
					case 3:
						mInfo.mBridgeScale.Y = w;
						break;
					case 4:
						mInfo.mPieceScaleY = w;
						break;
					}
				}
			}

			// One piece per 2 units of width plus one, e.g. width 20 gives 11 pieces whose centres
			// start 1 unit in from the left end.
			int blockNum = (int)(mInfo.mBridgeScale.X / sPieceScale) + 1;
			for(wI=0; wI<blockNum; wI++)
			{
				// s runs from 0 toward PI, so 1 - sin(s) is 1 at the left end and near 0 mid-span.
				// With height 4 and piece height 0, the left piece sits at +2 and the middle ones
				// near -2, a downward sag.
				float s = (float)wI/(float)blockNum*FMath.PI;
				Vector2 pos = new Vector2(-mInfo.mBridgeScale.X/2.0f + sPieceHalfSize + wI*sPieceScale,
										  (1.0f - FMath.Sin(s))*mInfo.mBridgeScale.Y - mInfo.mBridgeScale.Y/2.0f + mInfo.mPieceScaleY/2.0f);
				pos += mInfo.mPos;
				OneBlock ob = new OneBlock(pos, GimmickFlagsActive);
				mBlockList.Add(ob);
			}

			// Piles sit at the two half-width ends and at a height equal to the full sag height
			// above the bridge origin.
			mPilePos[0] = new Vector2(-mInfo.mBridgeScale.X/2.0f, mInfo.mBridgeScale.Y);
			mPilePos[0] += mInfo.mPos;
			mPilePos[1] = new Vector2(mInfo.mBridgeScale.X/2.0f, mInfo.mBridgeScale.Y);
			mPilePos[1] += mInfo.mPos;

			mFlags = GimmickFlagsActive;
		}
		/// <summary>
		/// Rebuilds pieces from another bridge's rest positions shifted by offset, with fresh flags
		/// and no sag, so any current dip is not carried over.
		/// </summary>
		public void setGimmickBridgePoints(List<OneBlock> points, Vector2 offset)
		{
			int c = points.Count;
			int i;

			for(i=0; i<c; i++)
			{
				Vector2 pos = points[i].mBasePosition;
				pos += offset;
				OneBlock ob = new OneBlock(pos, GimmickFlagsActive);
				mBlockList.Add(ob);
			}
		}

		/// <summary>
		/// Must run before collision or drawing, since mpPlayer and mpCamera are used without
		/// checks there. The draw object is inserted into the stage list, which is then re-sorted
		/// by mOrder so draw order holds.
		/// </summary>
		public override void onInitialize()
		{
			ChariComponent root = ChariComponent.getRoot();

			mpGameManager = (ChariGameManager)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
			mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);

			mSprite =  new SpriteUV();
			mNewDrawObject = new ChariDrawObject("bridge", mSprite, mSprite.Position, getDrawOrder());
			Syvatro.MainScene.getRoot().m_stageList.Add(mNewDrawObject);
			Syvatro.MainScene.getRoot().m_stageList.Sort(
				(x, y) => x.mOrder - y.mOrder
			);

			mNewDrawObject.mDrawUpdate += draw;
		}
		/// <summary>
		/// Restart only releases the draw object; piece positions and flags are left as they are.
		/// </summary>
		public override void onRestart()
		{
			onFinalize();
		}
		/// <summary>
		/// The null check makes a repeated call do nothing.
		/// </summary>
		public override void onFinalize()
		{
			if(mNewDrawObject != null)
			{
				Syvatro.MainScene.getRoot().m_stageList.Remove(mNewDrawObject);
				mNewDrawObject.mDrawUpdate -= draw;
				mNewDrawObject.Dispose();
				mNewDrawObject = null;
				Syvatro.MainScene.getRoot().RemoveChild(mSprite, true);
				mSprite = null;
			}
		}
		private Info getInfo()
		{
			return mInfo;
		}
		public List<OneBlock> getBlockList()
		{
			return mBlockList;
		}

		public override void onUpdateFrame()
		{
			// The playing state is read back from the sound system each frame, so the state
			// machine notices if the sound stops for another reason.
			mBridgeSoundPlaying = SoundSystem.Instance.IsPlaying("SoundSE316.wav");
			mUpdateCounter = (uint)ChariComponent.getRoot().getUpdateCounter();

			// Only active pieces with the after-effect bit move back toward rest.
			for( int i=0,c=mBlockList.Count; i<c; i++)
			{
				OneBlock ob = mBlockList[i];
				if((ob.mFlags&GimmickFlagsActive) == 0x00)
				{
					continue;
				}
				if((ob.mFlags&GimmickFlagsAfterEffect) != 0x00)
				{
					AfterEffect(ob);
				}
			}
			if((mFlags&GimmickFlagsAfterEffect) != 0x00)
			{
				AfterEffect();
			}
		}
		/// <summary>
		/// Moves a sagged piece back up by 0.5 per frame. A piece dipped 1.5 rises over three
		/// frames (-1.0, -0.5, 0.0), and on the fourth it snaps to rest and clears its bits.
		/// </summary>
		private void AfterEffect(OneBlock oneBlock)
		{
			switch(oneBlock.mAfterEffectStep)
			{
			case 0:
				// Bit 0x04 marks a piece as recovering; onTriggerEnter checks it so a new contact
				// does not reset the step mid-recovery.
				oneBlock.mFlags |= 0x0004;
				goto case 1;
			case 1:
				if(oneBlock.mWork.Y < oneBlock.mBasePosition.Y)
				{
					oneBlock.mWork.Y += 0.5f;
					oneBlock.mAfterEffectStep = 1;
				}
				else
				{
					// Snapping to the exact rest Y stops float drift from building up over many
					// recoveries.
					oneBlock.mWork.Y = oneBlock.mBasePosition.Y;
					oneBlock.mFlags &= ~(GimmickFlagsAfterEffect|0x04);
					goto case 2;
				}
				break;
			case 2:
				oneBlock.mAfterEffectStep = 2;
				break;
			}
		}
		/// <summary>
		/// Stops the creak once the update counter reaches the deadline set by the last contact. If
		/// the sound is already off at step 0, it only clears the flag.
		/// </summary>
		private void AfterEffect()
		{
			switch(mAfterEffectStep)
			{
			case 0:
				if(!mBridgeSoundPlaying)
				{
					mFlags &= ~GimmickFlagsAfterEffect;
					break;
				}
				goto case 1;
			case 1:
				// For example, a last contact at counter 100 sets the deadline to 104, so the
				// sound stops on the first update that reads 104 or more.
				if(mUpdateCounter < mTimer)
				{
					mAfterEffectStep = 1;
				}
				else
				{
					goto case 2;
				}
				break;
			case 2:
				SoundSystem.Instance.Stop("SoundSE316.wav");
				mBridgeSoundPlaying = false;
				mFlags &= ~GimmickFlagsAfterEffect;
				mAfterEffectStep = 0;
				break;
			}
		}

		public override void onCheckCollision()
		{
			onCheckCollision(mpPlayer);
		}
		/// <summary>
		/// Tests each wheel separately against each piece's top edge, so a piece can be pushed by
		/// the front, the rear, or both wheels in one frame.
		/// </summary>
		private void onCheckCollision(ChariVehicle pVehicle)
		{
			if(pVehicle.isMiss())
				return;

			Vector2 playerPos = pVehicle.getCenterPos();
			// A vehicle whose centre is outside the pile span cannot touch any piece, so the wheel
			// maths is skipped.
			if(playerPos.X < mPilePos[0].X || playerPos.X > mPilePos[1].X)
			{
				return;
			}
			Matrix3 l2w = pVehicle.getLocal2WorldMatrix();
			Vector2 wheelPos0 = ChariMath.Vec2Transform(l2w, ChariVehicle.sVisualFrontWheelCenter);
			Vector2 wheelPos1 = ChariMath.Vec2Transform(l2w, ChariVehicle.sVisualRearWheelCenter);

			// A wheel touches when a piece's top lies within sViewScale above or below the wheel's
			// lowest point, and the wheel's X span overlaps the piece's 2-unit width.
			float upSide_twh0 = ChariVehicle.sViewScale;
			float upSide_twh1 = ChariVehicle.sViewScale;
			float upB_cyl0 = wheelPos0.Y - ChariVehicle.sVisualWheelRadius - upSide_twh1;
			float upE_cyl0 = wheelPos0.Y - ChariVehicle.sVisualWheelRadius + upSide_twh0;
			float upB_cyl1 = wheelPos1.Y - ChariVehicle.sVisualWheelRadius - upSide_twh1;
			float upE_cyl1 = wheelPos1.Y - ChariVehicle.sVisualWheelRadius + upSide_twh0;

			float leftRight_th0 = ChariVehicle.sVisualWheelRadius;
			float leftRight_th1 = ChariVehicle.sVisualWheelRadius;
			float leftB_cyl0 = wheelPos0.X - leftRight_th0;
			float rightE_cyl0 = wheelPos0.X + leftRight_th1;
			float leftB_cyl1 = wheelPos1.X - leftRight_th0;
			float rightE_cyl1 = wheelPos1.X + leftRight_th1;

			// The first and last pieces are skipped here and in onDraw, so they are never hit or
			// drawn.
			for( int i=1,c=mBlockList.Count-1; i<c; i++)
			{
				bool hit = false;
				OneBlock ob = mBlockList[i];
				float leftBlock = ob.mWork.X - sPieceHalfSize;
				float rightBlock = ob.mWork.X + sPieceHalfSize;
				float upBlock = ob.mWork.Y + sPieceHalfSize;
				if( leftBlock<=rightE_cyl0 && leftB_cyl0<=rightBlock && upB_cyl0<=upBlock && upBlock<=upE_cyl0 )
				{
					onTriggerEnter(ob, wheelPos0);
					hit = true;
				}
				if( leftBlock<=rightE_cyl1 && leftB_cyl1<=rightBlock && upB_cyl1<=upBlock && upBlock<=upE_cyl1 )
				{
					onTriggerEnter(ob, wheelPos1);
					hit = true;
				}
				// The sound trigger runs once per hit piece; it only restarts the sound when it is
				// off, but each call pushes the deadline later.
				if(hit)
				{
					if(pVehicle == mpPlayer)
					{
						onTriggerEnter();
					}
				}
			}
		}
		/// <summary>
		/// The dip depends on how far the wheel is from the piece centre, clamped to the half size.
		/// Distance 0 gives -1.5, 0.5 gives -0.9375, and 1 or more gives -0.375.
		/// </summary>
		private void onTriggerEnter(OneBlock oneBlock, Vector2 wheelPos)
		{
			float dist = FMath.Abs(wheelPos.X - oneBlock.mBasePosition.X);
			if(dist>sPieceHalfSize){
				dist = sPieceHalfSize;
			}
			float trg = (0.25f + 0.75f*(1.0f-dist)/sPieceHalfSize)*sPieceTargetY;
			float newY = oneBlock.mBasePosition.Y + trg;
			// The piece only moves down, never up, so a shallower contact does not undo a deeper
			// dip; rising back happens only in AfterEffect.
			if(newY < oneBlock.mWork.Y)
			{
				oneBlock.mWork = new Vector2(oneBlock.mBasePosition.X,
											 newY);
			}
			// Recovering pieces still take the deeper dip above but keep their current recovery
			// step.
			if((oneBlock.mFlags&0x04) != 0x00){
				return;
			}
			oneBlock.mFlags |= GimmickFlagsAfterEffect;
			oneBlock.mAfterEffectStep = 0;
		}
		/// <summary>
		/// Starts the looping creak on first contact and arms the stop state machine.
		/// </summary>
		private void onTriggerEnter()
		{
			if(!mBridgeSoundPlaying)
			{
				mBridgeSoundPlaying = true;
				SoundSystem.Instance.PlayRepeat("SoundSE316.wav");
				mFlags |= GimmickFlagsAfterEffect;
				mAfterEffectStep = 0;
			}
			// The sound outlives the last contact by 4 update counts, which bridges short gaps
			// between piece hits.
			const float FrameAdjust = 4.0f;
			mTimer = (uint)(mUpdateCounter + FrameAdjust);
		}

		/// <summary>
		/// Pieces are drawn at their current, possibly sagged, positions. Each quad is given as
		/// right-top, left-top, left-bottom, right-bottom, in world space transformed to window
		/// space.
		/// </summary>
		public override void onDraw()
		{
			Matrix3 w2m = mpCamera.getWorldToWindowMtx();
			float winMinX = mpCamera.getWindowMinX();
			float winMaxX = mpCamera.getWindowMaxX();

			Vector2[] vec = new Vector2[4];
			// The whole bridge is culled when its pile span lies fully outside the camera window's
			// X range.
			if(mPilePos[0].X>winMaxX || mPilePos[1].X<winMinX)	{
				return;
			}
			Vector2[] uv = new Vector2[4];
			{
				// Pieces sample the lower-left 0.625 x 0.625 part of their texture.
				float uv2 = 0.625f;
				uv[0] = new Vector2(uv2, 1.0f);
				uv[1] = new Vector2(0.0f, 1.0f);
				uv[2] = new Vector2(0.0f, 1.0f-uv2);
				uv[3] = new Vector2(uv2, 1.0f-uv2);
			}
			for( int i=1,c=mBlockList.Count-1; i<c; i++)
			{
				OneBlock ob = mBlockList[i];
				vec[0] = new Vector2( ob.mWork.X+sPieceHalfSize, ob.mWork.Y+sPieceHalfSize );
				vec[1] = new Vector2( ob.mWork.X-sPieceHalfSize, ob.mWork.Y+sPieceHalfSize );
				vec[2] = new Vector2( ob.mWork.X-sPieceHalfSize, ob.mWork.Y-sPieceHalfSize );
				vec[3] = new Vector2( ob.mWork.X+sPieceHalfSize, ob.mWork.Y-sPieceHalfSize );
				for( int j=0;j<4;j++ ){
					vec[j] = ChariMath.Vec2Transform(w2m, vec[j]);
				}
				Renderer.DrawRequestRT_LT_LB_RB(138, vec, uv, -1.0f, 0.0f, false);	// bridge
			}

			uv[0] = new Vector2(1.0f, 1.0f);
			uv[1] = new Vector2(0.0f, 1.0f);
			uv[2] = new Vector2(0.0f, 0.0f);
			uv[3] = new Vector2(1.0f, 0.0f);
			// Piles are 10 x 10 quads centred on mPilePos using the full texture.
			for( uint i=0; i<2; i++)
			{
				Vector2 pos = mPilePos[i];
				vec[0] = new Vector2( pos.X+sPileHalfSize, pos.Y+sPileHalfSize );
				vec[1] = new Vector2( pos.X-sPileHalfSize, pos.Y+sPileHalfSize );
				vec[2] = new Vector2( pos.X-sPileHalfSize, pos.Y-sPileHalfSize );
				vec[3] = new Vector2( pos.X+sPileHalfSize, pos.Y-sPileHalfSize );
				for( uint j=0; j<4; j++ ){
					vec[j] = ChariMath.Vec2Transform(w2m, vec[j]);
				}
				Renderer.DrawRequestRT_LT_LB_RB(139, vec, uv, -1.0f, 0.0f, false);	// pile
			}
		}

		/// <summary>
		/// mInfo is a struct, so assigning it copies the values and the offset moves only the copy.
		/// </summary>
		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickBridge self = new ChariGimmickBridge();
			self.mInfo = mInfo;
			self.mInfo.mPos += offset;
			// The copy takes the block base positions plus the offset. Each block starts again at
			// flag 0x01 with no sag or recovery state, and the copy without the creak (0x02),
			// which stays with the original.
			self.mFlags = mFlags & ~GimmickFlagsAfterEffect;
			self.mPilePos[0] = mPilePos[0]+offset;
			self.mPilePos[1] = mPilePos[1]+offset;
			self.setGimmickBridgePoints(getBlockList(), offset);
			return self;
		}
		/// <summary>
		/// One bridge piece. mWork is the current position, drawn and collided; mBasePosition is
		/// the rest position it returns to. mFlags holds the active, after-effect and 0x04
		/// recovering bits.
		/// </summary>
		public class OneBlock
		{
			public Vector2  mWork;
			public Vector2  mBasePosition;
			public int   mFlags;
			public byte  mAfterEffectStep;
			public OneBlock()
			{
			}
			public OneBlock(OneBlock ob)
			{
				mWork = ob.mWork;
				mBasePosition = ob.mBasePosition;
				mFlags = ob.mFlags;
				mAfterEffectStep = ob.mAfterEffectStep;
			}
			/// <summary>
			/// Current and rest positions start equal, so a new piece has no sag.
			/// </summary>
			public OneBlock(Vector2 vec, uint flag)
			{
				mWork = vec;
				mBasePosition = vec;
				mFlags = (int)flag;
				mAfterEffectStep = 0;
			}
		}
	}
	/// <summary>
	/// A swamp made of rectangular zones. Vehicles inside are slowed each frame, and the player
	/// inside keeps a looping sound alive.
	/// </summary>
	public class ChariGimmickSwamp : ChariObject
	{
		private List<OneBlock> mBlockList = new List<OneBlock>();

		private ChariVehicle mpPlayer;
		private ChariCamera mpCamera;
		private int mFlags;
		/// <summary>
		/// Game time in seconds at which the swamp sound stops unless the player stays inside.
		/// </summary>
		private float mTimer;
		private byte mAfterEffectStep;
		private bool mSwampSoundPlaying;
		public SpriteUV mSprite;
		public ChariDrawObject mNewDrawObject;
		public ChariGimmickSwamp()
		{
			setType(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_SWAMP);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_SWAMP);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_SWAMP);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_SWAMP);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_SWAMP);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_SWAMP);
		}
		/// <summary>
		/// Reads groups of six floats: X, Y, draw depth, width and height in tens of units, and
		/// friction. The count must be a multiple of six, or the last group reads past the list's
		/// end.
		/// </summary>
		public void setGimmickSwampPoints(List<float> points)
		{
			int c = points.Count;
			int i;

			for(i=0; i<c; i+=6)
			{
				Vector2 pos = new Vector2(points[0+i], points[1+i]);
				float posZ = points[2+i];
				Vector2 size = new Vector2(points[3+i], points[4+i]);
				float friction = points[5+i];
				OneBlock ob = new OneBlock(pos, posZ, size, friction, GimmickFlagsActive);
				mBlockList.Add(ob);
			}
		}
		/// <summary>
		/// Clones zones shifted by offset with fresh active flags and no recovery step.
		/// </summary>
		public void setGimmickSwampPoints(List<OneBlock> points, Vector2 offset)
		{
			int c = points.Count;
			int i;

			for(i=0; i<c; i++)
			{
				Vector2 pos = points[i].mPos;
				pos += offset;
				float posZ = points[i].mPosZ;
				Vector2 size = points[i].mSize;
				float friction = points[i].mFriction;
				OneBlock ob = new OneBlock(pos, posZ, size, friction, GimmickFlagsActive);
				mBlockList.Add(ob);
			}
		}
		/// <summary>
		/// Also resets the object flags and sound state, since the copy made by onDupeWithOffset
		/// sets neither.
		/// </summary>
		public override void onInitialize()
		{
			ChariComponent root = ChariComponent.getRoot();

			mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
			mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);

			mSwampSoundPlaying = false;
			mFlags = GimmickFlagsActive;

			mSprite =  new SpriteUV();
			mNewDrawObject = new ChariDrawObject("swamp", mSprite, mSprite.Position, getDrawOrder());
			Syvatro.MainScene.getRoot().m_stageList.Add(mNewDrawObject);
			Syvatro.MainScene.getRoot().m_stageList.Sort(
				(x, y) => x.mOrder - y.mOrder
			);

			mNewDrawObject.mDrawUpdate += draw;
		}
		public override void onRestart()
		{
			onFinalize();
		}
		public override void onFinalize()
		{
			if(mNewDrawObject != null)
			{
				Syvatro.MainScene.getRoot().m_stageList.Remove(mNewDrawObject);
				mNewDrawObject.mDrawUpdate -= draw;
				mNewDrawObject.Dispose();
				mNewDrawObject = null;
				Syvatro.MainScene.getRoot().RemoveChild(mSprite, true);
				mSprite = null;
			}
		}
		private List<OneBlock> getBlockList()
		{
			return mBlockList;
		}

		/// <summary>
		/// Zones left behind the camera are switched off; nothing in this class switches them on
		/// again.
		/// </summary>
		public override void onUpdateFrame()
		{
			mSwampSoundPlaying = SoundSystem.Instance.IsPlaying("SoundSE303.wav");
			float lCamX0 = mpCamera.getCamPos().X;
			for( int i=0,c=mBlockList.Count; i<c; i++)
			{
				OneBlock ob = mBlockList[i];
				if((ob.mFlags&GimmickFlagsActive) == 0x00)
				{
					continue;
				}
				// For example, camera X 200, camera width 40 and size X 2 drop a zone whose centre
				// X is below 140.
				if(ob.mPos.X < lCamX0-ChariCameraConst.s_camWidth-(10.0f*ob.mSize.X)){
					ob.mFlags &= ~GimmickFlagsActive;
					continue;
				}
				if((ob.mFlags&GimmickFlagsAfterEffect) != 0x00)
				{
					AfterEffect(ob);
				}
			}
			if((mFlags&GimmickFlagsAfterEffect) != 0x00)
			{
				AfterEffect();
			}
		}
		private void AfterEffect(OneBlock oneBlock)
		{
		}
		/// <summary>
		/// The player and every rival object are tested, so rivals are slowed too, but only the
		/// player drives the sound.
		/// </summary>
		public override void onCheckCollision()
		{
			onCheckCollision(mpPlayer);
			ChariComponent lpComponent = ChariComponent.getRoot();
			List<ChariObject> gimmickRivalList = lpComponent.getTypedList(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_RIVAL);
			foreach(ChariObject rival in gimmickRivalList){
				ChariVehicle lpGimmickRival = (ChariVehicle)rival;
				onCheckCollision(lpGimmickRival);
			}
		}
		/// <summary>
		/// Both shapes are axis-aligned boxes; the vehicle's box is its centre plus or minus
		/// sColliderRadius.
		/// </summary>
		private void onCheckCollision(ChariVehicle pVehicle)
		{
			if(pVehicle.isMiss())
				return;

			Vector2 playerPos = pVehicle.getCenterPos();
			float leftP  = playerPos.X - ChariVehicle.sColliderRadius;
			float rightP = playerPos.X + ChariVehicle.sColliderRadius;
			float downP  = playerPos.Y - ChariVehicle.sColliderRadius;
			float upP    = playerPos.Y + ChariVehicle.sColliderRadius;

			for( int i=0,c=mBlockList.Count; i<c; i++)
			{
				OneBlock ob = mBlockList[i];
				if((ob.mFlags&GimmickFlagsActive) == 0x00)
				{
					continue;
				}
				// Zone half extents are size * 5, e.g. size (2, 1) gives a 20 x 10 box.
				float leftB  = ob.mPos.X - ob.mSize.X*10.0f*0.5f;
				float rightB = ob.mPos.X + ob.mSize.X*10.0f*0.5f;
				float downB  = ob.mPos.Y - ob.mSize.Y*10.0f*0.5f;
				float upB    = ob.mPos.Y + ob.mSize.Y*10.0f*0.5f;
				if( leftB<=rightP && leftP<=rightB && downB<=upP && downP<=upB ){
					onTriggerStay(ob, pVehicle);
				}
			}
		}
		private void onTriggerEnter(OneBlock oneBlock, ChariVehicle pVehicle)
		{
		}
		/// <summary>
		/// Runs on every overlapping frame, not only on entry, so X velocity drops by 1.25 per
		/// frame while inside.
		/// </summary>
		private void onTriggerStay(OneBlock oneBlock, ChariVehicle pVehicle)
		{
			if(pVehicle.isMiss())
				return;

			Vector2 newVelocity = pVehicle.getVelocity();
			newVelocity = new Vector2(newVelocity.X - 1.25f, newVelocity.Y);
			pVehicle.setVelocityBySwamp(newVelocity);
			// surfaceY is the top edge of the swamp block, passed on for the effect.
			float surfaceY = oneBlock.mPos.Y + oneBlock.mSize.Y*10.0f*0.5f;
			pVehicle.setEffectSwamp(surfaceY);

			// Rivals get only the slowdown and effect; the timer and sound belong to the player.
			if(pVehicle != mpPlayer)
			{
				return;
			}

			// Each frame inside pushes the deadline 0.1 s past now, so the sound stops about 0.1 s
			// after the player leaves.
			mTimer = ChariComponent.getRoot().getTimeTime()+0.1f;

			if(mSwampSoundPlaying)
			{
				return;
			}
			mSwampSoundPlaying = true;
			SoundSystem.Instance.PlayRepeat("SoundSE303.wav");
			mFlags |= GimmickFlagsAfterEffect;
			mAfterEffectStep = 0;
		}
		/// <summary>
		/// Same stop logic as the bridge, but measured in game time rather than update counts.
		/// </summary>
		private void AfterEffect()
		{
			switch(mAfterEffectStep)
			{
			case 0:
				if(!mSwampSoundPlaying)
				{
					mFlags &= ~GimmickFlagsAfterEffect;
					break;
				}
				goto case 1;
			case 1:
				if(ChariComponent.getRoot().getTimeTime() < mTimer)
				{
					mAfterEffectStep = 1;
				}
				else
				{
					goto case 2;
				}
				break;
			case 2:
				SoundSystem.Instance.Stop("SoundSE303.wav");
				mSwampSoundPlaying = false;
				mFlags &= ~GimmickFlagsAfterEffect;
				mAfterEffectStep = 0;
				break;
			}
		}
		/// <summary>
		/// Zones are culled one by one on X against the camera window, then drawn as quads with
		/// depth taken from their Z value.
		/// </summary>
		public override void onDraw()
		{
			Matrix3 w2m = mpCamera.getWorldToWindowMtx();
			float winMinX = mpCamera.getWindowMinX();
			float winMaxX = mpCamera.getWindowMaxX();

			for( int i=0,c=mBlockList.Count; i<c; i++)
			{
				OneBlock ob = mBlockList[i];
				if((ob.mFlags&GimmickFlagsActive) == 0x00)
				{
					continue;
				}
				Vector2 vec = new Vector2( ob.mPos.X, ob.mPos.Y );
				// Half width in world units, matching the collision box: 5 * size X.
				float searchHalf = 5.0f*ob.mSize.X;
				var leftB  = vec.X - searchHalf;
				var rightB = vec.X + searchHalf;
				if( leftB>winMaxX || rightB<winMinX )	{
					continue;
				}
				Vector2[] uv = new Vector2[4];
				const float sSwampTileSize = 10.0f;
				const float sSwampTexSize = 12.8f;
				// The 10-unit tile is mapped against a 12.8-unit texture span, so size 1 gives a
				// UV width of 0.78125 and size 2 gives 1.5625.
				float uv1 = sSwampTileSize*ob.mSize.X/sSwampTexSize;
				float uv2 = sSwampTileSize*ob.mSize.Y/sSwampTexSize;
				uv[0] = new Vector2(uv1, 1.0f);
				uv[1] = new Vector2(0.0f, 1.0f);
				uv[2] = new Vector2(0.0f, 1.0f-uv2);
				uv[3] = new Vector2(uv1, 1.0f-uv2);

				Vector2[] vec2 = new Vector2[4];
				float th = 5.0f*ob.mSize.Y;
				float downD  = vec.Y - th;
				float upD    = vec.Y + th;
				vec2[0] = new Vector2(rightB, upD);
				vec2[1] = new Vector2(leftB, upD);
				vec2[2] = new Vector2(leftB, downD);
				vec2[3] = new Vector2(rightB, downD);
				for( int j=0;j<4;j++ ){
					vec2[j] = ChariMath.Vec2Transform(w2m, vec2[j]);
				}
				Renderer.DrawRequestRT_LT_LB_RB(140, vec2, uv, -1.0f, ob.mPosZ*sDrawOffsetScale, false);
			}
		}
		/// <summary>
		/// Only the zones are copied; flags and sound state are set when the copy runs
		/// onInitialize.
		/// </summary>
		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickSwamp self = new ChariGimmickSwamp();
			self.setGimmickSwampPoints(getBlockList(), offset);
			return self;
		}
		public class OneBlock
		{
			public Vector2  mPos;
			public float    mPosZ;
			public Vector2  mSize;
			public float    mFriction;
			public int   mFlags;
			public byte  mAfterEffectStep;
			public OneBlock()
			{
			}
			/// <summary>
			/// The recovery step is reset rather than copied.
			/// </summary>
			public OneBlock(OneBlock ob)
			{
				mPos = ob.mPos;
				mPosZ = ob.mPosZ;
				mSize = ob.mSize;
				mFriction = ob.mFriction;
				mFlags = ob.mFlags;
				mAfterEffectStep = 0;
			}
			public OneBlock(Vector2 vec, float posZ, Vector2 size, float friction, uint flag)
			{
				mPos = vec;
				mPosZ = posZ;
				mSize = size;
				mFriction = friction;
				mFlags = (int)flag;
				mAfterEffectStep = 0;
			}
		}
	}
	/// <summary>
	/// A rival vehicle that is dormant until the player crosses a trigger line. Once awake it
	/// updates, draws, and can be stomped or can crash the player.
	/// </summary>
	public class ChariGimmickRival : ChariVehicle
	{
		private const float sColliderSizeX = 3.0f;
		public struct Info
		{
			public Vector2 mPos;
			public float mCenterX;
			public float mDefaultVelocity;
			public float mMinimumVelocity;
			public float mMaximumVelocity;
		};
		private Info mInfo;
		private uint mFlags;
		private ChariVehicle mpPlayer;

		public ChariGimmickRival()
		{
			setType(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_RIVAL);
			setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_RIVAL);
			setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_RIVAL);
			setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_RIVAL);
			setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_RIVAL);
			setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_RIVAL);
		}
		/// <summary>
		/// Reads up to six floats in order: pos X, pos Y, trigger X offset, default, minimum and
		/// maximum velocity.
		/// </summary>
		public void setGimmickRivalInfo(List<float> points)
		{
			int c = points.Count;
			int i;

			for(i=0; i<c; i++)
			{
				float w = points[i];
				switch(i)
				{
				case 0:
					mInfo.mPos.X = w;
					break;
				case 1:
					mInfo.mPos.Y = w;
					break;
				case 2:
					mInfo.mCenterX = w;
					break;
				case 3:
					mInfo.mDefaultVelocity = w;
					break;
				case 4:
					mInfo.mMinimumVelocity = w;
					break;
				case 5:
					mInfo.mMaximumVelocity = w;
					break;
				}
			}

			// Bit 0x01 marks the data as set; bit 0x04, added in onTriggerEnter, marks the rival
			// as awake.
			mFlags = 0x01;
		}
		private Info getInfo()
		{
			return mInfo;
		}
		/// <summary>
		/// Passes the data to the base vehicle setup through RivalInfo; the trigger offset stays in
		/// mInfo for onCheckCollision.
		/// </summary>
		public override void onInitialize()
		{
			ChariComponent root = ChariComponent.getRoot();
			mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);

			RivalInfo info = new RivalInfo();
			info.mPos = mInfo.mPos;
			info.mDefaultVelocity = mInfo.mDefaultVelocity;
			info.mMinimumVelocity = mInfo.mMinimumVelocity;
			info.mMaximumVelocity = mInfo.mMaximumVelocity;
			onInitializeSub(info);
		}
		/// <summary>
		/// The vehicle update runs only after waking, and stops once the rival has missed and its
		/// miss effect has ended.
		/// </summary>
		public override void onUpdateFrame()
		{
			if((mFlags&0x04) != 0x00)
			{
				if(!isMiss() || !isMissEffectEnd())
				{
					base.onUpdateFrame();
				}
			}
		}
		public override void onCheckCollision()
		{
			if(mpPlayer.isMiss())	return;

			Vector2 playerPos;
			if((mFlags&0x04) == 0x00)
			{
				playerPos = mpPlayer.getCenterPos();
				Vector2 playerPrePos = mpPlayer.getPrevCenterPos();
				float playerR = playerPos.X+sColliderRadius;
				float playerPrevR = playerPrePos.X+sColliderRadius;

				float adjust = 1.5f;
				// The player's right edge must move from at or before the line to past it within
				// one frame. For example, pos X 100 and offset 20 give a line at 118.5, so edges
				// at 118 and then 119 wake the rival; moving left never does.
				float triggerL = mInfo.mPos.X+mInfo.mCenterX-adjust;

				if( playerPrevR<=triggerL && triggerL<playerR ){
					onTriggerEnter();
				}
			}else{
				if(!isMiss()){
					playerPos = mpPlayer.getCenterPos();
					Vector2 enemyPos = getCenterPos();
					// Two circles of radius sColliderRadius touch when their centres are closer
					// than twice the radius; comparing squared values avoids a square root.
					float length = sColliderRadius*2.0f;
					float distanceSq = Vector2.LengthSquared(playerPos-enemyPos);
					if(distanceSq < length*(length))
					{
						Vector2 dir = playerPos-enemyPos;
						dir.Y += sColliderHandicap;	// プレイヤの円心とプレイヤが踏みつけることが出来る線分の最高点の上下関係
						// A stomp needs the shifted offset to point up, with horizontal distance
						// under twice the vertical one. For example, (1, 1) stomps, while (3, 1)
						// crashes the player.
						if(dir.Y>0 && FMath.Abs(dir.X)<dir.Y*2.0f){
							Vector2 playerVelocity = mpPlayer.getVelocity();
							playerVelocity.Y = mpPlayer.getStompFeedback();
							mpPlayer.setVelocity(playerVelocity);
							mpPlayer.resetJumpCount();
							SoundSystem.Instance.Play("SoundSE105.wav");
							Achievement.ReportWonRival();
							miss(ChariVehicle.MISS.CRASH);
						}else{
							Achievement.ReportLoseRival();
							mpPlayer.miss(ChariVehicle.MISS.CRASH);
						}
					}
				}
			}
		}
		/// <summary>
		/// Waking is one-way; nothing in this class clears bit 0x04.
		/// </summary>
		private void onTriggerEnter()
		{
			mFlags |= 0x04;
			SoundSystem.Instance.Play("SoundSE402_LR.wav");
		}
		/// <summary>
		/// The rival is invisible until it wakes.
		/// </summary>
		public override void onDraw()
		{
			if((mFlags&0x04) != 0x00)
			{
				base.onDraw();
			}
		}
		/// <summary>
		/// Flags are copied too, so cloning an awake rival gives an awake copy.
		/// </summary>
		public override ChariObject onDupeWithOffset(ref Vector2 offset)
		{
			ChariGimmickRival self = new ChariGimmickRival();
			self.mInfo = mInfo;
			self.mInfo.mPos += offset;
			self.mFlags = mFlags;
			return self;
		}
	}
}
