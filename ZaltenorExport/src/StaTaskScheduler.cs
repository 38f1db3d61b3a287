/*
 * Queues tasks into one blocking collection that a fixed set of background STA threads drain. Each
 * thread runs its tasks one at a time as they arrive.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zaltenor.Export
{
    /// <summary>Runs its tasks on a fixed number of STA threads (the export's COM and browser work needs STA).</summary>
    public sealed class StaTaskScheduler : TaskScheduler
    {
        private readonly BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly int threadCount;

        public StaTaskScheduler(int numberOfThreads)
        {
            threadCount = numberOfThreads;
            for (int i = 0; i < numberOfThreads; i++)
            {
                Thread thread = new Thread(() =>
                {
                    // This blocks while the queue is empty, and background threads do not keep the
                    // process alive.
                    foreach (Task task in tasks.GetConsumingEnumerable())
                        TryExecuteTask(task);
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
            }
        }

        public override int MaximumConcurrencyLevel
        {
            get { return threadCount; }
        }

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            // Returns a snapshot of the tasks not yet taken, for debuggers.
            return tasks.ToArray();
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // Inline execution is allowed only on an STA thread; elsewhere the task waits in the
            // queue for a worker.
            return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && TryExecuteTask(task);
        }
    }
}
