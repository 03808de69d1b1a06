/*
 * Works out, once per entity type, the table name, the mapped properties and the primary keys from
 * the type's name and its DbTable and DbField attributes. Every instance for the same TEntity
 * shares the results through static fields. Instances only read those values through overridable
 * members. A FieldDictionary answers lookups by column name or by property name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using IxsaTro.Core.Extensions;
using IxsaTro.Data.Attributes;

namespace IxsaTro.Data
{
    public class DbEntityMetaInfo<TEntity>
    {
        private static readonly string _tableName;
        private static readonly bool _defaultInclusiveAllFields;
        private static readonly FieldDictionary _fieldDict;
        private static readonly string[] _primaryKeys;
        /// <summary>
        /// Runs once per closed TEntity type. An exception here makes the type unusable for the
        /// rest of the process.
        /// </summary>
        static DbEntityMetaInfo()
        {
            var entityType = typeof(TEntity);
            // A trailing "Entity" is removed, so OrderEntity maps to table "Order". A table name
            // given in DbTable overrides this when it is non-empty.
            if (entityType.Name.EndsWith("Entity"))
            {
                _tableName = entityType.Name.Substring(0, entityType.Name.Length - "Entity".Length);
            }
            else
            {
                _tableName = entityType.Name;
            }

            var dbTableAttr = entityType.GetCustomAttribute<DbTableAttribute>(true);
            if (null != dbTableAttr)
            {
                _defaultInclusiveAllFields = dbTableAttr.DefaultInclusiveAllFields;
                if (dbTableAttr.TableName.HasSomething())
                {
                    _tableName = dbTableAttr.TableName;
                }
            }

            var primaryKeys = new List<string>();
            var fields = new List<FieldInfo>();
            // A property is included when DbTable turns on default inclusion or when the property
            // carries DbField. The column name defaults to the property name.
            foreach (var propInfo in entityType.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.SetProperty))
            {
                var dbFieldAttr = propInfo.GetCustomAttribute<DbFieldAttribute>(true);
                if (_defaultInclusiveAllFields || null != dbFieldAttr)
                {
                    var fieldName = propInfo.Name;
                    if (null != dbFieldAttr)
                    {
                        if (dbFieldAttr.FieldName.HasSomething())
                        {
                            fieldName = dbFieldAttr.FieldName;
                        }

                        if (dbFieldAttr.Primary)
                        {
                            // Primary keys are stored by property name, not column name.
                            // PrimaryFields resolves them through the property-name lookup.
                            primaryKeys.Add(propInfo.Name);
                        }
                    }

                    fields.Add(new FieldInfo(fieldName, propInfo));
                }
            }

            // Field names are compared case-sensitively. Two fields with the same column name or
            // property name make ToDictionary throw inside the static constructor.
            _fieldDict = new FieldDictionary(fields, true);
            _primaryKeys = primaryKeys.ToArray();
        }

        protected virtual FieldDictionary FieldDict => _fieldDict;

        public virtual string TableName => _tableName;

        public virtual bool DefaultInclusiveAllFields => _defaultInclusiveAllFields;

        public IEnumerable<FieldInfo> AllFields => FieldDict.AllFields;

        /// <summary>
        /// This sequence is lazy, so every enumeration repeats the lookups.
        /// </summary>
        public IEnumerable<FieldInfo> PrimaryFields => _primaryKeys.Select(propName => GetFieldByPropName(propName));

        public bool TryGetFieldByFieldName(string fieldName, out FieldInfo fieldInfo)
        {
            return FieldDict.TryGetByFieldName(fieldName, out fieldInfo);
        }

        public bool TryGetFieldByPropName(string propName, out FieldInfo fieldInfo)
        {
            return FieldDict.TryGetByPropName(propName, out fieldInfo);
        }

        /// <summary>
        /// Unlike the TryGet methods, the Get methods throw KeyNotFoundException for an unknown
        /// name.
        /// </summary>
        public FieldInfo GetFieldByFieldName(string fieldName)
        {
            return FieldDict.GetByFieldName(fieldName);
        }

        public FieldInfo GetFieldByPropName(string propName)
        {
            return FieldDict.GetByPropName(propName);
        }

        protected class FieldDictionary
        {
            readonly Dictionary<string, FieldInfo> _fieldNameToFieldInfoLut;
            readonly Dictionary<string, FieldInfo> _propNameToFieldInfoLut;

            public IEnumerable<FieldInfo> AllFields => _propNameToFieldInfoLut.Values;

            /// <summary>
            /// The column-name map is copied into a dictionary with the chosen comparer. With the
            /// case-insensitive comparer, names that differ only in case would collide and throw.
            /// The property-name map uses the default comparer.
            /// </summary>
            public FieldDictionary(IEnumerable<FieldInfo> fields, bool caseSensitiveFieldName)
            {
                _fieldNameToFieldInfoLut = new Dictionary<string, FieldInfo>(fields.ToDictionary(field => field.FieldName), caseSensitiveFieldName ? StringComparer.Ordinal : StringComparer.OrdinalIgnoreCase);
                _propNameToFieldInfoLut = fields.ToDictionary(field => field.PropName);
            }

            public bool TryGetByFieldName(string fieldName, out FieldInfo fieldInfo)
            {
                return _fieldNameToFieldInfoLut.TryGetValue(fieldName, out fieldInfo);
            }

            public bool TryGetByPropName(string propName, out FieldInfo fieldInfo)
            {
                return _propNameToFieldInfoLut.TryGetValue(propName, out fieldInfo);
            }

            public FieldInfo GetByFieldName(string fieldName)
            {
                return _fieldNameToFieldInfoLut[fieldName];
            }

            public FieldInfo GetByPropName(string propName)
            {
                return _propNameToFieldInfoLut[propName];
            }
        }

        /// <summary>
        /// Pairs a column name with the reflected property it is read from and written to.
        /// </summary>
        public class FieldInfo
        {
            public string FieldName { get; }
            public PropertyInfo PropInfo { get; }

            public string PropName => PropInfo.Name;

            public FieldInfo(string fieldName, PropertyInfo propInfo)
            {
                FieldName = fieldName;
                PropInfo = propInfo;
            }

            /// <summary>
            /// Reads the property through reflection. The entity must be of a type that declares
            /// this property.
            /// </summary>
            public object GetPropValue(object entity)
            {
                return PropInfo.GetValue(entity);
            }
        }
    }
}
