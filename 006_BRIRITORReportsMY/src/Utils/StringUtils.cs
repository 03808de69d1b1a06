using System;
using System.Linq;

namespace BRIRITOR.Reports.MY.Utils
{
    /// <summary>
    /// String utility functions
    /// </summary>
    public static class StringUtils
    {
        /// <summary>
        /// Convert decimal to 2 decimal places string
        /// </summary>
        /// <param name="input"></param>
        /// <param name="print">if true, the output format will be '0.00' else '0,000.00'</param>
        /// <returns></returns>
        [Obsolete]
        public static string ToMoneyStr(this decimal input, bool print)
        {
            // F2 gives "19822.14" with no separator, N2 gives "19,822.14"; both follow the current
            // thread culture.
            return print ? $"{input:F2}" : $"{input:N2}";
        }

        /// <summary>
        /// Convert decimal to string with two decimal point and thousand separator
        /// e.g. 19822.14 -> 19,822.14
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToAmountWithSeparatorStr(this decimal input)
        {
            return $"{input:N2}";
        }

        /// <summary>
        /// Convert decimal to string with two decimal point
        /// e.g. 19822.14 -> 19822.14
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string ToAmountStr(this decimal input)
        {
			return $"{input:F2}";
        }

		/// <summary>
		/// Convert string of decimal to 2 decimal places
		/// e.g. 19822.140001 -> 19,822.14
		/// </summary>
		/// <param name="input"></param>
		/// <param name="print">if true, the output format will be '0.00' else '0,000.00'</param>
		/// <returns></returns>
        [Obsolete]
        public static string ToMoneyStr(this string input, bool print)
		{
			decimal value = 0.00m;
			// Convert.ToDecimal throws FormatException for non-numeric text; a null string yields
			// 0, so the result is "0.00".
			value = Convert.ToDecimal(input);
			return print ? $"{value:F2}" : $"{value:N2}";
		}

        /// <summary>
        /// String is nullOrEmpty
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty(this string input)
		{
            return string.IsNullOrEmpty(input);
		}

		/// <summary>
		/// String array contains
		/// </summary>
		/// <param name="input"></param>
		/// <param name="findStr"></param>
		/// <returns></returns>
		public static bool Contain(this string[] input, string findStr)
        {
            // A null or empty array, or an empty search string, is never treated as a match.
            if (input == null)
                return false;

            if (!input.Any())
                return false;

            if (string.IsNullOrEmpty(findStr))
                return false;

            // The comparison is ordinal and case-sensitive, so "abc" does not match "ABC".
            return Array.Exists(input, s => s.Equals(findStr));
		}
	}
}
