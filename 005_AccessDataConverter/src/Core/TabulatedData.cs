/*
 * An in-memory table of typed columns and rows of boxed values. Columns come from the
 * constructor's types or are appended later, and each may carry several names mapped to its index;
 * names must be unique across the table. Every cell read or write first converts the value to the
 * column's type, where null becomes that type's default, and then applies a per-column converter
 * that by default passes the value through. Rows hold one slot per column and are padded when a
 * column is added, so index access stays in range.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AccessDataConverter.Core
{
    public class TabulatedData
    {
        #region For Access Helper

        /// <summary>
        /// Public views over the column and row implementations, which stay private to this class.
        /// </summary>
        public interface IColumnCollection : IEnumerable<IColumnInfo>
        {
            int Count { get; }
            IColumnInfo this[int columnIndex] { get; }
            IColumnInfo this[string columnName] { get; }
            bool ContainsColumnName(string columnName);
            int GetColumnIndexByName(string columnName);
            bool TryGetColumn(string columnName, out IColumnInfo column);

            /// <summary>
            /// Appends a column at the next index; existing rows receive a null slot for it.
            /// </summary>
            IColumnInfo AddColumn(Type columnType);
        }

        public interface IColumnInfo
        {
            int Index { get; }
            Type DataType { get; }
            IEnumerable<string> Names { get; }

            void AddName(string columnName);
            /// <summary>
            /// Setter converters run on writes and getter converters on reads, after the value has
            /// been coerced to the column's type.
            /// </summary>
            void SetSetterValueConverter(Func<IRowInfo, int, object, object> converter);
            void SetGetterValueConverter(Func<IRowInfo, int, object, object> converter);
        }

        public interface IRowCollection : IEnumerable<IRowInfo>
        {
            int Count { get; }
            IRowInfo this[int rowIndex] { get; }
            IRowInfo AddRow(params object[] values);
        }

        public interface IRowInfo
        {
            object this[int columnIndex] { get; set; }
            object this[string columnName] { get; set; }
        }

        /// <summary>
        /// Raised for a column index at or beyond the column count, or for a name not registered in
        /// the table.
        /// </summary>
        public class UnknownColumnException : Exception
        {
            public UnknownColumnException(TabulatedData data, int columnIndex) : base(string.Format("Column index out of range for data '{0}': Column Count ({1}), Index({2})", data.Id, data.Columns.Count, columnIndex))
            {
            }

            public UnknownColumnException(TabulatedData data, string columnName) : base("Unknown column name '" + columnName + "' in data '" + data.Id + "'")
            {
            }
        }

        #endregion

        /// <summary>
        /// Default converter in both directions, returning the already type-converted value
        /// unchanged.
        /// </summary>
        public static object ValueCoverterBypass(IRowInfo row, int columnIndex, object value)
        {
            return value;
        }

        /// <summary>
        /// Alternatives to the bypass that map null to an empty string, zero or false; for
        /// value-type columns the type conversion already turns null into the default, so only
        /// reference-type columns pass null to them.
        /// </summary>
        public static object ValueConvererToNonNullString(IRowInfo row, int columnIndex, object value)
        {
            return value?.ToString() ?? string.Empty;
        }

        public static object ValueConvererToNonNullDecimal(IRowInfo row, int columnIndex, object value)
        {
            return value != null ? Convert.ToDecimal(value) : decimal.Zero;
        }

        public static object ValueConvererToNonNullBoolean(IRowInfo row, int columnIndex, object value)
        {
            return value != null ? Convert.ToBoolean(value) : false;
        }

        #region Column Implementation
        private class ColumnCollection : IColumnCollection
        {
            public class ColumnInfo : IColumnInfo
            {
                private readonly ColumnCollection _parent;

                public int Index { get; }
                public Type DataType { get; }
                /// <summary>
                /// Computed on each call by scanning the shared name table for entries that point
                /// at this index.
                /// </summary>
                public IEnumerable<string> Names => _parent._colNameToIdxLut.Where(kv => kv.Value.Equals(Index)).Select(kv => kv.Key);

                private Func<IRowInfo, int, object, object> _setterValueConverter = ValueCoverterBypass;
                private Func<IRowInfo, int, object, object> _getterValueConverter = ValueCoverterBypass;

                public ColumnInfo(ColumnCollection parent, int index, Type dataType)
                {
                    _parent = parent;
                    Index = index;
                    DataType = dataType;
                }

                public void AddName(string columnName)
                {
                    // Names are case-sensitive and shared across the table; adding a name already
                    // used by any column makes Dictionary.Add throw ArgumentException.
                    _parent._colNameToIdxLut.Add(columnName, Index);
                }

                public void SetSetterValueConverter(Func<IRowInfo, int, object, object> converter)
                {
                    _setterValueConverter = converter;
                }

                public void SetGetterValueConverter(Func<IRowInfo, int, object, object> converter)
                {
                    _getterValueConverter = converter;
                }

                internal object SetterValueConvert(IRowInfo row, int columnIndex, object value)
                {
                    // Example: writing "12.5" to a decimal column gives 12.5m from ChangeType,
                    // which the setter converter then receives.
                    return _setterValueConverter(row, columnIndex, ValueConverterToColumnType(value));
                }

                internal object GetterValueConvert(IRowInfo row, int columnIndex, object value)
                {
                    // Reads coerce again, so an empty slot in a decimal column reads as 0m, not
                    // null.
                    return _getterValueConverter(row, columnIndex, ValueConverterToColumnType(value));
                }

                private object ValueConverterToColumnType(object value)
                {
                    if (value == null)
                    {
                        return GetDefaultValue(DataType);
                    }

                    // A value that cannot be converted to DataType makes Convert.ChangeType throw
                    // before the row stores anything, so the cell keeps its old value.
                    return Convert.ChangeType(value, DataType);
                }

                private static object GetDefaultValue(Type type)
                {
                    // Reference types default to null, and value types to a fresh zeroed instance,
                    // e.g. 0m for decimal or false for bool.
                    if (!type.IsValueType)
                    {
                        return null;
                    }

                    return Activator.CreateInstance(type);
                }
            }

            private readonly List<ColumnInfo> _columnInfoList;
            private readonly TabulatedData _parent;
            /// <summary>
            /// Maps each column name to its index; several names may share one index.
            /// </summary>
            private readonly Dictionary<string, int> _colNameToIdxLut = new Dictionary<string, int>();

            public int Count => _columnInfoList.Count;

            public IColumnInfo this[int columnIndex]
            {
                get
                {
                    // Indices at or past Count raise UnknownColumnException naming the table and
                    // both numbers.
                    if (columnIndex >= _columnInfoList.Count)
                        throw new UnknownColumnException(_parent, columnIndex);
                    return _columnInfoList[columnIndex];
                }
            }

            public IColumnInfo this[string columnName]
            {
                get
                {
                    if (!_colNameToIdxLut.TryGetValue(columnName, out int columnIdx))
                        throw new UnknownColumnException(_parent, columnName);
                    return _columnInfoList[columnIdx];
                }
            }

            public ColumnCollection(TabulatedData parent, Type[] columnTypeArr)
            {
                // Each type's position in the constructor array becomes its column's index, e.g.
                // types (string, decimal) give columns 0 and 1.
                _columnInfoList = columnTypeArr.Select((t, i) => new ColumnInfo(this, i, t)).ToList();
                _parent = parent;
            }

            public bool ContainsColumnName(string columnName)
            {
                return _colNameToIdxLut.ContainsKey(columnName);
            }

            public int GetColumnIndexByName(string columnName)
            {
                return _colNameToIdxLut.TryGetValue(columnName, out int columnIdx) ? columnIdx : -1;
            }

            public bool TryGetColumn(string columnName, out IColumnInfo column)
            {
                if (_colNameToIdxLut.TryGetValue(columnName, out int columnIdx))
                {
                    column = _columnInfoList[columnIdx];
                    return true;
                }
                column = null;
                return false;
            }

            public IColumnInfo AddColumn(Type columnType)
            {
                var columnInfo = new ColumnInfo(this, _columnInfoList.Count, columnType);
                _columnInfoList.Add(columnInfo);

                // Existing rows were sized to the old column count, so each gets a null slot
                // appended; without this, reading the new column would index past a row's value
                // list. The cast assumes each row came from this table's RowCollection.
                foreach (IRowInfo row in _parent.Rows)
                {
                    ((RowCollection.RowInfo)row).OnColumnAdded();
                }

                return columnInfo;
            }

            /// <summary>
            /// Same effect as ColumnInfo.AddName, keyed by index instead of through a column
            /// object.
            /// </summary>
            public void AddColumnName(int columnIndex, string columnName)
            {
                _colNameToIdxLut.Add(columnName, columnIndex);
            }

            public IEnumerator<IColumnInfo> GetEnumerator()
            {
                return _columnInfoList.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _columnInfoList.GetEnumerator();
            }
        }
        #endregion

        #region Row Implementation
        private class RowCollection : IRowCollection
        {
            public class RowInfo : IRowInfo
            {
                public IColumnCollection Columns { get; }

                private List<object> _values;

                public object this[int columnIndex]
                {
                    // Looks up the column to apply its type coercion and getter converter to the
                    // stored value.
                    get => ((ColumnCollection.ColumnInfo)Columns[columnIndex])
                        .GetterValueConvert(this, columnIndex, _values[columnIndex]);

                    set => _values[columnIndex] = ((ColumnCollection.ColumnInfo)Columns[columnIndex])
                        .SetterValueConvert(this, columnIndex, value);
                }

                public object this[string columnName]
                {
                    get
                    {
                        // The name lookup throws UnknownColumnException for an unregistered name,
                        // and the resolved column's own Index picks the slot.
                        var colInfo = (ColumnCollection.ColumnInfo)Columns[columnName];
                        return colInfo.GetterValueConvert(this, colInfo.Index, _values[colInfo.Index]);
                    }

                    set
                    {
                        var colInfo = (ColumnCollection.ColumnInfo)Columns[columnName];
                        _values[colInfo.Index] = colInfo.SetterValueConvert(this, colInfo.Index, value);
                    }
                }

                public RowInfo(IColumnCollection columns)
                {
                    Columns = columns;
                    // Starts with one null slot per existing column, so each cell reads as its
                    // column type's default until it is set.
                    _values = Columns.Select(c => (object)null).ToList();
                }

                internal void OnColumnAdded()
                {
                    // Pads with nulls up to the current column count.
                    while (_values.Count < Columns.Count)
                    {
                        _values.Add(null);
                    }
                }
            }

            private List<RowInfo> _rows = new List<RowInfo>();

            public int Count => _rows.Count;

            public IColumnCollection Columns { get; }

            public IRowInfo this[int rowIndex] => _rows[rowIndex];

            public RowCollection(IColumnCollection columns)
            {
                Columns = columns;
            }

            public IRowInfo AddRow(params object[] values)
            {
                RowInfo row = new RowInfo(Columns);
                // Values beyond the column count are ignored and missing ones stay null; e.g.
                // AddRow("E001") on an eleven-column table sets only column 0.
                int len = Math.Min(Columns.Count, values.Length);

                for (int i = 0; i < len; ++i)
                {
                    // Goes through the indexer, so each value is coerced and converted like any
                    // other write.
                    row[i] = values[i];
                }

                _rows.Add(row);

                return row;
            }

            public IEnumerator<IRowInfo> GetEnumerator()
            {
                return _rows.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return _rows.GetEnumerator();
            }
        }
        #endregion

        public string Id { get; }
        public IColumnCollection Columns { get; }
        public IRowCollection Rows { get; }
        public object this[int rowIndex, int columnIndex] { get => Rows[rowIndex][columnIndex]; set => Rows[rowIndex][columnIndex] = value; }
        public object this[int rowIndex, string columnName] { get => Rows[rowIndex][columnName]; set => Rows[rowIndex][columnName] = value; }

        public TabulatedData(string id, params Type[] columnTypes)
        {
            Id = id;
            // Columns must exist before Rows, because the row collection keeps the column
            // collection it is given.
            Columns = new ColumnCollection(this, columnTypes);
            Rows = new RowCollection(Columns);
        }
    }
}
