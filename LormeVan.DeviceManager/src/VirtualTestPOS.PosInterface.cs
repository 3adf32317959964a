using System.Threading;
using System.Threading.Tasks;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Фиктивный POS терминал в форме IPos (PosService): операции выполняются над данными чека data.
    /// </summary>
    public partial class VirtualTestPOS : IPos
    {
        private readonly DataTemplate data;

        public VirtualTestPOS(PosDevice device, DataTemplate data)
        {
            this.data = data;
        }

        public bool Send() => Sale(data);
        public bool ReportX() => ReportX(data);
        public bool ReportZ() => ReportZ(data);
        public bool ControlReport() => ControlReport(data);

        /// <summary>Фиктивный терминал не держит транзакцию: подтверждать или отменять нечего.</summary>
        public void CheckTransaction(bool isSuccessfully) { }

        /// <summary>Оплата по QR - как оплата картой на тестовом терминале.</summary>
        public Task<bool> PayQrAsync(CancellationToken token) => Task.FromResult(Sale(data));
    }
}
