using System.Collections.Generic;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace test
{
	/// <summary>
	/// The dialogue box across the lower part of the play scene: one story line at a time, or a
	/// question with its options in GamePlayScreen's Menu.
	/// </summary>
	public class DialogueManager
	{
		private const int MARGIN = 20;

		private SpriteUV box;
		private Label textLabel;
		private Font font;
		private MenuComponent menu;
		private string shownText;

		public DialogueManager ()
		{
			shownText = "";
			DrawDialogue = false;
		}

		/// <summary>
		/// The box, its text and an open choice show only while this is true; each Show call sets
		/// it again.
		/// </summary>
		public bool DrawDialogue { get; set; }

		public void Initialize (Scene scene)
		{
			int boxHeight = AppMain.height / 3;
			int boxTop = AppMain.height - boxHeight;

			box = Engine.CreateRectangle (scene, Engine.CreateRectangleTexture (AppMain.width, boxHeight, new ImageColor (0, 0, 0, 160)), new Vector2 (0, boxTop));
			font = new Font (Engine.OPEN_SANS_REGULAR, Engine.DIALOGUE_FONT_SIZE, FontStyle.Regular);
			textLabel = Engine.AddLabel (scene, "", new Vector2 (MARGIN, boxTop + MARGIN), font);

			// The Menu was added before the background and portrait; added again it draws over the
			// box, below the question, with the pointer one texture width left of the label.
			menu = AppMain.gamePlayScreen.Menu;
			scene.RemoveChild (menu.MenuLabel, false);
			scene.RemoveChild (menu.Pointer, false);
			scene.AddChild (menu.MenuLabel);
			scene.AddChild (menu.Pointer);
			int pointerWidth = menu.Pointer.TextureInfo.Texture.Width;
			Vector2 menuPosition = new Vector2 (MARGIN + pointerWidth, AppMain.height - (boxTop + MARGIN + 2 * Engine.DIALOGUE_FONT_SIZE) - menu.MenuLabel.CharWorldHeight);
			Vector2 pointerPosition = new Vector2 (menuPosition.X - pointerWidth, menuPosition.Y);
			Engine.SetRectanglePosition (menu.MenuLabel, scene, menuPosition);
			Engine.SetRectanglePosition (menu.Pointer, scene, pointerPosition);

			Reset ();
		}

		public void Update ()
		{
			box.Visible = DrawDialogue;
			textLabel.Visible = DrawDialogue;
			menu.MenuLabel.Visible = DrawDialogue && menu.Visible;
			menu.Pointer.Visible = DrawDialogue && menu.Visible;
		}

		public void Reset ()
		{
			shownText = "";
			textLabel.Text = "";
			menu.Visible = false;
			DrawDialogue = false;
			Update ();
		}

		/// <summary>
		/// Shows a line; true only in the frame in which Cross is released. Triangle asks for a
		/// skip instead. A reward line plays the positive sound when it first shows.
		/// </summary>
		public bool ShowTextDialogue (string text, bool reward)
		{
			if (!text.Equals (shownText)) {
				shownText = text;
				SetText (text);
				if (reward) {
					AppMain.audioManager.PlayPositiveSound ();
				}
			}
			DrawDialogue = true;
			Update ();

			if (Input2.GamePad0.Triangle.Release) {
				AppMain.gamePlayScreen.DoSkip ();
				return false;
			}
			return Input2.GamePad0.Cross.Release;
		}

		/// <summary>
		/// lines[0] is "Choice: question", each further line "- text | target". Returns "" until
		/// Cross is released, then the chosen target.
		/// </summary>
		public string ShowChoiceDialogue (List<string> lines)
		{
			if (!menu.Visible) {
				shownText = lines [0];
				SetText (lines [0].Replace ("Choice:", "").Trim ());
				List<string> items = new List<string> ();
				foreach (string line in lines.Skip (1)) {
					items.Add (line.Split ('|').First ().TrimStart ('-').Trim ());
				}
				menu.SetItems (items);
				menu.Visible = true;
			}
			DrawDialogue = true;
			Update ();

			if (!Input2.GamePad0.Cross.Release) {
				return "";
			}
			menu.Visible = false;
			Update ();
			AppMain.audioManager.PlaySelectSound ();
			return lines [menu.SelectedIndex + 1].Split ('|').Last ().Trim ();
		}

		/// <summary>
		/// Puts text in the box with the hero's name for HERO_NAME, broken into lines that fit.
		/// </summary>
		private void SetText (string text)
		{
			string wrapped = "";
			foreach (string word in text.Replace ("HERO_NAME", Engine.HERO_NAME).Split (' ')) {
				if (wrapped.Equals ("")) {
					wrapped = word;
				} else if (Engine.MeasureString (wrapped + " " + word, font).X > AppMain.width - 2 * MARGIN) {
					wrapped = wrapped + "\n" + word;
				} else {
					wrapped = wrapped + " " + word;
				}
			}
			textLabel.Text = wrapped;
		}
	}
}
