using System;

namespace WELTERIA.Core
{
    /// <summary>
    /// Where log entries go. The type is the level code: DBG, NFO, WRN or ERR; tags are the names
    /// of the log path, root first.
    /// </summary>
    public interface ILogger : IDisposable
    {
        void Write(string type, string[] tags, string message);
    }
}
