namespace RALRATRO.Core.Player
{
	/// <summary>
	/// Names the media engine, one per ActiveX control: Windows Media Player, VLC, Shockwave Flash.
	/// </summary>
	public enum TypePlayer
	{
		WMP,
		VLC,
		Shockwave,
		/// <summary>No engine chosen.</summary>
		NONE,
		/// <summary>No engine chosen yet; the online state still comes from the WMP control.</summary>
		Online
	}
}
