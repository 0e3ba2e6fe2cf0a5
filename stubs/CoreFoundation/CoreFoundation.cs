// Stand-in for iOS CoreFoundation: only the members the game calls.
namespace CoreFoundation
{
	/// <summary>The run loop that reachability callbacks are scheduled on.</summary>
	public class CFRunLoop
	{
		public static readonly CFRunLoop Current = new CFRunLoop();
		public const string ModeDefault = "kCFRunLoopDefaultMode";
	}
}
