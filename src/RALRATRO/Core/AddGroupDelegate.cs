/*
 * Same shape as InputDelegate: caption, description, ref value and an input handler; returns bool.
 */
namespace RALRATRO.Core
{
	public delegate bool AddGroupDelegate(string caption, string description, ref string value, ValueInputEventHandler input);
}
