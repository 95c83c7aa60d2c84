// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.Core.Input and Sce.PlayStation.Core.Environment
// (part of the plain stand-in in stubs/, not the real SDK). The pad is driven by text lines, one per frame.
using System;
using System.IO;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace Sce.PlayStation.Core.Input
{
	[Flags]
	public enum GamePadButtons
	{
		Left = 1 << 0,
		Up = 1 << 1,
		Right = 1 << 2,
		Down = 1 << 3,
		Square = 1 << 4,
		Cross = 1 << 5,
		Circle = 1 << 6,
		Triangle = 1 << 7,
		L = 1 << 8,
		R = 1 << 9,
		Start = 1 << 10,
		Select = 1 << 11,
	}

	public struct GamePadData
	{
		public GamePadButtons Buttons;
	}

	// Input lines: button names separated by spaces (one frame), an empty line (a frame with nothing held),
	// "wait N" (N empty frames) or "screen" (prints the screen dump; not a frame).
	public static class GamePad
	{
		static TextReader input;
		static bool inputIsStdin = true;
		static GamePadButtons held;
		static int pendingWaits;

		public static GamePadData GetData(int deviceIndex)
		{
			return new GamePadData { Buttons = held };
		}

		public static void SetInput(TextReader reader)
		{
			input = reader;
			inputIsStdin = false;
			held = 0;
			pendingWaits = 0;
		}

		// Reads the buttons of the next frame (called by SystemEvents.CheckEvents).
		internal static void NextFrame()
		{
			held = 0;
			if (pendingWaits > 0)
			{
				pendingWaits--;
				return;
			}
			if (input == null)
				input = Console.In;
			while (true)
			{
				string line = input.ReadLine();
				if (line == null)
				{
					if (inputIsStdin)
					{
						// The game writes its save on a thread of its own, which clears IsSaveCheck once the
						// file is closed: a save that it has accepted reaches the file whole before the end.
						System.Reflection.FieldInfo saving = Type.GetType("Syvatro.FenlerenUserData, Game")?.GetField("IsSaveCheck");
						while (saving != null && (bool)saving.GetValue(null))
							System.Threading.Thread.Sleep(1);
						Console.Out.Flush();
						System.Environment.Exit(0);
					}
					throw new EndOfStreamException("pad input ended");
				}
				string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 1 && words[0].Equals("screen", StringComparison.OrdinalIgnoreCase))
				{
					Director.DumpScreen();
					continue;
				}
				if (words.Length > 0 && words[0].Equals("wait", StringComparison.OrdinalIgnoreCase))
				{
					int n;
					if (words.Length != 2 || !int.TryParse(words[1], out n) || n < 0)
					{
						Console.Error.WriteLine("pad input: bad line '" + line + "' (expected: wait N), taken as one empty frame");
						return;
					}
					if (n == 0)
						continue;
					pendingWaits = n - 1;
					return;
				}
				foreach (string word in words)
				{
					bool known = false;
					foreach (GamePadButtons b in Enum.GetValues<GamePadButtons>())
					{
						if (word.Equals(b.ToString(), StringComparison.OrdinalIgnoreCase))
						{
							held |= b;
							known = true;
						}
					}
					if (!known)
						Console.Error.WriteLine("pad input: unknown word '" + word + "' ignored");
				}
				return;
			}
		}
	}
}

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemEvents
	{
		// Frames started so far; one-shot sounds count as playing only in the frame they were started.
		internal static int Frame;

		public static void CheckEvents()
		{
			Frame++;
			Input.GamePad.NextFrame();
		}
	}
}
