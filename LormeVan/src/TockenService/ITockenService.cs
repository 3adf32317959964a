// The contract of the token service that TockenServiceClient calls (the service reference's interface, written from the client).
namespace LormeVan.TockenService
{
    using System.ServiceModel;
    using System.Threading.Tasks;

    [ServiceContract(ConfigurationName = "TockenService.ITockenService")]
    public interface ITockenService
    {
        [OperationContract]
        string GetTocken(string UN, string Pass);

        [OperationContract(Action = "http://tempuri.org/ITockenService/GetTocken", ReplyAction = "http://tempuri.org/ITockenService/GetTockenResponse")]
        Task<string> GetTockenAsync(string UN, string Pass);
    }
}
