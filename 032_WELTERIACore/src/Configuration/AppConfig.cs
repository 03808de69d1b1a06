using System;
using System.Collections.Generic;

namespace WELTERIA.Core.Configuration
{
    /// <summary>
    /// Read-only settings merged from several sources; see AppConfigBuilder.
    /// </summary>
    public class AppConfig
    {
        private readonly Dictionary<string, string> _values;

        internal AppConfig(Dictionary<string, string> values)
        {
            _values = values;
        }

        /// <summary>
        /// With ignoreCase, keys match whatever their case.
        /// </summary>
        public static AppConfigBuilder CreateBuilder(bool ignoreCase = true)
        {
            return new AppConfigBuilder(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
        }

        public bool TryGetValue(string key, out string value)
        {
            return _values.TryGetValue(key, out value);
        }

        /// <summary>
        /// The value with environment variables written as %NAME% replaced.
        /// </summary>
        public bool TryGetExpandedValue(string key, out string value)
        {
            if (TryGetValue(key, out value))
            {
                value = Environment.ExpandEnvironmentVariables(value);
                return true;
            }
            return false;
        }

        public string GetExpandedValueOrDefault(string key, string defaultValue)
        {
            return TryGetExpandedValue(key, out var value) ? value : defaultValue;
        }
    }
}
