// Stands in for the PlayStation Mobile SDK's GameEngine2D. Nothing is drawn: the Director keeps
// frame time, runs transitions and prints the current scene whenever it looks different.
using System;
using System.Collections.Generic;
using System.Text;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Sce.PlayStation.HighLevel.GameEngine2D
{
	public class Node
	{
		public Node ()
		{
			Visible = true;
			Children = new List<Node> ();
		}

		public Vector2 Position { get; set; }

		public bool Visible { get; set; }

		public List<Node> Children { get; private set; }

		public void AddChild (Node child)
		{
			Children.Add (child);
		}

		/// <summary>
		/// doCleanup is ignored and the child is only taken out of the list, whereas the SDK's Node
		/// also cleans the child up when it is true.
		/// </summary>
		public void RemoveChild (Node child, bool doCleanup)
		{
			Children.Remove (child);
		}
	}

	public struct Bounds2
	{
		public Vector2 Min;
		public Vector2 Max;

		public Vector2 Center {
			get { return new Vector2 ((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2); }
		}
	}

	public class Camera2D
	{
		private Bounds2 bounds;

		public void SetViewFromViewport ()
		{
			ImageRect viewport = Director.Instance.GL.Context.GetViewport ();
			bounds.Min = new Vector2 (viewport.X, viewport.Y);
			bounds.Max = new Vector2 (viewport.X + viewport.Width, viewport.Y + viewport.Height);
		}

		public Bounds2 CalcBounds ()
		{
			return bounds;
		}
	}

	public class Scene : Node
	{
		public Scene ()
		{
			Camera = new Camera2D ();
		}

		public Camera2D Camera { get; private set; }
	}

	public class TransitionSolidFade : Scene
	{
		public TransitionSolidFade (Scene nextScene)
		{
			NextScene = nextScene;
			Duration = 1;
		}

		public Scene NextScene { get; private set; }

		/// <summary>
		/// In seconds of frame time.
		/// </summary>
		public float Duration { get; set; }

		/// <summary>
		/// Tween is stored but never read here, so this stub's fade has no curve; the SDK applies
		/// it to the fade's progress.
		/// </summary>
		public DTween Tween { get; set; }
	}

	public class FontMap
	{
		public FontMap (Font font, int width)
		{
			Font = font;
			CharPixelHeight = font.Size;
		}

		public Font Font { get; private set; }

		public float CharPixelHeight { get; private set; }
	}

	public class Label : Node
	{
		public Label (string text, FontMap fontMap)
		{
			Text = text;
			FontMap = fontMap;
			Color = Colors.White;
		}

		public string Text { get; set; }

		public Vector4 Color { get; set; }

		public FontMap FontMap { get; set; }

		public float CharWorldHeight {
			get { return FontMap.CharPixelHeight; }
		}
	}

	public class TextureInfo
	{
		public Texture2D Texture { get; set; }

		public Vector2 TextureSizef {
			get { return new Vector2 (Texture.Width, Texture.Height); }
		}
	}

	public struct TRS
	{
		public Vector2 T;
		public Vector2 S;
	}

	public class SpriteUV : Node
	{
		public TRS Quad;

		public SpriteUV ()
		{
			Scale = new Vector2 (1, 1);
		}

		public TextureInfo TextureInfo { get; set; }

		public Vector2 Scale { get; set; }

		/// <summary>
		/// Puts the sprite's centre at its position.
		/// </summary>
		public void CenterSprite ()
		{
			Quad.T = new Vector2 (-Quad.S.X / 2, -Quad.S.Y / 2);
		}
	}

	public class Director
	{
		private static readonly int FRAMES_PER_SECOND = 60;
		private int frame;
		private int transitionFrames;
		private string lastPicture;

		public static Director Instance { get; private set; }

		public GraphicsContextAlpha GL { get; private set; }

		public Scene CurrentScene { get; private set; }

		/// <summary>
		/// The two counts are capacities for sprites and draw helpers; the screen is the device's.
		/// </summary>
		public static void Initialize (uint sprites, uint drawHelpers, GraphicsContext context)
		{
			// Both counts are ignored here.
			Instance = new Director ();
			Instance.GL = new GraphicsContextAlpha (context ?? new GraphicsContext ());
		}

		public static void Terminate ()
		{
			Instance = null;
		}

		/// <summary>
		/// manualLoop is ignored: the scene is set and printed once and the call returns, whereas
		/// with false the SDK's Director runs its own loop.
		/// </summary>
		public void RunWithScene (Scene scene, bool manualLoop)
		{
			CurrentScene = scene;
			Render ();
		}

		/// <summary>
		/// A transition is the current scene for its Duration, then its NextScene is.
		/// </summary>
		public void ReplaceScene (Scene scene)
		{
			CurrentScene = scene;
			transitionFrames = 0;
		}

		/// <summary>
		/// One frame: 1/60 s of frame time.
		/// </summary>
		public void Update ()
		{
			frame++;
			TransitionSolidFade transition = CurrentScene as TransitionSolidFade;
			if (transition != null && ++transitionFrames >= (int)System.Math.Round (transition.Duration * FRAMES_PER_SECOND))
				CurrentScene = transition.NextScene;
		}

		/// <summary>
		/// Prints the visible sprites and labels in drawing order, under the frame number, when
		/// they differ from the last picture printed.
		/// </summary>
		public void Render ()
		{
			StringBuilder picture = new StringBuilder ();
			Scene scene = CurrentScene;
			TransitionSolidFade transition = scene as TransitionSolidFade;
			if (transition != null) {
				picture.AppendLine ("  fade to");
				scene = transition.NextScene;
			}
			foreach (Node node in scene.Children) {
				SpriteUV sprite = node as SpriteUV;
				Label label = node as Label;
				if (!node.Visible)
					continue;
				if (sprite != null)
					picture.AppendLine ("  " + sprite.TextureInfo.Texture.Name + At (node));
				else if (label != null && label.Text.Trim () != "")
					picture.AppendLine ("  \"" + label.Text.Replace ("\n", " / ") + "\" " + ColorName (label.Color) + At (node));
			}
			if (picture.ToString () != lastPicture) {
				lastPicture = picture.ToString ();
				Console.Write ("[frame " + frame + "]\n" + lastPicture);
			}
		}

		public void PostSwap ()
		{
		}

		private static string At (Node node)
		{
			return " at " + (int)System.Math.Round (node.Position.X) + "," + (int)System.Math.Round (node.Position.Y);
		}

		private static string ColorName (Vector4 color)
		{
			if (color.Equals (Colors.Yellow))
				return "yellow";
			if (color.Equals (Colors.Red))
				return "red";
			if (color.Equals (Colors.Black))
				return "black";
			if (color.Equals (Colors.White))
				return "white";
			return string.Format ("rgba({0},{1},{2},{3})", color.X, color.Y, color.Z, color.W);
		}
	}
}
