/*
 * Holds one SQL text and a set of named parameter values, and turns them into a command on a given
 * connection. Each parameter is created through the command, so the provider decides the concrete
 * parameter type. A protected helper scans the SQL text for @-prefixed names.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace IxsaTro.Data
{
    public class DbCommandBuilder
    {
        protected string SqlCommand { get; }

        protected readonly Dictionary<string, object> _params = new Dictionary<string, object>();

        public DbCommandBuilder(string sqlCommand)
        {
            SqlCommand = sqlCommand;
        }

        /// <summary>
        /// Names are dictionary keys, so adding the same name twice throws ArgumentException.
        /// </summary>
        public void AddParam(string name, object value)
        {
            _params.Add(name, value);
        }

        /// <summary>
        /// Each call creates a new command and does not dispose it, so the caller owns it. The same
        /// parameter values are attached on every call.
        /// </summary>
        public virtual DbCommand Build(DbConnection connection)
        {
            var cmd = connection.CreateCommand();

            foreach (var p in _params)
            {
                var param = cmd.CreateParameter();

                param.ParameterName = p.Key;
                param.Value = p.Value;

                cmd.Parameters.Add(param);
            }

            cmd.CommandText = SqlCommand;

            return cmd;
        }

        protected Dictionary<int, string> ExtractParamNamesFromCommandText()
        {
            var output = new Dictionary<int, string>();

            var index = SqlCommand.IndexOf('@');
            while (index >= 0)
            {
                var start = index + 1;
                var end = start;
                for (; end < SqlCommand.Length; ++end)
                {
                    if (!char.IsLetterOrDigit(SqlCommand[end]) && SqlCommand[end] != '_')
                    {
                        break;
                    }
                }

                if (end > start)
                {
                    output.Add(index, SqlCommand.Substring(index, end - index));
                }

                // The search resumes at the character that stopped the scan, so in "@@p" the
                // second '@' is still found.
                index = SqlCommand.IndexOf('@', end);
            }

            return output;
        }
    }
}
