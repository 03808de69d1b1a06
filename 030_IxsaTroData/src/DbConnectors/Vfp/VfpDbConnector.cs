/*
 * Connects to a folder of Vfp data through OLE DB and adapts the shared data layer to that
 * provider. The command builder rewrites named parameters into positional '?' markers in the order
 * they appear. The metadata class reads Vfp-specific attributes once per entity type, and the
 * mapper uses its trimming flag to pick a converter for each column. GetEntityMapper and
 * GetEntityMetaInfo both return the nested Vfp types, and the mapper relies on that pairing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.OleDb;
using System.Reflection;
using System.Text;
using IxsaTro.Core.Extensions;
using IxsaTro.Data.Helpers;
using IxsaTro.Data.Interfaces;
using VfpOleDbProvider;

namespace IxsaTro.Data.DbConnectors.Vfp
{
    public class VfpDbConnector : DbConnector
    {
        private string _dataFolderPath;
        private Encoding _encoding;

        public VfpDbConnector(string dataFolderPath, Encoding encoding)
        {
            _dataFolderPath = dataFolderPath;
            _encoding = encoding;
        }

        /// <summary>
        /// Reports success only when the base check passes and a count over the business table
        /// runs; any exception from the query is swallowed and yields false.
        /// </summary>
        public override bool TestConnection()
        {
            if (base.TestConnection())
            {
                try
                {
                    RunCommand("SELECT COUNT(*) FROM business").ToExecuteScalar();
                    return true;
                }
                catch { }
            }
            return false;
        }

        /// <summary>
        /// The provider package's connection is tried first; only when it returns null is a plain
        /// vfpoledb OleDbConnection opened on the same folder.
        /// </summary>
        public override DbConnection CreateConnection() =>
            VfpOleDbEngine.CreateConnection(_dataFolderPath) ??
            new OleDbConnection($"Provider=vfpoledb;Data Source={_dataFolderPath};Collating Sequence=machine");

        public override DbCommandBuilder CreateCommandBuilder(string sqlCommand) => new VfpCommandBuilder(sqlCommand);

        public override DbEntityMapper<TEntity> GetEntityMapper<TEntity>() => new VfpDbEntityMapper<TEntity>(this);

        public override DbEntityMetaInfo<TEntity> GetEntityMetaInfo<TEntity>() => new VfpDbEntityMetaInfo<TEntity>();

        protected class VfpCommandBuilder : DbCommandBuilder
        {
            public VfpCommandBuilder(string sqlCommand) : base(sqlCommand)
            {
            }

            public override DbCommand Build(DbConnection connection)
            {
                var dbCommand = connection.CreateCommand();

                var finalCommandText = new StringBuilder();
                int from = 0;
                // Entries must arrive in ascending index order; otherwise index - from turns
                // negative and the Append call throws.
                foreach (KeyValuePair<int, string> paramEntry in ExtractParamNamesFromCommandText())
                {
                    var index = paramEntry.Key;
                    var paramName = paramEntry.Value;
                    if (_params.TryGetValue(paramName, out var value))
                    {
                        finalCommandText.Append(SqlCommand, from, index - from);
                        finalCommandText.Append('?');

                        var dbParam = dbCommand.CreateParameter();
                        dbParam.Value = value;
                        dbCommand.Parameters.Add(dbParam);

                        // Skips past the whole name so the copied text resumes just after it,
                        // assuming the extracted name spans the full token as it appears in the
                        // text.
                        from = index + paramName.Length;
                    }
                }
                // Copies whatever follows the last replaced name, or the whole text when nothing
                // was replaced.
                finalCommandText.Append(SqlCommand.Substring(from));

                dbCommand.CommandText = finalCommandText.ToString();

                return dbCommand;
            }
        }

        /// <summary>
        /// Entity mapper that builds each field's value converter with the trimming setting taken
        /// from the Vfp metadata.
        /// </summary>
        protected class VfpDbEntityMapper<TEntity> : DbEntityMapper<TEntity> where TEntity : class, new()
        {
            private readonly bool _trimStringField;

            public VfpDbEntityMapper(IDbAction db) : base(db)
            {
                // The cast requires the IDbAction to hand back a VfpDbEntityMetaInfo, which
                // VfpDbConnector.GetEntityMetaInfo does; any other metadata type throws
                // InvalidCastException here.
                _trimStringField = ((VfpDbEntityMetaInfo<TEntity>)db.GetEntityMetaInfo<TEntity>()).TrimStringField;
            }

            /// <summary>
            /// The converter is chosen from the column's data type and the property type, so an
            /// unsupported pair throws NotImplementedException when the mapper is built rather than
            /// when a row is read.
            /// </summary>
            protected override FieldValueMapper CreateFieldValueMapper(string dataFieldName, Type dataFieldType, PropertyInfo entityPropInfo)
            {
                return new FieldValueMapper(
                    dataFieldName,
                    entityPropInfo,
                    ValueConverterFactory.GetValueConverter(dataFieldType, entityPropInfo.PropertyType, _trimStringField));
            }
        }

        /// <summary>
        /// Because every field is static, the values are computed once per closed entity type and
        /// shared by all instances for that type. Defaults apply when the class has no
        /// VfpDbTableAttribute: trimming on and names matched without case.
        /// </summary>
        protected class VfpDbEntityMetaInfo<TEntity> : DbEntityMetaInfo<TEntity>
        {
            private static readonly string _tableName = null;
            private static readonly bool _trimStringField = true;
            private static readonly bool _caseSensitiveName = false;
            private static readonly FieldDictionary _fieldDict;

            /// <summary>
            /// Starts from the generic DbEntityMetaInfo for the type's default table and field
            /// names, then lets the Vfp attributes override them.
            /// </summary>
            static VfpDbEntityMetaInfo()
            {
                var objType = typeof(TEntity);
                var info = new DbEntityMetaInfo<TEntity>();

                var attrTable = objType.GetCustomAttribute<VfpDbTableAttribute>(true);

                if (attrTable != null)
                {
                    _tableName = attrTable.TableName;
                    _trimStringField = attrTable.TrimStringField;
                    _caseSensitiveName = attrTable.CaseSensitiveName;
                }

                // When HasNothing reports the attribute's table name as missing, the base
                // metadata's table name is used instead.
                if (_tableName.HasNothing())
                {
                    _tableName = info.TableName;
                }

                var fieldInfoList = new List<FieldInfo>();

                foreach (var fld in info.AllFields)
                {
                    var attrFld = fld.PropInfo.GetCustomAttribute<VfpDbFieldAttribute>(true);
                    var fieldName = attrFld?.FieldName;

                    // A property without VfpDbFieldAttribute, or one whose FieldName HasNothing
                    // rejects, keeps the field name from the base metadata.
                    if (fieldName.HasNothing())
                    {
                        fieldName = fld.FieldName;
                    }

                    // Without case sensitivity, names are stored lowercased, so a column named
                    // "CustName" is registered as "custname".
                    if (!_caseSensitiveName)
                        fieldName = fieldName.ToLower();

                    fieldInfoList.Add(new FieldInfo(fieldName, fld.PropInfo));
                }

                // The dictionary receives the same case flag that decided the lowercasing above.
                _fieldDict = new FieldDictionary(fieldInfoList, _caseSensitiveName);
            }

            public override string TableName => _tableName;

            public virtual bool TrimStringField => _trimStringField;

            public virtual bool CaseSensitiveName => _caseSensitiveName;

            protected override FieldDictionary FieldDict => _fieldDict;
        }
    }
}
