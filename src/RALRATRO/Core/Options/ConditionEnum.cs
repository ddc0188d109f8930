/*
 * Comparisons for a condition: none, less, greater, between or equal.
 */
namespace RALRATRO.Core.Options
{
	public enum ConditionEnum
	{
		None,
		Less,
		Greater,
		Between,
		Equal
	}
}
