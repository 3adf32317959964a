/*
 * Drives the fiscal printer for three jobs: it attaches agent and supplier attributes to a receipt
 * item, sends the buyer's name and identity as one composite tag, and runs the end-of-shift Z
 * report. Each printer call stores its status in ResultCode, which CheckError then reads, so every
 * call has to be followed by its check. The Z report opens the connection and reads the register
 * totals into _context.Data. It then closes the session or prints the cleaning report, waits for
 * printing to end and, for automatic runs, records the report before closing the connection.
 */
using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using LormeVan.Resources;

namespace LormeVan.DeviceManager
{
    public partial class R2Electro : FiscalPrintBase
    {
        /// <summary>
        /// Does nothing unless AgentType has non-blank text; when it does, the supplier identity,
        /// phone and print name are all read from the item's Partner.
        /// </summary>
        private void SendAgentData(ReceiptPrintItem printItem)
        {
            if (string.IsNullOrWhiteSpace(printItem.AgentType)) return;
            SetAttribute(EReceiptProperty.AgentType, printItem.AgentType);
            SetAttribute(EReceiptProperty.SupplierIdentity, printItem.Partner.IdentityNumber);
            SetAttribute(EReceiptProperty.SupplierData, printItem.Partner.Phone);
            SetAttribute(EReceiptProperty.SupplierPhone, printItem.Partner.Phone);
            SetAttribute(EReceiptProperty.SupplierName, printItem.Partner.PrintName);
        }

        /// <summary>
        /// Returns true when there is no partner identity to send, so a missing buyer counts as
        /// success; otherwise the result comes from CheckError on the send.
        /// </summary>
        private bool SetPartnerInfo()
        {
            if (_context.Data.Partner is null || string.IsNullOrWhiteSpace(_context.Data.Partner.IdentityNumber))
                return true;

            FPC.Password = DEFAULT_PASSWORD;
            FPC.TagNumber = 1256;
            // Opens a composite tag. Each nested tag is described through the number, type and
            // value properties and then added by FNAddTag, so those assignments must come before
            // each add call.
            FPC.FNBeginSTLVTag();
            FPC.TagNumber = 1227;
            FPC.TagType = EDataType.String;
            FPC.TagValueStr = _context.Data.Partner.PrintName;
            FPC.FNAddTag();
            FPC.TagNumber = 1228;
            FPC.TagType = EDataType.String;
            FPC.TagValueStr = _context.Data.Partner.IdentityNumber;
            FPC.FNAddTag();
            // Sends the whole composite tag in one operation, after both nested tags have been
            // added.
            ResultCode = FPC.FNSendSTLVTagOperation();
            return CheckError(EventType.Standart);
        }

        bool ReportZ(bool IsAuto = false)
        {
            // Taken before the try block so the catch can tell MessageLog whether Response was
            // empty when the report started.
            var nullMessage = string.IsNullOrEmpty(_context.Data.Response);
            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;
                CheckOpenDocument();
                if (!CheckError(EventType.ReportZ)) return false;
                PrintDisable(CurrentSettings_v2.IsFiscalReportPrintResult);
                // One payment entry is built per register, each paired with a fixed PayType value.
                _context.Data.Receipts = new Receipts
                {
                    TotalSale = GetCashReg(TotalSaleRegister),
                    TotalSalePayments = new List<Payment_v2>
                    {
                        new Payment_v2
                        {
                            PaySum = GetCashReg(SaleCashRegister),
                            PayType = 0x01
                        },
                        new Payment_v2
                        {
                            PaySum = GetCashReg(SaleCardRegister),
                            PayType = 0x03
                        }
                    },
                    TotalRefund = GetCashReg(0x7B),
                    TotalRefundPayments = new List<Payment_v2>
                    {
                        new Payment_v2
                        {
                            PaySum = GetCashReg(0x7B),
                            PayType = 0x01
                        },
                        new Payment_v2
                        {
                            PaySum = GetCashReg(RefundCardRegister),
                            PayType = 0x03
                        }
                    },
                    TotalMoneyIn = GetCashReg(TotalMoneyInRegister),
                    TotalMoneyOut = GetCashReg(TotalMoneyOutRegister)
                };

                // For example, total sales of 1500 and refunds of 200 give a cash sum of 1300.
                _context.Data.ReportCashSum = _context.Data.Receipts.TotalSale - _context.Data.Receipts.TotalRefund;

                // Online devices close the session in two calls, with the operator set between
                // them; a failed first call closes the connection at once. Other devices use one
                // report-with-cleaning call.
                if (IsOnlineFP)
                {
                    ResultCode = FPC.FNBeginCloseSession();
                    if (!CheckError(EventType.Standart))
                    {
                        CloseConnection();
                        return false;
                    }

                    SetOperator();

                    ResultCode = FPC.FNCloseSession();
                }
                else
                {
                    ResultCode = FPC.PrintReportWithCleaning();
                }
                if (!CheckError(EventType.ReportZ))
                {
                    AppLogs.MessageLog(string.Format(Lang.ОшибкаСнятияZОтчета, _context.Device.Name));
                    CloseConnection();
                    return false;
                }

                // Polls until the printer reports one of the three stop codes or the same code
                // twice in a row; any other new result keeps the loop running.
                int previousCode;
                // previousCode starts as the close result, so if the first wait returns that same
                // code the loop ends at once.
                do
                {
                    previousCode = ResultCode;
                    ResultCode = FPC.WaitForPrinting();
                } while (ResultCode != (int)EStatusNamber.Busy && ResultCode != (int)EStatusNamber.Printing && ResultCode != (int)EStatusNamber.OK && ResultCode != previousCode);

                if (!CheckError(EventType.ReportX))
                    return false;
                // Only automatic runs record the report; the object ID is null when opData or its
                // Object is null.
                if (IsAuto)
                    new Receipt(_context.Data.opData?.Object?.ID, _context.Data.ReportCashSum, _context.Device.Name)
                        .ReportZ(_context.Data.ReceiptNumber);
                AppLogs.MessageLog(string.Format(Lang.ZОтчетСнятУспешно, _context.Device.Name), ELogStatus.Information);
                CloseConnection();
                return true;
            }
            catch (Exception ex)
            {
                // On any exception, Response is replaced by the logged message, the connection is
                // closed and false is returned.
                _context.Data.Response = AppLogs.MessageLog(ex, string.Format(Lang.ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), ELogStatus.Error, nullMessage);
                CloseConnection();
                return false;
            }
        }
    }
}
