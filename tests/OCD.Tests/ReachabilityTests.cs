/*
 * Checks Reachability against NetworkReachability, whose RaiseChange sets the flags later reads
 * give and calls every notification set, so each call here is one change that steers the status.
 */
using System;
using OCD;
using SystemConfiguration;
using Xunit;

namespace OCD.Tests
{
	public class ReachabilityTests
	{
		[Fact]
		public void ChangesRaiseTheEventAndTheFlagsGiveTheStatus()
		{
			Assert.Equal(NetworkStatus.NotReachable, Reachability.RemoteHostStatus());
			Reachability.InternetConnectionStatus(); // made on first use, with its notification
			int changes = 0;
			Reachability.ReachabilityChanged += (sender, e) => changes++;
			NetworkReachability.RaiseChange(NetworkReachabilityFlags.Reachable);
			// Reachable alone gives WiFi; adding ConnectionRequired gives NotReachable; adding
			// IsWWAN as well gives the carrier network.
			Assert.Equal(NetworkStatus.ReachableViaWiFiNetwork, Reachability.InternetConnectionStatus());
			NetworkReachability.RaiseChange(NetworkReachabilityFlags.Reachable | NetworkReachabilityFlags.ConnectionRequired);
			Assert.Equal(NetworkStatus.NotReachable, Reachability.InternetConnectionStatus());
			NetworkReachability.RaiseChange(NetworkReachabilityFlags.Reachable | NetworkReachabilityFlags.ConnectionRequired | NetworkReachabilityFlags.IsWWAN);
			Assert.Equal(NetworkStatus.ReachableViaCarrierDataNetwork, Reachability.InternetConnectionStatus());
			NetworkReachability.RaiseChange(0);
			// Four RaiseChange calls, one event each, after the handler was added.
			Assert.Equal(4, changes);
		}
	}
}
