/*
 * Null and empty checks for strings, used for config values and log text. The HasNothing, HasValue
 * and IfNothingDefaultTo helpers treat null and "" alike, while IsNull and NotNull test null only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AccessDataConverter.Helpers
{
    public static class StringExtension
    {

        public static string NullToEmpty(this string value)
        {
            return value ?? String.Empty;
        }

        public static string NullDefault(this string value, string defaultValue)
        {
            return value ?? defaultValue;
        }

        public static string NullDefault(this string value)
        {
            // Gives logs a visible placeholder, so a missing setting shows as "Import folder:
            // <null>".
            return value ?? "<null>";
        }


        public static string IfNothingDefaultTo(this string value, string defaultValue)
        {
            // Example: "" with default "x" gives "x". " " stays " " because whitespace is not
            // empty.
            return value.HasNothing() ? defaultValue : value;
        }

        public static bool IsNull(this string value)
        {
            return value == null;
        }

        public static bool NotNull(this string value)
        {
            return value != null;
        }

        public static bool HasNothing(this string value)
        {
            return String.IsNullOrEmpty(value);
        }

        public static bool HasValue(this string value)
        {
            return !String.IsNullOrEmpty(value);
        }


        /// <summary>
        /// This is String.Join with the separator placed after the values, so it can be called as
        /// names.Join(";").
        /// </summary>
        public static string Join(this IEnumerable<string> values, string separator)
        {
            return String.Join(separator, values);
        }


    }
}
