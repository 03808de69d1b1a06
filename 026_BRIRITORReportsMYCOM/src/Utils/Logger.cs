/*
 * Holds one process-wide log writer, set or replaced by Init; every WriteLine adds a newline and
 * does nothing while no writer is set.
 */
using System;

namespace BRIRITOR.Reports.MY.COM.Utils
{
    public static class Logger
    {
        private static ILogWriter _writer;

        public static void Init(ILogWriter writer)
        {
            _writer = writer;
        }

        /// <summary>
        /// string.Format throws on unbalanced braces in format.
        /// </summary>
        public static void WriteLine(string format, params object[] args)
        {
            _writer?.Write(string.Format(format, args) + Environment.NewLine);
        }

        public static void WriteLine(string message)
        {
            _writer?.Write(message + Environment.NewLine);
        }

        public static void WriteLine()
        {
            _writer?.Write(Environment.NewLine);
        }
    }
}
