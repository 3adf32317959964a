using System;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public static partial class ATOLDTO8
    {
        /// <summary>
        /// Чек по операции на устройстве printer: возврат для возврата от покупателя, иначе продажа.
        /// Тип печати - заданный, или из настроек устройства.
        /// </summary>
        public static bool Print(DataTemplate data, TemplateReceipt template, PrinterDevice printer, EPrintTypeCode? printType = null)
        {
            int typePrint = (int)(printType ?? (EPrintTypeCode)printer.PrintType);
            return data.opData?.OperType == ECodeOperationType.RefundClient
                ? RefundSale(typePrint, printer.ID, ref data)
                : Sale(typePrint, printer.ID, ref data, template);
        }

        /// <summary>
        /// X или Z отчёт.
        /// </summary>
        public static bool PrintReport(EReceiptType receiptType, DataTemplate data, string deviceId)
        {
            switch (receiptType)
            {
                case EReceiptType.ReportX: return ReportX(ref data, deviceId);
                case EReceiptType.ReportZ: return ReportZ(ref data, deviceId);
                default: return false;
            }
        }

        /// <summary>
        /// Открыть денежный ящик.
        /// </summary>
        public static void OpenDrawer(string deviceId)
        {
            if (!LoadFP()) return;
            DeviceMethod.SetProp("CurrentDeviceNumber", Convert.ToInt32(deviceId), FPObject, FPC);
            DeviceMethod.GetMethod("OpenDrawer", FPObject, FPC);
        }
    }
}
