/// <summary>
/// Holds the Flash ActiveX control passed in by the caller so derived holders can reach it.
/// </summary>
internal class FlashHolderBase
{
	protected AxShockwaveFlashObjects.AxShockwaveFlash FlashControl;

	public FlashHolderBase(AxShockwaveFlashObjects.AxShockwaveFlash axShockFlash)
	{
		this.FlashControl = axShockFlash;
	}

	/// <summary>
	/// Hands a request the movie made through FlashCall to the holder that answers it.
	/// </summary>
	internal void Parse(string request)
	{
		AnswerRequest(request);
	}

	/// <summary>
	/// Answers a movie's request; the base holder leaves it unanswered.
	/// </summary>
	protected virtual void AnswerRequest(string request)
	{
	}
}
