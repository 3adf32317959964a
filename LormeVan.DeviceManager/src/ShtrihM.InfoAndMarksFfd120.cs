/*
 * Reads identifying details of a fiscal device, and checks the marking codes of goods before a
 * sale when the device uses format version 1.2. Both methods work through the driver object FPC.
 * GetInfo is static and uses FPC right after it creates an instance and opens the connection. Each
 * driver call is preceded by setting the password, and the call's code is stored in ResultCode.
 * GetInfo logs any exception and returns the partly filled result, while CheckMarksFfd120 reports
 * failure by returning false with a message in data.Response.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO.Ports;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using RestSharp;
using DataRow = System.Data.DataRow;
using DataTable = System.Data.DataTable;
using Encoding = System.Text.Encoding;
using FontStyle = System.Drawing.FontStyle;
using LormeVan.DeviceManager.ATOLWEBServer;
using DataTemplate = LormeVan.DeviceManager.Scripts.DataTemplate;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        public static ATOLWEBCommon GetInfo(String deviceID, DataTemplate data)
        {
            ATOLWEBCommon ret = new ATOLWEBCommon();
            ret.DeviceInfo = new DeviceInfo();

            try
            {
                ShtrihM dll =  new ShtrihM(deviceID, data);
                // If the fiscal connection fails, the caller gets a DeviceInfo with nothing filled
                // in rather than null.
                if (!dll.ConnectionOpen(EPrintTypeCode.Fiscal)) return ret;

                ret.DeviceInfo.FFDVersion = dll.FNGetVersion();

                //Атрибуты драйвера
                FPC.Password = DEFAULT_PASSWORD;
                dll.ResultCode = FPC.GetECRStatus();
                // Firmware is shown as the version followed by its date in parentheses, taken from
                // the status query just made.
                ret.DeviceInfo.FirmwareVersion = FPC.ECRSoftVersion + $"({FPC.ECRSoftDate})";
                ret.DeviceInfo.Serial = FPC.SerialNumber;
                FPC.Password = DEFAULT_PASSWORD;
                dll.ResultCode = FPC.GetDeviceMetrics();
                ret.DeviceInfo.ModelName = FPC.UDescription;

                dll.CloseConnection();

                return ret;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ShtrihM.GetInfo]", ELogStatus.Debug, false, true);
                // Returns whatever fields were set before the exception.
                return ret;
            }
        }

        private bool CheckMarksFfd120(DataRow[] goods, int status = 1)
        {
            ffdVersion = this.FNGetVersion();
            // Any other version skips the check and counts as a pass.
            if (ffdVersion != "1.2")
                return true;
            
            FPC.FNMarkingClearBuffer();
            AppLogs.MessageLog($"Штрих. Запущена проверка марок по ФФД 1.2", ELogStatus.Debug);

            foreach (var line in goods)
            {
                var barcode = line["Mark"].ToString();
                // Rows without a mark are not checked.
                if (string.IsNullOrWhiteSpace(barcode))
                {
                    continue;
                }
                FPC.Password = DEFAULT_PASSWORD;
                FPC.Barcode = barcode;
                FPC.ItemStatus = status;
                FPC.CheckItemMode = 0;
                ResultCode = FPC.FNCheckItemBarcode();
                if (!CheckError()) return false;
                int result = FPC.CheckItemLocalResult;
                int resultKM = FPC.KMServerErrorCode;
                AppLogs.MessageLog($"Штрих. Результат проверки марки [{line["Mark"]}]: {result}; {resultKM}", ELogStatus.Debug);
                if (result == 2)
                {
                    this.data.Response = "Локальная проверка кодов марок не пройдена.";
                    return false;
                }

                // Only server codes 0, 5 and -1 let the loop continue, so the check stops at the
                // first row with any other value.
                switch (resultKM)
                {
                    case 0:
                    case 5:
                    case -1:
                        break;
                    default:
                        this.data.Response = "Проверка кодов марок не пройдена.";
                        return false;
                }
            }

            AppLogs.MessageLog($"Штрих. Проверка марок завершена успешно.", ELogStatus.Debug);
            return true;
        }
    }
}
