/*
 * Two enums list the genre categories a playlist can be filed under, one for audio and one for
 * video. Every member carries three attributes: a LocalizedDescription resource key, a Russian
 * Description caption and a GUID string. Together these map each member to a key, a caption and an
 * identifier, alongside its explicit number. The two enums are separate types with overlapping
 * numbers and some shared resource keys, so a value from one must never be cast into the other.
 * For example, 1 is Various in CategoryAudio but Music in CategoryVideo.
 */
using System.ComponentModel;

namespace RALRATRO.Core.Playlist
{
    /// <summary>
    /// Audio genres have 26 members. Their numbers run 0 to 20, then 22, 23 and 26 to 28. The
    /// numbers 21, 24 and 25 name no member. Casting 21 to CategoryAudio gives an unnamed value
    /// that Enum.IsDefined rejects and that Enum.GetName maps to null. A loop from 0 to 25 would
    /// hit those three gaps and miss Alternative, ClassicRock and Metal, so enumerate with
    /// Enum.GetValues instead.
    /// </summary>
    public enum CategoryAudio
    {
        /// <summary>
        /// Zero is default(CategoryAudio), so an unset field reads as Empty, the general category.
        /// Its key STR_GENERAL is also used by CategoryVideo.Empty, but the two carry different
        /// GUIDs.
        /// </summary>
        [LocalizedDescription("STR_GENERAL")]
        [Description("Общие")]
        [GuidAttribute("af4f55eb-9fdb-4c68-af82-db9ea5a45b50")]
        Empty = 0,
        [LocalizedDescription("STR_CATEGORY_VARIOUS")]
        [Description("Разное")]
        [GuidAttribute("dcd11224-8731-4d55-84e9-b8377627e6f0")]
        Various = 1,
        [LocalizedDescription("STR_CATEGORY_ROCK")]
        [Description("Рок")]
        [GuidAttribute("229d0f9e-5986-441a-a665-fad6dc7ef3aa")]
        Rock = 2,
        [LocalizedDescription("STR_CATEGORY_CLASSICAL")]
        [Description("Классика")]
        [GuidAttribute("d27bf53f-204a-4ea3-953d-8d4c7875589c")]
        Classical = 3,
        [LocalizedDescription("STR_CATEGORY_DISCO")]
        [Description("Диско")]
        [GuidAttribute("aa53f06d-df97-49c7-96b8-99af76b81881")]
        Disco = 4,
        [LocalizedDescription("STR_CATEGORY_DANCE")]
        [Description("Танцевальная/Клубная")]
        [GuidAttribute("d7c3154f-3f7a-4e2b-a37d-1b4f7de5a566")]
        Dance = 5,
        [LocalizedDescription("STR_CATEGORY_POP")]
        [Description("Поп")]
        [GuidAttribute("0cedef73-80a1-4c0f-a5f7-07e520f180ab")]
        Pop = 6,
        [LocalizedDescription("STR_CATEGORY_ELECTRONIC")]
        [Description("Электронная")]
        [GuidAttribute("50006a3c-129b-48fa-b791-a6eb9f241b07")]
        Electronic = 7,
        [LocalizedDescription("STR_CATEGORY_RADIO")]
        [Description("Радио")]
        [GuidAttribute("a7d906a8-0a39-42c7-bb42-74f6697f240a")]
        Radio = 8,
        [LocalizedDescription("STR_CATEGORY_RETRO")]
        [Description("Ретро")]
        [GuidAttribute("ec838bd3-83c6-48aa-968d-90175424e397")]
        Retro = 9,
        [LocalizedDescription("STR_CATEGORY_POP_ROCK")]
        [Description("Поп-Рок")]
        [GuidAttribute("7d98f381-df09-4e0e-9c41-bb59e31408a9")]
        PopRock = 10,
        [LocalizedDescription("STR_CATEGORY_RELAX")]
        [Description("Фоновая/Релакс")]
        [GuidAttribute("be3e3c81-9e4b-453c-883d-e5519bcda7af")]
        Relax = 11,
        [LocalizedDescription("STR_CATEGORY_ARTISTS")]
        [Description("Исполнители")]
        [GuidAttribute("cb8cfcd8-9d30-4596-880c-515bd1841531")]
        Artists = 12,
        [LocalizedDescription("STR_CATEGORY_HUMOR")]
        [Description("Юмор")]
        [GuidAttribute("fc4e6a5f-1931-44c0-88e7-ade097cb22a1")]
        Humor = 13,
        [LocalizedDescription("STR_CATEGORY_WORLD")]
        [Description("Этническая")]
        [GuidAttribute("eb311b99-9393-463d-8c4e-3538eea6cec6")]
        World = 14,
        /// <summary>
        /// This key and caption match CategoryVideo.Children, but the number here is 15 and there
        /// it is 7. Only the key is shared, not the value.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_CHILDREN")]
        [Description("Детские")]
        [GuidAttribute("db50a6dd-f1e7-4cd4-a3bd-186918b8bc9b")]
        Children = 15,
        /// <summary>
        /// The key is STR_CATEGORY_COUNTRY_MUSIC and does not follow the member name, so keys
        /// cannot be derived from member names.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_COUNTRY_MUSIC")]
        [Description("Кантри")]
        [GuidAttribute("befc280a-1839-451e-b9e4-d9fa82311e2b")]
        Country = 16,
        [LocalizedDescription("STR_CATEGORY_FOLK")]
        [Description("Фольклорная")]
        [GuidAttribute("a6a565c0-7e6e-4e9f-99ee-05470950900a")]
        Folk = 17,
        [LocalizedDescription("STR_CATEGORY_CHANSON")]
        [Description("Шансон")]
        [GuidAttribute("0ae20001-0692-455a-8b46-533990159e3f")]
        Chanson = 18,
        [LocalizedDescription("STR_CATEGORY_SPOKEN")]
        [Description("Разговорный")]
        [GuidAttribute("4ef16fee-8f3f-449f-8614-0e1f033bbc67")]
        Spoken = 19,
        [LocalizedDescription("STR_CATEGORY_INSTRUMENTAL")]
        [Description("Инструментальная")]
        [GuidAttribute("c7bb23b1-14bc-45da-88f8-1f86be2169c5")]
        Instrumental = 20,
        /// <summary>
        /// The number jumps from 20 to 22 here. Because the numbers are explicit, adding a member
        /// for 21 would leave every existing value unchanged.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_JAZZ_BLUES")]
        [Description("Джаз и Блюз")]
        [GuidAttribute("b2b8a64e-9848-43aa-bc15-a9e16c598e48")]
        JazzBlues = 22,
        [LocalizedDescription("STR_CATEGORY_RAP_HIP_RNB")]
        [Description("Рэп/Хип-хоп/R'n'B/Регги")]
        [GuidAttribute("4be2fcc9-ca3e-4b66-a509-87eab1be6ef1")]
        RapHipRnb = 23,
        /// <summary>
        /// The numbers 24 and 25 are skipped before this member. Like 21, they are free for new
        /// members without renumbering anything else.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_ALTERNATIVE")]
        [Description("Альтернатива")]
        [GuidAttribute("f1ea6e51-9e28-4073-864b-2a30f30dbce9")]
        Alternative = 26,
        [LocalizedDescription("STR_CATEGORY_CLASSICROCK")]
        [Description("Классический рок")]
        [GuidAttribute("be8d2e1b-fc72-43fb-80d0-8e5a0cfaf42a")]
        ClassicRock = 27,
        /// <summary>
        /// At 28, Metal is the highest audio value, so the next number past the end is 29.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_METAL")]
        [Description("Хард-рок и метал")]
        [GuidAttribute("d708f470-c7bd-4678-96f6-456ee6c6bf91")]
        Metal = 28
    }
    /// <summary>
    /// Video genres have 17 members numbered 0 to 16 with no gaps. Casting any int from 0 through
    /// 16 yields a named member, and a cast of 17 or more does not.
    /// </summary>
    public enum CategoryVideo
    {
        /// <summary>
        /// This is the default value, like the audio Empty. It shares the STR_GENERAL key with
        /// CategoryVideo's counterpart in CategoryAudio, but its GUID is its own.
        /// </summary>
        [LocalizedDescription("STR_GENERAL")]
        [Description("Общие")]
        [GuidAttribute("b53eb997-4181-4604-8503-805c31f2404a")]
        Empty = 0,
        [LocalizedDescription("STR_CATEGORY_MUSIC")]
        [Description("Музыка")]
        [GuidAttribute("c21247a5-6724-44e6-b885-0cc5838d1c51")]
        Music = 1,
        [LocalizedDescription("STR_CATEGORY_NEWS")]
        [Description("Новости")]
        [GuidAttribute("0750cc53-8236-4dde-857c-191a4938e34d")]
        News = 2,
        [LocalizedDescription("STR_CATEGORY_TV")]
        [Description("Телевидение")]
        [GuidAttribute("8167242a-51eb-45f0-8a52-28f13bd5979a")]
        TV = 3,
        [LocalizedDescription("STR_CATEGORY_MOVIES")]
        [Description("Фильмы")]
        [GuidAttribute("1bd8d5a7-36df-42fd-bd00-1467c7ac547a")]
        Movies = 4,
        [LocalizedDescription("STR_CATEGORY_SPORT")]
        [Description("Спорт")]
        [GuidAttribute("37ae2726-ca12-4261-89b4-a74e9eff436a")]
        Sport = 5,
        [LocalizedDescription("STR_CATEGORY_ENTERTAINMENT")]
        [Description("Развлечения")]
        [GuidAttribute("fd403205-8061-43b7-8e17-92631bc2f0a9")]
        Entertainment = 6,
        [LocalizedDescription("STR_CATEGORY_CHILDREN")]
        [Description("Детские")]
        [GuidAttribute("38225645-e35d-4c0c-b420-40f2d0982b75")]
        Children = 7,
        /// <summary>
        /// The key STR_CATEGORY_CAMERAS differs from the member name Webcams, so renaming either
        /// one does not change the other.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_CAMERAS")]
        [Description("Вебкамеры")]
        [GuidAttribute("d0444aff-8473-460c-8f3c-36053035c454")]
        Webcams = 8,
        [LocalizedDescription("STR_CATEGORY_HOBBY")]
        [Description("Увлечения")]
        [GuidAttribute("bb5b4e02-ced0-4926-8dfb-fec37785c629")]
        Hobby = 9,
        [LocalizedDescription("STR_CATEGORY_SCIENCE")]
        [Description("Познавательные")]
        [GuidAttribute("e27f2e55-1e5a-454f-93b8-67cebd72d187")]
        Science = 10,
        [LocalizedDescription("STR_CATEGORY_INFORMATIONAL")]
        [Description("Информационные")]
        [GuidAttribute("a36ce37c-6108-4f0a-97f2-dc7dcfb1a107")]
        Informational = 11,
        /// <summary>
        /// The key STR_CATEGORY_REGIONS likewise differs from the member name Regional.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_REGIONS")]
        [Description("Региональные")]
        [GuidAttribute("b7d5c330-68b3-4a54-90b3-98bfb2f7e312")]
        Regional = 12,
        [LocalizedDescription("STR_CATEGORY_BUSINESS")]
        [Description("Новости бизнеса")]
        [GuidAttribute("17cccfdb-1882-4597-a31b-5d37f923ecf3")]
        Business = 13,
        [LocalizedDescription("STR_CATEGORY_EDUCATIONAL")]
        [Description("Образовательные")]
        [GuidAttribute("fc8f57d1-b02d-4356-b270-722ff5758c1c")]
        Educational = 14,
        [LocalizedDescription("STR_CATEGORY_WEATHER")]
        [Description("Погода")]
        [GuidAttribute("1e743e2e-2292-4cdc-a565-363e30111809")]
        Weather = 15,
        /// <summary>
        /// Shopping = 16 is the highest video value, so the next free number is 17.
        /// </summary>
        [LocalizedDescription("STR_CATEGORY_SHOPPING")]
        [Description("Шоппинг")]
        [GuidAttribute("c26064cf-8a1c-44c5-95e2-535795722693")]
        Shopping = 16
    }
}
