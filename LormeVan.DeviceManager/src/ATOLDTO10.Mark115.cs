/*
 * Passes a goods row's marking data to the fiscal printer driver by setting its nomenclature type,
 * GTIN and serial, forming the nomenclature code, then setting those bytes on the mark tag.
 * Returns false only when ffdVersion is 120; a blank PropertyType skips marking and returns true.
 */
using System;
using System.Data;
using LormeVan.BusinesLogic;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        static bool SetMark115(DataRow good)
        {
            if(ffdVersion == 120)
                return false;
            string TaxValue = good["PropertyType"].ToString();
            if (string.IsNullOrWhiteSpace(good["PropertyType"].ToString()))
                return true;
            AppLogs.MessageLog("АТОЛ. Передача значения марки по ФФД 1.05", ELogStatus.Information, false);
            const int mark_type = (int)AttributeNumber.MarkGood;// Тег 1162
            // "5" selects tobacco; any other non-blank value falls back to shoes.
            switch (TaxValue)
            {
                case "5":
                    FPC.setParam(FPC.LIBFPTR_PARAM_NOMENCLATURE_TYPE, FPC.LIBFPTR_NT_TOBACCO);
                    break;
                default:
                    FPC.setParam(FPC.LIBFPTR_PARAM_NOMENCLATURE_TYPE, FPC.LIBFPTR_NT_SHOES);
                    break;
            }
            // "D14" left-pads to 14 digits, e.g. 4601234567890 becomes "04601234567890"; a
            // non-numeric GTIN throws.
            FPC.setParam(FPC.LIBFPTR_PARAM_GTIN, Convert.ToInt64(good["GTIN"].ToString()).ToString("D14"));
            FPC.setParam(FPC.LIBFPTR_PARAM_SERIAL_NUMBER, good["Serial"].ToString());
            // GTIN and serial must already be set here, because the formed code is read back next.
            FPC.utilFormNomenclature();
            byte[] mark = FPC.getParamByteArray(FPC.LIBFPTR_PARAM_TAG_VALUE);
            FPC.setParam(mark_type, mark);
            return true;
        }
    }
}
