// Stand-in for the iOS Foundation namespace: only the members the game calls.
namespace Foundation
{
	/// <summary>An error handed to iOS callbacks; null means success.</summary>
	public class NSError
	{
		public string LocalizedDescription { get; set; }
	}

	/// <summary>A URL to open.</summary>
	public class NSUrl
	{
		public NSUrl(string url) { AbsoluteString = url; }
		public string AbsoluteString { get; private set; }
	}
}
