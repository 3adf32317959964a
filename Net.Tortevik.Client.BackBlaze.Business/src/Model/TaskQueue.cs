/*
 * Runs work items on the thread pool, with a cap on how many run at once, driven by a polling loop
 * in Wait on the caller's thread. OnGetNextTask supplies the work for each next index, and each
 * successful result goes to OnTaskSuccess on that same thread. An external token or any failure
 * cancels a private token source that is passed to OnGetNextTask. Wait then lets running tasks end
 * before it rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    internal class TaskQueue<TResult> : IDisposable
    {
        private CancellationToken _token;
        private CancellationTokenSource _tokenSource;
        private CancellationTokenRegistration _registration;
        private byte _maxConcurrentTasks;
        /// <summary>
        /// Advances only when a task is actually started, so started tasks get indices 0, 1, 2
        /// without gaps.
        /// </summary>
        private int _nextTaskIndex;
        private List<TaskItem> _taskList;
        
        private TaskQueue()
        {
            _taskList = new List<TaskItem>();
            _nextTaskIndex = 0;
            _tokenSource = new CancellationTokenSource();
        }
        public TaskQueue(CancellationToken token, byte maxConcurrentTasks) : this()
        {
            _token = token;
            // Forwards external cancellation into the private source, which Wait can also cancel
            // on its own.
            _registration = _token.Register(() =>
            {
                LogManager.GetCurrentClassLogger().Debug("TaskQueue. Cancelled with external token.");
                _tokenSource.Cancel();
            });
            MaxConcurrentTasks = maxConcurrentTasks;
        }

        public byte MaxConcurrentTasks
        {
            get => _maxConcurrentTasks;
            set
            {
                // A zero limit would start nothing, so it is raised to one.
                if(value < 1)
                    value = 1;
                _maxConcurrentTasks = value;
            }
        }

        /// <summary>
        /// Called with the next index and the private token. A null result means there is no task
        /// for now, and the same index may be asked for again on a later poll.
        /// </summary>
        public Func<int, CancellationToken, Func<TResult>> OnGetNextTask { get; set; }
        public Action<int, TResult> OnTaskSuccess { get; set; }

        private bool TryAddNextTask()
        {
            var result = false;
            if (!_tokenSource.IsCancellationRequested)
            {
                var nextTask = OnGetNextTask?.Invoke(_nextTaskIndex, _tokenSource.Token);
                if (nextTask != null)
                {
                    var item = new TaskItem(Task.Run(nextTask), _nextTaskIndex);
                    _taskList.Add(item);
                    _nextTaskIndex++;
                    result = true;
                }
            }

            return result;
        }

        public void Wait()
        {
            try
            {
                do
                {
                    // Polls every 133 ms. The first pass runs before the emptiness check, so it
                    // fills the queue.
                    Thread.Sleep(133);
                    var successedTasks = new List<TaskItem>();
                    // ToList takes a snapshot so items can be removed while iterating. Cancelled
                    // tasks have no Exception and are simply dropped.
                    foreach (var task in _taskList.Where(p => p.Task.IsCompleted).ToList())
                    {
                        if (task.Task.Status == TaskStatus.RanToCompletion)
                        {
                            successedTasks.Add(task);
                            _taskList.Remove(task);
                        }
                        else 
                        {
                            // A faulted task rethrows its AggregateException, and the catch below
                            // then cancels the other tasks.
                            if (task.Task.Exception != null)
                                throw task.Task.Exception;
                            _taskList.Remove(task);
                            task.Dispose();
                        }
                    }

                    while (_taskList.Count < _maxConcurrentTasks && TryAddNextTask()) ;

                    // Freed slots are already refilled here, so new tasks run while successes are
                    // reported. Reporting stops once cancellation is requested.
                    try
                    {
                        if (OnTaskSuccess != null)
                        {
                            while (!_tokenSource.IsCancellationRequested && successedTasks.Count > 0)
                            {
                                var task = successedTasks[0];
                                // Result does not block because the task has completed. Successes
                                // are reported in scan order, not by index.
                                OnTaskSuccess?.Invoke(task.Index, task.Task.Result);
                                successedTasks.Remove(task);
                                task.Dispose();
                            }
                        }
                    }
                    finally
                    {
                        successedTasks.ForEach(p=>p.Dispose());
                    }

                } while (_taskList.Any());
            }
            catch(Exception ex)        
            {
                // Logged only when this failure starts the cancellation.
                if(!_tokenSource.IsCancellationRequested)
                    LogManager.GetCurrentClassLogger().Error(ex, "TaskQueue. Exception in Wait");

                try
                {
                    if (!_tokenSource.IsCancellationRequested)
                    {
                        _tokenSource.Cancel();
                    }

                    // Waits for every started task to end so none is disposed while running; a
                    // task that ignores the token keeps this loop spinning.
                    while (_taskList.Where(p => !p.Task.IsCompleted).Any())
                    {
                        Thread.Sleep(100);
                    }
                    _taskList.ForEach(p=>p.Dispose());
                    _taskList.Clear();
                }
                catch{}  // unlocking procedure for _taskList, it doesn't matter happened Exception
                throw;
            }
        }

        public void Dispose()
        {
            _registration.Dispose();
            _tokenSource?.Dispose();
            _tokenSource = null;
        }

        private class TaskItem: IDisposable
        {
            public TaskItem(Task<TResult> task, int index)
            {
                Task = task;
                Index = index;
            }

            public Task<TResult> Task { get; private set; }
            public int Index { get; }

            public void Dispose()
            {
                Task?.Dispose();
                Task = null;
            }
        }
    }
}
