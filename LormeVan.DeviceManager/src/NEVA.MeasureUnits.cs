/*
 * Passes a receipt item's integer measure unit to the printer library's measurement-unit
 * parameter, but only when ffdVersion is 120. SetMeasure checks the version and then calls
 * SetUnit, which calls FPC.setParam.
 */
using LormeVan.BusinesLogic;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        void SetMeasure(ReceiptPrintItem printItem)
        {
            // For any other ffdVersion, the measurement-unit parameter is left unset.
            if(ffdVersion != 120)
            { return; }
            SetUnit(printItem.MeasureUnit);
        }

        void SetUnit(int measureUnit)
        {
            // Codes with no case, such as 5, match nothing, so no parameter is set.
            switch (measureUnit)
            {
                case 0:
                    FPC.setParam(FPC.LIBFPTR_PARAM_MEASUREMENT_UNIT, FPC.LIBFPTR_IU_PIECE);
                    break;
                case 10:
                    FPC.setParam(FPC.LIBFPTR_PARAM_MEASUREMENT_UNIT, FPC.LIBFPTR_IU_GRAM);
                    break;
                case 11:
                    FPC.setParam(FPC.LIBFPTR_PARAM_MEASUREMENT_UNIT, FPC.LIBFPTR_IU_KILOGRAM);
                    break;
                case 12:
                    FPC.setParam(FPC.LIBFPTR_PARAM_MEASUREMENT_UNIT, FPC.LIBFPTR_IU_TON);
                    break;
                case 22:
                    FPC.setParam(FPC.LIBFPTR_PARAM_MEASUREMENT_UNIT, FPC.LIBFPTR_IU_METER);
                    break;
                case 41:
                    FPC.setParam(FPC.LIBFPTR_PARAM_MEASUREMENT_UNIT, FPC.LIBFPTR_IU_LITER);
                    break;
            }
        }

    }
}
