// Stands in for the PlayStation Mobile SDK's GameEngine2D.Base: colours, easing, the game pad
// and the graphics context.
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.GameEngine2D.Base
{
	public delegate float DTween (float t);

	public static class Math
	{
		public static float PowEaseOut (float x, float p)
		{
			return 1f - (float)System.Math.Pow (1f - x, p);
		}
	}

	/// <summary>
	/// Only four of the SDK's named colours are defined here; the SDK's Colors class has many more.
	/// </summary>
	public static class Colors
	{
		public static readonly Vector4 White = new Vector4 (1, 1, 1, 1);
		public static readonly Vector4 Black = new Vector4 (0, 0, 0, 1);
		public static readonly Vector4 Red = new Vector4 (1, 0, 0, 1);
		public static readonly Vector4 Yellow = new Vector4 (1, 1, 0, 1);
	}

	public class GraphicsContextAlpha
	{
		internal GraphicsContextAlpha (GraphicsContext context)
		{
			Context = context;
		}

		public GraphicsContext Context { get; private set; }
	}

	public static class Input2
	{
		public static readonly GamePad GamePad0 = new GamePad ();
	}
}
