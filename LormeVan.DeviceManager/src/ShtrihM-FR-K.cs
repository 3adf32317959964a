/*
 * Registers a refund (return of sale) on a ShtrihM fiscal register, or prints a non-fiscal service
 * slip from templates, depending on the print type. In fiscal mode it checks the device state and
 * marks, sends each detail row as a return item, then sets the operator and refund attributes, the
 * customer e-mail and the payment sums, and closes the receipt. In non-fiscal mode it fills the
 * shared data object row by row and prints the header, details and footer templates. After each
 * device call, ResultCode is set and CheckError judges it, and any failure returns false at once.
 * The method returns true only after the document has printed and CloseConnection has run.
 */
using Microsoft.CSharp.RuntimeBinder;

using LormeVan.BusinesLogic;

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using static LormeVan.DeviceManager.Scripts;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Работа с фискальным регистратором ШтрихМ
    /// </summary>
    /// <remarks>Доработки для работы с ФФД 1.2</remarks>
    public partial class ShtrihM : IDisposable
    {
        /// <summary>
        /// Возврат покупки
        /// </summary>
        /// <param name="TypePrint">тип печати</param>
        /// <returns>правда, если возврашение прошла успешно, ложь в противном случае</returns>
        public bool RefundSale(EPrintTypeCode TypePrint)
        {
            bool IsEmpty = string.IsNullOrEmpty(data.Response);

            decimal lTotalSum = 0;
            // The print type is passed on, so the same opening serves both the fiscal receipt and
            // the service slip, and a failure here stops the method before anything reaches the
            // device.
            if (!ConnectionOpen(TypePrint))
                return false;
            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                // The result of the open-document check is judged by the CheckError call below, so
                // an error stops the refund before any item is sent.
                CheckOpenDocument();
                if (!CheckError(EventType.Standart))
                    return false;

                if (IsOnlineFP)
                {
                    FNOpenSession();
                    ResultCode = FPC.FNGetStatus();
                    if (!CheckError(EventType.Standart))
                        return false;

                    data.ReceiptNumber = FPC.DocumentNumber + 1;
                    
                    // Marks are checked for all printed-group rows before any item is registered,
                    // so a rejected mark stops the refund with nothing on the receipt.
                    if ((data.dsDetails != null) && (!CheckMarksFfd120(data.dsDetails.Tables[DataTemplate.TableDetails].Select(data.PrintGroups), 3)))
                        return false;
                }

                // Holds the total of the not-printed rows until the payment rows are read.
                double lTotalSumEncash = 0d;
                if (data.dsDetails != null)
                {
                    foreach (DataRow dr in data.dsDetails.Tables[DataTemplate.TableDetails].Select(data.PrintGroups))
                    {
                        // An empty or DBNull cell gives blank text and counts as printed, so the
                        // bool cast runs only on a real value.
                        if (((!string.IsNullOrWhiteSpace(dr[DataTemplate.DeclarationDetails.IsNotPrint].ToString())) &&
                             ((bool)dr[DataTemplate.DeclarationDetails.IsNotPrint])))
                        {
                            // Rows flagged IsNotPrint are never sent to the device. Their price
                            // times quantity is collected here and later subtracted from the
                            // first of the non-cash and card payment sums. For example, price 50 and quantity 2
                            // add 100, so a card payment of 300 is sent as 200.
                            lTotalSumEncash += Convert.ToDouble(dr[DataTemplate.DeclarationDetails.PriceOut]) * Convert.ToDouble(dr[DataTemplate.DeclarationDetails.Quantity]);
                        }
                        else
                        {
                            if (IsOnlineFP)
                            {

                                // Online path: the password is set again for each row, and the
                                // check type and payment type sign are fixed, while the VAT group
                                // and item sign come from the row's VatGroupCode and TypeGoodFPID
                                // columns.
                                FPC.Password = DEFAULT_PASSWORD;
                                FPC.CheckType = 2;
                                FPC.Quantity = Convert.ToDouble(dr[DataTemplate.DeclarationDetails.Quantity]);
                                FPC.Price = Convert.ToDouble(dr[DataTemplate.DeclarationDetails.PriceOut]);
                                FPC.StringForPrinting = dr[DataTemplate.DeclarationDetails.PrintName].ToString();
                                FPC.Tax1 = Convert.ToInt32(dr["VatGroupCode"]);
                                FPC.PaymentItemSign = Convert.ToInt32(dr["TypeGoodFPID"]);
                                FPC.PaymentTypeSign = 4;

                                ResultCode = FPC.FNOperation();
                                if (!CheckError(EventType.Standart))
                                    return false;

                                // The row's own mark is handled after its operation is registered,
                                // with the same argument 3 as the group check above.
                                if (!CheckMark(dr, 3))
                                    return false;
                            }
                            else
                            {

                                // Offline path: only the quantity, price, name and VAT group are
                                // sent, through ReturnSale, with no item sign or check type.
                                FPC.Password = DEFAULT_PASSWORD;
                                FPC.Quantity = Convert.ToDouble(dr[DataTemplate.DeclarationDetails.Quantity]);
                                FPC.Price = Convert.ToDouble(dr[DataTemplate.DeclarationDetails.PriceOut]); ;
                                FPC.StringForPrinting = dr[DataTemplate.DeclarationDetails.PrintName].ToString();
                                FPC.Tax1 = Convert.ToInt32(dr["VatGroupCode"]);

                                ResultCode = FPC.ReturnSale();
                            }

                            // This check covers both branches, and for the offline branch it is
                            // the only one after ReturnSale.
                            if (!CheckError(EventType.Standart))
                                return false;
                            // Clearing the text keeps the last item name from carrying into the
                            // next device call.
                            FPC.StringForPrinting = string.Empty;
                        }
                    }
                }

                // The operator ID number is sent only together with a name, and a name alone is
                // sent without an ID.
                if ((!string.IsNullOrWhiteSpace(data.User)) && (!string.IsNullOrWhiteSpace(data.UserUCode)))
                {
                    if (!SetAttribute(AttributeNumber.OperatorName, data.User))
                        return false;
                    if (!SetAttribute(AttributeNumber.OperatorIdentityNumber, data.UserUCode))
                        return false;
                }
                else if (!string.IsNullOrWhiteSpace(data.User))
                {
                    if (!SetAttribute(AttributeNumber.OperatorName, data.User))
                        return false;
                }

                // The refund reference attribute is set only when a reference is given.
                if (!string.IsNullOrWhiteSpace(data.ReceiptNumberRefund))
                    SetAttribute(AttributeNumber.RefundSignDoc, data.ReceiptNumberRefund);
                if (IsOnlineFP)
                {
                    // The e-mail is sent only when an address is given, and a device error here
                    // stops the refund before payment.
                    if (!string.IsNullOrWhiteSpace(data.ClientAddress))
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.CustomerEmail = data.ClientAddress;
                        ResultCode = FPC.FNSendCustomerEmail();
                        if (!CheckError(EventType.Standart))
                            return false;
                    }

                    // There are 16 slots for Summ1–Summ16, but only the first two are filled, from
                    // Account and Card rows, and the rest stay 0. Rows with a DBNull or
                    // non-positive sum, or any other classifier, are skipped. Example: Account
                    // 500, Card 300 and 100 not printed give Summ1 400 and Summ2 300.
                    double[] iSum1 = new double[16];
                    foreach (DataRow row in data.dtPayClientSum.Rows)
                    {
                        if ((row[DataTemplate.ClientSum.Sum] != DBNull.Value) &&
                            (Convert.ToDouble(row[DataTemplate.ClientSum.Sum]) > 0))
                        {
                            switch ((ECodeTypePay)row[DataTemplate.ClientSum.IDClassifier])
                            {
                                case ECodeTypePay.Account:
                                    // The not-printed total is subtracted once, from the first
                                    // matching payment row.
                                    iSum1[0] = Convert.ToDouble(row[DataTemplate.ClientSum.Sum]) - lTotalSumEncash;
                                    lTotalSumEncash = 0;
                                    break;
                                case ECodeTypePay.Card:
                                    iSum1[1] = Convert.ToDouble(row[DataTemplate.ClientSum.Sum]) - lTotalSumEncash;
                                    lTotalSumEncash = 0;
                                    break;
                            }
                        }
                    }

                    // All sixteen sums are written, so zeros replace any values left on the device
                    // object.
                    FPC.Summ1 = iSum1[0];
                    FPC.Summ2 = iSum1[1];
                    FPC.Summ3 = iSum1[2];
                    FPC.Summ4 = iSum1[3];
                    FPC.Summ5 = iSum1[4];
                    FPC.Summ6 = iSum1[5];
                    FPC.Summ7 = iSum1[6];
                    FPC.Summ8 = iSum1[7];
                    FPC.Summ9 = iSum1[8];
                    FPC.Summ10 = iSum1[9];
                    FPC.Summ11 = iSum1[10];
                    FPC.Summ12 = iSum1[11];
                    FPC.Summ13 = iSum1[12];
                    FPC.Summ14 = iSum1[13];
                    FPC.Summ15 = iSum1[14];
                    FPC.Summ16 = iSum1[15];
                }
                else
                {
                    // Offline path: only four payment sums are set, with the same Account and Card
                    // subtraction rule as above.
                    double[] iSum1 = new double[4];
                    foreach (DataRow row in data.dtPayClientSum.Rows)
                    {
                        if ((row[DataTemplate.ClientSum.Sum] != DBNull.Value) &&
                            (Convert.ToDouble(row[DataTemplate.ClientSum.Sum]) > 0))
                        {
                            switch ((ECodeTypePay)row[DataTemplate.ClientSum.IDClassifier])
                            {
                                case ECodeTypePay.Account:
                                    iSum1[0] = Convert.ToDouble(row[DataTemplate.ClientSum.Sum]) - lTotalSumEncash;
                                    lTotalSumEncash = 0;
                                    break;
                                case ECodeTypePay.Card:
                                    iSum1[1] = Convert.ToDouble(row[DataTemplate.ClientSum.Sum]) - lTotalSumEncash;
                                    lTotalSumEncash = 0;
                                    break;
                            }
                        }
                    }
                    FPC.Summ1 = iSum1[0];
                    FPC.Summ2 = iSum1[1];
                    FPC.Summ3 = iSum1[2];
                    FPC.Summ4 = iSum1[3];
                }
            }
            else
            {
                // Each row's name, quantity and price are copied into data before the Details
                // template prints, so the template reads the current row. The total is kept in
                // decimal, for example 2 × 12.50 adds 25.00.
                PrintString(EPartTemplate.Header);
                if (data.dsDetails != null)
                {
                    foreach (DataRow dr in data.dsDetails.Tables[DataTemplate.TableDetails].Select(data.PrintGroups))
                    {
                        data.GoodName = dr[DataTemplate.DeclarationDetails.PrintName].ToString();
                        data.Quantity = Convert.ToDecimal(dr[DataTemplate.DeclarationDetails.Quantity]);
                        data.PriceOut = Convert.ToDecimal(dr[DataTemplate.DeclarationDetails.PriceOut]);
                        PrintString(EPartTemplate.Details);
                        lTotalSum += Convert.ToDecimal(dr[DataTemplate.DeclarationDetails.PriceOut]) * Convert.ToDecimal(dr[DataTemplate.DeclarationDetails.Quantity]);
                    }
                    // TotalSum is set before the footer prints so the footer can show it, and with
                    // no details it keeps its earlier value.
                    data.TotalSum = lTotalSum;
                }
                PrintString(EPartTemplate.Footer);
            }

            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                // The print state is checked once before closing the receipt.
                CheckPrint();

                if (IsOnlineFP)
                {
                    // DocumentNumber is read after the close, so it is the real number of the
                    // refund receipt.
                    ResultCode = FPC.FNCloseCheckEx();
                    if (!CheckError(EventType.Standart))
                        return false;
                    data.ReceiptNumber = FPC.DocumentNumber;
                }
                else
                {
                    ResultCode = FPC.CloseCheck();
                    if (!CheckError(EventType.Standart))
                        return false;
                }

                // A print problem found after closing returns false before the success log and
                // before the connection is closed.
                if (!CheckPrint())
                    return false;

                AppLogs.MessageLog($"ШтрихМ. Чек №{data.ReceiptNumber.ToString()} распечатан успешно. Документ закрыт.", ELogStatus.Success, false);

            }
            else
            {
                // The slip is cut here only when IsCutCheck is false, and the argument 3 is passed
                // as it stands.
                if (!CheckPrint())
                    return false;
                if (!IsCutCheck)
                    CutCheck(3);

                AppLogs.MessageLog("ШтрихМ. Служебный чек распечатан успешно. Документ закрыт.", ELogStatus.Success, false);
            }

            // The connection is closed only on this success path.
            CloseConnection();
            return true;
        }
    }
}
