/*
 * Contract for a request that runs against a YandexDiskClient and returns a YDResponse whose
 * payload exposes error fields, in synchronous, asynchronous and cancellable asynchronous forms.
 */
using System.Threading;
using System.Threading.Tasks;
using Net.Tortevik.Client.YandexDisk.Business.Model;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
	public interface IYDRequest<TResponseData> where TResponseData : IYDErrorData
	{
		YDResponse<TResponseData> Execute(YandexDiskClient client);

		Task<YDResponse<TResponseData>> ExecuteAsync(YandexDiskClient client);

		Task<YDResponse<TResponseData>> ExecuteAsync(YandexDiskClient client, CancellationToken token);
	}
}
