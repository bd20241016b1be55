/*
 * Drives the menu scene, which Start opens when no scene name is given, with taps, pointer moves
 * and gui and list commands. It checks the clip, ads, url, quit and load lines, the sprites the
 * buttons switch to and the PlayerPrefs they write. Several cases count the delay between a tap
 * and its effect in frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void PlayLoadsTheLevelHalfASecondAfterTheTap()
	{
		string output = Start("tap playButton\nframes 29\n");
		// The click clip and the ads hiding come at once, and the load follows on the 30th frame.
		Assert.EndsWith("audio: playButton clip\nads: hidden\n", output);
		Assert.StartsWith("load level: Level\n", More("frames 1\n"));
		Assert.NotNull(GameObject.Find("tileGenerator"));
	}

	[Fact]
	public void SoundOffSilencesTheGameUntilItIsTurnedOn()
	{
		Start("tap soundButton\nframes 10\n");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("muteIdle", Sprite("soundButton"));
		// With Sound 0 a whole run up to amy's death prints no audio line, and the camera's
		// listener stays off.
		string output = More("tap playButton\nframes 40\ntouch 400 100\nframes 1\nlift\nframes 300\n");
		Assert.DoesNotContain("audio:", output);
		Assert.Contains("anim: playerSprite Die", output);
		Assert.False(GameObject.Find("mainCamera").GetComponent<AudioListener>().enabled);
		// The menu is back 31 frames after the menu tap, and switching sound on plays its click
		// again.
		output = More("tap menuButton\nframes 31\ntap soundButton\nframes 10\n");
		Assert.EndsWith("audio: soundButton clip\n", output);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("buttonIdle", Sprite("soundButton"));
	}

	[Fact]
	public void FirstStartWritesSoundOnAndShowsAScoreOfZero()
	{
		string output = Start("prefs\nlist\n");
		Assert.Contains("HardcoreMode=0\nScore=0\nSound=1\nTotalScore=0\n", output);
		// On first start the score shows a single zero digit at x 5, y 2.
		Assert.Equal(1, Count(output, "digit0(Clone) 5.00 2.00 digit0"));
		Assert.DoesNotContain("digit1", output);
	}

	[Fact]
	public void HardcoreSwitchTurnsBothWaysAndTheScoreFollows()
	{
		PlayerPrefs.SetInt("Score", 47);
		PlayerPrefs.SetInt("HardcoreScore", 5);
		string output = Start("list\ntap hardcoreSwitch\nframes 1\nlist\n");
		// Digits appear least significant first: 47 gives 7 at x 5.00 and 4 at 4.50; hardcore mode
		// shows HardcoreScore 5 instead.
		Assert.Contains("digit7(Clone) 5.00 2.00 digit7\ndigit4(Clone) 4.50 2.00 digit4\n", output);
		Assert.EndsWith("digit5(Clone) 5.00 2.00 digit5\n", output);
		Assert.Equal(1, PlayerPrefs.GetInt("HardcoreMode"));
		Assert.Equal("spriteOn", Sprite("hardcoreSwitch"));
		output = More("tap hardcoreSwitch\nframes 1\nlist\n");
		Assert.EndsWith("digit7(Clone) 5.00 2.00 digit7\ndigit4(Clone) 4.50 2.00 digit4\n", output);
		Assert.Equal(0, PlayerPrefs.GetInt("HardcoreMode"));
		Assert.Equal("spriteOff", Sprite("hardcoreSwitch"));
	}

	[Fact]
	public void SocialButtonsOpenTheirPagesAfterATenthOfASecond()
	{
		// Both buttons show pressed for five frames and open their pages on the sixth, in tap
		// order.
		Start("tap facebookButton\ntap twitterButton\nframes 5\n");
		Assert.Equal("buttonPressed", Sprite("facebookButton"));
		Assert.Equal("buttonPressed", Sprite("twitterButton"));
		string output = More("frames 1\n");
		Assert.Equal("open url: https://facebook.com/examplepage\nopen url: https://twitter.com/examplehandle\n", output);
		Assert.Equal("buttonIdle", Sprite("facebookButton"));
		Assert.Equal("buttonIdle", Sprite("twitterButton"));
	}

	[Fact]
	public void ExitQuitsAfterTheClick()
	{
		// Output ends with quit, so the list command after it prints nothing.
		Assert.EndsWith("audio: exitButton clip\nquit\n", Start("tap exitButton\nframes 15\nlist\n"));
	}

	[Fact]
	public void AmySmilesFirstThenEmotesEveryThreeSecondsNeverSmilingTwice()
	{
		Assert.DoesNotContain("anim:", Start("frames 179\n"));
		Assert.Equal("anim: amy smile\n", More("frames 1\n"));
		// The first smile comes at frame 180; 1800 more frames hold 10 emotes, one every 180, and
		// pairing each with the one before shows that no smile follows a smile.
		string[] emotes = More("frames 1800\n").Split('\n', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(10, emotes.Length);
		Assert.All(emotes, emote => Assert.Matches("^anim: amy (singleBlink|doubleBlink|smile)$", emote));
		Assert.DoesNotContain(emotes.Prepend("anim: amy smile").Zip(emotes), pair => pair.First == pair.Second && pair.First.EndsWith("smile"));
	}

	[Fact]
	public void GuiButtonsShowPressedUnderThePointer()
	{
		Start("");
		// The pointer at 420, 300 lies in the play button's 80 by 96 box from 400, 288, and 100,
		// 450 lies in the sound button's 80 by 48 box from 80, 432.
		Assert.Equal("draw playPressed 400 288 80 96\ndraw exitIdle 400 240 80 48 rotated 20\ndraw soundIdle 80 432 80 48 rotated -20\ndraw facebookIdle 80 48 80 48 rotated -20\ndraw twitterIdle 160 48 80 48\n", More("mouse 420 300\ngui\n"));
		Assert.Equal("draw playIdle 400 288 80 96\ndraw exitIdle 400 240 80 48 rotated 20\ndraw soundPressed 80 432 80 48 rotated -20\ndraw facebookIdle 80 48 80 48 rotated -20\ndraw twitterIdle 160 48 80 48\n", More("mouse 100 450\ngui\n"));
	}
}
