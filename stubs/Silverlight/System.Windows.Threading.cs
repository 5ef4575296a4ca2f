// Stands in for Silverlight 5 (System.Windows.Threading): the dispatcher of the page's thread.
using System.Collections.Concurrent;
using System.Diagnostics.Tracing;
using System.Threading;

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        internal static readonly Dispatcher Current = new Dispatcher();

        // Work that the page's thread started and that other threads carry on:
        // the threads that run it now, its HTTP requests in flight, and the
        // thread pool's queue, where it waits for a thread.
        static readonly AsyncLocal<bool> pageWork = new AsyncLocal<bool>(e =>
        {
            if (e.ThreadContextChanged)
                Interlocked.Add(ref threadsAtWork, e.CurrentValue ? 1 : -1);
        });
        static int threadsAtWork;
        static readonly HttpRequests requests = new HttpRequests();

        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public void BeginInvoke(Action a)
        {
            queue.Add(a);
        }

        /// <summary>
        /// Runs the queued work on the calling thread, in order, until the
        /// page has settled: nothing queued and nothing that it started going
        /// on for the quiet time.
        /// </summary>
        internal void RunUntilSettled(TimeSpan quiet)
        {
            DateTime settled = DateTime.UtcNow + quiet;
            while (DateTime.UtcNow < settled)
            {
                Action work;
                if (queue.TryTake(out work, 10))
                {
                    pageWork.Value = true;
                    try
                    {
                        work();
                    }
                    finally
                    {
                        pageWork.Value = false;
                    }
                }
                if (work != null || threadsAtWork > 0 || requests.InFlight > 0 || ThreadPool.PendingWorkItemCount > 0)
                    settled = DateTime.UtcNow + quiet;
            }
        }

        sealed class HttpRequests : EventListener
        {
            internal int InFlight;

            protected override void OnEventSourceCreated(EventSource eventSource)
            {
                if (eventSource.Name == "System.Net.Http")
                    EnableEvents(eventSource, EventLevel.Informational);
            }

            protected override void OnEventWritten(EventWrittenEventArgs eventData)
            {
                if (eventData.EventName == "RequestStart")
                    Interlocked.Increment(ref InFlight);
                else if (eventData.EventName == "RequestStop")
                    Interlocked.Decrement(ref InFlight);
            }
        }
    }
}
