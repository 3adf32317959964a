/*
 * Checks the marking codes of the current receipt through the fiscal driver FPC. Only items that
 * carry a mark flagged for checking are sent. For each one the driver properties are set, the code
 * is checked, the server status is read and decides whether the item passes, and then the code is
 * accepted. The method returns false as soon as any item fails, and true only when every item
 * passed or was allowed through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LormeVan.BusinesLogic;
using LormeVan.Resources;
using System.Runtime.InteropServices;
using ESCPOS_NET.Emitters;
using ESCPOS_NET.Extensions;
using ESCPOS_NET;
using ESCPOS_NET.Utils;
using Newtonsoft.Json;
using RestSharp;
using System.Web;
using Newtonsoft.Json.Linq;
using System.Net.Cache;

#pragma warning disable CA1416

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Проверка кодов маркировки в ОИСМ (Основная информационная система Маркировки)
        /// </summary>
        private bool CheckMarksFfd120()
        {
            #region Проверка кодов маркировки
            List<ReceiptPrintItem> MarkList = _context.Data.GetReceiptPrintItems(true).Where(i => i.ItemMark != null && i.ItemMark.IsCheckOISM).ToList();
            // With nothing to check, success is returned without clearing the driver buffer or
            // writing any log.
            if (MarkList.Count == 0)
                return true;

            AppLogs.Info(Lang._0ЗапущенаПроверкаМарокВОИСМ, _context.Device.Name);
            // The marking buffer is cleared once, before the first code; each code is then checked
            // and accepted in turn.
            FPC.FNMarkingClearBuffer();
            foreach (ReceiptPrintItem RPI in MarkList)
            {
                string BarCode = RPI.ItemMark.SafeMark;
                // Item status: 1 or 3 for whole units, 2 or 4 for partial sale; 3 and 4 are
                // used for sales returns.
                int CheckItemMode = _context.Data.opData.OperType == ECodeOperationType.RefundClient ? 3 : 1;
                // Example: a partial-unit refund gives 4 and a partial-unit sale gives 2.
                if (RPI.UsePartMark)
                    CheckItemMode = _context.Data.opData.OperType == ECodeOperationType.RefundClient ? 4 : 2;

                // The driver properties are shared input for the next call, so each one is set
                // before FNCheckItemBarcode. TLVDataHex is reset so that TLV data from the
                // previous item is not carried over.
                FPC.Password = DEFAULT_PASSWORD;
                FPC.Barcode = BarCode;
                FPC.ItemStatus = CheckItemMode;
                FPC.CheckItemMode = 0;
                FPC.MarkingType = 17485; // Тип кода маркировки
                FPC.DivisionalQuantity = false;
                FPC.TLVDataHex = "";
                // Two tags are built one after the other. Each result is read from TLVDataHex
                // before the next GetTagAsTLV call overwrites it, and the two are then joined in
                // tag order.
                if (CheckItemMode == 2 || CheckItemMode == 4)
                {
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = 2108;                   // i2108 -Код единицы измерения количества предмета расчета (по ОКЕИ)
                    FPC.TagType = 0;                        // Тип значения тега данных
                    FPC.TagValueInt = RPI.MeasureUnit;
                    FPC.GetTagAsTLV();
                    string TLVData1 = FPC.TLVDataHex;

                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.TagNumber = 1023;                   // i1023 -Количество предмета расчета
                    FPC.TagType = 4;
                    FPC.TagValueFVLN = Convert.ToDouble(RPI.Quantity);
                    FPC.GetTagAsTLV();
                    string TLVData2 = FPC.TLVDataHex;

                    FPC.TLVDataHex = TLVData1 + TLVData2;
                }
                resultCode = FPC.FNCheckItemBarcode();
                // On a driver error the method stops at once, and the remaining items are left
                // unchecked.
                if (!CheckError(EventType.Standart))
                    return false;

                // Statuses 0, 3, 16 and 19 are logged as [M] and pass, and 15 is logged as [M+]
                // and passes. Statuses 1, 5, 7 and 17 are logged as [M-] and pass only under
                // AllowUncheckedMarks. Any other value sets Response and fails.
                int status = FPC.KMServerCheckingStatus;
                switch (status)
                {
                    default: // ошибка
                        _context.Data.Response = "Проверка кодов марок для товара [" + RPI.PrintName + "] не пройдена.";
                        AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{BarCode}]: {status}", ELogStatus.Information);
                        return false;
                    case 0:
                    case 3:
                    case 16:
                    case 19:
                        {
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{BarCode}]: {status}[M]", ELogStatus.Information);
                            break;
                        }
                    case 1:
                    case 5:
                    case 7:
                    case 17:
                        {
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{BarCode}]: {status}[M-]", ELogStatus.Information);
                            // Example: status 7 with the setting on is logged and goes on to
                            // acceptance; with the setting off it sets Response and returns false.
                            if (CurrentSettings_v2.AllowUncheckedMarks)
                                AppLogs.MessageLog($"{_context.Device.Name}. Проверка кодов марок для товара [{RPI.PrintName}] не пройдена, но марка будет передана.", ELogStatus.Information);
                            else
                            {
                                _context.Data.Response = "Проверка кодов марок для товара [" + RPI.PrintName + "] не пройдена.";
                                return false;
                            }
                            break;
                        }
                    case 15:
                        {
                            AppLogs.MessageLog($"{_context.Device.Name}. Результат проверки марки в ОИСМ [{BarCode}]: {status}[M+]", ELogStatus.Information);
                            break;
                        }
                }
                // Reached only for statuses that did not return, so only passing codes are
                // accepted.
                resultCode = FPC.FNAcceptMarkingCode();
            };
            // This is logged only after every item in MarkList has passed or been allowed through.
            AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);
            #endregion

            return true;
        }
    }
}
