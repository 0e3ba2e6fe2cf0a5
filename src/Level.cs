/*
 * One level of a stage, read from its text file.
 */
namespace OCD
{
	public class Level
	{
	}
}
