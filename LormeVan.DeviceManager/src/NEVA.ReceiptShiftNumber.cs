
/*
 * Queries the device for the last fiscal document and then the current shift, storing the next
 * receipt number and the shift number in the shared context data.
 */
namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Драйвер за хардуер Нова ФПУ-NEXT
    /// </summary>
    public partial class NEVA : FiscalPrintBase
    {
        private bool GetReceiptShiftNumber()
        {
            FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_LAST_DOCUMENT);
            FPC.fnQueryData();
            // On a failed query it returns false before either number in the context is changed.
            if (!CheckError())
                return false;

            // The next receipt number is one past the last document, so last document 41 gives 42.
            _context.Data.ReceiptNumber = (int)(FPC.getParamInt(FPC.LIBFPTR_PARAM_DOCUMENT_NUMBER) + 1);

            FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_SHIFT);
            FPC.fnQueryData();
            // A failure here leaves the new receipt number stored but the shift number unchanged.
            if (!CheckError())
                return false;
            _context.Data.ShiftNumber = (int)FPC.getParamInt(FPC.LIBFPTR_PARAM_SHIFT_NUMBER);
            return true;
        }
    }
}
