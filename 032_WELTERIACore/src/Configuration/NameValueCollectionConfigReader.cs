/*
 * Flattens a NameValueCollection into key/value pairs at the moment Read runs.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace WELTERIA.Core.Configuration
{
    /// <summary>
    /// Settings such as ConfigurationManager.AppSettings.
    /// </summary>
    public class NameValueCollectionConfigReader
    {
        private readonly NameValueCollection _values;

        public NameValueCollectionConfigReader(NameValueCollection values)
        {
            _values = values;
        }

        public IEnumerable<KeyValuePair<string, string>> Read()
        {
            // For a key with several values the indexer joins them with commas, so a=1 and a=2
            // give "1,2".
            return _values.AllKeys
                .Select(key => new KeyValuePair<string, string>(key, _values[key]))
                .ToList();
        }
    }
}
