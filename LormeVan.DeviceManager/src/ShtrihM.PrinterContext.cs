using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер «Штрих М» в форме, в которой его создаёт PrinterService (контекст принтера).
    /// </summary>
    public partial class ShtrihM : FiscalPrintBase
    {
        public ShtrihM(IFiscalPrinterContext context) : base(context)
        {
            this.Template = context.Template;
            int.TryParse(context.Device.ID, out this.DeviceID);
            this.data = context.Data;
            this.IsUnloadDriver = context.Device.IsUnloadDriver;
            this.methodsFiscal = new MethodsFiscalPrint();
        }

        /// <summary>Чек: возврат для возврата от покупателя, иначе продажа</summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            return data.opData?.OperType == ECodeOperationType.RefundClient ? RefundSale(ePrintTypeCode) : Sale(ePrintTypeCode);
        }

        public override bool PrintReport(EReceiptType receiptType)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportX: return ReportX();
                case EReceiptType.ReportZ: return ReportZ();
                default: return Unsupported(nameof(PrintReport));
            }
        }

        /// <summary>Печать документа из ФН по номеру: этот драйвер её не поддерживает</summary>
        public bool PrintFnDocument(int documentNumber) => Unsupported(nameof(PrintFnDocument));
    }
}
