/*
 * Orders media items by the numeric value of their Flag, then by Name using invariant,
 * case-insensitive comparison, so items of one kind group together alphabetically. Instance is a
 * shared comparer with no state.
 */
using System;
using System.Collections.Generic;
using RALRATRO.Core.Playlist;

internal sealed class MediaItemComparer : IComparer<MediaItem>
{
    public MediaItemComparer()
    {
    }

    internal static readonly MediaItemComparer Instance = new MediaItemComparer();

    public int Compare(MediaItem x, MediaItem y)
    {
        Flag flag = x.Flag;
        if (flag != y.Flag)
        {
            return (int)x.Flag - (int)y.Flag;
        }

        return string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
    }
}
