/*
 * Contract for service payloads that carry an error value and its description.
 */
namespace Net.Tortevik.Client.Common.Model
{
    public interface IServiceData
    {
        string Error { get; set; }
        string ErrorDescription { get; set; }
    }
}
