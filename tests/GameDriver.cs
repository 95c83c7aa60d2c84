using System;
using System.IO;
using Sample;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Input;

/// <summary>
/// Runs the game as AppMain.Main does, on pad input of the test's own (lines as on standard input),
/// and returns what the program printed meanwhile.
/// </summary>
public static class GameDriver
{
	static StringWriter output;

	/// <summary>Starts a new game with AppMain.Initialize, then runs the input lines.</summary>
	public static string Start(params string[] lines)
	{
		output = new StringWriter();
		Console.SetOut(output);
		GamePad.SetInput(new StringReader(""));
		AppMain.Initialize();
		// The texture lists are static: a race of an earlier game in this process left them full.
		Game.CreateRenderer();
		Game.DisposeGameRenderer();
		return Run(lines);
	}

	/// <summary>Starts a new game and goes through the logos and the title into the mode menu.</summary>
	public static string StartInMenu()
	{
		return Start("wait 40", "Circle", "wait 500", "Circle", "wait 10");
	}

	/// <summary>Goes on with the current game: one frame per input line, until the lines end.</summary>
	public static string Run(params string[] lines)
	{
		int from = output.GetStringBuilder().Length;
		GamePad.SetInput(new StringReader(string.Join("\n", lines)));
		try {
			while (true) {
				SystemEvents.CheckEvents();
				AppMain.Update();
				if (!Game.Instance.isNotClear) {
					AppMain.Render();
				} else {
					Game.Instance.isNotClear = false;
				}
			}
		} catch (EndOfStreamException) {
		}
		return output.ToString().Substring(from);
	}
}
