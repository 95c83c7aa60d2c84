using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public static class UserInput
	{
		public enum Key { Left, Right, Up, Down }
		public class Button
		{
			public bool Press { get { throw new NotImplementedException(); } }
			public bool Down { get { throw new NotImplementedException(); } }
		}
		public static Button Circle, Cross, Triangle, Square, Up, Down, Left, Right, TriggerL, TriggerR, Select, Start;
		public static bool Enable = true;
		public static void Initialize() { throw new NotImplementedException(); }
		public static void AllReset() { throw new NotImplementedException(); }
		public static void UpdateRepeat(Button button, Key key) { throw new NotImplementedException(); }
		public static bool IsRepeatCheck(Key key) { throw new NotImplementedException(); }
	}
}
