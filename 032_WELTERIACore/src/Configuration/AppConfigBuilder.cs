/*
 * Collects settings from several sources into one dictionary whose key comparer the caller fixes,
 * and Build hands AppConfig the result.
 */
using System.Collections.Generic;

namespace WELTERIA.Core.Configuration
{
    /// <summary>
    /// Each merge overrides the values of earlier merges under the same key.
    /// </summary>
    public class AppConfigBuilder
    {
        private readonly Dictionary<string, string> _values;

        internal AppConfigBuilder(IEqualityComparer<string> keyComparer)
        {
            _values = new Dictionary<string, string>(keyComparer);
        }

        public AppConfigBuilder MergeWith(IEnumerable<KeyValuePair<string, string>> values)
        {
            foreach (var value in values)
            {
                _values[value.Key] = value.Value;
            }
            return this;
        }

        public AppConfig Build()
        {
            // The copy keeps the same comparer, so a built config keeps its key matching and is
            // unaffected by later merges.
            return new AppConfig(new Dictionary<string, string>(_values, _values.Comparer));
        }
    }
}
