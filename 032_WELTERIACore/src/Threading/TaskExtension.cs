using System;
using System.Threading;
using System.Threading.Tasks;

namespace WELTERIA.Core.Threading
{
    public static class TaskExtension
    {
        /// <summary>
        /// Waits for the task, or throws OperationCanceledException when the token fires first;
        /// the task itself goes on.
        /// </summary>
        public static async Task WaitAsync(this Task task, CancellationToken cancellationToken)
        {
            var cancelled = new TaskCompletionSource<bool>();
            using (cancellationToken.Register(() => cancelled.TrySetResult(true)))
            {
                if (await Task.WhenAny(task, cancelled.Task) != task)
                {
                    throw new OperationCanceledException(cancellationToken);
                }
            }
            await task;
        }

        /// <summary>
        /// The task's result, or OperationCanceledException when the token fires first.
        /// </summary>
        public static async Task<T> WaitAsync<T>(this Task<T> task, CancellationToken cancellationToken)
        {
            await ((Task)task).WaitAsync(cancellationToken);
            return await task;
        }

        /// <summary>
        /// Completes normally, without throwing, once the token is cancelled.
        /// </summary>
        public static Task WaitForCancelledSignalAsync(this CancellationToken cancellationToken)
        {
            var cancelled = new TaskCompletionSource<bool>();
            cancellationToken.Register(() => cancelled.TrySetResult(true));
            return cancelled.Task;
        }
    }
}
