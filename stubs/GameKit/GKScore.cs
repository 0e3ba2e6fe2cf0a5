// Stand-in for iOS GameKit's leaderboard score: ReportScore writes the score to the console and
// succeeds at once.
using System;
using Foundation;

namespace GameKit
{
	public class GKScore
	{
		public GKScore(string category) { Category = category; }
		public string Category { get; private set; }
		public long Value { get; set; }

		public void ReportScore(Action<NSError> completionHandler)
		{
			Console.WriteLine("[leaderboard] " + Category + ": " + Value);
			completionHandler(null);
		}
	}
}
