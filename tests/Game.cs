using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's host in this process from a new start, so that a test can read what it printed
/// and look at the scene it left.
/// </summary>
public abstract class Game
{
	/// <summary>
	/// In the Level, a jump at x 30 that clears the wall at x 36.
	/// </summary>
	protected const string OverTheWall = "frames 150\ntouch 400 100\nframes 1\nlift\n";
	StringWriter output = new StringWriter();

	protected Game()
	{
		Engine.Reset();
		typeof(NerdGPG).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Console.SetOut(output);
	}

	protected string Start(string commands, params string[] args)
	{
		Console.SetIn(new StringReader(commands));
		return Printed(() => Program.Main(args));
	}

	protected string More(string commands)
	{
		return Printed(() => Program.Run(new StringReader(commands)));
	}

	string Printed(Action action)
	{
		int before = output.GetStringBuilder().Length;
		action();
		return output.ToString().Substring(before);
	}

	protected static int Count(string output, string line)
	{
		return output.Split('\n').Count(printed => printed == line);
	}

	protected static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	protected static string Sprite(string name)
	{
		return GameObject.Find(name).GetComponent<SpriteRenderer>().sprite.name;
	}

	protected static PlayerControl Amy()
	{
		return GameObject.Find("amy").GetComponent<PlayerControl>();
	}
}
