/*
 * Adds no members; entries inherit the error fields of BoxErrorInfo.
 */
using System.Runtime.Serialization;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.Box.Business.Model
{
    [DataContract]
    public class BaseBoxInfo : BoxErrorInfo
    {
    }
}
