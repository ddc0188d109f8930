/*
 * Callback for an element dialog; values pass in and back through ref parameters, with a bool
 * result.
 */
namespace RALRATRO.Core
{
	public delegate bool AddElementDelegate(string caption, string text, ref string value, ref string url, ref string description, ref int type, bool user, ref string webSite, ref string bitrate, ValueInputEventHandler2 input);
}
