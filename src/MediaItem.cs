/*
 * Playlist entry or category node holding id, flag, name, URL, player settings, categories and a
 * web address behind plain get/set pairs. A single static Root instance is marked as the root and
 * shows a localized caption instead of its name. ToString returns that caption, so list controls
 * display it. AllowWeb gates OpenWeb, so only elements whose web address passes its checks are
 * opened.
 */
using System;
using RALRATRO.Core;
using RALRATRO.Core.Localize;
using RALRATRO.Core.Player;
using RALRATRO.Core.Playlist;

internal sealed class MediaItem : ICloneable, IMediaElement
{
    /// <summary>
    /// Shared root node created by the static constructor; isRoot is set nowhere else.
    /// </summary>
    internal static readonly MediaItem Root;

    private bool isRoot;

    private int bitrate;

    private CategoryAudio audioCategory;

    private CategoryVideo videoCategory;

    private Country country;

    private string label;

    /// <summary>
    /// Only Flag.Element items may open their web address, and MediaItemComparer sorts by this
    /// value before the name.
    /// </summary>
    private Flag flag;

    private Guid id;

    private PlayerMode mode;

    private string name;

    private Guid sourceId;

    private TypePlayer playerType;

    /// <summary>
    /// Arbitrary caller data, separate from the ListViewItem Tag that ListViewSorter casts to
    /// MediaItem.
    /// </summary>
    private object tag;

    private string url;

    private bool isEnabled;

    private string webAddress;

    static MediaItem()
    {
        Root = new MediaItem();
        Root.isRoot = true;
    }

    internal MediaItem()
    {
    }

    internal MediaItem(Guid itemId)
    {
        SetId(itemId);
    }

    internal MediaItem(Guid itemId, Flag itemFlag)
        : this(itemId)
    {
        Flag = itemFlag;
    }

    internal int GetBitrate()
    {
        return bitrate;
    }

    internal void SetBitrate(int value)
    {
        bitrate = value;
    }

    internal CategoryAudio GetAudioCategory()
    {
        return audioCategory;
    }

    internal void SetAudioCategory(CategoryAudio value)
    {
        audioCategory = value;
    }

    internal CategoryVideo GetVideoCategory()
    {
        return videoCategory;
    }

    internal void SetVideoCategory(CategoryVideo value)
    {
        videoCategory = value;
    }

    internal Country GetCountry()
    {
        return country;
    }

    internal void SetCountry(Country value)
    {
        country = value;
    }

    internal string GetLabel()
    {
        return label;
    }

    internal void SetLabel(string value)
    {
        label = value;
    }

    public Flag Flag
    {
        get
        {
            return flag;
        }
        set
        {
            flag = value;
        }
    }

    internal Guid GetId()
    {
        return id;
    }

    internal void SetId(Guid value)
    {
        id = value;
    }

    internal PlayerMode GetMode()
    {
        return mode;
    }

    internal void SetMode(PlayerMode value)
    {
        mode = value;
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    internal Guid GetSourceId()
    {
        return sourceId;
    }

    internal void SetSourceId(Guid value)
    {
        sourceId = value;
    }

    internal TypePlayer GetPlayerType()
    {
        return playerType;
    }

    internal void SetPlayerType(TypePlayer value)
    {
        playerType = value;
    }

    internal object GetTag()
    {
        return tag;
    }

    internal void SetTag(object value)
    {
        tag = value;
    }

    internal string GetUrl()
    {
        return url;
    }

    internal void SetUrl(string value)
    {
        url = value;
    }

    internal bool GetIsEnabled()
    {
        return isEnabled;
    }

    internal void SetIsEnabled(bool value)
    {
        isEnabled = value;
    }

    internal string GetWebAddress()
    {
        return webAddress;
    }

    internal void SetWebAddress(string value)
    {
        webAddress = value;
    }

    public bool AllowWeb()
    {
        // The checks run in order: the item must be an element, the address must be non-null, and
        // it must be longer than 10 characters before the prefix test runs. A category node with a
        // valid address still returns false.
        if (Flag == Flag.Element && GetWebAddress() != null && GetWebAddress().Length > 10)
        {
            return GetWebAddress().StartsWith(StringResources.GetString(-853250159));
        }

        return false;
    }

    /// <summary>
    /// Copies id, flag, name, player type, url, bitrate and web address only. Categories, country,
    /// mode, source id, label, tag and the enabled state keep their defaults, and a clone of Root
    /// loses its root marker.
    /// </summary>
    public object Clone()
    {
        MediaItem item = new MediaItem();
        item.SetId(GetId());
        item.Flag = Flag;
        item.Name = Name;
        item.SetPlayerType(GetPlayerType());
        item.SetUrl(GetUrl());
        item.SetBitrate(GetBitrate());
        item.SetWebAddress(GetWebAddress());
        return item;
    }

    internal string DisplayName()
    {
        if (isRoot)
        {
            // The root's caption is looked up on every call, so it reflects whatever the localizer
            // returns at that moment rather than the Name field.
            return Localizer.Instance.GetString(UI.STR_CATEGORY_ROOT);
        }

        return Name;
    }

    internal string GetUrlOrEmpty()
    {
        // Lets callers display or concatenate the URL without a null check; an empty but non-null
        // URL is returned as is.
        if (GetUrl() == null)
        {
            return string.Empty;
        }

        return GetUrl();
    }

    internal void OpenWeb()
    {
        // Does nothing when AllowWeb is false; UrlHelper.OpenUrl discards any failure to start the
        // process.
        if (AllowWeb())
        {
            UrlHelper.OpenUrl(GetWebAddress());
        }
    }

    public override string ToString()
    {
        return DisplayName();
    }
}
