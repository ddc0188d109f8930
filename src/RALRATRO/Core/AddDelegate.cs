/*
 * Callback taking a text and an object to add, returning nothing.
 */
namespace RALRATRO.Core
{
	public delegate void AddDelegate(string text, object obj);
}
