// Stand-in for the Unity engine's application, preferences and log: not Unity's own code. The
// preferences are kept in memory for one run.
using System;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel;

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.levels.FindIndex(level => level.name == name));
		}

		/// <summary>
		/// The level loads at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pendingLevel = index;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open url: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int value;
			Engine.prefs.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Engine.prefs[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Engine.prefs.ContainsKey(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}
