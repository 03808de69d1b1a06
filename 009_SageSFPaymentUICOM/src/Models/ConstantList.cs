/*
 * Holds an array copied once from a sequence, exposing only its count and a zero-based lookup.
 */
using System.Collections.Generic;
using System.Linq;

namespace Sage.SF.Payment.UI.COM.Models
{
    public class ConstantList<T>
    {
        public int Count => _dataArr.Length;

        public ConstantList()
        {
            _dataArr = new T[] { };
        }

        public ConstantList(IEnumerable<T> data)
        {
            _dataArr = data.ToArray();
        }

        public T GetElement(int index)
        {
            // An index outside 0 to Count-1 throws IndexOutOfRangeException.
            return _dataArr[index];
        }

        private T[] _dataArr;
    }
}
