/// <summary>
/// Sets a referenced byte, int, long or char to the value of zeroSource, stores that value in
/// lastValue, and clears arrays wholly or by index range through Array.Clear.
/// </summary>
internal static class ValueExchange
{
    static int zeroSource, lastValue;
    public static void Exchange(ref byte a)
    {
        a = (byte)zeroSource; lastValue = a;
    }
    public static void Exchange(ref int a)
    {
        a = zeroSource; lastValue = a;
    }
    public static void Exchange(ref long a)
    {
        a = zeroSource; lastValue = (int)a;
    }
    public static void Exchange(ref char a)
    {
        a = (char)zeroSource; lastValue = a;
    }
    public static void ClearRange(System.Array a, int st, int c)
    {
        System.Array.Clear(a, st, c);
    }
    public static void ClearAll(System.Array a)
    {
        // Length counts every element across all dimensions, so the range from zero covers the
        // whole array.
        ClearRange(a, 0, a.Length);
    }
}
