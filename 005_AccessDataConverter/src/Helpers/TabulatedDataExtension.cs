/*
 * Typed getters for TabulatedData cells, plus a column check. Each getter comes in four overloads:
 * on a table by row index with a column index or name, and on a row with a column index or name.
 * All of them convert through Convert.ChangeType under the current culture. Conversions throw
 * instead of defaulting: a null cell read as a value type raises InvalidCastException, unparsable
 * text raises FormatException, and out-of-range numbers raise OverflowException. EnsureColumnExist
 * lets callers reject a table before reading any of its rows.
 */
using AccessDataConverter.Core;
using System;
using System.Collections.Generic;

namespace AccessDataConverter.Helpers
{
    public static class TabulatedDataExtension
    {

        #region Get Boolean Value

        /// <summary>
        /// A string cell must read true or false in any case, with surrounding spaces allowed; "1"
        /// or "yes" throws FormatException. A numeric cell maps nonzero to true.
        /// </summary>
        public static bool GetBoolean(this TabulatedData data, int rowIndex, int columnIndex)
        {
            return (Boolean)Convert.ChangeType(data[rowIndex, columnIndex], typeof(Boolean));
        }


        public static bool GetBoolean(this TabulatedData data, int rowIndex, string columnName)
        {
            return (Boolean)Convert.ChangeType(data[rowIndex, columnName], typeof(Boolean));
        }


        public static bool GetBoolean(this TabulatedData.IRowInfo rowInfo, int columnIndex)
        {
            return (Boolean)Convert.ChangeType(rowInfo[columnIndex], typeof(Boolean));
        }


        public static bool GetBoolean(this TabulatedData.IRowInfo rowInfo, string columnName)
        {
            return (Boolean)Convert.ChangeType(rowInfo[columnName], typeof(Boolean));
        }


        #endregion

        #region Get Decimal Value

        /// <summary>
        /// Text is parsed with the current culture's separators, so "1.5" is 1.5 under en-US but is
        /// not read that way where the decimal separator is a comma.
        /// </summary>
        public static decimal GetDecimal(this TabulatedData data, int rowIndex, int columnIndex)
        {
            return (Decimal)Convert.ChangeType(data[rowIndex, columnIndex], typeof(Decimal));
        }


        public static decimal GetDecimal(this TabulatedData data, int rowIndex, string columnName)
        {
            return (Decimal)Convert.ChangeType(data[rowIndex, columnName], typeof(Decimal));
        }


        public static decimal GetDecimal(this TabulatedData.IRowInfo rowInfo, int columnIndex)
        {
            return (Decimal)Convert.ChangeType(rowInfo[columnIndex], typeof(Decimal));
        }


        public static decimal GetDecimal(this TabulatedData.IRowInfo rowInfo, string columnName)
        {
            return (Decimal)Convert.ChangeType(rowInfo[columnName], typeof(Decimal));
        }


        #endregion

        #region Get String Value

        /// <summary>
        /// A null cell returns null instead of throwing, since string is a reference type.
        /// </summary>
        public static string GetString(this TabulatedData data, int rowIndex, int columnIndex)
        {
            return (String)Convert.ChangeType(data[rowIndex, columnIndex], typeof(String));
        }


        public static string GetString(this TabulatedData data, int rowIndex, string columnName)
        {
            return (String)Convert.ChangeType(data[rowIndex, columnName], typeof(String));
        }


        public static string GetString(this TabulatedData.IRowInfo rowInfo, int columnIndex)
        {
            return (String)Convert.ChangeType(rowInfo[columnIndex], typeof(String));
        }


        public static string GetString(this TabulatedData.IRowInfo rowInfo, string columnName)
        {
            return (String)Convert.ChangeType(rowInfo[columnName], typeof(String));
        }


        #endregion

        #region Get Int Value

        /// <summary>
        /// "12" gives 12, while "12.0" throws FormatException and "3000000000" throws
        /// OverflowException. A double cell is rounded to even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int GetInt(this TabulatedData data, int rowIndex, int columnIndex)
        {
            return (Int32)Convert.ChangeType(data[rowIndex, columnIndex], typeof(Int32));
        }


        public static int GetInt(this TabulatedData data, int rowIndex, string columnName)
        {
            return (Int32)Convert.ChangeType(data[rowIndex, columnName], typeof(Int32));
        }


        public static int GetInt(this TabulatedData.IRowInfo rowInfo, int columnIndex)
        {
            return (Int32)Convert.ChangeType(rowInfo[columnIndex], typeof(Int32));
        }


        public static int GetInt(this TabulatedData.IRowInfo rowInfo, string columnName)
        {
            return (Int32)Convert.ChangeType(rowInfo[columnName], typeof(Int32));
        }


        #endregion

        #region Get DateTime Value


        /// <summary>
        /// Text is parsed with the current culture, so the day and month order in a cell follows
        /// that culture.
        /// </summary>
        public static DateTime GetDateTime(this TabulatedData data, int rowIndex, int columnIndex)
        {
            return (DateTime)Convert.ChangeType(data[rowIndex, columnIndex], typeof(DateTime));
        }


        public static DateTime GetDateTime(this TabulatedData data, int rowIndex, string columnName)
        {
            return (DateTime)Convert.ChangeType(data[rowIndex, columnName], typeof(DateTime));
        }


        public static DateTime GetDateTime(this TabulatedData.IRowInfo rowInfo, int columnIndex)
        {
            return (DateTime)Convert.ChangeType(rowInfo[columnIndex], typeof(DateTime));
        }


        public static DateTime GetDateTime(this TabulatedData.IRowInfo rowInfo, string columnName)
        {
            return (DateTime)Convert.ChangeType(rowInfo[columnName], typeof(DateTime));
        }


        #endregion

        #region Others

        /// <summary>
        /// Every missing name is collected before throwing, so one MissingColumnException lists
        /// them all. Asking for Id, Name and Dept when only Id exists reports Name and Dept.
        /// Passing no names never throws.
        /// </summary>
        public static void EnsureColumnExist(this TabulatedData data, params string[] columnNames)
        {
            List<string> missingColumnNames = new List<string>();
            foreach (string columnName in columnNames)
            {
                if (data.Columns.GetColumnIndexByName(columnName) < 0) missingColumnNames.Add(columnName);
            }

            if (missingColumnNames.Count > 0) throw new MissingColumnException(data, missingColumnNames);
        }


        #endregion

    }
}
