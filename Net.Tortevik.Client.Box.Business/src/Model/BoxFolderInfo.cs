/*
 * A folder entry; adds nothing to the shared BoxEntriesInfo fields.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BoxFolderInfo : BoxEntriesInfo
    {
    }
}
