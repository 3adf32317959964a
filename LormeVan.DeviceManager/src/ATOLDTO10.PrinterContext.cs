using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер АТОЛ ДТО 10 в форме, в которой его создаёт PrinterService (контекст принтера):
    /// команды выполняются статическими методами драйвера над данными чека контекста.
    /// </summary>
    public partial class ATOLDTO10 : FiscalPrintBase
    {
        public ATOLDTO10(IFiscalPrinterContext context) : base(context)
        {
        }

        /// <summary>Чек: возврат для возврата от покупателя, иначе продажа</summary>
        public override bool Print(EPrintTypeCode ePrintTypeCode)
        {
            var data = _context.Data;
            return data.opData?.OperType == ECodeOperationType.RefundClient
                ? RefundSale(ePrintTypeCode, ref data, _context.Template, _context.Device.IsElectronicReceipt)
                : Sale(ePrintTypeCode, ref data, _context.Template, _context.Device.IsElectronicReceipt);
        }

        public override bool PrintReport(EReceiptType receiptType)
        {
            var data = _context.Data;
            switch (receiptType)
            {
                case EReceiptType.ReportX: return ReportX(ref data);
                case EReceiptType.ReportZ: return ReportZ(ref data);
                default: return Unsupported(nameof(PrintReport));
            }
        }

        public override bool MoneyInOut()
        {
            var data = _context.Data;
            return MoneyInOut(ref data);
        }

        public override bool CheckDateTime()
        {
            var data = _context.Data;
            return CheckDateTime(ref data);
        }

        public override bool ChangeDateTime()
        {
            var data = _context.Data;
            return ChangeDateTime(ref data);
        }

        /// <summary>
        /// Печать раздела шаблона (шапка, строка позиции или подвал) строками текста драйвера; QR и штрихкоды -
        /// командой печати штрихкода; отрезка - после строки с тегом отрезки.
        /// </summary>
        private static void PrintString(Scripts.DataTemplate data, TemplateReceipt template, EPartTemplate ePart)
        {
            if (template == null) return;

            var rows = ePart == EPartTemplate.Header ? template.Header : ePart == EPartTemplate.Details ? template.Detail : template.Footer;
            if (rows == null) return;

            foreach (var row in rows)
            {
                string text = Scripts.GetDataRow(row.Line, data, out VisualEffect effect);
                if (effect.IsQR || effect.IsEAN || effect.IsEAN8 || effect.IsCode128)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE, text);
                    FPC.setParam(FPC.LIBFPTR_PARAM_BARCODE_TYPE, effect.IsQR ? FPC.LIBFPTR_BT_QR : effect.IsEAN8 ? FPC.LIBFPTR_BT_EAN_8 : effect.IsCode128 ? FPC.LIBFPTR_BT_CODE_128 : FPC.LIBFPTR_BT_EAN_13);
                    FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, FPC.LIBFPTR_ALIGNMENT_CENTER);
                    FPC.printBarcode();
                }
                else
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_TEXT, text);
                    FPC.setParam(FPC.LIBFPTR_PARAM_ALIGNMENT, effect.IsCenter ? FPC.LIBFPTR_ALIGNMENT_CENTER : effect.IsRight ? FPC.LIBFPTR_ALIGNMENT_RIGHT : FPC.LIBFPTR_ALIGNMENT_LEFT);
                    FPC.setParam(FPC.LIBFPTR_PARAM_FONT_DOUBLE_WIDTH, effect.IsTwoWidth);
                    FPC.setParam(FPC.LIBFPTR_PARAM_FONT_DOUBLE_HEIGHT, effect.IsTwoHeight);
                    FPC.printText();
                }

                if (effect.IsCut || effect.IsCutFeed || effect.IsCutPartial || effect.IsCutFeedPartial)
                {
                    if (effect.IsCutFeed || effect.IsCutFeedPartial) FPC.lineFeed();
                    FPC.setParam(FPC.LIBFPTR_PARAM_CUT_TYPE, effect.IsCutPartial || effect.IsCutFeedPartial ? FPC.LIBFPTR_CT_PART : FPC.LIBFPTR_CT_FULL);
                    FPC.cut();
                }
            }
        }

        /// <summary>Печать документа из ФН по номеру: этот драйвер её не поддерживает</summary>
        public bool PrintFnDocument(int documentNumber) => Unsupported(nameof(PrintFnDocument));
    }
}
