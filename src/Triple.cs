/// <summary>
/// Immutable group of three independently typed values, set by the constructor.
/// </summary>
public struct Triple<T0, T1, T2>
{
	public readonly T0 First;
	public readonly T1 Second;
    public readonly T2 Third;

    public Triple(T0 item1, T1 item2, T2 item3)
	{
		First = item1;
		Second = item2;
        Third = item3;
	}
}
