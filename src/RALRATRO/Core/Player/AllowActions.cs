namespace RALRATRO.Core.Player
{
	/// <summary>
	/// Names of the player commands whose availability the controls ask for.
	/// </summary>
	internal static class AllowActions
	{
		internal const string Play = "Play";
		internal const string Pause = "Pause";
		internal const string Stop = "Stop";
	}
}
