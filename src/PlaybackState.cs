/// <summary>
/// Player stages: idle, opening, buffering, playing, paused, stopping, ended, error, and three
/// more.
/// </summary>
internal enum PlaybackState
{
	IDLE,
	OPENING,
	BUFFERING,
	PLAYING,
	PAUSED,
	STOPPING,
	ENDED,
	ERROR,
	STATE8,
	STATE9,
	STATE10
}
