// Stands in for the PlayStation Mobile SDK's system events: the gamepad is read from standard
// input, one line a frame.
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.Core.Environment
{
	public static class SystemEvents
	{
		private static int idleFrames;

		/// <summary>
		/// One line is one frame: the buttons released in it, space-separated; an empty line is
		/// a frame with nothing released; a number N alone is N such frames; stick=X,Y holds the
		/// left stick there until the next stick=. The end of the input closes the app.
		/// </summary>
		public static void CheckEvents ()
		{
			Input2.GamePad0.ClearReleases ();
			if (idleFrames > 0) {
				idleFrames--;
				return;
			}
			string line;
			int frames;
			do {
				line = Console.In.ReadLine ();
				if (line == null)
					System.Environment.Exit (0);
				if (!int.TryParse (line.Trim (), out frames)) {
					foreach (string word in line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)) {
						if (!Input2.GamePad0.TakeWord (word.ToLowerInvariant ()))
							Console.Error.WriteLine ("unknown input: " + word);
					}
					return;
				}
			} while (frames <= 0);
			idleFrames = frames - 1;
		}
	}
}
