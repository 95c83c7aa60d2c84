/*
 * Declares two delegate types that both take no arguments and return nothing.
 */
namespace Syvatro
{
	public delegate void Update_delegate();
	public delegate void ShowUpdate_delegate();
}
