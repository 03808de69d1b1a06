namespace Sage.SF.Core.Extensions
{
    public static class StringExtensions
    {
        public static bool NotNullNorEmpty(this string value) => !string.IsNullOrEmpty(value);

        /// <summary>
        /// The object's text, or <paramref name="nullText"/> when it is null.
        /// </summary>
        public static string ToStringSafe(this object value, string nullText) => value == null ? nullText : value.ToString();
    }
}
