// Stand-in for the Windows Task Scheduler 1.0 COM interface (ITaskScheduler, IEnumWorkItems, ITask, CTaskScheduler),
// with the members 027 ImportHelper calls. There is no Task Scheduler here: the scheduler holds no tasks.
using System;

namespace ScheduleInterop
{
    public interface ITaskScheduler
    {
        void Enum(out IEnumWorkItems enumWorkItems);

        void Activate(string name, ref Guid riid, out object unknown);

        void Delete(string name);
    }

    public interface IEnumWorkItems
    {
        /// <summary>
        /// Fetches up to <paramref name="celt"/> task names; returns 0 when all were fetched, 1 (S_FALSE) when fewer.
        /// </summary>
        int Next(uint celt, out IntPtr rgpwszNames, out uint pceltFetched);
    }

    public interface ITask
    {
        void GetParameters(out IntPtr parameters);
    }

    public class CTaskScheduler : ITaskScheduler
    {
        public void Enum(out IEnumWorkItems enumWorkItems)
        {
            enumWorkItems = new EmptyWorkItems();
        }

        public void Activate(string name, ref Guid riid, out object unknown)
        {
            throw new ArgumentException("The task does not exist: " + name, nameof(name));
        }

        public void Delete(string name)
        {
            throw new ArgumentException("The task does not exist: " + name, nameof(name));
        }

        private sealed class EmptyWorkItems : IEnumWorkItems
        {
            public int Next(uint celt, out IntPtr rgpwszNames, out uint pceltFetched)
            {
                rgpwszNames = IntPtr.Zero;
                pceltFetched = 0;
                return 1;
            }
        }
    }
}
