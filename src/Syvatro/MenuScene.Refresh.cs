/*
 * Rebuilds the menu's ranking display and refreshes the rest of the menu on return to it.
 * Ranking_Load renders rank labels, scores and dates from the saved user data as text textures,
 * one SpriteTile each. It measures each column's widest texture into a print-offset field, then
 * places every sprite, hidden, from a fixed layout table. Ranking_Refresh tears those sprites down
 * so Ranking_Load can run again. Refresh chains Clear, ReLoad, that teardown and rebuild, the
 * classic totals, the award rebuild and a mode change, and Award_Refresh rebuilds the award
 * sprites only when at least one of achievements 1 to 62 is earned.
 */
using System;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;


namespace Syvatro
{
    public partial class MenuScene : Node
    {
        //ランキング作成
        public void Ranking_Load()
        {
            //開始
            if (mRankingFont == null)//フォント初期化
            {
                // Created once and kept across refreshes, so every ranking text texture is
                // rendered with this 24-point bold system font.
                mRankingFont = new Font(Sce.PlayStation.Core.Imaging.FontAlias.System, 24, FontStyle.Bold);
            }

            // Stored dates are seconds counted from this 1980-01-01 UTC base.
            DateTime date1980 = new DateTime(1980, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            FenlerenUserData gData = FenlerenUserData.getData();
            // Layout table with paramMax floats per sprite, in list order. The PX, PY, GH, scaleX
            // and scaleY offsets pick the position, pivot height and scale, and the first value of
            // a row is halved for the pivot width. It must hold at least StageViews*5 rows, one
            // for each sprite built below.
            float[] fData = {   32,32,220,405,0,0,1,1,
                                32,32,220,370,0,0,1,1,
                                32,32,220,335,0,0,1,1,
                                32,32,220,300,0,0,1,1,
                                32,32,220,265,0,0,1,1,
                                32,32,220,230,0,0,1,1,
                                32,32,220,195,0,0,1,1,
                                32,32,220,160,0,0,1,1,
                                32,32,220,125,0,0,1,1,
                                32,32,220, 90,0,0,1,1,
        
                                32,32,480,405,0,0,1,1,
                                32,32,480,370,0,0,1,1,
                                32,32,480,335,0,0,1,1,
                                32,32,480,300,0,0,1,1,
                                32,32,480,265,0,0,1,1,
                                32,32,480,230,0,0,1,1,
                                32,32,480,195,0,0,1,1,
                                32,32,480,160,0,0,1,1,
                                32,32,480,125,0,0,1,1,
                                32,32,480, 90,0,0,1,1,

                                32,32,220,405,0,0,1,1,
                                32,32,220,370,0,0,1,1,
                                32,32,220,335,0,0,1,1,
                                32,32,220,300,0,0,1,1,
                                32,32,220,265,0,0,1,1,
                                32,32,220,230,0,0,1,1,
                                32,32,220,195,0,0,1,1,
                                32,32,220,160,0,0,1,1,
                                32,32,220,125,0,0,1,1,
                                32,32,220, 90,0,0,1,1,

                                32,32,480,405,0,0,1,1,
                                32,32,480,370,0,0,1,1,
                                32,32,480,335,0,0,1,1,
                                32,32,480,300,0,0,1,1,
                                32,32,480,265,0,0,1,1,
                                32,32,480,230,0,0,1,1,
                                32,32,480,195,0,0,1,1,
                                32,32,480,160,0,0,1,1,
                                32,32,480,125,0,0,1,1,
                                32,32,480, 90,0,0,1,1,

                                32,32,220,405,0,0,1,1,
                                32,32,220,370,0,0,1,1,
                                32,32,220,335,0,0,1,1,
                                32,32,220,300,0,0,1,1,
                                32,32,220,265,0,0,1,1,
                                32,32,220,230,0,0,1,1,
                                32,32,220,195,0,0,1,1,
                                32,32,220,160,0,0,1,1,
                                32,32,220,125,0,0,1,1,
                                32,32,220, 90,0,0,1,1
             };

            String rankingName;
            int j;
            // Builds the rank labels, which fill list slots 0 to StageViews-1. From the fourth
            // entry on, a label is the number plus th, so j = 4 gives 5th. PadLeft(4) right-aligns
            // the shorter labels, so 3rd becomes " 3rd".
            for(j = 0 ; j < StageViews ; j++)
            {
                rankingName = String.Empty;
                if(j == 0){
                    rankingName += "1st";
                }else if(j == 1){
                    rankingName += "2nd";
                }else if(j == 2){
                    rankingName += "3rd";
                }else if(j >= 3){
                    rankingName += (j + 1) + "th";
                }
               

                mspTileRankingList.Add(RankingObjectCreate(rankingName.PadLeft(4) ) );
        
            }

            // The width scans below read fixed index ranges, so the list must be empty when this
            // method starts; Ranking_Refresh clears it. The widest label texture becomes
            // mRankLogoPrintOffset.
            int work = 0;
            for(j = 0 ; j < StageViews; j++)
            {
                if(work <= mspTileRankingList[j].TextureInfo.Texture.Width)
                {
                    work = mspTileRankingList[j].TextureInfo.Texture.Width;
                }
            }
            mRankLogoPrintOffset = work;

            uint scoreValue;
            // Row 0 scores fill slots StageViews to 2*StageViews-1. {0,18} right-aligns the number
            // in 18 characters, so 1234 becomes 14 spaces, 1234 and m, 19 characters in all, and
            // PadLeft(20) then adds one more space.
            for(j = 0 ; j < StageViews ; j ++)
            {
                rankingName = String.Empty;
                // Row 0 of the score tables is the first difficulty and row 1 the second.
                scoreValue = gData.mScoreData.mGrandPrixScore[0,j];
                rankingName += String.Format( "{0,18}",scoreValue ) + "m";

                mspTileRankingList.Add(RankingObjectCreate( rankingName.PadLeft(20) ) );
            }

            work = 0;
            for(j = StageViews ; j < StageViews * 2; j ++)
            {
                if(work <= mspTileRankingList[j].TextureInfo.Texture.Width)
                {
                    work = mspTileRankingList[j].TextureInfo.Texture.Width;
                }
            }
            mRankNormalPrintOffset = work;
            // Offsets have a floor: the score columns reserve at least 200 even when every texture
            // is narrower, and the date columns reserve at least 265.
            if(mRankNormalPrintOffset < 200)
            {
                mRankNormalPrintOffset = 200;
            }

            // Row 0 dates fill slots 2*StageViews to 3*StageViews-1 and pair with the scores by j.
            for(j = 0 ; j < StageViews ; j ++)
            {
                rankingName = String.Empty;
                scoreValue = gData.mScoreData.mGrandPrixScore[0,j];
                long utcSeconds = gData.mScoreData.mGrandPrixDateTime[0,j];

                DateTime date = date1980.AddSeconds(utcSeconds);

                // A score of 0 marks an empty entry. It shows a placeholder of the same
                // 20-character length as a formatted date instead of the base date itself.
                if(scoreValue != 0)
                {
                    rankingName +=  date.ToString("MM/dd/yyyy  HH:mm:ss");
                }else
                {
                    rankingName +=  "--/--/----  00:00:00";
                }

                mspTileRankingList.Add(RankingObjectCreate( rankingName.PadLeft(20) ) );
            }
 
            work = 0;
            for(j = StageViews * 2 ; j < StageViews * 3; j ++)
            {
                if(work <= mspTileRankingList[j].TextureInfo.Texture.Width)
                {
                    work = mspTileRankingList[j].TextureInfo.Texture.Width;
                }
            }
            mRankNormalDayPrintOffset = work;
            if(mRankNormalDayPrintOffset < 265)
            {
                mRankNormalDayPrintOffset = 265;
            }

            // Row 1 repeats the score and date pattern in slots 3*StageViews to 5*StageViews-1,
            // with its own width floors.
            for(j = 0 ; j < StageViews ; j ++)
            {
                rankingName = String.Empty;
                scoreValue = gData.mScoreData.mGrandPrixScore[1,j];
                rankingName += String.Format( "{0,18}",scoreValue ) + "m";

                mspTileRankingList.Add(RankingObjectCreate( rankingName.PadLeft(20) ) );
            }



             work = 0;
            for(j = StageViews * 3 ; j < StageViews * 4; j ++)
            {
                if(work <= mspTileRankingList[j].TextureInfo.Texture.Width)
                {
                    work = mspTileRankingList[j].TextureInfo.Texture.Width;
                }
            }
            mRankHardPrintOffset = work;
            if(mRankHardPrintOffset < 200)
            {
                mRankHardPrintOffset = 200;
            }


            for(j = 0 ; j < StageViews ; j ++)
            {
                rankingName = String.Empty;
                scoreValue = gData.mScoreData.mGrandPrixScore[1,j];
                long utcSeconds = gData.mScoreData.mGrandPrixDateTime[1,j];

                DateTime date = date1980.AddSeconds(utcSeconds);

                if(scoreValue != 0)
                {
                    rankingName +=  date.ToString("MM/dd/yyyy  HH:mm:ss");
                }else
                {
                    rankingName +=  "--/--/----  00:00:00";
                }

                mspTileRankingList.Add(RankingObjectCreate( rankingName.PadLeft(20) ) );
            }
 

            work = 0;
            for(j = StageViews * 4 ; j < StageViews * 5; j ++)
            {
                if(work <= mspTileRankingList[j].TextureInfo.Texture.Width)
                {
                    work = mspTileRankingList[j].TextureInfo.Texture.Width;
                }
            }
            mRankHardDayPrintOffset = work;
            if(mRankHardDayPrintOffset < 265)
            {
                mRankHardDayPrintOffset = 265;
            }

            // Every sprite is added hidden, at the position, pivot and scale of its own table row
            // starting at j*paramMax. It gets a white colour, so the white text keeps its look.
            for(j = 0 ; j < StageViews * 5 ; j++)
            {
                int work2 = j * paramMax;

                mspTileRankingList[j].Visible = false;
                mspTileRankingList[j].Position = new Vector2(fData[work2 + PX],fData[work2 + PY]);
                mspTileRankingList[j].Pivot = new Vector2(fData[work2]/2,fData[work2+GH]/2);
                mspTileRankingList[j].Scale = new Vector2(fData[work2 + scaleX],fData[work2 + scaleY]);
                mspTileRankingList[j].Color = new Vector4(1.0f, 1.0f, 1.0f, 1.0f);

                AddChild(mspTileRankingList[j]);
            }

            //終了
        }

        //ランキングSprite作成
        private SpriteTile RankingObjectCreate(string str)
        {
            // Renders the string as white text into a new texture. A 1 by 1 TextureInfo grid makes
            // the whole texture one tile, and setting Quad.S to the texture's pixel size draws it
            // at native size at scale 1.
            Texture2D rankText = Sample.Support.createTexture(str, mRankingFont, 0xFFFFFFFF);
            TextureInfo ti = new TextureInfo(rankText, new Vector2i(1, 1));
            var sprite = new SpriteTile()
            {
                TextureInfo = ti,

            };
            sprite.Quad.S = new Vector2(rankText.Width, rankText.Height);
            sprite.Scale = new Vector2(1.0f, 1.0f);
            sprite.BlendMode = Sce.PlayStation.HighLevel.GameEngine2D.Base.BlendMode.Normal;

            return sprite;


        }



        ///<summary>
        ///ランキング表示を更新　
        ///</summary>
        public void Ranking_Refresh()
        {
            // Expects the list to hold the StageViews*5 sprites of an earlier Ranking_Load.
            // RemoveChild with false detaches each sprite without its cleanup, and each
            // TextureInfo is disposed here unless it already was.
            for (int i = 0; i < StageViews*5; i++)
            {
                base.RemoveChild(mspTileRankingList[i], false);
                
                if (mspTileRankingList[i].TextureInfo != null && mspTileRankingList[i].TextureInfo.Disposed == false)
                {
                    mspTileRankingList[i].TextureInfo.Dispose();   
                }
            }
            // Clearing leaves the list empty, which the fixed index ranges in Ranking_Load depend
            // on.
            mspTileRankingList.Clear();




        }




        public void Refresh()
        {
            // Clear and ReLoad run first, so the values below are applied to freshly built state.
            // The ranking is built again too, so a score from the race just played shows.
            Clear();
            ReLoad();
            Ranking_Refresh();
            Ranking_Load();


            //2周目スコアを取得して反映
            FenlerenUserData gData = FenlerenUserData.getData();

            // The four classic totals are read fresh from the saved data on every refresh.
            m_Classic_ScoreA = gData.mClassicData.syvatro2ndTotal;
            m_Classic_ScoreB = gData.mClassicData.zenchariTotal;
            m_Classic_ScoreC = gData.mClassicData.syvatroMenTotal;
            m_Classic_ScoreD = gData.mClassicData.syvatroGpTotal;

            Award_Refresh();

            //クレジットプレイ
            if(getRoot().isCreditPlay)
            {
                // Credit play overrides the current mode: the menu goes to credit selection, and
                // both root flags are reset so the next refresh takes the normal path.
                ChangeMode(Mode.Credit_select);
                getRoot().isCreditPlay = false;
                getRoot().isEndingMode = false;
            }else
            {
                if (m_NowMode == Mode.Part_select)
                {
                    // Restores the cursor saved from the last race. Values up to 10 are used as
                    // they are. Larger values become StageViews minus the cursor, so a cursor of
                    // 12 gives StageViews-12, and the load copy matches.
                    if (gData.mGameData.mLastCountryCursor <= 10)
                    {
                        m_LoadStageSelect = (int)gData.mGameData.mLastCountryCursor;
                        m_StageSelect = (int)gData.mGameData.mLastCountryCursor;
                    }
                    else
                    {
                        m_StageSelect = (int)gData.mGameData.mLastCountryCursor - StageViews;
                        m_StageSelect = m_StageSelect * -1;
                        m_LoadStageSelect = m_StageSelect;
                    }

                    // The area cursor is copied unchanged into both the live and the load
                    // selection.
                    m_PartSelect = (int)gData.mGameData.mLastAreaCursor;
                    m_LoadPartSelect = (int)gData.mGameData.mLastAreaCursor;
                }

                // ChangeMode is called with the current mode so that mode is set up again on the
                // rebuilt scene, using the restored cursors when in part selection.
                ChangeMode(m_NowMode);
            }

            

        }

        //トロフィー予告
        public void Award_Refresh()
        {
            bool trophyGetFlg = false;
            // Scans all of achievements 1 to 62. One earned achievement is enough to rebuild, and
            // with none earned the award sprites are left as they are.
            for(int i = 1; i <= 62; i++)
            {
                if( Achievement.IsAchievementGet(i) )
                {
                    trophyGetFlg = true;
                }
            }
            if(trophyGetFlg)
            {

            // Detaches the award sprites from the scene without cleanup, slots 62 to 123 first and
            // then 0 to 61, so the list must hold at least 124 sprites.
            for(int b = 62; b < 124; b++)
            {
                base.RemoveChild(mspTileAwardList[b], false);
            }

            for(int b = 0; b < 62; b++)
            {
                base.RemoveChild(mspTileAwardList[b], false);
            }
            // Walks the list from the end so RemoveAt never shifts an entry not yet visited. Each
            // texture is disposed before its TextureInfo, and both references are nulled.
            int listCount = mspTileAwardList.Count-1;
            for(int i = listCount; i >= 0; i--){
                SpriteTile work = mspTileAwardList[i];
            
                mspTileAwardList.RemoveAt(i);



                work.TextureInfo.Texture.Dispose();
                work.TextureInfo.Texture = null;

                work.TextureInfo.Dispose();
                work.TextureInfo = null;
                work = null;
            }


            // Award_Load builds the award sprites again into the now empty list.
            Award_Load();
            }



        }


        /// <summary>
        /// Empty; ranking and award textures are released by Ranking_Refresh and Award_Refresh
        /// instead.
        /// </summary>
        public void Dispose()
        {

        }



    }
}
