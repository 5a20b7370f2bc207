using Xunit;
using static tests.Game;

namespace tests
{
	/// <summary>
	/// One test a job of ../shared/jobs.md, each through the built game in its own process.
	/// </summary>
	public class JobTests
	{
		const string NAV = "sound play sf3_sfx_menu_select.wav";
		const string SELECT = "sound play 29929__DJ_Chronos__Menu_Nav_3-2.wav";
		const string BACK = "sound play sf3_sfx_menu_back.wav";
		const string BUZZ = "sound play 107871__awfulTHEsample__noizz7.wav";
		const string POSITIVE = "sound play sf3_sfx_menu_validate.wav";

		[Fact]
		public void Job1_StartOpensTheMenuAndAsksTheStoreOnce ()
		{
			string output = Run (Lines ("10", "start", "10"));

			InOrder (output, "backgroundOpen.jpg", "\" / Press Start\" black", POSITIVE, "\"New Game / Credits\" black",
				"store product info D4FULL", "store ticket info", "pointer.png at 216,197");
			Assert.Equal (1, Count (output, "store product info"));
			Assert.Equal (1, Count (output, "store ticket info"));
		}

		[Fact]
		public void Job2_PointerWrapsAndTheStickStepsEvery16Frames ()
		{
			string wrapped = Run (Lines ("start", "4", "down", "down", "cross", "121"));
			InOrder (wrapped, NAV, "pointer.png at 216,159", NAV, "pointer.png at 216,197", SELECT, "arenamescreen.png", "Choose a name!");

			// Held for 16 frames the stick moves once, onto Credits; for 17 frames, twice.
			string once = Run (Lines ("start", "4", "stick=0,1", "15", "stick=0,0 cross", "121"));
			Assert.Equal (1, Count (once, NAV));
			InOrder (once, "fade to", "credits.jpg");
			string twice = Run (Lines ("start", "4", "stick=0,1", "16", "stick=0,0 cross", "121"));
			Assert.Equal (2, Count (twice, NAV));
			InOrder (twice, "fade to", "arenamescreen.png");
		}

		[Fact]
		public void Job3_CreditsGoBackToTheTitle ()
		{
			// The README's example.
			string output = Run (Lines ("start", "4", "down", "cross", "120", "circle"));

			InOrder (output, "Press Start", "New Game / Credits", "credits.jpg", "fade to", "backgroundOpen.jpg", "New Game / Credits");
		}

		[Fact]
		public void Job4_NamingTheHero ()
		{
			string output = Run (Lines ("start", "4", "cross", "120",
				"left", "cross", "right", "cross", "right", "cross", "circle",
				"left", "down", "left", "cross", "down", "cross",
				"left", "cross", "cross", "cross", "cross", "cross", "cross", "cross", "cross", "cross", "cross", "cross",
				"right", "cross", "121"));

			// Left from A wraps to CAPS, right from CAPS back to the row's start. A sound prints
			// before the picture of its frame, and a highlight shows from the next frame.
			InOrder (output, "\"A\" yellow", "\"CAPS\" yellow", "\"a\" yellow", "\"ab\" white at 137,382",
				BACK, "\"a\" white at 137,382", BACK, "\"DELETE\" yellow", BUZZ, "\"END\" yellow",
				"\"zzzzzzzzzz\" white at 137,382", BUZZ, SELECT, "MyRoom.jpg", "Morning, zzzzzzzzzz.");
		}

		[Fact]
		public void Job5_LinesShowOneAtATimeWithTheHerosName ()
		{
			string output = Run (ToFirstScene, Lines ("10", "cross", "1"));

			InOrder (output, "MyRoom.jpg", "960x181", "\"Morning, AB. Summer break starts today.\" white", "\"Where to first?\" white");
			Assert.DoesNotContain ("Ellie.png", output);
		}

