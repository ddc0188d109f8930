using System.Text;

namespace RALRATRO.Core.Localize
{
  /// <summary>
  /// Key names of UI language resource, for general purposes.
  /// </summary>
  public static class UI
  {
    #region Countries and Categories (95)

    /// <summary>
    /// UI resource key "STR_CATEGORY".
    /// </summary>
    public const string STR_CATEGORY = "STR_CATEGORY";

    /// <summary>
    /// UI resource key "STR_CATEGORY_COUNTRY".
    /// </summary>
    public const string STR_CATEGORY_COUNTRY = "STR_CATEGORY_COUNTRY";

    /// <summary>
    /// UI resource key "STR_COUNTRY".
    /// </summary>
    public const string STR_COUNTRY = "STR_COUNTRY";

    /// <summary>
    /// UI resource key "STR_COUNTRY_CATEGORY".
    /// </summary>
    public const string STR_COUNTRY_CATEGORY = "STR_COUNTRY_CATEGORY";

    /// <summary>
    /// UI resource key "STR_GENERAL".
    /// </summary>
    public const string STR_GENERAL = "STR_GENERAL";

    /// <summary>
    /// UI resource key "STR_NONE".
    /// </summary>
    public const string STR_NONE = "STR_NONE";

    /// <summary>
    /// UI resource key "STR_CATEGORY_ALTERNATIVE".
    /// </summary>
    public const string STR_CATEGORY_ALTERNATIVE = "STR_CATEGORY_ALTERNATIVE";

    /// <summary>
    /// UI resource key "STR_CATEGORY_ARTISTS".
    /// </summary>
    public const string STR_CATEGORY_ARTISTS = "STR_CATEGORY_ARTISTS";

    /// <summary>
    /// UI resource key "STR_CATEGORY_CHANSON".
    /// </summary>
    public const string STR_CATEGORY_CHANSON = "STR_CATEGORY_CHANSON";

    /// <summary>
    /// UI resource key "STR_CATEGORY_CLASSICAL".
    /// </summary>
    public const string STR_CATEGORY_CLASSICAL = "STR_CATEGORY_CLASSICAL";

    /// <summary>
    /// UI resource key "STR_CATEGORY_CLASSICROCK".
    /// </summary>
    public const string STR_CATEGORY_CLASSICROCK = "STR_CATEGORY_CLASSICROCK";

    /// <summary>
    /// UI resource key "STR_CATEGORY_COUNTRY_MUSIC".
    /// </summary>
    public const string STR_CATEGORY_COUNTRY_MUSIC = "STR_CATEGORY_COUNTRY_MUSIC";

    /// <summary>
    /// UI resource key "STR_CATEGORY_DANCE".
    /// </summary>
    public const string STR_CATEGORY_DANCE = "STR_CATEGORY_DANCE";

    /// <summary>
    /// UI resource key "STR_CATEGORY_DISCO".
    /// </summary>
    public const string STR_CATEGORY_DISCO = "STR_CATEGORY_DISCO";

    /// <summary>
    /// UI resource key "STR_CATEGORY_ELECTRONIC".
    /// </summary>
    public const string STR_CATEGORY_ELECTRONIC = "STR_CATEGORY_ELECTRONIC";

    /// <summary>
    /// UI resource key "STR_CATEGORY_FOLK".
    /// </summary>
    public const string STR_CATEGORY_FOLK = "STR_CATEGORY_FOLK";

    /// <summary>
    /// UI resource key "STR_CATEGORY_HUMOR".
    /// </summary>
    public const string STR_CATEGORY_HUMOR = "STR_CATEGORY_HUMOR";

    /// <summary>
    /// UI resource key "STR_CATEGORY_INSTRUMENTAL".
    /// </summary>
    public const string STR_CATEGORY_INSTRUMENTAL = "STR_CATEGORY_INSTRUMENTAL";

    /// <summary>
    /// UI resource key "STR_CATEGORY_JAZZ_BLUES".
    /// </summary>
    public const string STR_CATEGORY_JAZZ_BLUES = "STR_CATEGORY_JAZZ_BLUES";

    /// <summary>
    /// UI resource key "STR_CATEGORY_METAL".
    /// </summary>
    public const string STR_CATEGORY_METAL = "STR_CATEGORY_METAL";

    /// <summary>
    /// UI resource key "STR_CATEGORY_POP".
    /// </summary>
    public const string STR_CATEGORY_POP = "STR_CATEGORY_POP";

    /// <summary>
    /// UI resource key "STR_CATEGORY_POP_ROCK".
    /// </summary>
    public const string STR_CATEGORY_POP_ROCK = "STR_CATEGORY_POP_ROCK";

    /// <summary>
    /// UI resource key "STR_CATEGORY_RADIO".
    /// </summary>
    public const string STR_CATEGORY_RADIO = "STR_CATEGORY_RADIO";

    /// <summary>
    /// UI resource key "STR_CATEGORY_RAP_HIP_RNB".
    /// </summary>
    public const string STR_CATEGORY_RAP_HIP_RNB = "STR_CATEGORY_RAP_HIP_RNB";

    /// <summary>
    /// UI resource key "STR_CATEGORY_RELAX".
    /// </summary>
    public const string STR_CATEGORY_RELAX = "STR_CATEGORY_RELAX";

    /// <summary>
    /// UI resource key "STR_CATEGORY_RESERVED".
    /// </summary>
    public const string STR_CATEGORY_RESERVED = "STR_CATEGORY_RESERVED";

    /// <summary>
    /// UI resource key "STR_CATEGORY_RETRO".
    /// </summary>
    public const string STR_CATEGORY_RETRO = "STR_CATEGORY_RETRO";

