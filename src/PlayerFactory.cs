/*
 * Hands out one Flash holder per recognised host, cached in a dictionary keyed case-insensitively
 * and guarded by a lock. GetPlayer maps the URL's host to a holder type, and GetOrCreate builds
 * the holder on first request with the given Flash control. Later requests for the same key return
 * the cached holder even if a different control is passed. Unrecognised hosts share one holder
 * stored under a fixed key.
 */
using System;
using System.Collections.Generic;
using AxShockwaveFlashObjects;

internal static class PlayerFactory
{
    private static object syncRoot;

    private static Dictionary<string, FlashHolderBase> players;

    static PlayerFactory()
    {
        syncRoot = new object();
        players = new Dictionary<string, FlashHolderBase>(StringComparer.InvariantCultureIgnoreCase);
    }

    internal static FlashHolderBase GetPlayer(AxShockwaveFlash flash, string url)
    {
        string host = UrlHelper.ExtractHost(url);
        if (string.Equals(host, StringResources.GetString(-853256155), StringComparison.InvariantCultureIgnoreCase))
        {
            return GetOrCreate<FlashPlayer>(flash, host);
        }

        if (string.Equals(host, StringResources.GetString(-853256165), StringComparison.InvariantCultureIgnoreCase))
        {
            return GetOrCreate<FlashHolder>(flash, host);
        }

        if (string.Equals(host, StringResources.GetString(-853256187), StringComparison.InvariantCultureIgnoreCase))
        {
            return GetOrCreate<NativePlayer>(flash, host);
        }

        return GetOrCreate<FlashHolderBase>(flash, StringResources.GetString(-853255703));
    }

    private static FlashHolderBase GetOrCreate<T>(AxShockwaveFlash flash, string key) where T : FlashHolderBase
    {
        FlashHolderBase value;
        lock (syncRoot)
        {
            if (players.ContainsKey(key))
            {
                value = players[key];
            }
            else
            {
                // Activator looks for a public constructor taking the Flash control as its only
                // argument.
                value = (T)Activator.CreateInstance(typeof(T), new object[] { flash });
                players.Add(key, value);
            }
        }

        return value;
    }
}
