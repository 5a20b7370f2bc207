// Stands in for the PlayStation Mobile SDK's graphics: no device draws, textures keep only their
// size and name.
using System;
using System.IO;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.Core.Graphics
{
	public enum PixelFormat
	{
		Rgba
	}

	public class GraphicsContext
	{
		public ImageRect GetViewport ()
		{
			// The device's screen.
			return new ImageRect (0, 0, 960, 544);
		}

		public void SwapBuffers ()
		{
		}
	}

	public class Texture2D : IDisposable
	{
		internal readonly string Name;

		public Texture2D (string fileName, bool mipmap)
		{
			SixLabors.ImageSharp.IImageInfo info = SixLabors.ImageSharp.Image.Identify (Files.Local (fileName));
			Width = info.Width;
			Height = info.Height;
			Name = Path.GetFileName (fileName);
		}

		public Texture2D (int width, int height, bool mipmap, PixelFormat format)
		{
			Width = width;
			Height = height;
			Name = width + "x" + height;
		}

		public int Width { get; private set; }

		public int Height { get; private set; }

		public void SetPixels (int level, byte[] pixels)
		{
		}

		public void Dispose ()
		{
		}
	}
}
