/*
 * Enumerates the countries a playlist type can be tied to, with 0 meaning no country. Each member
 * carries a LocalizedDescription key of the form STR_COUNTRY_..., a Russian Description caption
 * and a GUID string. These give three ways to label or identify a member besides its number.
 * Numbers are explicit and contiguous from 0 to 46, 47 members in all. Any int in that range
 * therefore casts to a named member, while 47 or more, or a negative number, gives an unnamed
 * value that Enum.IsDefined rejects.
 */
using System.ComponentModel;

namespace RALRATRO.Core.Playlist
{
    /// <summary>
    /// Определяет страну, где используется данный тип плейлиста.
    /// </summary>
    public enum Country
    {
        /// <summary>
        /// Zero is default(Country), so an unset Country field reads as Empty. Unlike the other
        /// members, it names no place, and its key ends in EMPTY.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_EMPTY")]
        [Description("Без страны")]
        [GuidAttribute("ed0465d7-d6de-4d1e-8f0d-aef7f3dc742b")]
        Empty = 0,
        /// <summary>
        /// Numbers rise by one in declaration order from here on, so each value's position in the
        /// list equals its number. For example, Russia is first after Empty and has value 1.
        /// Enum.GetValues returns members sorted by value, which here is the declared order.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_RUSSIA")]
        [Description("Россия")]
        [GuidAttribute("f7652bcc-4a4e-4657-8aff-837c9bc9a638")]
        Russia = 1,
        [LocalizedDescription("STR_COUNTRY_BELARUS")]
        [Description("Беларусь")]
        [GuidAttribute("d69ad1d3-0aae-4b6a-8fee-1890647615e3")]
        Belarus = 2,
        [LocalizedDescription("STR_COUNTRY_UKRAINE")]
        [Description("Украина")]
        [GuidAttribute("ca47f3d8-da07-4fa7-ab60-0d028ad15aa9")]
        Ukraine = 3,
        [LocalizedDescription("STR_COUNTRY_MOLDOVA")]
        [Description("Молдавия")]
        [GuidAttribute("c9f44283-e8c4-4491-b978-1bd3d22d04d6")]
        Moldova = 4,
        /// <summary>
        /// The member name is Usa, while the key is STR_COUNTRY_USA in capitals. Case-sensitive
        /// lookups built from member names would therefore not match the key.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_USA")]
        [Description("США")]
        [GuidAttribute("4487da3e-65a7-44ae-a96d-111561d95747")]
        Usa = 5,
        [LocalizedDescription("STR_COUNTRY_BULGARIA")]
        [Description("Болгария")]
        [GuidAttribute("2bb32b6f-290f-4170-9e04-178603fc6aa0")]
        Bulgaria = 6,
        [LocalizedDescription("STR_COUNTRY_GERMANY")]
        [Description("Германия")]
        [GuidAttribute("7cbfb35a-994c-4bef-abb1-209a4a7b079e")]
        Germany = 7,
        /// <summary>
        /// The name UK and its key both use capitals, as UAE does at the end.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_UK")]
        [Description("Великобритания")]
        [GuidAttribute("7dfeaf2b-2af9-4687-85e4-0313057f8dcf")]
        UK = 8,
        [LocalizedDescription("STR_COUNTRY_ITALY")]
        [Description("Италия")]
        [GuidAttribute("ab5599bc-abc8-4fce-9124-195d5b2686ca")]
        Italy = 9,
        [LocalizedDescription("STR_COUNTRY_JAPAN")]
        [Description("Япония")]
        [GuidAttribute("9204475c-d244-4c5f-b029-5d57546755c2")]
        Japan = 10,
        [LocalizedDescription("STR_COUNTRY_AUSTRALIA")]
        [Description("Австралия")]
        [GuidAttribute("7d309b55-372f-44d2-acbf-ad8186586bc1")]
        Australia = 11,
        [LocalizedDescription("STR_COUNTRY_AUSTRIA")]
        [Description("Австрия")]
        [GuidAttribute("7edc0396-f7bb-4d23-a4e9-f7d9ac3f3a56")]
        Austria = 12,
        [LocalizedDescription("STR_COUNTRY_GEORGIA")]
        [Description("Грузия")]
        [GuidAttribute("4fab4e2c-77a8-4128-87d1-71e638bd9f1d")]
        Georgia = 13,
        [LocalizedDescription("STR_COUNTRY_LATVIA")]
        [Description("Латвия")]
        [GuidAttribute("4b51db65-b0a4-4d6b-87a3-773ef2ee1bd0")]
        Latvia = 14,
        /// <summary>
        /// The member name is Czech and the key is STR_COUNTRY_CZECH, so key and name share the
        /// same stem.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_CZECH")]
        [Description("Чехия")]
        [GuidAttribute("ac75d1b4-ae30-4e48-a727-ecea9a8e1cee")]
        Czech = 15,
        [LocalizedDescription("STR_COUNTRY_CHINA")]
        [Description("Китай")]
        [GuidAttribute("46ca8fa1-58f7-48ea-868e-520d352cf29b")]
        China = 16,
        [LocalizedDescription("STR_COUNTRY_ARGENTINA")]
        [Description("Аргентина")]
        [GuidAttribute("e2d2c5d3-7a40-42ab-936e-46d1bb8093de")]
        Argentina = 17,
        [LocalizedDescription("STR_COUNTRY_BELGIUM")]
        [Description("Бельгия")]
        [GuidAttribute("bd34bd84-dc5c-43d5-9b4f-1d0e296521cf")]
        Belgium = 18,
        [LocalizedDescription("STR_COUNTRY_BRAZIL")]
        [Description("Бразилия")]
        [GuidAttribute("a320060a-b57f-40fd-97cd-221284e3a8e2")]
        Brazil = 19,
        [LocalizedDescription("STR_COUNTRY_HUNGARY")]
        [Description("Венгрия")]
        [GuidAttribute("d5ab363c-4454-4c61-9741-abff5429e49b")]
        Hungary = 20,
        [LocalizedDescription("STR_COUNTRY_GREECE")]
        [Description("Греция")]
        [GuidAttribute("2d1a0871-61bd-47ef-a933-418704df5224")]
        Greece = 21,
        [LocalizedDescription("STR_COUNTRY_FRANCE")]
        [Description("Франция")]
        [GuidAttribute("bc8cda60-b57d-4d58-b272-7b9ab6a712ee")]
        France = 22,
        /// <summary>
        /// Numbers in the middle of the list are fixed by the explicit assignments. Reordering
        /// these lines changes neither India's value of 23 nor any other value.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_INDIA")]
        [Description("Индия")]
        [GuidAttribute("1c46487f-df37-4b84-bd87-014b27f03364")]
        India = 23,
        [LocalizedDescription("STR_COUNTRY_SPAIN")]
        [Description("Испания")]
        [GuidAttribute("7bd2077a-5af9-48be-8950-ded25fc3161a")]
        Spain = 24,
        [LocalizedDescription("STR_COUNTRY_NETHERLANDS")]
        [Description("Нидерланды")]
        [GuidAttribute("7ed978ba-f541-4967-93c7-bc0b2e80d9bc")]
        Netherlands = 25,
        [LocalizedDescription("STR_COUNTRY_NORWAY")]
        [Description("Норвегия")]
        [GuidAttribute("b7f44cb6-0fa9-47be-863a-2f1fdc77a26d")]
        Norway = 26,
        [LocalizedDescription("STR_COUNTRY_POLAND")]
        [Description("Польша")]
        [GuidAttribute("cff21821-2299-4840-8fab-e923dd2ed861")]
        Poland = 27,
        [LocalizedDescription("STR_COUNTRY_SLOVENIA")]
        [Description("Словения")]
        [GuidAttribute("c14280b4-476f-42a8-83d5-02b4b7c5e91a")]
        Slovenia = 28,
        [LocalizedDescription("STR_COUNTRY_DENMARK")]
        [Description("Дания")]
        [GuidAttribute("7d497121-ab7e-402e-8802-379559792108")]
        Denmark = 29,
        [LocalizedDescription("STR_COUNTRY_SWITZERLAND")]
        [Description("Швейцария")]
        [GuidAttribute("9b872028-4618-4ca7-afc2-eb68cffff6f9")]
        Switzerland = 30,
        [LocalizedDescription("STR_COUNTRY_IRELAND")]
        [Description("Ирландия")]
        [GuidAttribute("2252239c-e44f-4efd-baab-0ff3b83911e9")]
        Ireland = 31,
        [LocalizedDescription("STR_COUNTRY_CANADA")]
        [Description("Канада")]
        [GuidAttribute("e1d52dcb-7ee0-4ed5-98e8-c7a5cfedd57b")]
        Canada = 32,
        [LocalizedDescription("STR_COUNTRY_SINGAPORE")]
        [Description("Сингапур")]
        [GuidAttribute("d3976939-9854-4e8d-ae07-0e850756c28c")]
        Singapore = 33,
        [LocalizedDescription("STR_COUNTRY_ICELAND")]
        [Description("Исландия")]
        [GuidAttribute("b0b14b09-0e70-478e-9e88-b37b8314bd6c")]
        Iceland = 34,
        [LocalizedDescription("STR_COUNTRY_LITHUANIA")]
        [Description("Литва")]
        [GuidAttribute("14c0bbfb-9a6b-47c0-9f51-965cbb94fed6")]
        Lithuania = 35,
        /// <summary>
        /// The member Macedonia has value 36, and its key follows the member name.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_MACEDONIA")]
        [Description("Македония")]
        [GuidAttribute("454c59dd-ed3f-4e4f-80cf-7e93ff8f9a81")]
        Macedonia = 36,
        [LocalizedDescription("STR_COUNTRY_PORTUGAL")]
        [Description("Португалия")]
        [GuidAttribute("4bdd454b-f4d1-4545-80f6-09ca7040185d")]
        Portugal = 37,
        [LocalizedDescription("STR_COUNTRY_ROMANIA")]
        [Description("Румыния")]
        [GuidAttribute("cc2db6b8-f439-4efc-9d91-e374f18d8b5a")]
        Romania = 38,
        [LocalizedDescription("STR_COUNTRY_SERBIA")]
        [Description("Сербия")]
        [GuidAttribute("46396003-8e69-4f51-a7b0-5dadd0bd5820")]
        Serbia = 39,
        [LocalizedDescription("STR_COUNTRY_SLOVAKIA")]
        [Description("Словакия")]
        [GuidAttribute("093e4e31-ae6a-4c94-aa16-00db0b0cadd4")]
        Slovakia = 40,
        [LocalizedDescription("STR_COUNTRY_SWEDEN")]
        [Description("Швеция")]
        [GuidAttribute("1b940c39-080e-4fb7-8596-6185cca8c8ea")]
        Sweden = 41,
        [LocalizedDescription("STR_COUNTRY_ESTONIA")]
        [Description("Эстония")]
        [GuidAttribute("892d2550-a87f-4c77-9911-4276ab7acc95")]
        Estonia = 42,
        [LocalizedDescription("STR_COUNTRY_KAZAKHSTAN")]
        [Description("Казахстан")]
        [GuidAttribute("9f28a0f1-3c2a-430a-aed8-aaccac0ff952")]
        Kazakhstan = 43,
        /// <summary>
        /// Africa has value 44. Like every other member, it has its own key and GUID.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_AFRICA")]
        [Description("Африка")]
        [GuidAttribute("e0e73c0b-3d2f-4a6a-90aa-e2305059dfc6")]
        Africa = 44,
        [LocalizedDescription("STR_COUNTRY_ARMENIA")]
        [Description("Армения")]
        [GuidAttribute("13530b81-8e5b-4944-b97b-f9648b60ae24")]
        Armenia = 45,
        /// <summary>
        /// UAE = 46 is the highest value, so a new member would take 47. The trailing comma after
        /// it is legal C#, so appending a member needs no edit to this line.
        /// </summary>
        [LocalizedDescription("STR_COUNTRY_UAE")]
        [Description("ОАЭ")]
        [GuidAttribute("6aae40a4-9f95-401d-81d2-42b94189a46e")]
        UAE = 46,
    }
}
