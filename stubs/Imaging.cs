// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.Core.Imaging
// (part of the plain stand-in in stubs/, not the real SDK). No pixels are rendered; images remember their texts.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Sce.PlayStation.Core.Imaging
{
	public struct ImageRect
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public ImageRect(int x, int y, int w, int h) { X = x; Y = y; Width = w; Height = h; }
	}

	public struct ImageSize
	{
		internal int Width;
		internal int Height;

		public ImageSize(int w, int h) { Width = w; Height = h; }
	}

	public struct ImagePosition
	{
		public ImagePosition(int x, int y) { }
	}

	public struct ImageColor
	{
		public ImageColor(int r, int g, int b, int a) { }
	}

	public enum ImageMode { Rgba }

	public enum FontAlias { System }

	public enum FontStyle { Regular, Bold }

	public class Font : IDisposable
	{
		readonly int size;

		public Font(FontAlias alias, int size, FontStyle style) { this.size = size; }

		// Plain measure: half the font size per character, the full size above U+2E7F (CJK and wider).
		public int GetTextWidth(string text)
		{
			int halves = 0;
			foreach (Rune r in text.EnumerateRunes())
				halves += r.Value > 0x2E7F ? 2 : 1;
			return halves * size / 2;
		}

		public void Dispose() { }
	}

	public class Image : IDisposable
	{
		// Which text each buffer returned by ToBuffer holds, read by Texture2D.SetPixels.
		internal static readonly ConditionalWeakTable<byte[], string> BufferTexts = new ConditionalWeakTable<byte[], string>();

		readonly ImageSize size;
		readonly List<string> texts = new List<string>();

		public Image(ImageMode mode, ImageSize size, ImageColor color) { this.size = size; }

		// A rectangle over the whole image wipes it, so the texts drawn so far are forgotten.
		public void DrawRectangle(ImageColor color, ImageRect rect)
		{
			if (rect.X <= 0 && rect.Y <= 0 && rect.X + rect.Width >= size.Width && rect.Y + rect.Height >= size.Height)
				texts.Clear();
		}

		public void DrawText(string text, ImageColor color, Font font, ImagePosition position)
		{
			texts.Add(text);
		}

		public byte[] ToBuffer()
		{
			byte[] buffer = new byte[size.Width * size.Height * 4];
			if (texts.Count > 0)
				BufferTexts.Add(buffer, string.Join(" ", texts));
			return buffer;
		}

		public void Dispose() { }
	}
}
