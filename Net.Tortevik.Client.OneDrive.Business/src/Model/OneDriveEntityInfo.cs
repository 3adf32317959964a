/*
 * Data contracts for drive and entity responses. OneDriveEntityInfo is the base of the item types
 * and exposes IServiceData's Error and ErrorDescription from a nested error object with code and
 * message members, held by DriveError.
 */
using System.Runtime.Serialization;
using RestSharp.Deserializers;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveDriveInfo : OneDriveEntityInfo
    {
        [DataMember(Name = @"owner")]
        public OneDriveOwnerInfo Owner { get; set; }
    }

    [DataContract]
    public class OneDriveEmptyDataInfo : IServiceData
    {
        #region Implementation of IServiceData

        [DataMember(Name = @"error")]
        public string Error { get; set; }

        [DataMember(Name = @"errorDescription")]
        public string ErrorDescription { get; set; }
        #endregion
    }

    [DataContract]
    public class OneDriveEntityInfo : IServiceData
    {
        /// <summary>
        /// DeserializeAs names are read by RestSharp's deserializer, while DataMember names apply
        /// to DataContract serialization.
        /// </summary>
        [DeserializeAs(Name = @"id")]
        public string Id { get; set; }

        #region Implementation of IServiceData

        public string Error
        {
            // Never null: DriveError always yields an object, and an absent code becomes an empty
            // string.
            get => DriveError?.Error ?? string.Empty;
            set => value = DriveError?.Error;
        }

        [DataMember(Name = @"error_description")]
        public string ErrorDescription
        {
            get => DriveError?.ErrorDescription ?? string.Empty;
            // Writes into DriveError, which its getter creates when none was deserialized.
            set => DriveError.ErrorDescription = value;
        }
        #endregion

        private DriveError _driveError;

        [DeserializeAs(Name = @"error")]
        public DriveError DriveError
        {
            // Created lazily on first read, so callers never see null here.
            get => _driveError ?? (_driveError = new DriveError());
            set => _driveError = value;
        }
    }

    [DataContract]
    public class DriveError : IServiceData
    {
        [DeserializeAs(Name = @"code")]
        public string Error { get; set; }

        [DeserializeAs(Name = @"message")]
        public string ErrorDescription { get; set; }
    }
}
