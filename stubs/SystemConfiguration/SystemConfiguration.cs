// Stand-in for iOS SystemConfiguration's network reachability: answers from this machine's network
// state, Reachable while an interface other than loopback is up. Only the members the game calls.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using CoreFoundation;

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

		/// <summary>The flags RaiseChange set, read in place of the machine's state (tests).</summary>
		static NetworkReachabilityFlags? current;
		/// <summary>Every notification set, kept so a change can be raised.</summary>
		static Notification notifications;

		public NetworkReachability(IPAddress address) { }
		public NetworkReachability(string host) { }

		public bool TryGetFlags(out NetworkReachabilityFlags flags)
		{
			flags = current ?? (NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
				&& n.NetworkInterfaceType != NetworkInterfaceType.Loopback) ? NetworkReachabilityFlags.Reachable : 0);
			return true;
		}

		public void SetNotification(Notification callback) { notifications += callback; }

		public bool Schedule(CFRunLoop runLoop, string mode) { return true; }

		/// <summary>Stands for the network changing: later reads give flags, and every notification is raised.</summary>
		public static void RaiseChange(NetworkReachabilityFlags flags)
		{
			current = flags;
			if (notifications != null)
				notifications(flags);
		}
	}
}
