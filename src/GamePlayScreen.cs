/*
 * Drives a branching story. Initialize reads every scene text file into sceneDict, keyed by id.
 * Update then plays the current scene one step per frame: its dialogue lines, then its choices,
 * then its attribute change, then its fork, and finally its Next id. Every move between scenes
 * goes through DetermineFade, which either switches at once when the background stays the same or
 * raises the fader flag and waits for SwitchOK before SwitchMap reloads dialogue, music and
 * sprites. The working dialogue lists are copies that Update consumes, so the parsed scenes stay
 * whole, and scene "31" holds play until product info, ticket info and a purchase have been
 * handled through Engine.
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
using System.IO;
using System.Linq;
using test.GameInformation;

namespace test
{
	public class GamePlayScreen : GameScreen
	{
		/// <summary>
		/// These are the number of scene files read for each kind: ids 0 to 128, WC0 to WC2 and LC0
		/// to LC6; a file outside these ranges is never loaded.
		/// </summary>
		private const int NORMAL_SCENES = 129;
		private const int WINNING_SCENES = 3;
		private const int LOSING_SCENES = 7;
		private const string STARTING_SCENE = "0"; //Base

		Scene scene;
		public static DialogueManager gameDialogue;
		public static ScreenFader screenFader;
		Dictionary<string, GameScene> sceneDict;
		/// <summary>
		/// This is the key into sceneDict for the scene being played; every step of Update and the
		/// helpers reads the current scene through it.
		/// </summary>
		String sceneIndex; //identifier, eg. 64
		/// <summary>
		/// These are working copies of the current scene's lines, refilled by LoadCurrentDialogue;
		/// Update removes dialogue lines as they finish and clears the choices once one is picked.
		/// </summary>
		public static List<String> currentDialogue; //reset; holds only dialogue,
		public static List<String> choiceDialogue;
		public static List<String> forkDialogue;

		/// <summary>
		/// This is the purchase prompt in choice format: entry 0 is the question, rewritten with
		/// the price before showing, and Update treats a picked result of PURCHASED as buying and
		/// any other non-empty result as declining.
		/// </summary>
		private List<String> purchaseDialogue;
		private bool gameEnding;
		private bool musicDeterminedOnce;
		private string purchaseString = "Choice: Purchase the full game for ";

		private SpriteUV backgroundSpriteA;
		private SpriteUV portraitSpriteA;

		/// <summary>
		/// Each flag is set once its store request answers OK or NOTOK, so the request is not sent
		/// again; after that the matching failure message shows unless the full game became
		/// unlocked.
		/// </summary>
		private bool productRetrieveRetry = false;
		private bool ticketRetrieveRetry = false;
		private bool purchaseRetrieveRetry = false;
		/// <summary>
		/// This is true after the player chose to buy at the gate; handlePurchase clears it on an
		/// OK answer, so the prompt returns if the ticket did not unlock the game.
		/// </summary>
		private bool purchasePicked;

		private Random rand;
		private StreamReader streamReader;
		/// <summary>
		/// This holds the id of the scene to move to, or stays empty while none is chosen; Update
		/// passes it to SwitchMap once SwitchOK is set.
		/// </summary>
		private string next;

		public GamePlayScreen()
		{
			gameDialogue = new DialogueManager ();
			rand = new Random ();
			sceneDict = new Dictionary<string, GameScene> ();
			RanOnce = false;

			currentDialogue = new List<string> ();
			choiceDialogue = new List<string> ();
			forkDialogue = new List<string> ();

			AttributeDone = false;
			next = "";

			sceneIndex = STARTING_SCENE;
			gameEnding = false;
			musicDeterminedOnce = false;

			screenFader = new ScreenFader ();
			SwitchOK = false;


			purchaseDialogue = new List<string> ();
			purchaseDialogue.Add (purchaseString);
			purchaseDialogue.Add ("- Yes, purchase for the price above. | PURCHASED");
			purchaseDialogue.Add ("- No, return to main menu. | NOTPURCHASED");

		}


		public List<String> CurrentDialogue{
			get { return currentDialogue; }
		}

		private bool AttributeDone { get; set; }

		public bool RanOnce { get; set; }

		public Scene GetScene
		{
			get {
				return scene;
			}


		}

		//initilizes the starting point
		public override void Initialize(List<Scene> sceneList)
		{
			// Scenes are parsed first because LoadCurrentDialogue, HandleScenes and the music code
			// all index sceneDict by sceneIndex, and the Dictionary indexer throws for a missing
			// starting scene.
			parseScenes ("normal");
			parseScenes ("winning");
			parseScenes("losing");

			scene = new Scene();
			scene.Camera.SetViewFromViewport();
			sceneList.Add(scene);

			Menu.Initialize(scene, Vector2.Zero, Engine.DIALOGUE_FONT_SIZE, Engine.OPEN_SANS_REGULAR);
			Menu.SetItems(new List<string>{ });


			CurrentScene = scene;



			// Both sprites start hidden with their texture already disposed, and HandleScenes
			// disposes and replaces that texture on every scene change, so they serve only as
			// holders for the background and portrait.
			backgroundSpriteA = createDummySprite (scene);
			portraitSpriteA = createDummySprite (scene);

			gameDialogue.Initialize (GetScene);
			LoadCurrentDialogue ();

			screenFader.Initialize (GetScene);
			HandleScenes ();

		}

		private SpriteUV createDummySprite(Scene scene)
		{
			SpriteUV temp = Engine.CreateSprite (scene, "Application/Content/UI/pointer.png", Vector2.Zero, true);

			temp.Visible = false;
			temp.TextureInfo.Texture.Dispose();
			return temp;
		}

		//parses list of scenes
		private void parseScenes(string type)
		{
			// An unrecognised type leaves the count at 0, so no files are read.
			int totalNumScenes = 0;
			String prefix = "";
			if (type.Equals("normal")) {
				totalNumScenes = NORMAL_SCENES;
			} else if (type.Equals("losing")) {
				totalNumScenes = LOSING_SCENES;
				prefix = "LC";
			} else if (type.Equals("winning")) {
				totalNumScenes = WINNING_SCENES;
				prefix = "WC";
			}
			for (int i = 0; i < totalNumScenes; i++) {
				try {
					string line;
					string indexId = "";
					String bg = "";
					String portrait = "";
					String nextId = "";
					String attribute = "";
					String forkList = "";
					String choiceList = "";
					String dialogueList = "";


					// Normal scenes have bare numeric ids, so file 12.txt becomes key "12", while
					// losing scene 3 becomes "LC3".
					indexId = prefix + i.ToString ();
					streamReader = new StreamReader ("Application/Content/Scenes/" + indexId + ".txt");


					// The first matching rule sorts each line, in this order: BG, Portrait, Next
					// and Attribute by prefix, then any line containing "Fork:" or starting with
					// '>', then any containing "Choice:" or starting with '-'. All other lines are
					// dialogue, so a spoken line that contains "Choice:" becomes a choice.
					while ((line = streamReader.ReadLine ()) != null) {

						if (line.StartsWith ("BG:")) {
							bg = line.Replace ("BG:", "").Trim ();

						} else if (line.StartsWith ("Portrait:")) {
							portrait = line.Replace ("Portrait:", "").Trim ();

						} else if (line.StartsWith ("Next:")) {
							nextId = line.Replace ("Next:", "").Trim ();

						} else if (line.StartsWith ("Attribute:")) {
							attribute = line.Replace ("Attribute:", "").Trim ();

						} else if (line.Contains ("Fork:") || line.StartsWith (">")) {
							forkList = forkList + line + "\n";

						} else if (line.Contains ("Choice:") || line.StartsWith ("-")) {
							choiceList = choiceList + line + "\n";


						} else if (line.Equals ("")) {
							dialogueList = dialogueList + "\n";
						} else {
							dialogueList = dialogueList + line + "\n";
						}

					}

					// Blank lines are kept as newlines while reading and dropped after splitting.
					// For example, "Hello", "", "World" gives "Hello\n\nWorld\n", which after Trim
					// and Split is ["Hello", "", "World"], and the filter keeps ["Hello",
					// "World"]; an empty section splits to [""] and filters to an empty list.
					dialogueList = dialogueList.Trim ();
					forkList = forkList.Trim ();
					choiceList = choiceList.Trim ();

					List<String> dialogueStringList = dialogueList.Split ('\n').ToList ();
					List<String> forkStringList = forkList.Split ('\n').ToList ();
					List<String> choiceStringList = choiceList.Split ('\n').ToList ();

					List<string> fixedDialogueStringList = new List<string> ();
					List<string> fixedForkStringList = new List<string> ();
					List<string> fixedChoiceStringList = new List<string> ();

					foreach (String dialogueStringLine in dialogueStringList) {
						if (!dialogueStringLine.Trim ().Equals ("") && !dialogueStringLine.Equals ("\n")) {
							fixedDialogueStringList.Add (dialogueStringLine);
						}
					}
					foreach (String forkStringLine in forkStringList) {
						if (!forkStringLine.Trim ().Equals ("") && !forkStringLine.Equals ("\n")) {
							fixedForkStringList.Add (forkStringLine);
						}
					}
					foreach (String choiceStringLine in choiceStringList) {
						if (!choiceStringLine.Trim ().Equals ("") && !choiceStringLine.Equals ("\n")) {
							fixedChoiceStringList.Add (choiceStringLine);
						}
					}

					GameScene parsedScene = new GameScene (indexId, bg, portrait, fixedDialogueStringList, fixedChoiceStringList, attribute, fixedForkStringList, nextId);

					// Dictionary.Add throws on a duplicate id; that, like a missing file, lands in
					// the catch below, and the scene is left out of sceneDict.
					sceneDict.Add (indexId, parsedScene);
					streamReader.Close ();
				} catch (Exception e) {
				}
			}

		}


		/// <summary>
		/// Portraits load as PNG and backgrounds as JPG, named by the scene's Portrait and BG
		/// fields; each call makes a new texture, which HandleScenes disposes when the next one
		/// replaces it.
		/// </summary>
		private Texture2D getPortrait(String portraitName) {

			return new Texture2D ("/Application/Content/Portraits/" + portraitName + ".png", false);

		}

		public Texture2D getBG(String bgName) {

			return new Texture2D ("/Application/Content/Backgrounds/" + bgName + ".jpg", false);


		}

		/// <summary>
		/// This copies element by element rather than sharing the scene's lists, because Update
		/// removes and clears entries here while the parsed scene must stay whole for later visits
		/// and DoSkip.
		/// </summary>
		private void LoadCurrentDialogue() {
			currentDialogue.Clear ();
			choiceDialogue.Clear ();
			forkDialogue.Clear ();
			foreach (String dialogueLine in sceneDict[sceneIndex].Dialogue) {
				currentDialogue.Add (dialogueLine);
			}
			foreach (String choiceLine in sceneDict[sceneIndex].Choice) {
				choiceDialogue.Add (choiceLine);
			}
			foreach (String forkLine in sceneDict[sceneIndex].Fork) {
				forkDialogue.Add (forkLine);
			}




		}

		/// <summary>
		/// sceneIndex must change first, since the music, dialogue and sprite steps each read the
		/// new scene; SwitchOK is cleared last so the next Update does not switch again.
		/// </summary>
		public void SwitchMap(String next){


			sceneIndex = next;

			DetermineMusic ();
			LoadCurrentDialogue ();

			// The flag is reset so the new scene's attribute can be applied once.
			AttributeDone = false;
			next = "";

			HandleScenes ();
			SwitchOK = false;
		}



		private void HandleFork(){
			// The first space-separated token of the first fork line is the threshold, and the
			// last token, minus "Fork:", is the attribute; for example, "3 Fork:Charisma" gives 3
			// and "Charisma". The next two lines, stripped of '>', are the routes for reaching the
			// threshold and for falling short, so Fork needs at least three lines.
			int amount = int.Parse(sceneDict [sceneIndex].Fork [0].Trim().Split (' ').First ());
			String attributeType = sceneDict [sceneIndex].Fork [0].Trim().Split (' ').Last ().Replace("Fork:","");

			String route1 = sceneDict [sceneIndex].Fork [1].Replace(">","").Trim();
			String route2 = sceneDict [sceneIndex].Fork [2].Replace(">","").Trim();
		
			String nextScene = "";

			// An attribute name that matches no case leaves nextScene empty.
			switch (attributeType) {
				case "Strength": 
					nextScene = compareAmounts (AppMain.gameInfo.Strength, amount, route1, route2);
					break;
				case "Intelligence":
					nextScene = compareAmounts (AppMain.gameInfo.Intelligence, amount, route1, route2);
					break;
				case "Charisma":
					nextScene = compareAmounts (AppMain.gameInfo.Charisma, amount, route1, route2);
					break;
				case "AffectionEllie":
					nextScene = compareAmounts (AppMain.gameInfo.AffectionEllie, amount, route1, route2);
					break;
				case "AffectionLia":
					nextScene = compareAmounts (AppMain.gameInfo.AffectionLia, amount, route1, route2);
					break;
				case "AffectionVera":
					nextScene = compareAmounts (AppMain.gameInfo.AffectionVera, amount, route1, route2);
					break;
			}

			next = nextScene;

			DetermineFade (next);
		

		}



		/// <summary>
		/// Ties go to route1: with Charisma at 3 and a threshold of 3, the first route is taken.
		/// </summary>
		private string compareAmounts(int attribute, int amount, String route1, String route2){
			if (attribute >= amount) {
				return route1;
			} else {
				return route2;
			}
		}

		/// <summary>
		/// The Attribute text is read as amount then name; for example, "2 Strength" adds 2 to
		/// Strength and "-1 AffectionLia" lowers that value, while an unknown name changes nothing
		/// but still moves on to Next.
		/// </summary>
		private void HandleAttribute(){
			//split by space
			int amount = int.Parse(sceneDict [sceneIndex].Attribute.Trim().Split (' ').First ());
			String attributeType = sceneDict [sceneIndex].Attribute.Trim().Split (' ').Last ();
			//update it accordingly from case statement

			switch (attributeType) {
			case "Strength":
				AppMain.gameInfo.Strength += amount;
				break;
			case "Intelligence":
				AppMain.gameInfo.Intelligence += amount;
				break;
			case "Charisma":
				AppMain.gameInfo.Charisma += amount;
				break;
			case "AffectionEllie":
				AppMain.gameInfo.AffectionEllie += amount;
				break;
			case "AffectionLia":
				AppMain.gameInfo.AffectionLia += amount;
				break;
			case "AffectionVera":
				AppMain.gameInfo.AffectionVera += amount;
				break;
			}

			// Marking the attribute done keeps Update from applying it again on later frames,
			// before SwitchMap changes the scene.
			AttributeDone = true;

			next = sceneDict [sceneIndex].Next;
		

			DetermineFade (next);

		}


		/// <summary>
		/// This compares the backgrounds of the target and current scenes: a change raises
		/// ScreenFader.triggerFade and the switch waits for SwitchOK in Update, while a matching
		/// background switches at once. The immediate branch switches to next, not key, so every
		/// caller here stores the target in next first; both lookups throw if the id is not a
		/// parsed scene.
		/// </summary>
		private void DetermineFade(String key){
			if (!sceneDict [key].BG.Equals (sceneDict [sceneIndex].BG)) {
				ScreenFader.triggerFade = true;
			} else {
				SwitchMap (next);
			}
		}

		//determine music
		public void DetermineMusic()
		{
			// The background name picks a looping track by group; names containing LC or WC are
			// tested only after the groups, and a background in no group fades the music out
			// instead.
			String bg = sceneDict [sceneIndex].BG;

			String[] indoorMorning = {"Bath", "Kitchen", "MyHomeMorning", "MyRoom","OutsideBath", "Living","MyHomeNight"};
			String[] schoolIndoor ={"Campus", "Classroom", "Hallway", "Lab", "Stairway", "WBathroom"};
			String[] outdoorSunny ={"Beach", "Fair","Playground","Library","Tennis","EllieSofa"};
			String[] indoorLounge = { "Bar", "Elevator","Workstation"};
			String[] fancyRestaurant ={ "Diner", "Restaurant"};
			String[] homeRestaurant = {"LiaBedroom", "VeraHome", "FastFood"};

			if (indoorMorning.Contains (bg)) {
				AppMain.audioManager.PlayMapSwitch ("room");
			} else if (schoolIndoor.Contains (bg)) {

				AppMain.audioManager.PlayMapSwitch ("nature sketch loop");

			} else if (outdoorSunny.Contains (bg)) {

				AppMain.audioManager.PlayMapSwitch ("pleasantfootstop");

			} else if (indoorLounge.Contains (bg)) {

				AppMain.audioManager.PlayMapSwitch ("Airport Lounge Loop");

			} else if (fancyRestaurant.Contains (bg)) {
				AppMain.audioManager.PlayMapSwitch ("Somewhere Sunny Loop");

			} else if (homeRestaurant.Contains (bg)) {
				AppMain.audioManager.PlayMapSwitch ("Porch Swing Days");
			} else if (bg.Contains ("LC")) {
				AppMain.audioManager.PlayMapSwitch ("pheonton");
			} else if(bg.Contains ("WC")){
				AppMain.audioManager.PlayMapSwitch ("AHeroisBorn");
			}else {
				AppMain.audioManager.IsFadeOut = true;
			}
		}

		/// <summary>
		/// gameEnding is cleared before leaving, so a later return to this screen does not end the
		/// game again at once.
		/// </summary>
		private void EndGame(){
			AppMain.audioManager.IsFadeOut = true;
			gameEnding = false;
			Engine.ChangeScreens (this, AppMain.startScreen);
		}



		/// <summary>
		/// This resets the stats and restarts from STARTING_SCENE, but keeps the purchase and retry
		/// flags, so store requests already answered are not repeated.
		/// </summary>
		public void NewGame(){
			AppMain.gameInfo.Strength = 0;
			AppMain.gameInfo.Intelligence = 0;
			AppMain.gameInfo.Charisma = 0;
			AppMain.gameInfo.AffectionEllie = 0;
			AppMain.gameInfo.AffectionLia = 0;
			AppMain.gameInfo.AffectionVera = 0;

			gameDialogue.Reset ();

			sceneIndex = STARTING_SCENE; //Base



			LoadCurrentDialogue ();

			AttributeDone = false;

			gameEnding = false;


			next = "";

			DetermineMusic ();

			HandleScenes ();
		}

		private void handlePurchase(){

			// Engine.OnPurchase answers OK, NOTOK or something else; any other answer returns
			// without changing flags, so the call repeats on the next frame.
			string PYResult = Engine.OnPurchase ();
			if (PYResult.Equals ("OK")) {
				AppMain.dialogIsBusy = false;
				purchaseRetrieveRetry = true;


				// Only a complete ticket that reports valid unlocks the full game; an exception
				// from that check is swallowed and leaves the game locked.
				if (AppMain.dialog.IsTicketInfoComplete) {
					try{
						
					if (AppMain.product.IsTicketValid)
						AppMain.fullUnlocked = true;
						

					}catch(Exception e){
						
					} 
				} 

				// Clearing purchasePicked sends Update back to the purchase prompt if the game is
				// still locked.
				purchasePicked = false;

			} else if (PYResult.Equals ("NOTOK")) {
				purchaseRetrieveRetry = true;
				AppMain.dialogIsBusy = false; 
				return;
			} else {
				return;
			}
		}

		/// <summary>
		/// The answer handling matches handlePurchase, here for the ticket request made from the
		/// gate in Update.
		/// </summary>
		private void handleTicket() {
			string PYResult = Engine.OnGetTicketInfo ();
			if (PYResult.Equals ("OK")) {
				ticketRetrieveRetry = true;
				 AppMain.dialogIsBusy = false;

				if (AppMain.dialog.IsTicketInfoComplete) {
					try{
					if (AppMain.product.IsTicketValid)
						AppMain.fullUnlocked = true;

					}catch(Exception e){
						
					}
				} 

			} else if (PYResult.Equals ("NOTOK")) {
				ticketRetrieveRetry = true;
				AppMain.dialogIsBusy = false;
			} 
		}

		public override void Update()
		{
			// Each frame handles at most one story step, chosen by priority: ending, the scene-31
			// gate, the next dialogue line, the choices, the attribute, the fork, and finally
			// Next. While a fade is pending, only the dialogue manager runs, with its box hidden.
			if (ScreenFader.triggerFade) {
				gameDialogue.DrawDialogue = false;
				gameDialogue.Update ();
			} else {

				base.Update ();

				// Music is chosen once, on the first frame that is not fading; after that, changes
				// come from SwitchMap and NewGame.
				if (!musicDeterminedOnce) {
					DetermineMusic ();
				}
				musicDeterminedOnce = true;

				//dialogue effects, play options, etc
				gameDialogue.Update ();

				if (gameEnding) {
					EndGame ();
				} else if (sceneIndex.Equals ("31")&&!AppMain.fullUnlocked) {
					if (AppMain.fullPrice.Equals ("")) {
						if (!productRetrieveRetry) {
							string PYResult = Engine.OnGetProductInfo ();
							if (PYResult.Equals ("OK")) {
								// The price is known only after this call, so the prompt is
								// rebuilt with it here and again before each showing.
								purchaseDialogue [0] = purchaseString + AppMain.fullPrice + " ?";
								productRetrieveRetry = true;
								AppMain.dialogIsBusy = false;

							} else if (PYResult.Equals ("NOTOK")) {
								productRetrieveRetry = true;
								AppMain.dialogIsBusy = false;
							} 
						} else {
							gameDialogue.ShowTextDialogue ("Could not retrieve product info. End of free trial. Full game will not be unlocked.",false);

						}
					} else if (!AppMain.haveTicket ) {
						if (!ticketRetrieveRetry) {
							handleTicket ();
						} else {
							gameDialogue.ShowTextDialogue ("Could not retrieve ticket info. End of free trial. Full game will not be unlocked.",false);

						}

					} else if (!AppMain.fullPrice.Equals ("")) {
						if (!purchasePicked) {
							purchaseDialogue [0] = purchaseString + AppMain.fullPrice + " ?";
							next = gameDialogue.ShowChoiceDialogue (purchaseDialogue);
							// ShowChoiceDialogue returns empty until the player picks; PURCHASED
							// starts the purchase, and any other pick ends the game on the next
							// frame.
							if (!next.Equals("")) {
								if (next.Equals ("PURCHASED"))
									purchasePicked = true;
								else {
									purchasePicked = false;
									gameEnding = true;
								}
							}

						} else if (!purchaseRetrieveRetry) {
							handlePurchase ();
						} else {
							gameDialogue.ShowTextDialogue ("Purchase was unsuccessful. End of free trial. Full game will not be unlocked.",false);
						}
					}
				} else if (currentDialogue.Count != 0) {

					// The first line stays on screen until ShowTextDialogue reports it finished;
					// it is then dropped, so the next frame shows the following line.
					if (gameDialogue.ShowTextDialogue (currentDialogue.First (), false)) {
						try {
							if (currentDialogue.Count != 0) {
								currentDialogue.RemoveAt (0);
							}
						} catch (ArgumentOutOfRangeException e) {
						}
					}

				}
				//options
				else if (choiceDialogue.Count != 0) {
					next = gameDialogue.ShowChoiceDialogue (choiceDialogue);
					if (!next.Equals ("")) {
						// The choices are cleared once one is picked, so this branch does not show
						// them again while the switch is pending.
						choiceDialogue.Clear ();
						DetermineFade (next);
					}
				} 
				//effect
				else if (!sceneDict [sceneIndex].Attribute.Equals ("")) {
					if (!AttributeDone) {
						// Affection changes are applied silently; other attributes are announced
						// as "Earned ..." and applied once that message reports done.
						if (sceneDict [sceneIndex].Attribute.Contains ("Affection")) {
							HandleAttribute ();
						} else if (gameDialogue.ShowTextDialogue ("Earned " + sceneDict[sceneIndex].Attribute + "!",true)) {
							HandleAttribute ();
						}
					}
				}
				//fork
				else if (forkDialogue.Count != 0) {
					HandleFork ();
				} else if (sceneDict [sceneIndex].Next.Equals ("End")) {
					gameEnding = true;
				} else if (sceneDict.ContainsKey (sceneDict [sceneIndex].Next)) {
					next = sceneDict [sceneIndex].Next;
					DetermineFade (next);
				}
			}

			// This check runs every frame, including while fading, so the switch happens on the
			// frame SwitchOK is set.
			if (SwitchOK) {
				SwitchMap (next);
			}
			screenFader.Update ();

		}

		public bool SwitchOK { get; set; }



		//SPECIAL: FIND NEXT WITHOUT CHOICE
		public void DoSkip(){
			// Skipping is allowed only from a scene with no choices and no attribute whose Next is
			// a real id. The walk then follows Next until it reaches a scene with choices, an
			// attribute, or a Next of "None", "End" or empty, and jumps there; for example, if 5
			// leads to 6 and 6 has choices, skipping from 5 lands on 6.
			GameScene temp = sceneDict[sceneIndex];

			if (!temp.Next.Equals ("None") && temp.Choice.Count == 0 && !temp.Next.Equals ("End") && !temp.Next.Equals("") && temp.Attribute.Equals("")){
				AppMain.audioManager.PlaySelectSound ();
				while (temp.Choice.Count == 0) {
					if (temp.Next.Equals ("None") || temp.Next.Equals ("End") || temp.Next.Equals("") || !temp.Attribute.Equals("")) {
						break;
					}

					temp = sceneDict [temp.Next];
				}
				gameDialogue.Reset ();
				next = temp.Identifier;
				DetermineFade (next);
			} else {
				AppMain.audioManager.PlayBuzzSound ();
			}


		}

		private void HandleScenes(){
			// The old texture is disposed before each load so textures do not pile up; with a
			// Portrait of "None", the portrait is only hidden and keeps its last texture.
			backgroundSpriteA.TextureInfo.Texture.Dispose ();
			backgroundSpriteA.Visible = true;
			backgroundSpriteA.TextureInfo.Texture = getBG (sceneDict [sceneIndex].BG);


			if (!sceneDict [sceneIndex].Portrait.Equals ("None")) {
				portraitSpriteA.TextureInfo.Texture.Dispose ();
				portraitSpriteA.Visible = true;
				portraitSpriteA.TextureInfo.Texture = getPortrait (sceneDict [sceneIndex].Portrait);
			} else {
				portraitSpriteA.Visible = false;
			}
		}


	}



}
