/*
 * Registers one sale or refund receipt on the fiscal device through FPC, reading all input from
 * _context.Data and reporting failure as a false return. The steps run in a fixed order: connect,
 * read the FFD version into the shared ffdVersion field, log in the operator, set receipt
 * attributes, open the receipt, then register items, the rounded total and payments, and close.
 * From the shift-number check through the close check, a failure cancels the open receipt before
 * returning. After a confirmed close, the method may print a service document.
 */
using System;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using System.Windows.Forms;
using ESCPOS_NET;

using LormeVan.Resources;



namespace LormeVan.DeviceManager
{
    public partial class NEVA : FiscalPrintBase
    {
        private bool SaleOrRefund()
        {
            try
            {
                // Running total of printed item sums. Payments of types 3 and 9 are subtracted
                // from it to decide whether the other payment types are still needed.
                decimal totalReceipt = 0;
                if (!ConnectionOpen())
                {
                    return false;
                }
                // The version query must run before the attribute setup below, which reads
                // ffdVersion to decide whether partner attributes are sent.
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_FFD_VERSIONS);
                FPC.fnQueryData();
                ffdVersion = FPC.getParamInt(FPC.LIBFPTR_PARAM_DEVICE_FFD_VERSION);
                AppLogs.MessageLog(string.Format("{0}. Версия ФФД: {1}", _context.Device.Name, ffdVersion), ELogStatus.Information);
                if (!OperatorLogin())
                {
                    return false;
                }
                if (!CheckError())
                {
                    return false;
                }
                // Any operation type other than Sale is registered as a sell return.
                FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_TYPE, _context.Data.opData.OperType == ECodeOperationType.Sale ? FPC.LIBFPTR_RT_SELL : FPC.LIBFPTR_RT_SELL_RETURN);
                if (!string.IsNullOrWhiteSpace(_context.Data.ClientAddress))
                {
                    FPC.setParam(AttributeNumber.ClientAddress, _context.Data.ClientAddress);
                    // The electronic-receipt flag is nested in the address check, so it is set
                    // only when a client address is present.
                    if (_context.Device.IsElectronicReceipt)
                    {
                        FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, 1);
                    }
                }
                // Partner name and identity number are sent only when the version is not 120 and
                // an identity number exists.
                if (ffdVersion != 120 && !string.IsNullOrWhiteSpace(_context.Data.Partner.IdentityNumber))
                {
                    FPC.setParam(AttributeNumber.PartnerName, _context.Data.Partner.PrintName);
                    FPC.setParam(AttributeNumber.PartnerIdentityNumber, _context.Data.Partner.IdentityNumber);
                }
                SetTaxSystem();
                FPC.openReceipt();
                if (!CheckError())
                {
                    return false;
                }
                // From here on the receipt is already open, so each failure cancels it to avoid
                // leaving an open document on the device.
                if (!GetReceiptShiftNumber())
                {
                    FPC.cancelReceipt();
                    return false;
                }

                if (!CheckMarksFfd120())
                {
                    FPC.cancelReceipt();
                    return false;
                }


                if (!Devices.SendChequeGlobal(_context.Data))
                {
                    FPC.cancelReceipt();
                    return false;
                }


