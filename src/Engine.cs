/*
 * Helpers shared by the screens: building labels and sprites in a scene, measuring text, switching
 * screens with a fade, and polling in-app purchase operations. Positions passed in measure y
 * downward from the top of the screen, and the helpers convert them to the scene's upward y using
 * AppMain.height. The store methods are called repeatedly and return "CONTINUE" while
 * AppMain.dialog works, then "OK" or "NOTOK".
 */
using System;
using System.Linq;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Services;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace test
{
	public static class Engine
	{
		public static string OPEN_SANS_REGULAR = "Application/Content/UI/OpenSans-Regular.ttf";
		public static string START_REGULAR = "Application/Content/UI/Syncopate-Regular.ttf";

		/// <summary>
		/// Computed once, when Engine's statics are initialized, from AppMain.width. If width is
		/// still 0 at that moment, the size is 0.
		/// </summary>
		public static int DIALOGUE_FONT_SIZE = AppMain.width / 35;
		public static string HERO_NAME = "BUM";

		public static Label  AddLabel(Scene scene, String text, Vector2 position, Sce.PlayStation.Core.Imaging.Font f){
			FontMap fm = new FontMap(f, 512);
			Label label = new Label(text, fm);
			label.Color = Colors.White;
			// Flips y to the label's bottom edge. For example, with height 544, Y 100 and a
			// character height of 20, the result is 544 - 100 - 20 = 424.
			position.Y = AppMain.height - position.Y - label.CharWorldHeight;
			label.Position = position;
			scene.AddChild (label);	
			return label;
		}

		public static Label AddLabel(Scene scene, string text, Vector2 position, int size, string fontName, 
			Sce.PlayStation.Core.Imaging.FontStyle fontstyle = Sce.PlayStation.Core.Imaging.FontStyle.Regular){
			Sce.PlayStation.Core.Imaging.Font f = new Sce.PlayStation.Core.Imaging.Font(fontName,size,fontstyle);
			FontMap fm = new FontMap(f, 512);
			Label label = new Label(text, fm);
			// Unlike the Font overload, this one builds a new font on every call and colours the
			// label red.
			label.Color = Colors.Red;
			position.Y = AppMain.height - position.Y - label.CharWorldHeight;
			label.Position = position;
			scene.AddChild (label);	
			return label;

		}

		public static SpriteUV CreateSprite(Scene scene, string filename, Vector2 position, bool isBackground=false)
		{
			Texture2D t = new Texture2D (filename, false);  
			TextureInfo ti = new TextureInfo ();  
			ti.Texture = t;  
			SpriteUV s = new SpriteUV (); 
			s.TextureInfo = ti;  
			s.Quad.S = ti.TextureSizef;
			s.CenterSprite();
			// The sprite is centred, so the position is flipped and shifted by half the texture
			// size. A 64x32 texture at (10,50) with height 544 lands at (42,478).
			position.Y = AppMain.height - position.Y - t.Height / 2;
			position.X = position.X + t.Width / 2;
			// A background ignores position. It is stretched to the screen size and centred on the
			// camera.
			if (isBackground) {
				s.Scale = new Vector2 ((float)AppMain.width / t.Width, (float)AppMain.height / t.Height);
				s.Position = scene.Camera.CalcBounds().Center;
			} else {
				s.Position = position; 	
			}
			scene.AddChild (s);  
			return s;
		}

		public static Texture2D CreateTexture(string filename){
			return new Texture2D (filename, false);
		}

		public static SpriteUV CreateRectangle (Scene scene, Texture2D texture, Vector2 position)
		{
			TextureInfo ti = new TextureInfo ();  
			ti.Texture = texture;  
			SpriteUV s = new SpriteUV ();
			s.TextureInfo = ti;  
			s.Quad.S = ti.TextureSizef;
			s.CenterSprite();
			position.Y = AppMain.height - position.Y - texture.Height / 2;
			position.X = position.X + texture.Width / 2;
			s.Position = position; 	
			scene.AddChild (s);  
			// Starts hidden until the caller shows it. The texture stays owned by the caller.
			s.Visible = false;
			return s;
		}

		public static Texture2D CreateRectangleTexture (int width, int height, ImageColor imageColor)
		{
			//you'll need to release this when you dispose of your sprite
			Image img = new Image(ImageMode.Rgba, new ImageSize (width, height), imageColor);
			Texture2D t = new Texture2D (width, height, false, PixelFormat.Rgba);
			t.SetPixels(0, img.ToBuffer());
			img.Dispose ();
			return t;
		}

		public static void SetRectanglePosition(SpriteUV rect, Scene scene, Vector2 position){
			// Vector2.Zero means "centre on the camera", so the origin itself can't be chosen as a
			// position.
			if (position == Vector2.Zero) {
				rect.Position = scene.Camera.CalcBounds ().Center;	
			} else {
				rect.Position = position; 	
			}
		}

		public static void SetRectanglePosition(Label rect, Scene scene, Vector2 position){
			if (position == Vector2.Zero) {
				rect.Position = scene.Camera.CalcBounds ().Center;	
			} else {
				rect.Position = position; 	
			}
		}

		public static Vector2 MeasureString(string text, Sce.PlayStation.Core.Imaging.Font font){
			// Trimming before the split keeps leading and trailing newlines from adding lines. For
			// "ab\ncdef", X is the width of the last line "cdef" only, and Y is twice the width of
			// "W", which stands in for line height.
			string[] result = text.Trim().Split ('\n');
			text = result.Last();
			return new Vector2(){ 
				X = font.GetTextWidth(text),
				Y = font.GetTextWidth("W")*result.Length
			};
		}

		public static void ChangeScreens(GameScreen current, GameScreen destination){
			// Focus is taken from the current screen and its menu before the transition. The
			// destination gets focus at once, while the fade with Duration 2 is still running.
			current.HasFocus = false;
			current.Menu.HasFocus = false;
			var t = new TransitionSolidFade (destination.CurrentScene); 
			 
			t.Duration = 2;
			t.Tween = new DTween (x => Sce.PlayStation.HighLevel.GameEngine2D.Base.Math.PowEaseOut (x, 1)); 
			  
			Director.Instance.ReplaceScene (t); 
			destination.HasFocus = true;
			destination.Menu.HasFocus = true;
		}

		public static string OnGetProductInfo() {
			// The first call starts the request and marks the dialog busy. If starting throws, the
			// result is NOTOK with the busy flag unchanged. Later calls poll until the dialog is
			// Finished, and a non-Ok result clears the flag.
			if (!AppMain.dialogIsBusy) {
				try {
					AppMain.dialog.GetProductInfo (AppMain.fullLabel);
					AppMain.dialogIsBusy = true;
					return ("CONTINUE");
				} catch (Exception) {
					return ("NOTOK");
				}
			} else {
				if (AppMain.dialog.State == CommonDialogState.Finished) {
					if (AppMain.dialog.Result != CommonDialogResult.Ok) {
						AppMain.dialogIsBusy = false;
						return ("NOTOK");
					}
					// Takes the first product of the list and stores its price in fullPrice.
					AppMain.product = AppMain.dialog.ProductList.First ();
					AppMain.fullPrice = AppMain.product.Price;
					AppMain.dialogIsBusy = false;
					return ("OK");
				} else {
					return ("CONTINUE");
				}
			}
		}

		public static string OnGetTicketInfo() {
			if (!AppMain.dialogIsBusy) {
				try {
					AppMain.dialog.GetTicketInfo ();
					AppMain.dialogIsBusy = true;
					return ("CONTINUE");
				} catch (Exception) {
					return ("NOTOK");
				}
			} else {
				if (AppMain.dialog.State == CommonDialogState.Finished) {
					if (AppMain.dialog.Result != CommonDialogResult.Ok) {
						AppMain.dialogIsBusy = false;
						return ("NOTOK");
					}
					// A successful result is recorded in haveTicket.
					AppMain.haveTicket = true;
					return ("OK");
				} else {
					return ("CONTINUE");
				}
			}
		}

		public static string OnPurchase () {
			if (!AppMain.dialogIsBusy) {
				try {
					// Purchases the first label in fullLabel, using the same busy and polling
					// scheme as OnGetProductInfo.
					AppMain.dialog.Purchase (AppMain.fullLabel [0]);
					AppMain.dialogIsBusy = true;
					return ("CONTINUE");
				} catch (Exception ) {
					return ("NOTOK");
				}
			} else {
				if (AppMain.dialog.State == CommonDialogState.Finished) {
					if (AppMain.dialog.Result != CommonDialogResult.Ok) {
						AppMain.dialogIsBusy = false;
						return ("NOTOK");
					}
					return ("OK");
				} else {
					return ("CONTINUE");
				}
			}
		}
		 
	}
}