		[Fact]
		public void Job6_AChoiceGoesToTheChosenScene ()
		{
			string output = Run (ToFirstScene, Lines ("cross", "cross", "1", "down", "down", "cross", "110"));

			InOrder (output, "\"Where do you go?\" white", "\"The classroom / The beach\" red", "pointer.png at 20,80",
				NAV, "pointer.png at 20,52", NAV, "pointer.png at 20,80", SELECT, "Classroom.jpg", "Ellie.png", "Ellie is studying alone.");

			// The beach was chosen; the next choice opens with the pointer on its first option.
			InOrder (Run (ToFirstScene, ToBeach, ToTraining), "\"Train / Rest\" red at 44,80", "pointer.png at 20,80");
		}

		[Fact]
		public void Job7_RewardsShowAndAffectionIsSilent ()
		{
			string earned = Run (ToFirstScene, Lines ("cross", "cross", "1", "cross", "110", "cross", "cross", "1", "cross", "110"));
			InOrder (earned, "You study with her for a while.", POSITIVE, "\"Earned 2 Intelligence!\" white", "Beach.jpg", "The sun is high over the beach.");

			string affection = Run (ToFirstScene, ToBeach, Lines ("cross", "cross", "2"));
			InOrder (affection, "Lia waves from the water.", "You swim together until noon.", "The sun is high over the beach.");
			Assert.DoesNotContain ("Earned", affection);
		}

		[Fact]
		public void Job8_TheForkFollowsStrength ()
		{
			// Strength 3 meets the threshold 3: scene 31, where the free trial ends.
			string trained = Run (ToFirstScene, ToBeach, ToTraining, TrainToFork);
			InOrder (trained, "Earned 3 Strength!", "The day is nearly over.", "Classroom.jpg", "Purchase the full game for $1.99 ?");

			string rested = Run (ToFirstScene, ToBeach, ToTraining, RestToFork);
			InOrder (rested, "The day is nearly over.", "LCEnding.jpg", "Summer ends quietly.");
			Assert.DoesNotContain ("Classroom.jpg", rested);
		}

		[Fact]
		public void Job9_TriangleSkipsToTheNextChoice ()
		{
			string output = Run (ToFirstScene, Lines ("triangle"), ToBeach, Lines ("cross", "cross", "2", "triangle", "1"));

			// Scene 0 has a choice: a buzz, and its line stays. Scene 3 skips past 4 to 5.
			InOrder (output, "Morning, AB.", BUZZ, "Where to first?", "The sun is high over the beach.", SELECT, "Vera asks if you want to train with her.");
			Assert.DoesNotContain ("Vera is running along the shore.", output);
		}

		[Fact]
		public void Job10_AnEndingReturnsToTheTitleAndNewGameStartsAfresh ()
		{
			string[] newGame = ToFirstScene.Skip (2).ToArray ();
			// The trained Strength of the first game is gone in the second, whose fork goes to LC0.
			string output = Run (ToFirstScene, ToBeach, ToTraining, TrainToFork, Lines ("down", "cross", "130"),
				newGame, ToBeach, ToTraining, RestToFork, Lines ("cross", "170"), newGame);

			// The first game is left during a fade-in of its music, which must play again after.
			InOrder (output, "Purchase the full game", "No, return to main menu.", "backgroundOpen.jpg", "bgm play room.mp3", "Morning, AB.",
				"bgm play pheonton.mp3", "Summer ends quietly.", "fade to", "backgroundOpen.jpg", "bgm stop pheonton.mp3", "Morning, AB.");
		}

		[Fact]
		public void Job11_TheTrialEndsAtScene31ForAPlayerWhoHasNotPaid ()
		{
			string output = Run (ToFirstScene, ToBeach, ToTraining, TrainToFork, Lines ("cross", "5"));

			InOrder (output, "Purchase the full game for $1.99 ?", "Yes, purchase for the price above.", "store purchase D4FULL",
				"\"Purchase was unsuccessful. End of free trial. Full game will not be / unlocked.\" white");
			Assert.DoesNotContain ("Ellie waits for you after class.", output);
		}

		[Fact]
		public void Job12_TheTrackFollowsTheBackground ()
		{
			string output = Run (ToFirstScene, ToBeach);

			InOrder (output, "bgm play room.mp3", "MyRoom.jpg", "bgm stop room.mp3", "bgm play pleasantfootstop.mp3", "Lia waves");
		}
	}
}
