namespace OCD
{
	/// <summary>
	/// A run of frames on one of the stick figure sheets.
	/// </summary>
	public class StickmanAnimation
	{
	}
}
