/*
 * Sets up shared game state and the screens, then runs the frame loop until ExitGame is called.
 * Main creates the screens and registers them in gameScreenList. Initialize then starts the
 * Director and reads the viewport size, and only after that does each screen initialize against
 * the shared sceneList. Each frame handles system events, then runs Update and then Render. Other
 * classes read and write the static fields here, as Engine's store helpers do with dialog,
 * dialogIsBusy, product and fullPrice.
 */
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Services;

namespace test
{
	public class AppMain
	{
		/// <summary>
		/// One list is handed to every screen's Initialize, so all screens add to the same
		/// collection.
		/// </summary>
		private static List<Scene> sceneList;
		private static bool gameOver = false;

		public static int width;
		public static int height;
		public static AudioManager audioManager;
		private static List<GameScreen> gameScreenList;
		public static StartScreen startScreen;
		public static GamePlayScreen gamePlayScreen;
		public static NameHeroScreen nameHeroScreen;
		public static CreditsScreen creditsScreen;

		public static bool fullUnlocked = false;
		public static bool haveTicket = false;

		public static GameInfo gameInfo;

		public static InAppPurchaseDialog dialog;
		/// <summary>
		/// Engine sets this while an operation on the shared dialog is pending, so a second
		/// operation is not started over it.
		/// </summary>
		public static bool dialogIsBusy;
		public static string[] fullLabel = { "D4FULL" };
		public static string fullPrice = "";
		public static InAppPurchaseProduct product;

		public static void Main (string[] args)
		{
			gameInfo = new GameInfo ();
			sceneList = new List<Scene> ();

			audioManager = new AudioManager ();
			gamePlayScreen = new GamePlayScreen ();
			startScreen = new StartScreen ();
			nameHeroScreen = new NameHeroScreen ();
			creditsScreen = new CreditsScreen ();

			gameScreenList = new List<GameScreen> ();
			gameScreenList.Add (startScreen);
			gameScreenList.Add (gamePlayScreen);
			gameScreenList.Add (nameHeroScreen);
			gameScreenList.Add (creditsScreen);

			dialog = new InAppPurchaseDialog ();
			dialogIsBusy = false;

			// Must run after the screens are created because it iterates gameScreenList, and
			// before RunWithScene because the start screen's scene is built during its Initialize.
			Initialize ();

			Director.Instance.RunWithScene (startScreen.CurrentScene, true);
			while (!gameOver) {
				SystemEvents.CheckEvents ();
				Update ();
				Render ();
			}
			Director.Terminate ();
		}

		public static void Initialize ()
		{
			Director.Initialize (500, 400, null);			
			// Read only after Director.Initialize. Screens and Engine's positioning helpers depend
			// on width and height being set by this point.
			width = Director.Instance.GL.Context.GetViewport ().Width;
			height = Director.Instance.GL.Context.GetViewport ().Height;
			foreach (GameScreen gameScreen in gameScreenList) {
				gameScreen.Initialize (sceneList);
			}
			startScreen.HasFocus = true;
			PressCounter = 0;
		}
		/// <summary>
		/// Counts frames while the left stick is deflected. From 0 it rises to 16 on the 16th held
		/// frame, exceeds PRESS_DELAY and returns to 0, so it cycles through 1..15 and 0. It resets
		/// whenever the stick is centred.
		/// </summary>
		public static int PressCounter { get; set;}
		private static int PRESS_DELAY = 15;

		public static void Update ()
		{
			audioManager.Update ();
			foreach (GameScreen gameScreen in gameScreenList) {
				// Both conditions must hold, so a focused screen whose scene is not the one the
				// Director is showing does not update.
				if (gameScreen.HasFocus && Director.Instance.CurrentScene == gameScreen.CurrentScene) {
					gameScreen.Update ();
				}
			}
			if (  Input2.GamePad0.AnalogLeft.X != 0|| Input2.GamePad0.AnalogLeft.Y != 0) {
				PressCounter++;
				if (PressCounter > PRESS_DELAY) {
					PressCounter = 0;
				}
			} else {
				PressCounter = 0;
			}
			Director.Instance.Update ();
		}


		public static void Render ()
		{
			Director.Instance.Render ();
			// Render draws into the back buffer, SwapBuffers presents it, and PostSwap runs only
			// after the swap.
			Director.Instance.GL.Context.SwapBuffers ();
			Director.Instance.PostSwap ();
		} 

		public static void ExitGame ()
		{
			gameOver = true;
		} 
	}
}
