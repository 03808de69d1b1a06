/*
 * Creates TEntity instances from the rows of a DataTable or a DbDataReader. For each source,
 * column-to-property mappers are built once by looking up every column name in the entity metadata
 * from the IDbAction. Columns with no matching field are ignored. Each mapper converts the raw
 * value with a converter chosen from the column type and the property type. Each row then produces
 * a new entity with every mapper applied to it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Threading.Tasks;
using IxsaTro.Data.Helpers;
using IxsaTro.Data.Interfaces;

namespace IxsaTro.Data
{
    public class DbEntityMapper<TEntity>
        where TEntity : class, new()
    {
        private readonly IDbAction _db;

        public DbEntityMapper(IDbAction db)
        {
            _db = db;
        }

        /// <summary>
        /// This is an iterator, so the mappers are built and rows are read only when enumeration
        /// starts, not when the method is called.
        /// </summary>
        public IEnumerable<TEntity> ReadMappedEntities(DataTable dataTable)
        {
            var fieldValueMappers = GetFieldValueMappers(dataTable);
            for (var rowIndex = 0; rowIndex < dataTable.Rows.Count; rowIndex++)
            {
                var dataRow = dataTable.Rows[rowIndex];

                var entity = new TEntity();
                foreach (var fvMapper in fieldValueMappers)
                {
                    fvMapper.SetFieldValueToEntity(dataRow, entity);
                }

                yield return entity;
            }
        }

        /// <summary>
        /// Enumeration advances the caller's reader, so the reader must stay open while
        /// enumerating. Rows consumed once are not returned again.
        /// </summary>
        public IEnumerable<TEntity> ReadMappedEntities(DbDataReader reader)
        {
            var fieldValueMappers = GetFieldValueMappers(reader);
            while (reader.Read())
            {
                var entity = new TEntity();
                foreach (var fvMapper in fieldValueMappers)
                {
                    fvMapper.SetFieldValueToEntity(reader, entity);
                }

                yield return entity;
            }
        }

        /// <summary>
        /// The mappers are computed immediately from the reader's current schema, before any row is
        /// read.
        /// </summary>
        public IDbEntityReader<TEntity> GetEntityReader(DbDataReader dataReader)
        {
            return new EntityReader(this, dataReader);
        }

        /// <summary>
        /// Copies one named column into one entity property, passing the value through the
        /// converter.
        /// </summary>
        protected class FieldValueMapper
        {
            private readonly string _dataFieldName;
            private readonly PropertyInfo _entityPropInfo;
            private readonly Func<object, object> _valueConverter;

            public FieldValueMapper(string dataFieldName, PropertyInfo entityPropInfo, Func<object, object> valueConverter)
            {
                _dataFieldName = dataFieldName;
                _entityPropInfo = entityPropInfo;
                _valueConverter = valueConverter;
            }

            public void SetFieldValueToEntity(DataRow row, TEntity entity)
            {
                // The column is looked up by name for every row, on both the DataRow and reader
                // overloads.
                var dataFieldValue = row[_dataFieldName];
                _entityPropInfo.SetValue(entity, _valueConverter(dataFieldValue));
            }

            public void SetFieldValueToEntity(DbDataReader reader, TEntity entity)
            {
                var dataFieldValue = reader[_dataFieldName];
                _entityPropInfo.SetValue(entity, _valueConverter(dataFieldValue));
            }
        }

        /// <summary>
        /// Wraps a data reader so each step returns a mapped entity, or null once the reader has no
        /// more rows.
        /// </summary>
        private class EntityReader : IDbEntityReader<TEntity>
        {
            private FieldValueMapper[] _fieldValueMappers;
            private DbDataReader _dataReader;

            public EntityReader(DbEntityMapper<TEntity> mapper, DbDataReader dataReader)
            {
                _fieldValueMappers = mapper.GetFieldValueMappers(dataReader);
                _dataReader = dataReader;
            }

            public TEntity Read()
            {
                return _dataReader.Read() ? MapToEntity() : null;
            }

            public async Task<TEntity> ReadAsync()
            {
                return await _dataReader.ReadAsync() ? MapToEntity() : null;
            }

            private TEntity MapToEntity()
            {
                var entity = new TEntity();
                foreach (var fvMapper in _fieldValueMappers)
                {
                    fvMapper.SetFieldValueToEntity(_dataReader, entity);
                }
                return entity;
            }
        }

        /// <summary>
        /// Derived mappers can override this to change how a column value is converted or assigned.
        /// </summary>
        protected virtual FieldValueMapper CreateFieldValueMapper(string dataFieldName, Type dataFieldType, PropertyInfo entityPropInfo)
        {
            return new FieldValueMapper(
                dataFieldName,
                entityPropInfo,
                ValueConverterFactory.GetValueConverter(dataFieldType, entityPropInfo.PropertyType, false));
        }

        /// <summary>
        /// Column lookup uses the metadata's field dictionary, which is built case-sensitive. A
        /// column "ID" therefore does not map to a field named "Id".
        /// </summary>
        private FieldValueMapper[] GetFieldValueMappers(DataTable dataTable)
        {
            var metaInfo = _db.GetEntityMetaInfo<TEntity>();
            var mappers = new List<FieldValueMapper>();
            for (var columnIndex = 0; columnIndex < dataTable.Columns.Count; columnIndex++)
            {
                var columnInfo = dataTable.Columns[columnIndex];
                if (metaInfo.TryGetFieldByFieldName(columnInfo.ColumnName, out var fieldInfo))
                {
                    mappers.Add(CreateFieldValueMapper(columnInfo.ColumnName, columnInfo.DataType, fieldInfo.PropInfo));
                }
            }
            return mappers.ToArray();
        }

        /// <summary>
        /// Reads each column's name and CLR type from the rows of the reader's schema table, using
        /// its "ColumnName" and "DataType" columns.
        /// </summary>
        private FieldValueMapper[] GetFieldValueMappers(DbDataReader reader)
        {
            var schemaTable = reader.GetSchemaTable();
            var metaInfo = _db.GetEntityMetaInfo<TEntity>();
            var mappers = new List<FieldValueMapper>();
            for (var rowIndex = 0; rowIndex < schemaTable.Rows.Count; rowIndex++)
            {
                var columnInfo = schemaTable.Rows[rowIndex];
                var fieldName = (string)columnInfo["ColumnName"];
                if (metaInfo.TryGetFieldByFieldName(fieldName, out var fieldInfo))
                {
                    var fieldType = (Type)columnInfo["DataType"];
                    mappers.Add(CreateFieldValueMapper(fieldName, fieldType, fieldInfo.PropInfo));
                }
            }
            return mappers.ToArray();
        }
    }
}
