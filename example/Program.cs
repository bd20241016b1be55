// The host's part, which Unity plays in the game: registers the three scenes, built in code since Unity
// scenes are not written, loads one and runs frames, taps and touches from commands on standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Program
{
	static GameObject[] digits;
	static GameObject meterSprite;
	static GameObject amyDummy;
	static GameObject[] flatTiles;
	static GameObject uphill;
	static GameObject downhill;

	public static void Main(string[] args)
	{
		Screen.width = 800;
		Screen.height = 480;
		// Layer numbers are indexes into this array (Default 0, Ground 1, Spikes 2), and
		// LayerMask.NameToLayer looks them up here, so the array must be set before any Ground
		// call.
		Engine.layers = new[] { "Default", "Ground", "Spikes" };
		// The order of adding gives each level its index for Application.LoadLevel(int) and
		// Application.loadedLevel: Menu 0, Level 1, SignIn 2.
		Engine.levels.Add(("Menu", Menu));
		Engine.levels.Add(("Level", Level));
		Engine.levels.Add(("SignIn", SignIn));
		// Prefabs are made before the first scene loads, which leaves them outside it.
		digits = Enumerable.Range(0, 10).Select(i => Add("digit" + i, 0, 0, null, typeof(SpriteRenderer))).ToArray();
		meterSprite = Add("meterSprite", 0, 0, null, typeof(SpriteRenderer));
		amyDummy = Add("amyDummy", 0, 0, null, typeof(SpriteRenderer));
		// The box spans 0 to 2 with top 0.5, so it is 2 wide and 10.5 high with offset (1, -4.75),
		// which puts it at world x 10 to 12.
		GameObject spikes = Ground("spikes", 10, 0, 0, 2, 0.5f);
		spikes.layer = LayerMask.NameToLayer("Spikes");
		// Easy first: flat ground, then a wall, then spikes. Boxes are given as left, right and top.
		flatTiles = new[] { Ground("flat", 0, 0, -0.5f, 20.5f, 0), Ground("wall", 0, 0, -0.5f, 20.5f, 0, 10, 11, 3), Ground("spikes", 0, 0, -0.5f, 20.5f, 0) };
		// The parent setter keeps the world position, and flatTiles[2] sits at the origin, so the
		// spikes stay at local x 10 and are copied with that tile.
		spikes.transform.parent = flatTiles[2].transform;
		// Three boxes step the top up from 0 to 1.265 to 2.53. For example, the box from 10 to 15
		// with top 1.265 gets size (5, 11.265) and offset (12.5, -4.3675).
		uphill = Ground("uphill", 0, 0, -0.5f, 10, 0, 10, 15, 1.265f, 15, 20.5f, 2.53f);
		downhill = Ground("downhill", 0, 0, -0.5f, 5, 2.53f, 5, 10, 1.265f, 10, 20.5f, 0);
		foreach (GameObject tile in flatTiles.Concat(new[] { uphill, downhill }))
			tile.AddComponent(typeof(TileBehaivour));
		// The first argument names the starting level. A name not in Engine.levels gives index -1,
		// and indexing levels with -1 throws.
		Engine.Load(args.Length > 0 ? args[0] : "Menu");
		Run(Console.In);
	}

	/// <summary>
	/// Runs the commands, one a line, until they end or the game quits.
	/// </summary>
	public static void Run(TextReader commands)
	{
		string line;
		// Quit is checked before each read, so once a frame or command sets Engine.quit, no
		// further line is read.
		while (!Engine.quit && (line = commands.ReadLine()) != null) {
			// Words are split on single spaces. A command word that matches no case, including an
			// empty line, is ignored.
			string[] words = line.Split(' ');
			switch (words[0]) {
				case "frames":
					// A count of zero or less runs no frame, and the loop stops early if a frame
					// quits.
					for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--)
						Engine.Frame(false);
					break;
				case "tap":
					Engine.Send(GameObject.Find(words[1]), "OnMouseDown");
					break;
				case "touch":
					// The touch stays in Input.touches through every later frame until a lift
					// command clears it.
					Input.touches = new[] { new Touch { position = Point(words) } };
					break;
				case "lift":
					Input.touches = new Touch[0];
					break;
				case "mouse":
					Event.current.mousePosition = Point(words);
					break;
				case "click":
					// Everything after "click " is kept, so button text may contain spaces.
					// Engine.Frame clears it after OnGUI, so GUILayout.Button matches it in only
					// one frame.
					Engine.click = line.Substring(6);
					break;
				case "focus":
					// This loops over a copy because a handler that instantiates adds objects to
					// Engine.scene during the loop. Only the exact word "on" sends true.
					foreach (GameObject gameObject in Engine.scene.ToArray())
						Engine.Send(gameObject, "OnApplicationFocus", words[1] == "on");
					break;
				case "load":
					Engine.Load(words[1]);
					break;
				case "gui":
					// This is a whole frame with printing turned on, so it also advances the clock
					// by 1/60 s.
					Engine.Frame(true);
					break;
				case "list":
					foreach (GameObject gameObject in Engine.scene)
						Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00} {2:0.00}{3}", gameObject.name, gameObject.transform.position.x, gameObject.transform.position.y, Shown(gameObject)));
					break;
				case "prefs":
					// Engine.prefs is a SortedDictionary, so the prefs print in key order.
					foreach (KeyValuePair<string, int> pref in Engine.prefs)
						Console.WriteLine(pref.Key + "=" + pref.Value);
					break;
			}
		}
	}

	static Vector2 Point(string[] words)
	{
		// Invariant culture makes "1.5" parse the same under any locale setting.
		return new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
	}

	/// <summary>
	/// A sprite renderer wins over a GUI texture. With neither, the result is empty. The leading
	/// space separates the name from the position in the list output.
	/// </summary>
	static string Shown(GameObject gameObject)
	{
		SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
		GUITexture texture = gameObject.GetComponent<GUITexture>();
		if (renderer != null)
			return " " + renderer.sprite.name;
		return texture == null ? "" : " " + texture.texture.name;
	}

	static void Menu()
	{
		Button("playButton", 0, 0, null, typeof(menuPlayButton));
		Button("soundButton", -6, 3, null, typeof(menuSoundToggle));
		Button("hardcoreSwitch", 4, -2, null, typeof(menuHardcoreModeSwitch));
		Button("leaderboardButton", -2, -3, null, typeof(menuLeaderboardButton));
		Button("achievementsButton", 2, -3, null, typeof(menuAchievementsButton));
		Button("facebookButton", -6, -3, null, typeof(menuFacebookButton));
		Button("twitterButton", -4, -3, null, typeof(menuTwitterButton));
		Button("exitButton", 6, 3, null, typeof(menuExitButton));
		Add("menuScore", 5, 2, null, typeof(menuScore)).GetComponent<menuScore>().digits = digits;
		Add("amy", -4, 0, null, typeof(amyBehaviour), typeof(Animator));
		Add("gPlay", 0, 0, null, typeof(gPlayMenu));
		MenuButtons buttons = Add("menuButtons", 0, 0, null, typeof(MenuButtons)).GetComponent<MenuButtons>();
		buttons.playOffsetX2 = 0.6f;
		buttons.playOffsetY2 = 0.8f;
		buttons.twitterOffsetX2 = 0.3f;
		buttons.twitterOffsetY2 = 0.2f;
		buttons.facebookOffsetX2 = 0.2f;
		buttons.facebookOffsetY2 = 0.2f;
		buttons.soundOffsetX2 = 0.2f;
		buttons.soundOffsetY2 = 1;
		buttons.exitOffsetX2 = 0.6f;
		buttons.exitOffsetY2 = 0.6f;
	}

	/// <summary>
	/// amy starts on three pieces of ground, with a wall at x 36, a few seconds ahead.
	/// </summary>
	static void Level()
	{
		// Children below are placed relative to their parent, so the camera at x 10 puts pauseMenu
		// at (10, 8), score at (10, 4), tileGenerator at (30, 0) and tileDestroyer at (-40, 0).
		GameObject amy = Add("amy", 0, 2.5f, null, typeof(PlayerControl), typeof(AudioSource));
		amy.GetComponent<PlayerControl>().amyDummy = amyDummy;
		Add("groundCheck", 0, -3, amy);
		Add("hitCheck", 1, -1, amy);
		Add("playerSprite", 0, 0, amy, typeof(SpriteRenderer), typeof(Animator));
		GameObject camera = Add("mainCamera", 10, 0, null, typeof(cameraMov), typeof(AudioListener));
		camera.GetComponent<cameraMov>().upcomingTile = new List<Vector2>();
		GameObject pauseMenu = Add("pauseMenu", 0, 8, camera, typeof(gameStateSprite), typeof(SpriteRenderer));
		Button("menuButton", 0, -1, pauseMenu, typeof(returnToMenuButton));
		Button("pauseButton", 7, 4, camera, typeof(pauseMenuButton));
		gameScore score = Add("score", 0, 4, camera, typeof(gameScore)).GetComponent<gameScore>();
		score.digits = digits;
		score.meterSprite = meterSprite;
		TileGenerator generator = Add("tileGenerator", 20, 0, camera, typeof(TileGenerator)).GetComponent<TileGenerator>();
		generator.tiles = flatTiles;
		generator.level1FlatTilesEnd = 1;
		generator.level2FlatTilesEnd = 2;
		generator.uphillTiles = new[] { uphill };
		generator.level1UphillTilesEnd = 1;
		generator.level2UphillTilesEnd = 1;
		generator.downhillTiles = new[] { downhill };
		generator.level1DownhillTilesEnd = 1;
		generator.level2DownhillTilesEnd = 1;
		// This trigger is 1 wide and 100 high around its object. Engine.Triggers sends it
		// OnTriggerEnter2D once for each box that starts to overlap it.
		BoxCollider2D trigger = (BoxCollider2D)Add("tileDestroyer", -50, 0, camera, typeof(TileDestroyer)).AddComponent(typeof(BoxCollider2D));
		trigger.isTrigger = true;
		trigger.size = new Vector2(1, 100);
		Add("background", 0, 0, null, typeof(backgroundChanger), typeof(GUITexture));
		// The three pieces are 20 wide and placed 20 apart, so the ground runs without gaps from x
		// -10 to 50.
		Ground("ground", -10, 0, 0, 20, 0);
		Ground("ground", 10, 0, 0, 20, 0);
		Ground("ground", 30, 0, 0, 20, 0, 6, 7, 3);
	}

	static void SignIn()
	{
		Add("signIn", 0, 0, null, typeof(signInScript));
	}

	static GameObject Button(string name, float x, float y, GameObject parent, Type script)
	{
		return Add(name, x, y, parent, script, typeof(SpriteRenderer), typeof(AudioSource));
	}

	/// <summary>
	/// An object with the components, and blank sprites, textures and clips named after the script
	/// fields that hold them. A sprite renderer shows the first of them.
	/// </summary>
	static GameObject Add(string name, float x, float y, GameObject parent, params Type[] types)
	{
		GameObject gameObject = new GameObject(name);
		// The parent is set before localPosition, so x and y end up relative to the parent. The
		// parent setter's world-keeping is overwritten on the next line.
		gameObject.transform.parent = parent == null ? null : parent.transform;
		gameObject.transform.localPosition = new Vector3(x, y, 0);
		List<Object> assets = new List<Object>();
		foreach (Type type in types) {
			Component component = gameObject.AddComponent(type);
			// Only scripts get their fields filled. Built-in components such as SpriteRenderer are
			// handled after the loop.
			if (!typeof(MonoBehaviour).IsAssignableFrom(type))
				continue;
			foreach (FieldInfo field in type.GetFields()) {
				if (field.FieldType == typeof(AudioClip[]))
					field.SetValue(component, new[] { new AudioClip { name = field.Name + 0 }, new AudioClip { name = field.Name + 1 } });
				else if (field.FieldType == typeof(Sprite) || field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip)) {
					Object asset = (Object)Activator.CreateInstance(field.FieldType);
					asset.name = field.Name;
					field.SetValue(component, asset);
					assets.Add(asset);
				}
			}
		}
		SpriteRenderer renderer = gameObject.GetComponent<SpriteRenderer>();
		if (renderer != null)
			renderer.sprite = assets.OfType<Sprite>().FirstOrDefault() ?? new Sprite { name = name };
		GUITexture texture = gameObject.GetComponent<GUITexture>();
		if (texture != null)
			texture.texture = assets.OfType<Texture>().First();
		AudioSource source = gameObject.GetComponent<AudioSource>();
		if (source != null)
			source.clip = new AudioClip { name = "clip" };
		return gameObject;
	}

	/// <summary>
	/// Ground boxes, each given as left, right and top from the object's position, 10 deep.
	/// </summary>
	static GameObject Ground(string name, float x, float y, params float[] boxes)
	{
		GameObject ground = Add(name, x, y, null);
		ground.layer = LayerMask.NameToLayer("Ground");
		// The values are read in threes, so their count must be a multiple of three.
		for (int i = 0; i < boxes.Length; i += 3) {
			BoxCollider2D box = (BoxCollider2D)ground.AddComponent(typeof(BoxCollider2D));
			// Height is top + 10 and the centre is (top - 10) / 2, so each box's bottom is always
			// 10 below the object. For example, (0, 20, 0) gives size (20, 10) and offset (10,
			// -5).
			box.size = new Vector2(boxes[i + 1] - boxes[i], boxes[i + 2] + 10);
			box.offset = new Vector2((boxes[i] + boxes[i + 1]) / 2, (boxes[i + 2] - 10) / 2);
		}
		return ground;
	}
}
