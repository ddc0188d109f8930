/// <summary>
/// Loading stages a component reports, ending in Complete.
/// </summary>
internal enum ReadyState
{
	Loading,
	Uninitialized,
	Loaded,
	Interactive,
	Complete
}
