/*
 * Drives a fiscal printer over HTTP by posting JSON command batches and reading the device's JSON
 * reply. Each public operation (MoneyInOut, ReportX, ReportZ, Sale) first runs the FDStatus check
 * in Connection, then builds a WebSrvCmdCommon whose COMPortMsgList holds one or more commands,
 * serializes it and sends it through SendRequest to the "api" path on the device's IPPort. The
 * reply is deserialized back into WebSrvCmdCommon: a Res of "Success" stores the SeqNo of the
 * first message's response in data.ReceiptNumber, anything else writes an error text into
 * data.Response. The shared Scripts.DataTemplate instance carries both the input (sums, payments,
 * detail rows) and the output, and MethodsFiscalPrint.FillDataRow refills its per-item fields
 * before each item line is built.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Text;
using LormeVan.DeviceManager.DaisyWebCommon;

namespace LormeVan.DeviceManager
{

    /// <summary>
    /// Wraps one device and one DataTemplate for the lifetime of the instance; every public method
    /// returns false on any failure rather than throwing, and leaves the reason in data.Response
    /// where the code sets one.
    /// </summary>
    public class DaisyWeb : IDisposable
    {
        // добавляеться к IP адресу
        private const string EntryPoint = "api";
        // информация из-за диагностики ФП
        private const string FDDiagnosticInfo = "FDDiagnosticInfo";
        // запрос информации о статусе ФП
        private const string FDStatus = "FDStatus";
        // Z отчет
        private const string FDDailyRpt = "FDDailyRpt";
        // внесение изьятие
        private const string FDServiceSum = "FDServiceSum";
        // Открыть фискальный или служебный чек
        private const string FDStartFiscRcp = "FDStartFiscRcp";
        // Закрыть фискальный или служебный чек
        private const string FDEndFiscRcp = "FDEndFiscRcp";
        // Регистрация продажи
        private const string FDSaleItem = "FDSaleItem";
        // Регистрации суммы оплаты, определение окончания чека
        private const string FDTotalSum = "FDTotalSum";
        // Открытие- отмена служебного чека
        private const string FDStartServiceDoc = "FDStartServiceDoc";
        // Печать текста в чеке
        private const string FDPrintNonFiscalText = "FDPrintNonFiscalText";
        // Закрытие служебного чека
        private const string FDEndServiceDoc = "FDEndServiceDoc";
        private enum ErrorFP
        {
            // Переполнение счётчика суммы продаж
            Overflow = 1
        }

        private Devices_v2 device;
        /// <summary>
        /// Shared in and out: read for sums, payments and detail rows, written with ReceiptNumber,
        /// Response and, through FillDataRow, the current item's fields.
        /// </summary>
        private Scripts.DataTemplate data;
        private RestClient client;
        /// <summary>
        /// Computed once in the constructor and passed to AppLogs.MessageLog for error messages and
        /// for the deposit/withdrawal success messages.
        /// </summary>
        private bool isOpenMsgBox;
        /// <summary>
        /// Объект с методами по преобразованию ЦЕНЫ, К-ВА, ШТРИХ-КОДА, СУММЫ в нужный вид для печати на ФР
        /// </summary>
        private MethodsFiscalPrint methodsFiscal;
        /// <summary>
        /// May be null; PrintString then adds no text lines, so a service document holds only its
        /// open and close commands.
        /// </summary>
        private TemplateReceipt template;

        public DaisyWeb(Devices_v2 device, Scripts.DataTemplate data, TemplateReceipt template)
        {
            this.device = device;
            this.data = data;
            this.template = template;
            // True when the caller supplied no Response text at construction; later writes to
            // data.Response by this class do not change the flag.
            isOpenMsgBox = string.IsNullOrEmpty(data.Response);
            methodsFiscal = new MethodsFiscalPrint(data);
            client = new RestClient("http://" + device.IPPort);
        }

        /// <summary>
        /// Проверка статуса ФП
        /// </summary>
        /// <returns></returns>
        private bool Connection()
        {
            // Sends a lone FDStatus command with no CmdData; every public operation calls this
            // first and stops if it returns false.
            WebSrvCmdCommon requestStatus = new WebSrvCmdCommon(device.ID, FDStatus);
            string jsonToSend = JsonConvert.SerializeObject(requestStatus);

            // On a transport or HTTP failure SendRequest has already filled data.Response, so
            // nothing more is logged here.
            if (!SendRequest(jsonToSend, out var content))
            { return false; }

            AppLogs.MessageLog("Ответ:\n" + content);

            WebSrvCmdCommon resultStatus = JsonConvert.DeserializeObject<WebSrvCmdCommon>(content);

            // Only the exact text "Success" counts as a live device; any other Res, including an
            // empty one, ends in false.
            if (resultStatus.WebSrvCmd.Res == "Success")
            {
                return true;
            }
            // A non-success reply without HasErr returns false without setting data.Response, so
            // the caller sees false with whatever Response held before.
            if (resultStatus.WebSrvCmd.HasErr)
            {

                data.Response = AppLogs.MessageLog(
                    device.Name + ". Не удалось установить соединение с устройством. " +
                    "Ответ устройства: " + (resultStatus as WebSrvCmdCommon).WebSrvCmd.Res, ELogStatus.Error, isOpenMsgBox);
                return false;
            }

            return false;
        }

        /// <summary>
        /// Закрытие смены: Z отчет
        /// </summary>
        /// <returns></returns>
        private bool CloseShift()
        {
            try
            {
                AppLogs.MessageLog(device.Name + ". Начато закрытие смены");

                // FDDailyRpt with Item 0 asks for the closing (Z) report; GetReportX sends the
                // same command and Option but Item 2.
                WebSrvCmdCommon webSrvCmd = new WebSrvCmdCommon(device.ID, FDDailyRpt);

                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList[0].ReqCommand.CmdData =
                    new CmdData
                    {
                        Item = 0,
                        Option = "N"
                    };

                string jsonToSend = JsonConvert.SerializeObject(webSrvCmd);

                // отправляем запрос
                if (!SendRequest(jsonToSend, out var content))
                { return false; }

                // A null or malformed reply body makes this or the next line throw, which lands in
                // the catch block below with a generic device error.
                WebSrvCmdCommon result = JsonConvert.DeserializeObject<WebSrvCmdCommon>(content);

                if (result.WebSrvCmd.Res != "Success")
                {
                    data.Response = AppLogs.MessageLog(device.Name + ". Не удалось закрыть смену. " +
                        "Ответ устройства: " + (result as WebSrvCmdCommon).WebSrvCmd.Res, ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                // The sequence number of the report document is taken from the response of the
                // first, and here only, message in the list.
                data.ReceiptNumber = result.WebSrvCmd.Cmd.COMPortMsgList[0].ResCommand.SeqNo;

                AppLogs.MessageLog(device.Name + ". Получены данные по Z отчёту." + "\n" + content, ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(
                    string.Format(Translate.GetString("ErrorDeviceUnidentified"), device.Name),
                    ELogStatus.Error, isOpenMsgBox);

                AppLogs.MessageLog(ex, "Method [DaisyWeb.CloseShift]");
                return false;
            }
        }

        /// <summary>
        /// Внесение/изьятие
        /// </summary>
        /// <returns></returns>
        private bool CreateWithdrawDeposit()
        {
            try
            {
                WebSrvCmdCommon webSrvCmd = new WebSrvCmdCommon(device.ID, FDServiceSum);

                // One FDServiceSum command serves both directions: the sign of SumMoneyInOut is
                // passed through unchanged, so 250 is sent as Amount 250 and -100 as Amount -100.
                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList[0].ReqCommand.CmdData =
                    new CmdData
                    {
                        Amount = Convert.ToDecimal(data.SumMoneyInOut)
                    };

                string jsonToSend = JsonConvert.SerializeObject(webSrvCmd);

                // отправляем запрос
                if (!SendRequest(jsonToSend, out var content))
                { return false; }

                WebSrvCmdCommon result = JsonConvert.DeserializeObject<WebSrvCmdCommon>(content);

                // Res is either "Success" or an error text; when ConvertString.ToInt reads it as 1
                // the device reported too little cash for the payout and a dedicated message is
                // shown instead of the raw code.
                if (result.WebSrvCmd.Res != "Success")
                {
                    // Недостаточно наличных в кассе для выплаты
                    if (ConvertString.ToInt(result.WebSrvCmd.Res) == 1)
                    {
                        data.Response = AppLogs.MessageLog(device.Name + ". Недостаточно наличных в кассе для выплаты!", ELogStatus.Error, isOpenMsgBox);
                        return false;
                    }

                    // The full reply is logged before the generic error so the device's raw answer
                    // is kept alongside the short message in data.Response.
                    AppLogs.MessageLog(content, ELogStatus.Information, false);

                    data.Response = AppLogs.MessageLog(device.Name + ". Не удалось выполнить внесение/изьятие. " +
                        "Ответ устройства: " + (result as WebSrvCmdCommon).WebSrvCmd.Res, ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                // Reached only after a successful reply; the catch below only logs the exception
                // and leaves data.Response unchanged.
                data.ReceiptNumber = result.WebSrvCmd.Cmd.COMPortMsgList[0].ResCommand.SeqNo;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DaisyWeb.CreateWithdrawDeposit]");
                return false;
            }
        }

        /// <summary>
        /// Снятие X отчёта (отчета без гашения)
        /// </summary>
        /// <returns></returns>
        private bool GetReportX()
        {
            try
            {
                WebSrvCmdCommon webSrvCmd = new WebSrvCmdCommon(device.ID, FDDailyRpt);

                // Item 2 selects the report without reset; apart from this value and the log texts
                // the request and reply handling match CloseShift.
                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList[0].ReqCommand.CmdData =
                    new CmdData
                    {
                        Item = 2,
                        Option = "N"
                    };

                string jsonToSend = JsonConvert.SerializeObject(webSrvCmd);

                // отправляем запрос
                if (!SendRequest(jsonToSend, out var content))
                { return false; }

                WebSrvCmdCommon result = JsonConvert.DeserializeObject<WebSrvCmdCommon>(content);

                if (result.WebSrvCmd.Res != "Success")
                {
                    data.Response = AppLogs.MessageLog(device.Name + ". Не удалось снять X отчёт. " +
                        "Ответ устройства: " + (result as WebSrvCmdCommon).WebSrvCmd.Res, ELogStatus.Error, isOpenMsgBox);
                    return false;
                }
                data.ReceiptNumber = result.WebSrvCmd.Cmd.COMPortMsgList[0].ResCommand.SeqNo;

                AppLogs.MessageLog(device.Name + ". Получены данные по X отчёту." + "\n" + content, ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(
                    string.Format(Translate.GetString("ErrorDeviceUnidentified"), device.Name),
                    ELogStatus.Error, isOpenMsgBox);

                AppLogs.MessageLog(ex, "Method [DaisyWeb.GetReportX]");
                return false;
            }
        }

        /// <summary>
        /// Уникальный номер продажи
        /// </summary>
        /// <returns></returns>
        private string GetUnicSaleNum()
        {
            // Builds the sale identifier sent with FDStartFiscRcp: DocPrefix, then TypeOperation
            // padded to two digits, then CurrentDoc in a 3-4-7 digit mask.
            string strPrefix = data.opData.Object.DocPrefix;
            string op = string.Format("{0:D2}", data.opData.TypeOperation);
            // For a numeric CurrentDoc of 12345 this gives "000-0000-0012345", so TypeOperation 1
            // yields the prefix followed by "01000-0000-0012345".
            string strCurDoc = string.Format("{0:000-0000-0000000}", data.opData.CurrentDoc);
            return strPrefix + op + strCurDoc;
        }

        private string ChangeEncoding(string text)
        {
            // Encodes the text to UTF-16 bytes and decodes them with the same encoding; every
            // string sent as printable text goes through here.
            UnicodeEncoding ue = new UnicodeEncoding();
            byte[] byteText = ue.GetBytes(text);

            return ue.GetString(byteText);
        }

        /// <summary>
        /// Продажа/Возврат/Коррекция: печать чека
        /// </summary>
        /// <returns></returns>
        private bool CreateSale()
        {
            COMPortMsg msg;
            string jsonToSend;
            string content;
            try
            {
                #region Заполняем список
                // начало
                if (data.dsDetails == null)
                {
                    // With no detail data nothing is sent and the sale counts as done; only the
                    // earlier FDStatus request has reached the device.
                    return true;
                }

                // The batch opens with FDStartFiscRcp as message 0, then item lines, then payment
                // totals, then FDEndFiscRcp, all posted in one request; the device's reply to
                // message 0 later supplies the receipt number.
                WebSrvCmdCommon webSrvCmd = new WebSrvCmdCommon(device.ID, FDStartFiscRcp);

                // Открытие Фискального чека
                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList[0].ReqCommand.CmdData =
                    new CmdData
                    {
                        Operator = 1,
                        Password = 0,
                        UnicSaleNum = GetUnicSaleNum(),
                        Invoice = string.Empty,
                        Refund = string.Empty
                    };

                // Регистрация продажи
                // tax_grp – Группа налогов (А,Б,В,Г, Д,Е,Ж,З)
                // sign – Признак знака (+/-)
                // price – Цена продажи (ед. изм)
                // qty – Количество единиц
                // netto – Сумма регистрации

                foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                {
                    // если позиция печатается только в нефискальном чеке его пропускаем
                    if (!string.IsNullOrWhiteSpace(row[nameof(Products.NotPrint)].ToString()))
                        if ((bool)row[nameof(Products.NotPrint)])
                        {
                            continue;
                        }
                    // Loads the row's name, price and quantity into data (GoodName, PriceOut,
                    // Quantity) so the next line can read them; rows whose NotPrint column is
                    // blank or DBNull are not skipped.
                    methodsFiscal.FillDataRow(row, ref data);

                    // выводим строку
                    COMPortMsg productMsg = new COMPortMsg(FDSaleItem);
                    // Netto is price times quantity rounded to 2 places with midpoints away from
                    // zero, e.g. 1.25 × 0.5 = 0.625 becomes 0.63; TaxGrp maps VatGroupCode through
                    // GetVatGroup and Sign is always "+".
                    productMsg.ReqCommand.CmdData = new CmdData { Text1 = ChangeEncoding(data.GoodName), Text2 = string.Empty, TaxGrp = GetVatGroup(Convert.ToInt32(row["VatGroupCode"].ToString())), Sign = "+", Price = data.PriceOut, Qty = data.Quantity, Netto = Convert.ToDecimal(Math.Round((data.PriceOut * data.Quantity), 2, MidpointRounding.AwayFromZero)) };

                    // Item lines keep the order of the filtered Details rows, after the opening
                    // message at index 0.
                    webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList.Add(productMsg);
                }

                // вывод итоговых сумм по видам оплат
                foreach (Payment_v2 typeMoney in data.opData.Payments)
                {
                    // Payments with a zero sum add no FDTotalSum message, so a cash-only sale
                    // sends a single payment line.
                    if (typeMoney.PaySum == decimal.Zero)
                        continue;

                    COMPortMsg payMsg = new COMPortMsg(FDTotalSum);

                    // Cash is sent as payment type "P" and card as "N"; any other PayType gets no
                    // CmdData assigned here, yet the message is still appended below.
                    switch ((ECodeTypePay)typeMoney.PayType)
                    {
                        case ECodeTypePay.Cash:
                            payMsg.ReqCommand.CmdData = new CmdData { AmountIn = typeMoney.PaySum, Payment = "P" };
                            break;

                        case ECodeTypePay.Card:
                            payMsg.ReqCommand.CmdData = new CmdData { AmountIn = typeMoney.PaySum, Payment = "N" };
                            break;
                    }

                    webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList.Add(payMsg);
                }

                /// окончательное закрытие чека

                msg = new COMPortMsg(FDEndFiscRcp);
                // The closing command carries an empty CmdData object.
                msg.ReqCommand.CmdData = new CmdData();

                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList.Add(msg);

                #endregion

                #region Отправление

                // The whole receipt travels as a single request, so the device answers with one
                // Res for the batch.
                jsonToSend = JsonConvert.SerializeObject(webSrvCmd);

                // отправляем запрос
                if (!SendRequest(jsonToSend, out content))
                    return false;

                #endregion

                #region Анализ ответов принтера

                WebSrvCmdCommon result = JsonConvert.DeserializeObject<WebSrvCmdCommon>(content);

                // ConvertString.ToInt on the next line has its result discarded; only the raw Res
                // text reaches the log and data.Response.
                if (result.WebSrvCmd.Res != "Success")
                {
                    ConvertString.ToInt(result.WebSrvCmd.Res);

                    AppLogs.MessageLog("Ответ:\n" + content, ELogStatus.Information, false);

                    data.Response = AppLogs.MessageLog(device.Name + ". Не удалось завершить операцию продажа. Ответ устройства: " +
                        result.WebSrvCmd.Res, ELogStatus.Error, isOpenMsgBox);
                    return false;
                }

                #endregion

                // Index 0 is the FDStartFiscRcp message, so the stored number is the sequence
                // number the device returned for the opened receipt.
                data.ReceiptNumber = result.WebSrvCmd.Cmd.COMPortMsgList[0].ResCommand.SeqNo;
                AppLogs.MessageLog(string.Format("{0}. Чек No:{1} Успешно распечатан.", device.Name, data.ReceiptNumber), ELogStatus.Information, false);
                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(
                    string.Format(Translate.GetString("ErrorDeviceUnidentified"), device.Name),
                    ELogStatus.Error, isOpenMsgBox);

                AppLogs.MessageLog(ex, "Method [DaisyWeb.CreateSale]");
                return false;
            }
        }

        /// <summary>
        /// Печать служебного чека
        /// </summary>
        /// <returns></returns>
        private bool CreateServiceDoc()
        {
            try
            {
                // The service document batch opens with FDStartServiceDoc at index 0, collects
                // template text lines as FDPrintNonFiscalText, and ends with FDEndServiceDoc.
                WebSrvCmdCommon webSrvCmd = new WebSrvCmdCommon(device.ID, FDStartServiceDoc);

                // The opening command carries an empty CmdData object, as the closing one below
                // does.
                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList[0].ReqCommand.CmdData = new CmdData();

                // PrintString appends to this same list, so header lines land directly after the
                // opening message.
                PrintString(EPartTemplate.Header, webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList);

                // Unlike CreateSale, missing detail data does not end the method: the document is
                // still printed with header and footer only.
                if (data.dsDetails != null)
                {
                    foreach (DataRow row in data.dsDetails.Tables["Details"].Select(data.PrintGroups))
                    {
                        // если позиция печатается только в нефискальном чеке его пропускаем
                        if (!string.IsNullOrWhiteSpace(row[nameof(Products.NotPrint)].ToString()))
                            if ((bool)row[nameof(Products.NotPrint)])
                            {
                                continue;
                            }

                        // FillDataRow must run before the Details template is expanded, because
                        // Scripts.GetDataRow reads the current item from data.
                        methodsFiscal.FillDataRow(row, ref data);

                        // The Details template is repeated once for every printed row, so three
                        // rows and a two-line template add six text lines.
                        PrintString(EPartTemplate.Details, webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList);
                    }
                }
                // The footer may expand payment lines from data.opData.Payments, so it comes after
                // all detail rows.
                PrintString(EPartTemplate.Footer, webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList);

                // Without this closing message the batch would only open the service document and
                // add text lines.
                COMPortMsg msg = new COMPortMsg(FDEndServiceDoc);
                msg.ReqCommand.CmdData = new CmdData();
                webSrvCmd.WebSrvCmd.Cmd.COMPortMsgList.Add(msg);

                string jsonToSend = JsonConvert.SerializeObject(webSrvCmd);

                // отправляем запрос
                if (!SendRequest(jsonToSend, out var content))
                    return false;

                WebSrvCmdCommon result = JsonConvert.DeserializeObject<WebSrvCmdCommon>(content);

                if (result.WebSrvCmd.Res != "Success")
                {
                    ConvertString.ToInt(result.WebSrvCmd.Res);

                    AppLogs.MessageLog("Ответ:\n" + content, ELogStatus.Information, false);

                    data.Response = AppLogs.MessageLog(device.Name + ". Не удалось сформировать служебный чек. Ответ устройства: " +
                      (result as WebSrvCmdCommon).WebSrvCmd.Res, ELogStatus.Error, isOpenMsgBox);
                    return false;

                }
                // As in CreateSale, the number comes from the reply to the opening message at
                // index 0.
                data.ReceiptNumber = result.WebSrvCmd.Cmd.COMPortMsgList[0].ResCommand.SeqNo;
                AppLogs.MessageLog(device.Name + ". Служебный чек распечатан успешно. Документ закрыт.", ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(
                    string.Format(Translate.GetString("ErrorDeviceUnidentified"), device.Name),
                    ELogStatus.Error, isOpenMsgBox);

                AppLogs.MessageLog(ex, "Method [DaisyWeb.CreateServiceDoc]");
                return false;
            }
        }

        /// <summary>
        /// Печать строки (блока) внутреннего, шапки чека, тела чека, подвала чека
        /// </summary>
        /// <param name="ePart"></param>
        private void PrintString(EPartTemplate ePart, List<COMPortMsg> msgList)
        {
            try
            {
                // A null template adds no lines for any part.
                if (template == null)
                {
                    return;
                }

                string line;

                // Templates whose name contains this text are handled apart: only the Header call
                // adds lines, Details and Footer calls return at once.
                if (template.Name.Contains("Слип банка"))
                {
                    if (ePart != EPartTemplate.Header)
                        return; // а то печатается 2 раза сумма и Банк и Слип мерчанта, вместо 2-х частей в чеке, 2-е пустые Details, Footer, а в Header'e все 8 строк

                    // Only the first header row is used; its expanded text is split on CR and LF
                    // with empty pieces dropped, so "A\r\n\r\nB" gives the two lines "A" and "B".
                    foreach (string str in Scripts.GetDataRow(template.Header[0].Line, data).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        // Pieces that Validations.IsCutSymbol accepts are left out of the text
                        // lines.
                        if (!Validations.IsCutSymbol(str))
                        {
                            COMPortMsg msg = new COMPortMsg(FDPrintNonFiscalText);
                            msg.ReqCommand.CmdData = new CmdData();
                            msg.ReqCommand.CmdData.Text = ChangeEncoding(str);
                            msgList.Add(msg);
                        }
                    }

                    return;
                }

                // преобразование строки в ФР формат
                switch (ePart)
                {
                    case EPartTemplate.Header:
                        // Each header row becomes exactly one text line after Scripts.GetDataRow
                        // fills in values from data.
                        foreach (TemplateRow row in template.Header.ToArray())
                        {
                            line = row.Line;

                            COMPortMsg msg = new COMPortMsg(FDPrintNonFiscalText);
                            msg.ReqCommand.CmdData = new CmdData();
                            msg.ReqCommand.CmdData.Text = ChangeEncoding(Scripts.GetDataRow(line, data));
                            msgList.Add(msg);

                            line = string.Empty;
                        }
                        break;
                    case EPartTemplate.Details:
                        foreach (TemplateRow row in template.Detail.ToArray())
                        {
                            line = row.Line;

                            COMPortMsg msg = new COMPortMsg(FDPrintNonFiscalText);
                            msg.ReqCommand.CmdData = new CmdData();
                            msg.ReqCommand.CmdData.Text = ChangeEncoding(Scripts.GetDataRow(line, data));
                            msgList.Add(msg);

                            line = string.Empty;
                        }
                        break;
                    case EPartTemplate.Footer:
                        foreach (TemplateRow row in template.Footer.ToArray())
                        {
                            line = row.Line;
                            // выводит суммы по видам оплат, либо отметку об отсутствии оплаты
                            if (row.Line.Contains("[PayTypeSum]"))
                            {
                                // Collects the total of printed payments to decide whether the
                                // no-payment text is needed.
                                decimal sumPayment = decimal.Zero;

                                foreach (Payment_v2 typeMoney in data.opData.Payments)
                                {
                                    if (typeMoney.PaySum == decimal.Zero)
                                        continue;
                                    sumPayment += typeMoney.PaySum;

                                    COMPortMsg msg = new COMPortMsg(FDPrintNonFiscalText);
                                    msg.ReqCommand.CmdData = new CmdData();
                                    // Each non-zero payment prints as its name and sum with two
                                    // decimals, e.g. a payment of 150.5 prints as "<Name>:
                                    // 150.50".
                                    msg.ReqCommand.CmdData.Text = ChangeEncoding(String.Format("{0}: {1:0.00}", typeMoney.Name, typeMoney.PaySum));
                                    msgList.Add(msg);
                                }

                                // When every payment is zero or there are none, one line with the
                                // БЕЗОПЛАТЫ resource text is printed in place of the payment
                                // lines.
                                if (sumPayment == decimal.Zero)
                                {
                                    COMPortMsg msg = new COMPortMsg(FDPrintNonFiscalText);
                                    msg.ReqCommand.CmdData = new CmdData();
                                    msg.ReqCommand.CmdData.Text = ChangeEncoding(Resources.Lang.БЕЗОПЛАТЫ);
                                    msgList.Add(msg);
                                }
                            }
                            else
                            {
                                COMPortMsg msg = new COMPortMsg(FDPrintNonFiscalText);
                                msg.ReqCommand.CmdData = new CmdData();
                                // Rows without the [PayTypeSum] marker are expanded like header
                                // rows; a row with the marker prints only payment lines and none
                                // of its own text.
                                msg.ReqCommand.CmdData.Text = ChangeEncoding(Scripts.GetDataRow(line, data));
                                msgList.Add(msg);
                            }
                            line = string.Empty;
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged: lines added before the failure stay in msgList and
                // the caller goes on to send the batch.
                AppLogs.MessageLog(ex, "Method [DaisyWeb.PrintString]");
            }
        }

        private string GetVatGroup(int vatGroupCode)
        {
            // Codes 1 to 8 map in order to the eight Cyrillic tax group letters used by the
            // device.
            switch (vatGroupCode)
            {
                case 1: return "А";
                case 2: return "Б";
                case 3: return "В";
                case 4: return "Г";
                case 5: return "Д";
                case 6: return "Е";
                case 7: return "Ж";
                case 8: return "З";
                // Any other code, including 0 or a negative value, falls back to "Г", the same
                // group as code 4.
                default: return "Г";
            }
        }

        public bool MoneyInOut()
        {
            // The sign of SumMoneyInOut only selects the log texts; both branches send the same
            // CreateWithdrawDeposit request.
            if (!Connection())
            {
                return false;
            }

            // Zero is not positive, so a zero sum is logged as a withdrawal and sent with Amount
            // 0.
            if (data.SumMoneyInOut > decimal.Zero)
            {
                AppLogs.MessageLog(device.Name + ". Начата операция внесение", ELogStatus.Information, false);

                if (!CreateWithdrawDeposit())
                {
                    return false;
                }

                AppLogs.MessageLog(string.Format("{0}. Операция внесения на сумму {1:0.00} выполнена успешно."
                  , device.Name, data.SumMoneyInOut), ELogStatus.Information, isOpenMsgBox);
            }
            else
            {
                AppLogs.MessageLog(device.Name + ". Начата операция изъятие", ELogStatus.Information, false);

                // The success message below is reached only when the device returned "Success".
                if (!CreateWithdrawDeposit())
                {
                    return false;
                }

                AppLogs.MessageLog(string.Format("{0}. Операция изъятия на сумму {1:0.00} выполнена успешно."
                    , device.Name, data.SumMoneyInOut), ELogStatus.Information, isOpenMsgBox);
            }
            return true;
        }

        /// <summary>
        /// Печать X отчёта (финансовый отчет без гашения)
        /// </summary>
        /// <returns></returns>
        public bool ReportX()
        {
            // The status check runs before the report, so an unreachable device produces no report
            // request at all.
            if (!Connection())
            {
                return false;
            }

            return GetReportX();
        }

        /// <summary>
        /// Печать Z отчёта (Закрытие смены)
        /// </summary>
        /// <returns></returns>
        public bool ReportZ()
        {
            if (!Connection())
            {
                return false;
            }

            // Connection must succeed first; CloseShift then sends the FDDailyRpt request with
            // Item 0.
            return CloseShift();
        }

        /// <summary>
        ///  Продажа/Возврат/Коррекция
        /// </summary>
        /// <returns></returns>
        public bool Sale(EPrintTypeCode ePrintType)
        {
            if (!Connection())
            {
                return false;
            }

            // Only EPrintTypeCode.Fiscal prints a fiscal receipt; every other value prints a
            // service document from the template.
            if (ePrintType == EPrintTypeCode.Fiscal)
            {
                return CreateSale();
            }
            else
            {
                return CreateServiceDoc();
            }
        }


        /// <summary>
        /// Общий метод отправки ЗАПРОСА к устройству
        /// </summary>
        /// <returns></returns>
        private bool SendRequest(string jsonToSend, out string content)
        {
            // content stays empty on every failure path, so callers read it only after a true
            // result.
            content = string.Empty;

            try
            {
                AppLogs.MessageLog(jsonToSend);

                #region Отправление запросов через REST

                // The request goes to the base address from the constructor plus EntryPoint, with
                // the JSON placed in the body.
                RestRequest request = new RestRequest(EntryPoint, Method.POST); // тут EntryPoint располагаеться
                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", jsonToSend, ParameterType.RequestBody);
                request.RequestFormat = DataFormat.Json;

                #endregion

                // Execute is synchronous and blocks the calling thread until the device answers or
                // the transport fails.
                IRestResponse response = client.Execute(request);

                if (response == null)
                {
                    data.Response = AppLogs.MessageLog(device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                    AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}", device.Name, response.StatusCode), ELogStatus.Error, false);
                    return false;
                }

                // Only 200 and 201 count as delivered; the body is not inspected here, so a device
                // error inside a 200 reply is left to the caller's Res check.
                switch (response.StatusCode)
                {
                    case HttpStatusCode.OK:
                    case HttpStatusCode.Created:
                        break;
                    // A status of 0 is reported to the user as no connection with the device.
                    case 0:
                        data.Response = AppLogs.MessageLog(device.Name + ". Нет соединения с устройством.", ELogStatus.Error, isOpenMsgBox);
                        AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}", device.Name, response.StatusCode), ELogStatus.Error, false);
                        return false;
                    // Any other status logs both the code and the reply body so the device's
                    // explanation is kept.
                    default:
                        data.Response = AppLogs.MessageLog(device.Name + ". Невозможно продолжить работу с устройством.", ELogStatus.Error, isOpenMsgBox);
                        AppLogs.MessageLog(string.Format("{0}. Ответ от устройства: {1}\n{2}", device.Name, response.StatusCode, response.Content), ELogStatus.Error, false);
                        return false;
                }
                // Only a 200 or 201 reply reaches this point and hands back its body.
                content = response.Content;
                return true;
            }
            catch (Exception ex)
            {
                // An exception is only logged; data.Response is not set on this path.
                AppLogs.MessageLog(ex, "Method [DaisyWeb.SendRequest]");
                return false;
            }
        }

        #region IDisposable

        /// <summary>
        /// Переменная для отслеживания избыточных вызовов
        /// </summary>
        bool disposed = false;

        /// <summary>
        /// Runs the shared cleanup path and tells the GC the finalizer need not run.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only sets the disposed flag; repeated calls return at the guard, and the disposing
        /// argument is not read.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;

            disposed = true;
        }

        /// <summary>
        /// Calls Dispose(false) when the object is finalized without an explicit Dispose.
        /// </summary>
        ~DaisyWeb()
        {
            Dispose(false);
        }

        #endregion
    }
}
