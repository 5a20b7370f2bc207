/*
 * Base class for screens that holds a menu, a focus flag and a scene. Update drives the menu only
 * while the screen has focus, and Initialize is an empty hook for subclasses.
 */
using System.Collections.Generic;
using Sce.PlayStation.HighLevel.GameEngine2D;

namespace test
{
	public class GameScreen
	{
		private MenuComponent menu;
		public GameScreen()
		{
			menu = new MenuComponent();
			HasFocus = false;
		}
		public MenuComponent Menu {
			get { return menu; }
		}

		public bool HasFocus { get; set;}

		public  virtual void Update()
		{
			if (HasFocus) {
				menu.Update ();
			} 
		}

		public virtual void Initialize(List<Scene> sceneList){
		}
		public Scene CurrentScene { get; set;}
	}
}
