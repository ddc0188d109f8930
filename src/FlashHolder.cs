/// <summary>
/// Passes a Flash control to the base holder and adds nothing more.
/// </summary>
internal sealed class FlashHolder : FlashHolderBase
{
	public FlashHolder(AxShockwaveFlashObjects.AxShockwaveFlash axShockFlash)
		: base(axShockFlash)
	{
	}
}
