/*
 * Request object that Execute runs against a OneDriveClient to produce a OneDriveResponse of T. T
 * must implement IServiceData and have a parameterless constructor, and CancellationPending holds
 * a settable Func<bool>.
 */
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.Client.OneDrive.Business.Defs;
using Net.Tortevik.Client.OneDrive.Business.Service;

namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    public interface IOneDriveRequest<T>
        where T : IServiceData, new()
    {
        OneDriveResponse<T> Execute(OneDriveClient client);

        System.Func<bool> CancellationPending { set; get; }

    }
}
