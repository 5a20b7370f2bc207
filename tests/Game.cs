using System.Diagnostics;
using System.Text.RegularExpressions;
using Xunit;

namespace tests
{
	/// <summary>
	/// Runs the built game in a process of its own, from src/ as `dotnet run --project src` does,
	/// feeds it one input line a frame and returns what it prints.
	/// </summary>
	static class Game
	{
		public static readonly string SourceFolder = FindSource ();

		// From the title to scene 0's first line, named "AB": New Game, A, B, then END.
		public static readonly string[] ToFirstScene = { "start", "4", "cross", "120", "cross", "right", "cross", "up", "left", "left", "cross", "121" };
		// From scene 0's first line to scene 2's first line: both lines, then the beach.
		public static readonly string[] ToBeach = { "cross", "cross", "1", "down", "cross", "110" };
		// From scene 2's first line through scenes 3 and 4 to scene 5's choice.
		public static readonly string[] ToTraining = { "cross", "cross", "2", "cross", "1", "cross", "1", "cross", "1" };
		// Trains (Strength 3), then leaves scene 7 through its fork, to 31.
		public static readonly string[] TrainToFork = { "cross", "1", "cross", "1", "cross", "1", "cross", "110" };
		// Rests, then leaves scene 7 through its fork, to LC0 and its music.
		public static readonly string[] RestToFork = { "down", "cross", "1", "cross", "150" };

		public static string Run (params string[][] input)
		{
			ProcessStartInfo start = new ProcessStartInfo ("dotnet", "\"" + Path.Combine (AppContext.BaseDirectory, "test.dll") + "\"") {
				WorkingDirectory = SourceFolder,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
			};
			using (Process game = Process.Start (start)) {
				game.StandardInput.Write (string.Join ("\n", input.SelectMany (lines => lines)) + "\n");
				game.StandardInput.Close ();
				string output = game.StandardOutput.ReadToEnd ();
				game.WaitForExit ();
				return output;
			}
		}

		public static string[] Lines (params string[] lines)
		{
			return lines;
		}

		/// <summary>
		/// Each part is printed, in this order.
		/// </summary>
		public static void InOrder (string output, params string[] parts)
		{
			Assert.Matches ("(?s)" + string.Join (".*?", parts.Select (Regex.Escape)), output);
		}

		public static int Count (string output, string part)
		{
			return Regex.Matches (output, Regex.Escape (part)).Count;
		}

		private static string FindSource ()
		{
			DirectoryInfo folder = new DirectoryInfo (AppContext.BaseDirectory);
			while (!File.Exists (Path.Combine (folder.FullName, "src", "test.csproj")))
				folder = folder.Parent;
			return Path.Combine (folder.FullName, "src");
		}
	}
}
