// Stand-in for the UDS Game loyalty service client that 009's MethodsBonuses calls (members as called there): there is
// no such service here, so every bonus operation answers null, which the caller logs as a failed change.
namespace LormeVan.BusinesLogic.API
{
    public class UDSGame_api
    {
        public UDSGame_api(string apiKey, string companyID)
        {
        }

        /// <returns>The service's answer; null: the operation was not made</returns>
        public object GetOperation(string phone, decimal total, decimal sum) => null;
    }
}
