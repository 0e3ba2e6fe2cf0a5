// Stand-in for iOS GameKit (the sign-in, achievements and leaderboards service): only the
// members the game calls. Reports succeed at once.
using System;
using System.Collections.Generic;
using Foundation;

namespace GameKit
{
	/// <summary>One achievement and how far it is complete.</summary>
	public class GKAchievement
	{
		/// <summary>Every achievement reported in this run, in order.</summary>
		static readonly List<GKAchievement> reported = new List<GKAchievement>();

		public GKAchievement(string identifier) { Identifier = identifier; }
		public string Identifier { get; private set; }
		public double PercentComplete { get; set; }
		public bool ShowsCompletionBanner { get; set; }

		/// <summary>Answers at once with the achievements reported in this run.</summary>
		public static void LoadAchievements(Action<GKAchievement[], NSError> completionHandler)
		{
			completionHandler(reported.ToArray(), null);
		}

		/// <summary>Keeps the report; the banner is a console line.</summary>
		public void ReportAchievement(Action<NSError> completionHandler)
		{
			reported.Add(this);
			if (ShowsCompletionBanner)
				Console.WriteLine("[achievement] " + Identifier + ": " + PercentComplete + "% complete");
			completionHandler(null);
		}
	}
}
