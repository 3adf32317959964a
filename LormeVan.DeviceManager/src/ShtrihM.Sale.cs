/*
 * Prints a sale receipt on the register driven through FPC, as either a fiscal receipt or a
 * service receipt, depending on TypePrint. For a fiscal receipt it checks the device state. On
 * online registers it also opens the shift and checks marked goods. It then sends the receipt
 * through UTM, passes each item, the operator, the customer email and the payment sums, and closes
 * the receipt, storing its number in data. Items flagged NotPrint are left off the fiscal receipt
 * and their total is taken off the payment. State moves through the shared data object, FPC
 * properties set before each device call, and the flags IsOnlyPayCard and IsCutCheck.
 */
using ZalvaLio;
using LormeVan.BusinesLogic;
using RestSharp;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;

namespace LormeVan.DeviceManager
{
    public partial class ShtrihM : IDisposable
    {
        public bool Sale(EPrintTypeCode TypePrint)
        {
            // Nothing is sent to the device when the connection for this print type cannot be
            // opened.
            if (!ConnectionOpen(TypePrint))
                return false;

            // Reset on every call, including the second call made for the service receipt at the
            // end.
            data.TotalDiscountSum = 0;
            #region Фискальная печать
            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                CheckOpenDocument();
                // CheckError is consulted after each device call in this method, and a false
                // result ends Sale with false at once.
                if (!CheckError(EventType.Standart))
                    return false;
                if (IsOnlineFP)
                {
                    // Открытие смены
                    FNOpenSession();
                    // Проверка смены на превышение 24 ч
                    ResultCode = FPC.FNGetStatus();
                    if (!CheckError(EventType.Standart))
                        return false;
                    // The number the new receipt is expected to get, one past the number read by
                    // the status call; e.g. 41 gives 42. After closing, the number is read again
                    // from the device.
                    data.ReceiptNumber = FPC.DocumentNumber + 1;

                    // Marks for all selected rows are checked before the receipt goes to UTM or
                    // any item is sent, so a failed check stops the sale before any item is
                    // registered.
                    if (data.dsDetails != null)
                    {
                        // Проверка наличия маркированного товара, если есть подкачка ОФД
                        if (!CheckMarksFfd120(data.dsDetails.Tables["Details"].Select(data.PrintGroups), 1))
                            return false;
                    }
                }

                // Отправка чека в УТМ
                if (!UTM.SendCheque(ref data))
                {
                    // The password is set before this cancel, as before each device command in
                    // this method.
                    FPC.Password = DEFAULT_PASSWORD;
                    FPC.CancelCheck();
                    CloseConnection();
                    return false;
                }
                // The header is printed only after UTM has accepted the receipt.
                PrintString(EPartTemplate.Header);
                // Collects the sum of NotPrint rows, which is later taken off the payment sent to
                // the register.
                double NotPrintGoodSum = 0;
                if (data.dsDetails != null)
                {
                    AppLogs.MessageLog("Передачи товарных позиций в чек", ELogStatus.Debug);
                    // Передача товаров в ФР
                    foreach (DataRow rowGoods in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        // The whitespace test comes first because a DBNull value gives an empty
                        // string, and casting it to bool would throw.
                        if (!string.IsNullOrWhiteSpace(rowGoods["NotPrint"].ToString()) && (bool)rowGoods["NotPrint"])
                        {
                            // Example: price 50 and quantity 2 add 100 to the amount taken off the
                            // first payment below.
                            NotPrintGoodSum += Convert.ToDouble(rowGoods["PriceOut"]) * Convert.ToDouble(rowGoods["Quantity"]);
                        }
                        else
                        {
                            // FillDataRow loads the row into data. The online path reads quantity,
                            // price and name from data, while the offline path reads them straight
                            // from the row and uses PrintName.
                            methodsFiscal.FillDataRow(rowGoods, ref data);

                            if (IsOnlineFP)
                            {
                                FPC.Password = DEFAULT_PASSWORD;
                                FPC.CheckType = 1;
                                FPC.Quantity = data.Quantity;
                                FPC.Price = data.PriceOut;
                                FPC.StringForPrinting = data.GoodName;
                                FPC.Tax1 = Convert.ToInt32(rowGoods["VatGroupCode"]);
                                FPC.PaymentItemSign = Convert.ToInt32(rowGoods["TypeGoodFPID"]);
                                FPC.PaymentTypeSign = 4;
                                ResultCode = FPC.FNOperation();
                                if (!CheckError(EventType.Standart))
                                    return false;

                                //Проверка данных маркированной продукции
                                if (!CheckMark(rowGoods, 1))
                                    return false;

                                // Отправка данных агента
                                SendAgentData(rowGoods);

                                // Template detail text is printed only on online registers; the
                                // offline Sale call carries the item name itself.
                                PrintString(EPartTemplate.Details);
                            }
                            else
                            {
                                FPC.Password = DEFAULT_PASSWORD;
                                FPC.Quantity = Convert.ToDouble(rowGoods["Quantity"]);
                                FPC.Price = Convert.ToDouble(rowGoods["PriceOut"]);
                                FPC.StringForPrinting = rowGoods["PrintName"].ToString();
                                FPC.Tax1 = Convert.ToInt32(rowGoods["VatGroupCode"]);
                                ResultCode = FPC.Sale();
                                if (!CheckError(EventType.Standart))
                                    return false;
                            }
                            // Clears the item text so it is not left in the property for the next
                            // command.
                            FPC.StringForPrinting = String.Empty;
                        }
                    }
                }

                #region Доп параметры чека

                #region Оператор
                // Name and identity number are both sent when both are set, only the name when the
                // number is missing, and nothing when the name is empty, even if the number is
                // set.
                if (!string.IsNullOrWhiteSpace(data.User) && !string.IsNullOrWhiteSpace(data.UserUCode))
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
                #endregion

                #region Оплата
                // Payment sums are gathered by type into slots, which are then copied in order
                // into the Summ properties.
                AppLogs.MessageLog("Передачи данных об оплате.", ELogStatus.Debug);
                if (IsOnlineFP)
                {
                    #region Адрес клиента
                    // The customer email is sent only when an address is given.
                    if (!string.IsNullOrWhiteSpace(data.ClientAddress))
                    {
                        FPC.Password = DEFAULT_PASSWORD;
                        FPC.CustomerEmail = data.ClientAddress;
                        ResultCode = FPC.FNSendCustomerEmail();
                        if (!CheckError(EventType.Standart))
                            return false;
                    }
                    #endregion

                    #region Оплата 
                    double[] pays = new double[16];
                    foreach (DataRow pay in data.dtPayClientSum.Rows)
                    {
                        // Rows with a null, DBNull, zero or negative sum are skipped, and the null
                        // tests run before Convert so it never sees DBNull.
                        if (pay["Sum"] != null && pay["Sum"] != DBNull.Value && Convert.ToDouble(pay["Sum"]) > 0)
                        {
                            // Only cash, site and account rows are used, and any other payment
                            // type is ignored.
                            switch ((ECodeTypePay)pay["ID"])
                            {
                                case ECodeTypePay.Cash:
                                    {
                                        // The sum of items that are not printed is removed from
                                        // the payment so the paid amount matches the items on the
                                        // receipt, once, on the first payment sent. Example: cash
                                        // 500 with 100 of items not printed sends 400.
                                        pays[0] = Convert.ToDouble(pay["Sum"]) - NotPrintGoodSum;
                                        NotPrintGoodSum = 0;
                                        break;
                                    }
                                // Site payments and card payments share the card slot. A later row
                                // of either kind adds to an earlier one.
                                case ECodeTypePay.PlusSite:
                                case ECodeTypePay.Account:
                                    {
                                        pays[1] += Convert.ToDouble(pay["Sum"]) - NotPrintGoodSum;
                                        NotPrintGoodSum = 0;
                                        // Read at closing by GetRoundSum, together with the total,
                                        // to work out the rounding sum.
                                        IsOnlyPayCard = true;
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                    }
                    // Only the first two slots are ever filled, so Summ3 to Summ16 are sent as 0.
                    FPC.Summ1 = pays[0];
                    FPC.Summ2 = pays[1];
                    FPC.Summ3 = pays[2];
                    FPC.Summ4 = pays[3];
                    FPC.Summ5 = pays[4];
                    FPC.Summ6 = pays[5];
                    FPC.Summ7 = pays[6];
                    FPC.Summ8 = pays[7];
                    FPC.Summ9 = pays[8];
                    FPC.Summ10 = pays[9];
                    FPC.Summ11 = pays[10];
                    FPC.Summ12 = pays[11];
                    FPC.Summ13 = pays[12];
                    FPC.Summ14 = pays[13];
                    FPC.Summ15 = pays[14];
                    FPC.Summ16 = pays[15];
                    #endregion
                }
                else
                {
                    // Same split as the online branch, but with four slots and without setting
                    // IsOnlyPayCard.
                    double[] pays = new double[4];
                    foreach (DataRow pay in data.dtPayClientSum.Rows)
                    {
                        if (pay["Sum"] != null && pay["Sum"] != DBNull.Value && Convert.ToDouble(pay["Sum"]) > 0)
                        {
                            switch ((ECodeTypePay)pay["ID"])
                            {
                                case ECodeTypePay.Cash:
                                    {
                                        pays[0] = Convert.ToDouble(pay["Sum"]) - NotPrintGoodSum;
                                        NotPrintGoodSum = 0;
                                        break;
                                    }
                                case ECodeTypePay.PlusSite:
                                case ECodeTypePay.Account:
                                    {
                                        pays[1] += Convert.ToDouble(pay["Sum"]) - NotPrintGoodSum;
                                        NotPrintGoodSum = 0;
                                        break;
                                    }
                                default:
                                    break;
                            }
                        }
                    }
                    FPC.Summ1 = pays[0];
                    FPC.Summ2 = pays[1];
                    FPC.Summ3 = pays[2];
                    FPC.Summ4 = pays[3];
                }

                #endregion

                #endregion
            }
            #endregion Фискальная печать
            else
            {
                // A service receipt only prints template text, with no fiscal commands. Its footer
                // is printed here, while a fiscal receipt prints its footer during closing.
                PrintString(EPartTemplate.Header);
                if (data.dsDetails != null)
                    foreach (DataRow rowGoods in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        methodsFiscal.FillDataRow(rowGoods, ref data);
                        PrintString(EPartTemplate.Details);
                    }
                PrintString(EPartTemplate.Footer);
            }

            #region Завершение и закрытие чека
            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                // The footer goes out before the close command, while the fiscal receipt is still
                // open.
                PrintString(EPartTemplate.Footer);
                CheckPrint();
                FPC.StringForPrinting = string.Empty;
                AppLogs.MessageLog("Начато закрытие чека", ELogStatus.Debug);
                if (IsOnlineFP)
                {
                    // Rounding and the tax system are set just before the close command that uses
                    // them.
                    FPC.RoundingSumm = methodsFiscal.GetRoundSum(data.TotalSum, data, IsOnlyPayCard);
                    FPC.TaxType = GetTaxSystem();
                    ResultCode = FPC.FNCloseCheckEx();
                    if (!CheckError(EventType.Standart))
                        return false;
                    // The online receipt number is taken from the device after closing, replacing
                    // the estimate made when the shift was checked.
                    data.ReceiptNumber = FPC.DocumentNumber;
                }
                else
                {
                    ResultCode = FPC.CloseCheck();
                    if (!CheckError(EventType.Standart))
                        return false;
                    data.ReceiptNumber -= 1;
                }

                if (!CheckPrint())
                    return false;

                AppLogs.MessageLog(string.Format("ШтрихМ. Чек №{0} распечатан успешно. Документ закрыт.", data.ReceiptNumber.ToString())); 
                CloseConnection();
            }
            else
            {
                if (!CheckPrint())
                    return false;
                
                // The cut is skipped when IsCutCheck is already set.
                if (!IsCutCheck)
                    CutCheck(3);
                AppLogs.MessageLog("ШтрихМ. Служебный чек распечатан успешно. Документ закрыт.");
                CloseConnection();
            }

            // Runs after either kind of receipt has been closed and the connection released.
            if (data.IsNotPrintGood)
            {
                // Cleared so the extra service receipt gets its own cut.
                IsCutCheck = false;
                AppLogs.MessageLog("Запуск печати служебного чека для не печатаеых товаров.", ELogStatus.Debug);
                // The flag is cleared before the call, so the nested Sale does not start yet
                // another service receipt.
                data.IsNotPrintGood = false;
                // This prints every row selected by PrintGroups through the service path.
                Sale(EPrintTypeCode.Service);
            }

            #endregion Завершение и закрытие чека

            // Reached once the receipt is closed; the result of the nested service call does not
            // change it.
            return true;
        }
    
    }
}
