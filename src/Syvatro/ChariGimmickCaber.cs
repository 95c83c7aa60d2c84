/*
 * Simulates a set of balls that wait until the player vehicle reaches them, then fly, fall, land
 * and bounce on ground found by downward raycasts, and crash the vehicle on contact. Each ball is
 * a OneBlock in a list owned by this object. The list is filled from flat float data or copied
 * from another list with an offset. onInitialize must then derive each ball's trigger line, scale,
 * frame count and collider radii, since the update and collision code rely on them. Each frame,
 * onUpdateFrame moves active balls and runs their timed shutdown; onCheckCollision activates
 * balls, resolves ground contact and tests the vehicle; onDraw emits one rotated quad per visible
 * ball. A ball is retired by clearing its ENABLE flag rather than by removing it from the list.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using static Sample.Game;

namespace Syvatro
{
    //electron calber
    public class ChariGimmickCaber : ChariObject
    {
        /// <summary>
        /// Per-ball state: spawn values set by the constructor stay unchanged for duplication,
        /// derived values are filled by onInitialize, and the rest changes every frame.
        /// </summary>
        public class OneBlock       // caber
        {
            /// <summary>
            /// Current center of the ball, moved by onUpdateFrame and lifted out of the ground by
            /// the collision pass.
            /// </summary>
            public Vector2 mWork;
            /// <summary>
            /// Spawn position, the base for the trigger line and for copies made by
            /// onDupeWithOffset.
            /// </summary>
            public Vector2 mBasePosition;

            public float mCenterX;
            public float mSizeX;
            /// <summary>
            /// World X at which the ball activates: base X plus mCenterX minus half of the absolute
            /// mSizeX.
            /// </summary>
            public float mLeftX;

            public Vector2 mVelocity;
            /// <summary>
            /// Starting velocity kept for duplication; mVelocity is the copy that changes.
            /// </summary>
            public Vector2 mInitialVelocity;
            public Vector2 mAcceleration;
            public float mAngularVelocityZ;
            public float mInitAngVelocityZ;
            public float mActiveTimer;
            /// <summary>
            /// mActiveTimer converted to whole frames: how long after activation AfterEffect waits
            /// before disabling the ball.
            /// </summary>
            public uint mActiveCounter;
            /// <summary>
            /// Fraction of the landing vertical speed returned as upward speed on the first two
            /// landings.
            /// </summary>
            public float mBounciness;
            /// <summary>
            /// Signed spawn value whose magnitude becomes mScale, the quad size and collider scale.
            /// </summary>
            public float mScaleAndAutoSweep;
            public float mScale;
            /// <summary>
            /// Half of mScale: half the quad's side, also used for the off-screen tests.
            /// </summary>
            public float mHalfScale;

            /// <summary>
            /// Bit set of OneBlock_Flags; ENABLE, ACTIVE and EFFECT are the bits read here.
            /// </summary>
            public int mFlags;
            /// <summary>
            /// Update-counter value at which the timed shutdown disables the ball, set when
            /// AfterEffect starts.
            /// </summary>
            public uint mTimer;
            /// <summary>
            /// Number of landings that produced a bounce, capped at two.
            /// </summary>
            public int mPlayCount;

            public float mRotZ;

			/// <summary>
			/// Center before this frame's move, used for drop distance, rolling speed and the
			/// vehicle's previous-frame overlap test.
			/// </summary>
			public Vector2 mColliderPrevCenter;
			public float mColliderRadius;
			/// <summary>
			/// Squared sum of the vehicle and ball collider radii, so overlap tests compare squared
			/// distances without a square root.
			/// </summary>
			public float mColliderConst;
            /// <summary>
            /// AfterEffect state: 0 start, 1 waiting for mTimer, 2 finished.
            /// </summary>
            public byte mAfterEffectStep;
            public bool mAutoSweep;
            /// <summary>
            /// Set when no ground lies within reach below the ball; while set, the edge probes are
            /// skipped and rolling spin is not updated.
            /// </summary>
            public bool mIsFalling;
            /// <summary>
            /// One-shot flag: the next check against the player skips this ball and clears the
            /// flag.
            /// </summary>
            public bool mSkipCollision;

            public OneBlock()
            {
            }
            /// <summary>
            /// Builds a new block from the listed fields of an existing one.
            /// </summary>
            public OneBlock(OneBlock ob)
            {
                mWork = ob.mWork;
                mBasePosition = ob.mBasePosition;
                mCenterX = ob.mCenterX;
                mSizeX = ob.mSizeX;
                mLeftX = ob.mLeftX;
                mVelocity = ob.mVelocity;
                mInitialVelocity = ob.mInitialVelocity;
                mAcceleration = ob.mAcceleration;
                mAngularVelocityZ = ob.mAngularVelocityZ;
                mInitAngVelocityZ = ob.mInitAngVelocityZ;
                mActiveTimer = ob.mActiveTimer;
                mActiveCounter = ob.mActiveCounter;
                mBounciness = ob.mBounciness;
                mScaleAndAutoSweep = ob.mScaleAndAutoSweep;
                mScale = ob.mScale;
                mHalfScale = ob.mHalfScale;
                mFlags = ob.mFlags;
                mTimer = ob.mTimer;
                mPlayCount = ob.mPlayCount;
                mRotZ = ob.mRotZ;
                mAfterEffectStep = ob.mAfterEffectStep;
                mAutoSweep = ob.mAutoSweep;
                mIsFalling = ob.mIsFalling;
                mSkipCollision = ob.mSkipCollision;
            }

            /// <summary>
            /// Spawn constructor: position and velocity are each stored twice so the base copies
            /// survive while mWork and mVelocity change. Derived fields stay zero until
            /// onInitialize runs.
            /// </summary>
            public OneBlock(Vector2 vec, float centerX, float sizeX, Vector2 velocity, Vector2 acceleration, float angularVelocityZ,float activeTimer, float bounciness, float scaleAndAutoSweep, uint flag)
            {
                mWork = vec;
                mBasePosition = vec;
                mCenterX = centerX;
                mSizeX = sizeX;
                mVelocity = velocity;
                mInitialVelocity = velocity;
                mAcceleration = acceleration;
                mAngularVelocityZ = angularVelocityZ;
                mInitAngVelocityZ = angularVelocityZ;
                mActiveTimer = activeTimer;
                mBounciness = bounciness;
                mScaleAndAutoSweep = scaleAndAutoSweep;     // negative value: auto sweep
                // The uint bits are stored as int; callers here pass only ENABLE, so the ball
                // stays idle until triggered.
                mFlags = (int)flag;
                mTimer = 0;
                mPlayCount = 0;
                mRotZ = 0;
                mAfterEffectStep = 0;
                mIsFalling = false;
                mSkipCollision = false;
            }
        }

        /// <summary>
        /// Collider radius of a ball at scale 1, multiplied by mScale in onInitialize.
        /// </summary>
        private const float sColliderRadius = 0.36f; // =electric ball size
        private const float sMaxScale = 64f;

        /// <summary>
        /// All balls owned by this gimmick; entries are retired by flag rather than removed.
        /// </summary>
        List<OneBlock> mBlockList = new List<OneBlock>();

        ChariGameManager mpGameManager;
        ChariRaycast mpRaycast;
        ChariVehicle mpPlayer;
        ChariCamera mpCamera;

        /// <summary>
        /// Lower-left corner of the camera window this frame; auto-sweep balls that pass beyond it
        /// are disabled.
        /// </summary>
        float mWindowMinX;
        float mWindowMinY;

        /// <summary>
        /// Global update counter copied each frame; AfterEffect measures its delay against it.
        /// </summary>
        uint mUpdateCounter;

        public SpriteUV mSprite;
        public ChariDrawObject mNewDrawObject;

        /// <summary>
        /// Registers the object type and its execution, trigger and draw orders with the object
        /// system.
        /// </summary>
        public ChariGimmickCaber()
        {
            setType((int)ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GIMMICK_CABER); 
            setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_CABER);
            setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_CABER);
            setDrawOrder((int)_COD_.CHARI_OBJECT_DRAW_GIMMICK_CABER);
            setDrawLowerOrder((int)_CODD_.CHARI_OBJECT_DLOW_GIMMICK_CABER);
            setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_CABER);
        }

        //start place
		public void setGimmickCaberPoints(List<float> points)
		{
			// Reads twelve floats per ball: position X and Y, center X, size X, velocity X and Y,
			// acceleration X and Y, angular velocity, active time, bounciness and signed scale.
			// Each call appends to the list, and a count that is not a multiple of twelve throws
			// on the last partial group.
			for (int i = 0, size = points.Count; i < size; i += 12)
            {
                var offset = new Vector2();

				offset.X = points[i + 0];
				offset.Y = points[i + 1];
                float centerX = points [i + 2];
                float scaleX = points [i + 3];
				var velocity = new Vector2();

				// Entries 4 and 5 become the ball's starting velocity (the OneBlock velocity
				// argument).
				velocity.X = points[i + 4];
				velocity.Y = points[i + 5];
                var vAcceleration = new Vector2 (points [i + 6], points [i + 7]);
                float fInitAngVelocityZ = points [i + 8];
                float fActiveTimer = points[i + 9];
                float fBounciness = points[i + 10];
                float fScaleAndAutoSweep = points [i + 11];

                // Each ball starts with only ENABLE set, so it does not move before the trigger.
                var oneBlock = new OneBlock(offset, centerX, scaleX, velocity, vAcceleration, fInitAngVelocityZ, fActiveTimer, fBounciness , fScaleAndAutoSweep , (uint)OneBlock_Flags.ENABLE);
                mBlockList.Add(oneBlock);
			}
        }

        /// <summary>
        /// Rebuilds balls from another list's spawn values shifted by offset; current position,
        /// flags, timers and bounce count are not carried over.
        /// </summary>
        public void setGimmickCaberPoints(List<OneBlock> points, Vector2 offset)
        {
            for (int i = 0, size = points.Count; i < size; i ++)
            {
                var centerPos = points[i].mBasePosition;
                centerPos += offset;
                float fCenterX = points[i].mCenterX;
                float fWidthX = points[i].mSizeX;
                var vInitialVelocity = points[i].mInitialVelocity;
                var vAcceleration = points[i].mAcceleration;
                float fInitAngVelocityZ = points[i].mInitAngVelocityZ;
                float fActiveTimer = points[i].mActiveTimer;
                float fBounciness = points[i].mBounciness;
                float fScaleAndAutoSweep = points[i].mScaleAndAutoSweep;
                
                var oneBlock = new OneBlock(centerPos, fCenterX, fWidthX, vInitialVelocity, vAcceleration, fInitAngVelocityZ, fActiveTimer, fBounciness, fScaleAndAutoSweep, (uint)OneBlock_Flags.ENABLE);
                mBlockList.Add(oneBlock);
            }

        }

        public override void onInitialize()
        {
            //// find main object & others
            ChariComponent component = ChariComponent.getRoot();
            // The update, collision and draw passes call into these four objects, so they must
            // exist under the root before this runs.
            mpGameManager = (ChariGameManager)component.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
            mpRaycast = (ChariRaycast)component.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_RAYCAST);
            mpPlayer = (ChariVehicle)component.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
            mpCamera = (ChariCamera)component.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);

            // Derives the values the constructors leave at zero. Example for the trigger line:
            // base X 10, mCenterX 2 and mSizeX -4 give mLeftX 10 + 2 - 2 = 10.
            for (int i = mBlockList.Count, j = 0; j < i; j++)
            {
				OneBlock ob = mBlockList[j];

                ////// init pos
                ob.mLeftX = ob.mBasePosition.X + ob.mCenterX - FMath.Abs(ob.mSizeX) * 0.5f;
                // mScale is the magnitude of the signed value, so -2 and 2 both give scale 2 and
                // half scale 1.
                ob.mScale = FMath.Abs(ob.mScaleAndAutoSweep);
                // Seconds become whole frames, truncated: with a step of 0.02, a timer of 1.5
                // gives 75 frames.
                ob.mActiveCounter = (uint)(ob.mActiveTimer / s_fixedDeltaTime);
                ob.mHalfScale = ob.mScale * 0.5f;

                ////// init scale and auto & initial
                ob.mAutoSweep = ob.mScaleAndAutoSweep < 0;

                ////// init collider
                ob.mColliderPrevCenter = ob.mBasePosition;
                // Example: scale 2 gives a radius of 0.72.
                ob.mColliderRadius = sColliderRadius * ob.mScale;
				// Squared so the vehicle test can compare DistanceSquared directly.
				ob.mColliderConst = (ChariVehicle.sColliderRadius + ob.mColliderRadius) * (ChariVehicle.sColliderRadius + ob.mColliderRadius);
            } 

            mSprite = new SpriteUV();
            mNewDrawObject = new ChariDrawObject("caber", mSprite, mSprite.Position, getDrawOrder());
            MainScene.getRoot().m_stageList.Add(mNewDrawObject);   //mNewDrawObject is drawn using stageList
			// Re-sorts the list ascending by mOrder after the insertion, so the new draw object
			// falls into draw order.
			MainScene.getRoot().m_stageList.Sort(delegate(ChariDrawObject x,ChariDrawObject y) { return x.mOrder-y.mOrder; });


            // Attached last; onFinalize detaches it before disposing the draw object.
            mNewDrawObject.mDrawUpdate += draw;
        }

        /// <summary>
        /// Restart only tears down the draw registration; ball state is not reset here.
        /// </summary>
        public override void onRestart()
        {
            onFinalize();
        }

        /// <summary>
        /// The null check makes a repeated call a no-op, so finalizing after a restart does nothing
        /// more.
        /// </summary>
        public override void onFinalize()
        {
            ////// for draw(billboard)
            if (null != mNewDrawObject)
            {
                // Removed from the stage list and unhooked before Dispose, so nothing draws a
                // disposed object.
                MainScene.getRoot().m_stageList.Remove(mNewDrawObject);
                mNewDrawObject.mDrawUpdate -= draw;
                mNewDrawObject.Dispose();
                mNewDrawObject = null;

                MainScene.getRoot().RemoveChild(mSprite, true);     //addchild's release
                mSprite = null;
            }

        }

        /// <summary>
        /// Returns the live list, not a copy; onDupeWithOffset reads spawn values from it.
        /// </summary>
        public List<OneBlock> getBlockList()
        {
            return mBlockList;
        }

        /// <summary>
        /// Caches the window corner and update counter, then moves each enabled ball and advances
        /// its timed shutdown.
        /// </summary>
        public override void onUpdateFrame()
        {
            ////// get window
            mWindowMinX = mpCamera.getWindowMinX();
            mWindowMinY = mpCamera.getWindowMinY();

            ////// set counter
            mUpdateCounter = (uint)ChariComponent.getRoot().getUpdateCounter();

            for (int i = 0, size = mBlockList.Count; i < size; i++)
            {
				OneBlock ob = mBlockList[i];

				//// skip
                if ((ob.mFlags & (int)OneBlock_Flags.ENABLE) == 0)
                {
                    continue;
                }

                //// update
                onUpdateFrame(ob);

				//// effect
                if ((ob.mFlags & (int)OneBlock_Flags.EFFECT) != 0)
                {
                    // Runs after the move, so a ball disabled here has still moved this frame.
                    AfterEffect(ob);
                }
			}
        }

        /// onupdate One frame
        private void onUpdateFrame(OneBlock oneBlock)
        {
            // Moves one ball with a semi-implicit Euler step: acceleration changes velocity,
            // velocity changes position, then a fixed amount is taken from vertical velocity for
            // the next frame. Idle balls stay at spawn until onTriggerEnter sets ACTIVE.
            if ((oneBlock.mFlags & (int)OneBlock_Flags.ACTIVE) == 0) return;

            if (oneBlock.mAutoSweep)     // auto-sweep
            {
                // True once the ball's top edge is below the window's bottom or its right edge is
                // left of the window's left edge.
                if (oneBlock.mWork.Y + oneBlock.mHalfScale < mWindowMinY || oneBlock.mWork.X + oneBlock.mHalfScale < mWindowMinX)
                {
                    oneBlock.mFlags &= ~(int)OneBlock_Flags.ENABLE;
                    return;
                }
            }

            oneBlock.mVelocity += oneBlock.mAcceleration * s_fixedDeltaTime;
            
            // Saved before the move; the collision pass needs the previous center.
            oneBlock.mColliderPrevCenter = oneBlock.mWork;
            oneBlock.mWork += oneBlock.mVelocity * s_fixedDeltaTime;
            
            // Applied after the move, so it first affects position on the next frame. Example:
            // velocity (1, 0) with no acceleration moves one step's worth in X, then vertical
            // velocity becomes -0.24525.
            oneBlock.mVelocity.Y -= 0.245250f; 
            // Spin set by the collision pass is integrated here on the following frame.
            oneBlock.mRotZ += oneBlock.mAngularVelocityZ * s_fixedDeltaTime;
        }
        
        //after effect
        private void AfterEffect(OneBlock oneBlock)
        {
            // Timed shutdown started by the trigger: step 0 sets mTimer to the counter plus
            // mActiveCounter, step 1 waits, then the ball loses ENABLE and the step becomes 2.
            // Example: counter 500 and 75 frames give mTimer 575, and the ball is disabled on the
            // first update with the counter at 575.
            switch (oneBlock.mAfterEffectStep)
            {
                case 0:
                    ////// begin
                    oneBlock.mTimer = mUpdateCounter + oneBlock.mActiveCounter;
                    // With mActiveCounter 0 the timer equals the counter, so the ball is disabled
                    // on the frame the shutdown starts.
                    if (mUpdateCounter < oneBlock.mTimer)
                    {
                        oneBlock.mAfterEffectStep = 1;
                        return;
                    }
                    break;
				case 1:
                    if (mUpdateCounter < oneBlock.mTimer)
                    {
                        oneBlock.mAfterEffectStep = 1;
                        return;
                    }
                    break;
				case 2:
                    break;
                // Unknown step values leave the ball untouched.
                default:
                    return;
            }

			////// before end
			oneBlock.mFlags &= ~(int)OneBlock_Flags.ENABLE;
			oneBlock.mAfterEffectStep = 2;
        }

        /// <summary>
        /// Inactive balls activate when the vehicle's front edge reaches mLeftX, and active ones
        /// resolve ground contact; the vehicle test runs after all balls.
        /// </summary>
        public override void onCheckCollision()
        {
            Vector2 posMain = mpPlayer.getPos();
            // Vehicle X shifted by its collider radius, so the trigger fires when that front edge
            // crosses the line.
            float xMain = posMain.X + ChariVehicle.sColliderRadius;

            for (int i = 0, size = mBlockList.Count; i < size; i++)
            {
                OneBlock oneBlock = mBlockList[i];

                ///// skip
                if ((oneBlock.mFlags & (int)OneBlock_Flags.ENABLE) == 0)
                {
                    continue;
                }
                else if ((oneBlock.mFlags & (int)OneBlock_Flags.ACTIVE) == 0)
                {
                    // A ball activated here gets no ground check until the next frame.
                    if (xMain >= oneBlock.mLeftX)
                    {
                        onTriggerEnter(oneBlock);
                    }
                } 
                else
                //// check collision oneblock - ground
                    onCheckCollision(oneBlock);
            }
            
            //check collision player - block
            onCheckCollision(mpPlayer);
        }

        /// <summary>
        /// Once ACTIVE is set the caller no longer reaches this, so the sound plays once per
        /// activation.
        /// </summary>
        private void onTriggerEnter(OneBlock oneBlock)
        {
            oneBlock.mFlags |= (int)OneBlock_Flags.ACTIVE;
            oneBlock.mFlags |= (int)OneBlock_Flags.EFFECT;
            oneBlock.mAfterEffectStep = 0;
			
			//play SE
			Sample.Support.SoundSystem.Instance.Play ("SoundSE501.wav");
        }

        
        /// <summary>
        /// Resolves ground contact with downward raycasts, applies landings and bounces, and sets
        /// rolling spin from the actual movement.
        /// </summary>
        private void onCheckCollision(OneBlock oneBlock)
        {
            // How far the ball moved down this frame, clamped to zero when it moved up. Adding it
            // to the ray start puts the start at the top of the ball's previous position.
            float dropDistance = oneBlock.mColliderPrevCenter.Y - oneBlock.mWork.Y;
            if (dropDistance < 0.0f) dropDistance = 0;

            // Search length passed to every raycast below.
            float maxDist = 20000;
            
            //check neighbor
            bool bHitDown = false;                   //Down hit
            float hitDeltaDown = 0;
            Vector2 posInter = Vector2.Zero;
            Vector2 normalInter = Vector2.Zero;            // contact grounded angle
            Vector2 posHit = new Vector2(oneBlock.mWork.X, oneBlock.mWork.Y + oneBlock.mColliderRadius + dropDistance);

            bHitDown = mpRaycast.raycastDown(posHit, ref posInter, true, ref normalInter, true, maxDist, true);
            // Positive when the ball's bottom is below the hit surface. Example: center Y 5,
            // radius 0.72 and surface 4.5 give 4.5 - 4.28 = 0.22, so the ball is lifted to 5.22.
            hitDeltaDown = posInter.Y - (oneBlock.mWork.Y - oneBlock.mColliderRadius);    //pos - overlaped Y

            bool bHitDownLeft = false;
            float hitDeltaDownLeft = 0;
            
            bool bHitDownRight = false;
            float hitDeltaDownRight = 0;
            
            bool bAlsoIsHit = false;
            bool bLanded = false;
            // The landing sets the vertical speed to 0, so the bounce takes it from here.
            float landingVelocityY = oneBlock.mVelocity.Y;

            // A hit with overlap lifts the ball and stops vertical motion; it counts as a landing
            // only if the ball was falling.
            if (bHitDown && hitDeltaDown > 0)
            {
                oneBlock.mWork.Y += hitDeltaDown;
                if (oneBlock.mIsFalling)
                {
                    oneBlock.mIsFalling = false;
                    bLanded = true;
                }
                bAlsoIsHit = true;
                oneBlock.mVelocity.Y = 0;
            }
            else
            {
                // Edge probes run only for a grounded ball, letting a surface under either side
                // hold it when the center ray finds no overlap.
                if (!oneBlock.mIsFalling)     //mIsFalling == false
                {   
                    Vector2 posHitSideLeft = new Vector2(oneBlock.mWork.X - oneBlock.mColliderRadius, oneBlock.mWork.Y + oneBlock.mColliderRadius + dropDistance);
                    Vector2 posInterSideLeft = Vector2.Zero;
                    Vector2 normalInterLeft = Vector2.Zero;

                    bHitDownLeft = mpRaycast.raycastDown(posHitSideLeft, ref posInterSideLeft, true, ref normalInterLeft, true, maxDist, true);
                    hitDeltaDownLeft = posInterSideLeft.Y - (oneBlock.mWork.Y - oneBlock.mColliderRadius);
                    
                    if (bHitDownLeft && hitDeltaDownLeft > 0)
                    {
                        oneBlock.mWork.Y += hitDeltaDownLeft;

                        bAlsoIsHit = true;
                        oneBlock.mVelocity.Y = 0;
                    }

                    // The right probe runs only if the left one did not lift the ball.
                    if (!bAlsoIsHit)
                    {
                        //check right front corner
                        Vector2 posHitSideRight = new Vector2(oneBlock.mWork.X + oneBlock.mColliderRadius, oneBlock.mWork.Y + oneBlock.mColliderRadius + dropDistance);
                        Vector2 posInterSideRight = Vector2.Zero;
                        Vector2 normalInterRight = Vector2.Zero;

                        bHitDownRight = mpRaycast.raycastDown(posHitSideRight, ref posInterSideRight, true, ref normalInterRight, true, maxDist, true);
                        hitDeltaDownRight = posInterSideRight.Y - (oneBlock.mWork.Y - oneBlock.mColliderRadius);
                        
                        if (bHitDownRight && hitDeltaDownRight > 0)
                        {
                            oneBlock.mWork.Y += hitDeltaDownRight;
							
                            bAlsoIsHit = true;
                            oneBlock.mVelocity.Y = 0;
                        }
                    }
                }
            }

            //// get inside 
            if (!bAlsoIsHit)
            {
				// Without a lift, the ball still counts as grounded when any ray's surface lies at
				// most 1 unit below its bottom. Example: a surface 0.5 below gives -0.5, grounded;
				// 1.5 below gives -1.5, falling.
				if ((bHitDown && hitDeltaDown >= -1.0f) || (bHitDownLeft && hitDeltaDownLeft >= -1.0f) || (bHitDownRight && hitDeltaDownRight >= -1.0f))
				{
					//not falling
				}
				else
				{
					oneBlock.mIsFalling = true;
				}
            }

            // Only the first two landings bounce; later ones keep vertical speed at 0. Example:
            // landing speed -4 with bounciness 0.5 gives upward speed 2.
            if (bLanded)
            {
                if (oneBlock.mPlayCount < 2)
                {
                    oneBlock.mPlayCount++;
                    
                    if (landingVelocityY < 0)
                    {
                        oneBlock.mVelocity.Y = -landingVelocityY * oneBlock.mBounciness;
                    } 
                }
            }

            if (!oneBlock.mIsFalling)
            {
                //// rotation
                Vector2 moveDelta = oneBlock.mWork - oneBlock.mColliderPrevCenter;
                // The displacement includes this frame's ground lift, because mWork was corrected
                // after the previous center was saved.
                float moveDist = Vector2.Length(moveDelta);

                // Signed by horizontal direction, so moving left reverses the spin.
                if (moveDelta.X < 0)
                {
                    moveDist = -moveDist;
                }
                
                float velocityMain = moveDist / s_fixedDeltaTime;
                float angularSpeed = velocityMain / oneBlock.mColliderRadius;

                // Example: with a step of 0.02 and 0.1 moved right, speed is 5; radius 0.72 gives
                // about 6.94 rad/s, stored as about -397.9 degrees per second.
                oneBlock.mAngularVelocityZ = -angularSpeed * 57.295780f;        // rad2deg
            }
            
        }

        /// <summary>
        /// Crashes the vehicle when a ball overlaps it now but their previous-frame centers were
        /// apart, so only the frame contact begins can crash; an overlap that already existed last
        /// frame does not.
        /// </summary>
        private void onCheckCollision(ChariVehicle pVehicle)
        {
            Vector2 vehicleCenter = pVehicle.getCenterPos(); 
			Vector2 vehiclePrevCenter = pVehicle.getPrevCenterPos();    
            
            for (int i = 0, size = mBlockList.Count; i < size; i++)
            {
                OneBlock oneBlock = mBlockList[i];
                // The skip flag is consumed only by checks against the player vehicle.
                if (pVehicle == mpPlayer)
                {
                    if (oneBlock.mSkipCollision)
                    {
                        oneBlock.mSkipCollision = false;
                        continue;
                    }
                }

                ///// skip
                if ((oneBlock.mFlags & ((int)OneBlock_Flags.ENABLE | (int)OneBlock_Flags.ACTIVE)) != ((int)OneBlock_Flags.ENABLE | (int)OneBlock_Flags.ACTIVE))
                    continue;

                //// distance check
                if (Vector2.DistanceSquared(vehicleCenter, oneBlock.mWork) > oneBlock.mColliderConst)
                    continue;

                //// if Missed?
                if (Vector2.DistanceSquared(vehiclePrevCenter, oneBlock.mColliderPrevCenter) > oneBlock.mColliderConst)
                    pVehicle.miss(ChariVehicle.MISS.CRASH);
            }

        }

        /// <summary>
        /// Draws each enabled, active ball inside the window's horizontal span as a quad of side
        /// mScale, rotated by mRotZ about its center.
        /// </summary>
        public override void onDraw()
        {
            //// set camera
            Matrix3 worldToWindow = mpCamera.getWorldToWindowMtx();
            float minX = mpCamera.getWindowMinX();
            float maxX = mpCamera.getWindowMaxX();

            ////// uv
            Vector2[] vecUV = new Vector2[4];
            Vector2[] vertDraw = new Vector2[4];
            
            // UVs follow the same right-top, left-top, left-bottom, right-bottom order as the
            // vertices and the renderer call's name.
            vecUV[0] = new Vector2(1, 1);
            vecUV[1] = new Vector2(0, 1);
            vecUV[2] = new Vector2(0, 0);
            vecUV[3] = new Vector2(1, 0);

            ////// draw block
            for (int i = 0, size = mBlockList.Count; i < size; i++)
            {
                var ob = mBlockList[i];

                //// skip
                if ((ob.mFlags & ((int)OneBlock_Flags.ENABLE | (int)OneBlock_Flags.ACTIVE)) != ((int)OneBlock_Flags.ENABLE | (int)OneBlock_Flags.ACTIVE))
                    continue;

                //// calculate
                float halfScale = ob.mHalfScale;
                float leftX = ob.mWork.X - halfScale;
                float rightX = ob.mWork.X + halfScale;

                //// skip if out of window
                if (leftX > maxX || rightX < minX)
                    continue;

                //// setTransform
                // 2d
                Matrix3 rotation = ChariMath.Mtx23RotFIdx(ob.mRotZ * -0.7111111f);
                // Rotation is applied about the ball's center before translating to mWork; the
                // camera matrix then maps world to window.
                Matrix3 rResult = ChariMath.Mtx23MultTranslate(ob.mWork, rotation);
                rResult = worldToWindow * rResult;

                // Corners in local space, centered on the ball.
                vertDraw[0] = new Vector2(halfScale, halfScale);
                vertDraw[1] = new Vector2(-halfScale, halfScale);
                vertDraw[2] = new Vector2(-halfScale, -halfScale);
                vertDraw[3] = new Vector2(halfScale, -halfScale);

                for (uint ijk = 0; ijk < 4; ijk++)
                    vertDraw[ijk] = ChariMath.Vec2Transform(rResult, vertDraw[ijk]);

                Renderer.DrawRequestRT_LT_LB_RB(147, vertDraw, vecUV, -1, 0, false);
            }
        }

        /// <summary>
        /// The copy gets its own list built from spawn values shifted by offset, and needs its own
        /// onInitialize before use.
        /// </summary>
        public override ChariObject onDupeWithOffset(ref Vector2 offset)
        {
            ChariGimmickCaber pCabers = new ChariGimmickCaber();
            pCabers.setGimmickCaberPoints(getBlockList(), offset);

            return pCabers;
        }
    }
}
