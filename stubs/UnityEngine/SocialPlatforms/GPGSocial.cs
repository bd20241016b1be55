// Stand-in for the Play Games plugin, a sign-in, achievement and leaderboard service that is not
// rebuilt: not the plugin's own code. Every call succeeds at once and prints what the service would
// show; the signed-in state, the achievements and the best scores are kept for one run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SocialPlatforms
{
	public class NerdGPG
	{
		static NerdGPG instance;
		internal bool signedIn;
		internal List<IAchievement> achievements = new List<IAchievement>();
		internal Dictionary<string, long> bestScores = new Dictionary<string, long>();

		public static NerdGPG Instance()
		{
			if (instance == null)
				instance = new NerdGPG();
			return instance;
		}

		public void signOut()
		{
			signedIn = false;
			Debug.Log("play games: signed out");
		}
	}

	public class GPGSocial : ISocialPlatform, ILocalUser
	{
		NerdGPG gpg = NerdGPG.Instance();

		public ILocalUser localUser {
			get { return this; }
		}

		public bool authenticated {
			get { return gpg.signedIn; }
		}

		public void Authenticate(Action<bool> callback)
		{
			gpg.signedIn = true;
			Debug.Log("play games: signed in");
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (!gpg.achievements.Any(achievement => achievement.id == achievementID))
				gpg.achievements.Add(new GPGAchievement { id = achievementID });
			Debug.Log("play games: achievement " + achievementID);
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			long best;
			if (!gpg.bestScores.TryGetValue(board, out best) || score > best)
				gpg.bestScores[board] = score;
			Debug.Log("play games: score " + board + " " + score);
			callback(true);
		}

		public void ShowLeaderboardUI()
		{
			Debug.Log("play games: leaderboards");
			foreach (KeyValuePair<string, long> board in gpg.bestScores)
				Debug.Log(board.Key + " " + board.Value);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("play games: achievements");
			foreach (IAchievement achievement in gpg.achievements)
				Debug.Log(achievement.id);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(gpg.achievements.ToArray());
		}

		/// <summary>
		/// The stand-in holds no descriptions.
		/// </summary>
		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			callback(new IAchievementDescription[0]);
		}
	}

	class GPGAchievement : IAchievement
	{
		public string id { get; set; }
	}
}
