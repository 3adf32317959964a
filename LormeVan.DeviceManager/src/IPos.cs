using System.Threading;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Эквайринговый терминал (или СБП).
    /// </summary>
    public interface IPos
    {
        bool Send();
        void CheckTransaction(bool isSuccessfully);
        bool ReportX();
        bool ReportZ();
        bool ControlReport();
        Task<bool> PayQrAsync(CancellationToken token);
    }
}
