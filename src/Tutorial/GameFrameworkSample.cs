namespace Tutorial
{
	/// <summary>
	/// Only the type of the parameter of Sample.GameActor's constructor, a sample class nothing uses.
	/// </summary>
	public class GameFrameworkSample
	{
	}
}
