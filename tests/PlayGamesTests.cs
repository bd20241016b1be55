/*
 * Checks how the menu, Level and SignIn scenes use Play Games: sign-in driven by the gPlay pref,
 * score and achievement reports, and the boards shown afterwards. All checks read the lines
 * printed by the service layer and its GPGUI callbacks.
 */
using UnityEngine;
using Xunit;

public class PlayGamesTests : Game
{
	/// <summary>
	/// Sign-in prints the service line and then its callback line.
	/// </summary>
	const string SignedIn = "play games: signed in\nGPGUI: Got Login Response: True\n";

	[Fact]
	public void MenuSignsInOnceAndTheLevelKeepsIt()
	{
		// The menu signs in at start but writes gPlay = 1 only a frame later, and the Level it
		// opens does not sign in again.
		Assert.EndsWith(SignedIn, Start(""));
		Assert.False(PlayerPrefs.HasKey("gPlay"));
		More("frames 1\n");
		Assert.Equal(1, PlayerPrefs.GetInt("gPlay"));
		Assert.DoesNotContain("signed in", More("tap playButton\nframes 40\n"));
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void LevelSignsInWhenGPlayIsOne()
	{
		PlayerPrefs.SetInt("gPlay", 1);
		// With gPlay = 1 the Level signs in itself, then loads achievements and their
		// descriptions, zero of each here.
		Assert.EndsWith(SignedIn + "GPGUI: Loaded Achievements: 0\nGPGUI: Loaded Achievement Description: 0\n", Start("", "Level"));
	}

	[Fact]
	public void LeaderboardButtonReportsTheThreeScoresAndShowsTheBoards()
	{
		PlayerPrefs.SetInt("Score", 12);
		PlayerPrefs.SetInt("HardcoreScore", 3);
		PlayerPrefs.SetInt("TotalScore", 40);
		// Normal, hardcore and total scores are each submitted and confirmed, in that order,
		// before the boards list them.
		string output = Start("tap leaderboardButton\nframes 10\n");
		Assert.EndsWith("play games: score YOUR_LEADERBOARD_ID 12\nGPGUI: OnSubmitScore: True\nplay games: score YOUR_HARDCORE_LEADERBOARD_ID 3\nGPGUI: OnSubmitScore: True\nplay games: score YOUR_TOTAL_LEADERBOARD_ID 40\nGPGUI: OnSubmitScore: True\nplay games: leaderboards\nYOUR_LEADERBOARD_ID 12\nYOUR_HARDCORE_LEADERBOARD_ID 3\nYOUR_TOTAL_LEADERBOARD_ID 40\n", output);
	}

	[Fact]
	public void AchievementsButtonShowsWhatIsUnlocked()
	{
		// The SignIn scene's unlock leaves one achievement, which the menu button then lists.
		Start("load SignIn\nclick Unlock achievement\nframes 1\nload Menu\n");
		Assert.EndsWith("play games: achievements\nYOUR_ACHIEVEMENT_1_ID\n", More("tap achievementsButton\nframes 10\n"));
	}

	[Theory]
	[InlineData("leaderboardButton", "play games: leaderboards")]
	[InlineData("achievementsButton", "play games: achievements")]
	public void MenuButtonsSignInFirstWhenNobodyIs(string button, string shown)
	{
		// With gPlay = 0 the menu does not sign in, so the button signs in first and shows its
		// page after.
		PlayerPrefs.SetInt("gPlay", 0);
		Assert.DoesNotContain("signed in", Start(""));
		string output = More("tap " + button + "\nframes 10\n");
		Assert.Contains(SignedIn, output);
		Assert.True(output.IndexOf(SignedIn) < output.IndexOf(shown));
	}

	[Fact]
	public void RunReportsEachDistanceAchievementOnce()
	{
		PlayerPrefs.SetInt("gPlay", 1);
		PlayerPrefs.SetInt("HardcoreMode", 1);
		PlayerPrefs.SetInt("TotalScore", 990);
		string output = Start(OverTheWall + "frames 2000\n", "Level");
		// A hardcore run with TotalScore starting at 990 scores 120 to 199 and unlocks three
		// achievements, each reported once.
		Assert.InRange(Amy().globalScore, 120, 199);
		foreach (string id in new[] { "ACHIEVEMENT_1_ID", "ACHIEVEMENT_6_ID", "ACHIEVEMENT_10_ID" })
			Assert.Equal(1, Count(output, "play games: achievement " + id));
		Assert.Equal(3, Count(output, "GPGUI: OnUnlockAC True"));
	}

	[Fact]
	public void TestScreenShowsItsButtonsOnlyWhileSignedIn()
	{
		// Before sign-in the SignIn scene draws only its Sign In button; afterwards it draws five,
		// each click prints its own lines, and signing out brings back the single button.
		Assert.EndsWith("load level: SignIn\nbutton Sign In\n", Start("gui\n", "SignIn"));
		Assert.Equal(SignedIn + "GPGUI: Loaded Achievements: 0\nGPGUI: Loaded Achievement Description: 0\n", More("click Sign In\nframes 1\n"));
		Assert.Equal("button Leaderboards\nbutton Unlock achievement\nbutton Put score on leaderboard\nbutton Achievements\nbutton Sign Out\n", More("gui\n"));
		Assert.Equal("play games: achievement YOUR_ACHIEVEMENT_1_ID\nGPGUI: OnUnlockAC True\n", More("click Unlock achievement\nframes 1\n"));
		Assert.Equal("play games: score YOUR_TEST_LEADERBOARD_ID 1500\nGPGUI: OnSubmitScore: True\n", More("click Put score on leaderboard\nframes 1\n"));
		Assert.Equal("play games: leaderboards\nYOUR_TEST_LEADERBOARD_ID 1500\n", More("click Leaderboards\nframes 1\n"));
		Assert.Equal("play games: achievements\nYOUR_ACHIEVEMENT_1_ID\n", More("click Achievements\nframes 1\n"));
		Assert.Equal("play games: signed out\n", More("click Sign Out\nframes 1\n"));
		Assert.Equal("button Sign In\n", More("gui\n"));
	}
}
