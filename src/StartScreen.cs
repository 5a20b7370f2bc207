/*
 * Runs the title screen: "Press Start" shows first, and pressing Start swaps that text for the
 * menu and gives the menu focus. Unless the game is already unlocked, the following frames ask the
 * store for product info and then ticket info, repeating each request until it answers OK or
 * NOTOK. Only after that does Cross open the name-hero screen for item 0 or the credits for item
 * 1.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace test
{
	public class StartScreen : GameScreen
	{
		private const string PRE_START_IMAGE = "Application/Content/Backgrounds/backgroundOpen.jpg";
		Scene scene;
		SpriteUV backgroundSprite;

		private bool ticketChecked;
		private bool productChecked;



		//list of menu items
		String[] menuItems = { "", "" };

		private bool postStart;
		private Label myLabel;

		public StartScreen()
		{
			postStart = false;

		}

		public override void Initialize(List<Scene> sceneList)
		{
			scene = new Scene ();
			scene.Camera.SetViewFromViewport ();
			backgroundSprite = Engine.CreateSprite (scene, PRE_START_IMAGE, Vector2.Zero, true);
			sceneList.Add (scene);


			Menu.Initialize (scene, new Vector2(AppMain.width / 4, (int)(AppMain.height*.57)), (int)(Engine.DIALOGUE_FONT_SIZE * 1.4), Engine.START_REGULAR);
			// The menu's two items are empty strings, so it supplies only the pointer and the two
			// rows, while myLabel, drawn at the same place and size, shows the words.
			Menu.SetItems (new List<String> (menuItems));

			myLabel = Engine.AddLabel (scene, "\nPress Start", new Vector2(AppMain.width / 4, (int)(AppMain.height*.57)), (int)(Engine.DIALOGUE_FONT_SIZE*1.4), Engine.START_REGULAR, FontStyle.Regular);
			myLabel.Color = Colors.Black;
			CurrentScene = scene;
		}

		public override void Update()
		{
			//press start to bring up options
			if(!postStart && Input2.GamePad0.Start.Release) {
				postStart = true;
				Menu.Visible = true;
				Menu.HasFocus = true;

				AppMain.audioManager.PlayPositiveSound ();

				// The two lines sit on the menu's two rows; the leading newline in "Press Start"
				// puts that text on the second row.
				myLabel.Text = "New Game\nCredits";
			} else if (postStart && !productChecked && !AppMain.fullUnlocked) {

				string PYResult = Engine.OnGetProductInfo ();
				if (PYResult.Equals ("OK")) {
					productChecked = true;
					AppMain.dialogIsBusy = false;
				} else if (PYResult.Equals ("NOTOK")) {
					productChecked = true;
					AppMain.dialogIsBusy = false; 
				} 

			} else if (postStart && !ticketChecked && !AppMain.fullUnlocked) {


				string PYResult = Engine.OnGetTicketInfo ();
				if (PYResult.Equals ("OK")) {
					ticketChecked = true;
					// An OK answer records that a ticket exists; only a complete ticket that
					// reports valid unlocks the full game, and an exception from that check is
					// swallowed.
					AppMain.haveTicket = true;
					AppMain.dialogIsBusy = false;

					if (AppMain.dialog.IsTicketInfoComplete) {
						try{
							if (AppMain.product.IsTicketValid)
								AppMain.fullUnlocked = true;

						}catch(Exception e){
							
						}

					} 

				} else if (PYResult.Equals ("NOTOK")) {
					ticketChecked = true;
					AppMain.dialogIsBusy = false;
				} 



			} else {

				//main menu options
				if(postStart && Input2.GamePad0.Cross.Release) {
					switch (this.Menu.SelectedIndex) {
					case 0:
						AppMain.audioManager.PlaySelectSound ();
						AppMain.nameHeroScreen.Reset();
						Engine.ChangeScreens (this, AppMain.nameHeroScreen);
						break;
					case 1:
						AppMain.audioManager.PlaySelectSound ();
						Engine.ChangeScreens (this, AppMain.creditsScreen);
						break; 
					default:
						break;
					}

				} else {
					base.Update ();
				}

			}
		}
	}
}