    /// <summary>
    /// UI resource key "STR_CATEGORY_ROCK".
    /// </summary>
    public const string STR_CATEGORY_ROCK = "STR_CATEGORY_ROCK";

    /// <summary>
    /// UI resource key "STR_CATEGORY_SPOKEN".
    /// </summary>
    public const string STR_CATEGORY_SPOKEN = "STR_CATEGORY_SPOKEN";

    /// <summary>
    /// UI resource key "STR_CATEGORY_VARIOUS".
    /// </summary>
    public const string STR_CATEGORY_VARIOUS = "STR_CATEGORY_VARIOUS";

    /// <summary>
    /// UI resource key "STR_CATEGORY_WORLD".
    /// </summary>
    public const string STR_CATEGORY_WORLD = "STR_CATEGORY_WORLD";

    /// <summary>
    /// UI resource key "STR_CATEGORY_BUSINESS".
    /// </summary>
    public const string STR_CATEGORY_BUSINESS = "STR_CATEGORY_BUSINESS";

    /// <summary>
    /// UI resource key "STR_CATEGORY_CAMERAS".
    /// </summary>
    public const string STR_CATEGORY_CAMERAS = "STR_CATEGORY_CAMERAS";

    /// <summary>
    /// UI resource key "STR_CATEGORY_CHILDREN".
    /// </summary>
    public const string STR_CATEGORY_CHILDREN = "STR_CATEGORY_CHILDREN";

    /// <summary>
    /// UI resource key "STR_CATEGORY_EDUCATIONAL".
    /// </summary>
    public const string STR_CATEGORY_EDUCATIONAL = "STR_CATEGORY_EDUCATIONAL";

    /// <summary>
    /// UI resource key "STR_CATEGORY_EMPTY".
    /// </summary>
    public const string STR_CATEGORY_EMPTY = "STR_CATEGORY_EMPTY";

    /// <summary>
    /// UI resource key "STR_CATEGORY_ENTERTAINMENT".
    /// </summary>
    public const string STR_CATEGORY_ENTERTAINMENT = "STR_CATEGORY_ENTERTAINMENT";

    /// <summary>
    /// UI resource key "STR_CATEGORY_HOBBY".
    /// </summary>
    public const string STR_CATEGORY_HOBBY = "STR_CATEGORY_HOBBY";

    /// <summary>
    /// UI resource key "STR_CATEGORY_INFORMATIONAL".
    /// </summary>
    public const string STR_CATEGORY_INFORMATIONAL = "STR_CATEGORY_INFORMATIONAL";

    /// <summary>
    /// UI resource key "STR_CATEGORY_MOVIES".
    /// </summary>
    public const string STR_CATEGORY_MOVIES = "STR_CATEGORY_MOVIES";

    /// <summary>
    /// UI resource key "STR_CATEGORY_MUSIC".
    /// </summary>
    public const string STR_CATEGORY_MUSIC = "STR_CATEGORY_MUSIC";

    /// <summary>
    /// UI resource key "STR_CATEGORY_NEWS".
    /// </summary>
    public const string STR_CATEGORY_NEWS = "STR_CATEGORY_NEWS";

    /// <summary>
    /// UI resource key "STR_CATEGORY_REGIONS".
    /// </summary>
    public const string STR_CATEGORY_REGIONS = "STR_CATEGORY_REGIONS";

    /// <summary>
    /// UI resource key "STR_CATEGORY_SCIENCE".
    /// </summary>
    public const string STR_CATEGORY_SCIENCE = "STR_CATEGORY_SCIENCE";

    /// <summary>
    /// UI resource key "STR_CATEGORY_SHOPPING".
    /// </summary>
    public const string STR_CATEGORY_SHOPPING = "STR_CATEGORY_SHOPPING";

    /// <summary>
    /// UI resource key "STR_CATEGORY_SPORT".
    /// </summary>
    public const string STR_CATEGORY_SPORT = "STR_CATEGORY_SPORT";

    /// <summary>
    /// UI resource key "STR_CATEGORY_TV".
    /// </summary>
    public const string STR_CATEGORY_TV = "STR_CATEGORY_TV";

    /// <summary>
    /// UI resource key "STR_CATEGORY_WEATHER".
    /// </summary>
    public const string STR_CATEGORY_WEATHER = "STR_CATEGORY_WEATHER";

    /// <summary>
    /// UI resource key "STR_COUNTRY_AFRICA".
    /// </summary>
    public const string STR_COUNTRY_AFRICA = "STR_COUNTRY_AFRICA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_ARGENTINA".
    /// </summary>
    public const string STR_COUNTRY_ARGENTINA = "STR_COUNTRY_ARGENTINA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_ARMENIA".
    /// </summary>
    public const string STR_COUNTRY_ARMENIA = "STR_COUNTRY_ARMENIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_AUSTRALIA".
    /// </summary>
    public const string STR_COUNTRY_AUSTRALIA = "STR_COUNTRY_AUSTRALIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_AUSTRIA".
    /// </summary>
    public const string STR_COUNTRY_AUSTRIA = "STR_COUNTRY_AUSTRIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_BELARUS".
    /// </summary>
    public const string STR_COUNTRY_BELARUS = "STR_COUNTRY_BELARUS";

    /// <summary>
    /// UI resource key "STR_COUNTRY_BELGIUM".
    /// </summary>
    public const string STR_COUNTRY_BELGIUM = "STR_COUNTRY_BELGIUM";

