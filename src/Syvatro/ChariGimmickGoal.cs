/*
 * Places a goal post at a world position with a rotation, draws it as a textured quad and ends the
 * run when the player reaches it. setGoalPos stores the placement. onInitialize reads it to bake
 * the four world-space corners, looks up the game manager, player vehicle and camera, and
 * registers a draw object in the scene's sorted stage list. Each collision check compares the
 * player's front edge with the post's X, and on the first crossing while the game is running it
 * flags goal and game over and stops scrolling. editAddOffset moves position and corners together,
 * and onFinalize, also run by onRestart, unhooks the draw object.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D.Base;   // SCE.PSE.Core.Component

using static Sample.Game;
using Sample;


namespace Syvatro
{
    //--------------------------------------------------------------------------
    /**
      * @brief ゴールクラス
    */
    public class ChariGimmickGoal : ChariObject
    {
        /// <summary>
        /// Asset size times transform scale gives the post size: half height is 0.5 × 10 × 5 = 25,
        /// and top offset is 53.333332 − 25 = 28.333332, so before rotation the quad spans 28.33
        /// above mPosY and 25 below it. Static initializers run in text order, so sHalfHeight must
        /// stay above sTopOffset.
        /// </summary>
        public static float sTransformScaleX = 0.6785f;
        public static float sTransformScaleY = 5.0f;
        public static float sMeshBillboardAssetX = 10.0f;
        public static float sMeshBillboardAssetY = 10.0f;
        public static float sHalfHeight      = (0.5f * sMeshBillboardAssetY * sTransformScaleY);
        public static float sHalfWidth       = 3.3333333f;
        public static float sTopOffset       = (53.333332f - sHalfHeight);

        /// <summary>
        /// These three are looked up once in onInitialize, and the collision and draw paths
        /// dereference them, so the objects must already exist in the tree.
        /// </summary>
        private ChariGameManager mpGameManager;
        private ChariVehicle mpPlayer;
        private ChariCamera mpCamera;

        //--------------------------------------------------------------------------
        private float mPosX;
        private float mPosY;
        private float mRotZ;

        //--------------------------------------------------------------------------
        private float mS0;
        /// <summary>
        /// With mS0, mT0 and mT1, these form the texture coordinate range, set to the full 0 to 1
        /// square in onInitialize.
        /// </summary>
        private float mS1;
        private float mT0;
        private float mT1;

        /// <summary>
        /// World-space corners in the order right-top, left-top, left-bottom, right-bottom before
        /// rotation, matching the uv order in onDraw.
        /// </summary>
        private Vector2[] mPoints = new Vector2[4];

        //--------------------------------------------------------------------------
        public SpriteUV mSprite;
        public ChariDrawObject mNewDrawObject;


        //--------------------------------------------------------------------------
        public ChariGimmickGoal()
        {
            setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GOAL);
            setExecutionOrder((int)_COE_.CHARI_OBJECT_EXEC_GIMMICK_GOAL);
            setTriggerOrder((int)_COT_.CHARI_OBJECT_TRIG_GIMMICK_GOAL);
            setDrawOrder((int)CHARI_DRAW_STAGE_ENUM.CHARI_DRAW_STAGE_GOAL);
            setDrawLowerOrder((int)CHARI_DRAW_STAGE_ENUM.CHARI_DRAW_STAGE_GOAL);
            setDrawTextOrder((int)_COD_DT_.CHARI_OBJECT_DTXT_GIMMICK_GOAL);
        }

        //--------------------------------------------------------------------------
        public void setGoalPos(float posX, float posY, float rotZ)
        {
            // Collision reads mPosX on each check, so a later call changes the trigger line
            // immediately.
            mPosX = posX;
            mPosY = posY;
            mRotZ = rotZ;
        }

        /// <summary>
        /// 初期化時に実行される関数です。
        /// テクスチャ、ビルボード等の設定やメモリ確保等を行ってください。
        /// </summary>
        public override void onInitialize()
        {
            ChariComponent root = ChariComponent.getRoot();
            mpGameManager = (ChariGameManager)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
            mpPlayer = (ChariVehicle)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_VEHICLE);
            mpCamera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);


            int cTexIndex = ChariCourseDefinition.getThemeStatic();
            mS0 = 0.0f;
            mT0 = 0.0f;
            mS1 = 1.0f;
            mT1 = 1.0f;
            // Width&Hight:10.0f
            // 0.6785f、5.0fを掛けた。
            // 画像が縦長になるように拡大
            // ベース版画像サイズと360位相の制限から


            Vector2 v2 = new Vector2(mPosX, mPosY);
            Vector2[] vertex = new Vector2[4];
            {
                vertex[0] = new Vector2(sHalfWidth, sTopOffset);
                vertex[1] = new Vector2(-sHalfWidth, sTopOffset);
                vertex[2] = new Vector2(-sHalfWidth, -sHalfHeight);
                vertex[3] = new Vector2(sHalfWidth, -sHalfHeight);
            }
            // Degrees are rescaled so that a full turn is 256 units, with the sign flipped, so 45
            // degrees becomes -32; translation to the goal position is combined after rotation.
            Matrix3 m = ChariMath.Mtx23RotFIdx(-mRotZ * 256.0f / 360.0f);
            Matrix3 m2 = ChariMath.Mtx23MultTranslate(v2, m); // カメラ座標系から見てね

            // 頂点回転
            for (int i = 0; i < 4; ++i)
            {
                // Corners are computed once here; setGoalPos after initialize does not move them,
                // editAddOffset moves them with the goal.
                mPoints[i] = ChariMath.Vec2Transform(m2, vertex[i]);
            }

            mSprite = new SpriteUV();
            // The stage list is re-sorted by ascending mOrder after the add so the new entry takes
            // its draw position.
            mNewDrawObject = new ChariDrawObject("goal", mSprite, mSprite.Position, getDrawOrder());
            MainScene.getRoot().m_stageList.Add(mNewDrawObject);
            MainScene.getRoot().m_stageList.Sort((ChariDrawObject x, ChariDrawObject y) => { return x.mOrder - y.mOrder; });
            mNewDrawObject.mDrawUpdate += this.draw;
        }

        public override void onRestart()
        {
            // Only tears down; nothing here rebuilds the draw object.
            onFinalize();
        }

        /// <summary>
        /// 終了時に実行される関数です。
        /// テクスチャ等の破棄やメモリ解放を行ってください。
        /// </summary>
        public override void onFinalize()
        {
            // The null check makes repeated calls harmless.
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

        /// <summary>
        /// 各種当たり判定に使う関数。
        /// 今のところ、プレイヤーとのコリジョンチェックに使ってます。
        /// </summary>
        public override void onCheckCollision()
        {
            Vector2 pos = mpPlayer.getPos();
            // Adding the collider radius tests the vehicle's front edge rather than its centre.
            float posX = pos.X + ChariVehicle.sColliderRadius;

            // The threshold is half the scaled asset width, 0.5 × 10 × 0.6785 = 3.3925 past mPosX,
            // so with mPosX = 1000 a front edge at 1003.3925 triggers.
            if (posX >= mPosX + (0.5f * 10.0f * 0.6785f))
            {
                onTriggerEnter();
            }
        }

        //--------------------------------------------------------------------------
        public void onTriggerEnter()
        {
            // These guards keep Goal from repeating on every frame after the crossing, as long as
            // the manager reports the flags that Goal sets.
            if (mpGameManager.IsGoal()) return;
            if (mpGameManager.IsGameover()) return;

            Goal();
        }

        public void Goal()
        {
            mpGameManager.SetGoal(true);
            mpGameManager.Gameover(1);
            // Scrolling stops and the main scene refreshes only after the manager's state has
            // changed.
            MainScene.getRoot().isScrollstop = true;
            MainScene.getRoot().Refresh();
        }

        //--------------------------------------------------------------------------
        public override void onDraw()
        {
            Matrix3 cws02Mtx = mpCamera.getWorldToWindowMtx();

            // もし、１画面に見えていなかったら、ＯＵＴ
            // Culls against the left-top corner only; the goal is skipped once it lies beyond the
            // right window edge.
            if (mPoints[1].X > mpCamera.getWindowMaxX()) return;

            //--------------------------------------------------------------------------
            var uv = new Vector2[4];
            {
                uv[0] = new Vector2(mS1, mT1);
                uv[1] = new Vector2(mS0, mT1);
                uv[2] = new Vector2(mS0, mT0);
                uv[3] = new Vector2(mS1, mT0);
            }

            Vector2[] s = new Vector2[4];
            for (int i = 0; i < 4; ++i)
            {
                s[i] = ChariMath.Vec2Transform(cws02Mtx, mPoints[i]);
            }

            // Drawn at the course-back depth with a zero depth offset.
            Renderer.DrawRequestRT_LT_LB_RB(134, s, uv, sDrawDepthCourseBack, 0.0f, false);
        }

        //--------------------------------------------------------------------------
        public override void onDrawLower()
        {

            Matrix3 cws02DebugMtx = mpCamera.getWorldToWindowDebugMtx();

            Vector2[] ws02 = new Vector2[2];
            {
                // Top and bottom of the post at its X; only the top point's window X is tested
                // below.
                ws02[0] = new Vector2(mPosX, (mPosY + ChariGimmickGoal.sHalfHeight));
                ws02[1] = new Vector2(mPosX, (mPosY - ChariGimmickGoal.sHalfHeight));

                ws02[0] = ChariMath.Vec2Transform(cws02DebugMtx, ws02[0]);
                ws02[1] = ChariMath.Vec2Transform(cws02DebugMtx, ws02[1]);
            }
            float cSS_LCD_WIDTH = 320.0f; // PSPの画面幅
            if (ws02[0].X > cSS_LCD_WIDTH || ws02[0].X < 0)
            {
                return;
            }
        }



        //--------------------------------------------------------------------------
        /**
          * @brief 現在位置、回転を取得する
          * @return なし
        */
        public void getPosAndRot(ref float posX, ref float posY, ref float rotZ)
        {
            posX = mPosX;
            posY = mPosY;
            rotZ = mRotZ;
        }

        /// <summary>
        /// Only a goal at or right of pos.X moves, and the cached corners shift by the same offset
        /// so drawing stays aligned with the new position.
        /// </summary>
        public override void editAddOffset(Vector2 pos, Vector2 offset)
        {
            if (mPosX >= pos.X)
            {
                mPosX += offset.X;
                mPosY += offset.Y;
                for (int i = 0; i < 4; ++i) mPoints[i] += offset;
            }
        }
    }
}
