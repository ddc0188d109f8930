/*
 * Keeps the integer values of the audio category, video category and country enums in three
 * arrays, filled once by the static constructor. Raw numbers read from outside can then be checked
 * against them before they are cast to those enums, each check being a linear search.
 */
using RALRATRO.Core;
using RALRATRO.Core.Playlist;

internal static class CategoryIds
{
    internal static int[] CountryIds;

    internal static int[] AudioCategoryIds;

    internal static int[] VideoCategoryIds;

    static CategoryIds()
    {
        AudioCategoryIds = Utils.GetEnumIntValues<CategoryAudio>();
        VideoCategoryIds = Utils.GetEnumIntValues<CategoryVideo>();
        CountryIds = Utils.GetEnumIntValues<Country>();
    }

    internal static bool IsAudioCategory(int id)
    {
        return System.Array.IndexOf(AudioCategoryIds, id) >= 0;
    }

    internal static bool IsVideoCategory(int id)
    {
        return System.Array.IndexOf(VideoCategoryIds, id) >= 0;
    }

    internal static bool IsCountry(int id)
    {
        return System.Array.IndexOf(CountryIds, id) >= 0;
    }
}
