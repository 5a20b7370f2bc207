using Sce.PlayStation.Core.Services;
using Sce.PlayStation.HighLevel.GameEngine2D;
using test;
using Xunit;

namespace tests
{
	/// <summary>
	/// The one run of AppMain.Main in this process, with the store made paid by the test itself.
	/// </summary>
	public class InProcessTests
	{
		/// <summary>
		/// Feeds the frames, then ends the game as the system would.
		/// </summary>
		class Frames : TextReader
		{
			readonly Queue<string> lines;

			public Frames (IEnumerable<string> lines)
			{
				this.lines = new Queue<string> (lines);
			}

			public override string ReadLine ()
			{
				if (lines.Count == 0)
					AppMain.ExitGame ();
				return lines.Count > 0 ? lines.Dequeue () : "";
			}
		}

		[Fact]
		public void Job11_APaidStorePlaysOnAtScene31AndExitGameEndsTheLoop ()
		{
			StringWriter output = new StringWriter ();
			TextWriter console = Console.Out;
			InAppPurchaseDialog.Paid = true;
			Directory.SetCurrentDirectory (Game.SourceFolder);
			Console.SetIn (new Frames (Game.ToFirstScene.Concat (Game.ToBeach).Concat (Game.ToTraining).Concat (Game.TrainToFork).Concat (new[] { "5" })));
			Console.SetOut (output);
			try {
				AppMain.Main (new string[0]);
			} finally {
				Console.SetOut (console);
			}

			Assert.True (AppMain.fullUnlocked);
			Game.InOrder (output.ToString (), "The day is nearly over.", "Classroom.jpg", "Ellie waits for you after class.");
			Assert.DoesNotContain ("Purchase the full game", output.ToString ());
			Assert.Null (Director.Instance);

			// A store that gives no product info.
			InAppPurchaseDialog.ProductInfoFails = true;
			Assert.Equal ("CONTINUE", Engine.OnGetProductInfo ());
			Assert.Equal ("NOTOK", Engine.OnGetProductInfo ());
		}

		[Fact]
		public void Job13_WriteStatsGivesOneStatALine ()
		{
			GameInfo info = new GameInfo { Strength = 3, AffectionLia = 1 };

			Assert.Equal ("Str: 3\nInt: 0\nCha: 0\nAffectionEllie: 0\nAffectionLia: 1\nAffectionVera: 0", info.WriteStats ());
		}
	}
}
