/*
 * Typed accessors over AppConfig for four fixed keys, each falling back to a default given by the
 * caller, or to null. Path values go through the expanding lookups, while the log file types and
 * the message handler source come back as stored text.
 */
namespace WELTERIA.Core.Configuration
{
    /// <summary>
    /// The settings the WELTERIA programs share. Paths have %NAME% variables expanded.
    /// </summary>
    public static class AppConfigExtension
    {
        /// <summary>
        /// Keys as they must appear in a merged source, for example the program argument
        /// WELTERIA.LogFilepath=C:\Logs\app.log.
        /// </summary>
        private const string DefaultBasePathKey = "WELTERIA.DefaultBasePath";
        private const string LogFileTypesKey = "WELTERIA.LogFileTypes";
        private const string LogFilepathKey = "WELTERIA.LogFilepath";
        private const string MessageHandlerSourceKey = "WELTERIA.MessageHandlerSource";

        public static string GetDefaultBasePathOrDefault(this AppConfig config, string defaultValue)
        {
            return config.GetExpandedValueOrDefault(DefaultBasePathKey, defaultValue);
        }

        /// <summary>
        /// Level codes joined by '+', e.g. "NFO+WRN+ERR".
        /// </summary>
        public static string GetLogFileTypesOrDefault(this AppConfig config, string defaultValue)
        {
            // Returned as stored, with no expansion and no splitting on '+'.
            return config.TryGetValue(LogFileTypesKey, out var value) ? value : defaultValue;
        }

        public static string GetLogFilepathOrDefault(this AppConfig config, string defaultValue)
        {
            return config.GetExpandedValueOrDefault(LogFilepathKey, defaultValue);
        }

        /// <summary>
        /// Unlike GetLogFilepathOrDefault, lets callers tell an unset path from one that happens to
        /// equal a default.
        /// </summary>
        public static bool TryGetLogFilepath(this AppConfig config, out string logFilepath)
        {
            return config.TryGetExpandedValue(LogFilepathKey, out logFilepath);
        }

        /// <summary>
        /// Null when not set.
        /// </summary>
        public static string GetMessageHandlerSourceOrDefault(this AppConfig config)
        {
            return config.TryGetValue(MessageHandlerSourceKey, out var value) ? value : null;
        }
    }
}
