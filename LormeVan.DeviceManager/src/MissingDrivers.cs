// Stands in for the device drivers that the dispatchers (PrinterService, PosService, ScaleService, Devices, Devices_v2)
// name but whose classes are not in the source tree: ATOLWEB, TitanA, Feliks, Incotex, IncotexTCP (fiscal printers),
// MettlerToledoTiger, CasScale (label scales), UniversalSbp, PosDualConnector_v2 (payment terminals).
// Only the members the callers use; every command answers that the driver is not available and returns false.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Фискальный драйвер, которого нет в программе: любая команда возвращает false с сообщением.
    /// </summary>
    public abstract class MissingFiscalDriver : FiscalPrintBase
    {
        private readonly DataTemplate data;

        protected MissingFiscalDriver(IFiscalPrinterContext context) : base(context)
        {
            data = context?.Data;
        }

        protected MissingFiscalDriver(DataTemplate data) : base(null)
        {
            this.data = data;
        }

        protected bool NotAvailable()
        {
            string message = $"{GetType().Name}: драйвер устройства недоступен.";
            if (data != null) data.Response = message;
            AppLogs.Warning(message);
            return false;
        }

        public bool Sale(EPrintTypeCode ePrintTypeCode = EPrintTypeCode.Fiscal) => NotAvailable();
        public bool Sale(int printType) => NotAvailable();
        public bool RefundSale(EPrintTypeCode ePrintTypeCode = EPrintTypeCode.Fiscal) => NotAvailable();
        public bool RefundSale(int printType) => NotAvailable();
        public bool ReportX() => NotAvailable();
        public bool ReportZ(bool isPrint = true) => NotAvailable();
        public bool PrintFnDocument(int documentNumber) => NotAvailable();
        public override bool MoneyInOut() => NotAvailable();
        public override bool Print(EPrintTypeCode ePrintTypeCode) => NotAvailable();
        public override bool PrintReport(EReceiptType receiptType) => NotAvailable();
        public override bool CheckDateTime() => NotAvailable();
        public override bool ChangeDateTime() => NotAvailable();
    }

    public class ATOLWEB : MissingFiscalDriver
    {
        public ATOLWEB(IFiscalPrinterContext context) : base(context) { }
        public ATOLWEB(ref DataTemplate data, TemplateReceipt template, string ipPort, string deviceId, bool isElectronicReceipt = false) : base(data) { }

        /// <summary>Сведения о ККТ с WEB-сервера АТОЛ (FDevicesEdit_v2): драйвера нет, сведений нет.</summary>
        public static ATOLWEBServer.ATOLWEBCommon GetInfo(string ipPort, string deviceId)
        {
            AppLogs.Warning($"{nameof(ATOLWEB)}: драйвер устройства недоступен.");
            return null;
        }
    }

    public class TitanA : MissingFiscalDriver
    {
        public TitanA(IFiscalPrinterContext context) : base(context) { }
        public TitanA(ref DataTemplate data, TemplateReceipt template, int timeOut, string ipPort) : base(data) { }
    }

    public class Feliks : MissingFiscalDriver
    {
        public Feliks(IFiscalPrinterContext context) : base(context) { }
        public Feliks(TemplateReceipt template, ref DataTemplate data, string com, int baudRate, int timeOut) : base(data) { }
    }

    public class Incotex : MissingFiscalDriver
    {
        public Incotex(IFiscalPrinterContext context) : base(context) { }
        public Incotex(TemplateReceipt template, ref DataTemplate data, string com, string host, string model, string serialNumber, int baudRate, int port) : base(data) { }
    }

    public class IncotexTCP : MissingFiscalDriver
    {
        public IncotexTCP(IFiscalPrinterContext context) : base(context) { }
    }

    /// <summary>
    /// Весы, драйвера которых нет в программе: загрузка товаров возвращает false с сообщением.
    /// </summary>
    public abstract class MissingScaleDriver : IScale
    {
        private readonly IDeviceResponse responseHost;

        protected MissingScaleDriver(IDeviceResponse responseHost = null)
        {
            this.responseHost = responseHost;
        }

        public bool IsRequestWeight { get; set; }

        public void Inizialization(List<Good_v3> goods) { }

        public bool LoadGoodsScale()
        {
            string message = $"{GetType().Name}: драйвер весов недоступен.";
            responseHost?.SetResponse(message);
            AppLogs.Warning(message);
            return false;
        }

        public void Dispose() { }
    }

    public class MettlerToledoTiger : MissingScaleDriver
    {
        public MettlerToledoTiger(ScaleDevice device, bool isTwoRows, IDeviceResponse responseHost = null) : base(responseHost) { }
        public MettlerToledoTiger(BindingSource bsGoods, BindingSource bsProperties, string ipPort, bool isTwoRows) { }
    }

    public class CasScale : MissingScaleDriver
    {
        public CasScale(ScaleDevice device, int protocol, IDeviceResponse responseHost = null) : base(responseHost) { }
    }

    /// <summary>
    /// Терминал, драйвера которого нет в программе: любая операция возвращает false с сообщением.
    /// </summary>
    public abstract class MissingPosDriver : IPos
    {
        private readonly DataTemplate data;

        protected MissingPosDriver(DataTemplate data)
        {
            this.data = data;
        }

        private bool NotAvailable()
        {
            string message = $"{GetType().Name}: драйвер терминала недоступен.";
            if (data != null) data.Response = message;
            AppLogs.Warning(message);
            return false;
        }

        public bool Send() => NotAvailable();
        public void CheckTransaction(bool isSuccessfully) { }
        public bool ReportX() => NotAvailable();
        public bool ReportZ() => NotAvailable();
        public bool ControlReport() => NotAvailable();
        public Task<bool> PayQrAsync(CancellationToken token) => Task.FromResult(NotAvailable());
    }

    public class UniversalSbp : MissingPosDriver
    {
        public UniversalSbp(PosDevice device, DataTemplate data) : base(data) { }
    }

    public class PosDualConnector_v2 : MissingPosDriver
    {
        public PosDualConnector_v2(PosDevice device, DataTemplate data) : base(data) { }
    }
}
