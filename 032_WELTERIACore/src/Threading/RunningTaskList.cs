using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace WELTERIA.Core.Threading
{
    /// <summary>
    /// Keeps the tasks that have not finished yet, so that they can be awaited together.
    /// </summary>
    public class RunningTaskList : IDisposable
    {
        private readonly HashSet<Task> _tasks = new HashSet<Task>();

        /// <summary>
        /// Completes, as the task does, once the task has left the list.
        /// </summary>
        public async Task MonitorTaskAsync(Task task)
        {
            lock (_tasks)
            {
                _tasks.Add(task);
            }
            try
            {
                await task;
            }
            finally
            {
                lock (_tasks)
                {
                    _tasks.Remove(task);
                }
            }
        }

        public IEnumerable<Task> GetRunningTasks()
        {
            lock (_tasks)
            {
                return _tasks.ToArray();
            }
        }

        public void Dispose()
        {
            lock (_tasks)
            {
                _tasks.Clear();
            }
        }
    }
}
