/*
 * Player mode: none, audio or video.
 */
namespace RALRATRO.Core
{
	public enum PlayerMode
	{
		None,
		Audio,
		Video
	}
}
