/*
 * Read takes a snapshot of the environment variables as a list of string pairs; ToList copies
 * them, so later changes to the environment are not reflected.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace WELTERIA.Core.Configuration
{
    /// <summary>
    /// The process's environment variables, under their own names.
    /// </summary>
    public class EnvironmentVariablesConfigReader
    {
        public IEnumerable<KeyValuePair<string, string>> Read()
        {
            return Environment.GetEnvironmentVariables().Cast<DictionaryEntry>()
                .Select(e => new KeyValuePair<string, string>((string)e.Key, (string)e.Value))
                .ToList();
        }
    }
}
