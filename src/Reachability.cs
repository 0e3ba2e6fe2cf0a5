using System;
using System.Net;
using Foundation;
using SystemConfiguration;
using CoreFoundation;

namespace OCD
{
	/// <summary>
	/// Tracks whether the network and HostName can be reached, through SystemConfiguration
	/// callbacks.
	/// </summary>
	public static class Reachability
	{
		// is host reachable?
		private static NetworkReachability adHocWiFiNetworkReachability, defaultRouteReachability, remoteHostReachability;
		/// <summary>
		/// Callbacks are held in static fields so they stay alive while registered.
		/// </summary>
		private static NetworkReachability.Notification defaultRouteCallback, remoteHostCallback, adHocWiFiCallback;

		/// <summary>
		/// Host to check; null means it is not checked.
		/// </summary>
		public static string HostName = null;

		/// <summary>
		/// Called with new flags when reachability changes.
		/// </summary>
		private static void OnChange (NetworkReachabilityFlags flags)
		{
			EventHandler handler = ReachabilityChanged;
			if (handler != null)
				handler (null, EventArgs.Empty);
		}

		/// <summary>
		/// Whether the network can be reached, and how.
		/// </summary>
		public static NetworkStatus InternetConnectionStatus ()
		{
			return Status (ref defaultRouteReachability, IPAddress.Any, null, ref defaultRouteCallback);
		}

		/// <summary>
		/// Whether HostName can be reached; NotReachable while HostName is null.
		/// </summary>
		public static NetworkStatus RemoteHostStatus ()
		{
			if (HostName == null)
				return NetworkStatus.NotReachable;
			return Status (ref remoteHostReachability, null, HostName, ref remoteHostCallback);
		}

		/// <summary>
		/// Makes the reachability on first use, with OnChange scheduled, then reads its flags.
		/// </summary>
		static NetworkStatus Status (ref NetworkReachability reachability, IPAddress address, string host, ref NetworkReachability.Notification callback)
		{
			if (reachability == null) {
				reachability = host == null ? new NetworkReachability (address) : new NetworkReachability (host);
				callback = OnChange;
				reachability.SetNotification (callback);
				reachability.Schedule (CFRunLoop.Current, CFRunLoop.ModeDefault);
			}
			NetworkReachabilityFlags flags;
			// A carrier connection is brought up on demand, so only WiFi needs one made first.
			if (!reachability.TryGetFlags (out flags) || (flags & NetworkReachabilityFlags.Reachable) == 0
				|| (flags & (NetworkReachabilityFlags.ConnectionRequired | NetworkReachabilityFlags.IsWWAN)) == NetworkReachabilityFlags.ConnectionRequired)
				return NetworkStatus.NotReachable;
			return (flags & NetworkReachabilityFlags.IsWWAN) != 0 ? NetworkStatus.ReachableViaCarrierDataNetwork : NetworkStatus.ReachableViaWiFiNetwork;
		}

		public static event EventHandler ReachabilityChanged;

	}

	/// <summary>
	/// Numbered so the values match the platform's usual status codes.
	/// </summary>
	public enum NetworkStatus
	{
		// Apple NetworkStatus Compatible Names.
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaWiFiNetwork = 2
	}
}
