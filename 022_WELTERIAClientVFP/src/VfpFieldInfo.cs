using System;
using System.Collections.Generic;

namespace WELTERIA.Client.VFP
{
    // https://docs.microsoft.com/en-us/office/client-developer/access/desktop-database-reference/remote-data-result-structure-dbgridremotedatasource-rowdataedit-appendrowloaded-refreshrow-rowdataloaded
    // Field Name A text value containing the name of a field in the result.
    // Field Type A code character representing the data type of a field of the result.
    // Width A number specifying the width of a character field.
    // Precision A number specifying the number of decimals in a numeric field.

    public class VfpFieldInfo
    {
        private const int FIELDINFO_NAME = 0;
        private const int FIELDINFO_TYPE = 1;

        public string Name { get; }
        public Type Type { get; }

        public VfpFieldInfo(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        /// <summary>
        /// Rows are fields; column 0 holds the name and column 1 a one-letter type code. Bounds are
        /// read from the array, so both 0- and 1-based arrays work.
        /// </summary>
        public static IEnumerable<VfpFieldInfo> ExtractFromStructureArray(object[,] vfpFieldStructure)
        {
            var lowerBoundForFieldRecord = vfpFieldStructure.GetLowerBound(0);
            var lowerBoundForFieldInfo = vfpFieldStructure.GetLowerBound(1);

            var fieldCount = vfpFieldStructure.GetLength(0);
            // Lazy iterator, so an unknown code throws only when enumeration reaches that row.
            for (var i = 0; i < fieldCount; i++)
            {
                var name = (string)vfpFieldStructure[lowerBoundForFieldRecord + i, lowerBoundForFieldInfo + FIELDINFO_NAME];
                var vfpType = (string)vfpFieldStructure[lowerBoundForFieldRecord + i, lowerBoundForFieldInfo + FIELDINFO_TYPE];

                switch (vfpType)
                {
                    case "C":
                    case "M":
                        yield return new VfpFieldInfo(name, typeof(string));
                        break;
                    case "D":
                    case "T":
                        // Date and datetime both map to DateTime.
                        yield return new VfpFieldInfo(name, typeof(DateTime));
                        break;
                    case "N":
                        yield return new VfpFieldInfo(name, typeof(decimal));
                        break;
                    case "I":
                        yield return new VfpFieldInfo(name, typeof(int));
                        break;
                    case "L":
                        yield return new VfpFieldInfo(name, typeof(bool));
                        break;
                    // Currency - not used for WELTERIA
                    default:
                        // The message also prints columns 2 and 3, so the structure needs at least
                        // four columns or this line itself throws IndexOutOfRange.
                        throw new ArgumentException($"Unsupported field type ({name}, {vfpType}, {vfpFieldStructure[lowerBoundForFieldRecord + i, lowerBoundForFieldInfo + 2]}, {vfpFieldStructure[lowerBoundForFieldRecord + i, lowerBoundForFieldInfo + 3]})");
                }
            }
        }
    }
}
