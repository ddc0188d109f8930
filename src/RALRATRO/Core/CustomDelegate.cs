namespace RALRATRO.Core
{
	/// <summary>
	/// Takes three integers and returns a bool; the generic form simply produces a T.
	/// </summary>
	public delegate bool CustomDelegate(int i0, int i1, int i2);

	public delegate T CustomDelegate<T>();
}
