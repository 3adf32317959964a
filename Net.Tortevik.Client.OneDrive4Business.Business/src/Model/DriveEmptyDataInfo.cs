/*
 * Base reply model that carries a service error, so every drive model derived from it can report
 * one. Error and ErrorDescription have no DataMember; each returns a value set in code first, then
 * the matching field of the deserialized ErrorResponse, and otherwise an empty string.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;
    using Net.Tortevik.Client.Common.Model;

    [DataContract]
    public class DriveEmptyDataInfo : IServiceData
    {
        private string _error;
        private string _errorDescription;

        public string Error
        {
            get
            {
                // An empty string set in code counts as unset, so the lookup falls through to
                // ErrorResponse.
                if (!string.IsNullOrEmpty(_error))
                {
                    return _error;
                }
                else if(ErrorResponse == null)
                {
                    return string.Empty;
                }
                return ErrorResponse.Error;
            }

            set
            {
                _error = value;
            }
        } 

        public string ErrorDescription
        {
            get
            {
                if (!string.IsNullOrEmpty(_errorDescription))
                {
                    return _errorDescription;
                }
                else if (ErrorResponse == null)
                {
                    return string.Empty;
                }
                return ErrorResponse.ErrorDescription;
            }

            set
            {
                _errorDescription = value;
            }
        } 

        /// <summary>
        /// Filled from the JSON "error" object and null when the reply has none.
        /// </summary>
        [DataMember(Name = "error")]
        public DriveError ErrorResponse { get; set; }
    }
}
