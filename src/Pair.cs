/// <summary>
/// Holds two values of possibly different types, both fixed at construction.
/// </summary>
public struct Pair<T0, T1>
{
	public readonly T0 First;
	public readonly T1 Second;

	public Pair(T0 item1, T1 item2)
	{
		First = item1;
		Second = item2;
	}
}
