/*
 * Wraps the data parsed from a RestSharp response. The data is either taken from an already typed
 * response or deserialized from the raw JSON content, and optional post-processing can then run on
 * it.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System;
    using System.Collections.Concurrent;
    using RestSharp;
    using RestSharp.Serialization.Json;
    using Common.Model;
    using Serialization;

    public class OneDriveResponse<T>
        where T : IServiceData
    {
        #region Instance initialization

        public OneDriveResponse(T data)
        {
            Data = data;
        }

        internal OneDriveResponse(IRestResponse<T> restResponse)
            : this(restResponse.Data)
        {
        }

        /// <summary>
        /// Создание ответа с десериализацией JSON из содержимого ответа.
        /// </summary>
        internal OneDriveResponse(IRestResponse restResponse)
        {
            // Null or empty content leaves Data at default(T), for example null for a class type,
            // and any postInitialization callback receives that value.
            if (!string.IsNullOrEmpty(restResponse.Content))
            {
                var json = new JsonDeserializer();
                Data = json.Deserialize<T>(restResponse);
            }
        }

        /// <summary>
        /// IRestResponse&lt;T&gt; is the more specific overload, so this chains to the constructor
        /// that takes restResponse.Data rather than deserializing the content again.
        /// </summary>
        internal OneDriveResponse(IRestResponse<T> restResponse, Action<T> postInitialization)
            : this(restResponse)
        {
            postInitialization(Data);
        }

        internal OneDriveResponse(IRestResponse restResponse, Action<T> postInitialization)
            : this(restResponse)
        {
            postInitialization(Data);
        }

        #endregion

        #region Public properties

        public T Data { get; private set; }

        #endregion
    }
}
