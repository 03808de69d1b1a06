/*
 * Sends every log message to each registered ILogger and supports named sub-logs that forward
 * upward. A sub-log passes each message first to its parent, with its own name put at the front of
 * the tags, and then to its own loggers with the tags unchanged, so the root receives messages
 * from any depth. Names stack as messages climb: a message tagged T in sub-log B, created under
 * sub-log A, reaches the root tagged A, B, T.
 */
using System.Collections.Generic;
using System.Linq;

namespace AccessDataConverter.Core
{
    public class Log : ILog
    {
        /// <summary>
        /// Keeps its own logger list, empty when created, alongside the link to its parent.
        /// </summary>
        private class SubLog : Log, ILog
        {
            private readonly Log _parent;
            private readonly string _name;

            public SubLog(Log parent, string name)
            {
                _parent = parent;
                _name = name;
            }

            public override void Debug(string message, params string[] tags)
            {
                // The list argument binds to the protected IEnumerable overload, which this nested
                // class may call on its parent; because that overload is virtual, a parent that is
                // itself a sub-log adds its name and forwards again.
                _parent.Debug(message, AddNameToTagList(tags));
                base.Debug(message, tags);
            }

            public override void Info(string message, params string[] tags)
            {
                _parent.Info(message, AddNameToTagList(tags));
                base.Info(message, tags);
            }

            public override void Warning(string message, params string[] tags)
            {
                _parent.Warning(message, AddNameToTagList(tags));
                base.Warning(message, tags);
            }

            public override void Error(string message, params string[] tags)
            {
                _parent.Error(message, AddNameToTagList(tags));
                base.Error(message, tags);
            }

            /// <summary>
            /// These list overloads run when a child sub-log forwards to this one, so forwarding
            /// continues up the chain.
            /// </summary>
            protected override void Debug(string message, IEnumerable<string> tags)
            {
                _parent.Debug(message, AddNameToTagList(tags));
                base.Debug(message, tags);
            }

            protected override void Info(string message, IEnumerable<string> tags)
            {
                _parent.Info(message, AddNameToTagList(tags));
                base.Info(message, tags);
            }

            protected override void Warning(string message, IEnumerable<string> tags)
            {
                _parent.Warning(message, AddNameToTagList(tags));
                base.Warning(message, tags);
            }

            protected override void Error(string message, IEnumerable<string> tags)
            {
                _parent.Error(message, AddNameToTagList(tags));
                base.Error(message, tags);
            }

            private List<string> AddNameToTagList(IEnumerable<string> tags)
            {
                // Builds a new list, so the caller's tag array, still used for the local loggers,
                // is left as it was.
                var list = new List<string> { _name };
                list.AddRange(tags);
                return list;
            }
        }

        /// <summary>
        /// Loggers receive each message in the order they were added.
        /// </summary>
        private List<ILogger> _loggers = new List<ILogger>();

        public void AddLogger(ILogger logger)
        {
            _loggers.Add(logger);
        }

        /// <summary>
        /// The child holds this log as its parent, so messages written to the child also reach this
        /// log's loggers.
        /// </summary>
        public ILog CreateSubLog(string name)
        {
            return new SubLog(this, name);
        }

        public virtual void Debug(string message, params string[] tags)
        {
            WriteDebugToLoggers(message, tags);
        }

        public virtual void Info(string message, params string[] tags)
        {
            WriteInfoToLoggers(message, tags);
        }

        public virtual void Warning(string message, params string[] tags)
        {
            WriteWarningToLoggers(message, tags);
        }

        public virtual void Error(string message, params string[] tags)
        {
            WriteErrorToLoggers(message, tags);
        }

        /// <summary>
        /// Turns a forwarded tag list into the array that the Write helpers pass to each logger.
        /// </summary>
        protected virtual void Debug(string message, IEnumerable<string> tags)
        {
            WriteDebugToLoggers(message, tags.ToArray());
        }

        protected virtual void Info(string message, IEnumerable<string> tags)
        {
            WriteInfoToLoggers(message, tags.ToArray());
        }

        protected virtual void Warning(string message, IEnumerable<string> tags)
        {
            WriteWarningToLoggers(message, tags.ToArray());
        }

        protected virtual void Error(string message, IEnumerable<string> tags)
        {
            WriteErrorToLoggers(message, tags.ToArray());
        }

        private void WriteDebugToLoggers(string message, string[] tags)
        {
            _loggers.ForEach(l => l.WriteDebug(message, tags));
        }

        private void WriteInfoToLoggers(string message, string[] tags)
        {
            _loggers.ForEach(l => l.WriteInfo(message, tags));
        }

        private void WriteWarningToLoggers(string message, string[] tags)
        {
            _loggers.ForEach(l => l.WriteWarning(message, tags));
        }

        private void WriteErrorToLoggers(string message, string[] tags)
        {
            _loggers.ForEach(l => l.WriteError(message, tags));
        }
    }
}
