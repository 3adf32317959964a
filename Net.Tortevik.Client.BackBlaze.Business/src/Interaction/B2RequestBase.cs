/*
 * Base for JSON request objects: each object serializes itself as the POST body and is sent
 * through RestSharp to the client's API URL. Execute blocks on ExecuteAsync, which runs DoExecute
 * on the thread pool and wraps the result in a B2Response. DoExecute copies the account id into a
 * writable AccountId property, adds the common headers and repeats the call until data arrives.
 * Subclasses change the transport by overriding DoExecute, GetRestClient or GetRestRequest.
 */
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Net.Tortevik.Client.Common.Serialization;
using NLog;
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading;
using System.Threading.Tasks;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	[DataContract]
	public abstract class B2RequestBase<TResponseData> : IB2Request<TResponseData>
		where TResponseData : B2ErrorData, new()
	{
		protected string _requestUrl;
		protected Method _requestMethod = Method.POST;

		protected B2RequestBase(string requestUrl, Method requestMethod = Method.POST)
		{
			_requestUrl = requestUrl;
			_requestMethod = requestMethod;
		}

		[IgnoreDataMember]
		public string RequestUrl => _requestUrl;

		[IgnoreDataMember]
		public Method RequestMethod => _requestMethod;
		
		public B2Response<TResponseData> Execute(BackBlazeClient client)
		{
			using (Task<B2Response<TResponseData>> task = ExecuteAsync(client))
			{
				// Result blocks the caller, and any failure from DoExecute comes out wrapped in an
				// AggregateException.
				return task.Result;
			}
		}

		public Task<B2Response<TResponseData>> ExecuteAsync(BackBlazeClient client)
		{
			return ExecuteAsync(client, CancellationToken.None);
		}

		public Task<B2Response<TResponseData>> ExecuteAsync(BackBlazeClient client, CancellationToken token)
		{
			return Task.Run(() => new B2Response<TResponseData>(DoExecute(client, token)));
		}

		protected virtual TResponseData DoExecute(BackBlazeClient client, CancellationToken token)
		{
			// The lookup runs on the runtime type, so any derived request with a string AccountId
			// property gets the account id without setting it itself.
			var accIdField = GetType().GetProperties()
										.Where(p => p.Name == "AccountId")
										.Where(p => p.PropertyType == typeof(string))
										.FirstOrDefault();
			if (  accIdField != null && 
			      accIdField.CanWrite)
			{
				accIdField.SetValue(this, client.AccountId);
			}
			
			IRestClient  restClient  = GetRestClient(client);
			IRestRequest restRequest = GetRestRequest(client);
			restRequest.AddHeader("Content-Type", "application/json; charset=utf-8");
			restRequest.AddHeader("Connection", "Close");
			restRequest.AddHeader("Authorization", client.AuthorizationToken);

			int attempt = 1;
			TResponseData data = default(TResponseData);
			// data stays null until a call returns deserialized data. IsRetryAfterException takes
			// attempt by reference and decides whether the loop goes on or the exception is
			// rethrown with its original stack.
			while (data == null)
			{
				try
				{
					Log.Trace("{0}. Attempt: \"{1}\", Url: \"{2}\".", nameof(DoExecute), attempt, _requestUrl);
					using (Task<IRestResponse<TResponseData>> task = restClient.ExecuteTaskAsync<TResponseData>(restRequest, token))
					{
						var rsp = task.Result;
						client.CheckResponseResult(rsp);
						data = rsp.Data;
					}
				}
				catch (Exception ex)
				{
					if (!BackBlazeClient.IsRetryAfterException(ex, ref attempt)) throw;
				}
			}
			return data;
		}

		protected virtual IRestClient GetRestClient(BackBlazeClient client)
		{
			return new RestClient(client.ApiUrl);
		}

		protected virtual IRestRequest GetRestRequest(BackBlazeClient client)
		{
			// Whitespace and leading slashes are stripped and then one slash is put back, so
			// "/b2api/v1/b2_list_buckets" and "b2api/v1/b2_list_buckets" give the same resource. A
			// null or blank URL throws.
			string requestUrl = RequestUrl?
				.Trim()
				.TrimStart('/');
			if (string.IsNullOrWhiteSpace(requestUrl))
				throw new ArgumentException(nameof(RequestUrl));

			RestRequest requestGetFileInfo = new RestRequest($"/{requestUrl}", RequestMethod, DataFormat.Xml)
			{
				JsonSerializer = GetJsonSerializer()
			};

			if (RequestMethod == Method.POST)
			{
				// The class is a DataContract, so its DataMember properties form the body, while
				// RequestUrl and RequestMethod are marked to be ignored.
				requestGetFileInfo.AddJsonBody(this);
			}
			return requestGetFileInfo;
		}
		
		protected RestDataContractJsonSerializer GetJsonSerializer()
		{
			// UseSimpleDictionaryFormat writes dictionaries as plain JSON objects instead of
			// arrays of key/value pairs.
			return new RestDataContractJsonSerializer(new DataContractJsonSerializerSettings {UseSimpleDictionaryFormat = true});
		}
		
		protected static Logger Log => LogManager.GetCurrentClassLogger();
	}
}
