/*
 * Plays the Level scene through the Game base: Start runs the host with "Level" as its argument
 * and the commands as input, and More feeds further commands into the same run, each returning
 * only what was printed meanwhile. PlayerPrefs set before Start shape the run. Afterwards the
 * tests read the printed audio, anim, ads and load lines together with the positions, sprites and
 * PlayerPrefs left behind.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Game
{
	[Fact]
	public void AmyRunsJumpsOncePerTouchAndLandsOnce()
	{
		PlayerPrefs.SetInt("Sound", 1);
		// After 120 frames amy stands at x 24, so she runs 0.2 units a frame, and four step sounds
		// have played.
		string output = Start("frames 120\n", "Level");
		Assert.Equal(24, Position("amy").x, 2);
		Assert.Equal(4, output.Split('\n').Count(line => line.StartsWith("audio: amy steppes")));
		// A touch low on the screen at y 100, held 30 frames, then 40 more frames, gives exactly
		// one Jump and one landing, back on the ground at y 2.5.
		output = More("touch 400 100\nframes 30\nlift\nframes 40\n");
		Assert.Equal(1, Count(output, "anim: playerSprite Jump"));
		Assert.Matches("audio: amy jumpClips[01]\n", output);
		Assert.Equal(1, Count(output, "audio: amy landSound"));
		Assert.Equal(2.5f, Position("amy").y, 2);
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	public void SecondTouchInTheAirDoubleJumpsOnlyInNormalMode(int hardcoreMode, int doubleJumps)
	{
		PlayerPrefs.SetInt("HardcoreMode", hardcoreMode);
		// The second touch comes six frames after the first, while amy is still in the air; only
		// normal mode turns it into a DoubleJump.
		string output = Start("touch 400 100\nframes 5\nlift\nframes 1\ntouch 400 100\nframes 5\n", "Level");
		Assert.Equal(1, Count(output, "anim: playerSprite Jump"));
		Assert.Equal(doubleJumps, Count(output, "anim: playerSprite DoubleJump"));
	}

	[Fact]
	public void TouchInTheTopOfTheScreenDoesNotJump()
	{
		// A touch at y 450, near the top, starts no animation, and amy stays at ground height 2.5.
		Assert.DoesNotContain("anim:", Start("touch 400 450\nframes 20\n", "Level"));
		Assert.Equal(2.5f, Position("amy").y, 2);
	}

	[Fact]
	public void ScoreCountsAPointPerThreeUnitsInDigitsUnderScore()
	{
		Start("frames 1\n", "Level");
		Assert.NotNull(GameObject.Find("digit0(Clone)"));
		// 121 frames at 0.2 units a frame put amy near x 24, and 24 / 3 gives 8 points, so 7 or 8
		// is allowed.
		More("frames 120\n");
		int points = Amy().globalScore;
		Assert.InRange(points, 7, 8);
		GameObject[] shown = Engine.scene.Where(gameObject => gameObject.name.StartsWith("digit") || gameObject.name.StartsWith("meter")).ToArray();
		// A digit object's sixth character is its digit and the meter object maps to 'm', so for 8
		// points the shown objects must read "8m" in scene order.
		Assert.Equal(points.ToString() + "m", string.Concat(shown.Select(gameObject => gameObject.name[0] == 'd' ? gameObject.name[5] : 'm')));
		Assert.All(shown, gameObject => Assert.Equal("score", gameObject.transform.parent.gameObject.name));
	}

	[Fact]
	public void MeetingTheWallEndsTheRun()
	{
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("gPlay", 1);
		string output = Start("frames 400\n", "Level");
		// The line order puts the achievement unlock before the death animation, the ad and the
		// hit sound.
		Assert.Contains("play games: achievement ACHIEVEMENT_5_ID\nGPGUI: OnUnlockAC True\nanim: playerSprite Die\nads: shown\naudio: amy hitSound\n", output);
		// Amy stops at x 35.2, short of the wall at x 36, and the dummy that stands in for her
		// hidden sprite is placed there too.
		Assert.Equal(35.2f, Position("amy").x, 2);
		Assert.False(GameObject.Find("playerSprite").renderer.enabled);
		Assert.Equal(35.2f, Assert.Single(Engine.scene, gameObject => gameObject.name == "amyDummy(Clone)").transform.position.x, 2);
		Assert.Equal(0.3f, GameObject.Find("pauseMenu").transform.localPosition.y, 1);
		Assert.Equal("backgroundGameOver", GameObject.Find("background").GetComponent<GUITexture>().texture.name);
		Assert.Equal("newRecordSprite", Sprite("pauseMenu"));
	}

	[Fact]
	public void SpikesUnderTheGroundCheckEndTheRun()
	{
		Start("", "Level");
		GameObject spikes = new GameObject("spikes");
		spikes.layer = LayerMask.NameToLayer("Spikes");
		spikes.transform.position = new Vector3(10, 0, 0);
		((BoxCollider2D)spikes.AddComponent(typeof(BoxCollider2D))).size = new Vector2(2, 1);
		Assert.Contains("anim: playerSprite Die", More("frames 60\n"));
		Assert.InRange(Position("amy").x, 9, 9.5f);
	}

	/// <summary>
	/// A 200-frame run ends at the wall with 11 points: a best of 5 becomes 11 under the new record
	/// sprite, a best of 50 stays with the retry sprite, the other mode's best stays 0, and in
	/// every row TotalScore grows from 100 to 111.
	/// </summary>
	[Theory]
	[InlineData(0, "Score", 5, "newRecordSprite", 11)]
	[InlineData(0, "Score", 50, "retrySprite", 50)]
	[InlineData(1, "HardcoreScore", 5, "newRecordSprite", 11)]
	[InlineData(1, "HardcoreScore", 50, "retrySprite", 50)]
	public void OnlyABetterRunRaisesTheBestOfItsMode(int hardcoreMode, string key, int best, string sprite, int kept)
	{
		PlayerPrefs.SetInt("HardcoreMode", hardcoreMode);
		PlayerPrefs.SetInt(key, best);
		PlayerPrefs.SetInt("TotalScore", 100);
		Start("frames 200\n", "Level");
		Assert.Equal(sprite, Sprite("pauseMenu"));
		Assert.Equal(kept, PlayerPrefs.GetInt(key));
		Assert.Equal(0, PlayerPrefs.GetInt(hardcoreMode == 1 ? "Score" : "HardcoreScore"));
		Assert.Equal(111, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void PauseButtonStopsAndResumesTheRun()
	{
		PlayerPrefs.SetInt("Sound", 1);
		Start("frames 20\ntap pauseButton\nframes 6\n", "Level");
		Assert.Equal("resumeButtonIdle", Sprite("pauseButton"));
		float x = Position("amy").x;
		// While paused, 100 frames bring no steps and no movement.
		Assert.DoesNotContain("steppes", More("frames 100\n"));
		Assert.Equal(x, Position("amy").x);
		Assert.InRange(GameObject.Find("pauseMenu").transform.localPosition.y, 0.3f, 0.5f);
		string output = More("tap pauseButton\nframes 100\n");
		Assert.Equal("pauseButtonIdle", Sprite("pauseButton"));
		Assert.Contains("audio: amy steppes", output);
		// After resuming, 100 frames at 0.2 units a frame carry amy about 20 units, more than 18.
		Assert.True(Position("amy").x > x + 18);
		Assert.InRange(GameObject.Find("pauseMenu").transform.localPosition.y, 7.5f, 8);
	}

	[Fact]
	public void LosingFocusPausesARunningGameAndLeavesAFinishedOne()
	{
		Start("frames 20\nfocus off\nframes 1\n", "Level");
		// Losing focus while running gives gameState 1 and the resume sprite, as a pause tap does;
		// after resuming into the wall, losing focus leaves gameState at 2.
		Assert.Equal(1, Amy().gameState);
		Assert.Equal("resumeButtonIdle", Sprite("pauseButton"));
		More("tap pauseButton\nframes 200\nfocus off\nframes 1\n");
		Assert.Equal(2, Amy().gameState);
	}

	[Fact]
	public void ReplayAfterDeathStartsANewRun()
	{
		Start("frames 200\ntap pauseButton\nframes 5\n", "Level");
		// Once the run is over the pause button acts as replay; Level reloads on the next frame,
		// after ads are hidden, and amy starts again at x 0.
		Assert.Equal("replayButtonPressed", Sprite("pauseButton"));
		Assert.Equal("ads: hidden\nload level: Level\n", More("frames 1\n"));
		Assert.Equal(0, Position("amy").x);
	}

	[Fact]
	public void MenuButtonReturnsToTheMenuAfterHalfASecond()
	{
		// The load comes on the 30th frame and not the 29th.
		Assert.DoesNotContain("load level: Menu", Start("tap menuButton\nframes 29\n", "Level"));
		Assert.StartsWith("load level: Menu\n", More("frames 1\n"));
	}

	[Fact]
	public void GroundIsLaidAheadAndClearedBehind()
	{
		string output = Start("gui\n" + OverTheWall + "frames 1500\ngui\n", "Level");
		Assert.Contains("label False\n", output);
		Assert.EndsWith("label True\n", output);
		Assert.DoesNotContain(Engine.scene, gameObject => gameObject.name == "ground");
		GameObject[] tiles = Engine.scene.Where(gameObject => gameObject.GetComponent<TileBehaivour>() != null).ToArray();
		Assert.Contains(tiles, tile => tile.name != "flat(Clone)");
		Assert.All(tiles, tile => Assert.Contains(tile.name, new[] { "flat(Clone)", "uphill(Clone)", "downhill(Clone)" }));
		Assert.All(tiles, tile => Assert.InRange(Position("amy").x - tile.transform.position.x, -40, 30));
		for (int i = 1; i < tiles.Length; i++) {
			Vector3 before = tiles[i - 1].transform.position, after = tiles[i].transform.position;
			// An uphill tile lifts the next one by 2.53, and a downhill tile sits 2.53 below the
			// one before; uphill then downhill gives 2.53 - 2.53 = 0.
			float rise = (tiles[i - 1].name == "uphill(Clone)" ? 2.53f : 0) - (tiles[i].name == "downhill(Clone)" ? 2.53f : 0);
			Assert.InRange(after.x - before.x, 20, 20.4f);
			Assert.Equal(before.y + rise, after.y, 2);
		}
	}

	[Fact]
	public void CameraStaysAheadAndFollowsTheGroundHeight()
	{
		Start(OverTheWall + "frames 1300\n", "Level");
		// Amy ends 2.53 above her starting 2.5, one tile step, and the camera keeps 10 units ahead
		// of her and about 2.45 above.
		Assert.Equal(5.03f, Position("amy").y, 2);
		Assert.Equal(Position("amy").x + 10, Position("mainCamera").x, 2);
		Assert.InRange(Position("mainCamera").y, 7.45f, 7.53f);
	}
}
