/*
 * Turns positional value arrays into named VfpObject entries and back, using field names parsed
 * once from a field structure array. An unsupported field type throws while the mapper is built.
 */
using System;
using System.Linq;

namespace WELTERIA.Client.VFP
{
    internal class VfpEntityMapper : IVfpEntityMapper
    {
        private readonly VfpFieldInfo[] _fieldArr;

        public VfpEntityMapper(object[,] vfpFieldStructure)
        {
            _fieldArr = VfpFieldInfo.ExtractFromStructureArray(vfpFieldStructure).ToArray();
        }

        public IVfpObject MapToObj(object[] vfpValueArr)
        {
            if (vfpValueArr == null)
                throw new ArgumentNullException(nameof(vfpValueArr));

            if (_fieldArr.Length != vfpValueArr.Length)
                throw new ArgumentException($"Value array length ({vfpValueArr.Length}) must match the field array length ({_fieldArr.Length}).");

            // Value arrays need not start at zero: with lower bound 1 and three fields, elements
            // 1, 2 and 3 fill fields 0, 1 and 2.
            var valueArrLowerBound = vfpValueArr.GetLowerBound(0);

            var obj = new VfpObject();
            for (var i = 0; i < vfpValueArr.Length; i++)
            {
                obj.SetData(_fieldArr[i].Name, vfpValueArr[valueArrLowerBound + i]);
            }
            return obj;
        }

        public object[] MapFromObj(IVfpObject vfpObject) =>
            _fieldArr.Select(f => vfpObject.GetData(f.Name)).ToArray();
    }
}
