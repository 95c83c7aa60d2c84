/*
 * Declares a class with no state and only a public parameterless constructor.
 */
namespace Syvatro
{
	public class IGraphicsServer
	{
		public IGraphicsServer()
		{
		}
	}
}
