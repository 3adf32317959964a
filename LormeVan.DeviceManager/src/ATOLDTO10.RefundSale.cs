/*
 * Prints a refund of a sale on an ATOL device through FPC driver calls, as either a fiscal
 * sell-return receipt or a non-fiscal service document, chosen by TypePrint. The fiscal path reads
 * the FFD version, logs in the operator, sets receipt attributes and opens the receipt. It then
 * checks marking codes, fills ReceiptNumber and ShiftNumber, hands data to UTM.SendCheque, and
 * registers items and payments. Both paths print the template's Header, Details and Footer parts
 * and close their document. Any failing step returns false, and the ref data carries the results
 * and, at some steps, a Response message.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json;
using RestSharp;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Печать фискального документа на кассовом аппарате.
    /// </summary>
	public partial class ATOLDTO10
    {

        /// <summary>
        /// Returns true only after the document has been closed and checked; data is passed by ref
        /// so ReceiptNumber, ShiftNumber, TotalSum and Response written here reach the caller.
        /// </summary>
        public static bool RefundSale(EPrintTypeCode TypePrint, ref Scripts.DataTemplate data, TemplateReceipt Template, bool isElectronicReceipt = false)
        {
            bool isReceiptStatus = string.IsNullOrEmpty(data.Response);
            var methodsFiscalPrint = new MethodsFiscalPrint();
            // Accumulates only in the non-fiscal path, where no device registration computes a
            // total.
            decimal nonFiscalSum = 0;
            // 1. Если соединение не открыто, то пробуем подключиться.
            if (!ConnectionOpen(ref data))
                return false;


            // 2. Если фискальный чек, то открываем чек
            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                // The FN is queried for FFD versions first so that the device FFD version read
                // next is filled in; the result is kept outside the method and so outlives this
                // call.
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_FFD_VERSIONS);
                FPC.fnQueryData();

                ffdVersion = FPC.getParamInt(FPC.LIBFPTR_PARAM_DEVICE_FFD_VERSION);
                AppLogs.MessageLog(string.Format("АТОЛ. Версия ФФД: {0}", ffdVersion), ELogStatus.Information);


                // OperatorName&OperatorIdentityNumber
                FPC.setParam(AttributeNumber.OperatorName, data.User); //ФИО
                FPC.setParam(AttributeNumber.OperatorIdentityNumber, data.UserUCode); //ИНН
                // The login uses the operator name and tax number set just above, so those two
                // setParam calls must come before it.
                FPC.operatorLogin();
                if (!CheckError(ref data))
                    return false;




                // тип документа - Возврат прихода
                FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_TYPE, FPC.LIBFPTR_RT_SELL_RETURN);


                // Email или номер телефона покупателя
                if (!string.IsNullOrWhiteSpace(data.ClientAddress))
                {
                    FPC.setParam(AttributeNumber.ClientAddress, data.ClientAddress);
                    // The electronic flag is set only together with an address; with an empty or
                    // blank address, isElectronicReceipt has no effect.
                    if (isElectronicReceipt)
                        FPC.setParam(FPC.LIBFPTR_PARAM_RECEIPT_ELECTRONICALLY, true);
                }

                // Данные поставщика
                if (!string.IsNullOrWhiteSpace(data.Partner.IdentityNumber))
                {
                    // Partner name and tax number are sent only when the partner has a non-blank
                    // identity number.
                    FPC.setParam(AttributeNumber.PartnerName, data.Partner.PrintName);
                    FPC.setParam(AttributeNumber.PartnerIdentityNumber, data.Partner.IdentityNumber);
                }



                // Установка номера системы налогообложения
                SetTaxSystem(data);

                // openReceipt takes the receipt type, client, partner and tax system parameters
                // set above, so all of them must be set before this call.
                FPC.openReceipt();
                if (!CheckError(ref data))
                    return false;


                // проверка кодов маркировки
                if (data.dsDetails != null)
                {
                    // The same PrintGroups filter selects the rows that are registered later, so
                    // marks are checked for exactly the items on the receipt; on failure the open
                    // receipt is cancelled before returning.
                    if (!CheckMarksFfd120(data.dsDetails.Tables["Details"].Select(data.PrintGroups), 3))
                    {
                        data.Response = "Проверка кодов марок не пройдена";
                        FPC.cancelReceipt();
                        return false;
                    }
                }


                // запрос данных последнего документа
                FPC.setParam(FPC.LIBFPTR_PARAM_FN_DATA_TYPE, FPC.LIBFPTR_FNDT_LAST_DOCUMENT);
                // The receipt being built is not yet a document, so its number is predicted as
                // last number plus one: a last document 41 gives ReceiptNumber 42.
                FPC.fnQueryData();

                if (!CheckError(ref data))
                    return false;

                // Получение кода последнего фискального документа
                data.ReceiptNumber = FPC.getParamInt(FPC.LIBFPTR_PARAM_DOCUMENT_NUMBER) + 1;


                // Номер смены
                FPC.setParam(FPC.LIBFPTR_PARAM_DATA_TYPE, FPC.LIBFPTR_DT_SHIFT_STATE);
                FPC.queryData();
                if (!CheckError(ref data))
                    return false;
                data.ShiftNumber = FPC.getParamInt(FPC.LIBFPTR_PARAM_SHIFT_NUMBER);
                // SendCheque receives data with ReceiptNumber and ShiftNumber already filled; if
                // it fails, the open receipt is cancelled.
                if (!UTM.SendCheque(ref data))
                {
                    FPC.cancelReceipt();
                    return false;
                }
            }
            else // открываем служебный чек
            {
                // No document or shift number is queried here, so the ReceiptNumber logged at the
                // end is whatever data already held.
                FPC.beginNonfiscalDocument();
                if (!CheckError(ref data))
                    return false;
            }


            // печать шапки
            PrintString(data, Template, EPartTemplate.Header);



            // если фискальный чек, то печатаем строки
            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {

                        // Loads GoodName, PriceOut and Quantity from the row into data; the
                        // decimal values are converted to double for the driver below.
                        methodsFiscalPrint.FillDataRow(row, ref data);

                        // Проверка кодов маркировки ФФД 1.05
                        CheckMark(row, 3);


                        // Наименование товара.
                        FPC.setParam(FPC.LIBFPTR_PARAM_COMMODITY_NAME, data.GoodName);

                        // Цена товара.
                        FPC.setParam(FPC.LIBFPTR_PARAM_PRICE, Convert.ToDouble(data.PriceOut));

                        // Количество товара.
                        FPC.setParam(FPC.LIBFPTR_PARAM_QUANTITY, Convert.ToDouble(data.Quantity));

                        // ставка НДС
                        FPC.setParam(FPC.LIBFPTR_PARAM_TAX_TYPE, GetVatGroup(Convert.ToInt32(row["VatGroupCode"])));

                        // признак предмета расчета
                        FPC.setParam((int)AttributeNumber.TypeGood, Convert.ToInt32(row["TypeGoodFPID"]));

                        // Регистрируем позицию.
                        FPC.registration();


                        // Details for a row are printed only after its position is registered
                        // without error.
                        if (!CheckError(ref data))
                            return false;


                        // печатаем детали
                        PrintString(data, Template, EPartTemplate.Details);
                    }
                }


                // Each row with a positive Sum becomes one payment of the type mapped from its ID;
                // rows whose Sum is null, DBNull, zero or negative are skipped, so cash 500 and
                // card 0 give a single cash payment of 500.
                foreach (DataRow row in data.dtPayClientSum.Rows)
                {
                    if (row["Sum"] != null && row["Sum"] != DBNull.Value && Convert.ToDecimal(row["Sum"]) > 0)
                    {
                        // Тип оплаты
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_TYPE, PaidMode((int)row["ID"]));

                        // Сумма
                        FPC.setParam(FPC.LIBFPTR_PARAM_PAYMENT_SUM, Convert.ToDouble(row["Sum"]));

                        //Завершение формирования оплаты
                        FPC.payment();
                        if (!CheckError(ref data))
                            return false;
                    }
                }
            }
            else // если служебный чек - то просто печатаем данные, важно сделать расчет Итого
            {
                // печатаем строки
                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        methodsFiscalPrint.FillDataRow(row, ref data);

                        //печатаем детали
                        PrintString(data, Template, EPartTemplate.Details);
                        // Example: PriceOut 120.50 and Quantity 2 add 241.00; when dsDetails is
                        // null, TotalSum keeps its incoming value.
                        nonFiscalSum += data.PriceOut * data.Quantity;
                    }
                    data.TotalSum = nonFiscalSum;
                }
            }


            // печать подвала
            PrintString(data, Template, EPartTemplate.Footer);


            // Завершение формирования чека.
            if (TypePrint == EPrintTypeCode.Fiscal)
            {
                // After closing, checkDocumentClosed confirms the device actually finished closing
                // and printing the receipt; the loop body returns on its first pass, so it acts as
                // a single check.
                FPC.closeReceipt();
                if (!CheckError(ref data))
                    return false;
                // Диагностика. Проверка выполнения закрытия и допечатывания чека.
                while (FPC.checkDocumentClosed() < 0)
                {
                    // Не удалось закрыть или допечатать чек.
                    data.Response = AppLogs.MessageLog("АТОЛ. Не удалось закрыть или допечатать документ.", ELogStatus.Error, true);
                    AppLogs.MessageLog("АТОЛ. Не удалось закрыть или допечатать документ. \nОтвет устройства: " + FPC.errorCode().ToString(), ELogStatus.Error);
                    return false;
                }
                AppLogs.MessageLog(string.Format("АТОЛ. Чек №{0} распечатан успешно. Документ закрыт.", data.ReceiptNumber.ToString()), ELogStatus.Information);
            }
            else
            {
                // Ends the service document opened by beginNonfiscalDocument.
                FPC.endNonfiscalDocument();
                if (!CheckError(ref data))
                    return false;
                AppLogs.MessageLog(string.Format("АТОЛ. Служебный чек №{0} распечатан успешно. Документ закрыт.", data.ReceiptNumber.ToString()), ELogStatus.Information);
            }

            return true;
        }

    }

}
