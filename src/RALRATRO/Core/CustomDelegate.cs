/*
 * Two callbacks: one takes an operator and two ints, the other produces a T.
 */
namespace RALRATRO.Core
{
	public delegate bool CustomDelegate(int op, int first, int second);

	public delegate T CustomDelegate<T>();
}
