/*
 * Carries the disk summary returned by YDGetDiskInfoRequest: trash size, total and used space, the
 * largest allowed file size and the owner, alongside the inherited error fields.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDDiskResponseData : YDErrorData
    {
        [DataMember(Name = "trash_size")]
        public long TrashSize { get; set; }

        [DataMember(Name = "total_space")]
        public long TotalSpace { get; set; }

        [DataMember(Name = "used_space")]
        public long UsedSpace { get; set; }

        [DataMember(Name = "max_file_size")]
        public long MaxFileSize { get; set; }

        [DataMember(Name = "user")]
        public YDUserData User { get; set; }

        /// <summary>
        /// Appends the disk fields to the error text from YDErrorData; YDRequestBase.DoExecute logs
        /// each returned response through ToString at debug level.
        /// </summary>
        public override string ToString()
        {
            return
                base.ToString() +
                $"; {nameof(TrashSize)}: \"{TrashSize}\"; {nameof(TotalSpace)}: \"{TotalSpace}\";" +
                $" {nameof(UsedSpace)}: \"{UsedSpace}\"; {nameof(MaxFileSize)}: \"{MaxFileSize}\";" +
                $" {nameof(User)}: \"{User}\"";
        }
    }
}
