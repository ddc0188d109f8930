/*
 * Fills a Language with the texts the interface uses by calling AddText once per pair, where each
 * text, and some keys, come from StringResources.GetString by integer id. Most keys are UI.STR_
 * constants, but a few early pairs and the whole closing run decode the key as well, so one pair
 * can cost two lookups. GetString answers repeated ids from its locked cache and seeks to every
 * record on its own, so reordering the pairs changes no text, only the order in which AddText
 * receives them.
 */
using RALRATRO.Core.Localize;

/// <summary>
/// Holds only the static loader below and keeps no state of its own; all caching, locking and
/// stream handling stays inside StringResources.
/// </summary>
internal sealed class LanguageStringLoader
{
  /// <summary>
  /// Makes 227 AddText calls and 321 GetString calls, 94 of them for keys. Because at most 321
  /// distinct ids are requested here, this method by itself can never bring the cache to the 895
  /// entries at which GetString closes its reader. A null language throws a NullReferenceException
  /// at the first AddText call, and since every GetString call takes the same lock, concurrent
  /// loads run one lookup at a time.
  /// </summary>
  internal static void LoadLanguageStrings(Language language)
  {
    // Worked offset: GetString XORs the id with -853255427, so -853270965 becomes byte position
    // 17590 in the resource, and the next id, -853270977, becomes 17602, twelve bytes further on.
    // If the resource cannot be opened, this pair gets the placeholder text GetString builds from
    // the id instead.
    language.AddText(UI.STR_ABOUT, StringResources.GetString(-853270965));
    language.AddText(UI.STR_ADD_AUDIO, StringResources.GetString(-853270977));
    language.AddText(UI.STR_ADD_CATEGORY, StringResources.GetString(-853270993));
    language.AddText(UI.STR_ADD_FAVORITES, StringResources.GetString(-853271016));
    language.AddText(UI.STR_ADD_GROUP, StringResources.GetString(-853271039));
    language.AddText(UI.STR_ADD_VIDEO, StringResources.GetString(-853270543));
    // With no resource, this id yields "f" followed by 23 zeros and cd241fe1: the negative 32-bit
    // id prints as eight lowercase hex digits, and the format pads them to 31.
    language.AddText(UI.STR_ALL, StringResources.GetString(-853270559));
    language.AddText(UI.STR_ALLOW_MULTIPLE_INSTANCES, StringResources.GetString(-853270565));
    language.AddText(UI.STR_ALLOW_REPORT, StringResources.GetString(-853270600));
    language.AddText(UI.STR_ALWAYS_ON_TOP, StringResources.GetString(-853270642));
    language.AddText(UI.STR_ANSWER_DELETE, StringResources.GetString(-853270662));
    language.AddText(UI.STR_ANSWER_NOTIFY, StringResources.GetString(-853270711));
    language.AddText(UI.STR_APPLICATION_INSTALL_FOLDER, StringResources.GetString(-853270778));
    // This id sits far from its neighbours: -853255239 XOR -853255427 is 324, near the start of
    // the resource. Record offsets follow no order in this list, which is why each lookup sets the
    // stream position itself.
    language.AddText(UI.STR_AUDIO, StringResources.GetString(-853255239));
    language.AddText(UI.STR_AUTHOR, StringResources.GetString(-853252091));
    language.AddText(UI.STR_BITRATE, StringResources.GetString(-853271406));
    language.AddText(UI.STR_BETWEEN, StringResources.GetString(-853271424));
    language.AddText(UI.STR_BOTTOM, StringResources.GetString(-853271434));
    language.AddText(UI.STR_BROKEN_CHANNEL, StringResources.GetString(-853271451));
    language.AddText(UI.STR_BUFFERING, StringResources.GetString(-853271486));
    language.AddText(UI.STR_BUILD_DATE, StringResources.GetString(-853271505));
    language.AddText(UI.STR_CANCEL, StringResources.GetString(-853271522));
    language.AddText(UI.STR_CATEGORIES, StringResources.GetString(-853271539));
    // Here the key is looked up too, so the pair needs two GetString calls. Without the resource
    // the key also becomes a placeholder string, so this entry is stored under that placeholder
    // rather than under readable text.
    language.AddText(StringResources.GetString(-853256965), StringResources.GetString(-853271044));
    language.AddText(StringResources.GetString(-853257009), StringResources.GetString(-853271059));
    language.AddText(UI.STR_CATEGORY_NAME, StringResources.GetString(-853271083));
    language.AddText(UI.STR_CATEGORY_ROOT, StringResources.GetString(-853271103));
    language.AddText(UI.STR_CATEGORY_TREE, StringResources.GetString(-853271123));
    language.AddText(UI.STR_CHANNEL_SITE, StringResources.GetString(-853271143));
    language.AddText(UI.STR_CHANNEL_WEB, StringResources.GetString(-853271175));
    language.AddText(UI.STR_CHANNELS, StringResources.GetString(-853250369));
    language.AddText(UI.STR_CHECK_NEW_PLAYLIST, StringResources.GetString(-853271207));
    language.AddText(UI.STR_CHECK_NEW_VERSIONS, StringResources.GetString(-853271247));
    language.AddText(UI.STR_CHECK_UPDATES, StringResources.GetString(-853271287));
    language.AddText(UI.STR_CLOSE, StringResources.GetString(-853273871));
    language.AddText(UI.STR_CONDITION, StringResources.GetString(-853273883));
    language.AddText(UI.STR_CONFIG_LOCATION, StringResources.GetString(-853273899));
    language.AddText(UI.STR_CONFIRM, StringResources.GetString(-853273933));
    language.AddText(UI.STR_COPYRIGHT, StringResources.GetString(-853273956));
    // Text id -853273972 is requested again by a later pair. Both keys receive the same string,
    // and the second request is answered from the cache without touching the stream.
    language.AddText(StringResources.GetString(-853259289), StringResources.GetString(-853273972));
    language.AddText(StringResources.GetString(-853259326), StringResources.GetString(-853273982));
    language.AddText(UI.STR_CUSTOM, StringResources.GetString(-853274006));
    language.AddText(UI.STR_DESCRIPTION, StringResources.GetString(-853274023));
    language.AddText(UI.STR_DISPLAY, StringResources.GetString(-853274037));
    language.AddText(UI.STR_DISPLAYING, StringResources.GetString(-853250337));
    language.AddText(UI.STR_EDIT, StringResources.GetString(-853274055));
    // Same text id as the pair above, so STR_EDIT and STR_EDIT2 map to one interned string, and
    // any change to that record shows under both keys.
    language.AddText(UI.STR_EDIT2, StringResources.GetString(-853274055));
    language.AddText(UI.STR_ELEMENT_EXISTS, StringResources.GetString(-853274062));
    language.AddText(UI.STR_ENABLE_GROUPING, StringResources.GetString(-853274110));
    language.AddText(UI.STR_ENDED, StringResources.GetString(-853273624));
    language.AddText(UI.STR_ENTER_NAME, StringResources.GetString(-853273636));
    language.AddText(UI.STR_ENTER_NAME_URL, StringResources.GetString(-853273649));
    language.AddText(UI.STR_ERROR, StringResources.GetString(-853273674));
    language.AddText(UI.STR_EXIT, StringResources.GetString(-853272544));
    language.AddText(UI.STR_FAVORITES, StringResources.GetString(-853273686));
    language.AddText(UI.STR_FILE, StringResources.GetString(-853273702));
    language.AddText(UI.STR_FIND, StringResources.GetString(-853273713));
    language.AddText(UI.STR_FULL_SCREEN, StringResources.GetString(-853273728));
    // Another decoded key. A repeat request for it is a cache hit, so its decoding happens once
    // and the string stays cached from then on.
    language.AddText(StringResources.GetString(-853259939), StringResources.GetString(-853273742));
    language.AddText(UI.STR_GREATER, StringResources.GetString(-853273760));
    language.AddText(UI.STR_GROUP_FILTER, StringResources.GetString(-853273770));
    language.AddText(UI.STR_GROUP_NAME, StringResources.GetString(-853273789));
    language.AddText(UI.STR_GROUPING, StringResources.GetString(-853273806));
    language.AddText(UI.STR_GROUPS, StringResources.GetString(-853273821));
    language.AddText(UI.STR_HELP, StringResources.GetString(-853273834));
    language.AddText(UI.STR_INFO_NOTIFY, StringResources.GetString(-853273845));
    language.AddText(UI.STR_INFORMATION, StringResources.GetString(-853274458));
    language.AddText(UI.STR_INSTALLED_LANGUAGES, StringResources.GetString(-853274480));
    language.AddText(UI.STR_INVALID_PARAMS, StringResources.GetString(-853274525));
    language.AddText(UI.STR_LANGUAGE, StringResources.GetString(-853252076));
    language.AddText(UI.STR_LESS, StringResources.GetString(-853274565));
    language.AddText(UI.STR_LOAD_NEW_PLAYLIST, StringResources.GetString(-853274580));
    language.AddText(UI.STR_LOADING, StringResources.GetString(-853274113));
    language.AddText(UI.STR_LOCALIZATION, StringResources.GetString(-853274130));
    language.AddText(UI.STR_LOCATION, StringResources.GetString(-853274149));
    language.AddText(UI.STR_MINIMIZE, StringResources.GetString(-853274168));
    language.AddText(UI.STR_MOVE, StringResources.GetString(-853274204));
    language.AddText(UI.STR_MUTE, StringResources.GetString(-853274215));
    language.AddText(UI.STR_NAME, StringResources.GetString(-853251956));
    language.AddText(UI.STR_NEED_INSTALL, StringResources.GetString(-853274232));
    language.AddText(UI.STR_NEW, StringResources.GetString(-853274332));
    language.AddText(UI.STR_NEW_AUDIO, StringResources.GetString(-853274338));
    language.AddText(UI.STR_NEW_CATEGORY, StringResources.GetString(-853274354));
    language.AddText(UI.STR_NEW_GROUP, StringResources.GetString(-853272837));
    language.AddText(UI.STR_NEW_PLAYLIST_AVAILABLE, StringResources.GetString(-853272853));
    language.AddText(UI.STR_NEW_VERSION_AVAILABLE, StringResources.GetString(-853272904));
    language.AddText(UI.STR_NEW_VIDEO, StringResources.GetString(-853272972));
    language.AddText(UI.STR_NO_UPDATES, StringResources.GetString(-853272988));
    // The last decoded key before the closing run; the pairs between here and that run use UI.STR_
    // constants as they stand.
    language.AddText(StringResources.GetString(-853261502), StringResources.GetString(-853273032));
    language.AddText(UI.STR_NOTIFICATION_AREA, StringResources.GetString(-853273043));
    language.AddText(UI.STR_OFFLINE, StringResources.GetString(-853273067));
    // Id -853262112 maps to position 6685, far from the surrounding records near 19000 to 20000.
    // The value is not derived from the key name, so each id has to be kept exactly as it is.
    language.AddText(UI.STR_OK, StringResources.GetString(-853262112));
    language.AddText(UI.STR_ONLINE, StringResources.GetString(-853273077));
    language.AddText(UI.STR_OPEN_FOLDER, StringResources.GetString(-853272578));
    language.AddText(UI.STR_OPENING, StringResources.GetString(-853272600));
    language.AddText(UI.STR_PAUSED, StringResources.GetString(-853272620));
    language.AddText(UI.STR_PLAY, StringResources.GetString(-853272629));
    language.AddText(UI.STR_PLAYER_CONTROLS, StringResources.GetString(-853272644));
    language.AddText(UI.STR_PLAYING, StringResources.GetString(-853272662));
    language.AddText(UI.STR_PLAYLIST, StringResources.GetString(-853255251));
    language.AddText(UI.STR_PREFERENCES, StringResources.GetString(-853272680));
    language.AddText(UI.STR_QUESTION, StringResources.GetString(-853272694));
    language.AddText(UI.STR_REMOVE, StringResources.GetString(-853272709));
    language.AddText(UI.STR_RESTORE_DEFAULTS, StringResources.GetString(-853272722));
    language.AddText(UI.STR_SAVE, StringResources.GetString(-853254647));
    language.AddText(UI.STR_SEARCH_FOR_TEXT, StringResources.GetString(-853272745));
    language.AddText(UI.STR_SELECT_CATEGORY, StringResources.GetString(-853272771));
    language.AddText(UI.STR_SELECT_GROUP, StringResources.GetString(-853272790));
    language.AddText(UI.STR_SETTING_INFO, StringResources.GetString(-853272810));
    language.AddText(UI.STR_SHOW_BITRATE, StringResources.GetString(-853273472));
    language.AddText(UI.STR_SHOW_CATEGORIES, StringResources.GetString(-853273491));
    language.AddText(UI.STR_SHOW_CATEGORIES_IN_PLAYLIST, StringResources.GetString(-853273509));
    language.AddText(UI.STR_SHOW_CHANNELS_WITH_BITRATE, StringResources.GetString(-853273547));
    language.AddText(UI.STR_SHOW_COUNT, StringResources.GetString(-853273580));
    language.AddText(UI.STR_SHOW_ERRORS, StringResources.GetString(-853273111));
    language.AddText(UI.STR_SHOW_GROUPS, StringResources.GetString(-853273133));
    language.AddText(UI.STR_SHOW_GROUPS_IN_PLAYLIST, StringResources.GetString(-853273155));
    language.AddText(UI.STR_SHOW_GROUPS_IN_FAVORITES, StringResources.GetString(-853273181));
    language.AddText(UI.STR_SHOW_HIDE, StringResources.GetString(-853273216));
    language.AddText(UI.STR_SKIN, StringResources.GetString(-853273232));
    language.AddText(UI.STR_SKINS, StringResources.GetString(-853273244));
    language.AddText(UI.STR_SOUND, StringResources.GetString(-853273256));
    language.AddText(UI.STR_STOP, StringResources.GetString(-853273268));
    language.AddText(UI.STR_STOPPING, StringResources.GetString(-853273279));
    language.AddText(UI.STR_STRETCH_TO_FIT, StringResources.GetString(-853273289));
    language.AddText(UI.STR_SUPPORT_FORUM, StringResources.GetString(-853273310));
    language.AddText(UI.STR_TASKBAR, StringResources.GetString(-853273330));
    language.AddText(UI.STR_TITLE, StringResources.GetString(-853275908));
    language.AddText(UI.STR_TOP, StringResources.GetString(-853275920));
    language.AddText(UI.STR_TOTAL, StringResources.GetString(-853275926));
    language.AddText(UI.STR_TYPE, StringResources.GetString(-853275938));
    language.AddText(UI.STR_URL, StringResources.GetString(-853275949));
    language.AddText(UI.STR_USER_PROFILE_FOLDER, StringResources.GetString(-853275963));
    language.AddText(UI.STR_VERSION, StringResources.GetString(-853255273));
    language.AddText(UI.STR_VIDEO, StringResources.GetString(-853255291));
    language.AddText(UI.STR_VIEW, StringResources.GetString(-853276033));
    language.AddText(UI.STR_VOLUME, StringResources.GetString(-853276048));
    language.AddText(UI.STR_WARNING, StringResources.GetString(-853276057));
    language.AddText(UI.STR_WEB, StringResources.GetString(-853276075));
    // Every pair from here to the end decodes both key and text: 88 pairs and 176 lookups. For
    // example, key id -853247059 maps to position 8528 and its text id -853276081 maps to 20658,
    // so in this pair the key record lies well before the text record.
    language.AddText(StringResources.GetString(-853247059), StringResources.GetString(-853276081));
    language.AddText(StringResources.GetString(-853247117), StringResources.GetString(-853276103));
    language.AddText(StringResources.GetString(-853247173), StringResources.GetString(-853276113));
    language.AddText(StringResources.GetString(-853247223), StringResources.GetString(-853276131));
    language.AddText(StringResources.GetString(-853247787), StringResources.GetString(-853276147));
    // Reuses text id -853273972 from an earlier pair, so this decoded key and the earlier one get
    // identical text from a single cached entry.
    language.AddText(StringResources.GetString(-853247853), StringResources.GetString(-853273972));
    language.AddText(StringResources.GetString(-853247905), StringResources.GetString(-853275650));
    language.AddText(StringResources.GetString(-853247961), StringResources.GetString(-853275669));
    language.AddText(StringResources.GetString(-853247495), StringResources.GetString(-853275681));
    language.AddText(StringResources.GetString(-853247550), StringResources.GetString(-853275698));
    language.AddText(StringResources.GetString(-853247607), StringResources.GetString(-853275709));
    language.AddText(StringResources.GetString(-853247647), StringResources.GetString(-853275721));
    language.AddText(StringResources.GetString(-853247714), StringResources.GetString(-853275744));
    language.AddText(StringResources.GetString(-853246237), StringResources.GetString(-853275763));
    language.AddText(StringResources.GetString(-853246301), StringResources.GetString(-853275787));
    language.AddText(StringResources.GetString(-853246337), StringResources.GetString(-853275793));
    language.AddText(StringResources.GetString(-853246386), StringResources.GetString(-853275812));
    language.AddText(StringResources.GetString(-853246432), StringResources.GetString(-853275824));
    language.AddText(StringResources.GetString(-853245992), StringResources.GetString(-853275848));
    language.AddText(StringResources.GetString(-853246034), StringResources.GetString(-853275860));
    language.AddText(StringResources.GetString(-853246080), StringResources.GetString(-853275872));
    language.AddText(StringResources.GetString(-853246113), StringResources.GetString(-853275883));
    language.AddText(StringResources.GetString(-853246172), StringResources.GetString(-853275896));
    language.AddText(StringResources.GetString(-853246726), StringResources.GetString(-853276418));
    language.AddText(StringResources.GetString(-853246778), StringResources.GetString(-853276440));
    language.AddText(StringResources.GetString(-853246847), StringResources.GetString(-853276460));
    language.AddText(StringResources.GetString(-853246899), StringResources.GetString(-853276470));
    language.AddText(StringResources.GetString(-853246948), StringResources.GetString(-853276485));
    // Text id -853276507 is requested again a few pairs below; that repeat is a cache hit and
    // returns this same interned string.
    language.AddText(StringResources.GetString(-853246504), StringResources.GetString(-853276507));
    language.AddText(StringResources.GetString(-853246558), StringResources.GetString(-853276519));
    language.AddText(StringResources.GetString(-853246624), StringResources.GetString(-853276539));
    language.AddText(StringResources.GetString(-853246670), StringResources.GetString(-853276549));
    language.AddText(StringResources.GetString(-853249298), StringResources.GetString(-853276569));
    language.AddText(StringResources.GetString(-853249347), StringResources.GetString(-853276582));
    language.AddText(StringResources.GetString(-853249391), StringResources.GetString(-853276594));
    language.AddText(StringResources.GetString(-853249436), StringResources.GetString(-853276605));
    language.AddText(StringResources.GetString(-853249490), StringResources.GetString(-853276624));
    language.AddText(StringResources.GetString(-853249044), StringResources.GetString(-853276640));
    language.AddText(StringResources.GetString(-853249089), StringResources.GetString(-853276655));
    language.AddText(StringResources.GetString(-853249135), StringResources.GetString(-853276667));
    language.AddText(StringResources.GetString(-853249182), StringResources.GetString(-853276172));
    language.AddText(StringResources.GetString(-853249232), StringResources.GetString(-853276182));
    language.AddText(StringResources.GetString(-853249276), StringResources.GetString(-853276199));
    language.AddText(StringResources.GetString(-853249837), StringResources.GetString(-853276215));
    language.AddText(StringResources.GetString(-853249888), StringResources.GetString(-853276225));
    language.AddText(StringResources.GetString(-853249937), StringResources.GetString(-853276241));
    language.AddText(StringResources.GetString(-853249988), StringResources.GetString(-853276259));
    language.AddText(StringResources.GetString(-853250033), StringResources.GetString(-853276269));
    language.AddText(StringResources.GetString(-853249572), StringResources.GetString(-853276287));
    language.AddText(StringResources.GetString(-853249620), StringResources.GetString(-853276300));
    language.AddText(StringResources.GetString(-853249666), StringResources.GetString(-853276315));
    language.AddText(StringResources.GetString(-853249710), StringResources.GetString(-853276328));
    language.AddText(StringResources.GetString(-853249755), StringResources.GetString(-853276340));
    language.AddText(StringResources.GetString(-853248260), StringResources.GetString(-853276357));
    // Second use of -853276507, so this key and the earlier one share one string; editing that
    // record changes both entries.
    language.AddText(StringResources.GetString(-853248303), StringResources.GetString(-853276507));
    language.AddText(StringResources.GetString(-853248350), StringResources.GetString(-853276375));
    language.AddText(StringResources.GetString(-853248397), StringResources.GetString(-853276385));
    language.AddText(StringResources.GetString(-853248447), StringResources.GetString(-853276398));
    language.AddText(StringResources.GetString(-853248492), StringResources.GetString(-853276416));
    language.AddText(StringResources.GetString(-853248025), StringResources.GetString(-853274890));
    language.AddText(StringResources.GetString(-853248069), StringResources.GetString(-853274907));
    language.AddText(StringResources.GetString(-853248120), StringResources.GetString(-853274917));
    language.AddText(StringResources.GetString(-853248165), StringResources.GetString(-853274935));
    language.AddText(StringResources.GetString(-853248206), StringResources.GetString(-853274947));
    language.AddText(StringResources.GetString(-853248771), StringResources.GetString(-853274957));
    language.AddText(StringResources.GetString(-853248810), StringResources.GetString(-853274969));
    language.AddText(StringResources.GetString(-853248853), StringResources.GetString(-853274981));
    language.AddText(StringResources.GetString(-853248911), StringResources.GetString(-853274998));
    language.AddText(StringResources.GetString(-853248955), StringResources.GetString(-853275015));
    language.AddText(StringResources.GetString(-853249000), StringResources.GetString(-853275031));
    language.AddText(StringResources.GetString(-853248537), StringResources.GetString(-853275047));
    language.AddText(StringResources.GetString(-853248586), StringResources.GetString(-853275057));
    language.AddText(StringResources.GetString(-853248647), StringResources.GetString(-853275079));
    language.AddText(StringResources.GetString(-853248695), StringResources.GetString(-853275092));
    language.AddText(StringResources.GetString(-853248739), StringResources.GetString(-853275101));
    language.AddText(StringResources.GetString(-853251349), StringResources.GetString(-853275120));
    language.AddText(StringResources.GetString(-853251400), StringResources.GetString(-853275130));
    language.AddText(StringResources.GetString(-853251444), StringResources.GetString(-853274635));
    language.AddText(StringResources.GetString(-853251488), StringResources.GetString(-853274648));
    language.AddText(StringResources.GetString(-853251539), StringResources.GetString(-853274664));
    language.AddText(StringResources.GetString(-853251073), StringResources.GetString(-853274682));
    language.AddText(StringResources.GetString(-853251127), StringResources.GetString(-853274697));
    language.AddText(StringResources.GetString(-853251172), StringResources.GetString(-853274709));
    language.AddText(StringResources.GetString(-853251216), StringResources.GetString(-853274722));
    language.AddText(StringResources.GetString(-853251271), StringResources.GetString(-853274744));
    language.AddText(StringResources.GetString(-853251302), StringResources.GetString(-853274750));
    language.AddText(StringResources.GetString(-853251861), StringResources.GetString(-853274768));
    // The cache only ever gains entries, so every id fetched here stays cached for the life of the
    // process and never rereads the stream. A new pair needs an id whose XOR with -853255427 lands
    // on a record in the resource, because GetString reads whatever bytes sit at that position.
    language.AddText(StringResources.GetString(-853251917), StringResources.GetString(-853274785));
  }
}
