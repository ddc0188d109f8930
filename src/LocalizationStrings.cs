/*
 * Fills a Language object with a fixed table of Russian interface texts by calling its AddText
 * method once per entry, each call giving a key and the text for that key. Most keys are constants
 * from UI, and most texts are string literals written inline, so their wording can be read and
 * changed right here. Many entries instead obtain both key and text from StringResources.GetString
 * with an integer argument, so their wording is resolved at run time through StringResources
 * rather than written in these lines. The class keeps no state of its own. Everything it produces
 * goes into the Language passed in, in the order the calls appear.
 */
using RALRATRO.Core.Localize;

/// <summary>
/// Holds only the static method below and declares no fields, so a caller needs no instance and
/// nothing is kept between calls.
/// </summary>
internal sealed class LocalizationStrings
{
    /// <summary>
    /// Задает дефолтную локализацию.
    /// </summary>
    /// <param name="lang">Локализация.</param>
    internal static void ApplyLocalizedStrings(Language lang)
    {
        // The UI-keyed entries run roughly in alphabetical order of constant name, from STR_ABOUT
        // to STR_WEB, but not strictly: STR_BITRATE comes before STR_BETWEEN, and the two
        // integrated-player keys sit after STR_COPYRIGHT. A new key can be placed by name for
        // readability. Each call in this method stands on its own and takes nothing from the calls
        // around it.
        lang.AddText(UI.STR_ABOUT, "О программе");
        lang.AddText(UI.STR_ADD_AUDIO, "Добавить аудио");
        lang.AddText(UI.STR_ADD_CATEGORY, "Добавить каталог");
        lang.AddText(UI.STR_ADD_FAVORITES, "Добавить избранное");
        lang.AddText(UI.STR_ADD_GROUP, "Добавить группу");
        lang.AddText(UI.STR_ADD_VIDEO, "Добавить видео");
        lang.AddText(UI.STR_ALL, "Все");
        lang.AddText(UI.STR_ALLOW_MULTIPLE_INSTANCES, "Разрешить запуск нескольких экземпляров программы");
        // The whole sentence is one literal, and AddText receives it exactly as written, final
        // full stop included. Unlike the two-part entry further down, nothing is joined here.
        lang.AddText(UI.STR_ALLOW_REPORT, "Разрешить подключение к серверу статистики и отправку анонимной информации о просмотре каналов. В отчете нет никакой личной информации, по которой можно идентифицировать пользователя.");
        lang.AddText(UI.STR_ALWAYS_ON_TOP, "Поверх остальных окон");
        lang.AddText(UI.STR_ANSWER_DELETE, "Выбранный элемент плейлиста будет удален. Продолжить?");
        lang.AddText(UI.STR_ANSWER_NOTIFY, "Где будет отображаться иконка программы?");
        lang.AddText(UI.STR_APPLICATION_INSTALL_FOLDER, "Папка с программой:");
        // The square brackets are part of the stored text, as they are for STR_VIDEO and STR_NEW
        // further down. Whatever displays this value will display the brackets too.
        lang.AddText(UI.STR_AUDIO, "[Аудио]");
        lang.AddText(UI.STR_AUTHOR, "Автор:");
        lang.AddText(UI.STR_BITRATE, "Битрейт:");
        lang.AddText(UI.STR_BETWEEN, "между");
        lang.AddText(UI.STR_BOTTOM, "Внизу");
        // The literal ends with a colon and then a space, and that trailing space is kept in the
        // stored value. Anything placed directly after this text therefore stays separated from
        // it, so keep the space when rewording.
        lang.AddText(UI.STR_BROKEN_CHANNEL, "Ошибка воспроизведения: ");
        lang.AddText(UI.STR_BUFFERING, "Буферизация...");
        lang.AddText(UI.STR_BUILD_DATE, "Дата создания:");
        lang.AddText(UI.STR_CANCEL, "Отмена");
        lang.AddText(UI.STR_CATEGORIES, "Каталоги");
        // Here both arguments come from StringResources.GetString, each integer picking one entry,
        // so neither the key nor the text is visible in this method. To change such a pair, find
        // its entries through StringResources instead of editing this line. The same pattern
        // appears on the next line and again after STR_FULL_SCREEN.
        lang.AddText(StringResources.GetString(-853256965), StringResources.GetString(-853256988));
        lang.AddText(StringResources.GetString(-853257009), StringResources.GetString(-853257040));
        lang.AddText(UI.STR_CATEGORY_NAME, "Имя каталога:");
        lang.AddText(UI.STR_CATEGORY_ROOT, "Корневой каталог");
        lang.AddText(UI.STR_CATEGORY_TREE, "Дерево каталогов");
        lang.AddText(UI.STR_CHANNEL_SITE, "Сайт канала:");
        lang.AddText(UI.STR_CHANNEL_WEB, "Страница канала:");
        lang.AddText(UI.STR_CHANNELS, "Каналов");
        // STR_CHECK_NEW_PLAYLIST and STR_LOAD_NEW_PLAYLIST are separate keys that receive the same
        // text. Changing the wording of one does not change the other.
        lang.AddText(UI.STR_CHECK_NEW_PLAYLIST, "Новый плейлист");
        lang.AddText(UI.STR_CHECK_NEW_VERSIONS, "Выход новой версии");
        lang.AddText(UI.STR_CHECK_UPDATES, "Проверить наличие обновлений");
        lang.AddText(UI.STR_CLOSE, "Закрыть");
        lang.AddText(UI.STR_CONDITION, "Условие");
        lang.AddText(UI.STR_CONFIG_LOCATION, "Расположение конфигурации:");
        lang.AddText(UI.STR_CONFIRM, "Подтверждение");
        lang.AddText(UI.STR_COPYRIGHT, "Правообладатель:");
        // This text is built from two literals joined with +; the first part ends with the space
        // between the words on either side of the join.
        lang.AddText(UI.STR_INTEGRATED_PLAYER_NOT_AVAILABLE, "Интегрированный видеопроигрыватель недоступен, возможно возникла ошибка во "
+ "время обращения к видеоплееру Shockwave Flash.");
        // STR_INTEGRATED_PLAYER_UNAVAILABLE and STR_INTEGRATED_PLAYER_NOT_AVAILABLE just above
        // have similar names but map to different texts. This one also says that an external
        // player is used instead, so check which key you mean before editing.
        lang.AddText(UI.STR_INTEGRATED_PLAYER_UNAVAILABLE, "Интегрированный видеопроигрыватель недоступен. Используется внешний проигрыватель.");
        lang.AddText(UI.STR_CUSTOM, "Произвольный:");
        lang.AddText(UI.STR_DESCRIPTION, "Описание:");
        lang.AddText(UI.STR_DISPLAY, "Разрешение:");
        lang.AddText(UI.STR_DISPLAYING, "Отображение:");
        lang.AddText(UI.STR_EDIT, "Изменить");
        // STR_EDIT and STR_EDIT2 are distinct keys holding two different Russian verbs for
        // editing. They are not copies of each other, so each must be changed on its own.
        lang.AddText(UI.STR_EDIT2, "Редактировать");
        lang.AddText(UI.STR_ELEMENT_EXISTS, "Такой элемент уже существует");
        lang.AddText(UI.STR_ENABLE_GROUPING, "Объединять одинаковые каналы из разных источников");
        lang.AddText(UI.STR_ENDED, "Окончание");
        lang.AddText(UI.STR_ENTER_NAME, "Введите имя");
        lang.AddText(UI.STR_ENTER_NAME_URL, "Введите имя и адрес");
        lang.AddText(UI.STR_ERROR, "Ошибка");
        lang.AddText(UI.STR_EXIT, "Выход");
        lang.AddText(UI.STR_FAVORITES, "Избранное");
        lang.AddText(UI.STR_FILE, "Файл");
        lang.AddText(UI.STR_FIND, "Найти");
        lang.AddText(UI.STR_FULL_SCREEN, "Полный экран");
        // A single run-time lookup pair placed between literal entries. As with the earlier pairs,
        // the two integers select the key and the text through StringResources.GetString.
        lang.AddText(StringResources.GetString(-853259939), StringResources.GetString(-853259953));
        lang.AddText(UI.STR_GREATER, "Больше");
        lang.AddText(UI.STR_GROUP_FILTER, "Фильтр групп:");
        lang.AddText(UI.STR_GROUP_NAME, "Имя группы:");
        lang.AddText(UI.STR_GROUPING, "Объединение");
        lang.AddText(UI.STR_GROUPS, "Групп");
        lang.AddText(UI.STR_HELP, "Справка");
        lang.AddText(UI.STR_INFO_NOTIFY, "Информация для регистрации иконки в системном трее:");
        lang.AddText(UI.STR_INFORMATION, "Информация");
        lang.AddText(UI.STR_INSTALLED_LANGUAGES, "Установленные языки:");
        lang.AddText(UI.STR_INVALID_PARAMS, "Невозможно выполнить операцию с данными значениями");
        lang.AddText(UI.STR_LANGUAGE, "Язык:");
        lang.AddText(UI.STR_LESS, "Меньше");
        lang.AddText(UI.STR_LOAD_NEW_PLAYLIST, "Новый плейлист");
        lang.AddText(UI.STR_LOADING, "Загрузка...");
        lang.AddText(UI.STR_LOCALIZATION, "Локализация");
        lang.AddText(UI.STR_LOCATION, "Размещение");
        lang.AddText(UI.STR_MINIMIZE, "Свернуть");
        lang.AddText(UI.STR_MOVE, "Переместить");
        lang.AddText(UI.STR_MUTE, "Включить/Отключить звук");
        // STR_NAME and STR_TITLE, further down, both get the text "Имя:" yet remain two separate
        // keys. Editing one leaves the other as it is.
        lang.AddText(UI.STR_NAME, "Имя:");
        // This literal also ends with a colon and a trailing space, which stays in the stored
        // value. Keep it if the wording changes so that anything placed right after the text stays
        // apart from it.
        lang.AddText(UI.STR_NEED_INSTALL, "Требуется установка Microsoft Windows Media Player, загрузить приложение по адресу: ");
        lang.AddText(UI.STR_NEW, "[НОВЫЙ]");
        // STR_NEW_AUDIO, like STR_NEW_VIDEO below, ends with a space inside the literal. The space
        // is part of the value AddText receives, so anything placed right after these words stays
        // separated; keep it when rewording.
        lang.AddText(UI.STR_NEW_AUDIO, "Новое аудио ");
        lang.AddText(UI.STR_NEW_CATEGORY, "Новый каталог");
        lang.AddText(UI.STR_NEW_GROUP, "Новая группа");
        lang.AddText(UI.STR_NEW_PLAYLIST_AVAILABLE, "Доступен новый плейлист на сервере, загрузить?");
        lang.AddText(UI.STR_NEW_VERSION_AVAILABLE, "Доступна новая версия программы, перейти на сайт?");
        lang.AddText(UI.STR_NEW_VIDEO, "Новое видео ");
        lang.AddText(UI.STR_NO_UPDATES, "Обновления не найдены");
        lang.AddText(UI.STR_NOT_INSTALLED, "Не установлен");
        lang.AddText(UI.STR_NOTIFICATION_AREA, "В панели уведомлений");
        lang.AddText(UI.STR_OFFLINE, "Оффлайн");
        // The text is the Latin letters OK rather than a Russian word. It is passed to AddText as
        // given, like every other literal here.
        lang.AddText(UI.STR_OK, "OK");
        lang.AddText(UI.STR_ONLINE, "Онлайн");
        lang.AddText(UI.STR_OPEN_FOLDER, "Папка для открытия:");
        lang.AddText(UI.STR_OPENING, "Открытие...");
        lang.AddText(UI.STR_PAUSED, "Пауза");
        lang.AddText(UI.STR_PLAY, "Воспроизведение");
        lang.AddText(UI.STR_PLAYER_CONTROLS, "при активном плеере");
        lang.AddText(UI.STR_PLAYING, "Воспроизводится...");
        lang.AddText(UI.STR_PLAYLIST, "Плейлист");
        lang.AddText(UI.STR_PREFERENCES, "Настройки");
        lang.AddText(UI.STR_QUESTION, "Вопрос");
        lang.AddText(UI.STR_REMOVE, "Удалить");
        lang.AddText(UI.STR_RESTORE_DEFAULTS, "Восстановить исходные");
        lang.AddText(UI.STR_SAVE, "Сохранить");
        lang.AddText(UI.STR_SEARCH_FOR_TEXT, "Искать строку:");
        lang.AddText(UI.STR_SELECT_CATEGORY, "Выберите каталог");
        lang.AddText(UI.STR_SELECT_GROUP, "Выберите группу");
        lang.AddText(UI.STR_SETTING_INFO, "Настройка информации");
        lang.AddText(UI.STR_SHOW_BITRATE, "Показывать примерный битрейт");
        lang.AddText(UI.STR_SHOW_CATEGORIES, "Показывать каталоги");
        lang.AddText(UI.STR_SHOW_CATEGORIES_IN_PLAYLIST, "Отображать каталоги в плейлисте");
        lang.AddText(UI.STR_SHOW_CHANNELS_WITH_BITRATE, "Выводить каналы с ведомым битрейтом в начале списка");
        lang.AddText(UI.STR_SHOW_COUNT, "Показывать количество каналов в каждом элементе списка плейлиста");
        lang.AddText(UI.STR_SHOW_ERRORS, "Не отображать каналы, битрейт которых больше");
        lang.AddText(UI.STR_SHOW_GROUPS, "Показывать группы");
        lang.AddText(UI.STR_SHOW_GROUPS_IN_PLAYLIST, "Отображать группы в плейлисте");
        lang.AddText(UI.STR_SHOW_GROUPS_IN_FAVORITES, "Отображать группы в избранном");
        lang.AddText(UI.STR_SHOW_HIDE, "Показать/Скрыть");
        lang.AddText(UI.STR_SKIN, "Скин:");
        lang.AddText(UI.STR_SKINS, "Скины:");
        lang.AddText(UI.STR_SOUND, "Звук");
        lang.AddText(UI.STR_STOP, "Стоп");
        lang.AddText(UI.STR_STOPPING, "Остановка...");
        lang.AddText(UI.STR_STRETCH_TO_FIT, "Растягивать по размеру");
        lang.AddText(UI.STR_SUPPORT_FORUM, "Форум поддержки:");
        lang.AddText(UI.STR_TASKBAR, "В панели задач");
        lang.AddText(UI.STR_TITLE, "Имя:");
        lang.AddText(UI.STR_TOP, "Вверху");
        lang.AddText(UI.STR_TOTAL, "Всего:");
        lang.AddText(UI.STR_TYPE, "Тип:");
        lang.AddText(UI.STR_URL, "Адрес:");
        lang.AddText(UI.STR_USER_PROFILE_FOLDER, "Папка профиля пользователя:");
        lang.AddText(UI.STR_VERSION, "Версия:");
        lang.AddText(UI.STR_VIDEO, "[Видео]");
        lang.AddText(UI.STR_VIEW, "Вид");
        lang.AddText(UI.STR_VOLUME, "Громкость");
        lang.AddText(UI.STR_WARNING, "Предупреждение");
        lang.AddText(UI.STR_WEB, "Сайт:");
        // From here to the end of the method every line has the same form: two
        // StringResources.GetString calls, the first for the key and the second for the text, 88
        // pairs in all. The integer arguments do not rise steadily from line to line, so their
        // position gives no guide to where a given pair sits; search by the number itself.
        lang.AddText(StringResources.GetString(-853247059), StringResources.GetString(-853247086));
        lang.AddText(StringResources.GetString(-853247117), StringResources.GetString(-853247148));
        lang.AddText(StringResources.GetString(-853247173), StringResources.GetString(-853247204));
        lang.AddText(StringResources.GetString(-853247223), StringResources.GetString(-853247764));
        lang.AddText(StringResources.GetString(-853247787), StringResources.GetString(-853247814));
        lang.AddText(StringResources.GetString(-853247853), StringResources.GetString(-853247886));
        lang.AddText(StringResources.GetString(-853247905), StringResources.GetString(-853247930));
        lang.AddText(StringResources.GetString(-853247961), StringResources.GetString(-853247986));
        lang.AddText(StringResources.GetString(-853247495), StringResources.GetString(-853247521));
        lang.AddText(StringResources.GetString(-853247550), StringResources.GetString(-853247574));
        lang.AddText(StringResources.GetString(-853247607), StringResources.GetString(-853247632));
        lang.AddText(StringResources.GetString(-853247647), StringResources.GetString(-853247679));
        lang.AddText(StringResources.GetString(-853247714), StringResources.GetString(-853246212));
        lang.AddText(StringResources.GetString(-853246237), StringResources.GetString(-853246262));
        lang.AddText(StringResources.GetString(-853246301), StringResources.GetString(-853246328));
        lang.AddText(StringResources.GetString(-853246337), StringResources.GetString(-853246365));
        lang.AddText(StringResources.GetString(-853246386), StringResources.GetString(-853246415));
        lang.AddText(StringResources.GetString(-853246432), StringResources.GetString(-853246463));
        lang.AddText(StringResources.GetString(-853245992), StringResources.GetString(-853246013));
        lang.AddText(StringResources.GetString(-853246034), StringResources.GetString(-853246063));
        lang.AddText(StringResources.GetString(-853246080), StringResources.GetString(-853246104));
        lang.AddText(StringResources.GetString(-853246113), StringResources.GetString(-853246143));
        lang.AddText(StringResources.GetString(-853246172), StringResources.GetString(-853246199));
        lang.AddText(StringResources.GetString(-853246726), StringResources.GetString(-853246755));
        lang.AddText(StringResources.GetString(-853246778), StringResources.GetString(-853246806));
        lang.AddText(StringResources.GetString(-853246847), StringResources.GetString(-853246870));
        lang.AddText(StringResources.GetString(-853246899), StringResources.GetString(-853246927));
        lang.AddText(StringResources.GetString(-853246948), StringResources.GetString(-853246467));
        lang.AddText(StringResources.GetString(-853246504), StringResources.GetString(-853246525));
        lang.AddText(StringResources.GetString(-853246558), StringResources.GetString(-853246595));
        lang.AddText(StringResources.GetString(-853246624), StringResources.GetString(-853246645));
        lang.AddText(StringResources.GetString(-853246670), StringResources.GetString(-853246707));
        // Each GetString result goes straight into AddText, and this method makes no null or empty
        // check, so whatever the lookup returns is exactly what the Language receives.
        lang.AddText(StringResources.GetString(-853249298), StringResources.GetString(-853249328));
        lang.AddText(StringResources.GetString(-853249347), StringResources.GetString(-853249372));
        lang.AddText(StringResources.GetString(-853249391), StringResources.GetString(-853249415));
        lang.AddText(StringResources.GetString(-853249436), StringResources.GetString(-853249463));
        lang.AddText(StringResources.GetString(-853249490), StringResources.GetString(-853249517));
        lang.AddText(StringResources.GetString(-853249044), StringResources.GetString(-853249072));
        lang.AddText(StringResources.GetString(-853249089), StringResources.GetString(-853249114));
        lang.AddText(StringResources.GetString(-853249135), StringResources.GetString(-853249153));
        lang.AddText(StringResources.GetString(-853249182), StringResources.GetString(-853249209));
        lang.AddText(StringResources.GetString(-853249232), StringResources.GetString(-853249253));
        lang.AddText(StringResources.GetString(-853249276), StringResources.GetString(-853249816));
        lang.AddText(StringResources.GetString(-853249837), StringResources.GetString(-853249867));
        lang.AddText(StringResources.GetString(-853249888), StringResources.GetString(-853249916));
        lang.AddText(StringResources.GetString(-853249937), StringResources.GetString(-853249967));
        lang.AddText(StringResources.GetString(-853249988), StringResources.GetString(-853250010));
        lang.AddText(StringResources.GetString(-853250033), StringResources.GetString(-853249551));
        lang.AddText(StringResources.GetString(-853249572), StringResources.GetString(-853249593));
        lang.AddText(StringResources.GetString(-853249620), StringResources.GetString(-853249647));
        lang.AddText(StringResources.GetString(-853249666), StringResources.GetString(-853249695));
        lang.AddText(StringResources.GetString(-853249710), StringResources.GetString(-853249734));
        lang.AddText(StringResources.GetString(-853249755), StringResources.GetString(-853249779));
        // Within each line, the first call supplies the key argument and the second supplies the
        // text. Swapping the two integers would register the text under the wrong role.
        lang.AddText(StringResources.GetString(-853248260), StringResources.GetString(-853248282));
        lang.AddText(StringResources.GetString(-853248303), StringResources.GetString(-853248327));
        lang.AddText(StringResources.GetString(-853248350), StringResources.GetString(-853248380));
        lang.AddText(StringResources.GetString(-853248397), StringResources.GetString(-853248422));
        lang.AddText(StringResources.GetString(-853248447), StringResources.GetString(-853248469));
        lang.AddText(StringResources.GetString(-853248492), StringResources.GetString(-853248002));
        lang.AddText(StringResources.GetString(-853248025), StringResources.GetString(-853248050));
        lang.AddText(StringResources.GetString(-853248069), StringResources.GetString(-853248099));
        lang.AddText(StringResources.GetString(-853248120), StringResources.GetString(-853248142));
        lang.AddText(StringResources.GetString(-853248165), StringResources.GetString(-853248189));
        lang.AddText(StringResources.GetString(-853248206), StringResources.GetString(-853248236));
        lang.AddText(StringResources.GetString(-853248771), StringResources.GetString(-853248795));
        lang.AddText(StringResources.GetString(-853248810), StringResources.GetString(-853248834));
        lang.AddText(StringResources.GetString(-853248853), StringResources.GetString(-853248882));
        lang.AddText(StringResources.GetString(-853248911), StringResources.GetString(-853248936));
        lang.AddText(StringResources.GetString(-853248955), StringResources.GetString(-853248983));
        lang.AddText(StringResources.GetString(-853249000), StringResources.GetString(-853248516));
        lang.AddText(StringResources.GetString(-853248537), StringResources.GetString(-853248567));
        lang.AddText(StringResources.GetString(-853248586), StringResources.GetString(-853248620));
        lang.AddText(StringResources.GetString(-853248647), StringResources.GetString(-853248672));
        lang.AddText(StringResources.GetString(-853248695), StringResources.GetString(-853248720));
        lang.AddText(StringResources.GetString(-853248739), StringResources.GetString(-853248762));
        lang.AddText(StringResources.GetString(-853251349), StringResources.GetString(-853251379));
        lang.AddText(StringResources.GetString(-853251400), StringResources.GetString(-853251421));
        lang.AddText(StringResources.GetString(-853251444), StringResources.GetString(-853251465));
        lang.AddText(StringResources.GetString(-853251488), StringResources.GetString(-853251516));
        lang.AddText(StringResources.GetString(-853251539), StringResources.GetString(-853251562));
        lang.AddText(StringResources.GetString(-853251073), StringResources.GetString(-853251104));
        lang.AddText(StringResources.GetString(-853251127), StringResources.GetString(-853251151));
        lang.AddText(StringResources.GetString(-853251172), StringResources.GetString(-853251193));
        lang.AddText(StringResources.GetString(-853251216), StringResources.GetString(-853251242));
        lang.AddText(StringResources.GetString(-853251271), StringResources.GetString(-853251289));
        lang.AddText(StringResources.GetString(-853251302), StringResources.GetString(-853251844));
        lang.AddText(StringResources.GetString(-853251861), StringResources.GetString(-853251882));
        // This is the last entry, and the method returns nothing. It clears nothing in lang before
        // or after the additions, so its only effect is the sequence of AddText calls above.
        lang.AddText(StringResources.GetString(-853251917), StringResources.GetString(-853251943));
    }
}
