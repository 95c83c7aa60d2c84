/*
 * Holds a set of textured quads placed along the course and draws those that overlap the camera
 * window horizontally. Block data arrives through setBillboardPoints, either as flat groups of six
 * floats or as copies of another billboard's blocks shifted by an offset. onInitialize reads the
 * texture size, then bakes each block's four world-space corners and bounding box once through
 * calcPointsAndTexcoords, and registers a draw object in the scene's sorted stage list. onDraw
 * maps the cached corners to window space each frame, and onFinalize, which onRestart also calls,
 * unhooks and disposes what onInitialize registered.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;   // SCE.PSE.Core.Component
using Sce.PlayStation.Core.Environment;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D.Base;   // SCE.PSE.Core.Component

using static Sample.Game;

namespace Syvatro
{
    //--------------------------------------------------------------------------
    /**
      * @brief ビルボードクラス
    */
    public class ChariBillboard : ChariObject
    {
        /// <summary>
        /// One quad of the billboard. Its inputs are position, scale, rotation in degrees and
        /// depth, and calcPointsAndTexcoords fills in its four world-space corners and their
        /// axis-aligned bounds.
        /// </summary>
        public class OneBlock
        {
            public Vector2 mPos;
            public Vector2 mScale;
            public float mRotateZ;
            public float mPosZ;

            /// <summary>
            /// World-space bounds of mPoints, valid only after calcPointsAndTexcoords has run;
            /// onDraw compares the X pair with the camera window to skip blocks that are off
            /// screen.
            /// </summary>
            public float mMinX;
            public float mMaxX;
            public float mMinY;
            public float mMaxY;

            public bool mSelected;


            /// <summary>
            /// Corners in the order right-top, left-top, left-bottom, right-bottom of the unrotated
            /// quad, matching the uv order used in onDraw.
            /// </summary>
            public Vector2[] mPoints = new Vector2[4];

            public OneBlock()
            {
                mPos = Vector2.Zero;
                mScale = Vector2.Zero;
            }

            /// <summary>
            /// Copies only the placement: the new corners are zero vectors until they are
            /// recomputed, and the selection flag is cleared.
            /// </summary>
            public OneBlock(OneBlock ob)
            {
                mPos = ob.mPos;
                mScale = ob.mScale;
                mRotateZ = ob.mRotateZ;
                mPosZ = ob.mPosZ;
                mSelected = false;
            }

            public OneBlock(Vector2 vec, Vector2 scale, float rotateZ, float posZ)
            {
                mPos = vec;
                mScale = scale;
                mRotateZ = rotateZ;
                mPosZ = posZ;
                mSelected = false;
            }
        };

        //--------------------------------------------------------------------------
        List<OneBlock> mBlockList = new List<OneBlock> ();

        //--------------------------------------------------------------------------
        // VRAMに用意してあるビルボードテクスチャの場所
        int mTexIndex = 0;

        //--------------------------------------------------------------------------
        float mTexWidth;
        /// <summary>
        /// Together with mTexWidth, this is read in onInitialize; a zero in either makes onDraw
        /// draw nothing.
        /// </summary>
        float mTexHeight;

        /// <summary>
        /// First camera found in onInitialize. onDraw dereferences it, so a camera must already be
        /// in the object tree when this object initializes.
        /// </summary>
        ChariCamera mpCamera;

        //--------------------------------------------------------------------------
        public ChariBillboard()
        {
            setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_BILLBOARD);
            setExecutionOrder(-1);
            setTriggerOrder(-1);
            setDrawOrder((int)CHARI_DRAW_STAGE_ENUM.CHARI_DRAW_ABOVE_PLAYER);
            setDrawLowerOrder((int)CHARI_DRAW_STAGE_ENUM.CHARI_DRAW_ABOVE_PLAYER_BACK);
            setDrawTextOrder(-1);
        }

        //--------------------------------------------------------------------------
        public void setBillboardPoints(List<float> points, int texIndex)
        {
            // Reads six floats per block: x, y, scale x, scale y, rotation in degrees and depth.
            // The count must be a multiple of six. Blocks are appended, so repeated calls
            // accumulate.
            int count = points.Count;

            for (int num = 0; num < count; num += 6)
            {
                Vector2 p = new Vector2(points[num]
                                        , points[num + 1]
                                        );
                Vector2 scale = new Vector2(points[num + 2]
                                        , points[num + 3]
                                        );

                float rotZ = points[num + 4];
                float posZ= points[num + 5];

                OneBlock ob = new OneBlock(p, scale, rotZ, posZ);
                mBlockList.Add(ob);
            }

            // One texture index serves every block, and the last call sets it.
            mTexIndex = texIndex;
        }

        /// <summary>
        /// Builds fresh OneBlock copies shifted by offset, so no block is shared with the source
        /// list; only the position changes.
        /// </summary>
        public void setBillboardPoints(List<OneBlock> points, Vector2 offset, int texIndex)
        {
            int count = points.Count;
            for (int i = 0; i < count; ++i)
            {
                Vector2 p = points[i].mPos;
                p += offset;
                Vector2 scale = points[i].mScale;
                float rotZ = points[i].mRotateZ;
                float posZ = points[i].mPosZ;
                OneBlock ob = new OneBlock(p, scale, rotZ, posZ);
                mBlockList.Add(ob);
            }

            mTexIndex = texIndex;
        }

        //--------------------------------------------------------------------------
        public List<OneBlock> getBlockList()
        {
            return mBlockList;
        }

        public void getTexIndex(ref int texIndex)
        {
            texIndex = mTexIndex;
        }

        //--------------------------------------------------------------------------
        public void calcPointsAndTexcoords()
        {
            // Unit square centred on the origin. Each block restarts from it, so recomputing never
            // compounds earlier transforms.
            Vector2[] defPoint = new Vector2[4];
            {
                defPoint[0] = new Vector2(0.5f, 0.5f);
                defPoint[1] = new Vector2(-0.5f, 0.5f);
                defPoint[2] = new Vector2(-0.5f, -0.5f);
                defPoint[3] = new Vector2(0.5f, -0.5f);
            }

            int count = mBlockList.Count;
            for (int i = 0; i < count; ++i)
            {
                OneBlock ob = mBlockList[i];

                // 頂点初期化
                for (int j = 0; j < 4; ++j)
                {
                    ob.mPoints[j] = defPoint[j];
                }

                // The global billboard draw scale multiplies each block's own scale.
                Vector2 scale = ob.mScale * sDrawBillboardScale;
                Matrix3 m = Matrix3.Scale(scale);

                // Degrees are rescaled so that a full turn is 256 units, and the sign is flipped,
                // so 90 degrees becomes -64. Translation to mPos is then combined, so with
                // rotation 0 and an effective scale of (4, 2) the corners land at mPos plus (2,
                // 1), (-2, 1), (-2, -1) and (2, -1).
                m = ChariMath.Mtx23RotFIdx(-ob.mRotateZ * 256.0f / 360.0f) * m;
                m = ChariMath.Mtx23MultTranslate(ob.mPos, m);

                // 頂点変換
                for (int j = 0; j < 4; ++j)
                {
                    ob.mPoints[j] = ChariMath.Vec2Transform(m, ob.mPoints[j]);
                }

                // ウインドウで判定のために
                ob.mMaxX = ob.mMinX = ob.mPoints[0].X;
                ob.mMaxY = ob.mMinY = ob.mPoints[0].Y;
                for (int j = 1; j < 4; ++j)
                {
                    if (ob.mMinX > ob.mPoints[j].X)
                    {
                        ob.mMinX = ob.mPoints[j].X;
                    }
                    if (ob.mMaxX < ob.mPoints[j].X)
                    {
                        ob.mMaxX = ob.mPoints[j].X;
                    }
                    if (ob.mMinY > ob.mPoints[j].Y)
                    {
                        ob.mMinY = ob.mPoints[j].Y;
                    }
                    if (ob.mMaxY < ob.mPoints[j].Y)
                    {
                        ob.mMaxY = ob.mPoints[j].Y;
                    }
                }
            }
        }



        /// <summary>
        /// Sprite wrapped by mNewDrawObject; onFinalize removes it from the scene root.
        /// </summary>
        public SpriteUV mSprite;
        public ChariDrawObject mNewDrawObject;

        public override void onInitialize()
        {
            ChariComponent root = ChariComponent.getRoot();
            mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);


            // Must run after setBillboardPoints, because mTexIndex selects the size entry; a
            // missing registry or an index out of range gives zeros.
            ChariSkinTexture.getBillboardSizeStatic(mTexIndex, ref mTexWidth, ref mTexHeight);
            // Corners are baked only here, so later placement changes need another call.
            calcPointsAndTexcoords();

            mSprite = new SpriteUV();
            // The stage list is re-sorted by ascending mOrder after each add so that the new entry
            // takes its draw position.
            mNewDrawObject = new ChariDrawObject("billboard", mSprite, mSprite.Position, getDrawOrder());
            MainScene.getRoot().m_stageList.Add(mNewDrawObject);
            MainScene.getRoot().m_stageList.Sort((ChariDrawObject x, ChariDrawObject y) => { return x.mOrder - y.mOrder; });
            mNewDrawObject.mDrawUpdate += this.draw;


            // When the renderer reports the slot derived from mTexIndex as registered, the size is
            // fixed at 128 by 128. This replaces the registry value and so also lifts the
            // zero-size skip in onDraw.
            int i = 80 + mTexIndex;
            if (Renderer.isRegistered(68 + i))
            {
                mTexWidth = 128.0f;
                mTexHeight = 128.0f;
            }
        }

        public override void onRestart()
        {
            // Only tears down the draw registration; nothing here re-creates it.
            onFinalize();
        }

        public override void onFinalize()
        {
            // The null check makes a second call harmless, for example onRestart followed by
            // onFinalize.
            if (mNewDrawObject != null)
            {
                MainScene.getRoot().m_stageList.Remove(mNewDrawObject);
                mNewDrawObject.mDrawUpdate -= this.draw;
                mNewDrawObject.Dispose();
                mNewDrawObject = null;
                MainScene.getRoot().RemoveChild(mSprite, true);
                mSprite = null;
            }
        }

        public override void onDraw()
        {
            Matrix3 cws02Mtx = mpCamera.getWorldToWindowMtx();

            float cWinMinX = mpCamera.getWindowMinX();
            float cWinMaxX = mpCamera.getWindowMaxX();

            Vector2[] s = new Vector2[4];

            // 不正なファイルなら、ＯＵＴ
            if (mTexWidth != 0.0f && mTexHeight != 0.0f)
            {
                // UVs follow the corner order of mPoints, so corner (+0.5, +0.5) samples (1, 1)
                // and the whole texture spans each quad.
                Vector2[] uv = new Vector2[4];
                {
                    uv[0] = new Vector2(1.0f, 1.0f);
                    uv[1] = new Vector2(0.0f, 1.0f);
                    uv[2] = new Vector2(0.0f, 0.0f);
                    uv[3] = new Vector2(1.0f, 0.0f);
                }

                int count = mBlockList.Count;
                for (int i = 0; i < count; ++i)
                {
                    OneBlock ob = mBlockList[i];

                    // 画面外ＯＵＴ
                    if (ob.mMinX > cWinMaxX || ob.mMaxX < cWinMinX)
                    {
                        // Only the horizontal extent is tested; a block that overlaps the window
                        // in X is drawn even if it lies above or below it.
                        continue;
                    }

                    for (int j = 0; j < 4; ++j)
                    {
                        s[j] = ChariMath.Vec2Transform(cws02Mtx, ob.mPoints[j]);
                    }

                    float z = ob.mPosZ;
                    // Depth is clamped from above only, so smaller values, negatives included,
                    // pass through before scaling by sDrawOffsetScale.
                    if (z > sBillboardMaxZ) z = sBillboardMaxZ;

                    Renderer.DrawRequestRT_LT_LB_RB(37 + mTexIndex, s, uv, -1.0f, z * sDrawOffsetScale, false);
                }
            }
        }

        public override ChariObject onDupeWithOffset(ref Vector2 offset)
        {
            // The copy gets shifted block copies and the same texture index; its corners are
            // computed when it initializes.
            ChariBillboard pBb = new ChariBillboard();
            pBb.setBillboardPoints(getBlockList(), offset, mTexIndex);
            return pBb;
        }
    }

    public class UIAssist
    {
        public Vector2 mPos;

        public UIAssist()
        {
            mPos = Vector2.Zero;
        }
    }
}
