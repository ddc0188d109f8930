/*
 * Downloads a URL as text and saves it to a file, returning whether the file exists afterwards. A
 * response containing a marker string is refused, and any write exception yields false.
 */
using System.IO;

internal static class FileDownloader
{
    internal static bool DownloadToFile(string url, string path)
    {
        if (WebHelper.TryDownload(url, out var result))
        {
            try
            {
                if (result.IndexOf(StringResources.GetString(-853257698)) != -1)
                {
                    return false;
                }

                File.WriteAllText(path, result);
                return File.Exists(path);
            }
            catch
            {
            }
        }

        return false;
    }
}
