/*
 * Helpers that treat null and empty strings alike, and convert either form into the other.
 */
namespace IxsaTro.Core.Extensions
{
    public static class StringExtension
    {
        public static bool HasNothing(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        public static bool HasSomething(this string str)
        {
            return !string.IsNullOrEmpty(str);
        }

        public static string NullToEmpty(this string str)
        {
            return str != null ? str : string.Empty;
        }

        public static string EmptyToNull(this string str)
        {
            // A whitespace-only string counts as non-empty and is returned unchanged.
            return (str != null && str.Length > 0) ? str : null;
        }
    }


}
