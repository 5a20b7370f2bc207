// Stands in for the PlayStation Mobile SDK (Sce.PlayStation.Core), which no registry serves.
using System;
using System.IO;

namespace Sce.PlayStation.Core
{
	public struct Vector2
	{
		public static readonly Vector2 Zero = new Vector2 (0, 0);
		public float X;
		public float Y;

		public Vector2 (float x, float y)
		{
			X = x;
			Y = y;
		}

		public static bool operator == (Vector2 a, Vector2 b)
		{
			return a.X == b.X && a.Y == b.Y;
		}

		public static bool operator != (Vector2 a, Vector2 b)
		{
			return !(a == b);
		}

		public override bool Equals (object other)
		{
			return other is Vector2 && (Vector2)other == this;
		}

		public override int GetHashCode ()
		{
			return HashCode.Combine (X, Y);
		}
	}

	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4 (float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	/// <summary>
	/// "/Application/…" and "Application/…" both name the Application folder in the working
	/// directory, the app's own folder on the device.
	/// </summary>
	internal static class Files
	{
		internal static string Local (string path)
		{
			return path.StartsWith ("/Application/") ? path.Substring (1) : path;
		}

		internal static string Require (string path)
		{
			if (!File.Exists (Local (path)))
				throw new FileNotFoundException ("File not found: " + path, path);
			return Path.GetFileName (path);
		}
	}
}