    /// <summary>
    /// UI resource key "STR_COUNTRY_BRAZIL".
    /// </summary>
    public const string STR_COUNTRY_BRAZIL = "STR_COUNTRY_BRAZIL";

    /// <summary>
    /// UI resource key "STR_COUNTRY_BULGARIA".
    /// </summary>
    public const string STR_COUNTRY_BULGARIA = "STR_COUNTRY_BULGARIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_CANADA".
    /// </summary>
    public const string STR_COUNTRY_CANADA = "STR_COUNTRY_CANADA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_CHINA".
    /// </summary>
    public const string STR_COUNTRY_CHINA = "STR_COUNTRY_CHINA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_CZECH".
    /// </summary>
    public const string STR_COUNTRY_CZECH = "STR_COUNTRY_CZECH";

    /// <summary>
    /// UI resource key "STR_COUNTRY_DENMARK".
    /// </summary>
    public const string STR_COUNTRY_DENMARK = "STR_COUNTRY_DENMARK";

    /// <summary>
    /// UI resource key "STR_COUNTRY_EMPTY".
    /// </summary>
    public const string STR_COUNTRY_EMPTY = "STR_COUNTRY_EMPTY";

    /// <summary>
    /// UI resource key "STR_COUNTRY_ESTONIA".
    /// </summary>
    public const string STR_COUNTRY_ESTONIA = "STR_COUNTRY_ESTONIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_FRANCE".
    /// </summary>
    public const string STR_COUNTRY_FRANCE = "STR_COUNTRY_FRANCE";

    /// <summary>
    /// UI resource key "STR_COUNTRY_GEORGIA".
    /// </summary>
    public const string STR_COUNTRY_GEORGIA = "STR_COUNTRY_GEORGIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_GERMANY".
    /// </summary>
    public const string STR_COUNTRY_GERMANY = "STR_COUNTRY_GERMANY";

    /// <summary>
    /// UI resource key "STR_COUNTRY_GREECE".
    /// </summary>
    public const string STR_COUNTRY_GREECE = "STR_COUNTRY_GREECE";

    /// <summary>
    /// UI resource key "STR_COUNTRY_HUNGARY".
    /// </summary>
    public const string STR_COUNTRY_HUNGARY = "STR_COUNTRY_HUNGARY";

    /// <summary>
    /// UI resource key "STR_COUNTRY_ICELAND".
    /// </summary>
    public const string STR_COUNTRY_ICELAND = "STR_COUNTRY_ICELAND";

    /// <summary>
    /// UI resource key "STR_COUNTRY_INDIA".
    /// </summary>
    public const string STR_COUNTRY_INDIA = "STR_COUNTRY_INDIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_IRELAND".
    /// </summary>
    public const string STR_COUNTRY_IRELAND = "STR_COUNTRY_IRELAND";

    /// <summary>
    /// UI resource key "STR_COUNTRY_ITALY".
    /// </summary>
    public const string STR_COUNTRY_ITALY = "STR_COUNTRY_ITALY";

    /// <summary>
    /// UI resource key "STR_COUNTRY_JAPAN".
    /// </summary>
    public const string STR_COUNTRY_JAPAN = "STR_COUNTRY_JAPAN";

    /// <summary>
    /// UI resource key "STR_COUNTRY_KAZAKHSTAN".
    /// </summary>
    public const string STR_COUNTRY_KAZAKHSTAN = "STR_COUNTRY_KAZAKHSTAN";

    /// <summary>
    /// UI resource key "STR_COUNTRY_LATVIA".
    /// </summary>
    public const string STR_COUNTRY_LATVIA = "STR_COUNTRY_LATVIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_LITHUANIA".
    /// </summary>
    public const string STR_COUNTRY_LITHUANIA = "STR_COUNTRY_LITHUANIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_MACEDONIA".
    /// </summary>
    public const string STR_COUNTRY_MACEDONIA = "STR_COUNTRY_MACEDONIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_MOLDOVA".
    /// </summary>
    public const string STR_COUNTRY_MOLDOVA = "STR_COUNTRY_MOLDOVA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_NETHERLANDS".
    /// </summary>
    public const string STR_COUNTRY_NETHERLANDS = "STR_COUNTRY_NETHERLANDS";

    /// <summary>
    /// UI resource key "STR_COUNTRY_NORWAY".
    /// </summary>
    public const string STR_COUNTRY_NORWAY = "STR_COUNTRY_NORWAY";

    /// <summary>
    /// UI resource key "STR_COUNTRY_POLAND".
    /// </summary>
    public const string STR_COUNTRY_POLAND = "STR_COUNTRY_POLAND";

    /// <summary>
    /// UI resource key "STR_COUNTRY_PORTUGAL".
    /// </summary>
    public const string STR_COUNTRY_PORTUGAL = "STR_COUNTRY_PORTUGAL";

    /// <summary>
    /// UI resource key "STR_COUNTRY_ROMANIA".
    /// </summary>
    public const string STR_COUNTRY_ROMANIA = "STR_COUNTRY_ROMANIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_RUSSIA".
    /// </summary>
    public const string STR_COUNTRY_RUSSIA = "STR_COUNTRY_RUSSIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SERBIA".
    /// </summary>
    public const string STR_COUNTRY_SERBIA = "STR_COUNTRY_SERBIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SINGAPORE".
    /// </summary>
    public const string STR_COUNTRY_SINGAPORE = "STR_COUNTRY_SINGAPORE";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SLOVAKIA".
    /// </summary>
    public const string STR_COUNTRY_SLOVAKIA = "STR_COUNTRY_SLOVAKIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SLOVENIA".
    /// </summary>
    public const string STR_COUNTRY_SLOVENIA = "STR_COUNTRY_SLOVENIA";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SPAIN".
    /// </summary>
    public const string STR_COUNTRY_SPAIN = "STR_COUNTRY_SPAIN";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SWEDEN".
    /// </summary>
    public const string STR_COUNTRY_SWEDEN = "STR_COUNTRY_SWEDEN";

