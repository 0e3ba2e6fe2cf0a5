// Stand-in for iOS GameKit (the sign-in, achievements and leaderboards service): only the
// members the game calls. Reports succeed at once.
using System;
using Foundation;

namespace GameKit
{
	/// <summary>One achievement and how far it is complete.</summary>
	public class GKAchievement
	{
		public GKAchievement(string identifier) { Identifier = identifier; }
		public string Identifier { get; private set; }
		public double PercentComplete { get; set; }
	}
}
