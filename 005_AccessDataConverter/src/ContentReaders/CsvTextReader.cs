using System.Collections.Generic;
using System.Globalization;
using System.IO;
using CsvHelper;

namespace AccessDataConverter.ContentReaders
{
    /// <summary>
    /// Reads CSV records (comma-separated, fields optionally in double quotes, a doubled quote
    /// standing for one) through CsvHelper's parser. The caller owns the reader.
    /// </summary>
    public class CsvTextReader
    {
        private readonly TextReader _reader;

        public CsvTextReader(TextReader reader)
        {
            _reader = reader;
        }

        public IEnumerable<string[]> ReadLines()
        {
            using (var parser = new CsvParser(_reader, CultureInfo.InvariantCulture, true))
            {
                while (parser.Read()) yield return parser.Record;
            }
        }
    }
}
