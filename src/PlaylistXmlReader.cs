/*
 * Turns one playlist XML element into a MediaItem and appends it to a list. The attribute names
 * come from resource strings loaded once by the static constructor. ReadItems reads the attributes
 * of the reader's current element, then advances by one node to take the element's text as the
 * item name. The caller must therefore position the reader on the element and should expect it to
 * have moved.
 */
using System.Collections.Generic;
using System.Xml;
using RALRATRO.Core;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;

internal static class PlaylistXmlReader
{
    private static readonly string IdAttribute;

    private static readonly string CategoryAttribute;

    private static readonly string CountryAttribute;

    private static readonly string PlayerTypeAttribute;

    private static readonly string UrlAttribute;

    private static readonly string BitrateAttribute;

    private static readonly string WebAttribute;

    static PlaylistXmlReader()
    {
        IdAttribute = StringResources.GetString(-853255347);
        CategoryAttribute = StringResources.GetString(-853250169);
        CountryAttribute = StringResources.GetString(-853250177);
        PlayerTypeAttribute = StringResources.GetString(-853250185);
        UrlAttribute = StringResources.GetString(-853250193);
        BitrateAttribute = StringResources.GetString(-853250201);
        WebAttribute = StringResources.GetString(-853250209);
    }

    internal static void ReadItems(XmlTextReader reader, List<MediaItem> items, PlayerMode mode)
    {
        string id = reader.GetAttribute(IdAttribute);
        string category = reader.GetAttribute(CategoryAttribute);
        string country = reader.GetAttribute(CountryAttribute);
        string playerType = reader.GetAttribute(PlayerTypeAttribute);
        string url = reader.GetAttribute(UrlAttribute);
        string bitrate = reader.GetAttribute(BitrateAttribute);
        string web = reader.GetAttribute(WebAttribute);
        // The name stays null if the next node is not text, e.g. for an empty element, and then no
        // item is added.
        string text = null;
        if (reader.Read() && reader.NodeType == XmlNodeType.Text)
        {
            text = reader.Value;
        }

        // Entries without a URL or a name are skipped silently; a missing or malformed id
        // attribute makes the Guid constructor throw.
        if (string.IsNullOrEmpty(url) || string.IsNullOrEmpty(text))
        {
            return;
        }

        MediaItem item = new MediaItem(new System.Guid(id), Flag.Element);
        item.SetMode(mode);
        if (!string.IsNullOrEmpty(category))
        {
            // int.Parse throws on non-numeric text. A number that is not a defined category for
            // the current mode is ignored, and in modes other than Audio or Video no category is
            // stored.
            int categoryId = int.Parse(category);
            if (mode == PlayerMode.Audio)
            {
                if (CategoryIds.IsAudioCategory(categoryId))
                {
                    item.SetAudioCategory((CategoryAudio)categoryId);
                }
            }
            else if (mode == PlayerMode.Video && CategoryIds.IsVideoCategory(categoryId))
            {
                item.SetVideoCategory((CategoryVideo)categoryId);
            }
        }

        if (!string.IsNullOrEmpty(country))
        {
            int countryId = int.Parse(country);
            if (CategoryIds.IsCountry(countryId))
            {
                item.SetCountry((Country)countryId);
            }
        }

        if (!string.IsNullOrEmpty(playerType))
        {
            // The parsed number is stored as a TypePlayer as is; int.Parse throws on non-numeric
            // text.
            item.SetPlayerType((TypePlayer)int.Parse(playerType));
        }

        item.SetUrl(url);
        // The bitrate goes through Regular.Parse rather than int.Parse.
        item.SetBitrate(Regular.Parse(bitrate));
        item.SetWebAddress(web);
        item.Name = text;
        items.Add(item);
    }
}
