// Stand-in for the PlayStation Mobile runtime: Sce.PlayStation.Core.Graphics
// (part of the plain stand-in in stubs/, not the real SDK). Nothing is drawn; textures keep only their size and a name.
using System;
using System.IO;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.Core.Graphics
{
	public class GraphicsContext
	{
		ImageRect viewport = new ImageRect(0, 0, 960, 544);

		public GraphicsContext() { }

		public ImageRect GetViewport() { return viewport; }
		public void SetViewport(ImageRect r) { viewport = r; }
		public void SwapBuffers() { }
	}

	public enum PixelFormat { Rgba }

	public enum TextureFilterMode { Linear }

	public enum TextureWrapMode { ClampToEdge, Repeat }

	public class Texture2D : IDisposable
	{
		// Name shown by the screen dump: file name, text drawn into it, "white", or null.
		internal string Name;

		public int Width { get; private set; }
		public int Height { get; private set; }

		// Reads only the size from the PNG header (big-endian ints at offsets 16 and 20).
		public Texture2D(string fileName, bool mipmap)
		{
			if (!File.Exists(fileName))
				throw new FileNotFoundException("texture file not found: " + fileName, fileName);
			byte[] head = new byte[24];
			int n = 0;
			using (FileStream fs = File.OpenRead(fileName))
			{
				int r;
				while (n < head.Length && (r = fs.Read(head, n, head.Length - n)) > 0)
					n += r;
			}
			if (n == head.Length)
			{
				Width = BigEndianInt(head, 16);
				Height = BigEndianInt(head, 20);
			}
			Name = Path.GetFileName(fileName);
		}

		public Texture2D(int width, int height, bool mipmap, PixelFormat format)
		{
			Width = width;
			Height = height;
		}

		static int BigEndianInt(byte[] b, int at)
		{
			return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
		}

		// A buffer that came from Image.ToBuffer names the texture after the text drawn into it.
		public void SetPixels(int level, byte[] pixels)
		{
			string text;
			Name = pixels != null && Image.BufferTexts.TryGetValue(pixels, out text) ? text : null;
		}

		public void SetFilter(TextureFilterMode mode) { }
		public void SetWrap(TextureWrapMode s, TextureWrapMode t) { }
		public void SetWrap(TextureWrapMode st) { }
		public void Dispose() { }
	}
}
