namespace RALRATRO.Core.Native
{
	/// <summary>
	/// Window message numbers the program filters.
	/// </summary>
	internal static class ExConstants
	{
		internal const int WM_KEYDOWN = 0x0100;
	}
}
