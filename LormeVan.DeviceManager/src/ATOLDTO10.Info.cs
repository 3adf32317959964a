/*
 * Reads the connected fiscal register's model name, firmware version, serial number and fiscal
 * document format version into a DeviceInfo, returning whatever was filled if the connection or a
 * query fails.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.ATOLWEBServer;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        #region "Общие методы для фискального регистратора"

        /// <summary>
        /// <seealso cref="Получить информацию о фискальном регистраторе"/>
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static ATOLWEBCommon GetInfo(Scripts.DataTemplate data)
        {
            ATOLWEBCommon retValue = new ATOLWEBCommon();

            // DeviceInfo is created before any device call, so every return path, including a
            // failed connection or an exception, hands back a non-null DeviceInfo.
            retValue.DeviceInfo = new DeviceInfo();

            try
            {
                if (!ConnectionOpen(ref data))
                    return retValue;

                // The status query must run before the three getParamString reads below, which
                // take their values from its result.
                FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_STATUS);
                FPC.queryData();

                retValue.DeviceInfo.ModelName = FPC.getParamString(FPC.LIBFPTR_PARAM_MODEL_NAME);
                retValue.DeviceInfo.FirmwareVersion = FPC.getParamString(FPC.LIBFPTR_PARAM_UNIT_VERSION);
                retValue.DeviceInfo.Serial = FPC.getParamString(FPC.LIBFPTR_PARAM_SERIAL_NUMBER);

                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_FFD_VERSIONS);
                FPC.fnQueryData();
                // The device reports the version as an integer; for example 105 becomes 1.05, and
                // ToString uses the current culture's decimal separator.
                retValue.DeviceInfo.FFDVersion = Convert.ToDecimal(Convert.ToDecimal(FPC.getParamInt(FPC.LIBFPTR_PARAM_DEVICE_FFD_VERSION)) / 100m).ToString();
                return retValue;
            }
            catch (Exception E)
            {
                // Fields assigned before the exception stay set in the returned object.
                AppLogs.MessageLog(E, "Метод [ATOLDTO10.GetInfo]", ELogStatus.Error, false, true);
                return retValue;
            }
        }
        #endregion
    }
}
