/*
 * Holds per-course settings as three Vector4 rows and exposes them both as raw rows and as named
 * fields. Row 0 holds the theme, the upper and lower starting Y and the dead-line Y; row 1 the
 * score ratio, base speed, final speed and level-up interval; row 2 the min and max standard times
 * and small scores for factor presets. Both setCourseDefinition overloads append the supplied rows
 * and then call setCourseDefaults, which fills any of the three rows not supplied with defaults
 * and copies rows 0 to 2 into the fields. getThemeStatic finds the first course definition in the
 * object tree or falls back to the default theme.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D;   // SCE.PSE.Core.Component

namespace Syvatro
{
    //--------------------------------------------------------------------------
    /**
      * @brief ステージ定義クラス
    */
    public class ChariCourseDefinition : ChariObject
    {
        // テーマ
        public static int sDefaultTheme = 1;
        // 初期Ｙ座標上限
        public static float sDefaultOver = (1.0f * 1200);
        // 初期Ｙ座標下限
        public static float sDefaultBottom = (-1.0f * 1000);
        // ステージのデッドラインＹ座標
        public static float sDefaultDeadline = (-1.0f * 100);
        // 車のスタート位置からのＸ座標の値をスコアに換算する時のスコアとの割合
        public static float sDefaultScoreRatio = 0.1f;
        // ベーススピード
        public static float sDefaultStageBaseVelocity = 1.0f;
        // 最終スピード
        public static float sDefaultSpeedIncreases = 0.0f;
        // レベル上昇間隔
        public static float sDefaultLevelUpInterval = 0.0f;
        // ファクタープリセットを使った時の標準時間（シャッフル）最終レベルだけ変更可能
        public static float sDefaultFactorPresetStandardTimeMin = 5.0f;
        /// <summary>
        /// These min/max pairs, with the two small-score defaults below, fill row 2 when a course
        /// supplies fewer than three rows.
        /// </summary>
        public static float sDefaultFactorPresetStandardTimeMax = 15.0f;
        // ファクタープリセットを使った時の標準時間（プレゼント）最終レベルだけ変更可能
        public static float sDefaultFactorPresetSmallScoreMin = 50.0f;
        public static float sDefaultFactorPresetSmallScoreMax = 100.0f;
        // ここは程度問題
        public static float sMaxSpeed = 300.0f;
        /// <summary>
        /// Derived from ChariVehicle's static velocity when this class's statics initialize.
        /// </summary>
        public static float sGrandPrixMaxSpeed = ChariVehicle.sNormalVelocityX * 2.0f;

        // テーマ
        public float mTheme;
        // 初期Ｙ座標上限
        public float mOver;
        // 初期Ｙ座標下限
        public float mBottom;
        // デッドラインＹ座標
        public float mDeadline;
        // 車のスタート位置からのＸ座標の値をスコアに換算する時のスコアとの割合
        public float mScoreRatio;
        // ベーススピード
        public float mStageBaseVelocity;
        // 最終スピード
        public float mSpeedIncreases;
        // レベル上昇間隔
        public float mLevelUpInterval;
        // ストップウォッチ用に制限時間を座標で登録する
        public float mFactorPresetStandardTimeMin;
        public float mFactorPresetStandardTimeMax;
        // スモールスコア用
        public float mFactorPresetSmallScoreMin;
        public float mFactorPresetSmallScoreMax;

        /// <summary>
        /// Raw rows in order; only the first three feed the fields, and any extra rows stay in the
        /// list without being read.
        /// </summary>
        public List<Vector4> mPointList;

        //--------------------------------------------------------------------------
        public ChariCourseDefinition()
        {
            setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_DEFINITION);
            setExecutionOrder(-1);
            setTriggerOrder(-1);
            setDrawOrder(-1);
            setDrawLowerOrder(-1);
            setDrawTextOrder(-1);

            mPointList = new List<Vector4>();
        }

        public int getTheme()
        {
            // Theme is stored as a float and truncated toward zero, so 2.7 yields 2.
            return (int)mTheme;
        }

        //--------------------------------------------------------------------------
        // 外部設定
        public void setCourseDefinition(Vector4[] points, int num)
        {
            // num must not exceed the array length and is also passed on as the count of rows
            // supplied.
            for (int i = 0; i < num; ++i)
            {
                Vector4 wk = new Vector4(points[i].X
                                        , points[i].Y
                                        , points[i].Z
                                        , points[i].W
                                        );
                mPointList.Add(wk);
            }

            setCourseDefaults(num);
        }

        public void setCourseDefinition(List<float> points)
        {
            int num = points.Count;

            // Four floats per row, so the count must be a multiple of four; num / 4 is the row
            // count passed on.
            for (int i = 0; i < num; i += 4)
            {
                Vector4 wk = new Vector4(points[i]
                                        , points[i+1]
                                        , points[i+2]
                                        , points[i+3]
                                        );
                mPointList.Add(wk);
            }

            setCourseDefaults(num / 4);
        }

        /// <summary>
        /// num is the number of rows supplied. For each i from num up to 2 a default row is
        /// appended, so num = 1 appends rows 1 and 2, num = 0 appends all three, and num of 3 or
        /// more appends none. The fields always come from indices 0 to 2, so rows from a second
        /// call land after the first ones and are not read.
        /// </summary>
        public void setCourseDefaults(int num)
        {
            Vector4 wk;
            int i;

            for (i = 0; i < 3; ++i)
            {
                if (i >= num)
                {
                    if (i == 0)
                    {
                        wk = new Vector4(sDefaultTheme
                                        , sDefaultOver
                                        , sDefaultBottom
                                        , sDefaultDeadline
                                        );
                        mPointList.Add(wk);
                    }
                    else if (i == 1)
                    {
                        wk = new Vector4(sDefaultScoreRatio
                                        , sDefaultStageBaseVelocity
                                        , sDefaultSpeedIncreases
                                        , sDefaultLevelUpInterval
                                        );
                        mPointList.Add(wk);
                    }
                    else if (i == 2)
                    {
                        wk = new Vector4(sDefaultFactorPresetStandardTimeMin
                                        , sDefaultFactorPresetStandardTimeMax
                                        , sDefaultFactorPresetSmallScoreMin
                                        , sDefaultFactorPresetSmallScoreMax
                                        );
                        mPointList.Add(wk);
                    }
                }
            }

            // Rows 0 to 2 exist here as long as num matched the rows actually in the list.
            wk = mPointList[0];
            mTheme = wk.X;
            mOver = wk.Y;
            mBottom = wk.Z;
            mDeadline = wk.W;
            wk = mPointList[1];
            mScoreRatio = wk.X;
            mStageBaseVelocity = wk.Y;
            mSpeedIncreases = wk.Z;
            mLevelUpInterval = wk.W;
            wk = mPointList[2];
            mFactorPresetStandardTimeMin = wk.X;
            mFactorPresetStandardTimeMax = wk.Y;
            mFactorPresetSmallScoreMin = wk.Z;
            mFactorPresetSmallScoreMax = wk.W;
        }
        
        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public List<Vector4> getCourseDefinition() { return mPointList; }


        //--------------------------------------------------------------------------
        // staticメソッド
        public static int getThemeStatic()
        {
            ChariComponent root = ChariComponent.getRoot();
            // Returns sDefaultTheme when there is no root or no course definition in the tree.
            ChariCourseDefinition courseDefinition = (ChariCourseDefinition)
                (root != null ? root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_COURSE_DEFINITION) : null);
            int theme = (courseDefinition != null ? courseDefinition.getTheme() : sDefaultTheme);
            return theme;
        }
    }
}
