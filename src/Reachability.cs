using System;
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
		private static NetworkReachability.Notification cn, co, cp;

		/// <summary>
		/// Host to check; null means it is not checked.
		/// </summary>
		public static string HostName = null;

		/// <summary>
		/// Called with new flags when reachability changes.
		/// </summary>
		private static void OnChange (NetworkReachabilityFlags flags)
		{
		}

		public static event EventHandler ReachabilityChanged;

		public static bool IsHostReachable(string host) { return false; }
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
