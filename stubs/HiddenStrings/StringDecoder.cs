// Stand-in for the obfuscator's hidden-string table of 002_GallaNo (Strings.StringDecoder.Decode).
// The hidden text is not decoded: each entry reads as its own number in decimal.
namespace Strings
{
    internal static class StringDecoder
    {
        public static string Decode(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
