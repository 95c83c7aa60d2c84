using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Syvatro
{
	public partial class MenuScene : Node
	{
		/// <summary>
		/// Enters a screen of the menu. The mode menu has four entries, drawn by Draw from sprites
		/// 9-12, 13-16 and 17-20 with the cursor (21) one 94 px step per entry, so the middle two
		/// entries are placed at that step below the first (the layout table keeps a fifth slot
		/// between them). Sprite 8 marks an award won but not yet seen.
		/// </summary>
		public void ChaneMode(Mode mode)
		{
			m_NowMode = mode;
			switch (mode)
			{
			case Mode.Mode_select:
				m_MaxModeSelect = 3;
				m_MoveOffset = 94;
				for (int p = 9; p <= 17; p += 4)
				{
					for (int j = 1; j <= 2; j++)
					{
						mspList[p + j].Position = new Vector2(mspList[p + j].Position.X, mspList[p].Position.Y - j * m_MoveOffset);
					}
				}
				IsAwardNew = false;
				for (int id = 1; id <= 62; id++)
				{
					if (Achievement.IsAchievementGet(id) && !Achievement.IsAchievementShown(id)) IsAwardNew = true;
				}
				for (int i = 5; i <= 21; i++)
				{
					mspList[i].Visible = (i != 8 || IsAwardNew);
				}
				HelpRefresh();
				break;
			default:
				throw new NotImplementedException();
			}
		}
		public void ModeSelect() { throw new NotImplementedException(); }
		/// <summary>
		/// Shows the hint line of the current choice at the bottom (messageTilList: system texts
		/// 0-11, then the nine music titles); on the mode menu the hint of entry n is text n.
		/// </summary>
		public void HelpRefresh()
		{
			foreach (SpriteTile message in messageTilList)
			{
				message.Visible = false;
			}
			if (m_NowMode == Mode.Mode_select)
			{
				messageTilList[m_ModeSelect].Visible = true;
			}
		}
		public void StageSelectUpdate() { throw new NotImplementedException(); }
		public void StageSelectMoveUpdate(int previousSelect) { throw new NotImplementedException(); }
		public void PartSelectUpdate() { throw new NotImplementedException(); }
		public void PartSelectMoveUpdate(int previousSelect) { throw new NotImplementedException(); }
		public void RankingSelectUpdate() { throw new NotImplementedException(); }
		public void AwardSelectUpdate() { throw new NotImplementedException(); }
		public void AwardSelectMoveUpdate(int previousSelect, bool flag) { throw new NotImplementedException(); }
		public void AwardSelectUpdateNewCheckOut() { throw new NotImplementedException(); }
		public void ClassicSelectUpdate() { throw new NotImplementedException(); }
		public void ClassicSelectMoveUpdate(int previousSelect) { throw new NotImplementedException(); }
		public void DrawAssistSelectFontObject(int first, int last, float x, float y) { throw new NotImplementedException(); }
		public void DrawAssistSelectObject(int first, int last, float x, float y) { throw new NotImplementedException(); }
		public void DrawAssistPartObject(int first, int last, float x, float y) { throw new NotImplementedException(); }
		public void DrawAssistClassicObject(int first, int last, float x, float y) { throw new NotImplementedException(); }
		public void PrintClassicScore(bool isOpen, int index, int score, Vector2 position, Vector2 scale) { throw new NotImplementedException(); }
		/// <summary>
		/// Frees the large menu textures before a stage loads; CreateManagableTexture loads them
		/// again and gives them back to the menu's sprites.
		/// </summary>
		public static void ReleaseManagableTexture()
		{
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/05c.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/05a.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/05d.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/classic_menu_BG.png");
			Sample.Support.RemoveWithDisposeTexture("/Application/resources/img_PSMsize/07e_us.png");
		}
	}
}
