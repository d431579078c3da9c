// Stand-in for the obfuscator's hidden-string table of 003_UpdateFunc (StringTable.Ushn1vyok) and
// its module initializer (RuntimeInitializer.fhhPpi5zsEsLQ). The hidden text is not decoded: each
// entry reads as its own number in decimal, and the initializer does nothing.
internal static class StringTable
{
    public static string Ushn1vyok(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }
}

internal static class RuntimeInitializer
{
    public static void fhhPpi5zsEsLQ()
    {
    }
}
