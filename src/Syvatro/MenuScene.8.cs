using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Syvatro
{
	public partial class MenuScene : Node
	{
		public void ChaneMode(Mode mode) { throw new NotImplementedException(); }
		public void ModeSelect() { throw new NotImplementedException(); }
		public void HelpRefresh() { throw new NotImplementedException(); }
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
		public static void ReleaseManagableTexture() { throw new NotImplementedException(); }
	}
}
