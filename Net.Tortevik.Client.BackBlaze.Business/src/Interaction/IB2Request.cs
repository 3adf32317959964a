/*
 * Contract for request objects that run against a BackBlazeClient, either blocking or as a task
 * with optional cancellation.
 */
using System.Threading;
using System.Threading.Tasks;
using Net.Tortevik.Client.BackBlaze.Business.Model;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	public interface IB2Request<TResponseData>
		where TResponseData : B2ErrorData, new()
	{
		B2Response<TResponseData> Execute(BackBlazeClient client);
		Task<B2Response<TResponseData>> ExecuteAsync(BackBlazeClient client);
		Task<B2Response<TResponseData>> ExecuteAsync(BackBlazeClient client, CancellationToken token);
	}

}