    /// <summary>
    /// UI resource key "STR_COUNTRY_SWITZERLAND".
    /// </summary>
    public const string STR_COUNTRY_SWITZERLAND = "STR_COUNTRY_SWITZERLAND";

    /// <summary>
    /// UI resource key "STR_COUNTRY_UAE".
    /// </summary>
    public const string STR_COUNTRY_UAE = "STR_COUNTRY_UAE";

    /// <summary>
    /// UI resource key "STR_COUNTRY_UKRAINE".
    /// </summary>
    public const string STR_COUNTRY_UKRAINE = "STR_COUNTRY_UKRAINE";

    /// <summary>
    /// UI resource key "STR_COUNTRY_UK".
    /// </summary>
    public const string STR_COUNTRY_UK = "STR_COUNTRY_UK";

    /// <summary>
    /// UI resource key "STR_COUNTRY_USA".
    /// </summary>
    public const string STR_COUNTRY_USA = "STR_COUNTRY_USA";

    #endregion // Countries and Categories

    #region General (134)

    /// <summary>
    /// Keys in this region are static readonly rather than const, because each one is read from
    /// StringResources when the class is first used. They cannot appear in switch cases or
    /// attributes.
    /// </summary>
    public static readonly string STR_ABOUT = StringResources.GetString(-853250302);

    /// <summary>
    /// UI resource key for adding audio.
    /// </summary>
    public static readonly string STR_ADD_AUDIO = StringResources.GetString(-853250830);

    /// <summary>
    /// UI resource key for adding a category.
    /// </summary>
    public static readonly string STR_ADD_CATEGORY = StringResources.GetString(-853250850);

    /// <summary>
    /// UI resource key for adding favorites.
    /// </summary>
    public static readonly string STR_ADD_FAVORITES = StringResources.GetString(-853250873);

    /// <summary>
    /// UI resource key for adding a group.
    /// </summary>
    public static readonly string STR_ADD_GROUP = StringResources.GetString(-853250897);

    /// <summary>
    /// UI resource key for adding video.
    /// </summary>
    public static readonly string STR_ADD_VIDEO = StringResources.GetString(-853250917);

    /// <summary>
    /// UI resource key STR_ALL.
    /// </summary>
    public static readonly string STR_ALL = StringResources.GetString(-853250937);

    /// <summary>
    /// UI resource key STR_ALLOW_MULTIPLE_INSTANCES.
    /// </summary>
    public static readonly string STR_ALLOW_MULTIPLE_INSTANCES = StringResources.GetString(-853250955);

    /// <summary>
    /// UI resource key STR_ALLOW_REPORT.
    /// </summary>
    public static readonly string STR_ALLOW_REPORT = StringResources.GetString(-853250986);

    /// <summary>
    /// UI resource key STR_ALWAYS_ON_TOP.
    /// </summary>
    public static readonly string STR_ALWAYS_ON_TOP = StringResources.GetString(-853251009);

    /// <summary>
    /// UI resource key STR_ANSWER_DELETE.
    /// </summary>
    public static readonly string STR_ANSWER_DELETE = StringResources.GetString(-853251033);

    /// <summary>
    /// UI resource key STR_ANSWER_NOTIFY.
    /// </summary>
    public static readonly string STR_ANSWER_NOTIFY = StringResources.GetString(-853251057);

    /// <summary>
    /// UI resource key STR_APPLICATION_INSTALL_FOLDER.
    /// </summary>
    public static readonly string STR_APPLICATION_INSTALL_FOLDER = StringResources.GetString(-853250569);

    /// <summary>
    /// UI resource key STR_AUDIO.
    /// </summary>
    public static readonly string STR_AUDIO = StringResources.GetString(-853250606);

    /// <summary>
    /// UI resource key STR_AUTHOR.
    /// </summary>
    public static readonly string STR_AUTHOR = StringResources.GetString(-853250622);

    /// <summary>
    /// UI resource key STR_BACKCOLOR.
    /// </summary>
    public static readonly string STR_BACKCOLOR = StringResources.GetString(-853250643);

    /// <summary>
    /// UI resource key STR_BETWEEN.
    /// </summary>
    public static readonly string STR_BETWEEN = StringResources.GetString(-853250663);

    /// <summary>
    /// UI resource key STR_BITRATE.
    /// </summary>
    public static readonly string STR_BITRATE = StringResources.GetString(-853250677);

    /// <summary>
    /// UI resource key STR_BOTTOM.
    /// </summary>
    public static readonly string STR_BOTTOM = StringResources.GetString(-853250699);

    /// <summary>
    /// UI resource key STR_BROKEN_CHANNEL.
    /// </summary>
    public static readonly string STR_BROKEN_CHANNEL = StringResources.GetString(-853250716);

    /// <summary>
    /// UI resource key STR_BUFFERING.
    /// </summary>
    public static readonly string STR_BUFFERING = StringResources.GetString(-853250737);

    /// <summary>
    /// UI resource key STR_BUILD_DATE.
    /// </summary>
    public static readonly string STR_BUILD_DATE = StringResources.GetString(-853250757);

    /// <summary>
    /// UI resource key STR_CANCEL.
    /// </summary>
    public static readonly string STR_CANCEL = StringResources.GetString(-853250778);

