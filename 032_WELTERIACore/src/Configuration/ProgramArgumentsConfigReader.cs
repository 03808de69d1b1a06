/*
 * Turns Key=Value program arguments into settings pairs.
 */
using System.Collections.Generic;
using System.Linq;

namespace WELTERIA.Core.Configuration
{
    /// <summary>
    /// Program arguments written as Key=Value; other arguments are ignored.
    /// </summary>
    public class ProgramArgumentsConfigReader
    {
        private readonly string[] _args;

        public ProgramArgumentsConfigReader(string[] args)
        {
            _args = args;
        }

        public IEnumerable<KeyValuePair<string, string>> Read()
        {
            // Splits at the first '=' only, so "A=b=c" gives key A and value "b=c". An argument
            // starting with '=' (IndexOf 0) or with no '=' (-1) is skipped.
            return _args
                .Where(arg => arg.IndexOf('=') > 0)
                .Select(arg => new KeyValuePair<string, string>(arg.Substring(0, arg.IndexOf('=')), arg.Substring(arg.IndexOf('=') + 1)))
                .ToList();
        }
    }
}
