/*
 * Passes one receipt item's marking code to the fiscal printer driver, but only when the format
 * version is 120. It sets the code, a status picked from the operation type and partial-mark flag,
 * the online check result and the processing mode. When Tag1265 is present, it builds a TLV block
 * from tags 1262–1265 and attaches its bytes as tag 1260. It returns true in every path.
 */
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        #region OFD_And_ClearMark

        private bool SetMark120(ReceiptPrintItem printItem)
        {
            // Other versions set no parameters and still report success.
            if (ffdVersion != 120)
                return true;

            // A sale gives 1 and any other operation type gives 3.
            int controlType =_context.Data.opData.OperType == ECodeOperationType.Sale
                                          ? 1
                                          : 3;

            string mark = printItem.ItemMark.SafeMark;
            byte[] markCodeRaw = null;

            if (printItem.ItemMark.MarkCodeType == EMarkCodeType.MACHINERIES)
            {
                // MACHINERIES marks keep only their first 43 characters, so a 50-character mark
                // keeps characters 0–42.
                mark = mark.Length <= 43 ? mark : mark.Substring(0, 43);
            }

            AppLogs.MessageLog($"{_context.Device.Name}. Передача значения марки [{mark}] по ФФД 1.2", ELogStatus.Information);

            if (!string.IsNullOrWhiteSpace(printItem.ItemMark.Tag1265))
            {
                FPC.setParam(1262, "030");
                FPC.setParam(1263, "21.11.2023");
                FPC.setParam(1264, "1944");
                FPC.setParam(1265, printItem.ItemMark.Tag1265);

                // The TLV is formed from the four tags just set, and its bytes are then read back
                // through TAG_VALUE.
                FPC.utilFormTlv();

                markCodeRaw = FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);
            }

            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE, mark);

            // Partial marks replace the status with 2 for a sale and 4 otherwise.
            if (printItem.UsePartMark)
            {
                controlType = _context.Data.opData.OperType == ECodeOperationType.Sale
                                  ? 2
                                  : 4;
            }

            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_STATUS, controlType);
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT12_AUTO);
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_ONLINE_VALIDATION_RESULT, printItem.ItemMark.Status.ToInt());
            FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_PROCESSING_MODE, 0);

            // Without Tag1265, tag 1260 is not set.
            if (markCodeRaw != null)
            {
                FPC.setParam(1260, markCodeRaw);
                AppLogs.MessageLog($"{_context.Device.Name}. Передача результата проверки [{mark}] для разрешительного режима.", ELogStatus.Information);
            }

            return true;
        }
        
        #endregion        

        
    }
}
