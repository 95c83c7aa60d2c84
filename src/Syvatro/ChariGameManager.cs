using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class ChariGameManager : ChariObject
	{
		public ChariGameManager() { throw new NotImplementedException(); }
		public void setMode(bool isGrandPrix) { throw new NotImplementedException(); }
		public bool getIsGrandPrix() { throw new NotImplementedException(); }
		public int GetScore() { throw new NotImplementedException(); }
		public void SetScoreEnabled(bool enabled) { throw new NotImplementedException(); }
		public float GetStageVelocity(float normalVelocity) { throw new NotImplementedException(); }
		public int getLevelOffset() { throw new NotImplementedException(); }
		public float getCourseDeadline() { throw new NotImplementedException(); }
		public float getCourseBottom() { throw new NotImplementedException(); }
		public bool IsGoal() { throw new NotImplementedException(); }
		public void SetGoal(bool goal) { throw new NotImplementedException(); }
		public bool IsGameover() { throw new NotImplementedException(); }
		public void Gameover(int type) { throw new NotImplementedException(); }
	}
}
