/*
 * Ordered list of normalised values that callers build and read by index. Writes either pass
 * through VfpDataMapper.MapFrom or add a fresh VfpObject/VfpList, so the list holds only null,
 * decimal, bool, string, VfpObject or VfpList. Set methods replace an existing position and need
 * an index below Count, while Add methods append. Writers return this list or the new container,
 * so calls can be chained.
 */
using System.Collections;
using System.Collections.Generic;
using WELTERIA.Core.Text.Json;

namespace WELTERIA.Client.VFP
{
    internal class VfpList :
        IVfpListWriter,
        IEnumerable
    {
        private List<object> _list = new List<object>();

        #region IVfpListReader

        public int Count => _list.Count;

        /// <summary>
        /// Typed getters cast directly: a stored null gives null, and a value of another type
        /// throws InvalidCastException.
        /// </summary>
        public object GetData(int index) => _list[index];
        public IVfpObject GetObject(int index) => (IVfpObject)_list[index];
        public IVfpList GetList(int index) => (IVfpList)_list[index];
        public string GetString(int index) => (string)_list[index];
        public decimal? GetNumber(int index) => (decimal?)_list[index];
        public bool? GetBoolean(int index) => (bool?)_list[index];

        /// <summary>
        /// The entity list wraps the stored list itself, so rows added through it land in this
        /// list; a null element gives null.
        /// </summary>
        public IVfpEntityList GetEntityList(int index, IVfpEntityMapper entityMapper) =>
            GetList(index) != null ?
                new VfpEntityList((IVfpListWriter)_list[index], entityMapper) : null;

        public object[] GetEntity(int index, IVfpEntityMapper entityMapper) =>
            GetObject(index) is IVfpObject vfpObject ?
                entityMapper.MapFromObj(vfpObject) : null;

        public string ToJsonString() => this.JsonSerializeToString();

        #endregion

        #region IVfpListWriter

        /// <summary>
        /// Replaces the element with an empty container and returns it so the caller can fill it in
        /// place.
        /// </summary>
        public IVfpObjectWriter SetObject(int index) =>
            (VfpObject)(_list[index] = new VfpObject());

        public IVfpListWriter SetList(int index) =>
            (VfpList)(_list[index] = new VfpList());

        public IVfpListWriter SetValue(int index, object value) =>
            SetData(index, value);

        public IVfpEntityListWriter SetEntityList(int index, IVfpEntityMapper entityMapper) =>
            new VfpEntityList(SetList(index), entityMapper);

        public IVfpListWriter SetEntity(int index, object[] entityValues, IVfpEntityMapper entityMapper) =>
            SetData(index, entityMapper.MapToObj(entityValues));

        public IVfpObjectWriter AddObject() => this.AddNewDataToList<VfpObject>();
        public IVfpListWriter AddList() => this.AddNewDataToList<VfpList>();
        public IVfpListWriter AddValue(object value) => AddData(value);

        public IVfpEntityListWriter AddEntityList(IVfpEntityMapper entityMapper) =>
            new VfpEntityList(AddList(), entityMapper);

        public IVfpListWriter AddEntity(object[] entityValues, IVfpEntityMapper entityMapper) =>
            AddData(entityMapper.MapToObj(entityValues));

        #endregion

        internal IVfpListWriter SetData(int index, object data)
        {
            _list[index] = VfpDataMapper.MapFrom(data);
            return this;
        }

        internal IVfpListWriter AddData(object data)
        {
            _list.Add(VfpDataMapper.MapFrom(data));
            return this;
        }

        /// <summary>
        /// Containers are added without MapFrom, since a new VfpObject or VfpList would pass
        /// through it unchanged.
        /// </summary>
        private TVfpData AddNewDataToList<TVfpData>()
            where TVfpData : new()
        {
            var vfpData = new TVfpData();
            _list.Add(vfpData);
            return vfpData;
        }

        #region IEnumerable

        IEnumerator IEnumerable.GetEnumerator() => _list.GetEnumerator();

        #endregion
    }
}
