// Stands in for the PlayStation Mobile SDK's game pad; SystemEvents fills it from standard input.
using System;
using System.Globalization;

namespace Sce.PlayStation.Core.Input
{
	public class ButtonState
	{
		/// <summary>
		/// True in the frame in which the button is released.
		/// </summary>
		public bool Release { get; internal set; }
	}

	public class GamePad
	{
		private static readonly string[] NAMES = { "cross", "circle", "square", "triangle", "start", "up", "down", "left", "right" };

		public readonly ButtonState Cross = new ButtonState ();
		public readonly ButtonState Circle = new ButtonState ();
		public readonly ButtonState Square = new ButtonState ();
		public readonly ButtonState Triangle = new ButtonState ();
		public readonly ButtonState Start = new ButtonState ();
		public readonly ButtonState Up = new ButtonState ();
		public readonly ButtonState Down = new ButtonState ();
		public readonly ButtonState Left = new ButtonState ();
		public readonly ButtonState Right = new ButtonState ();

		public Vector2 AnalogLeft { get; private set; }

		private ButtonState[] All {
			get { return new[] { Cross, Circle, Square, Triangle, Start, Up, Down, Left, Right }; }
		}

		internal void ClearReleases ()
		{
			foreach (ButtonState button in All)
				button.Release = false;
		}

		/// <summary>
		/// Takes one input word, a button name or stick=X,Y; false when it is neither.
		/// </summary>
		internal bool TakeWord (string word)
		{
			int index = Array.IndexOf (NAMES, word);
			if (index >= 0) {
				All [index].Release = true;
				return true;
			}
			string[] stick = word.StartsWith ("stick=") ? word.Substring (6).Split (',') : new string[0];
			float x, y;
			if (stick.Length == 2 && float.TryParse (stick [0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			    && float.TryParse (stick [1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
				AnalogLeft = new Vector2 (x, y);
				return true;
			}
			return false;
		}
	}
}
