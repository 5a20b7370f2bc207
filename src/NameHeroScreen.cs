/*
 * Lets the player spell a hero name on a grid of 29 key labels, ten per row, then starts the game
 * with it. Initialize builds the scene, prompt, name label and grid. Update moves a yellow
 * highlight held in selectedIndex across the grid with wrap-around, and Cross toggles case,
 * deletes, appends or finishes. Finishing calls gamePlayScreen.NewGame, stores the name in
 * Engine.HERO_NAME and switches screens. Reset needs the grid that Initialize fills.
 */
using System.Collections.Generic;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace test
{
	public class NameHeroScreen : GameScreen
	{
		private const string PRE_START_IMAGE = @"Application/Content/Backgrounds/arenamescreen.png";
		
		private Scene scene;
		private SpriteUV backgroundSprite;
		private Texture2D preStartTexture;
		private Label promptLabel;
		private Label nameLabel;

		private int selectedIndex;
		/// <summary>
		/// Clamps rather than wraps: values below 0 become 0 and values past the last key become 28
		/// (END), which the Up and Down arithmetic in Update relies on when it overshoots.
		/// </summary>
		public int SelectedIndex
		{
			get { return this.selectedIndex; }
			set
			{
				if (value < 0)
					this.selectedIndex = 0;
				else if (value > this.alphabet.Length - 1)
					this.selectedIndex = this.alphabet.Length - 1;
				else
					this.selectedIndex = value;
			}
		}

		public Label NameLabel
		{
			get { return nameLabel; }
		}

		/// <summary>
		/// Once the name holds this many characters, Cross on a letter plays a buzz instead of
		/// appending.
		/// </summary>
		private const int MAX_NAME_LETTERS = 10;

		private const int COLUMN_MOD = 10;

		/// <summary>
		/// The order is the grid order: indexes 0–9 are row 0 ending in CAPS, 10–19 are row 1
		/// ending in DELETE, and 20–28 are a shorter row 2 ending in END.
		/// </summary>
		private string[] alphabet = {"a", "b", "c", "d", "e", "f", "g", "h", "i", "CAPS", "j", "k", "l", "m", "n", "o", "p", "q", "r", "DELETE",
                                      "s", "t", "u", "v", "w", "x", "y", "z", "END"};

		private List<Label> lettersList;
		private Vector2 lettersPos;

		public NameHeroScreen()
		{
			this.lettersList = new List<Label>();
		}

		public override void Initialize(List<Scene> sceneList)
		{	
			this.lettersPos = new Vector2(AppMain.width / 10, (int) (0.4 * AppMain.height));

			this.preStartTexture = Engine.CreateTexture(NameHeroScreen.PRE_START_IMAGE);
			this.scene = new Scene();
			this.scene.Camera.SetViewFromViewport();
			
			this.backgroundSprite = Engine.CreateSprite(this.scene, NameHeroScreen.PRE_START_IMAGE, Vector2.Zero, true);
			sceneList.Add(this.scene);
			
			Menu.Initialize(this.scene, Vector2.Zero, 
			                (int) (Engine.DIALOGUE_FONT_SIZE * 1.6), Engine.OPEN_SANS_REGULAR);
			
			this.promptLabel = Engine.AddLabel(this.scene, "Choose a name!",
			                                   new Vector2 (AppMain.width/5, AppMain.height/10),
			                                   new Font(Engine.OPEN_SANS_REGULAR, (int) (Engine.DIALOGUE_FONT_SIZE * 1.6), FontStyle.Bold)
			                                  );
			
			this.nameLabel = Engine.AddLabel(this.scene, "",
			                                 new Vector2 (AppMain.width/7, (int) (0.22 * AppMain.height)),
			                                 new Font(Engine.OPEN_SANS_REGULAR, (int) (Engine.DIALOGUE_FONT_SIZE * 1.6), FontStyle.Bold)
			                                 );
			
			this.CurrentScene = this.scene;			
			
			Menu.Visible = false;
        	Menu.HasFocus = false;
			
			// i is 1-based, so each row's tenth key takes the i%COLUMN_MOD==0 branch and stays on
			// the row above i/COLUMN_MOD, e.g. i=10 (CAPS) gets column 10 of row 0.
			for (int i = 1; i <= this.alphabet.Length; ++i)
			{
				Vector2 pos;
				
				if(i % COLUMN_MOD == 0)
				{
					pos = new Vector2((int) (lettersPos.X + ((i%COLUMN_MOD + COLUMN_MOD)*AppMain.width/15)), (int) (lettersPos.Y + ((i/COLUMN_MOD-1)*AppMain.height/6)));					
				}
				else
				{
					pos = new Vector2((int) (lettersPos.X + ((i%COLUMN_MOD)*AppMain.width/15)), (int) (lettersPos.Y + (i/COLUMN_MOD*AppMain.height/6)));					
				}
				
				this.lettersList.Add(Engine.AddLabel(this.scene, this.alphabet[i-1], pos,
    			                                        new Font(Engine.OPEN_SANS_REGULAR, (int) (Engine.DIALOGUE_FONT_SIZE*1.6), FontStyle.Regular)));
			}
			
			this.lettersList[this.selectedIndex].Color = Colors.Yellow;

 		}

		public override void Update()
		{
			// This is repainted every frame: each move below only whitens the old key, and the new
			// key turns yellow on the next Update.
			this.lettersList[this.SelectedIndex].Color = Colors.Yellow;

			// Right wraps to the row start from a row's last key, e.g. 28 (END) goes to 28-8=20
			// and 9 goes to 0.
			if(Input2.GamePad0.Right.Release || (Input2.GamePad0.AnalogLeft.X > 0 && AppMain.PressCounter == 0))
			{
                AppMain.audioManager.PlayNavSound();

				this.lettersList[this.SelectedIndex].Color = Colors.White;				
		
				if((this.SelectedIndex + 1) % NameHeroScreen.COLUMN_MOD == 0 || this.SelectedIndex + 1 == this.lettersList.Count)
				{
					this.SelectedIndex = this.SelectedIndex - this.SelectedIndex % COLUMN_MOD;
				}
				else
				{
					this.SelectedIndex += 1;
				}
			}
			else if(Input2.GamePad0.Left.Release || (Input2.GamePad0.AnalogLeft.X < 0 && AppMain.PressCounter == 0))
			{
                AppMain.audioManager.PlayNavSound();

				this.lettersList[this.SelectedIndex].Color = Colors.White;				

				// Left from a row's first key jumps to its last key: 0 goes to 9, while 20 would
				// give 30, past 28, so it takes 28 instead.
				if((this.SelectedIndex + 1) % NameHeroScreen.COLUMN_MOD == 1)
				{
					if(this.SelectedIndex + NameHeroScreen.COLUMN_MOD > this.lettersList.Count - 1)
					{
						this.SelectedIndex = this.lettersList.Count - 1;
					}
					else 
					{
						this.SelectedIndex += NameHeroScreen.COLUMN_MOD - 1;
					}
				}
				else
				{
					this.SelectedIndex -= 1;
				}
			}
			else if(Input2.GamePad0.Up.Release || (Input2.GamePad0.AnalogLeft.Y < 0 && AppMain.PressCounter == 0))
			{
                AppMain.audioManager.PlayNavSound();

				this.lettersList[this.SelectedIndex].Color = Colors.White;				

				// Up from any row below the top moves back ten; from row 0 it adds 20
				// (10*(29/10)), e.g. 3 goes to 23, and 9 gives 29, which the setter clamps to 28.
				if(this.selectedIndex/ NameHeroScreen.COLUMN_MOD > 0 || 
				   this.selectedIndex/ NameHeroScreen.COLUMN_MOD == 1)
				{
					this.SelectedIndex -= NameHeroScreen.COLUMN_MOD;
				}
				else
				{
					this.SelectedIndex += NameHeroScreen.COLUMN_MOD * (this.lettersList.Count/NameHeroScreen.COLUMN_MOD);
				}
			}
			else if(Input2.GamePad0.Down.Release || (Input2.GamePad0.AnalogLeft.Y > 0 && AppMain.PressCounter == 0))
			{
                AppMain.audioManager.PlayNavSound();

				this.lettersList[this.SelectedIndex].Color = Colors.White;				

				// Down moves ten until row 2, then subtracts 20, e.g. 28 goes to 8; 19 gives 29,
				// which is clamped to 28.
				if(this.selectedIndex/ NameHeroScreen.COLUMN_MOD < this.lettersList.Count/ NameHeroScreen.COLUMN_MOD)
				{
					this.SelectedIndex += NameHeroScreen.COLUMN_MOD;
				}
				else
				{
					this.SelectedIndex -= NameHeroScreen.COLUMN_MOD * (this.lettersList.Count/NameHeroScreen.COLUMN_MOD);
				}

			}
			else if(Input2.GamePad0.Cross.Release)
			{
				// CAPS key
				if(this.lettersList[this.SelectedIndex].Text.Equals("CAPS"))
				{					
					// The direction is read from key 0 alone, and only one-character labels change
					// case, so CAPS, DELETE and END keep their text.
					if(this.lettersList[0].Text.Equals("a"))
					{
						foreach(Label label in this.lettersList)
						{
							if(label.Text.Length == 1)
							{
								label.Text = label.Text.ToUpper();
							}
						}
					}
					else
					{
						foreach(Label label in this.lettersList)
						{
							if(label.Text.Length == 1)
							{
								label.Text = label.Text.ToLower();
							}
						}
					}
				}					
				// DELETE key
				else if(this.lettersList[this.SelectedIndex].Text.Equals("DELETE"))
				{
					if(this.nameLabel.Text.Length > 0)
					{
                        AppMain.audioManager.PlayBackSound();
						this.nameLabel.Text = this.nameLabel.Text.Remove(this.nameLabel.Text.Length -1 );
					}
				}
				// END key
				else if(this.lettersList[this.SelectedIndex].Text.Equals("END"))
				{
					if(this.nameLabel.Text.Length > 0)
					{
                        AppMain.audioManager.PlaySelectSound();
						AppMain.gamePlayScreen.NewGame(); 
						Engine.HERO_NAME = this.nameLabel.Text;

                        this.lettersList[this.SelectedIndex].Color = Colors.White;
						Engine.ChangeScreens(this, AppMain.gamePlayScreen);
					}
                    else
                    {
                        AppMain.audioManager.PlayBuzzSound();
                    }
				}		
				// Add a letter
				else if(this.nameLabel.Text.Length < MAX_NAME_LETTERS)
				{			
					// Appends the label's current text, so the letter's case follows the last CAPS
					// toggle or Reset.
					this.nameLabel.Text = this.nameLabel.Text + 
					this.lettersList[this.SelectedIndex].Text;
                    AppMain.audioManager.PlaySelectSound();
				}
		    	else
				{
                    AppMain.audioManager.PlayBuzzSound();
				}
			}
			else if(Input2.GamePad0.Circle.Release)
			{	
				// Remove a letter
				if(this.nameLabel.Text.Length > 0)
				{
                    AppMain.audioManager.PlayBackSound();
					this.nameLabel.Text = this.NameLabel.Text.Remove(this.NameLabel.Text.Length -1);
				}
			}

			base.Update();
		}

		public void Reset()
		{
			// Whitened before the index goes back to 0; otherwise the old key would stay yellow
			// while Update highlights key 0.
			this.lettersList[this.SelectedIndex].Color = Colors.White;

			this.SelectedIndex = 0;
			NameLabel.Text = "";

			foreach(Label label in this.lettersList)
			{
				if(label.Text.Length == 1)
				{
					// Leaves every letter key upper case, unlike the lower-case alphabet order, so
					// the next name starts in capitals.
					label.Text = label.Text.ToUpper();
				}
			}
		}

	}
}
