// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.Core.Audio
// (part of the plain stand-in in stubs/, not the real SDK). No audio is output; playing prints a line.
using System;
using System.IO;
using Sce.PlayStation.Core.Environment;

namespace Sce.PlayStation.Core.Audio
{
	public enum SoundStatus { Stopped, Playing }

	public enum BgmStatus { Stopped, Playing }

	public class Sound
	{
		readonly string name;

		public Sound(string filename)
		{
			if (!File.Exists(filename))
				throw new FileNotFoundException("sound file not found: " + filename, filename);
			name = Path.GetFileName(filename);
		}

		public SoundPlayer CreatePlayer() { return new SoundPlayer(name); }
	}

	public class SoundPlayer
	{
		readonly string name;
		bool playing;
		int playFrame;

		internal SoundPlayer(string name) { this.name = name; }

		public bool Loop { get; set; }

		// A one-shot sound counts as playing only during the frame in which Play was called.
		public SoundStatus Status
		{
			get { return playing && (Loop || playFrame == SystemEvents.Frame) ? SoundStatus.Playing : SoundStatus.Stopped; }
		}

		public void Play()
		{
			Console.WriteLine("sound: " + name);
			playing = true;
			playFrame = SystemEvents.Frame;
		}

		public void Stop() { playing = false; }
	}

	public class Bgm
	{
		readonly string name;

		public Bgm(string filename)
		{
			if (!File.Exists(filename))
				throw new FileNotFoundException("music file not found: " + filename, filename);
			name = Path.GetFileName(filename);
		}

		public BgmPlayer CreatePlayer() { return new BgmPlayer(name); }
	}

	public class BgmPlayer : IDisposable
	{
		readonly string name;
		bool playing;

		internal BgmPlayer(string name) { this.name = name; }

		public bool Loop { get; set; }

		public BgmStatus Status { get { return playing ? BgmStatus.Playing : BgmStatus.Stopped; } }

		public void Play()
		{
			Console.WriteLine("music: " + name);
			playing = true;
		}

		public void Stop() { playing = false; }
		public void Dispose() { playing = false; }
	}
}
