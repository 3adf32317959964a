/*
 * A request that runs against a OneDrive4BusinessClient and returns a typed response;
 * CancellationPending holds a caller-supplied check for stopping.
 */
using Net.Tortevik.Client.Common.Model;
using System;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
	public interface IOneDrive4BusinessRequest<T> where T : IServiceData, new()
    {
        #region Methods

        OneDrive4BusinessResponse<T> Execute(OneDrive4BusinessClient client);

        #endregion

        Func<bool> CancellationPending { get; set; }
    }
}
