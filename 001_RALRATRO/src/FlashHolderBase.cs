/// <summary>
/// Holds the Flash ActiveX control passed in by the caller so derived holders can reach it.
/// </summary>
internal class FlashHolderBase
{
	protected AxShockwaveFlashObjects.AxShockwaveFlash FlashPlayer2;

	public FlashHolderBase(AxShockwaveFlashObjects.AxShockwaveFlash axShockFlash)
	{
		this.FlashPlayer2 = axShockFlash;
	}
}
