using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Syvatro
{
	public partial class MenuScene : Node
	{
		/// <summary>
		/// Colour of extra stage point 0-5, the card base it has on stage select (09d01-04): the
		/// area select shows its areas in the part set of the same colour (b09k01-04, b09g01-04).
		/// </summary>
		private static readonly int[] sExtraColour = { 1, 2, 3, 0, 2, 1 };
		/// <summary>
		/// mCreditOnce bit that earns classic 0-3 (MainScene.checkAnd2ndRandOPEN, GoAroundJapan,
		/// Driving, GrandPrix); the menu's confirm then sets mOver10000m bit 0x04 &lt;&lt; n.
		/// </summary>
		private static readonly int[] sClassicEarned = { 0x04, 0x10, 0x20, 0x40 };

		/// <summary>
		/// Enters a screen of the menu: saves what a confirm left pending, shows only that
		/// screen's sprites (the bars 5 and 6 stay), sets its ranges and unlock reveals from the
		/// save data and starts its slide from where the pieces stand.
		/// </summary>
		public void ChangeMode(Mode mode)
		{
			FenlerenUserData data = FenlerenUserData.getData();
			m_NowMode = mode;
			if (MainScene.getRoot().mNeedSave && data.gameDataSave())
			{
				MainScene.getRoot().mNeedSave = false;
			}
			if (mChariCredit != null)
			{
				mChariCredit.Clear(m_CreditBase);
				mChariCredit = null;
			}
			for (int i = 5; i < mspList.Count; i++)
			{
				mspList[i].Visible = (i <= 6);
			}
			foreach (SpriteTile tile in mspTileList) tile.Visible = false;
			foreach (SpriteTile tile in mspTileAwardList) tile.Visible = false;
			foreach (SpriteTile tile in mspTileRankingList) tile.Visible = false;
			foreach (SpriteTile tile in mspClassicTileList) tile.Visible = false;
			mspAwardFilter.Visible = false;
			m_backSprite.Visible = false;

			switch (mode)
			{
			case Mode.Mode_select:
				// Five entries 70 apart: World Tour, Grand Prix, Awards, Classic, Credits.
				m_MaxModeSelect = 4;
				m_MoveOffset = 70;
				IsAwardNew = false;
				for (int id = 1; id <= 62; id++)
				{
					if (Achievement.IsAchievementGet(id) && !Achievement.IsAchievementShown(id)) IsAwardNew = true;
				}
				for (int i = 7; i <= 21; i++)
				{
					mspList[i].Visible = (i != 8 || IsAwardNew);
				}
				for (int i = 438; i <= 440; i++)
				{
					mspList[i].Visible = true;
				}
				break;
			case Mode.Stage_select:
				// Countries 0-9, and to their left the extra stages -1 to -6 (point = -select - 1).
				m_StageSelectMin = -6;
				m_StageSelectMax = StageViews - 1;
				isSelect_OpenWait = false;
				for (int point = 0; point < 6; point++)
				{
					// extra stage point 0-5 opens at entry point + 1 (entry 0 is Ramrider1)
					if (data.mScoreData.mWorldTourTotalCoin >= (uint)ChariConst.sExtraStageUnlockCoinNum[point + 1] && (data.mGameData.mUnLockedExtraStage & (1u << point)) == 0)
					{
						isSelect_OpenWait = true;
						m_LoadStageBack = m_StageSelect;
						m_LoadStageSelect = -point - 1;
						break;
					}
				}
				isAutoMoveStage = (m_LoadStageSelect != m_StageSelect);
				for (int s = m_StageSelectMin; s <= m_StageSelectMax; s++)
				{
					uint open = (s >= 0) ? data.mGameData.mUnLockedArea[s] : data.mGameData.mUnLockedArea2[-s - 1];
					for (int group = 22; group <= 134; group += 16)
					{
						mDirectListX[group + s + 6].isView = (group < 102 || group > 118 || (open & 1) == 0);
					}
				}
				for (int i = 150; i <= 155; i++)
				{
					mspList[i].Visible = true;
				}
				mspTileList[42].Visible = true;
				StageSelectMoveUpdate(m_StageSelect);
				StageSelectUpdate();
				break;
			case Mode.Part_select:
				{
					m_LoadStageSelect = m_StageSelect;
					int point = -m_StageSelect - 1;
					int colour = (m_StageSelect >= 0) ? 0 : sExtraColour[point];
					m_PartIndexOffset = 173 + colour * 5;
					m_PartIndexOffset_Lock = 218 + colour * 5;
					uint open = (m_StageSelect >= 0) ? data.mGameData.mUnLockedArea[m_StageSelect] : data.mGameData.mUnLockedArea2[point];
					if (isAutoMovePart)
					{
						// From stage select the cursor rolls on to the last open area.
						for (int a = 0; a < 5; a++)
						{
							if ((open & (1u << a)) != 0) m_LoadPartSelect = a;
						}
						isAutoMovePart = (m_LoadPartSelect != m_PartSelect);
					}
					for (int a = 0; a < 5; a++)
					{
						bool locked = (open & (1u << a)) == 0;
						int flag = MainScene.getRoot().getMedalAndCrownFlag(m_StageSelect < 0, (m_StageSelect < 0) ? point : m_StageSelect, a);
						mDirectListX[m_PartIndexOffset + a].isView = true;
						mDirectListX[193 + a].isView = true;
						mDirectListX[198 + a].isView = (flag == 15);
						mDirectListX[m_PartIndexOffset_Lock + a].isView = locked;
						mDirectListX[238 + a].isView = locked;
						for (int m = 0; m < 3; m++)
						{
							mspList[203 + a * 3 + m].Visible = (flag & (1 << m)) != 0;
						}
					}
					mspList[(m_StageSelect >= 0) ? 163 + m_StageSelect : 157 + point].Visible = true;
					mspList[245].Visible = true;
					PartSelectMoveUpdate(m_PartSelect);
					PartSelectUpdate();
				}
				break;
			case Mode.Grand_select:
				// Hard opens at 0x01 of mOver10000m; until the menu has shown it (0x02) the cursor
				// is held on it for the reveal.
				isGrand_OpenWait = (data.mMiscData.mOver10000m & 0x03) == 0x01;
				m_LoadGrandSelect = 1;
				for (int i = 246; i <= 256; i++)
				{
					mspList[i].Visible = true;
				}
				float tone = ((data.mMiscData.mOver10000m & 0x01) == 0 || isGrand_OpenWait) ? 0.5f : 1.0f;
				mspList[248].Color = mspList[251].Color = mspList[255].Color = new Vector4(tone, tone, tone, 1.0f);
				break;
			case Mode.Ranking_select:
				for (int i = 257; i <= 267; i++)
				{
					mspList[i].Visible = true;
				}
				RankingSelectUpdate();
				break;
			case Mode.Award_select:
				for (int j = 0; j < 62; j++)
				{
					bool got = Achievement.IsAchievementGet(j + 1);
					mDirectListX[310 + j].isView = got;
					mDirectListX[372 + j].isView = got && !Achievement.IsAchievementShown(j + 1);
					isAwardCheck[j] = false;
				}
				for (int i = 306; i <= 309; i++)
				{
					mspList[i].Visible = true;
				}
				mspAwardFilter.Visible = true;
				AwardSelectMoveUpdate(m_AwardSelect, false);
				AwardSelectUpdate();
				break;
			case Mode.Credit_select:
				mChariCredit = new ChariCredit();
				mChariCredit.init(m_CreditBase, isEndingMode);
				for (int i = 434; i <= 436; i++)
				{
					mspList[i].Visible = true;
				}
				break;
			case Mode.Classic_select:
				isClassic_OpenWait = false;
				for (int n = 0; n < 4; n++)
				{
					isClassicOpen[n] = MainScene.getRoot().IsClassicOpenCheck(n);
					if (!isClassic_OpenWait && (data.mMiscData.mCreditOnce & sClassicEarned[n]) != 0 && (data.mMiscData.mOver10000m & (0x04 << n)) == 0)
					{
						isClassic_OpenWait = true;
						m_LoadClassicSelect = n;
					}
					mDirectListX[273 + n].isView = true;
					mDirectListX[277 + n].isView = isClassicOpen[n];
					mDirectListX[281 + n].isView = !isClassicOpen[n];
					mDirectListX[285 + n].isView = isClassicOpen[n];
					mDirectListX[289 + n].isView = isClassicOpen[n];
					mDirectListX[293 + n].isView = !isClassicOpen[n];
					mDirectListX[297 + n].isView = !isClassicOpen[n];
				}
				isAutoMoveClassic = isClassic_OpenWait && m_LoadClassicSelect != m_ClassicSelect;
				mspList[272].Visible = true;
				mspList[303].Visible = true;
				ClassicSelectMoveUpdate(m_ClassicSelect);
				ClassicSelectUpdate();
				break;
			}
			HelpRefresh();
		}

		/// <summary>
		/// Opens the screen of the mode menu's entry once its blink is over.
		/// </summary>
		public void ModeSelect()
		{
			switch (m_ModeSelect)
			{
			case 0:
				m_LoadStageSelect = m_StageSelect;
				ChangeMode(Mode.Stage_select);
				break;
			case 1:
				ChangeMode(Mode.Grand_select);
				break;
			case 2:
				ChangeMode(Mode.Award_select);
				break;
			case 3:
				ChangeMode(Mode.Classic_select);
				break;
			default:
				ChangeMode(Mode.Credit_select);
				break;
			}
		}

		/// <summary>
		/// Sprite of mode menu entry 0-4 in column 0 (base), 1 (logo) or 2 (icon): the layout's
		/// 9-20 hold entries 0-2 and 4, the classic entry 3 has its own three from 438.
		/// </summary>
		private int ModeSprite(int column, int entry)
		{
			if (entry == 3) return 438 + column;
			return 9 + column * 4 + ((entry == 4) ? 3 : entry);
		}

		/// <summary>
		/// Shows the hint line of the current screen at the bottom (messageTileList: system texts
		/// 0-11, then the nine music titles): texts 0-4 for the mode menu's entries, 5 stage
		/// select, 6 area select, 7-9 the Grand Prix entries (9 also the ranking), 10 awards, 11
		/// classic select; on the credits the title of the chosen track between the arrows.
		/// </summary>
		public void HelpRefresh()
		{
			foreach (SpriteTile message in messageTileList)
			{
				message.Visible = false;
			}
			int help = 11;
			switch (m_NowMode)
			{
			case Mode.Mode_select: help = m_ModeSelect; break;
			case Mode.Stage_select: help = 5; break;
			case Mode.Part_select: help = 6; break;
			case Mode.Grand_select: help = 7 + m_GrandSelect; break;
			case Mode.Ranking_select: help = 9; break;
			case Mode.Award_select: help = 10; break;
			case Mode.Credit_select:
				help = 12 + m_bgmSelect;
				messageTileList[help].Position = new Vector2(471.0f - messageTileList[help].Quad.S.X / 2.0f, messageTileList[help].Position.Y);
				break;
			}
			messageTileList[help].Visible = true;
		}

		/// <summary>
		/// After the stage cursor settles: the arrows show where it can still go, and the stage
		/// logos and numbers within two cards of it.
		/// </summary>
		public void StageSelectUpdate()
		{
			mspList[150].Visible = m_StageSelect > m_StageSelectMin;
			mspList[151].Visible = m_StageSelect < m_StageSelectMax;
			for (int s = m_StageSelectMin; s <= m_StageSelectMax; s++)
			{
				bool near = Math.Abs(s - m_StageSelect) <= 2;
				mspList[140 + s].Visible = near;
				if (s >= 0) mspTileList[s].Visible = near;
			}
		}

		/// <summary>
		/// Starts the slide of the stage cards toward the new cursor: every piece moves from where
		/// it stands now, which is where previousSelect put it.
		/// </summary>
		public void StageSelectMoveUpdate(int previousSelect)
		{
			SlideFromHere(22, 149);
			for (int l = 0; l <= 41; l++)
			{
				mDirectListfontX[l].posX = mspTileList[l].Position.X;
				mDirectListfontX[l].posY = mspTileList[l].Position.Y;
			}
			m_DirectStageSelect = 0.0f;
			m_DirectStageSelectCount = 0.0f;
		}

		/// <summary>
		/// The sprites first..last start their slide from where they stand.
		/// </summary>
		void SlideFromHere(int first, int last)
		{
			for (int l = first; l <= last; l++)
			{
				mDirectListX[l].posX = mspList[l].Position.X;
				mDirectListX[l].posY = mspList[l].Position.Y;
			}
		}

		/// <summary>
		/// After the area cursor moved: the arrows show where it can still go.
		/// </summary>
		public void PartSelectUpdate()
		{
			mspList[243].Visible = m_PartSelect > 0;
			mspList[244].Visible = m_PartSelect < 4;
		}

		/// <summary>
		/// Starts the slide of the five areas (bases, locks, numbers, crowns, medals) from where
		/// they stand.
		/// </summary>
		public void PartSelectMoveUpdate(int previousSelect)
		{
			SlideFromHere(173, 242);
			m_DirectPartSelect = 0.0f;
			m_DirectPartSelectCount = 0.0f;
		}

		/// <summary>
		/// Shows the Normal (0) or Hard (1) table: rank, distance and date in three columns as
		/// wide as Ranking_Load measured them, with the arrow toward the other table.
		/// </summary>
		public void RankingSelectUpdate()
		{
			bool hard = (m_RankingSelect == 1);
			mspList[268].Visible = !hard;
			mspList[269].Visible = hard;
			mspList[270].Visible = !hard;
			mspList[271].Visible = hard;
			for (int j = 0; j < StageViews; j++)
			{
				Vector2 rank = mspTileRankingList[j].Position;
				float dateX = rank.X + mRankLogoPrintOffset + (hard ? mRankHardPrintOffset : mRankNormalPrintOffset);
				for (int block = 1; block <= 4; block++)
				{
					SpriteTile tile = mspTileRankingList[block * StageViews + j];
					tile.Visible = (block >= 3) == hard;
					tile.Position = new Vector2((block % 2 == 1) ? rank.X + mRankLogoPrintOffset : dateX, rank.Y);
				}
				mspTileRankingList[j].Visible = true;
			}
		}

		/// <summary>
		/// After the award cursor moved: the rows now in view count as seen.
		/// </summary>
		public void AwardSelectUpdate()
		{
			for (int j = Math.Max(0, m_AwardSelect - 2); j <= Math.Min(61, m_AwardSelect + 2); j++)
			{
				isAwardCheck[j] = true;
			}
		}

		/// <summary>
		/// Starts the scroll of the award list: each row (icon, "new" mark, name, comment) moves
		/// from where it stands and grows to full size within two rows of the cursor, or shrinks
		/// away beyond; up and down differ only in where the rows stand.
		/// </summary>
		public void AwardSelectMoveUpdate(int previousSelect, bool isDown)
		{
			for (int j = 0; j < 62; j++)
			{
				float size = (Math.Abs(m_AwardSelect - j) <= 2) ? 1.0f : 0.0f;
				AwardRowStart(mspList[310 + j], mDirectListX[310 + j], size);
				AwardRowStart(mspList[372 + j], mDirectListX[372 + j], size);
				AwardRowStart(mspTileAwardList[j], mDirectAwardList[j], size);
				AwardRowStart(mspTileAwardList[62 + j], mDirectAwardList[62 + j], size);
			}
			m_DirectAwardSelect = 0.0f;
			m_DirectAwardSelectCount = 0.0f;
		}

		private void AwardRowStart(SpriteBase sprite, DirectUIOffset offset, float size)
		{
			offset.posX = sprite.Position.X;
			offset.posY = sprite.Position.Y;
			offset.mScale = sprite.Scale;
			offset.mScaleSub = new Vector2(size) - sprite.Scale;
		}

		/// <summary>
		/// On leaving the awards: every earned award that came into view is no longer new, which
		/// the save after it keeps.
		/// </summary>
		public void AwardSelectUpdateNewCheckOut()
		{
			for (int j = 0; j < 62; j++)
			{
				if (isAwardCheck[j] && Achievement.IsAchievementGet(j + 1) && !Achievement.IsAchievementShown(j + 1))
				{
					Achievement.SetAchievementShown(j + 1, true, null);
					mDirectListX[372 + j].isView = false;
					MainScene.getRoot().mNeedSave = true;
				}
				isAwardCheck[j] = false;
			}
		}

		/// <summary>
		/// After the classic cursor moved: the arrows show where it can still go.
		/// </summary>
		public void ClassicSelectUpdate()
		{
			mspList[301].Visible = m_ClassicSelect > 0;
			mspList[302].Visible = m_ClassicSelect < 3;
		}

		/// <summary>
		/// Starts the slide of the four classic cards, their art (tiles 36-39) and their score
		/// positions (mDirectListTile 40-43) from where they stand.
		/// </summary>
		public void ClassicSelectMoveUpdate(int previousSelect)
		{
			SlideFromHere(273, 300);
			for (int t = 36; t <= 43; t++)
			{
				Vector2 from = (t < 40) ? mspClassicTileList[t].Position : mDirectListTile[t].mPosition;
				mDirectListTile[t].posX = from.X;
				mDirectListTile[t].posY = from.Y;
			}
			m_DirectClassicSelect = 0.0f;
			m_DirectClassicSelectCount = 0.0f;
		}

		/// <summary>
		/// The stage cards' number tiles first..last (crowns, medals) belong to the stages from
		/// m_StageSelectMin on, 400 apart with the selected one at (x, y); shown within two cards
		/// of it.
		/// </summary>
		public void DrawAssistSelectFontObject(int first, int last, float x, float y)
		{
			for (int l = first; l <= last; l++)
			{
				int s = l - first + m_StageSelectMin;
				DrawAssistEase(mspTileList[l], mDirectListfontX[l], x + (s - m_StageSelect) * 400, y, s == m_StageSelect, m_DirectStageSelect, 5.0f, 10.0f);
				mspTileList[l].Visible = Math.Abs(s - m_StageSelect) <= 2;
			}
		}

		/// <summary>
		/// The same for the cards' sprites first..last; shown when their isView is set too (the
		/// locks only on locked stages).
		/// </summary>
		public void DrawAssistSelectObject(int first, int last, float x, float y)
		{
			for (int l = first; l <= last; l++)
			{
				int s = l - first + m_StageSelectMin;
				DrawAssistEase(mspList[l], mDirectListX[l], x + (s - m_StageSelect) * 400, y, s == m_StageSelect, m_DirectStageSelect, 5.0f, 10.0f);
				mspList[l].Visible = mDirectListX[l].isView && Math.Abs(s - m_StageSelect) <= 2;
			}
		}

		/// <summary>
		/// The five areas' pieces from first (one per area, at most through last), 290 apart with
		/// the selected area at (x, y), which sinks with it as its medals do.
		/// </summary>
		public void DrawAssistPartObject(int first, int last, float x, float y)
		{
			for (int j = 0; j < 5 && first + j <= last; j++)
			{
				int l = first + j;
				DrawAssistEase(mspList[l], mDirectListX[l], x + (j - m_PartSelect) * 290, y, j == m_PartSelect, m_DirectPartSelect, -5.0f, -7.0f);
				mspList[l].Visible = mDirectListX[l].isView;
			}
		}

		/// <summary>
		/// The four classics' pieces first..last, 400 apart with the selected one at (x, y).
		/// </summary>
		public void DrawAssistClassicObject(int first, int last, float x, float y)
		{
			for (int l = first; l <= last; l++)
			{
				int j = l - first;
				DrawAssistEase(mspList[l], mDirectListX[l], x + (j - m_ClassicSelect) * 400, y, j == m_ClassicSelect, m_DirectClassicSelect, -5.0f, -10.0f);
				mspList[l].Visible = mDirectListX[l].isView;
			}
		}

		/// <summary>
		/// Moves a piece from its start (posX, posY) toward (x, y) as factor runs 0 to 2, as Draw
		/// moves the stage logos: the selected piece ends (dx, dy) off and grows to 1.1, the one
		/// that was selected shrinks back.
		/// </summary>
		private void DrawAssistEase(SpriteBase sprite, DirectUIOffset offset, float x, float y, bool selected, float factor, float dx, float dy)
		{
			float rate = factor / 2.0f;
			if (selected)
			{
				x += dx;
				y += dy;
				offset.isSelect = true;
				sprite.Scale = new Vector2(1.0f + 0.1f * rate);
			}
			else if (offset.isSelect)
			{
				sprite.Scale = new Vector2(1.1f - 0.1f * rate);
				if (factor == 2.0f) offset.isSelect = false;
			}
			else
			{
				sprite.Scale = new Vector2(1.0f);
			}
			sprite.Position = new Vector2(offset.posX + (x - offset.posX) * rate, offset.posY + (y - offset.posY) * rate);
		}

		/// <summary>
		/// Prints a classic's count with its seven digit tiles (index * 7 on, 09w_00 frames 0-9)
		/// right-aligned to position, at the scale its art has.
		/// </summary>
		public void PrintClassicScore(bool isOpen, int index, int score, Vector2 position, Vector2 scale)
		{
			string digits = score.ToString();
			for (int d = 0; d < 7; d++)
			{
				SpriteTile tile = mspClassicTileList[index * 7 + d];
				int at = digits.Length - 7 + d;
				tile.Visible = isOpen && at >= 0;
				if (!tile.Visible) continue;
				Sample.Support.SetTile(tile, digits[at] - '0');
				tile.Scale = scale;
				tile.Position = new Vector2(position.X - (6 - d) * tile.Quad.S.X * scale.X, position.Y);
			}
		}

		/// <summary>
		/// Frees the large menu textures before a stage loads; CreateManageableTexture loads them
		/// again and gives them back to the menu's sprites.
		/// </summary>
		public static void ReleaseManageableTexture()
		{
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/05c.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/05a.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/05d.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/classic_menu_BG.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/07e_us.png");
		}
	}
}
