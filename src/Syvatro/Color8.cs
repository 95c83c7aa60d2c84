/*
 * Colour type built from red, green, blue and alpha integer components.
 */
namespace Syvatro
{
	public class Color8
	{
		public Color8( int r , int g , int b , int a ){
		}
	}
}
