// Stand-in for the obfuscator's hidden-string table of 001_Exam
// (q3uifC6dT931xg0UY6.KYJngMCOCJNSf8T7gH.Ushn1vyok). The hidden text is not decoded: each entry
// reads as its own number in decimal.
namespace q3uifC6dT931xg0UY6
{
    internal static class KYJngMCOCJNSf8T7gH
    {
        public static string Ushn1vyok(int id)
        {
            return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