                // The header is printed only after SendChequeGlobal succeeds and before any item;
                // the footer follows the payments.
                PrintString(EPartTemplate.Header);
                decimal notPrintSum = 0;
                if (_context.Data.opData.PrintItems.Count > 0)
                {
                    // Items flagged as not printed are left off the receipt, but their total is
                    // kept in notPrintSum and taken off the first non-zero payment sum below.
                    foreach (ReceiptPrintItem item in _context.Data.GetReceiptPrintItems(true))
                    {
                        if (item.IsNotPrint)
                        {
                            notPrintSum += item.Total;
                            continue;
                        }
                        methodsFiscal.FillDataRow(item, _context.Data);
                        if (!RegistrationPosition(item))
                        {
                            // This return and the later CheckError returns cancel the open receipt.
                            FPC.cancelReceipt();
                            return false;
                        }
                        PrintString(EPartTemplate.Details, item);
                        totalReceipt += item.Total;
                    }
                }
                // Convert.ToInt32 on a decimal rounds to the nearest integer with halves going to
                // even, so 99.5 is sent as 100 and 98.5 as 98. A zero or negative result skips the
                // explicit total.
                decimal roundSum = methodsFiscal.GetTotalRoundSum(totalReceipt, _context.Data);
                if (roundSum > 0)
                {
                    FPC.setParam(FPC.LIBFPTR_PARAM_SUM, Convert.ToInt32(roundSum));
                    FPC.receiptTotal();
                }

                foreach (Payment_v2 payment in _context.Data.opData.Payments)
                {
                    // The first pass handles only payment types 3 and 9. Example: printed items
                    // total 100 and unprinted items total 20, so a type 3 payment of 120 is sent
                    // as 100. totalReceipt then drops to 0 and the second pass is skipped.
                    if (payment.PayType == 3 || payment.PayType == 9)
                    {
                        if (payment.PaySum == 0)
                        {
                            continue;
                        }
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode(payment.PayType));
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(payment.PaySum) - Convert.ToDouble(notPrintSum));
                        FPC.payment();
                        if (!CheckError())
                        {
                            FPC.cancelReceipt();
                            return false;
                        }
                        totalReceipt -= Convert.ToDecimal(Convert.ToDouble(payment.PaySum) - Convert.ToDouble(notPrintSum));
                        notPrintSum = 0;
                    }
                }
                // Other payment types are registered only if the first pass left part of the
                // printed total uncovered.
                if (totalReceipt > 0)
                {
                    foreach (Payment_v2 payment in _context.Data.opData.Payments)
                    {
                        if (payment.PayType != 3 && payment.PayType != 9)
                        {
                            if (payment.PaySum == 0)
                            {
                                continue;
                            }
                            FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode(payment.PayType));
                            // notPrintSum is taken off only the first non-zero payment of the
                            // receipt.
                            FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(payment.PaySum) - Convert.ToDouble(notPrintSum));
                            FPC.payment();
                            if (!CheckError())
                            {
                                FPC.cancelReceipt();
                                return false;
                            }
                            notPrintSum = 0;
                        }
                    }
                }
                PrintString(EPartTemplate.Footer);
                FPC.closeReceipt();
                if (!CheckError())
                {
                    FPC.cancelReceipt();
                    return false;
                }
                // A negative result means the device did not confirm the closed document, and the
                // receipt is not cancelled here. The user-facing message goes into Response, while
                // a second log entry records the device error code.
                if (FPC.checkDocumentClosed() < 0)
                {
                    _context.Data.Response = AppLogs.MessageLog(string.Format(Lang.НеУдалосьЗакрытьИлиДопечататьДокумент, _context.Device.Name), ELogStatus.Error, true);
                    AppLogs.MessageLog(_context.Device.Name + ". Не удалось закрыть или допечатать документ. \nОтвет устройства: " + FPC.errorCode().ToString(), ELogStatus.Error, false);
                    return false;
                }
                else
                {
                    AppLogs.Info(Lang.ЧекРаспечатанУспешноДокументЗакрыт, _context.Device.Name, _context.Data.ReceiptNumber);
                }
                // The flag is cleared before ServiceDoc runs, and ServiceDoc's outcome does not
                // change the true result.
                if (_context.Data.IsNotPrintGood)
                {
                    _context.Data.IsNotPrintGood = false;
                    this.ServiceDoc();
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception ends the operation with false, and the logged message becomes the
                // Response.
                _context.Data.Response = AppLogs.MessageLog(ex, string.Format(Lang.ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Information, isOpenMsgBox, true);
                return false;
            }
        }

    }
}
