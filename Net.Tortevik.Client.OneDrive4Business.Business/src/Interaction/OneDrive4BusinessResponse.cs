/*
 * Wraps the typed data of one API reply. Typed RestSharp replies supply their already parsed Data;
 * untyped ones are parsed from Content with RestSharp's JSON deserializer, and Data stays at its
 * default when Content is null or empty. The overloads taking postInitialization call it with Data
 * afterwards, even when Data is default.
 */
using System;
using Net.Tortevik.Client.Common.Model;
using RestSharp;
using RestSharp.Serialization.Json;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class OneDrive4BusinessResponse<T>
        where T : IServiceData
    {
        public OneDrive4BusinessResponse(T data)
        {
            Data = data;
        }

        internal OneDrive4BusinessResponse(IRestResponse<T> restResponse)
            : this(restResponse.Data)
        {
        }

        internal OneDrive4BusinessResponse(IRestResponse restResponse)
        {
            if (!string.IsNullOrEmpty(restResponse.Content))
            {
                var deserializer = new JsonDeserializer();
                Data = deserializer.Deserialize<T>(restResponse);
            }
        }

        internal OneDrive4BusinessResponse(IRestResponse<T> restResponse, Action<T> postInitialization)
            : this(restResponse)
        {
            postInitialization(Data);
        }

        internal OneDrive4BusinessResponse(IRestResponse restResponse, Action<T> postInitialization)
            : this(restResponse)
        {
            postInitialization(Data);
        }

        public T Data { get; }
    }
}
