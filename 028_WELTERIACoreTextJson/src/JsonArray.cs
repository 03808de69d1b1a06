/*
 * Holds a JSON array as a private list, copied once from the given sequence by ToList. Enumeration
 * yields the items in their original order, and ToString returns the array's JSON text through
 * SerializeToString.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WELTERIA.Core.Text.Json
{
    public class JsonArray : IJsonValue, IEnumerable<IJsonValue>
    {
        private readonly List<IJsonValue> _items;

        public JsonArray(IEnumerable<IJsonValue> items)
        {
            _items = items.ToList();
        }

        public JsonValueType ValueType => JsonValueType.Array;

        public IEnumerator<IJsonValue> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => this.SerializeToString();
    }
}
