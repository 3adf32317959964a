/*
 * Builds one printed receipt line by replacing bracketed macro tags in a template string with
 * values for the current sale. GetMacros supplies the catalogue of known tags, and GetDataRow
 * walks that catalogue in order. For each tag found in the template, it writes a value taken from
 * a DataTemplate, the system clock or the active user settings. DataTemplate is a mutable holder
 * that the caller fills before each call; when created, it copies the active user's print name and
 * unique code. Catalogue tags that have no replacement rule below are left in the text unchanged.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;

namespace LormeVan.DeviceManager
{
    public static partial class Scripts
    {
        /// <summary>
        /// Returns the catalogue of macro tags that GetDataRow scans. The list order matters:
        /// GetDataRow processes tags in this order, and "[Empty]" comes first so it can blank the
        /// line before any other tag is handled.
        /// </summary>
        public static List<(int Type, string Tag, string TagName)> GetMacros()
        {
            // Each entry holds a group number, the literal tag as it appears in templates, and a
            // display label. Entries with the same Type hold related tags; for example, 1 holds
            // the partner tags, 4 the goods tags and 8 the table tags. Some labels are empty
            // strings. Tags are matched exactly, including brackets and suffixes, so "[Quantity]"
            // and "[Quantity:0.00]" are different entries.
            List<(int Type, string Tag, string TagName)> names = new List<(int Type, string Tag, string TagName)>
            {
                (0,"[Empty]","Пустая строка"),
                (0,"[ClientAddress]",""),
                (0,"[TypeOperation]","Тип операции"),
                (0,"[Date]","Дата"),
                (0,"[DateShort]","Дата (формат дд.ММ.гггг)"),
                (0,"[Time]","Время"),
                (0,"[DateTime]","Дата/время"),
                (0,"[OrderDateTime]","Дата/время заказа"),
                (0,"[OrderNumber]","Номер заказа"),
                (0,"[OrderSecondNumber]","Промежуточный номер заказа"),
                (0,"[Note]","Примечание"),
                (0,"[DocNumber]","Номер документа"),
                (0,"[DeviceNumber]","Серийный номер устройства"),
                (0,"[Receipt]",""),
                (0,"[Shift]",""),
                (0,"[CountPositions]","Кол-во позиций в чеке"),
                (0,"[RowNumber]",""),
                (0,"[Barcode]",""),
                (0,"[SignUTM]",""),
                (0,"[UrlUTM]",""),
                (0,"[BankSlip]",""),
                (0,"[CutFeed]","Полная отрезка с протяжкой"),
                (0,"[Cut]","Полная отрезка"),
                (0,"[CutFeedPartial]","Частичная отрезка с протяжкой"),
                (0,"[CutPartial]","Частичная отрезка"),
                (1,"[Partner]","Имя"),
                (1,"[PartnerIdentity]","Уникальный код/ИНН"),
                (1,"[PartnerTaxNumber]","Налоговый код/КПП"),
                (1,"[PartnerAddress]","Фактический адрес"),
                (1,"[PartnerPhone]","Телефон"),
                (1,"[PartnerBonuse]","Бонусов до оплаты"),
                (1,"[BonuseAfter]","Бонусов после оплаты"),
                (1,"[PartnerCardNumber]","Номер карты"),
                (1,"[PartnerCardNumber*]","Номер карты частичный"),
                (2,"[User]","Имя"),
                (2,"[UserUCode]","Уникальный код/ИНН"),
                (2,"[UserPosition]","Должность"),
                (3,"[Organization]","Название"),
                (3,"[OrgAddress]","Адрес"),
                (3,"[OrgIdentityNumber]","Уникальный код/ИНН"),
                (3,"[OrgTaxNumber]","Налоговый код/КПП"),
                (4,"[GoodCode]","Код"),
                (4,"[GoodName]","Наименование"),
                (4,"[GoodBarcode]","Основной штрихкод"),
                (4,"[GoodDescription]","Описание"),
                (4,"[PriceOut]","Цена"),
                (4,"[Discount]","Скидка в %"),
                (4,"[DiscountSum]","Сумма скидки"),
                (4,"[PriceOutNotEdit]","цена без скидок и изменений"),
                (4,"[Quantity]","Количество"),
                (4,"[Quantity:0.00]","Количество (формат 0.00)"),
                (4,"[Quantity:0.000]","Количество (формат 0.000)"),
                (4,"[GoodSum]","Сумма по товару"),
                (4,"[PositionNote]","Примечание к позиции"),
                (5,"[DocTotalSum]","Сумма документа"),
                (5,"[TotalSum]","Сумма товаров в чеке"),
                (5,"[DocRest]","Сдача по документу"),
                (5,"[Rest]","Сдача по чеку"),
                (5,"[PayTypeSum]","Оплаты с суммами по чеку"),
                (5,"[DocPayTypeSum]","Оплаты с суммами по документу"),
                (5,"[TotalDiscountSum]",""),
                (5,"[TotalNotDiscountSum]",""),
                (5,"[BonusPaySum]",""),
                (5,"[BonusAmountReceived]",""),
                (5,"[DocAmountWithoutBonuses]",""),
                (6,"[C]","По центру"),
                (6,"[L]","Слева"),
                (6,"[R]","Справа"),
                (6,"[TH]","Двойная высота"),
                (6,"[TW]","Двойная ширина"),
                (6,"[Bold]","Жирный шрифт"),
                (6,"[Small]","Маленький шрифт"),
                (6,"[Italic]","Курсив"),
                (6,"[Underline]","Подчёркнутый"),
                (6,"[LEN:48]",""),
                (6,"[FS]","Размер шрифта [FS:X]"),
                (6,"[Image]","Изображение"),
                (7,"[QR]","QR код фиксированного размер"),
                (7,"[QR:X]","QR код заданного размера [QR:X]"),
                (7,"[EAN8]",""),
                (7,"[EAN]",""),
                (7,"[Code128]",""),
                (8,"[TableCode]","Код"),
                (8,"[TableName]","Название"),
                (8,"[TableLocation]","Расположение")
            };

            // A new list is built on every call, so a caller may change the returned list without
            // affecting later calls.
            return names;
        }

        public partial class DataTemplate
        {
            /// <summary>
            /// Raw value stored by the DevicePrintType setter; the getter maps it before returning
            /// it.
            /// </summary>
            private int devicePrintType;

            public DataTemplate()
            {
            }

            /// <summary>
            /// DataTemplate carries the values for one receipt line. Properties that GetDataRow
            /// reads must be set before the call for any tag that uses them. Reference-typed ones
            /// such as Partner, Organization and dtPayClientSum are dereferenced without a null
            /// check.
            /// </summary>
            public bool AlcoholeSaleNotUTM { get; set; }
            /// <summary>
            /// Read by the table tags through "?.", so a null Table removes those tags from the
            /// line instead of throwing.
            /// </summary>
            public Table Table { get; set; }
            /// <summary>
            /// Read by the order tags; a null Order makes each of those tags resolve to null, which
            /// removes the tag.
            /// </summary>
            public Order Order { get; set; }
            /// <summary>
            /// Dereferenced directly by every partner tag, so it must be non-null whenever the
            /// template contains one of them.
            /// </summary>
            public Partner_v2 Partner { get; set; }
            public decimal SumMoneyInOut { get; set; }
            public string ClientAddress { get; set; }
            public string Note { get; set; }
            public int CountPositions { get; set; }
            public string GoodCode { get; set; }
            public string GoodName { get; set; }
            public string GoodBarcode { get; set; }
            public string GoodDescription { get; set; }
            public decimal PriceOut { get; set; }
            public decimal Discount { get; set; }
            public decimal PriceOutNotEdit { get; set; }
            /// <summary>
            /// Printed raw by "[Quantity]", which keeps the decimal's own scale, and formatted to
            /// two or three places by the "[Quantity:0.00]" and "[Quantity:0.000]" variants.
            /// </summary>
            public decimal Quantity { get; set; }
            public string PositionNote { get; set; }
            /// <summary>
            /// Compared against the summed positive "Sum" payments to work out the "[Rest]" change,
            /// and added to BonusPaySum for "[DocAmountWithoutBonuses]".
            /// </summary>
            public decimal TotalSum { get; set; }
            /// <summary>
            /// Compared against the summed positive "SumDefault" payments to work out the
            /// "[DocRest]" change.
            /// </summary>
            public decimal TotalDocSum { get; set; }
            public decimal TotalDiscountSum { get; set; }
            public decimal TotalNotDiscountSum { get; set; }
          
            public DataTable PayClientSum { get; set; }
            public decimal BonusPaySum { get; set; }
            /// <summary>
            /// Only the value 2 prints the sale wording for "[TypeOperation]"; every other value,
            /// including the default 0, prints the return wording.
            /// </summary>
            public int TypeOperation { get; set; }
            /// <summary>
            /// Payment table that GetDataRow reads for "[Rest]" and "[DocRest]". Its rows need a
            /// "Sum" column for the first tag and a "SumDefault" column for the second.
            /// </summary>
            public DataTable dtPayClientSum { get; set; }
            public DataTable CachePayClientSum { get; set; }
            public int PositionDevice { get; set; }
            public DataSet dsDetails { get; set; }
            public string Response { get; set; }
            /// <summary>
            /// The initializer runs when each DataTemplate is constructed. It captures whichever
            /// user is active at that moment, so CurrentSettings_v2.ActiveUser must be set before
            /// construction.
            /// </summary>
            public string User { get; set; } = CurrentSettings_v2.ActiveUser.PrintName;

            /// <summary>
            /// Captured from the active user at construction time, just like User; later changes to
            /// the active user do not reach an existing DataTemplate.
            /// </summary>
            public string UserUCode { get; set; } = CurrentSettings_v2.ActiveUser.UniqueCode;

            public string DeviceSerialNumber { get; set; }

            /// <summary>
            /// Getter maps the stored value: 1 reads back as 2, and any other value reads back as
            /// 1. For example, setting 1 returns 2, while setting 0 or 2 returns 1.
            /// </summary>
            public int DevicePrintType
            {
                get
                {
                    if (devicePrintType == 1)
                        return 2;
                    else
                        return 1;
                 }
                set { devicePrintType = value; }
            }

            public int ReceiptNumber { get; set; }
            public decimal ReportCashSum { get; set; }
            public int ShiftNumber { get; set; }
            public string ReceiptNumberRefund { get; set; }
            public string PrintGroups { get; set; }
            public int TaxSystem { get; set; }
            public Organization_v2 Organization { get; set; }
            /// <summary>
            /// Defaults to an empty string instead of null.
            /// </summary>
            public string FiscalPrinterName { get; set; } = string.Empty;

            public string HostUTM { get; set; }
            public string SignUTM { get; set; }
            public string UrlUTM { get; set; }
            public string DocNumber { get; set; }
            /// <summary>
            /// Not read by GetDataRow; "[DocNumber]" uses the DocNumber string instead.
            /// </summary>
            public int DocNumberWithoutPrefix { get; set; }
            public decimal BonusAmountReceived { get; set; }
            /// <summary>
            /// Shared source for "[Barcode]", "[EAN8]", "[EAN]", "[Code128]" and "[QR]", so all of
            /// these print the same value.
            /// </summary>
            public string Barcode { get; set; }
            public string DeviceGUID { get; set; }
            public string BankSlip { get; set; }
            public bool IsNotPrintGood { get; set; } = false;
            public int MethodRound { get; set; }
        }
        /// <summary>
        /// Вывод чека
        /// </summary>
        /// <param name="Text">text</param>
        /// <param name="data">Данные</param>
        /// <returns></returns>
        public static string GetDataRow(string Text, DataTemplate data)
        {
            // TextPrint collects the substitutions, while the untouched Text decides which tags
            // are present. As a result, only tags from the original template are expanded; a tag
            // that appears only inside a substituted value is never replaced.
            string TextPrint = Text;
            // GetMacros is evaluated once for the loop, and its order sets the replacement order.
            foreach (var item in Scripts.GetMacros())
            {
                // Contains is an exact, case-sensitive match. Because the closing bracket is part
                // of the tag, "[Date]" does not match inside "[DateShort]", and "[QR]" does not
                // match "[QR:X]".
                if (Text.Contains(item.Tag))
                {
                    switch (item.Tag)
                    {
                        // Blanks the whole line. Since this tag is first in the catalogue, every
                        // later Replace runs on an empty string, so the method returns an empty
                        // string no matter which other tags the template holds.
                        case "[Empty]":
                            TextPrint = String.Empty;
                            break;
                        case "[Shift]":
                            TextPrint = TextPrint.Replace(item.Tag, data.ShiftNumber.ToString());
                            break;
                        case "[DocNumber]":
                            TextPrint = TextPrint.Replace("[DocNumber]", data.DocNumber);
                            break;
                        case "[DateShort]":
                            // Date and time tags read DateTime.Now at call time and format it with
                            // the current culture's short or long patterns.
                            TextPrint = TextPrint.Replace(item.Tag, DateTime.Now.ToShortDateString());
                            break;
                        case "[UserUCode]":
                            TextPrint = TextPrint.Replace("[UserUCode]", data.UserUCode);
                            break;
                        case "[TableCode]":
                            // If Table is null, "?." yields null, and String.Replace with a null
                            // replacement deletes the tag from the line.
                            TextPrint = TextPrint.Replace(item.Tag, data.Table?.Code);
                            break;
                        case "[TableName]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Table?.PrintName);
                            break;
                        case "[ClientAddress]":
                            // A null or empty address removes the tag. Otherwise the address is
                            // printed with a label.
                            if (!String.IsNullOrEmpty(data.ClientAddress))
                            {
                                // An address containing "@" gets the email label. The phone-label
                                // Replace that follows then finds no tag left and changes nothing,
                                // so only one label is ever applied.
                                if(data.ClientAddress.Contains("@"))
                                    TextPrint = TextPrint.Replace("[ClientAddress]", string.Format("Email: {0}", data.ClientAddress));

                                TextPrint = TextPrint.Replace("[ClientAddress]", string.Format("Телефон: {0}", data.ClientAddress));
                            }
                            else
                                TextPrint = TextPrint.Replace("[ClientAddress]", string.Empty);

                            break;
                        case "[TypeOperation]":
                            // 2 selects the sale wording; any other code selects the return
                            // wording.
                            if (data.TypeOperation == 2)
                                TextPrint = TextPrint.Replace("[TypeOperation]", "Продажа");
                            else
                                TextPrint = TextPrint.Replace("[TypeOperation]", "Возврат");
                            break;
                        case "[OrderDateTime]":
                            // A null Order produces a null replacement, which removes the tag.
                            // Otherwise the creation time uses the culture's default DateTime
                            // format.
                            TextPrint = TextPrint.Replace(item.Tag, (data.Order == null) ? null : data.Order.CreatedDateTime.ToString());
                            break;
                        case "[PartnerBonuse]":
                            // Partner bonuses are formatted with two decimals, using the current
                            // culture's decimal separator.
                            TextPrint = TextPrint.Replace(item.Tag, string.Format("{0:0.00}", data.Partner.Bonuses));
                            break;
                        case "[TableLocation]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Table?.Location);
                            break;
                        case "[Quantity:0.00]":
                            TextPrint = TextPrint.Replace("[Quantity:0.00]", string.Format("{0:0.00}", data.Quantity));
                            break;
                        case "[Date]":
                            TextPrint = TextPrint.Replace(item.Tag, DateTime.Now.ToLongDateString());
                            break;
                        case "[Time]":
                            TextPrint = TextPrint.Replace("[Time]", DateTime.Now.ToLongTimeString());
                            break;
                        case "[Note]":
                            TextPrint = TextPrint.Replace("[Note]", data.Note);
                            break;
                        case "[User]":
                            TextPrint = TextPrint.Replace("[User]", data.User);
                            break;
                        case "[Rest]":
                            decimal RestCash = 0;
                            // Adds up only positive, non-null "Sum" values, so refund or zero rows
                            // do not reduce the total. Convert.ToDecimal throws if a value cannot
                            // be converted.
                            foreach (DataRow row in data.dtPayClientSum.Rows)
                                if (row["Sum"] != DBNull.Value && Convert.ToDecimal(row["Sum"]) > 0)
                                    RestCash += Convert.ToDecimal(row["Sum"]);
                            // Change is clamped at zero. For example, payments of 500 and 200
                            // against a TotalSum of 650 print 50.00, while payments totalling 600
                            // print 0.00.
                            if (RestCash - data.TotalSum <= 0)
                                TextPrint = TextPrint.Replace("[Rest]", string.Format("{0:0.00}", 0));
                            else
                                TextPrint = TextPrint.Replace("[Rest]", string.Format("{0:0.00}", RestCash - data.TotalSum));
                            break;
                        case "[EAN8]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Barcode);
                            break;
                        case "[DateTime]":
                            TextPrint = TextPrint.Replace("[DateTime]", DateTime.Now.ToString());
                            break;
                        case "[BankSlip]":
                            TextPrint = TextPrint.Replace(item.Tag, data.BankSlip);
                            break;
                        case "[GoodCode]":
                            TextPrint = TextPrint.Replace("[GoodCode]", data.GoodCode);
                            break;
                        case "[GoodName]":
                            TextPrint = TextPrint.Replace("[GoodName]", data.GoodName);
                            break;
                        case "[PriceOut]":
                            TextPrint = TextPrint.Replace("[PriceOut]", string.Format("{0:0.00}", data.PriceOut));
                            break;
                        case "[Quantity]":
                            // Uses decimal.ToString, so 2.500m prints "2.500" and 3m prints "3".
                            // Use the ":0.00" or ":0.000" tags for a fixed number of places.
                            TextPrint = TextPrint.Replace("[Quantity]", data.Quantity.ToString());
                            break;
                        case "[Discount]":
                            TextPrint = TextPrint.Replace("[Discount]", string.Format("{0:0.00}", data.Discount));
                            break;
                        case "[TotalSum]":
                            TextPrint = TextPrint.Replace("[TotalSum]", string.Format("{0:0.00}", data.TotalSum));
                            break;
                        case "[OrderNumber]":
                            // A null Order removes the tag; otherwise the order's DocNumber is
                            // printed with its ToString form.
                            TextPrint = TextPrint.Replace(item.Tag, (data.Order == null) ? null : data.Order.DocNumber.ToString());
                            break;
                        case "[BonuseAfter]":
                            TextPrint = TextPrint.Replace("[BonuseAfter]", string.Format("{0:0.00}", data.Partner.BonusesAfter));
                            break;
                        case "[GoodBarcode]":
                            TextPrint = TextPrint.Replace(item.Tag, data.GoodBarcode);
                            break;
                        case "[DiscountSum]":
                            // The discount amount is the unedited price minus the final price. For
                            // example, 120.00 and 100.00 print 20.00; if the price was raised, the
                            // result is negative.
                            TextPrint = TextPrint.Replace("[DiscountSum]", string.Format("{0:0.00}", data.PriceOutNotEdit - data.PriceOut));
                            break;
                        case "[DocTotalSum]":
                            TextPrint = TextPrint.Replace(item.Tag, string.Format("{0:0.00}", data.TotalDocSum));
                            break;
                        case "[BonusPaySum]":
                            TextPrint = TextPrint.Replace("[BonusPaySum]", string.Format("{0:0.00}", data.BonusPaySum));
                            break;
                        case "[OrderSecondNumber]":
                            TextPrint = TextPrint.Replace(item.Tag, (data.Order == null) ? null : data.Order.SecondNumber.ToString());
                            break;
                        case "[OrgIdentityNumber]":
                            // Organization is dereferenced directly, so it must be set whenever
                            // any organization tag is present.
                            TextPrint = TextPrint.Replace(item.Tag, data.Organization.IdentityNumber);
                            break;
                        case "[PartnerCardNumber]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Partner.CardNumber);
                            break;
                        case "[DeviceNumber]":
                            TextPrint = TextPrint.Replace(item.Tag, data.DeviceSerialNumber);
                            break;
                        case "[UserPosition]":
                            // Reads the active user at call time, not from the DataTemplate,
                            // unlike "[User]" and "[UserUCode]", which use values captured at
                            // construction.
                            TextPrint = TextPrint.Replace("[UserPosition]", CurrentSettings_v2.ActiveUser.Position);
                            break;
                        case "[Organization]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Organization.PrintName);
                            break;
                        case "[OrgTaxNumber]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Organization.TaxNumber);
                            break;
                        case "[PartnerPhone]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Partner.Phone);
                            break;
                        case "[PositionNote]":
                            TextPrint = TextPrint.Replace(item.Tag, data.PositionNote);
                            break;
                        case "[Receipt]":
                            TextPrint = TextPrint.Replace(item.Tag, data.ReceiptNumber.ToString());
                            break;
                        case "[SignUTM]":
                            TextPrint = TextPrint.Replace(item.Tag, data.SignUTM);
                            break;
                        case "[Partner]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Partner.PrintName);
                            break;
                        case "[GoodSum]":
                            // The line total is computed as price times quantity. For example,
                            // 12.50 × 3 prints 37.50.
                            TextPrint = TextPrint.Replace(item.Tag, string.Format("{0:0.00}", data.PriceOut * data.Quantity));
                            break;
                        case "[DocRest]":
                            decimal DocCashSum = 0;
                            // Works like "[Rest]", but adds up the positive "SumDefault" values
                            // and compares them with TotalDocSum. For example, 1000 paid against
                            // 940 prints 60.00.
                            foreach (DataRow row in data.dtPayClientSum.Rows)
                                if (row["SumDefault"] != DBNull.Value && Convert.ToDecimal(row["SumDefault"]) > 0)
                                    DocCashSum += Convert.ToDecimal(row["SumDefault"]);
                            if (DocCashSum - data.TotalDocSum <= 0)
                                TextPrint = TextPrint.Replace(item.Tag, string.Format("{0:0.00}", 0));
                            else
                                TextPrint = TextPrint.Replace(item.Tag, string.Format("{0:0.00}", DocCashSum - data.TotalDocSum));
                            break;
                        case "[Barcode]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Barcode);
                            break;
                        case "[Code128]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Barcode);
                            break;
                        case "[CountPositions]":
                            TextPrint = TextPrint.Replace(item.Tag, data.CountPositions.ToString());
                            break;
                        case "[PartnerAddress]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Partner.Address);
                            break;
                        case "[Quantity:0.000]":
                            TextPrint = TextPrint.Replace("[Quantity:0.000]", string.Format("{0:0.000}", data.Quantity));
                            break;
                        case "[PartnerTaxNumber]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Partner.TaxNumber);
                            break;
                        case "[TotalDiscountSum]":
                            TextPrint = TextPrint.Replace("[TotalDiscountSum]", string.Format("{0:0.00}", data.TotalDiscountSum));
                            break;
                        case "[GoodDescription]":
                            TextPrint = TextPrint.Replace(item.Tag, data.GoodDescription);
                            break;
                        case "[PriceOutNotEdit]":
                            TextPrint = TextPrint.Replace("[PriceOutNotEdit]", string.Format("{0:0.00}", data.PriceOutNotEdit));
                            break;
                        case "[TotalNotDiscountSum]":
                            TextPrint = TextPrint.Replace("[TotalNotDiscountSum]", string.Format("{0:0.00}", data.TotalNotDiscountSum));
                            break;
                        case "[BonusAmountReceived]":
                            TextPrint = TextPrint.Replace("[BonusAmountReceived]", string.Format("{0:0.00}", data.BonusAmountReceived));
                            break;
                        case "[DocAmountWithoutBonuses]":
                            // Adds the bonus payment back onto the total. For example, TotalSum
                            // 900 and BonusPaySum 100 print 1000.00.
                            TextPrint = TextPrint.Replace("[DocAmountWithoutBonuses]", string.Format("{0:0.00}", data.TotalSum + data.BonusPaySum));
                            break;
                        case "[UrlUTM]":
                            TextPrint = TextPrint.Replace(item.Tag, data.UrlUTM);
                            break;
                        case "[OrgAddress]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Organization.Address);
                            break;
                        case "[PartnerIdentity]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Partner.IdentityNumber);
                            break;
                        case "[PartnerCardNumber*]":
                            // Cards of at least 8 characters are masked to characters 2 through 5,
                            // framed by asterisks. For example, "1234567890" becomes "**3456**".
                            // Shorter numbers print as they are, and a null number removes the
                            // tag.
                            string card = data.Partner.CardNumber;
                            if (card != null && card.Length >= 8)
                            {
                                card = "**" + card.Substring(2, 4) + "**";
                            }
                            TextPrint = TextPrint.Replace(item.Tag, card);
                            break;             
                        // "[QR]" and "[EAN]" share one branch and both print Barcode. "[QR:X]" is
                        // a separate catalogue entry that this switch does not handle.
                        case "[QR]":
                        case "[EAN]":
                            TextPrint = TextPrint.Replace(item.Tag, data.Barcode);
                            break;
                        // Catalogue tags without a case here, such as the cut, alignment, font,
                        // "[LEN:48]", "[Image]" and payment-list tags, remain in the returned text
                        // unchanged.
                        default:break;
                    }
                }
            }
            // Returns the expanded line; it is empty if the template contained "[Empty]".
            return TextPrint;
        }

    }
}
