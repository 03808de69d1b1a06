namespace WELTERIA.Core.Text
{
    public static class StringExtension
    {
        public static bool HasSomething(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static bool NotBlank(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool TryGetIndexOf(this string value, char c, out int index)
        {
            index = value.IndexOf(c);
            return index >= 0;
        }
    }
}
