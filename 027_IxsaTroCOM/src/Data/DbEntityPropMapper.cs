/*
 * Links the rows of a data structure array to an entity type's public properties by name. It then
 * reads and writes those properties as an ordered list of field values. The constructor does all
 * the reflection once. Every later call uses the cached PropAccessor list, whose order follows the
 * array rows, or a lookup keyed by the property's declared name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace IxsaTro.COM.Data
{
    internal class DbEntityPropMapper
    {
        private readonly string _entityTypeName;
        private readonly PropAccessor[] _mappedPropArr;
        private readonly Dictionary<string, PropAccessor> _mappedPropDict;
        internal IEnumerable<PropAccessor> PropAccessors => _mappedPropArr;

        public DbEntityPropMapper(Type entityType, object[,] structArr)
        {
            _entityTypeName = entityType.Name;
            // Keys are lowercased property names. If two public properties have the same
            // lowercased name, ToDictionary throws ArgumentException.
            var propDict = entityType.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty)
                                .ToDictionary(p => p.Name.ToLower(), p => p);

            var mappedPropList = new List<PropAccessor>();
            var structRowCount = structArr.GetLength(0);
            for (var i = 0; i < structRowCount; i++)
            {
                // For example, row "BANKCODE" becomes "bankcode" and finds EntityBANK.bankcode. A
                // row with no matching property stops construction with InvalidOperationException.
                var propName = Convert.ToString(structArr[i, 0]).ToLower();
                if (!propDict.TryGetValue(propName, out var propInfo))
                    throw new InvalidOperationException($"Data structure array mismatch with entity's definition. Entity property not found: {_entityTypeName}.{propName}.");
                mappedPropList.Add(new PropAccessor(propInfo));
            }
            _mappedPropArr = mappedPropList.ToArray();
            // Keys here use the property's declared case, so GetFieldValue(entity, "BANKCODE")
            // finds nothing, while "bankcode" works. A name that appears in two rows makes
            // ToDictionary throw.
            _mappedPropDict = mappedPropList.ToDictionary(p => p.PropName, p => p);
        }

        public int FieldCount => _mappedPropArr.Length;

        public string[] GetFieldNameList() => _mappedPropArr.Select(p => p.PropName).ToArray();

        public object GetFieldValue(object entity, int fieldIndex) => _mappedPropArr[fieldIndex].GetValue(entity);
        public object GetFieldValue(object entity, string fieldName) => _mappedPropDict[fieldName].GetValue(entity);

        public object[] GetFieldValues(object entity) => _mappedPropArr.Select(p => p.GetValue(entity)).ToArray();

        public void SetFieldValues(object entity, object[] values)
        {
            // The values must arrive in structure-row order and match the field count exactly. For
            // a three-row structure, a two-element array throws before any property is set.
            if (values.Length != FieldCount)
                throw new ArrayTypeMismatchException($"Incoming value array length ({values.Length}) does not match with entity {_entityTypeName} number of properties ({FieldCount}).");

            for (var i = 0; i < FieldCount; i++)
                _mappedPropArr[i].SetValue(entity, values[i]);
        }

        internal class PropAccessor
        {
            protected PropertyInfo PropInfo { get; }

            public string PropName => PropInfo.Name;

            public PropAccessor(PropertyInfo propInfo)
            {
                this.PropInfo = propInfo;
            }

            public object GetValue(object entity) => PropInfo.GetValue(entity);

            /// <summary>
            /// The value is converted to the property type, or to T for a Nullable&lt;T&gt;
            /// property, before it is assigned. A null value therefore converts only for
            /// reference-type properties; for value types, Convert.ChangeType throws.
            /// </summary>
            public void SetValue(object entity, object value) => PropInfo.SetValue(entity, Convert.ChangeType(value, Nullable.GetUnderlyingType(PropInfo.PropertyType) ?? PropInfo.PropertyType));
        }
    }
}
