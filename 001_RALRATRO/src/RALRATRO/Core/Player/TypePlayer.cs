namespace RALRATRO.Core.Player
{
	/// <summary>
	/// Names the media engine, one per ActiveX control: Windows Media Player, VLC, Shockwave Flash.
	/// </summary>
	public enum TypePlayer
	{
		WMP,
		VLC,
		Shockwave
	}
}
