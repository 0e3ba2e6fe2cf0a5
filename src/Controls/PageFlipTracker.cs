namespace OCD.Controls
{
	/// <summary>
	/// Follows horizontal drags across a row of pages and snaps to the nearest page on release.
	/// </summary>
	public class PageFlipTracker
	{
	}
}
