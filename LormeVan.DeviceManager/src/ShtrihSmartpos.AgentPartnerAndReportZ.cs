/*
 * Adds the agent and partner data steps and the shift-closing Z report to the ShtrihSmartpos
 * fiscal printer class. Every driver call stores its status in the shared resultCode field, and
 * CheckError then judges that status. ReportZ opens the connection and reads the cash registers
 * into _context.Data before it starts closing the session. It then sets the operator, closes the
 * session and waits for printing to finish. After any outcome it closes the connection.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using LormeVan.BusinesLogic;
using Newtonsoft.Json.Linq;
using LormeVan.Resources;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihSmartpos : FiscalPrintBase
    {
        /// <summary>
        /// Does nothing when the item has no agent type. Otherwise it copies the item's partner
        /// details into receipt attributes, and Partner is read without a null check.
        /// </summary>
        void SendAgentData(BusinesLogic.ReceiptPrintItem printItem)
        {
            if (string.IsNullOrWhiteSpace(printItem.AgentType))
                return;

            SetAttribute(EReceiptProperty.AgentType, printItem.AgentType);
            SetAttribute(EReceiptProperty.SupplierIdentity, printItem.Partner.IdentityNumber);
            SetAttribute(EReceiptProperty.SupplierData, printItem.Partner.Phone);
            SetAttribute(EReceiptProperty.SupplierPhone, printItem.Partner.Phone);
            SetAttribute(EReceiptProperty.SupplierName, printItem.Partner.PrintName);
        }

        /// <summary>
        /// Returns true without sending anything when there is no partner or the partner's identity
        /// number is blank, so callers see missing partner data as success.
        /// </summary>
        bool SetPartnerInfo()
        {
            if (_context.Data.Partner == null || string.IsNullOrWhiteSpace(_context.Data.Partner.IdentityNumber))
                return true;

            FPC.Password = DEFAULT_PASSWORD;
            FPC.TagNumber = 1256;

            // The outer tag 1256 must be set before the composite tag is begun, and the sub-tags
            // 1227 and 1228 are added between begin and send.
            FPC.FNBeginSTLVTag();
            FPC.TagNumber = 1227;
            FPC.TagType = EDataType.String;
            FPC.TagValueStr = _context.Data.Partner.PrintName;
            FPC.FNAddTag();

            FPC.TagNumber = 1228;
            FPC.TagType = EDataType.String;
            FPC.TagValueStr = _context.Data.Partner.IdentityNumber;
            FPC.FNAddTag();
            // The status goes into resultCode because CheckError reads it from there and not from
            // an argument.
            resultCode = FPC.FNSendSTLVTagOperation();
            return CheckError(EventType.Standart);
        }

        /// <summary>
        /// Снятие Z отчета
        /// </summary>
        bool ReportZ(bool IsAuto = false)
        {

            // Records whether Response was empty before this call; the catch block passes this to
            // the logger.
            var isFirstError = string.IsNullOrEmpty(_context.Data.Response);
            try
            {
                if (!ConnectionOpen(EPrintTypeCode.Fiscal)) return false;

                // Its status is judged by the CheckError call that follows, through the shared
                // resultCode.
                CheckOpenDocument();
                if (!CheckError(EventType.ReportZ))
                    return false;

                PrintDisable(CurrentSettings_v2.IsFiscalReportPrintResult);

                // Takes a snapshot of the register totals before closing of the session begins.
                _context.Data.Receipts = new Receipts
                {
                    TotalSale = GetCashReg(TotalSaleRegister),
                    TotalSalePayments = new System.Collections.Generic.List<Payment_v2>()
                    {
                        new Payment_v2(){PaySum = GetCashReg(SaleCashRegister), PayType = (int)EPaymentType.Cash},
                        new Payment_v2(){PaySum = GetCashReg(SaleCardRegister), PayType = (int)EPaymentType.Card},
                    },
                    TotalRefund = GetCashReg(123),
                    TotalRefundPayments = new System.Collections.Generic.List<Payment_v2>
                    {
                        new Payment_v2(){PaySum = GetCashReg(123), PayType = (int)EPaymentType.Cash},
                        new Payment_v2(){PaySum = GetCashReg(RefundCardRegister), PayType = (int)EPaymentType.Card},
                    },

                    TotalMoneyIn = GetCashReg(TotalMoneyInRegister),
                    TotalMoneyOut = GetCashReg(TotalMoneyOutRegister)
                };

                // For example, a sale total of 1500 and a refund total of 200 give 1300.
                _context.Data.ReportCashSum = (_context.Data.Receipts.TotalSale - _context.Data.Receipts.TotalRefund);

                // Closing runs in two phases: begin the close, set the operator, then the final
                // close. A failure at either phase closes the connection and returns false.
                resultCode = FPC.FNBeginCloseSession();

                if (!CheckError(EventType.Standart))
                {
                    CloseConnection();
                    return false;
                }
                //Устанавливаем Имя и ИНН оператора
                SetOperator();

                resultCode = FPC.FNCloseSession();

                if (!CheckError(EventType.ReportZ))
                {
                    AppLogs.Warning(Lang.ОшибкаСнятияZОтчета, _context.Device.Name);
                    CloseConnection();

                    return false;
                }
                // Polls until printing is ready, reports no error, or times out. Any other code
                // keeps the loop going unless the same code is returned twice in a row.
                int previousCode;
                do
                {
                    // On the first pass previousCode holds the FNCloseSession status, so the loop
                    // ends at once if the first wait returns that same value.
                    previousCode = resultCode;
                    resultCode = FPC.WaitForPrinting();
                } while (resultCode != previousCode && resultCode != (int)EResultCode.Timeout && (resultCode != (int)EPrinterStatus.Ready && resultCode != (int)ErrorCode.NoError));

                if (!CheckError(EventType.ReportX))
                    return false;

                if (IsAuto)
                {
                    // Only automatic runs record a Receipt. The object ID passed is null when
                    // opData or its Object is missing.
                    new Receipt(_context.Data.opData?.Object?.ID, _context.Data.ReportCashSum, _context.Device.Name).ReportZ(_context.Data.ReceiptNumber);
                }

                AppLogs.Info(Lang.ZОтчетСнятУспешно, _context.Device.Name);
                CloseConnection();

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged with the device name, the message is stored in Response,
                // the connection is closed and false is returned.
                _context.Data.Response = AppLogs.MessageLog(ex, string.Format(Lang.ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом, _context.Device.Name), isFirstError: isFirstError);
                CloseConnection();

                return false;
            }
        }
    }
}
