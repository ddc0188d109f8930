namespace RALRATRO.Core.Player
{
	/// <summary>
	/// User interface modes of the Windows Media Player control.
	/// </summary>
	internal static class UIMode
	{
		internal const string Windows = "full";
	}
}
