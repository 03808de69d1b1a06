/*
 * Stores string settings under keys upper-cased on both write and read, so lookups ignore case.
 * The indexer gives null for a missing key, and MergeFrom copies another set in with its values
 * winning.
 */
using System;
using System.Collections.Generic;

namespace AccessDataConverter.Core
{
    public class Configurations
    {
        public IEnumerable<string> ArgKeys => _args.Keys;

        public string this[string argKey] => GetValue(argKey, null);

        private Dictionary<string, string> _args = new Dictionary<string, string>();

        public void SetValue(string argKey, string argValue)
        {
            _args[argKey.ToUpper()] = argValue;
        }

        public string GetValue(string argKey, string defaultValue)
        {
            if (_args.TryGetValue(argKey.ToUpper(), out string v)) return v;
            return defaultValue;
        }

        /// <summary>
        /// Keys are copied as stored, which SetValue has already upper-cased, so a key present in
        /// both sets ends with the precedent's value.
        /// </summary>
        public void MergeFrom(Configurations precedent)
        {
            foreach (KeyValuePair<string, string> keyValuePair in precedent._args)
            {
                _args[keyValuePair.Key] = keyValuePair.Value;
            }
        }
    }
}
