/*
 * Before a receipt is printed under format version 120, this code checks each item's marking code
 * with the online marking system through the fiscal printer driver. It runs only when there are
 * print items and at least one item's mark asks for the check. For each such mark it sets the
 * driver parameters, starts validation, polls until a result is ready, and stores that result on
 * the mark. It then either accepts the code or stops. It returns true when every code was accepted
 * or there was nothing to check, and false on a rejected code or any exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ESCPOS_NET.Emitters;
using FastReport;
using FastReport.Barcode;
using FastReport.Export.Image;
using FastReport.Export.Pdf;
using FontStyle = System.Drawing.FontStyle;
using Image = System.Drawing.Image;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using FastReport.Utils;
using System.Security.Cryptography.X509Certificates;
using static LormeVan.BusinesLogic.CurrentSettings_v2;

namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
       private bool CheckMarksFfd120()
       {
           try
           {
               // With no print items there is nothing to check, so printing may go on.
               if (_context.Data.opData.PrintItems.Count == 0)
               {
                   return true;
               }
               if (ffdVersion != 120)
               {
                   return true;
               }
               // Items without a mark, or whose mark is not flagged for the check, are skipped
               // entirely.
               List<ReceiptPrintItem> itemsMarks =
                   _context.Data.GetReceiptPrintItems(true).Where(i => i.ItemMark != null && i.ItemMark.IsCheckOISM)
                    .ToList();

               if (itemsMarks.Count == 0)
               {
                   return true;
               }

               AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);

               // Any validation result still held by the driver is cleared before the first code
               // is sent.
               FPC.clearMarkingCodeValidationResult();

               foreach (var itemMark in itemsMarks)
               {
                   var itemMarkText = itemMark.ItemMark.SafeMark;

                   // Codes of this type are cut to their first 43 characters: a 50-character code
                   // sends characters 0 to 42, while a code of 43 or fewer is sent as is.
                   if (itemMark.ItemMark.MarkCodeType == EMarkCodeType.X3Marking)
                   {
                       itemMarkText = itemMarkText.Length <= 43 ? itemMarkText : itemMarkText.Substring(0, 43);
                   }
                   
                   // The code type is left for the driver to detect.
                   FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_TYPE, FPC.LIBFPTR_MCT12_AUTO);
                   FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE, itemMarkText);
                   
                   // The status is 3 for a sales return and 1 for any other operation. A
                   // partial-quantity mark uses 4 and 2 instead.
                   int markStatus = _context.Data.opData.OperType == ECodeOperationType.RefundClient ? 3 : 1;
                   
                   // A partial-quantity mark also sends its quantity and measure, so a refund of
                   // such an item goes out with status 4.
                   if (itemMark.UsePartMark)
                   {
                       markStatus = _context.Data.opData.OperType == ECodeOperationType.RefundClient ? 4 : 2;
                       
                       FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_STATUS, markStatus);
                       FPC.setParam(FPC.LIBFPTR_PARAM_QUANTITY, Convert.ToDouble(itemMark.Quantity));
                       SetMeasure(itemMark);
                   }
                   else
                   {
                       FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_CODE_STATUS, markStatus);
                   }
                   
                   // Waiting for the result, together with the polling loop below, keeps each
                   // code's result apart from the next one.
                   FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_WAIT_FOR_VALIDATION_RESULT, 1);
                   FPC.setParam(FPC.LIBFPTR_PARAM_MARKING_PROCESSING_MODE, 0);
                   
                   FPC.beginMarkingCodeValidation();
                   
                   // It polls until the ready flag reads 1, with no delay or attempt limit between
                   // calls.
                   do
                   {
                       FPC.getMarkingCodeValidationStatus();
                   } while (!(FPC.getParamBool(FPC.LIBFPTR_PARAM_MARKING_CODE_VALIDATION_READY) == 1));
       
                   // validationResult is a field of the class, so after the method returns it
                   // holds the result of the last code checked. The mark stores that result as
                   // text, for example "15".
                   validationResult = FPC.getParamInt(FPC.LIBFPTR_PARAM_MARKING_CODE_ONLINE_VALIDATION_RESULT);
       
                   itemMark.ItemMark.Status = validationResult.ToString();

                   string errorText = FPC.getParamString(FPC
                       .LIBFPTR_PARAM_MARKING_CODE_ONLINE_VALIDATION_ERROR_DESCRIPTION);
                   
                   // Result 15 is logged as [M+], results 0, 3, 16 and 19 as [M], and 1, 5, 7 and
                   // 17 as [M-]; any other value stops the check.
                   switch (validationResult)
                   {
                       case 15:
                           AppLogs.MessageLog(string.Format("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M+] ({3})", 
                               _context.Device.Name,
                               itemMarkText, validationResult, errorText));
                           break;
                       case 0 or 3 or 16 or 19:
                           AppLogs.MessageLog(string.Format("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M] ({3})", 
                               _context.Device.Name,
                               itemMarkText, validationResult, errorText));
                           break;
                       case 1 or 5 or 7 or 17:
                           AppLogs.MessageLog(string.Format("{0}. Результат проверки марки в ОИСМ [{1}]: {2}[M-] ({3})", 
                               _context.Device.Name,
                               itemMarkText, validationResult, errorText));

                           // When this setting is on, an [M-] result is only logged and the code
                           // is still accepted.
                           if (CurrentSettings_v2.AllowUncheckedMarks)
                           {
                               AppLogs.MessageLog(_context.Device.Name + ". "
                                                                       + "Проверка кодов марок для товара ["
                                                                       + itemMark.PrintName + "] не пройдена, но марка будет передана.");
                           }
                           else
                           {
                               _context.Data.Response = "Проверка кодов марок для товара [" + itemMark.PrintName + "] не пройдена.";
                               // Declining and then clearing leaves the driver with no pending
                               // code before false is returned.
                               FPC.declineMarkingCode();
                               FPC.clearMarkingCodeValidationResult();
                               return false;
                           }
                           break;
                       default:
                           // Any unlisted result ends the check at once with the same response
                           // text.
                           _context.Data.Response = "Проверка кодов марок для товара [" + itemMark.PrintName + "] не пройдена.";
                           AppLogs.MessageLog(string.Format("{0}. Результат проверки марки в ОИСМ [{1}]: {2} ({3})", 
                               _context.Device.Name,
                               itemMarkText, validationResult, errorText));
                           return false;
                   }

                   // Reached for [M+], [M] and tolerated [M-] results, so each code is accepted
                   // before the next one starts validation.
                   FPC.acceptMarkingCode();
               }

               AppLogs.Info(Lang._0ПроверкаМарокВОИСМЗавершена, _context.Device.Name);

               return true;
           }
           catch (Exception ex)
           {
               // Driver or data errors are logged and reported as a failed check; no response text
               // is set on this path.
               AppLogs.MessageLog(ex, "Метод [NEVA.CheckMarksFfd120]");
               return false;
           }
       }
    }
}
