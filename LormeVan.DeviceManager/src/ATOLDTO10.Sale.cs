/*
 * Prints one sale document on an ATOL device through the FPC calls, either as a fiscal receipt or
 * as a non-fiscal service slip, and returns false as soon as a connection, device-error or
 * external check fails. In fiscal mode it reads the FFD version, logs the operator in, sets the
 * buyer and tax data, opens the receipt, checks marks, records the expected receipt and shift
 * numbers, and sends the cheque through UTM. Both modes then print the template header, the detail
 * rows and the footer. In fiscal mode each row is also registered and the payments are sent. The
 * data object passed by reference carries Response, ReceiptNumber, ShiftNumber and TotalSum back
 * to the caller. When data.IsNotPrintGood is set, the method calls itself once more in service
 * mode.
 */
using LormeVan.BusinesLogic;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Data;
using System.Linq;

namespace LormeVan.DeviceManager
{
    public partial class ATOLDTO10
    {
        /// <summary>
        /// Продажа: открытие чека продажи, регистрация покупаемого товара, вывод чека об оплате
        /// </summary>
        public static bool Sale(EPrintTypeCode TypePrint, ref DataTemplate data, TemplateReceipt Template, bool isElectronicReceipt = false)
        {
            bool isResponseEmpty = string.IsNullOrEmpty(data.Response);
            MethodsFiscalPrint methodsFiscalPrint = new MethodsFiscalPrint();
            bool hasCardOrQrPayment = false;

            #region Обнуление переменных

            // In fiscal mode this sums the unrounded value of the registered rows, and card or QR
            // payments then reduce it to decide whether other payments are sent. In service mode
            // it sums every selected row and is stored in data.TotalSum.
            decimal totalSum = 0;
            #endregion

            #region Открытие соединения с устройством

            // If the connection cannot be opened, nothing is printed and false is returned.
            if (!ConnectionOpen(ref data))
            {
                return false;
            }

            #endregion

            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                #region Query FFD version

                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_FFD_VERSIONS);
                FPC.fnQueryData();

                // The version is stored in the class-level ffdVersion field, so code elsewhere in
                // this partial class can read it after a fiscal sale has started.
                ffdVersion = FPC.getParamInt(FPC.LIBFPTR_PARAM_DEVICE_FFD_VERSION);

                AppLogs.MessageLog($"АТОЛ. Версия ФФД: {ffdVersion}");

                #endregion

                #region Set Operator FD

                // The operator name and identity number are set as parameters first, and
                // operatorLogin then sends them.
                FPC.setParam(AttributeNumber.OperatorName, data.User);
                FPC.setParam(AttributeNumber.OperatorIdentityNumber, data.UserUCode);
                FPC.operatorLogin();

                if (!CheckError(ref data)) return false;

                #endregion

                #region Set Receipt Settings

                FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_TYPE, FPC.LIBFPTR_RT_SELL); // Preparing receipt type: sell