    /// <summary>
    /// UI resource key STR_CATEGORIES.
    /// </summary>
    public static readonly string STR_CATEGORIES = StringResources.GetString(-853250799);

    /// <summary>
    /// UI resource key STR_CATEGORY_NAME.
    /// </summary>
    public static readonly string STR_CATEGORY_NAME = StringResources.GetString(-853253380);

    /// <summary>
    /// UI resource key STR_CATEGORY_ROOT.
    /// </summary>
    public static readonly string STR_CATEGORY_ROOT = StringResources.GetString(-853253404);

    /// <summary>
    /// UI resource key STR_CATEGORY_TREE.
    /// </summary>
    public static readonly string STR_CATEGORY_TREE = StringResources.GetString(-853253428);

    /// <summary>
    /// UI resource key STR_CHANNEL_SITE.
    /// </summary>
    public static readonly string STR_CHANNEL_SITE = StringResources.GetString(-853253452);

    /// <summary>
    /// UI resource key STR_CHANNEL_WEB.
    /// </summary>
    public static readonly string STR_CHANNEL_WEB = StringResources.GetString(-853253475);

    /// <summary>
    /// UI resource key STR_CHANNELS.
    /// </summary>
    public static readonly string STR_CHANNELS = StringResources.GetString(-853253493);

    /// <summary>
    /// UI resource key STR_CHECK_NEW_PLAYLIST.
    /// </summary>
    public static readonly string STR_CHECK_NEW_PLAYLIST = StringResources.GetString(-853253516);

    /// <summary>
    /// UI resource key STR_CHECK_NEW_VERSIONS.
    /// </summary>
    public static readonly string STR_CHECK_NEW_VERSIONS = StringResources.GetString(-853253541);

    /// <summary>
    /// UI resource key STR_CHECK_UPDATES.
    /// </summary>
    public static readonly string STR_CHECK_UPDATES = StringResources.GetString(-853253570);

    /// <summary>
    /// UI resource key STR_CLOSE.
    /// </summary>
    public static readonly string STR_CLOSE = StringResources.GetString(-853253594);

    /// <summary>
    /// UI resource key STR_CONDITION.
    /// </summary>
    public static readonly string STR_CONDITION = StringResources.GetString(-853253610);

    /// <summary>
    /// UI resource key STR_CONFIG_LOCATION.
    /// </summary>
    public static readonly string STR_CONFIG_LOCATION = StringResources.GetString(-853253630);

    /// <summary>
    /// UI resource key STR_CONFIRM.
    /// </summary>
    public static readonly string STR_CONFIRM = StringResources.GetString(-853253148);

    /// <summary>
    /// UI resource key STR_COPYRIGHT.
    /// </summary>
    public static readonly string STR_COPYRIGHT = StringResources.GetString(-853253162);

    /// <summary>
    /// UI resource key STR_CUSTOM.
    /// </summary>
    public static readonly string STR_CUSTOM = StringResources.GetString(-853253182);

    /// <summary>
    /// UI resource key STR_DESCRIPTION.
    /// </summary>
    public static readonly string STR_DESCRIPTION = StringResources.GetString(-853253203);

    /// <summary>
    /// UI resource key STR_DISPLAY.
    /// </summary>
    public static readonly string STR_DISPLAY = StringResources.GetString(-853253221);

    /// <summary>
    /// UI resource key STR_DISPLAYING.
    /// </summary>
    public static readonly string STR_DISPLAYING = StringResources.GetString(-853253243);

    /// <summary>
    /// UI resource key STR_EDIT.
    /// </summary>
    public static readonly string STR_EDIT = StringResources.GetString(-853253264);

    /// <summary>
    /// UI resource key STR_EDIT2, separate from STR_EDIT.
    /// </summary>
    public static readonly string STR_EDIT2 = StringResources.GetString(-853253279);

    /// <summary>
    /// UI resource key STR_ELEMENT_EXISTS.
    /// </summary>
    public static readonly string STR_ELEMENT_EXISTS = StringResources.GetString(-853253295);

    /// <summary>
    /// UI resource key STR_ENABLE_GROUPING.
    /// </summary>
    public static readonly string STR_ENABLE_GROUPING = StringResources.GetString(-853253320);

    /// <summary>
    /// UI resource key STR_ENDED.
    /// </summary>
    public static readonly string STR_ENDED = StringResources.GetString(-853253342);

    /// <summary>
    /// UI resource key STR_ENTER_NAME.
    /// </summary>
    public static readonly string STR_ENTER_NAME = StringResources.GetString(-853253358);

    /// <summary>
    /// UI resource key STR_ENTER_NAME_URL.
    /// </summary>
    public static readonly string STR_ENTER_NAME_URL = StringResources.GetString(-853253895);

    /// <summary>
    /// UI resource key STR_ERROR.
    /// </summary>
    public static readonly string STR_ERROR = StringResources.GetString(-853253920);

    /// <summary>
    /// UI resource key STR_EXIT.
    /// </summary>
    public static readonly string STR_EXIT = StringResources.GetString(-853253936);

    /// <summary>
    /// UI resource key STR_FAVORITES.
    /// </summary>
    public static readonly string STR_FAVORITES = StringResources.GetString(-853253951);

    /// <summary>
    /// UI resource key STR_FILE.
    /// </summary>
    public static readonly string STR_FILE = StringResources.GetString(-853253971);

    /// <summary>
    /// UI resource key STR_FIND.
    /// </summary>
    public static readonly string STR_FIND = StringResources.GetString(-853253982);

