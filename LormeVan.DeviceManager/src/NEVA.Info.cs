/*
 * Reads identity, firmware, FFD version, storage validity and unsent-document status from a fiscal
 * printer through the FPC driver object into a FiscalPrintInfo. Each query first sets a data-type
 * parameter, then calls queryData or fnQueryData, then reads result parameters. The device date is
 * fetched before the validity query because that query takes it as input. If the connection fails,
 * the info comes back empty.
 */
using System;
using LormeVan;
using LormeVan.BusinesLogic;

using Newtonsoft.Json.Linq;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        public override LormeVan.DeviceManager.Models.FiscalPrintInfo GetInfo()
        {
            var info = new LormeVan.DeviceManager.Models.FiscalPrintInfo();
            try
            {
                if (ConnectionOpen() == false)
                    return info;

                // Запрашиваем статус ФР     
                FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_STATUS);
                FPC.queryData();

                // Получаем информацию о ФР
                info.ModelName = FPC.getParamString(FPC.LIBFPTR_PARAM_MODEL_NAME);
                info.VersionFirmware = FPC.getParamString(FPC.LIBFPTR_PARAM_UNIT_VERSION);
                info.SerialNumber = FPC.getParamString(FPC.LIBFPTR_PARAM_SERIAL_NUMBER);
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_FFD_VERSIONS);
                FPC.fnQueryData();
                // The device reports the FFD version as an integer scaled by 100, so 105 becomes
                // 1.05 and is stored as text.
                info.VersionFfd = Convert.ToDecimal(Convert.ToDecimal(FPC.getParamInt(FPC.LIBFPTR_PARAM_DEVICE_FFD_VERSION)) / 100m).ToString();

                // Запрашиваем дату и время ФР
                FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_DATE_TIME);
                FPC.queryData();
                DateTime date1 = (DateTime)FPC.getParamDateTime(FPC.LIBFPTR_PARAM_DATE_TIME);

                // Запрашиваем информацию сроке действия ключа
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_VALIDITY_DAYS);
                // Passing the device's own clock makes the remaining days count from printer time
                // rather than PC time.
                FPC.setParam(FPC.LIBFPTR_PARAM_DATE_TIME, date1);
                FPC.fnQueryData();
                // Checked straight after fnQueryData so it reflects only the validity query's
                // outcome.
                info.IsInfoValidityFn = CheckError();
                info.ValidityDaysFn = FPC.getParamInt(FPC.LIBFPTR_PARAM_FN_DAYS_REMAIN);
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_OFD_EXCHANGE_STATUS);
                FPC.fnQueryData();
                info.NotSentDocsCount = FPC.getParamInt(FPC.LIBFPTR_PARAM_DOCUMENTS_COUNT);
                info.FirstNotSentDoc = (DateTime)FPC.getParamDateTime(FPC.LIBFPTR_PARAM_DATE_TIME);
                return info;
            }
            catch (Exception err)
            {
                // Any driver failure is logged without rethrowing, and the partly filled info is
                // returned.
                AppLogs.MessageLog(err, "Method [NEVA.GetInfo]", ELogStatus.Error, false, true);
                return info;
            }
        }
    }
}
