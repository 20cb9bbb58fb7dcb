/*
 * Blocks the caller until an async delegate finishes, starting the delegate on the thread pool
 * through one shared default-scheduler factory.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Torbero.Utility
{
    public static class TaskRunner
    {
        private static readonly TaskFactory _taskFactory = new
            TaskFactory(CancellationToken.None,
                TaskCreationOptions.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default);

        /// <summary>
        /// StartNew returns a task of a task; Unwrap waits for the inner one, and
        /// GetAwaiter().GetResult() rethrows its exception directly instead of wrapping it in
        /// AggregateException.
        /// </summary>
        public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        {
            return _taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }

        public static void RunSync(Func<Task> func)
        {
            _taskFactory
                .StartNew(func)
                .Unwrap()
                .GetAwaiter()
                .GetResult();
        }
    }
}