    /// <summary>
    /// UI resource key STR_FULL_SCREEN.
    /// </summary>
    public static readonly string STR_FULL_SCREEN = StringResources.GetString(-853253997);

    /// <summary>
    /// UI resource key STR_GREATER.
    /// </summary>
    public static readonly string STR_GREATER = StringResources.GetString(-853254023);

    /// <summary>
    /// UI resource key STR_GROUP_FILTER.
    /// </summary>
    public static readonly string STR_GROUP_FILTER = StringResources.GetString(-853254037);

    /// <summary>
    /// UI resource key STR_GROUP_NAME.
    /// </summary>
    public static readonly string STR_GROUP_NAME = StringResources.GetString(-853254064);

    /// <summary>
    /// UI resource key STR_GROUPING.
    /// </summary>
    public static readonly string STR_GROUPING = StringResources.GetString(-853254081);

    /// <summary>
    /// UI resource key STR_GROUPS.
    /// </summary>
    public static readonly string STR_GROUPS = StringResources.GetString(-853254104);

    /// <summary>
    /// UI resource key STR_HELP.
    /// </summary>
    public static readonly string STR_HELP = StringResources.GetString(-853254117);

    /// <summary>
    /// UI resource key STR_INFO_NOTIFY.
    /// </summary>
    public static readonly string STR_INFO_NOTIFY = StringResources.GetString(-853254136);

    /// <summary>
    /// UI resource key STR_INFORMATION.
    /// </summary>
    public static readonly string STR_INFORMATION = StringResources.GetString(-853253642);

    /// <summary>
    /// UI resource key STR_INSTALLED_LANGUAGES.
    /// </summary>
    public static readonly string STR_INSTALLED_LANGUAGES = StringResources.GetString(-853253668);

    /// <summary>
    /// UI resource key STR_INVALID_PARAMS.
    /// </summary>
    public static readonly string STR_INVALID_PARAMS = StringResources.GetString(-853253694);

    /// <summary>
    /// UI resource key STR_LANGUAGE.
    /// </summary>
    public static readonly string STR_LANGUAGE = StringResources.GetString(-853253723);

    /// <summary>
    /// UI resource key STR_LESS.
    /// </summary>
    public static readonly string STR_LESS = StringResources.GetString(-853253738);

    /// <summary>
    /// UI resource key STR_LOAD_NEW_PLAYLIST.
    /// </summary>
    public static readonly string STR_LOAD_NEW_PLAYLIST = StringResources.GetString(-853253753);

    /// <summary>
    /// UI resource key STR_LOADING.
    /// </summary>
    public static readonly string STR_LOADING = StringResources.GetString(-853253781);

    /// <summary>
    /// UI resource key STR_LOCALIZATION.
    /// </summary>
    public static readonly string STR_LOCALIZATION = StringResources.GetString(-853253803);

    /// <summary>
    /// UI resource key STR_LOCATION.
    /// </summary>
    public static readonly string STR_LOCATION = StringResources.GetString(-853253822);

    /// <summary>
    /// UI resource key STR_MINIMIZE.
    /// </summary>
    public static readonly string STR_MINIMIZE = StringResources.GetString(-853253841);

    /// <summary>
    /// UI resource key STR_MOVE.
    /// </summary>
    public static readonly string STR_MOVE = StringResources.GetString(-853253864);

    /// <summary>
    /// UI resource key STR_MUTE.
    /// </summary>
    public static readonly string STR_MUTE = StringResources.GetString(-853253879);

    /// <summary>
    /// UI resource key STR_NAME.
    /// </summary>
    public static readonly string STR_NAME = StringResources.GetString(-853252354);

    /// <summary>
    /// UI resource key STR_NEED_INSTALL.
    /// </summary>
    public static readonly string STR_NEED_INSTALL = StringResources.GetString(-853252369);

    /// <summary>
    /// UI resource key STR_NEW.
    /// </summary>
    public static readonly string STR_NEW = StringResources.GetString(-853252396);

    /// <summary>
    /// UI resource key STR_NEW_AUDIO.
    /// </summary>
    public static readonly string STR_NEW_AUDIO = StringResources.GetString(-853252406);

    /// <summary>
    /// UI resource key STR_NEW_CATEGORY.
    /// </summary>
    public static readonly string STR_NEW_CATEGORY = StringResources.GetString(-853252426);

    /// <summary>
    /// UI resource key STR_NEW_GROUP.
    /// </summary>
    public static readonly string STR_NEW_GROUP = StringResources.GetString(-853252449);

    /// <summary>
    /// UI resource key STR_NEW_PLAYLIST_AVAILABLE.
    /// </summary>
    public static readonly string STR_NEW_PLAYLIST_AVAILABLE = StringResources.GetString(-853252469);

    /// <summary>
    /// UI resource key STR_NEW_VERSION_AVAILABLE.
    /// </summary>
    public static readonly string STR_NEW_VERSION_AVAILABLE = StringResources.GetString(-853252502);

    /// <summary>
    /// UI resource key STR_NEW_VIDEO.
    /// </summary>
    public static readonly string STR_NEW_VIDEO = StringResources.GetString(-853252534);

    /// <summary>
    /// UI resource key STR_NO_UPDATES.
    /// </summary>
    public static readonly string STR_NO_UPDATES = StringResources.GetString(-853252554);

    /// <summary>
    /// UI resource key STR_NOTIFICATION_AREA.
    /// </summary>
    public static readonly string STR_NOTIFICATION_AREA = StringResources.GetString(-853252579);

    /// <summary>
    /// UI resource key STR_OFFLINE.
    /// </summary>
    public static readonly string STR_OFFLINE = StringResources.GetString(-853252607);

