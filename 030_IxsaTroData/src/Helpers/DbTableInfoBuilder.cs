/*
 * Collects column descriptions, one schema row at a time, and builds a read-only table description
 * with lookup by column name. Calls chain fluently; CaseInsensitiveFieldName only takes effect
 * when Build creates the dictionary, so it may be called at any point before Build. Each Build
 * call creates a new dictionary from the rows collected so far.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxsaTro.Data.Interfaces;

namespace IxsaTro.Data.Helpers
{
    public class DbTableInfoBuilder
    {
        private readonly string _tableName;
        private List<DbFieldInfo> _fieldList = new List<DbFieldInfo>();
        private bool _caseInsensitiveFieldName = false;

        public DbTableInfoBuilder(string tableName)
        {
            _tableName = tableName;
        }

        public DbTableInfoBuilder CaseInsensitiveFieldName()
        {
            _caseInsensitiveFieldName = true;
            return this;
        }

        /// <summary>
        /// Reads the columns of a schema row as produced by DbDataReader.GetSchemaTable. Each value
        /// must be non-null and of exactly the cast type, since unboxing DBNull or a different type
        /// throws InvalidCastException.
        /// </summary>
        public DbTableInfoBuilder AddFieldInfo(DataRow dataRow)
        {
            _fieldList.Add(new DbFieldInfo
            {
                Name = (string)dataRow["ColumnName"],
                Type = (Type)dataRow["DataType"],
                Size = (int)dataRow["ColumnSize"],
                NummericPrecision = (short)dataRow["NumericPrecision"],
                NummericScale = (short)dataRow["NumericScale"]
            });
            return this;
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a duplicate name, which with case-insensitive
        /// matching includes pairs like "Name" and "NAME".
        /// </summary>
        public IDbTableInfo Build()
        {
            var fieldDict = CreateFieldDictionary();
            foreach (var item in _fieldList)
            {
                fieldDict.Add(item.Name, item);
            }
            return new DbTableInfo(_tableName, fieldDict);
        }

        /// <summary>
        /// OrdinalIgnoreCase compares names without culture rules; the default comparer is
        /// case-sensitive ordinal.
        /// </summary>
        private Dictionary<string, DbFieldInfo> CreateFieldDictionary()
        {
            if (_caseInsensitiveFieldName)
                return new Dictionary<string, DbFieldInfo>(StringComparer.OrdinalIgnoreCase);
            else
                return new Dictionary<string, DbFieldInfo>();
        }

        private class DbTableInfo : IDbTableInfo
        {
            private readonly IDictionary<string, DbFieldInfo> _fieldDict;

            public string Name { get; }

            public IEnumerable<IDbFieldInfo> Fields => _fieldDict.Values;

            /// <summary>
            /// An unknown field name returns null instead of throwing KeyNotFoundException.
            /// </summary>
            public IDbFieldInfo this[string fieldName] => _fieldDict.TryGetValue(fieldName, out DbFieldInfo info) ? info : null;

            public DbTableInfo(string tableName, IDictionary<string, DbFieldInfo> fieldDict)
            {
                this.Name = tableName;
                _fieldDict = fieldDict;
            }
        }

        private class DbFieldInfo : IDbFieldInfo
        {
            public string Name { get; set; }

            public Type Type { get; set; }

            public int Size { get; set; }

            public short NummericPrecision { get; set; }

            public short NummericScale { get; set; }
        }
    }
}
