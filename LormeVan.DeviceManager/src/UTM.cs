/*
 * Registers the alcohol items of a receipt with a local HTTP service and stores the returned link
 * and signature on the DataTemplate. SendCheque selects the detail rows, and GetCheque and
 * GetBottle turn them into a SchemaCheck.Cheque XML document. GetRequestDoc posts that document as
 * a multipart file, and GetCheck parses the reply into a SchemaCheck.A whose error, url and sign
 * fields decide the outcome. SendChequeForFail reuses the same path with the operation switched to
 * a refund, and GetHash is a separate plain GET. The parsed reply passes through the static
 * msgResponse field, which every call shares.
 */
using LormeVan.BusinesLogic;
using RestSharp;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.DeviceManager
{
    public static class UTM
    {
        /// <summary>
        /// Written by DeserializeInUTM and read by GetCheck immediately afterwards. A failed parse
        /// leaves the previous reply in place.
        /// </summary>
        private static SchemaCheck.A msgResponse;
        
        private static bool GetRequestDoc(out string xmlResponse, string xmldoc, string host = "127.0.0.1:8080", string DocType = "xml", string FileName = "Cheque.xml")
        {
            xmlResponse = string.Empty;
            string testData = string.Empty;
            string url = string.Empty;
            try
            {
                url = string.Format("http://{0}/{1}", host, DocType);
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmldoc);
                testData = doc.OuterXml;

                var dataByteArray = Encoding.UTF8.GetBytes(testData);
                var client = new RestClient(url);
                client.Timeout = -1;
                var request = new RestRequest(Method.POST);
                request.AddHeader("Content-Disposition", @"form-data; name = ""xml_file""");
                request.AddFile("xml_file", dataByteArray, FileName, "application/xml");
                IRestResponse response = client.Execute(request);
                xmlResponse = response.Content;
                return true;
            }
            catch (WebException e)
            {
                // Only a connection failure returns false, with the exception text. Other web
                // errors return the server's error body as a normal reply for GetCheck to parse.
                if (e.Status == WebExceptionStatus.ConnectFailure)
                {
                    xmlResponse = e.Message;
                    return false;
                }
                using (Stream stream = e.Response.GetResponseStream())
                using (var reader = new StreamReader(stream))
                {
                    xmlResponse = reader.ReadToEnd();
                    return true;
                }
            }
            catch (Exception exceptionResult)
            {
                AppLogs.MessageLog(exceptionResult, "GetRequestDoc", ELogStatus.Information, false, false);
                return false;
            }
        }

        /// <summary>
        /// Maps the service's error text to a user message by substring, checked in this order so
        /// the first match wins. Contains is case-sensitive, and text matching nothing gets the
        /// generic message. Example: an error containing both "BK" and "COUNT" gets the BK message.
        /// </summary>
        private static string CheckError(string error)
        {
            String resultError = string.Empty;

            if (error.Contains("BK"))
            {
                resultError = "Акцизная марка не соответствует формату УТМ.";
            }
            else if (error.Contains("COUNT"))
            {
                resultError = "Не получен номер смены от ФР для отправки в УТМ.";
            }
            else if (error.Contains("ИНН не корректен"))
            {
                resultError = "ИНН организации не корректен или не соответствует сертификату на ключе.";
            }
            else if (error.Contains("не соответствуют полю ИНН сертификата ГОСТ"))
            {
                resultError = "ИНН организации не корректен или не соответствует сертификату на ключе.";
            }
            else if (error.Contains("Проверка не пройдена: продукция не внесена в поштучный учет"))
            {
                resultError = "Проверка не пройдена: продукция не внесена в поштучный учёт.";
            }
            else if (error.Contains("Проверка не пройдена: нарушение минимальной цены"))
            {
                resultError = "Проверка не пройдена: цена ниже минимально допустимой.";
            }
            else if (error.Contains("Проверка не пройдена: попытка продажи дубля продукции"))
            {
                resultError = "Проверка не пройдена: попытка продажи дубля продукции";
            }
            else
            {
                resultError = "Не удается распознать ошибку полученную от УТМ.";
            }
            return resultError;
        }

        /// <summary>
        /// Returns true when nothing needs registering or when the service returns a link. Every
        /// failure path clears UrlUTM and SignUTM and puts a message in data.Response. logWorking
        /// is read before data.Response is overwritten and is passed to the log call in the catch
        /// block.
        /// </summary>
        public static bool SendCheque(ref DataTemplate data)
        {
            bool logWorking = String.IsNullOrEmpty(data.Response);
            string result;
            try
            {
                // This flag skips the service and clears nothing, so any existing UrlUTM and
                // SignUTM values stay.
                if (data.AlcoholeSaleNotUTM)
                    return true;

                #region Проверка товаров с заполненной акцизной маркой и МРЦ в чеке

                BindingSource bsTemp = new BindingSource();
                // Rows must have PropertyType '1' and a CodeAP outside the listed codes. A
                // non-empty PrintGroups is prepended as an extra filter expression, joined with
                // AND.
                string filter = string.IsNullOrWhiteSpace(data.PrintGroups) ? "PropertyType='1' AND CodeAP NOT IN ('261', '262', '263', '500', '510', '520')" : data.PrintGroups + " AND PropertyType='1' AND CodeAP NOT IN ('261', '262', '263', '500', '510', '520')";

                bsTemp.DataSource = data.dsDetails.Tables["Details"].Select(filter);
                // No matching row means there is nothing to register, which counts as success.
                if (bsTemp.Count == 0)
                {
                    data.UrlUTM = string.Empty;
                    data.SignUTM = string.Empty;
                    return true;
                }

                #endregion
                AppLogs.MessageLog("Отправка запроса в УТМ", ELogStatus.Information, false);
                string chequXML = GetCheque(ref data);
                string utmResponse = string.Empty;
                if (!GetRequestDoc(out utmResponse, chequXML, data.HostUTM, "xml", "Cheque.xml"))
                {
                    data.Response = AppLogs.MessageLog("Получено сообщение об ошибке от УТМ: \n" + utmResponse, ELogStatus.Warning, false);
                    data.UrlUTM = string.Empty;
                    data.SignUTM = string.Empty;
                    return false;
                }

                result = utmResponse;
                SchemaCheck.A A = GetCheck(result);

                AppLogs.MessageLog("Получение ответа на запрос от УТМ", ELogStatus.Information, false);
                // An error element takes precedence over url. A reply that failed to parse arrives
                // here as an empty SchemaCheck.A, so it fails the url check below.
                if (!string.IsNullOrWhiteSpace(A.error))
                {
                    AppLogs.MessageLog("Получено сообщение об ошибке от УТМ: \n" + A.error, ELogStatus.Warning, false);
                    data.Response = CheckError(A.error);
                    data.UrlUTM = String.Empty;
                    data.SignUTM = String.Empty;
                    return false;
                }


                if (string.IsNullOrWhiteSpace(A.url))
                {
                    data.Response = AppLogs.MessageLog("Получен пустой ответ от УТМ.", ELogStatus.Warning, true);
                    data.UrlUTM = String.Empty;
                    data.SignUTM = String.Empty;
                    return false;
                }

                // Inserts a space after every eighth character of the signature. Example:
                // "ABCDEFGHIJ" becomes "ABCDEFGH IJ", and a length that is a multiple of eight
                // ends with a space. A reply with a url but no sign element leaves A.sign null,
                // and the loop then throws into the catch block.
                string signWhite = string.Empty;
                int i = 0;
                foreach (char c in A.sign)
                {
                    if (i == 7)
                    {
                        signWhite = signWhite + c + " ";
                        i = 0;
                        continue;
                    }
                    i++;
                    signWhite += c;
                }
                data.SignUTM = signWhite;
                data.UrlUTM = A.url;
                AppLogs.MessageLog(String.Format("Подпись: {0}\nСсылка:{1}", A.sign, A.url), ELogStatus.Information, false);

                return true;
            }
            catch (Exception ex)
            {
                data.Response = AppLogs.MessageLog(ex, "Возникла ошибка при отправке в УТМ. Пожалуйста свяжитесь со специалистом.", ELogStatus.Error, logWorking, true);
                data.UrlUTM = string.Empty;
                data.SignUTM = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Чек не напечатан (PrinterService.FiscalPrint): продажа, уже зарегистрированная в УТМ (есть ссылка),
        /// отправляется повторно как возврат - цены со знаком минус, как GetBottle делает для операций кроме продажи.
        /// </summary>
        public static bool SendChequeForFail(DataTemplate data)
        {
            // Only sales that already have a link are re-sent. Anything else, including null data,
            // needs nothing and returns true.
            if (data == null || data.TypeOperation != (int)ECodeOperationType.Sale || string.IsNullOrWhiteSpace(data.UrlUTM))
                return true;

            // The original operation type is restored in finally even if SendCheque throws. The
            // UrlUTM, SignUTM and Response values that SendCheque writes stay on data.
            int typeOperation = data.TypeOperation;
            data.TypeOperation = (int)ECodeOperationType.RefundClient;
            try
            {
                return SendCheque(ref data);
            }
            finally
            {
                data.TypeOperation = typeOperation;
            }
        }

        /// <summary>
        /// Ответ УТМ по его адресу (FDictionaryDevices: пустой ответ - УТМ недоступен)
        /// </summary>
        public static string GetHash(string url)
        {
            try
            {
                // Waits at most 5000 ms. A non-2xx status and a transport error both give an empty
                // string.
                IRestResponse response = new RestClient(url) { Timeout = 5000 }.Execute(new RestRequest(Method.GET));
                return response.IsSuccessful ? response.Content : string.Empty;
            }
            catch (Exception exceptionResult)
            {
                AppLogs.MessageLog(exceptionResult, "GetHash", ELogStatus.Information, false, false);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the cheque XML from data's organization, device, receipt and shift fields plus
        /// the bottle list. On an exception it returns the string from AppLogs.MessageLog in place
        /// of XML.
        /// </summary>
        private static string GetCheque(ref DataTemplate data)
        {
            string result = string.Empty;
            try
            {
                SchemaCheck.Cheque cheque = new SchemaCheck.Cheque
                {
                    datetime = DateTime.Now.ToString("ddMMyyHHmm"),
                    inn = data.Organization.IdentityNumber,
                    kpp = data.Organization.TaxNumber,
                    kassa = data.DeviceSerialNumber,
                    address = data.Organization.Address,
                    name = data.Organization.PrintName,
                    number = data.ReceiptNumber.ToString(),
                    shift = data.ShiftNumber.ToString(),
                    Items = GetBottle(ref data)
                };

                XmlSerializer serializer = new XmlSerializer(typeof(SchemaCheck.Cheque));

                XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                // An empty prefix-to-namespace mapping stops XmlSerializer from adding the xsi and
                // xsd namespace declarations to the root element.
                namespaces.Add("", "");
                using (MemoryStream stream = new MemoryStream())
                {
                    serializer.Serialize(stream, cheque, namespaces); // Запись объекта в поток
                    // Rewinds the stream so that ReadToEnd reads the document just written instead
                    // of nothing.
                    stream.Position = 0;
                    result = new StreamReader(stream, Encoding.UTF8).ReadToEnd();
                }

                return result.ToString();
            }
            catch (Exception exceptionResult)
            {
                return AppLogs.MessageLog(exceptionResult, "", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Turns each filtered detail row into a Bottle, taking barcode from Mark, price from
        /// PriceOut and volume from Volume. An exception, such as a null or non-numeric PriceOut,
        /// is logged and yields null, which serializes as a cheque with no items.
        /// </summary>
        private static SchemaCheck.Bottle[] GetBottle(ref DataTemplate data)
        {
            string volume;
            try
            {

                BindingSource BsTemp = new BindingSource();

                BsTemp.DataSource = data.dsDetails.Tables["Details"];
                // This filter matches the one in SendCheque, print groups included.
                BsTemp.Filter = string.IsNullOrWhiteSpace(data.PrintGroups) ? "PropertyType='1' AND CodeAP NOT IN ('261', '262', '263', '500', '510', '520')" : data.PrintGroups + " AND PropertyType='1' AND CodeAP NOT IN ('261', '262', '263', '500', '510', '520')";

                List<SchemaCheck.Bottle> bottles = new List<SchemaCheck.Bottle>();

                foreach (DataRowView row in BsTemp)
                {

                    // A blank volume becomes "0". Otherwise it gets two decimals, with any comma
                    // replaced so the point is always the separator; for example, 0.5 gives
                    // "0.50".
                    if (string.IsNullOrWhiteSpace(row["Volume"].ToString()))
                        volume = "0";
                    else
                        volume = string.Format("{0:0.00}", Convert.ToDouble(row["Volume"])).Replace(",", ".");

                    SchemaCheck.Bottle bottle = new SchemaCheck.Bottle
                    {
                        barcode = row["Mark"].ToString()
                    };
                    // The price keeps its sign only for operation type 2, and any other type gets
                    // a leading minus. Example: a PriceOut of 150.5 gives "150.50" for type 2 and
                    // "-150.50" otherwise.
                    if (data.TypeOperation == 2)
                        bottle.price = string.Format("{0:0.00}", Convert.ToDouble(row["PriceOut"])).Replace(",", ".");
                    else
                        bottle.price = string.Format("-{0:0.00}", Convert.ToDouble(row["PriceOut"])).Replace(",", ".");

                    bottle.volume = volume;
                    bottles.Add(bottle);
                }

                return bottles.ToArray();
            }
            catch (Exception exceptionResult)
            {
                AppLogs.MessageLog(exceptionResult, "", ELogStatus.Information, false, true);
                return null;
            }
        }

        /// <summary>
        /// Parses the reply into msgResponse, where the root element must be named A to match the
        /// class. Empty, non-XML or mismatched input is logged and returns false, leaving
        /// msgResponse unchanged.
        /// </summary>
        private static bool DeserializeInUTM(string file)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(file);
                using (XmlReader reader = XmlReader.Create(new StringReader(doc.InnerXml)))
                {
                    msgResponse = (SchemaCheck.A)new XmlSerializer(typeof(SchemaCheck.A)).Deserialize(reader);
                }
            }
            catch (Exception exceptionResult)
            {
                AppLogs.MessageLog(exceptionResult, "", ELogStatus.Information, false, true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Never returns null. A failed parse yields a new SchemaCheck.A with every field null, and
        /// a successful parse returns the shared msgResponse instance.
        /// </summary>
        private static SchemaCheck.A GetCheck(string xml)
        {
            if (!DeserializeInUTM(xml))
                return new SchemaCheck.A();
            SchemaCheck.A msgResponseResult = new SchemaCheck.A();
            msgResponseResult.url = msgResponse.url;
            msgResponseResult.sign = msgResponse.sign;
            msgResponseResult.error = msgResponse.error;
            return msgResponse;
        }
    }
}
