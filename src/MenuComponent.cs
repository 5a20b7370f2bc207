/*
 * Shows a vertical text menu as one label, with the items joined by newlines, and a pointer sprite
 * beside the selected row. Initialize must run first, since SetItems and Update use the label and
 * pointer it creates. While the menu is visible and focused, Update moves the selection with the
 * pad and wraps at both ends, and callers read SelectedIndex to act on the pick.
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
	public class MenuComponent
	{
		private const string POINTER_PATH = "Application/Content/UI/pointer.png";
		private Label menuLabel;
		private SpriteUV pointer;
		private Scene scene;
		private int selectedIndex;

		private int fontSize;
		private List<string> menuChoices;

		public MenuComponent()
		{
			menuChoices = new List<string> ();
			Visible = false;
			HasFocus = false;

		}

		public Label MenuLabel
		{
			get { return menuLabel; }
		}

		public SpriteUV Pointer
		{
			get { return pointer; }
		}

		public bool HasFocus { get; set; }

		public Scene CurrentScene
		{
			get { return scene; }
			set { scene = value; }
		}

		public Vector2 Position { get; set; }

		public float Width { get; set; }

		public float Height { get; set; }

		public List<string> GetItems{
			get { return menuChoices; }
		}

		public int SelectedIndex { 
			get { return selectedIndex; }
			set { selectedIndex = value; }
		}

		/*
		 * SetItems sets the items, resets the width and height, and selects the first item.
		 * Reference this via an outside class.
		 */
		public void SetItems(List<string> list)
		{
			menuChoices = list;
			menuLabel.Text = string.Join ("\n", menuChoices);
			selectedIndex = 0;
			pointer.Position = new Vector2 (pointer.Position.X, menuLabel.Position.Y);
			Width = 0;
			Height = 0;
			MeasureMenu ();
		}

		protected void MeasureMenu()
		{
			// Width is the widest item in font pixels and Height is the item count times the
			// font's line height; Width only grows here, which is why SetItems zeroes it first.
			foreach (string item in menuChoices) {
				Width = System.Math.Max (Width, menuLabel.FontMap.Font.GetTextWidth (item));
			}
			Height = menuChoices.Count * menuLabel.FontMap.CharPixelHeight;
		}
		/*
		 * Checks to see if the component is visible.
		 */
		public bool Visible { get; set; }

		//initializes the menu component. Must be called. 
		public void Initialize(Scene scene, Vector2 position, int fontSize, string fontName = "Application/Content/UI/OpenSans-Regular.ttf")
		{
			Position = position;
			this.scene = scene;
			this.fontSize = fontSize;
			this.menuLabel = Engine.AddLabel(scene, "", position, fontSize, fontName, FontStyle.Regular);

			pointer = Engine.CreateSprite (scene, POINTER_PATH, Vector2.Zero, false);

			// The pointer sits one texture width to the left of the label, level with its first
			// row.
			pointer.Position = new Vector2 (menuLabel.Position.X - pointer.TextureInfo.Texture.Width , menuLabel.Position.Y);
			menuLabel.Visible = false;
			pointer.Visible = false;

		}

		//update the component; hides it and resets the selection if visible is false
		public void Update()
		{
			if (Visible) {

				menuLabel.Visible = true;
				pointer.Visible = true;

				if (HasFocus) {
					// && binds tighter than ||, so PressCounter gates only the analog stick, and a
					// released Up or Left always moves; moving up from item 0 selects the last
					// item.
					if (Input2.GamePad0.Up.Release ||Input2.GamePad0.Left.Release || Input2.GamePad0.AnalogLeft.Y < 0 && AppMain.PressCounter == 0) {
						selectedIndex--;
						if (selectedIndex < 0) {
							selectedIndex = menuChoices.Count - 1;
						}
						AppMain.audioManager.PlayNavSound ();
						// Later rows lie lower, so the row offset is subtracted, with one extra
						// pixel per row; for example, with a line height of 30, item 2 puts the
						// pointer 62 below the label's Y.
						pointer.Position = new Vector2(pointer.Position.X,menuLabel.Position.Y - (selectedIndex * menuLabel.FontMap.CharPixelHeight) - selectedIndex);
					} else if (Input2.GamePad0.Down.Release || Input2.GamePad0.Right.Release || Input2.GamePad0.AnalogLeft.Y > 0 && AppMain.PressCounter == 0) {
						selectedIndex++;
						if (selectedIndex >= menuChoices.Count) {
							selectedIndex = 0;
						}
						AppMain.audioManager.PlayNavSound ();
						pointer.Position = new Vector2(pointer.Position.X,menuLabel.Position.Y - (selectedIndex * menuLabel.FontMap.CharPixelHeight) - selectedIndex);
					}

				}

			}
			else {
				menuLabel.Visible = false;
				pointer.Visible = false;
				// Hiding resets the selection and the pointer so the menu reopens on the first item.
				selectedIndex = 0;
				pointer.Position = new Vector2 (pointer.Position.X, menuLabel.Position.Y);
			}
		}


	}
}
