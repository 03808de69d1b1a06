using System;

namespace BRIRITOR.Reports.MY.Utils
{
    /// <summary>
    /// Math utility functions
    /// </summary>
    public static class MathUtils
    {

        /// <summary>
        /// Default rounding
        /// </summary>
        /// <param name="input"></param>
        /// <returns> 2 decimal places</returns>
        public static decimal RoundingDefault(this decimal input)
        {
            // Decimal Math.Round with no mode rounds midpoints to even: 2.345 gives 2.34 and 2.355
            // gives 2.36.
            return Math.Round(input, 2);
        }

		/// <summary>
		/// Returns Absolute value
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		public static decimal MathAbs(this decimal input)
		{
			// Negates negatives only, so zero and positives come back unchanged.
			return input < 0 ?  input * -1 : input;
			
		}
    }
}
