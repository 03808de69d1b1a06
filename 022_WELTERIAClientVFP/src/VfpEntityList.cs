/*
 * Presents a list writer as rows of positional values. GetEntity reads an element as an object and
 * flattens it through the mapper; AddEntity maps the values into an object and appends it.
 */
namespace WELTERIA.Client.VFP
{
    internal class VfpEntityList :
        IVfpEntityListWriter
    {
        private readonly IVfpListWriter _vfpList;
        private readonly IVfpEntityMapper _entityMapper;

        public int Count => _vfpList.Count;

        public VfpEntityList(IVfpListWriter vfpList, IVfpEntityMapper entityMapper)
        {
            _vfpList = vfpList;
            _entityMapper = entityMapper;
        }

        public object[] GetEntity(int index) =>
            _entityMapper.MapFromObj(_vfpList.GetObject(index));

        public IVfpEntityListWriter AddEntity(object[] entityValues)
        {
            _vfpList.AddEntity(entityValues, _entityMapper);
            return this;
        }
    }
}
