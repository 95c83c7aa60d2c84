using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	/// <summary>
	/// The pad as the game reads it, taken once per frame by Update (AppMain.Update). While Enable
	/// is false every button reads as released.
	/// </summary>
	public static class UserInput
	{
		public enum Key { Left, Right, Up, Down }

		/// <summary>
		/// One button: Down while it is held, Press only in the frame it went down.
		/// </summary>
		public class Button
		{
			readonly GamePadButtons mMask;
			bool mDown;
			bool mPress;

			public Button(GamePadButtons mask) { mMask = mask; }

			public bool Press { get { return mPress; } }
			public bool Down { get { return mDown; } }

			public void Update(GamePadButtons held)
			{
				bool down = (held & mMask) != 0;
				mPress = down && !mDown;
				mDown = down;
			}

			public void Reset(bool keepHeld)
			{
				mPress = false;
				mDown = mDown && keepHeld;
			}
		}

		public static Button Circle = new Button(GamePadButtons.Circle), Cross = new Button(GamePadButtons.Cross), Triangle = new Button(GamePadButtons.Triangle), Square = new Button(GamePadButtons.Square), Up = new Button(GamePadButtons.Up), Down = new Button(GamePadButtons.Down), Left = new Button(GamePadButtons.Left), Right = new Button(GamePadButtons.Right), TriggerL = new Button(GamePadButtons.L), TriggerR = new Button(GamePadButtons.R), Select = new Button(GamePadButtons.Select), Start = new Button(GamePadButtons.Start);
		public static bool Enable = true;

		static readonly Button[] sButtons = { Circle, Cross, Triangle, Square, Up, Down, Left, Right, TriggerL, TriggerR, Select, Start };

		/// <summary>
		/// A key repeats after being held RepeatDelay frames, then every RepeatInterval frames.
		/// </summary>
		const int RepeatDelay = 20;
		const int RepeatInterval = 5;
		static readonly int[] sRepeatCount = new int[4];

		public static void Update(GamePadData pad)
		{
			foreach (Button button in sButtons)
				button.Update(Enable ? pad.Buttons : 0);
		}

		public static void Initialize()
		{
			foreach (Button button in sButtons)
				button.Reset(false);
			Array.Clear(sRepeatCount, 0, sRepeatCount.Length);
		}

		/// <summary>
		/// Drops this frame's presses and the key repeat, so a button that is still held does not
		/// act again on the screen that comes next.
		/// </summary>
		public static void AllReset()
		{
			foreach (Button button in sButtons)
				button.Reset(true);
			Array.Clear(sRepeatCount, 0, sRepeatCount.Length);
		}

		/// <summary>
		/// Counts the frames since button was pressed while it stays held; call once per frame.
		/// </summary>
		public static void UpdateRepeat(Button button, Key key)
		{
			if (button.Press) sRepeatCount[(int)key] = 1;
			else if (button.Down && sRepeatCount[(int)key] > 0) sRepeatCount[(int)key]++;
			else sRepeatCount[(int)key] = 0;
		}

		/// <summary>
		/// True in the frame of the press and then on every repeat while the key stays held.
		/// </summary>
		public static bool IsRepeatCheck(Key key)
		{
			int count = sRepeatCount[(int)key];
			return count == 1 || (count > RepeatDelay && (count - RepeatDelay) % RepeatInterval == 0);
		}
	}
}
