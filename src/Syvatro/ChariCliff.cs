/*
 * Keeps a cliff as a list of points, each made of an X position, an upper Y stored in the vector's
 * Y and a lower Y stored in its Z. Points come from arrays, flat float triples or another cliff's
 * list plus an offset, and they are always appended. getRange takes the first and last X as the
 * horizontal extent. onDrawLower looks up the camera on each call, maps that extent to the debug
 * window and returns early when the cliff lies wholly outside a 320-pixel-wide screen.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
    //--------------------------------------------------------------------------
    /**
      * @brief 崖クラス
    */
    public class ChariCliff : ChariObject
    {
        // 頂点データ
        public List<Vector3> mPointList;

        //--------------------------------------------------------------------------
        public ChariCliff()
        {
            setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CLIFF);
            setExecutionOrder(-1);
            setTriggerOrder(-1);
            setDrawOrder((int)ChariDefinition.CHARI_DRAW_STAGE_ENUM.CHARI_DRAW_STAGE_BACK);
            setDrawLowerOrder((int)ChariDefinition.CHARI_DRAW_STAGE_ENUM.CHARI_DRAW_STAGE_BACK);
            setDrawTextOrder(-1);

            mPointList = new List<Vector3>();
        }

        //--------------------------------------------------------------------------
        // 外部設定用関数

        /**
          * @brief 頂点の値を設定します
          * @param points 頂点のＸ、上端Ｙ、下端Ｙ座標の配列
          * @param num ポイント数
        */
        public void setCliffPoints(Vector3[] points, int num)
        {
            // Copies the first num entries, so num must not exceed the array length.
            for (int i = 0; i < num; ++i)
            {
                Vector3 wk = new Vector3(points[i].X
                                        , points[i].Y
                                        , points[i].Z
                                        );
                mPointList.Add(wk);
            }
        }

        public void setCliffPoints(List<float> points)
        {
            // Reads three floats per point (x, upper y, lower y), so the count must be a multiple
            // of three.
            int num = points.Count;

            for (int i = 0; i < num; i += 3)
            {
                Vector3 wk = new Vector3(points[i]
                                        , points[i+1]
                                        , points[i+2]
                                        );
                mPointList.Add(wk);
            }
        }

        public void setCliffPoints(List<Vector3> points, ref Vector2 offset)
        {
            int num = points.Count;

            for (int i = 0; i < num; ++i)
            {
                Vector3 wk = new Vector3(points[i].X
                                        , points[i].Y
                                        , points[i].Z
                                        );
                wk.X += offset.X;
                // Y and Z are both heights, so both take offset.Y, while a value equal to
                // sPartsDeadLine is kept so that marker does not move. An offset of (10, 5) turns
                // (100, 20, sPartsDeadLine) into (110, 25, sPartsDeadLine).
                if (wk.Y != ChariCliff.sPartsDeadLine)
                {
                    wk.Y += offset.Y;
                }
                if (wk.Z != ChariCliff.sPartsDeadLine)
                {
                    wk.Z += offset.Y;
                }

                mPointList.Add(wk);
            }
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<Vector3> getPointList()
        {
            return mPointList;
        }

        public bool getRange(ref float min, ref float max)
        {
            // Only a null list reports false. At least one point is needed, and the result is the
            // true range only when points are stored in ascending X.
            if (mPointList == null) return false;

            min = mPointList[0].X;
            max = mPointList[mPointList.Count - 1].X;

            return true;
        }

        //--------------------------------------------------------------------------
        /**
         * @brief 1フレーム遅れで描画する関数
        */
        public override void onDrawLower()
        {
            ChariComponent root = ChariComponent.getRoot();

            ChariCamera camera = (ChariCamera)root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_CAMERA);
            Matrix3 cws02DebugMtx = camera.getWorldToWindowDebugMtx();

            // もし、１画面に見えていなかったら、ＯＵＴ
            float minX = 0.0f;
            float maxX = 0.0f;
            // The return value is ignored; minX and maxX are used as filled in.
            getRange(ref minX, ref maxX);

            Vector2[] ws02 = new Vector2[2];
            {
                // Both ends sit on the vehicle's bottom line, so only their window X matters for
                // the test below.
                ws02[0] = new Vector2(minX, ChariVehicle.s_bottomY);
                ws02[1] = new Vector2(maxX, ChariVehicle.s_bottomY);

                ws02[0] = ChariMath.Vec2Transform(cws02DebugMtx, ws02[0]);
                ws02[1] = ChariMath.Vec2Transform(cws02DebugMtx, ws02[1]);
            }
            float cSS_LCD_WIDTH = 320.0f; // PSPの画面幅
            // Skips when the left end is past the right screen edge or the right end is left of 0;
            // for example, window X from 350 to 600 is skipped.
            if (ws02[0].X > cSS_LCD_WIDTH || ws02[1].X < 0)
            {
                return;
            }

            int count = mPointList.Count;
            for (int j = 0; j < count; ++j)
            {
                float x = mPointList[j].X;
                float upperY = mPointList[j].Y;
                float lowerY = mPointList[j].Z;
                    
                ws02[0] = new Vector2(x, upperY);
                ws02[1] = new Vector2(x, lowerY);
                
                ws02[0] = ChariMath.Vec2Transform(cws02DebugMtx, ws02[0]);
                ws02[1] = ChariMath.Vec2Transform(cws02DebugMtx, ws02[1]);
                
                // 画面外ＯＵＴ
                if (ws02[0].X > cSS_LCD_WIDTH || ws02[0].X < 0)
                {
                    continue;
                }
            }
        }

        public override void editAddOffset(Vector2 pos, Vector2 offset)
        {
            // Upper and lower heights move together, so Z also takes offset.Y.
            Vector3 v3 = new Vector3(offset.X, offset.Y, offset.Y);

            int count = mPointList.Count;
            for (int i = 0; i < count; ++i)
            {
                // Only points at or right of pos.X move; with pos.X = 50, points at 50 and 80
                // shift and a point at 20 does not.
                if (mPointList[i].X >= pos.X)
                {
                    mPointList[i] += v3;
                }
            }
        }
        
        // 座標を合わせないといけないクラスです
        public override ChariObject onDupeWithOffset(ref Vector2 offset)
        {
            // The copy receives shifted copies of the points, and this cliff's list stays
            // unchanged.
            ChariCliff pCliff = new ChariCliff();
            pCliff.setCliffPoints(getPointList(), ref offset);
            return pCliff;
        }
    }
}
