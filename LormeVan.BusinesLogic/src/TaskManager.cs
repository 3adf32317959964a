/*
 * Runs queued actions one at a time on a captured SynchronizationContext, dropping duplicate and
 * already completed requests by task id. TaskDefinition carries the id, the action and two flags;
 * TaskManager keeps a queue, the ids now running and the ids of finished run-once tasks, all
 * guarded by one lock. RequestRun admits a task and calls TryExecuteNext, which posts the next
 * queued action; when that action ends, the busy flag is cleared and TryExecuteNext runs again to
 * drain the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace LormeVan.BusinesLogic
{
    public class TaskDefinition
    {
        public string Id { get; private set; }
        public Action Action { get; private set; }
        public bool RunOnce { get; private set; }
        public bool AllowParallel { get; private set; }

        public TaskDefinition(string id, Action action, bool runOnce = false, bool allowParallel = false)
        {
            Id = id;
            Action = action;
            RunOnce = runOnce;
            AllowParallel = allowParallel;
        }
    }

    public class TaskManager
    {
        private bool _isExecuting = false;
        private readonly Queue<TaskDefinition> _taskQueue = new Queue<TaskDefinition>();
        private readonly HashSet<string> _runningTasks = new HashSet<string>();
        private readonly HashSet<string> _executedOnce = new HashSet<string>();
        private readonly object _lock = new object();
        private readonly SynchronizationContext _syncContext;

        public TaskManager()
        {
            // Actions run through the context current when the manager is built; with none
            // current, a Windows Forms context is created instead.
            _syncContext = SynchronizationContext.Current ?? new System.Windows.Forms.WindowsFormsSynchronizationContext();
        }

        public void RequestRun(TaskDefinition task)
        {
            lock (_lock)
            {
                if (task.RunOnce && _executedOnce.Contains(task.Id))
                    return;

                if (!task.AllowParallel && _runningTasks.Contains(task.Id))
                    return;

                // Checks the incoming task's flag, not the queued one's: a non-parallel request is
                // dropped when any entry with the same id waits, while a parallel one is still
                // queued.
                if (_taskQueue.Any(t => t.Id == task.Id && !task.AllowParallel))
                    return;

                _taskQueue.Enqueue(task);
                TryExecuteNext();
            }
        }

        private void TryExecuteNext()
        {
            // Захватываем задачу внутри lock
            TaskDefinition currentTask;
            lock (_lock)
            {
                // _isExecuting lets only one posted action run at a time, whatever AllowParallel
                // says; that flag only affects the duplicate checks in RequestRun.
                if (_isExecuting || _taskQueue.Count == 0)
                    return;

                currentTask = _taskQueue.Dequeue();
                _isExecuting = true;
                _runningTasks.Add(currentTask.Id);

                _syncContext.Post(_ =>
                {
                    try
                    {
                        currentTask.Action();
                    }
                    catch
                    {
                    }
                    finally
                    {
                        // Runs whether or not the action threw, so the busy flag is always
                        // released and the queue keeps moving.
                        lock (_lock)
                        {
                            _runningTasks.Remove(currentTask.Id);

                            // A run-once id is recorded only after its action ends, so until then
                            // only the running-set check can block a repeat request.
                            if (currentTask.RunOnce)
                                _executedOnce.Add(currentTask.Id);

                            _isExecuting = false;
                            TryExecuteNext(); // запускаем следующую, если есть
                        }
                    }
                }, null);
            }
        }
    }
}
