using System;

namespace WELTERIA.Core.Loggers
{
    public class ConsoleLogger : ILogger
    {
        public void Write(string type, string[] tags, string message)
        {
            Console.WriteLine(Log.FormatEntry(type, tags, message));
        }

        public void Dispose()
        {
        }
    }
}
