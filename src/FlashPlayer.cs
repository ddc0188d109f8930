/*
 * Flash holder that answers calls from the Flash control by setting a return value chosen from the
 * request text, matched case-insensitively.
 */
using System;
using AxShockwaveFlashObjects;

internal sealed class FlashPlayer : FlashHolderBase
{
    public FlashPlayer(AxShockwaveFlash flash)
        : base(flash)
    {
    }

    protected override void AnswerRequest(string request)
    {
        // A request containing this text gets its own reply; every other request, whether or not
        // it contains the second text, gets the same alternative reply.
        if (request.IndexOf(StringResources.GetString(-853257576), StringComparison.InvariantCultureIgnoreCase) >= 0)
        {
            FlashControl.SetReturnValue(StringResources.GetString(-853257611));
            return;
        }

        if (request.IndexOf(StringResources.GetString(-853257638), StringComparison.InvariantCultureIgnoreCase) >= 0)
        {
            FlashControl.SetReturnValue(StringResources.GetString(-853257674));
        }
        else
        {
            FlashControl.SetReturnValue(StringResources.GetString(-853257674));
        }
    }
}
