/*
 * Holds a JSON object as an ordered list of name/value pairs, plus a lookup table that the
 * constructor builds from that list. Enumeration and FieldNames walk the list, so duplicate names
 * and the original order survive serialization. GetValueOrDefault and TryGetValue consult only the
 * table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WELTERIA.Core.Text.Json
{
    /// <summary>
    /// Fields keep their order; lookup by name ignores case, and of two names that differ only by
    /// case the later one is found.
    /// </summary>
    public class JsonObject : IJsonValue, IEnumerable<KeyValuePair<string, IJsonValue>>
    {
        private readonly List<KeyValuePair<string, IJsonValue>> _fields;
        private readonly Dictionary<string, IJsonValue> _fieldLut = new Dictionary<string, IJsonValue>(StringComparer.OrdinalIgnoreCase);

        public JsonObject(IEnumerable<KeyValuePair<string, IJsonValue>> fields)
        {
            _fields = fields.ToList();
            foreach (var field in _fields)
            {
                // The indexer is used rather than Add, so a repeated name overwrites the earlier
                // entry instead of throwing; both pairs stay in _fields.
                _fieldLut[field.Key] = field.Value;
            }
        }

        public JsonValueType ValueType => JsonValueType.Object;

        public IEnumerable<string> FieldNames => _fields.Select(f => f.Key);

        public IJsonValue GetValueOrDefault(string name)
        {
            // Returns null both for a missing name and for a field holding JSON null; only
            // TryGetValue can tell these apart.
            return _fieldLut.TryGetValue(name, out var value) ? value : null;
        }

        public bool TryGetValue(string name, out IJsonValue value)
        {
            return _fieldLut.TryGetValue(name, out value);
        }

        public IEnumerator<KeyValuePair<string, IJsonValue>> GetEnumerator() => _fields.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public override string ToString() => this.SerializeToString();
    }
}
