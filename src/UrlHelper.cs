/*
 * Opens URLs through the shell, ignoring any failure, and cuts the host out of a URL.
 */
using System;
using System.Diagnostics;

internal static class UrlHelper
{
    internal static void OpenUrl(string url)
    {
        try
        {
            Process.Start(url);
        }
        catch
        {
        }
    }

    internal static string ExtractHost(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return url;
        }

        // Returns the input unchanged when the marker is absent; otherwise it takes the text from
        // two characters past the marker's position up to the next slash, or to the end.
        int start = url.IndexOf(StringResources.GetString(-853257716));
        if (start > -1)
        {
            int end = url.IndexOf('/', start + 2);
            if (end > -1)
            {
                return url.Substring(start + 2, end - start - 2);
            }

            return url.Substring(start + 2);
        }

        return url;
    }
}
