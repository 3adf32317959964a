using System;
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public static partial class Devices
    {
        /// <summary>
        /// Передать чек в УТМ перед закрытием фискального чека (то же, что UTM.SendCheque, для данных из контекста драйвера).
        /// </summary>
        public static bool SendChequeGlobal(DataTemplate data) => UTM.SendCheque(ref data);

        /// <summary>
        /// Записать пробитый чек в журнал чеков ([Receipts]) под именем устройства.
        /// </summary>
        public static void AddReceipt(DataTemplate data, string deviceName, EPrintTypeCode printType)
        {
            Receipts.InsertReceipt((ECodeOperationType)data.TypeOperation, data.DocNumberWithoutPrefix, data.ReceiptNumber, (int)printType, deviceName, Math.Round(data.TotalDocSum, 2), string.Empty);
        }
    }
}
