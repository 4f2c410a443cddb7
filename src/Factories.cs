/// <summary>
/// Static helpers that build a Pair or Triple from their arguments, letting the compiler infer the
/// type arguments.
/// </summary>
public static class PairFactory
{
    public static Pair<T1, T2> Pair<T1, T2>(T1 first, T2 second)
    {
        return new Pair<T1, T2>(first, second);
    }
}

public static class TripleFactory
{
    public static Triple<T1, T2, T3> Triple<T1, T2, T3>(T1 first, T2 second, T3 third)
    {
        return new Triple<T1, T2, T3>(first, second, third);
    }
}