    /// <summary>
    /// UI resource key STR_OK.
    /// </summary>
    public static readonly string STR_OK = StringResources.GetString(-853252109);

    /// <summary>
    /// UI resource key STR_ONLINE.
    /// </summary>
    public static readonly string STR_ONLINE = StringResources.GetString(-853252122);

    /// <summary>
    /// UI resource key STR_OPEN_FOLDER.
    /// </summary>
    public static readonly string STR_OPEN_FOLDER = StringResources.GetString(-853252143);

    /// <summary>
    /// UI resource key STR_OPENING.
    /// </summary>
    public static readonly string STR_OPENING = StringResources.GetString(-853252161);

    /// <summary>
    /// UI resource key STR_PAUSED.
    /// </summary>
    public static readonly string STR_PAUSED = StringResources.GetString(-853252183);

    /// <summary>
    /// UI resource key STR_PLAY.
    /// </summary>
    public static readonly string STR_PLAY = StringResources.GetString(-853252200);

    /// <summary>
    /// UI resource key STR_PLAYER_CONTROLS.
    /// </summary>
    public static readonly string STR_PLAYER_CONTROLS = StringResources.GetString(-853252215);

    /// <summary>
    /// UI resource key STR_PLAYING.
    /// </summary>
    public static readonly string STR_PLAYING = StringResources.GetString(-853252237);

    /// <summary>
    /// UI resource key STR_PLAYLIST.
    /// </summary>
    public static readonly string STR_PLAYLIST = StringResources.GetString(-853252259);

    /// <summary>
    /// UI resource key STR_PREFERENCES.
    /// </summary>
    public static readonly string STR_PREFERENCES = StringResources.GetString(-853252274);

    /// <summary>
    /// UI resource key STR_QUESTION.
    /// </summary>
    public static readonly string STR_QUESTION = StringResources.GetString(-853252300);

    /// <summary>
    /// UI resource key STR_REMOVE.
    /// </summary>
    public static readonly string STR_REMOVE = StringResources.GetString(-853252319);

    /// <summary>
    /// UI resource key STR_RESTORE_DEFAULTS.
    /// </summary>
    public static readonly string STR_RESTORE_DEFAULTS = StringResources.GetString(-853252336);

    /// <summary>
    /// UI resource key STR_SAVE.
    /// </summary>
    public static readonly string STR_SAVE = StringResources.GetString(-853252875);

    /// <summary>
    /// UI resource key STR_SEARCH_FOR_TEXT.
    /// </summary>
    public static readonly string STR_SEARCH_FOR_TEXT = StringResources.GetString(-853252886);

    /// <summary>
    /// UI resource key STR_SELECT_CATEGORY.
    /// </summary>
    public static readonly string STR_SELECT_CATEGORY = StringResources.GetString(-853252916);

    /// <summary>
    /// UI resource key STR_SELECT_GROUP.
    /// </summary>
    public static readonly string STR_SELECT_GROUP = StringResources.GetString(-853252938);

    /// <summary>
    /// UI resource key STR_SETTING_INFO.
    /// </summary>
    public static readonly string STR_SETTING_INFO = StringResources.GetString(-853252961);

    /// <summary>
    /// UI resource key STR_SHOW_BITRATE.
    /// </summary>
    public static readonly string STR_SHOW_BITRATE = StringResources.GetString(-853252988);

    /// <summary>
    /// UI resource key STR_SHOW_CATEGORIES.
    /// </summary>
    public static readonly string STR_SHOW_CATEGORIES = StringResources.GetString(-853253011);

    /// <summary>
    /// UI resource key STR_SHOW_CATEGORIES_IN_PLAYLIST.
    /// </summary>
    public static readonly string STR_SHOW_CATEGORIES_IN_PLAYLIST = StringResources.GetString(-853253033);

    /// <summary>
    /// UI resource key STR_SHOW_CHANNELS_WITH_BITRATE.
    /// </summary>
    public static readonly string STR_SHOW_CHANNELS_WITH_BITRATE = StringResources.GetString(-853253075);

    /// <summary>
    /// UI resource key STR_SHOW_COUNT.
    /// </summary>
    public static readonly string STR_SHOW_COUNT = StringResources.GetString(-853253112);

    /// <summary>
    /// UI resource key STR_SHOW_ERRORS.
    /// </summary>
    public static readonly string STR_SHOW_ERRORS = StringResources.GetString(-853252617);

    /// <summary>
    /// UI resource key STR_SHOW_GROUPS.
    /// </summary>
    public static readonly string STR_SHOW_GROUPS = StringResources.GetString(-853252643);

    /// <summary>
    /// UI resource key STR_SHOW_GROUPS_IN_PLAYLIST.
    /// </summary>
    public static readonly string STR_SHOW_GROUPS_IN_PLAYLIST = StringResources.GetString(-853252661);

    /// <summary>
    /// UI resource key STR_SHOW_GROUPS_IN_FAVORITES.
    /// </summary>
    public static readonly string STR_SHOW_GROUPS_IN_FAVORITES = StringResources.GetString(-853252699);

    /// <summary>
    /// UI resource key STR_SHOW_HIDE.
    /// </summary>
    public static readonly string STR_SHOW_HIDE = StringResources.GetString(-853252730);

    /// <summary>
    /// UI resource key STR_SKIN.
    /// </summary>
    public static readonly string STR_SKIN = StringResources.GetString(-853252750);

    /// <summary>
    /// UI resource key STR_SKINS.
    /// </summary>
    public static readonly string STR_SKINS = StringResources.GetString(-853252765);

