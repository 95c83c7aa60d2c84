/*
 * Root scene node for the play screen. Each frame it may skip updates when the frame rate is low,
 * ticks stage objects and the joint scene, shows either grand-prix score digits or coin icons, and
 * turns Select or Start into Game.JointControl(2). The constructor stores the instance in a static
 * field that other code reaches through getRoot(). GrandprixLoad builds the grand-prix HUD sprites
 * once, and GrandPrixRefresh tears them down; Refresh calls it after clearing the GUI icons. The
 * remaining methods read and latch one-shot unlock bits in FenlerenUserData and set mNeedSave when
 * they change one.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sample;

namespace Syvatro
{
	public class MainScene : Node
	{
        public int m_NowStage = 11;
        public static Vector2 gPos = new Vector2(0.0f, 0.0f);

        /// <summary>
        /// Offsets within each 8-float record of setParams_gr; record i starts at i * paramMax.
        /// </summary>
        const int GW = 0;
        const int GH = 1;
        const int PX = 2;
        const int PY = 3;
        const int OffsetX = 4;
        const int OffsetY = 5;
        const int scaleX = 6;
        const int scaleY = 7;
        const int paramMax = 8;

        public static Vector2 gCameraOffset = Vector2.Zero;

		/// <summary>
		/// Order of the HUD sprites in mspList and of the records in setParams_gr; count (12) is
		/// the length of both.
		/// </summary>
		public enum layout_grandprix
		{
			BackGround_Base,
			Distance_Logo,
			CounterNum00,
			CounterNum01,
			CounterNum02,
			CounterNum03,
			CounterNum04,
			CounterNum05,
			CounterNum06,
			CounterNum07,
			CounterNum08,
			CounterNum09,
			count,
		};

		//                                                     GW   GH   PX   PY OffsetX OffsetY scaleX scaleY   |
        float[] setParams_gr = {248f,  63f,   0f, 481f,    0.0f, 0.0f, 1.0f, 1.0f, 54f, 54f, 194f, 478f,    0.0f, 0.0f, 1.0f, 1.0f, 320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f,  320f,  32f,    0.0f, 0.0f, 0.0f, 0.0f, 1.0f, 1.0f};

        /// <summary>
        /// Set by the constructor, so the most recently built instance is the one getRoot()
        /// returns.
        /// </summary>
        static MainScene sMainScene = null;

        public static JointScene mJoint = null;

        public static MainScene getRoot() { return sMainScene; }

        /// <summary>
        /// Fills m_uvlist with six sprites. Indices 0-2 come from one image with the game camera
        /// and are used by Tick for the three "coin_" icons. Indices 3-5 come from another image
        /// and are used by GetCoin. size_x and size_y are not read.
        /// </summary>
        public MainScene(int size_x, int size_y )
		{
            sMainScene = this;
            UserInput.Enable        = true;
            m_stageList = new List<ChariDrawObject>();

            int i;
            SpriteUV uvSprite;
            for (i = 0; i < 3; ++i)
            {
                uvSprite = Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12m.png");
                uvSprite.Camera = Game.Instance.GameScene.Camera;
                m_uvlist.Add(uvSprite);
            }
            for (i = 0; i < 3; ++i)
            {
                uvSprite = Support.SpriteUVFromFile("/Application/resources/img_PSMsize/12k.png");
                m_uvlist.Add(uvSprite);
            }
        }

        /// <summary>
        /// Does nothing until GrandPrixRefresh clears isGrandPrixLoad. Sprites are added in
        /// layout_grandprix order, so sprite i uses parameter record i.
        /// </summary>
        public void GrandprixLoad(){
			if (!isGrandPrixLoad)
            {
                mspList.Add(Support.SpriteFromFile("/Application/resources/img_PSMsize/12r.png"));
                mspList.Add(Support.SpriteFromFile("/Application/resources/img_PSMsize/12t.png"));
				// Each counter sprite is a 10x1 tile sheet; Tick picks tile column n from one
				// decimal digit of the score.
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));
				mspList.Add(Support.TiledSpriteFromFile("/Application/resources/img_PSMsize/12ss.png", 10, 1));

				// All sprites start hidden; Tick shows the first two and as many counter sprites
				// as the score needs.
				for (int i = 0; i < (int)layout_grandprix.count; i++) {
					int number = i * paramMax;
					mspList [i].Visible = false;
					mspList [i].Position = new Vector2 (setParams_gr [number + PX], setParams_gr [number + PY]);
					mspList [i].Scale = new Vector2 (setParams_gr [number + scaleX], setParams_gr [number + scaleY]);
					mspList [i].Color = new Vector4 (1.0f, 1.0f, 1.0f, 1.0f);
					AddChild (mspList [i]);
				}
				isGrandPrixLoad = true;
			}
		}

        /// <summary>
        /// Texture paths that GrandPrixRefresh disposes after removing the sprites that use them.
        /// </summary>
        static readonly string[] NoCacheResources =
        {
            "/Application/resources/img_PSMsize/12r.png",
            "/Application/resources/img_PSMsize/12t.png",
		};

        public void Refresh()
        {
            // Stops Tick from showing or ticking the GUI until this flag is set again.
            isGUIPrintCheck = false;
            int cnt;
            cnt = m_guiList.Count - 1;
            // Walks backwards so RemoveAt(i) never shifts an entry that has not been visited yet.
            for (int i = cnt; i >= 0; --i)
            {
                RemoveChild(m_guiList[i].m_sprite, false);
                m_guiList[i].Dispose();
                
                m_guiList.RemoveAt(i);
            }
			if(isGrandPrixLoad)
				GrandPrixRefresh();
        }

        /// <summary>
        /// Country 10 is the last normal country and country 17 the last extra one, as extra
        /// countries are numbered from 12. Other extra countries are gated by one bit each in
        /// mUnLockedExtraStage.
        /// </summary>
        public bool isNextStageUnlocked()
        {
            if (!getRoot().mSelectedIsExtraStage)
            {
                if (getRoot().mSelectedCountry == 10)
                    return false;
                else
                    return true;
            }
            else
            {
                if (getRoot().mSelectedCountry == 17)
                    return false; 
                else
                {
                    FenlerenUserData userData = FenlerenUserData.getData();
					// Reads the selection through getRoot(). The bit index is country - 11; for
					// example, country 13 tests bit 2 of mUnLockedExtraStage.
					int i = getRoot().mSelectedCountry-11;
                    if ((userData.mGameData.mUnLockedExtraStage & (1 << i)) == 0)
                        return false;
                    else
                        return true;
                }
            }
        }

        public void GrandPrixRefresh()
        {
			// Clearing the manager makes the next grand-prix GUI frame look it up again and reset
			// m_getCoinFlags.
			mChariGameManager = null;

            isGrandPrixLoad = false;
            int i;
            int n;
            n = mspList.Count - 1;
            for (i = n; i >= 0; --i)
            {
                RemoveChild(mspList[i], false);
                
                mspList.RemoveAt(i);
            }
			// Textures are disposed only after every HUD sprite has been removed from the node.
			foreach (String s in NoCacheResources)
            {
                Support.RemoveWithDisposeTexture(s);
            }
        }

        /// <summary>
        /// flag is cast to byte, so only its low 8 bits are kept (257 stores 1). A country or area
        /// outside the array bounds throws IndexOutOfRangeException.
        /// </summary>
        public void setMedalAndCrownFlag(bool isExtraStage, int country, int area, int flag)
        {
            FenlerenUserData userData = FenlerenUserData.getData();
            if (!isExtraStage)
                userData.mScoreData.mWorldTourCoinFlag[country, area] = (byte)flag;
            else
                userData.mScoreData.mWorldTourCoinFlag2[country, area] = (byte)flag;
        }

        /// <summary>
        /// Reads the same table that setMedalAndCrownFlag writes for the given stage kind.
        /// </summary>
        public int getMedalAndCrownFlag(bool isExtraStage, int country, int area)
        {
            FenlerenUserData userData = FenlerenUserData.getData();
            if (!isExtraStage)
                return userData.mScoreData.mWorldTourCoinFlag[country, area];
            else
                return userData.mScoreData.mWorldTourCoinFlag2[country, area];
        }

        /// <summary>
        /// Returns true only on the first clear of area 5 of normal country 10, or of extra country
        /// 17 (17 - 12 = 5). Each case is latched by its own mCreditOnce bit (0x1 or 0x2), so later
        /// calls return false. Only the normal case also sets mRevealed bits 0-2, and every success
        /// sets getRoot().mNeedSave.
        /// </summary>
        public bool checkAndChangeUserDataForEnding()
        {
            if (!getRoot().mSelectedIsExtraStage)
            {
                if (getRoot().mSelectedCountry == 10)
                {
                    if (getRoot().mSelectedArea == 5)
                    {
                        FenlerenUserData userData = FenlerenUserData.getData();
                        if ((userData.mMiscData.mCreditOnce & 0x0001) == 0)
                        {
                            userData.mMiscData.mCreditOnce |= 0x0001;
							userData.mGameData.mRevealed |= (0x01u << 0) | (0x01u << 1) | (0x01u << 2);
                            getRoot().mNeedSave = true;
                            return true;
                        }
                    }
                }
            }
            else
            {
                int country = getRoot().mSelectedCountry - 12;
                if (country == 5)
                {
                    if (getRoot().mSelectedArea == 5)
                    {
                        FenlerenUserData userData = FenlerenUserData.getData();
                        if ((userData.mMiscData.mCreditOnce & 0x0002) == 0)
                        {
                            userData.mMiscData.mCreditOnce |= 0x0002;
                            getRoot().mNeedSave = true;
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Fires once, for area 5 of extra country 14 (14 - 12 = 2). It is latched by
        /// mClearExtra3_5 and reveals mRevealed bits 3-5 (mask 0x38).
        /// </summary>
        public bool checkAndChangeUserDataClearExtra3_5()
        {
            int country = getRoot().mSelectedCountry - 12;

            if (getRoot().mSelectedIsExtraStage && 
                country == 2 && 
                getRoot().mSelectedArea == 5)
            {
                FenlerenUserData userData = FenlerenUserData.getData();
                if (userData.mMiscData.mClearExtra3_5 == 0)
                {
                    userData.mMiscData.mClearExtra3_5 = 1;
                    userData.mGameData.mRevealed |= (0x01u << 3) | (0x01u << 4) | (0x01u << 5);
                    getRoot().mNeedSave = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Applies on difficulty 0 at 10000 or more. It sets bit 1 (Hard open) and latches on it;
        /// bit 2 is left for the menu to set once it has shown the unlock.
        /// </summary>
        public bool checkAndChangeUserDataForOpenGrandPrixHardMode(uint score)
        {
            bool ret = false;
            if (Game.Instance.mGrandprixDifficulty == 0)
            {
                if (score >= 10000)
                {
                    FenlerenUserData userData = FenlerenUserData.getData();
                    if ((userData.mMiscData.mOver10000m & 1) == 0)
                    {
                        userData.mMiscData.mOver10000m |= 1;
                        ret = true;
						// Marks this instance for saving; ret is true only on the call that first
						// sets the bit.
						mNeedSave = true;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// One-shot: difficulty 0 with a score of 5000 or more sets mCreditOnce bit 0x10. A score
        /// of 10000 or more also meets the hard-mode check, whose bit is separate, so both can fire
        /// on the same score.
        /// </summary>
        public bool checkAndGoAroundJapanOPEN(uint score)
        {
            bool ret = false;
			if (Game.Instance.mGrandprixDifficulty == 0)
			{
				if (score >= 5000)
				{
					FenlerenUserData userData = FenlerenUserData.getData();
					if ((userData.mMiscData.mCreditOnce & 0x0010) == 0)
					{
						userData.mMiscData.mCreditOnce |= 0x0010;
						ret = true;
						mNeedSave = true;
					}
				}
			}
            return ret;
        }

        /// <summary>
        /// Adds world-tour and grand-prix play counts. At 100 or more it sets mCreditOnce bit 0x20
        /// once; for example, 60 + 40 plays qualifies.
        /// </summary>
        public bool checkAndDrivingOPEN()
        {
            FenlerenUserData userData = FenlerenUserData.getData();
            uint playedNum = userData.mGameData.mNumberOfPlayedWorldTour + userData.mGameData.mNumberOfPlayedGrandPrix;
            bool ret = false;
            if (playedNum >= 100)
            {
                if ((userData.mMiscData.mCreditOnce & 0x0020) == 0)
                {
                    userData.mMiscData.mCreditOnce |= 0x0020;
                    ret = true;
					mNeedSave = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as checkAndGoAroundJapanOPEN, but on difficulty 1 and with bit 0x40.
        /// </summary>
        public bool checkAndGrandPrixOPEN(uint score)
        {
			bool ret = false;
            if (Game.Instance.mGrandprixDifficulty == 1)
            {
				if (score >= 5000)
				{
					FenlerenUserData userData = FenlerenUserData.getData();
					if ((userData.mMiscData.mCreditOnce & 0x0040) == 0)
					{
						userData.mMiscData.mCreditOnce |= 0x0040;
						ret = true;
						mNeedSave = true;
					}
				}
            }
            return ret;
        }

        /// <summary>
        /// Latches mCreditOnce bit 0x04 once the world-tour coin total reaches 50.
        /// </summary>
        public bool checkAnd2ndRandOPEN()
        {
            FenlerenUserData userData = FenlerenUserData.getData();
            uint totalMedal = userData.mScoreData.mWorldTourTotalCoin;
            bool ret = false;
            if (totalMedal >= 50)
            {
                if ((userData.mMiscData.mCreditOnce & 0x0004) == 0)
                {
                    userData.mMiscData.mCreditOnce |= 0x0004;
                    ret = true;
					mNeedSave = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Calls Achievement.checkLastAward only while achievement 62 is missing and every
        /// achievement from 1 to 61 is held. The loop returns at the first missing one.
        /// </summary>
        public void checkLastAward()
        {
			if (!Achievement.IsAchievementGet(62))
            {
				for (int i = 1; i <= 61; ++i)
                {
					if (!Achievement.IsAchievementGet(i))
                        return;
                }
				Achievement.checkLastAward();
            }
        }

        /// <summary>
        /// num selects the coin slot (0-2) and the icon m_uvlist[3+num], 70 px apart. The coin is
        /// recorded as bit num in m_getCoinFlags. A num outside 0-2 throws on the list index.
        /// </summary>
        public void GetCoin(int num){
            // The icon goes into m_guiList, so Tick ticks it and Refresh removes it. For example,
            // num 2 places it at x 145.8 and sets bit value 4 in m_getCoinFlags.
            GUIObject coinIcon = new GUIObject("getcoin_" + num, m_uvlist[3+num], new Vector2(5.8f+num*70, 470.0f));
                m_guiList.Add(coinIcon);
                coinIcon.mPrintOffset = 1.0f;
                AddChild(coinIcon.m_sprite);
			m_getCoinFlags |= 1 << num;
        }
        /// <summary>
        /// Bitmask of coins taken through GetCoin; cleared when Tick first fetches the grand-prix
        /// manager.
        /// </summary>
        public int m_getCoinFlags = 0;

        public int mPlayGrandPrixSkinID = -1;
        /// <summary>
        /// True between GrandprixLoad and GrandPrixRefresh; guards both against running twice.
        /// </summary>
        public bool isGrandPrixLoad = false;
        
		/// <summary>
		/// Per-frame update. When the frame rate is at or below CUTFRAME_TIME, input and object
		/// ticks run only on alternate frames, and the skipped frame sets isNotDraw.
		/// </summary>
		public void Tick(float dt)
		{
            Game.exeNum = 0;
			bool updateCheck = false;
			Game.Instance.isNotDraw = false;
			// At a low frame rate isNotDraw_MainScene flips every frame. Updates run on frames
			// where it was false, and the other frames set isNotClear. Above the threshold the
			// flag is cleared, so the next slow frame starts with an update.
			if (Game.Instance.sGameFps <= Game.Instance.CUTFRAME_TIME)
			{
				 if (Game.Instance.isNotDraw_MainScene)
					Game.Instance.isNotClear = true;
				else
					updateCheck = true; 
				Game.Instance.isNotDraw_MainScene = !Game.Instance.isNotDraw_MainScene;
			}
			else{
				updateCheck = true;
				Game.Instance.isNotDraw_MainScene = false;
			}

			if (updateCheck) {
				UpdateInput (dt);
			} else {
				Game.Instance.isNotDraw = true;
			}

			// mUpdate runs every frame, skipped or not, after the camera offset is zeroed.
			gCameraOffset = Vector2.Zero;
			if (mUpdate != null)
				mUpdate ();
			// Ticks iterate a copy, so an item that adds to or removes from m_stageList during its
			// Tick does not break the foreach.
			ChariDrawObject[] list = new ChariDrawObject[m_stageList.Count];
			m_stageList.CopyTo (list);
			if (updateCheck) {
				foreach (ChariDrawObject item in list)
					item.Tick (dt);
			}

			if (isGUIPrintCheck){
                if (Game.Instance.isGrandprix)
                {
                    mspList[0].Visible = true;
                    mspList[1].Visible = true;
                    // On the first grand-prix GUI frame after a load or refresh, this finds the
                    // game manager, enables scoring and clears the coin flags.
                    if(mChariGameManager == null)
                    {
                        ChariComponent chariComponent = ChariComponent.getRoot();
                        mChariGameManager = (ChariGameManager)chariComponent.getTypedFirstObject(ChariObject.CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_GAME_MANAGER);
                        mChariGameManager.SetScoreEnabled(true);
                        MainScene.getRoot().m_getCoinFlags = 0;
                    }
                    if(mChariGameManager != null)
                    {
                        for(int i=0;i<10;++i)
                            mspList[2+i].Visible = false;

                        // Digits are placed right to left, 32 px apart, starting at x 168. For
                        // score 345: 5 goes to mspList[2] at x 168, 4 to mspList[4] at x 136 and 3
                        // to mspList[5] at x 104, then y reaches 1000 > 345 and the loop stops. A
                        // score of 0 shows one digit.
                        int number = mChariGameManager.GetScore();
                        int n = number % 10;
                        mspList[2+0].Visible = true;
                        mspList[2+0].Position = new Vector2(168.0f, 487.0f);
                        mspList[2+0].TileIndex2D = new Vector2i(n,0);
                        int y = 10;
                        // Allows up to eight more digits, so at most nine are shown.
                        for (int i = 2; i <= 9; i++)
                        {
                            if( y > number )    break;
                            n = number / y % 10;
                            mspList[2+i].Visible = true;
                            mspList[2+i].Position = new Vector2(200-32*i, 487.0f);
                            mspList[2+i].TileIndex2D = new Vector2i(n,0);
                            y *= 10;
                        }
                    }
                }
                else
                {
			
					// Coin slot icons are created on the first GUI frame that finds m_guiList
					// empty, at x 5, 75 and 145; later frames only tick them.
					if ( m_guiList.Count == 0 ){
						for ( int i = 0; i <= 2; i++ ){
							GUIObject uvObject = new GUIObject ("coin_" + i, m_uvlist [ i ], new Vector2 (5+i*70, 546.0f));	
							m_guiList.Add (uvObject);
							AddChild (uvObject.m_sprite);
						}
                    }
					else
					{
						foreach (GUIObject item in m_guiList)
							item.Tick (dt);
					}
				}
			}

			// mJoint is static and is ticked every frame, including skipped ones.
			if (mJoint != null) {
					mJoint.Tick (dt);
			}
		}
		
		/// <summary>
		/// While true, UpdateInput ignores Select and Start.
		/// </summary>
		public bool isScrollstop = false;
		public bool IsBoardLocked()
        {
			return false;
		}
		
        public int m_keyCount = 0;
		/// <summary>
		/// Called from Tick only on update frames, so at the halved rate the counter counts update
		/// frames, not displayed ones.
		/// </summary>
		public void UpdateInput(float dt){
	       	GamePadData pad = GamePad.GetData(0);

            // A press starts the counter, which counts up and resets once it passes 16; until then
            // a held button does not trigger again.
            if (m_keyCount != 0)
            {
                m_keyCount++;
                if (m_keyCount > 16)
                    m_keyCount = 0;
            }
            // With the button held, the counter returns to 0 on the 16th update after a press and
            // that same update fires again. A held Select or Start therefore repeats
            // JointControl(2) every 16 updates.
            if ((pad.Buttons & GamePadButtons.Select) != 0 || (pad.Buttons & GamePadButtons.Start) != 0)
            {
                if (!isScrollstop && m_keyCount == 0)
                {
					Game.Instance.JointControl( 2 );
					m_keyCount = 1;
                }
            }
		}

		/// <summary>
		/// Each num from 0 to 3 needs one mCreditOnce bit set by the checks above (4, 16, 32, 64 in
		/// order) and mOver10000m bit 4, 8, 16 or 32; any other num returns false.
		/// </summary>
		public bool IsClassicOpenCheck(int num){
			FenlerenUserData userData = FenlerenUserData.getData();
            bool ret = false;
            if (num == 0)
            {
                if ((userData.mMiscData.mCreditOnce & 4) != 0 && (userData.mMiscData.mOver10000m & 4) != 0)
                    ret = true;
            }
            else if (num == 1)
            {
				if ((userData.mMiscData.mCreditOnce & 16) != 0 && (userData.mMiscData.mOver10000m & 8) != 0)
                    ret = true;
            } 
            else if (num == 2)
            {
                if ((userData.mMiscData.mCreditOnce & 32) != 0 && (userData.mMiscData.mOver10000m & 16) != 0)
                    ret = true;
            } 
            else if (num == 3)
			{
				if ((userData.mMiscData.mCreditOnce & 64) != 0 && (userData.mMiscData.mOver10000m & 32) != 0)
                    ret = true;
            }
            return ret;
		}


        /// <summary>
        /// Optional callback that Tick invokes every frame when set.
        /// </summary>
        public Update_delegate mUpdate = null;
        /// <summary>
        /// Indexed by layout_grandprix after GrandprixLoad; the grand-prix path in Tick reads
        /// indices up to 11, so it relies on the load having run.
        /// </summary>
        public System.Collections.Generic.List<SpriteTile> mspList = new System.Collections.Generic.List<SpriteTile>();
        /// <summary>
        /// Six sprites built by the constructor: 0-2 for the coin slots and 3-5 for GetCoin icons.
        /// </summary>
        public System.Collections.Generic.List<SpriteUV> m_uvlist = new System.Collections.Generic.List<SpriteUV>();
        public System.Collections.Generic.List<Syvatro.GUIObject> m_guiList = new System.Collections.Generic.List<GUIObject>();
		public bool isGUIPrintCheck = false;
		private ChariGameManager mChariGameManager = null;
        /// <summary>
        /// Read through getRoot() by the stage-unlock and ending checks.
        /// </summary>
        public int mSelectedCountry = 0;
        public int mSelectedArea = 0;
        /// <summary>
        /// Set by the unlock checks whenever they change saved data.
        /// </summary>
        public bool mNeedSave = false;
        public bool mSelectedIsExtraStage = false;
        public bool IsRankingRefresh = false;
        public System.Collections.Generic.List<ChariDrawObject> m_stageList;
        public System.Collections.Generic.List<Sample.GroundParts> m_partsList;
    }
}
