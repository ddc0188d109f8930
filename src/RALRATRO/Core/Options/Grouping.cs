/*
 * Ways to group playlist entries: none, by country, by category, or by both in either order. Each
 * carries a localization key and a default Description text, which Utils.GetDescription returns.
 */
using System.ComponentModel;

namespace RALRATRO.Core.Options
{
	public enum Grouping
	{
		[LocalizedDescription("STR_NONE")]
		[Description("Нет")]
		None,
		[LocalizedDescription("STR_COUNTRY")]
		[Description("Страна")]
		Country,
		[LocalizedDescription("STR_CATEGORY")]
		[Description("Категория")]
		Category,
		[LocalizedDescription("STR_COUNTRY_CATEGORY")]
		[Description("Страна, Категория")]
		CountryCategory,
		[LocalizedDescription("STR_CATEGORY_COUNTRY")]
		[Description("Категория, Страна")]
		CategoryCountry
	}
}
