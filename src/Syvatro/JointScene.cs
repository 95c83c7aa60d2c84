using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public class JointScene : Node
	{
		public enum JOINT_MODE { COUNTDOWN, PAUSE, FAILD, RESULT, GOAL }
		public JOINT_MODE mNowType;
		public List<SpriteUV> mspList;
		public JointScene(JOINT_MODE mode, string text, int stageTens, int stageOnes) { throw new NotImplementedException(); }
		public void Tick(float dt) { throw new NotImplementedException(); }
		public static void PrecacheSceneTexture() { throw new NotImplementedException(); }
		public static void DisposeSceneTexture() { throw new NotImplementedException(); }
	}
}
