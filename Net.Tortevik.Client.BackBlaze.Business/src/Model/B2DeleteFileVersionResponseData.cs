/*
 * Delete-file-version reply; it adds nothing to the file id and name base.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2DeleteFileVersionResponseData : B2FileBaseResponseData
    {
       
    }
}
