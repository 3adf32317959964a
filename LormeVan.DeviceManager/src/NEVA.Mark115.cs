/*
 * Forms a product marking code from an item's GTIN and serial through the FPC driver and stores it
 * under the MarkGood attribute, unless ffdVersion is 120.
 */
namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private bool SetMark115(BusinesLogic.ReceiptPrintItem printItem)
        {
            // For 120 the method returns false before any logging or driver calls.
            if (ffdVersion == 120)
                return false;

            BusinesLogic.AppLogs.MessageLog(_context.Device.Name + ". Передача значения марки по ФФД 1.05", BusinesLogic.ELogStatus.Information);

            int ITEM_CODE_TOBACCO = (int)AttributeNumber.MarkGood;

            // Only this subtype selects tobacco; every other subtype falls to shoes.
            if (printItem.GoodSubType == BusinesLogic.EGoodSubType.ProIvnoeProizvedenieTabachnayaProduktsiya)
            {
                FPC.setParam(FPC.LIBFPTR_PARAM_NOMENCLATURE_TYPE, FPC.LIBFPTR_NT_TOBACCO);
            }
            else
            {
                FPC.setParam(FPC.LIBFPTR_PARAM_NOMENCLATURE_TYPE, FPC.LIBFPTR_NT_SHOES);
            }
            // D14 left-pads with zeros, e.g. 4601234567890 becomes 04601234567890.
            FPC.setParam(FPC.LIBFPTR_PARAM_GTIN, printItem.ItemMark.GTIN.ToString("D14"));
            FPC.setParam(FPC.LIBFPTR_PARAM_SERIAL_NUMBER, printItem.ItemMark.Serial);
            FPC.utilFormNomenclature();
            // Reads back the bytes built by utilFormNomenclature from the type, GTIN and serial
            // set above.
            byte[] tagValue = FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);

            FPC.setParam(ITEM_CODE_TOBACCO, tagValue);


            return true;
        }
    }
}
