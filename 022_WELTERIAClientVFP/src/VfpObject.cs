/*
 * String-keyed bag of normalised values with case-insensitive keys, so "Name" and "NAME" address
 * one entry. Typed writes go through VfpDataMapper.MapFrom. The container Set methods store and
 * return a fresh VfpObject or VfpList to fill in place. The explicit IDictionary members forward
 * to the inner dictionary and share its comparer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.VFP
{
    internal class VfpObject :
        IVfpObjectWriter,
        IDictionary
    {
        private Dictionary<string, object> _data =
            new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        #region IVfpObjectReader

        /// <summary>
        /// Returns a copy of the keys, so entries can be set while looping over it.
        /// </summary>
        public string[] Keys => _data.Keys.ToArray();
        public bool ContainsKey(string key) => _data.ContainsKey(key);

        /// <summary>
        /// A missing key throws KeyNotFoundException, so check ContainsKey first. Typed getters
        /// cast directly: a stored null gives null, and a mismatched type throws
        /// InvalidCastException.
        /// </summary>
        public object GetData(string key) => _data[key];
        public IVfpObject GetObject(string key) => (IVfpObject)_data[key];
        public IVfpList GetList(string key) => (IVfpList)_data[key];
        public string GetString(string key) => (string)_data[key];
        public decimal? GetNumber(string key) => (decimal?)_data[key];
        public bool? GetBoolean(string key) => (bool?)_data[key];

        /// <summary>
        /// The entity list wraps the stored list, so rows added through it land here; a null entry
        /// gives null.
        /// </summary>
        public IVfpEntityList GetEntityList(string key, IVfpEntityMapper entityMapper) =>
            GetList(key) != null ?
                new VfpEntityList((IVfpListWriter)_data[key], entityMapper) : null;

        public object[] GetEntity(string key, IVfpEntityMapper entityMapper) =>
            GetObject(key) is IVfpObject vfpObject ?
                entityMapper.MapFromObj(vfpObject) : null;

        public string ToJsonString() => this.JsonSerializeToString();

        #endregion

        #region IVfpObjectWriter

        public IVfpObjectWriter SetObject(string key) =>
            (VfpObject)(_data[key] = new VfpObject());

        public IVfpListWriter SetList(string key) =>
            (VfpList)(_data[key] = new VfpList());

        public IVfpObjectWriter SetValue(string key, object value) =>
            SetData(key, value);

        public IVfpEntityListWriter SetEntityList(string key, IVfpEntityMapper entityMapper) =>
            new VfpEntityList(SetList(key), entityMapper);

        public IVfpObjectWriter SetEntity(string key, object[] entityValues, IVfpEntityMapper entityMapper) =>
            SetData(key, entityMapper.MapToObj(entityValues));

        #endregion

        /// <summary>
        /// Assigning through the indexer means a repeated key, in any letter case, overwrites the
        /// earlier value.
        /// </summary>
        internal IVfpObjectWriter SetData(string key, object data)
        {
            _data[key] = VfpDataMapper.MapFrom(data);
            return this;
        }

        #region IDictionary

        ICollection IDictionary.Keys => ((IDictionary)_data).Keys;
        ICollection IDictionary.Values => ((IDictionary)_data).Values;
        bool IDictionary.IsReadOnly => ((IDictionary)_data).IsReadOnly;
        bool IDictionary.IsFixedSize => ((IDictionary)_data).IsFixedSize;
        int ICollection.Count => ((ICollection)_data).Count;
        object ICollection.SyncRoot => ((ICollection)_data).SyncRoot;
        bool ICollection.IsSynchronized => ((ICollection)_data).IsSynchronized;

        /// <summary>
        /// Unlike GetData, this non-generic getter returns null for a missing key; this setter and
        /// Add store values without MapFrom.
        /// </summary>
        object IDictionary.this[object key]
        {
            get => ((IDictionary)_data)[key];
            set => ((IDictionary)_data)[key] = value;
        }

        bool IDictionary.Contains(object key) => ((IDictionary)_data).Contains(key);
        void IDictionary.Add(object key, object value) => ((IDictionary)_data).Add(key, value);
        void IDictionary.Clear() => ((IDictionary)_data).Clear();
        IDictionaryEnumerator IDictionary.GetEnumerator() => ((IDictionary)_data).GetEnumerator();
        void IDictionary.Remove(object key) => ((IDictionary)_data).Remove(key);
        void ICollection.CopyTo(Array array, int index) => ((IDictionary)_data).CopyTo(array, index);
        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable)_data).GetEnumerator();

        #endregion
    }
}
