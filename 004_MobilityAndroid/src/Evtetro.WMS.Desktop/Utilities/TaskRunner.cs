/*
 * Runs queued Tasks one at a time, in FIFO order, on one dedicated thread. Add enqueues a task and
 * signals the wait handle, and ProcessQueue wakes up and drains the queue.
 */
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace Evtetro.WMS.Desktop.Utilities
{
    public class TaskRunner
    {
        Thread _storageReadWriteThread;
        bool _isDoing;
        ConcurrentQueue<Task> _taskQueue;
        AutoResetEvent _newTaskAvailableWaitHandle;
        
        public TaskRunner()
        {
            _taskQueue = new ConcurrentQueue<Task>();
            _newTaskAvailableWaitHandle = new AutoResetEvent(false);
            _isDoing = true;

            _storageReadWriteThread = new Thread(ProcessQueue);
            _storageReadWriteThread.Name = "Storage read write thread";
            _storageReadWriteThread.Start();
        }

        /// <summary>
        /// Tasks must not have been started yet, because RunSynchronously rejects a task that is
        /// already running or finished.
        /// </summary>
        public void Add(Task task)
        {
            if (task != null)
            {
                _taskQueue.Enqueue(task);
                _newTaskAvailableWaitHandle.Set();
            }
        }


        
        public void ProcessQueue()
        {
            while (_isDoing)
            {
                _newTaskAvailableWaitHandle.WaitOne();
                // An AutoResetEvent merges several signals into one wake-up, so the queue is
                // drained fully on each wake-up to avoid leaving tasks behind.
                while (_taskQueue.Count != 0)
                {
                    Task task = null;
                    _taskQueue.TryDequeue(out task);
                    task.RunSynchronously();
                }
            }
        }

    }
}
