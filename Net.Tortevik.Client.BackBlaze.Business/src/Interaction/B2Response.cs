/*
 * Wraps the deserialized response data, whose type derives from B2ErrorData.
 */
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
	public class B2Response<TResponseData> where TResponseData : B2ErrorData
	{
		public B2Response(TResponseData data)
		{
			Data = data;
		}
		
		public TResponseData Data { get; }
	}
}