                // The electronic-receipt flag is set only inside this branch, so an electronic
                // request without a client address gives a normal printed receipt.
                if (!string.IsNullOrWhiteSpace(data.ClientAddress))
                {
                    FPC.setParam(AttributeNumber.ClientAddress, data.ClientAddress);

                    if (isElectronicReceipt) FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, true);
                }

                // The partner name and number are sent only when the identity number is not blank.
                if (!string.IsNullOrWhiteSpace(data.Partner.IdentityNumber))
                {
                    FPC.setParam(AttributeNumber.PartnerName, data.Partner.PrintName);
                    FPC.setParam(AttributeNumber.PartnerIdentityNumber, data.Partner.IdentityNumber);
                }

                /// TAX SYSTEM
                SetTaxSystem(data);

                // Receipt type, client, partner and tax settings must all be set before
                // openReceipt, because they are taken in when the receipt opens.
                FPC.openReceipt();

                if (!CheckError(ref data)) return false;

                if (data.dsDetails != null)
                {
                    // The marks check runs on the same filtered rows that are registered later. On
                    // failure the open receipt is cancelled, so nothing stays pending on the
                    // device.
                    if (!CheckMarksFfd120(data.dsDetails.Tables["Details"].Select(data.PrintGroups), 1))
                    {
                        data.Response = "Проверка кодов марок не пройдена";
                        FPC.cancelReceipt();
                        return false;
                    }
                }

                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_LAST_DOCUMENT);

                FPC.fnQueryData();

                if (!CheckError(ref data)) return false;

                // This is the next document number: if the last fiscal document was 41, this
                // receipt is expected to be 42. The success log uses it.
                data.ReceiptNumber = FPC.getParamInt(FPC.LIBFPTR_PARAM_DOCUMENT_NUMBER) + 1;

                FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_SHIFT_STATE);
                FPC.queryData();

                if (!CheckError(ref data)) return false;

                data.ShiftNumber = FPC.getParamInt(FPC.LIBFPTR_PARAM_SHIFT_NUMBER);

                // The cheque goes to UTM after the receipt has opened. If that send fails, the
                // receipt is cancelled.
                if (!UTM.SendCheque(ref data))
                {
                    FPC.cancelReceipt();
                    return false;
                }

                #endregion
            }
            else
            {
                #region ServiceCheck
                // Service mode skips operator login, receipt settings, the marks check and UTM,
                // and only opens a non-fiscal document.
                FPC.beginNonfiscalDocument();
                if (!CheckError(ref data)) return false;
                #endregion
            }

            #region Печать Шапки документа

            PrintString(data, Template, EPartTemplate.Header);

            #endregion

            #region Печать Табличной части документа

            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                decimal notPrintGoodSum = 0;

                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        // The text check comes before the cast so that an empty or DBNull NotPrint
                        // cell counts as a printable row and is not cast to bool.
                        if (!string.IsNullOrWhiteSpace(row["NotPrint"].ToString()) && (bool)row["NotPrint"] == true)
                        {
                            // Rows flagged NotPrint are never registered on the fiscal receipt.
                            // Their price times quantity is summed here, and that total is
                            // subtracted once, from the first payment sent below. For example,
                            // price 50 × quantity 2 takes 100 off that payment.
                            notPrintGoodSum += Convert.ToDecimal(row["PriceOut"]) * Convert.ToDecimal(row["Quantity"]);
                        }
                        else
                        {
                            /// Прокладка методои фискальной печати 
                            methodsFiscalPrint.FillDataRow(row, ref data);

                            #region Проверка кода РМ по товару из чека
                            CheckMark(row, 1);
                            #endregion

                            #region Отправка агентских реквизитов товара
                            // The requisites read here are passed to SendAgentData before
                            // registration, so they belong to this position.
                            GetAgentData(row, out byte[] requisites);
                            #endregion

                            #region Regitsrartion Goods

                            FPC.setParam(FPC.LIBFPTR_PARAM_COMMODITY_NAME, data.GoodName);
                            FPC.setParam(FPC.LIBFPTR_PARAM_PRICE, Convert.ToDouble(data.PriceOut));
                            FPC.setParam(FPC.LIBFPTR_PARAM_QUANTITY, Convert.ToDouble(data.Quantity));
                            // The position sum is rounded to kopecks, with halves rounded away
                            // from zero. For example, 10.5 × 0.333 = 3.4965 becomes 3.50, and
                            // 0.005 becomes 0.01.
                            double posSum = Convert.ToDouble(Math.Round(data.PriceOut * data.Quantity, 2, MidpointRounding.AwayFromZero));
                            FPC.setParam(FPC.LIBFPTR_PARAM_POSITION_SUM, posSum);
                            FPC.setParam((int)AttributeNumber.TypeGood, Convert.ToInt32(row["TypeGoodFPID"]));
                            FPC.setParam(FPC.LIBFPTR_PARAM_TAX_TYPE, GetVatGroup(Convert.ToInt32(row["VatGroupCode"])));

                            SendAgentData(row, requisites);

                            // registration takes in all the position parameters set above, and
                            // CheckError right after stops the sale at the first rejected item.
                            FPC.registration();

                            if (!CheckError(ref data)) return false;

                            totalSum += data.Quantity * data.PriceOut;

                            #region Печать Табличной части документа (хвост)

                            PrintString(data, Template, EPartTemplate.Details);

                            #endregion

                            #endregion
                        }

                    }
                }

                #region Проверка типов оплат

                // hasCardOrQrPayment becomes true when any payment row with ID 3 or 9 has a positive sum. It
                // only affects how GetTotalRoundSum rounds the cart total.
                foreach (DataRow row in data.dtPayClientSum.Rows)
                {
                    if (row["Sum"] != null && row["Sum"] != DBNull.Value && Convert.ToDecimal(row["Sum"]) > 0)
                        if ((int)row["ID"] == 3 || (int)row["ID"] == 9)
                        {
                            hasCardOrQrPayment = true;
                            break;
                        }
                }
                #endregion



                // The receipt total is sent only when the rounded cart sum is positive.
                // Convert.ToInt32 on a decimal rounds halves to even, so 150.5 gives 150 and 151.5
                // gives 152.
                decimal cartSum = methodsFiscalPrint.GetTotalRoundSum(totalSum, data, hasCardOrQrPayment);
                if (cartSum > 0)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_SUM, Convert.ToInt32(cartSum));
                    FPC.receiptTotal();
                }

                // First pass: only the card or QR rows (ID 3 or 9) with a non-zero sum are sent.
                // The NotPrint total comes off the first one sent and is then reset to zero.
                foreach (DataRow row in data.dtPayClientSum.Rows)
                {
                    if (Convert.ToInt32(row["ID"]) != 3 && Convert.ToInt32(row["ID"]) != 9)
                    {
                        continue;
                    }

                    if (row["Sum"] == null || row["Sum"] == DBNull.Value || Convert.ToDecimal(row["Sum"]) == 0)
                    {
                        continue;
                    }

                    FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode((int)row["ID"]));
                    FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(row["Sum"]) - Convert.ToDouble(notPrintGoodSum));
                    FPC.payment();

                    if (!CheckError(ref data)) return false;

                    // The amount sent is taken off totalSum. For example, a total of 500 and a
                    // card payment of 300 leave 200, so the other payment types are sent next. A
                    // card payment of 500 leaves 0, and the second pass is skipped.
                    totalSum -= Convert.ToDecimal(Convert.ToDouble(row["Sum"]) - Convert.ToDouble(notPrintGoodSum));
                    notPrintGoodSum = 0;
                }

                // Second pass: all other payment IDs with a non-zero sum. If no card or QR payment
                // was sent, the NotPrint total comes off the first payment here instead.
                if (totalSum > 0)
                {
                    foreach (DataRow row in data.dtPayClientSum.Rows)
                    {
                        if (Convert.ToInt32(row["ID"]) == 3 || Convert.ToInt32(row["ID"]) == 9)
                        {
                            continue;
                        }

                        if (row["Sum"] == null || row["Sum"] == DBNull.Value || Convert.ToDecimal(row["Sum"]) == 0)
                        {
                            continue;
                        }

                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode((int)row["ID"]));
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(row["Sum"]) - Convert.ToDouble(notPrintGoodSum));
                        FPC.payment();
                        if (!CheckError(ref data)) return false;
                        notPrintGoodSum = 0;
                    }
                }
            }
            else
            {
                // Service printing does not filter NotPrint, so every selected row is printed, and
                // it registers nothing with the device.
                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        /// Прокладка методои фискальной печати 
                        methodsFiscalPrint.FillDataRow(row, ref data);
                        #region Печать Табличной части документа (хвост)

                        PrintString(data, Template, EPartTemplate.Details);

                        #endregion

                        totalSum += Convert.ToDecimal(row["PriceOut"]) * Convert.ToDecimal(row["Quantity"]);
                    }
                    // TotalSum is updated only when detail rows exist. Otherwise it keeps its
                    // earlier value.
                    data.TotalSum = totalSum;
                }
            }

            #endregion

            #region Печать Подвала документа

            // The footer is printed in both modes, after all detail rows and, for fiscal receipts,
            // after the payments.
            PrintString(data, Template, EPartTemplate.Footer);

            #endregion

            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                #region CloseReceipt

                // A failure reported by closeReceipt stops the sale here. A document that closes
                // but is not confirmed as closed is handled by the check below.
                FPC.closeReceipt();

                if (!CheckError(ref data)) return false;

                // The loop body always returns, so the status is checked only once. A negative
                // result leaves the device error code in the log and a warning in data.Response.
                while (FPC.checkDocumentClosed() < 0)
                {
                    data.Response = AppLogs.MessageLog("АТОЛ. Не удалось закрыть или допечатать документ.", ELogStatus.Warning, true);
                    AppLogs.MessageLog("АТОЛ. Не удалось закрыть или допечатать документ. " + "\n" + "Ответ устройства: " + FPC.errorCode().ToString(), ELogStatus.Warning);
                    return false;
                }

                AppLogs.MessageLog($"АТОЛ. Чек №{data.ReceiptNumber.ToString()} распечатан успешно. Документ закрыт.");
                #endregion
            }
            else
            {
                #region ServiceCheckClose

                FPC.endNonfiscalDocument();

                if (!CheckError(ref data)) return false;

                AppLogs.MessageLog("АТОЛ. Служебный чек распечатан успешно. Документ закрыт.");

                #endregion
            }

            // The flag is cleared before the recursive call, so the second pass prints exactly one
            // service slip with the same data and template. Its result is not checked, so true is
            // still returned.
            if (data.IsNotPrintGood)
            {
                data.IsNotPrintGood = false;
                Sale(EPrintTypeCode.Service, ref data, Template);
            }

            return true;
        }
    }
}
