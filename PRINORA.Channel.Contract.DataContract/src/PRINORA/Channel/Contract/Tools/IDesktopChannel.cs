/*
 * Holds an IDesktopAppService client proxy and a way to reopen it.
 */
using PRINORA.Channel.Contract.OperationContract;

namespace PRINORA.Channel.Contract.Tools
{
    public interface IDesktopChannel
    {
        IDesktopAppService ClientService { get; }

        void Reopen();
    }
}
