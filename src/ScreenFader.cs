/*
 * Fades the screen to black and back by stretching a one-pixel black texture over the camera view
 * and changing its alpha. Initialize must run before Update. The fade state is static, so every
 * instance shares one cycle, which starts when triggerFade is set.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;

namespace test 
{
	public class ScreenFader
	{
		private Scene scene;
		private SpriteUV sprite;
		private Image img;
		private static int alpha = 0;
		public static bool fade = true;
		public static bool triggerFade = false;
		
		private ImageColor myColor;
		private ImageSize mySize;
		
		public ScreenFader ()
		{
		}
		
		public void Initialize ( Scene scene )
		{
			this.scene = scene;
			
			myColor = new ImageColor(0,0,0, 0);
			mySize = new ImageSize(1,1);
			img = new Image(ImageMode.Rgba, mySize, myColor);
			Texture2D tex = new Texture2D(1, 1, false, PixelFormat.Rgba);
			tex.SetPixels(0, img.ToBuffer());
			
			TextureInfo texInfo = new TextureInfo();
			texInfo.Texture = tex;
			
			sprite = new SpriteUV();
			sprite.TextureInfo = texInfo;
			// Stretching the one-pixel quad to the screen size lets a single texel cover the whole
			// view.
			sprite.Quad.S = new Vector2(AppMain.width, AppMain.height);
			sprite.CenterSprite();
			sprite.Position = scene.Camera.CalcBounds().Center;			
			scene.AddChild(sprite);
			img.Dispose();
		}
		
		public void Update()
		{
			if(Director.Instance.CurrentScene != null)
			if(Director.Instance.CurrentScene.Children.Count > 0)
			{
				// In the fade-out phase, 51 calls of +5 take alpha from 0 to 255, and then
				// SwitchOK is set on gamePlayScreen.
				if(fade && triggerFade)
				{
					alpha += 5;
					if( alpha >= 255)
					{
						fade = false;
						AppMain.gamePlayScreen.SwitchOK = true;
					}
				}
				else if(triggerFade)
				{
					alpha -= 5;
					if( alpha <= 0)
					{
						fade = true;
						triggerFade = false;
					}
				}
				// Each call during a cycle rebuilds the pixel with the new alpha and uploads it
				// into the sprite's texture.
				if(triggerFade)
				{
					myColor.A = alpha;
				
					img = new Image(ImageMode.Rgba, mySize, myColor);
					sprite.TextureInfo.Texture.SetPixels(0, img.ToBuffer());
			
					img.Dispose();
					img = null;
				}
			}
		}
	}

	
}
