/*
 * Shows a full-screen credits image and returns to the start screen when the player releases
 * Cross, Circle, Square, Triangle or Start. Initialize builds and registers the scene, sets up
 * Menu with no items and adds the background sprite, and Update only polls the pad.
 */
using System.Collections.Generic;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;

namespace test
{
	public class CreditsScreen : GameScreen
	{

		private const string PRE_START_IMAGE = @"Application/Content/Backgrounds/credits.jpg";

		private Scene scene;
		private SpriteUV backgroundSprite;

		public CreditsScreen()
		{

		}

		public override void Initialize(List<Scene> sceneList)
		{	
			this.scene = new Scene();
			this.scene.Camera.SetViewFromViewport();
			sceneList.Add(this.scene);

			Menu.Initialize(this.scene, Vector2.Zero, 20, 
			                Engine.OPEN_SANS_REGULAR);
			// An empty item list leaves Menu with nothing to show on this screen.
			Menu.SetItems(new List<string>());
			this.CurrentScene = this.scene;
		
			this.backgroundSprite = Engine.CreateSprite(this.scene, CreditsScreen.PRE_START_IMAGE, Vector2.Zero, true);
		}

		public override void Update()
		{
			if(Input2.GamePad0.Cross.Release ||
			   Input2.GamePad0.Circle.Release ||
			   Input2.GamePad0.Square.Release ||
			   Input2.GamePad0.Triangle.Release ||
			   Input2.GamePad0.Start.Release)
			{
				Engine.ChangeScreens(this, AppMain.startScreen);
			}
		}
	}
}