    /// <summary>
    /// UI resource key STR_SOUND.
    /// </summary>
    public static readonly string STR_SOUND = StringResources.GetString(-853252781);

    /// <summary>
    /// UI resource key STR_STOP.
    /// </summary>
    public static readonly string STR_STOP = StringResources.GetString(-853252797);

    /// <summary>
    /// UI resource key STR_STOPPING.
    /// </summary>
    public static readonly string STR_STOPPING = StringResources.GetString(-853252816);

    /// <summary>
    /// UI resource key STR_STRETCH_TO_FIT.
    /// </summary>
    public static readonly string STR_STRETCH_TO_FIT = StringResources.GetString(-853252835);

    /// <summary>
    /// UI resource key STR_SUPPORT_FORUM.
    /// </summary>
    public static readonly string STR_SUPPORT_FORUM = StringResources.GetString(-853252860);

    /// <summary>
    /// UI resource key STR_TASKBAR.
    /// </summary>
    public static readonly string STR_TASKBAR = StringResources.GetString(-853271828);

    /// <summary>
    /// UI resource key STR_TITLE.
    /// </summary>
    public static readonly string STR_TITLE = StringResources.GetString(-853271842);

    /// <summary>
    /// UI resource key STR_TOP.
    /// </summary>
    public static readonly string STR_TOP = StringResources.GetString(-853271858);

    /// <summary>
    /// UI resource key STR_TOTAL.
    /// </summary>
    public static readonly string STR_TOTAL = StringResources.GetString(-853271876);

    /// <summary>
    /// UI resource key STR_TYPE.
    /// </summary>
    public static readonly string STR_TYPE = StringResources.GetString(-853271892);

    /// <summary>
    /// UI resource key STR_URL.
    /// </summary>
    public static readonly string STR_URL = StringResources.GetString(-853271907);

    /// <summary>
    /// UI resource key STR_USER_PROFILE_FOLDER.
    /// </summary>
    public static readonly string STR_USER_PROFILE_FOLDER = StringResources.GetString(-853271917);

    /// <summary>
    /// UI resource key STR_VERSION.
    /// </summary>
    public static readonly string STR_VERSION = StringResources.GetString(-853271951);

    /// <summary>
    /// UI resource key STR_VIDEO.
    /// </summary>
    public static readonly string STR_VIDEO = StringResources.GetString(-853271965);

    /// <summary>
    /// UI resource key STR_VIEW.
    /// </summary>
    public static readonly string STR_VIEW = StringResources.GetString(-853271981);

    /// <summary>
    /// UI resource key STR_VOLUME.
    /// </summary>
    public static readonly string STR_VOLUME = StringResources.GetString(-853272000);

    /// <summary>
    /// UI resource key STR_WARNING.
    /// </summary>
    public static readonly string STR_WARNING = StringResources.GetString(-853272013);

    /// <summary>
    /// UI resource key STR_WEB.
    /// </summary>
    public static readonly string STR_WEB = StringResources.GetString(-853272035);

    /// <summary>
    /// UI resource key "STR_ERROR_PLAY".
    /// </summary>
    public const string STR_ERROR_PLAY = "STR_ERROR_PLAY";

    /// <summary>
    /// UI resource key "STR_FORMAT_ERROR".
    /// </summary>
    public const string STR_FORMAT_ERROR = "STR_FORMAT_ERROR";

    /// <summary>
    /// UI resource key "STR_FILL_REQUIRED_FIELDS".
    /// </summary>
    public const string STR_FILL_REQUIRED_FIELDS = "STR_FILL_REQUIRED_FIELDS";

    /// <summary>
    /// UI resource key "STR_INTEGRATED_PLAYER_NOT_AVAILABLE".
    /// </summary>
    public const string STR_INTEGRATED_PLAYER_NOT_AVAILABLE = "STR_INTEGRATED_PLAYER_NOT_AVAILABLE";

    /// <summary>
    /// UI resource key "STR_INTEGRATED_PLAYER_UNAVAILABLE".
    /// </summary>
    public const string STR_INTEGRATED_PLAYER_UNAVAILABLE = "STR_INTEGRATED_PLAYER_UNAVAILABLE";

    /// <summary>
    /// UI resource key "STR_NOT_INSTALLED".
    /// </summary>
    public const string STR_NOT_INSTALLED = "STR_NOT_INSTALLED";

    /// <summary>
    /// UI resource key of the player name, named as TypePlayer.WMP; with no text it shows as that name.
    /// </summary>
    public const string STR_WMP = "WMP";

    /// <summary>
    /// UI resource key of the player name, named as TypePlayer.VLC; with no text it shows as that name.
    /// </summary>
    public const string STR_VLC = "VLC";

    /// <summary>
    /// UI resource key of the player name, named as TypePlayer.Shockwave; with no text it shows as that name.
    /// </summary>
    public const string STR_SHOCKWAVE = "Shockwave";

    /// <summary>
    /// UI resource key of the station settings' player type at the same index of TypePlayer.
    /// </summary>
    public const string STR_C3_10_SPOTIFY = STR_WMP;

    /// <summary>
    /// UI resource key of the station settings' player type at the same index of TypePlayer.
    /// </summary>
    public const string STR_C3_10_TWITCH = STR_VLC;

    /// <summary>
    /// UI resource key of the station settings' player type at the same index of TypePlayer.
    /// </summary>
    public const string STR_C3_10_YOUTUBE = STR_SHOCKWAVE;

    #endregion // General
  } // class UI
} // namespace RALRATRO.Core.Localize
