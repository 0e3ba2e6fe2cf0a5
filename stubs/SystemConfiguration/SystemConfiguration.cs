// Stand-in for iOS SystemConfiguration's network reachability: this machine has no network, so
// nothing is reported reachable. Only the members the game calls.
using System;

namespace SystemConfiguration
{
	[Flags]
	public enum NetworkReachabilityFlags
	{
		TransientConnection = 1,
		Reachable = 2,
		ConnectionRequired = 4,
		IsWWAN = 1 << 18,
	}

	public class NetworkReachability
	{
		public delegate void Notification(NetworkReachabilityFlags flags);
	}
}
