// Stand-in for the Unity engine's input, screen and immediate-mode GUI: not Unity's own code. The host
// sets the touches, the pointer and the screen size; GUI calls print what they draw, only in a frame
// that the host asks to draw.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Touch
	{
		public Vector2 position;
	}

	public static class Input
	{
		public static Touch[] touches;

		public static int touchCount {
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public class Event
	{
		public static Event current;
		public Vector2 mousePosition;
	}

	public static class GUI
	{
		public static void DrawTexture(Rect position, Texture image)
		{
			string turned = Engine.angle == 0 ? "" : " rotated " + Engine.angle;
			Draw(string.Format(CultureInfo.InvariantCulture, "draw {0} {1:0.##} {2:0.##} {3:0.##} {4:0.##}{5}", image.name, position.x, position.y, position.width, position.height, turned));
		}

		public static void Label(Rect position, string text)
		{
			Draw("label " + text);
		}

		internal static void Draw(string line)
		{
			if (Engine.draw)
				Console.WriteLine(line);
		}
	}

	public static class GUIUtility
	{
		/// <summary>
		/// Turns everything drawn after it; only the angle is kept.
		/// </summary>
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
		{
			Engine.angle += angle;
		}
	}

	public class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		public static void Space(float pixels)
		{
		}

		public static void BeginVertical(params GUILayoutOption[] options)
		{
		}

		public static GUILayoutOption Height(float height)
		{
			return new GUILayoutOption();
		}

		/// <summary>
		/// True in the frame after the host clicked the button of that text.
		/// </summary>
		public static bool Button(string text, params GUILayoutOption[] options)
		{
			GUI.Draw("button " + text);
			return text == Engine.click;
		}
	}
}
