using System;
using AxShockwaveFlashObjects;

internal sealed class FlashPlayer : FlashHolderBase
{
    public FlashPlayer(AxShockwaveFlash flash)
        : base(flash)
    {
    }

    /// <summary>
    /// Answers the Flash request by matching a substring case-insensitively; both non-matching
    /// branches return the same value.
    /// </summary>
    protected override void __nd893fface87f98feefeea952(string request)
    {
        bool flag = request.IndexOf(StringResources.GetString(-853257576), StringComparison.InvariantCultureIgnoreCase) >= 0;
        if (flag)
        {
            FlashPlayer2.SetReturnValue(StringResources.GetString(-853257611));
            return;
        }

        bool flag2 = request.IndexOf(StringResources.GetString(-853257638), StringComparison.InvariantCultureIgnoreCase) >= 0;
        if (flag2)
        {
            FlashPlayer2.SetReturnValue(StringResources.GetString(-853257674));
        }
        else
        {
            FlashPlayer2.SetReturnValue(StringResources.GetString(-853257674));
        }
    }
}
