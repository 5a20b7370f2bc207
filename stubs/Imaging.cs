// Stands in for the PlayStation Mobile SDK's imaging: images in memory and fonts that measure
// text by estimate.
using System;

namespace Sce.PlayStation.Core.Imaging
{
	public enum ImageMode
	{
		Rgba
	}

	public enum FontStyle
	{
		Regular,
		Bold
	}

	public struct ImageSize
	{
		public int Width;
		public int Height;

		public ImageSize (int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public struct ImageRect
	{
		public int X;
		public int Y;
		public int Width;
		public int Height;

		public ImageRect (int x, int y, int width, int height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}
	}

	public struct ImageColor
	{
		public int R;
		public int G;
		public int B;
		public int A;

		public ImageColor (int r, int g, int b, int a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}
	}

	public class Image : IDisposable
	{
		private ImageSize size;
		private ImageColor color;

		public Image (ImageMode mode, ImageSize size, ImageColor color)
		{
			this.size = size;
			this.color = color;
		}

		public byte[] ToBuffer ()
		{
			byte[] buffer = new byte[size.Width * size.Height * 4];
			for (int i = 0; i < buffer.Length; i += 4) {
				buffer [i] = (byte)color.R;
				buffer [i + 1] = (byte)color.G;
				buffer [i + 2] = (byte)color.B;
				buffer [i + 3] = (byte)color.A;
			}
			return buffer;
		}

		public void Dispose ()
		{
		}
	}

	public class Font
	{
		public Font (string fileName, int size, FontStyle style)
		{
			// The style is ignored and the file is only checked for existence; the SDK's Font
			// loads the face from it.
			Files.Require (fileName);
			Size = size;
		}

		public int Size { get; private set; }

		/// <summary>
		/// An estimate: each character is half the font size wide.
		/// </summary>
		public int GetTextWidth (string text)
		{
			return text.Length * Size / 2;
		}
	}
}
