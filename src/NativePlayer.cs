/// <summary>
/// The holder of the Flash control for movies that call back through the control's own
/// interface; it adds nothing to its base.
/// </summary>
internal sealed class NativePlayer : FlashHolderBase
{
	public NativePlayer(AxShockwaveFlashObjects.AxShockwaveFlash axShockFlash)
		: base(axShockFlash)
	{
	}
}
