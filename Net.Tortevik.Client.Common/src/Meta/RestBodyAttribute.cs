using System;

namespace Net.Tortevik.Client.Common.Meta
{
    /// <summary>
    /// Marks a request property whose value is sent as the request body.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RestBodyAttribute : Attribute
    {
    }
}
