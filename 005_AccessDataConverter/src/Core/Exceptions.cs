/*
 * Defines the exceptions raised for a bad parameter value, for source data in an unrecognised
 * shape, and for data lacking required columns; each builds its full message in the constructor
 * from the parameter or table it is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AccessDataConverter.Helpers;

namespace AccessDataConverter.Core
{
    public class ParamValueException : Exception
    {
        public ParamValueException(string message) : base(message) { }

        public ParamValueException(IParameter param) : base(BuildMessage(param)) { }

        public ParamValueException(IParameter param, string message) : base(BuildMessage(param, message)) { }

        /// <summary>
        /// Writes four lines: the given message, or a generic one when HasValue rejects it, then
        /// the parameter's key, name and value, with the value passed through NullDefault.
        /// </summary>
        private static string BuildMessage(IParameter param, string message = null)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendLine(message.HasValue() ? message : "Invalid parameter value.");
            sb.AppendLine("Parameter Key: " + param.Key);
            sb.AppendLine("Parameter Name: " + param.Name);
            sb.AppendLine("Parameter Value: " + param.Value.NullDefault());

            return sb.ToString();
        }
    }

    public class DataFormatException : Exception
    {
        public TabulatedData TabulatedData { get; }

        /// <summary>
        /// The id is quoted with a trailing space only when present, giving e.g. "Data 'pay' does
        /// not..." or "Data does not...".
        /// </summary>
        public DataFormatException(TabulatedData data) : base($"Data {(data.Id.HasValue() ? $"'{data.Id}' " : string.Empty)}does not present in an expected well-known format.")
        {
            TabulatedData = data;
        }
    }

    public class MissingColumnException : Exception
    {
        public TabulatedData TableData { get; }
        public IEnumerable<string> MissingColumnNames { get; }

        public MissingColumnException(TabulatedData data, IEnumerable<string> missingColumnNames) : base($"Data {(data.Id.HasValue() ? $"'{data.Id}' " : string.Empty)}is missing required columns: {missingColumnNames.Join(", ")}")
        {
            TableData = data;
            // ToArray takes its own snapshot, enumerating the names a second time after the
            // message was built from them.
            MissingColumnNames = missingColumnNames.ToArray();
        }
    }
}
