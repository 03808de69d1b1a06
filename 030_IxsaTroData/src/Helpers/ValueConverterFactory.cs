/*
 * Chooses a function that turns a raw column value into a value for an entity property, based on
 * the source and target types. Matching types, and targets with type code Object, pass the value
 * through, turning DBNull into null; strings are trimmed when asked. Other pairs are looked up by
 * a combined type-code key, and an unknown pair throws NotImplementedException at selection time.
 */
using System;

namespace IxsaTro.Data.Helpers
{
    public class ValueConverterFactory
    {
        public static Func<object, object> GetValueConverter(Type sourceType, Type targetType, bool trimStringField)
        {
            if (sourceType == targetType)
            {
                if (trimStringField && Type.GetTypeCode(sourceType) == TypeCode.String)
                    return TrimStringConverter;
                else
                    return PassthroughConverter;
            }

            var sourceTypeCode = Type.GetTypeCode(sourceType);
            var targetTypeCode = Type.GetTypeCode(targetType);

            // Type code Object covers class types and also nullable value types such as int?, so
            // these receive the raw value with no conversion.
            if(targetTypeCode == TypeCode.Object)
                return PassthroughConverter;

            var converterId = BuildConverterId(sourceTypeCode, targetTypeCode);

            switch (converterId)
            {
                case ConverterId.DecimalToInt32: return ConvertDecimalToInt32;
                case ConverterId.StringToInt32: return ConvertStringToInt32;
                default: throw new NotImplementedException($"Converter for {sourceType.Name} to {targetType.Name} is not yet implemented");
            }
        }

        /// <summary>
        /// DBNull becomes null, and other strings lose leading and trailing whitespace, so a padded
        /// "abc  " comes back as "abc".
        /// </summary>
        private static object TrimStringConverter(object source) => source == DBNull.Value ? null : ((String)source)?.Trim();

        private static object PassthroughConverter(object source)
        {
            // Note: converting DBNull to null here
            //       Caller must have logic to handle it.

            if (source == DBNull.Value) return null;
            return source;
        }

        /// <summary>
        /// Int32.Parse with default integer styles accepts leading and trailing whitespace, so " 42
        /// " gives 42; non-numeric text throws FormatException.
        /// </summary>
        private static object ConvertStringToInt32(object source) => Int32.Parse((string)source);

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest integer with ties to even, so 2.5m gives 2 and
        /// 3.5m gives 4, and values outside the Int32 range throw OverflowException.
        /// </summary>
        private static object ConvertDecimalToInt32(object source) => Convert.ToInt32((decimal)source);

        /// <summary>
        /// Every TypeCode value is below 32, so shifting the source code left by 5 bits keeps it
        /// apart from the target code. For example, Decimal (15) to Int32 (9) gives 15 &lt;&lt; 5 |
        /// 9 = 489.
        /// </summary>
        private static ConverterId BuildConverterId(TypeCode sourceTypeCode, TypeCode targetTypeCode) =>
            (ConverterId)(((int)sourceTypeCode) << 5 | ((int)targetTypeCode));

        private enum ConverterId
        {
            DecimalToInt32 = (int)TypeCode.Decimal << 5 | (int)TypeCode.Int32,
            StringToInt32 = (int)TypeCode.String << 5 | (int)TypeCode.Int32,
        }
    }
}
