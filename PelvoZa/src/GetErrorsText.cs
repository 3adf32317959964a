/*
 * Checks declaration files in two stages and reports the findings as ErrorsValidate entries in a
 * list passed by ref. The first stage validates the XML text against an XSD schema, and the second
 * runs arithmetic checks on the object model of one of the Schems07/08/11/12 variants. XmlValidate
 * and XmlValidate_v2 gather validator events into the shared field ls through VerifyFile, then
 * point the caller's list at ls. The GetMath methods append to whatever list they are given and
 * continue its numbering. GetErr works on its own and turns one raw validator message into a
 * shorter text for the user.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;

namespace PelvoZa
{
    /// <summary>
    /// Only the XmlValidate methods use the field ls, through VerifyFile. GetErr and the GetMath
    /// methods work purely on their arguments.
    /// </summary>
    public class GetErrorsText
    {
        /// <summary>
        /// Collects the events raised during the current XmlValidate call. VerifyFile numbers new
        /// entries from its Count, so it must be cleared before each document is read.
        /// </summary>
        List<ErrorsValidate> ls = new List<ErrorsValidate>();

        private void getErrEx(ValidationEventArgs e, ref List<ErrorsValidate> listErrValidate)
        {  }

        /// <summary>
        /// Handles both the events raised while the schema is loaded and those raised while the
        /// document is validated.
        /// </summary>
        private void VerifyFile(object sender, ValidationEventArgs e)
        {
            // ErrNumber is 1-based and counts only what ls has held since the last Clear, so the
            // third event after a Clear gets 3. Warnings and errors are both recorded because
            // e.Severity is not checked, and RowNumber comes from the exception's line number.
            ErrorsValidate er = new ErrorsValidate()
            {
                ErrNumber = ls.Count + 1,
                RowNumber = e.Exception.LineNumber,
                Error = e.Message
            };
            ls.Add(er);
        }

        /// <summary>
        /// Validates the XML file at fileName against the XSD text in schemafile and hands back the
        /// findings in listErrValidate. The result is one entry per validation event, an empty list
        /// when the file conforms, or a single entry with the exception message when reading fails.
        /// </summary>
        public void XmlValidate(string fileName, string schemafile, ref List<ErrorsValidate> listErrValidate)
        {
            XmlReaderSettings settings = new XmlReaderSettings()
            {
                ValidationType = ValidationType.Schema
            };
            // With a handler attached, schema violations arrive as events instead of exceptions,
            // which is what lets ls collect all of them in one pass over the document.
            settings.ValidationEventHandler += new ValidationEventHandler(VerifyFile);
            TextReader r = new StringReader(schemafile);
            // schemafile holds the schema content itself, not a path. Events raised while it is
            // parsed land in ls but are discarded by the Clear further down. An exception while
            // parsing the schema is outside the try block and reaches the caller.
            settings.Schemas.Add(XmlSchema.Read(r, new ValidationEventHandler(VerifyFile)));

            StringBuilder errors = new StringBuilder();
            try
            {
                // The file is decoded with code page 1251 whatever encoding the XML declares,
                // because the reader is handed a TextReader. If opening fails here, the Clear
                // calls below have not run yet, so the catch appends its entry to the list's
                // earlier content.
                StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding(1251));
                listErrValidate.Clear();
                ls.Clear();
                // Reading every node to the end is what drives validation. A well-formedness error
                // throws XmlException and ends in the catch, and entries already gathered in ls
                // are then not handed back.
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {
                    while (reader.Read());
                    reader.Close();
                    sr.Close();
                }
                // From here on the caller's variable and the field ls are the same list instance,
                // so a later XmlValidate call on this object empties it. Anything a GetMath method
                // appends to it also ends up in ls.
                listErrValidate = ls;
            }
            catch (Exception e)
            {
                // ErrNumber is fixed at 1 and RowNumber at 0, whatever the list already holds.
                listErrValidate.Add(new ErrorsValidate() { Error = e.Message, RowNumber = 0, ErrNumber = 1 });
            }
        }

        /// <summary>
        /// Runs the same validation as XmlValidate, but the XSD text comes from an embedded
        /// resource chosen by the runtime type of filex. filex only selects the schema; the
        /// document that is read and validated is the file at fileName.
        /// </summary>
        public void XmlValidate_v2(string fileName, object filex, ref List<ErrorsValidate> listErrValidate)
        {
            string schemafile = string.Empty;
            // Only Schems08, Schems07 and Schems02 files have a schema here. Any other type, or a
            // null filex, leaves schemafile empty because "is" is false for null.
            if (filex is PelvoZa.Schems08.Файл)
            {
                schemafile = Properties.Resources._22881_08;
            }
            if (filex is PelvoZa.Schems07.Файл)
            {
                schemafile = Properties.Resources._22880_07;
            }
            if (filex is PelvoZa.Schems02.Файл)
            {
                schemafile = Properties.Resources._23137_02;
            }
            // Returning here leaves listErrValidate exactly as the caller passed it, so nothing
            // signals that no validation took place.
            if (string.IsNullOrWhiteSpace(schemafile))
            {
                return;
            }
            XmlReaderSettings settings = new XmlReaderSettings()
            {
                ValidationType = ValidationType.Schema
            };
            settings.ValidationEventHandler += new ValidationEventHandler(VerifyFile);
            TextReader r = new StringReader(schemafile);
            settings.Schemas.Add(XmlSchema.Read(r, new ValidationEventHandler(VerifyFile)));

            StringBuilder errors = new StringBuilder();
            try
            {
                StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding(1251));
                listErrValidate.Clear();
                ls.Clear();
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {
                    while (reader.Read());
                    reader.Close();
                    sr.Close();
                }
                // As in XmlValidate, the caller's list becomes the shared field ls, and a read
                // failure leaves a single entry with ErrNumber 1.
                listErrValidate = ls;
            }
            catch (Exception e)
            {
                listErrValidate.Add(new ErrorsValidate() { Error = e.Message, RowNumber = 0, ErrNumber = 1 });
            }
        }

        /// <summary>
        /// Maps a raw schema-validation message to a shorter text by testing rules in order. Each
        /// rule needs a field code and a keyword in the message, and the first match sets TextErr
        /// and returns. When no rule matches, TextErr keeps the raw text. A null TextErrFS throws
        /// on the first Contains.
        /// </summary>
        public void GetErr(string TextErrFS, out string TextErr)
        {
            // Setting the default first means the out parameter is assigned on every path,
            // including when no rule matches.
            TextErr = TextErrFS;

            // Field codes are matched case-sensitively and keywords against a lowercased copy. For
            // example, a message containing П000000000005 and "Недействителен" yields the
            // ИНН-invalid text. For codes 05 and 06 the "недействителен" rules come before the
            // "отсутствует" ones, while for 10 and 09 the order is reversed, so a message holding
            // both keywords gets a different kind of text depending on its code.
            if (TextErrFS.Contains("П000000000005") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение ИНН.";
                return;
            }

            if (TextErrFS.Contains("П000000000006") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение КПП.";
                return;
            }

            if (TextErrFS.Contains("П000000000005") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение ИНН.";
                return;
            }

            if (TextErrFS.Contains("П000000000006") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение КПП.";
                return;
            }

            // Codes 10 and 09 produce the same ИНН and КПП texts as 05 and 06 do.
            if (TextErrFS.Contains("П000000000010") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение ИНН.";
                return;
            }

            if (TextErrFS.Contains("П000000000009") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение КПП.";
                return;
            }

            if (TextErrFS.Contains("П000000000010") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение ИНН.";
                return;
            }

            if (TextErrFS.Contains("П000000000009") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение КПП.";
                return;
            }

            // The "не объявлен" rules cover only codes 06 and 10, and both give the same text.
            if (TextErrFS.Contains("П000000000006") && TextErrFS.ToLower().Contains("не объявлен"))
            {
                TextErr = "В выделенной строке излишне указано КПП.";
                return;
            }

            if (TextErrFS.Contains("П000000000010") && TextErrFS.ToLower().Contains("не объявлен"))
            {
                TextErr = "В выделенной строке излишне указано КПП.";
                return;
            }

            // These two rules match both phrases case-sensitively, without lowercasing, and are
            // reached only after every field-code rule has failed.
            if (TextErrFS.Contains("Последовательность ключей") && TextErrFS.Contains("ПК_Произв"))
            {
                TextErr = "Производитель не найден в справочниках списке производителей";
                return;
            }

            if (TextErrFS.Contains("Последовательность ключей") && TextErrFS.Contains("ПК_Постав"))
            {
                TextErr = "Поставщик не найден в справочниках списке производителей";
                return;
            }
        }

        /// <summary>
        /// Runs two arithmetic checks on a schema-12 file for each СведПроизвИмпорт entry under
        /// each ОбъемОборота and Оборот. It appends one entry per failed check to listErrValidate
        /// and never clears the list.
        /// </summary>
        public void GetMath12(object filex, ref List<ErrorsValidate> listErrValidate)
        {
            decimal ПоExp = 0;
            string ПоEx = string.Empty;
            decimal ПоAct = 0;
            string ПоActEx = string.Empty;

            // filex must be a Schems12.Файл. The as cast gives null for any other type, and the
            // first property access in the loop then throws NullReferenceException.
            Schems12.Файл file = filex as Schems12.Файл;
            decimal a_sum = 0;
            decimal p_sum = 0;

            // In this variant ОбъемОборота, Оборот, СведПроизвИмпорт, Поставщик and Продукция must
            // all be non-null; only Движение is checked for null.
            foreach (Schems12.ФайлДокументОбъемОборота dо in file.Документ.ОбъемОборота)
            {
                string strHead = $"Объект {dо.Наим} КПП {dо.КППЮЛ} ";

                foreach (Schems12.ФайлДокументОбъемОборотаОборот об in dо.Оборот)
                {
                    foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт сп in об.СведПроизвИмпорт)
                    {
                        // p_sum restarts at 0 for each entry, so an entry with an empty Движение
                        // compares its invoice sum against 0.
                        p_sum = 0;
                        // An entry without Движение is skipped entirely, and neither check runs
                        // for it, even if it lists suppliers.
                        if (сп.Движение == null)
                        {
                            continue;
                        }
                        // Each pass overwrites the same variables, so when there are several
                        // Движение items only the last one's values reach the checks below.
                        foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение дп12 in сп.Движение)
                        {
                            ПоExp = дп12.П100000000018;
                            ПоEx = ПоExp.ToString();
                            // The balance rule is that П..18 must equal П..06 + П..13 − П..17. For
                            // example, 100 + 50 − 30 = 120, so П..18 = 120 passes while 110
                            // reports "110 ≠ 100 + 50 - 30". The formula string keeps the operands
                            // for the message, and decimal equality is exact, so 120.00 equals 120
                            // but 120.01 fails.
                            ПоAct = дп12.П100000000006 + дп12.П100000000013 - дп12.П100000000017;
                            ПоActEx = $"{дп12.П100000000006} + {дп12.П100000000013} - {дп12.П100000000017}";
                            // П100000000010 is the total that the summed invoice amounts below
                            // must match.
                            p_sum = дп12.П100000000010;
                        }
                        if (ПоAct != ПоExp)
                        {
                            // ErrNumber continues the list's own numbering, so after two schema
                            // errors this entry gets 3. RowNumber is -1 because these checks read
                            // object values, not a text line. A П000000000003 member without an
                            // XmlEnum attribute renders as empty text in the message.
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} не выполняется равенство: {Environment.NewLine}«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» {Environment.NewLine}{ПоEx} ≠ {ПоActEx}"
                            };
                            listErrValidate.Add(er);
                        }

                        a_sum = 0;
                        // The invoice sum adds П200000000016 of every Продукция of every
                        // Поставщик. For example, one supplier with 40 and another with 20 and 15
                        // give 75, which is then compared with p_sum.
                        foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик sumno in сп.Поставщик)
                        {
                            foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция rashd in sumno.Продукция)
                            {
                                a_sum += rashd.П200000000016;
                            }
                        }
                        // An entry whose Поставщик collection has no items gives a_sum 0, so it
                        // fails this check whenever p_sum is non-zero.
                        if (p_sum != a_sum)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} {Environment.NewLine}сумма поступлений по накладным не равна поступлению \"Всего по накладным\" {Environment.NewLine}{p_sum} != {a_sum}"
                            };
                            listErrValidate.Add(er);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the same two checks as GetMath12 for a schema-11 file with its own field numbers.
        /// The closing balance П..20 must equal П..06 + П..14 − П..19, and the total П..10 must
        /// equal the summed П200000000016. filex must be a Schems11.Файл, and the same collections
        /// must be non-null.
        /// </summary>
        public void GetMath11(object filex, ref List<ErrorsValidate> listErrValidate)
        {
            decimal ПоExp = 0;
            string ПоEx = string.Empty;
            decimal ПоAct = 0;
            string ПоActEx = string.Empty;

            Schems11.Файл file = filex as Schems11.Файл;
            decimal a_sum = 0;
            decimal p_sum = 0;

            foreach (Schems11.ФайлДокументОбъемОборота dо in file.Документ.ОбъемОборота)
            {
                string strHead = $"Объект {dо.Наим} КПП {dо.КППЮЛ} ";

                foreach (Schems11.ФайлДокументОбъемОборотаОборот об in dо.Оборот)
                {
                    foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт сп in об.СведПроизвИмпорт)
                    {
                        p_sum = 0;
                        if (сп.Движение == null)
                        {
                            continue;
                        }
                        // As in GetMath12, only the last Движение item's values are used by the
                        // checks.
                        foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение дп12 in сп.Движение)
                        {
                            ПоExp = дп12.П100000000020;
                            ПоEx = ПоExp.ToString();
                            ПоAct = дп12.П100000000006 + дп12.П100000000014 - дп12.П100000000019;
                            ПоActEx = $"{дп12.П100000000006} + {дп12.П100000000014} - {дп12.П100000000019}";
                            p_sum = дп12.П100000000010;
                        }
                        if (ПоAct != ПоExp)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} не выполняется равенство: {Environment.NewLine}«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» {Environment.NewLine}{ПоEx} ≠ {ПоActEx}"
                            };
                            listErrValidate.Add(er);
                        }

                        a_sum = 0;
                        foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик sumno in сп.Поставщик)
                        {
                            foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция rashd in sumno.Продукция)
                            {
                                a_sum += rashd.П200000000016;
                            }
                        }
                        if (p_sum != a_sum)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} {Environment.NewLine}сумма поступлений по накладным не равна поступлению \"Всего по накладным\" {Environment.NewLine}{p_sum} != {a_sum}"
                            };
                            listErrValidate.Add(er);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the checks for a schema-07 file. The balance П..19 must equal П..06 + П..13 −
        /// П..18, and the invoice total П..09 must equal the summed П000000000016 of every
        /// Поставка. Unlike GetMath12 and GetMath11 it tolerates a missing Оборот or Поставщик.
        /// filex must be a Schems07.Файл.
        /// </summary>
        public void GetMath07(object filex, ref List<ErrorsValidate> listErrValidate)
        {
            decimal ПоExp = 0;
            string ПоEx = string.Empty;
            decimal ПоAct = 0;
            string ПоActEx = string.Empty;

            Schems07.Файл file = filex as Schems07.Файл;
            decimal a_sum = 0;
            decimal p_sum = 0;

            foreach (Schems07.ФайлДокументОбъемОборота dо in file.Документ.ОбъемОборота)
            {
                string strHead = $"Объект {dо.Наим} КПП {dо.КППЮЛ} ";
                // An object with no Оборот gets one "Нулевой оборот" entry with the running
                // ErrNumber and is then skipped, so none of its checks run.
                if (dо.Оборот == null)
                {
                    ErrorsValidate er = new ErrorsValidate()
                    {
                        ErrNumber = listErrValidate.Count + 1,
                        RowNumber = -1,
                        Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} \r\n Нулевой оборот"
                    };
                    listErrValidate.Add(er);
                    continue;
                }

                foreach (Schems07.ФайлДокументОбъемОборотаОборот об in dо.Оборот)
                {
                    // СведПроизвИмпортер must be non-null for every Оборот, since only Движение
                    // and Поставщик are null-checked below.
                    foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортер сп in об.СведПроизвИмпортер)
                    {
                        p_sum = 0;
                        if (сп.Движение == null)
                        {
                            continue;
                        }
                        foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение дп in сп.Движение)
                        {
                            ПоExp = дп.П100000000019;
                            ПоEx = ПоExp.ToString();
                            // Here the balance check uses П..13 and П..18 as the incoming and
                            // outgoing terms, one field lower than the schema-08 variant.
                            ПоAct = дп.П100000000006 + дп.П100000000013 - дп.П100000000018;
                            ПоActEx = $"{дп.П100000000006} + {дп.П100000000013} - {дп.П100000000018}";
                            p_sum = дп.П100000000009;
                        }
                        if (ПоAct != ПоExp)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} не выполняется равенство: {Environment.NewLine}«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» {Environment.NewLine}{ПоEx} ≠ {ПоActEx}"
                            };
                            listErrValidate.Add(er);
                        }

                        a_sum = 0;
                        // Without Поставщик the invoice check is skipped whatever p_sum holds.
                        // When Поставщик is present, each supplier's Поставка must be non-null.
                        if (сп.Поставщик != null)
                        {
                            foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик ФД08 in сп.Поставщик)
                            {
                                foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка ФД08П in ФД08.Поставка)
                                {
                                    a_sum += ФД08П.П000000000016;
                                }
                            }
                            // This comparison sits inside the null test, so only entries that list
                            // suppliers can fail it.
                            if (p_sum != a_sum)
                            {
                                ErrorsValidate er = new ErrorsValidate()
                                {
                                    ErrNumber = listErrValidate.Count + 1,
                                    RowNumber = -1,
                                    Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} {Environment.NewLine}сумма поступлений по накладным не равна поступлению \"Всего по накладным\" {Environment.NewLine}{p_sum} != {a_sum}"
                                };
                                listErrValidate.Add(er);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same logic as GetMath07 but takes the typed schema-07 object, so no cast is
        /// involved and a wrong argument type fails at compile time. file07 and its
        /// Документ.ОбъемОборота must be non-null.
        /// </summary>
        public void GetMath07_v2(PelvoZa.Schems07.Файл file07, ref List<ErrorsValidate> listErrValidate)
        {
            decimal ПоExp = 0;
            string ПоEx = string.Empty;
            decimal ПоAct = 0;
            string ПоActEx = string.Empty;

            decimal a_sum = 0;
            decimal p_sum = 0;

            foreach (Schems07.ФайлДокументОбъемОборота dо in file07.Документ.ОбъемОборота)
            {
                string strHead = $"Объект {dо.Наим} КПП {dо.КППЮЛ} ";
                if (dо.Оборот == null)
                {
                    ErrorsValidate er = new ErrorsValidate()
                    {
                        ErrNumber = listErrValidate.Count + 1,
                        RowNumber = -1,
                        Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} \r\n Нулевой оборот"
                    };
                    listErrValidate.Add(er);
                    continue;
                }

                foreach (Schems07.ФайлДокументОбъемОборотаОборот об in dо.Оборот)
                {
                    foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортер сп in об.СведПроизвИмпортер)
                    {
                        p_sum = 0;
                        if (сп.Движение == null)
                        {
                            continue;
                        }
                        foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение дп in сп.Движение)
                        {
                            ПоExp = дп.П100000000019;
                            ПоEx = ПоExp.ToString();
                            ПоAct = дп.П100000000006 + дп.П100000000013 - дп.П100000000018;
                            ПоActEx = $"{дп.П100000000006} + {дп.П100000000013} - {дп.П100000000018}";
                            p_sum = дп.П100000000009;
                        }
                        if (ПоAct != ПоExp)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} не выполняется равенство: {Environment.NewLine}«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» {Environment.NewLine}{ПоEx} ≠ {ПоActEx}"
                            };
                            listErrValidate.Add(er);
                        }

                        a_sum = 0;
                        if (сп.Поставщик != null)
                        {
                            foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик ФД08 in сп.Поставщик)
                            {
                                foreach (Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка ФД08П in ФД08.Поставка)
                                {
                                    a_sum += ФД08П.П000000000016;
                                }
                            }
                            if (p_sum != a_sum)
                            {
                                ErrorsValidate er = new ErrorsValidate()
                                {
                                    ErrNumber = listErrValidate.Count + 1,
                                    RowNumber = -1,
                                    Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} {Environment.NewLine}сумма поступлений по накладным не равна поступлению \"Всего по накладным\" {Environment.NewLine}{p_sum} != {a_sum}"
                                };
                                listErrValidate.Add(er);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the checks for a schema-08 file. The balance П..20 must equal П..06 + П..14 −
        /// П..19, and the invoice total П..10 must equal the summed П000000000016 of each Поставка.
        /// A missing Оборот is reported as "Нулевой оборот", while a missing Поставщик or Поставка
        /// is skipped. filex must be a Schems08.Файл.
        /// </summary>
        public void GetMath08(object filex, ref List<ErrorsValidate> listErrValidate)
        {
            decimal ПоExp = 0;
            string ПоEx = string.Empty;
            decimal ПоAct = 0;
            string ПоActEx = string.Empty;

            Schems08.Файл file = filex as Schems08.Файл;
            decimal a_sum = 0;
            decimal p_sum = 0;

            foreach (Schems08.ФайлДокументОбъемОборота dо in file.Документ.ОбъемОборота)
            {
                // This null test runs before anything else is read from the object, so an object
                // without turnover yields exactly one entry.
                if (dо.Оборот == null)
                {
                    ErrorsValidate er = new ErrorsValidate()
                    {
                        ErrNumber = listErrValidate.Count + 1,
                        RowNumber = -1,
                        Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} \r\n Нулевой оборот"
                    };
                    listErrValidate.Add(er);
                    continue;
                }
                string strHead = $"Объект {dо.Наим} КПП {dо.КППЮЛ} ";

                foreach (Schems08.ФайлДокументОбъемОборотаОборот об in dо.Оборот)
                {
                    foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортер сп in об.СведПроизвИмпортер)
                    {
                        p_sum = 0;
                        if (сп.Движение == null)
                        {
                            continue;
                        }
                        foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение дп in сп.Движение)
                        {
                            ПоExp = дп.П100000000020;
                            ПоEx = ПоExp.ToString();
                            ПоAct = дп.П100000000006 + дп.П100000000014 - дп.П100000000019;
                            ПоActEx = $"{дп.П100000000006} + {дп.П100000000014} - {дп.П100000000019}";
                            p_sum = дп.П100000000010;
                        }
                        if (ПоAct != ПоExp)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} не выполняется равенство: {Environment.NewLine}«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» {Environment.NewLine}{ПоEx} ≠ {ПоActEx}"
                            };
                            listErrValidate.Add(er);
                        }
                        // Without Поставщик the invoice check does not run, so p_sum is never
                        // compared with 0 in that case. The balance check above has already run by
                        // this point.
                        if (сп.Поставщик == null)
                        {
                            continue;
                        }
                        a_sum = 0;
                        foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик sumno in сп.Поставщик)
                        {
                            // A supplier with no Поставка adds nothing, so suppliers with Поставка
                            // totals of 30 and none give an a_sum of 30.
                            if (sumno.Поставка == null)
                            {
                                continue;
                            }
                            foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка rashd in sumno.Поставка)
                            {
                                a_sum += rashd.П000000000016;
                            }
                        }
                        if (p_sum != a_sum)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} {Environment.NewLine}сумма поступлений по накладным не равна поступлению \"Всего по накладным\" {Environment.NewLine}{p_sum} != {a_sum}"
                            };
                            listErrValidate.Add(er);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same logic as GetMath08 but is typed to the schema-08 object. It also returns
        /// without adding anything when Документ.ОбъемОборота is null. file08 and its Документ must
        /// still be non-null.
        /// </summary>
        public void GetMath08_v2(PelvoZa.Schems08.Файл file08, ref List<ErrorsValidate> listErrValidate)
        {
            decimal ПоExp = 0;
            string ПоEx = string.Empty;
            decimal ПоAct = 0;
            string ПоActEx = string.Empty;

            decimal a_sum = 0;
            decimal p_sum = 0;

            if (file08.Документ.ОбъемОборота == null)
            {
                return;
            }
            foreach (Schems08.ФайлДокументОбъемОборота dо in file08.Документ.ОбъемОборота)
            {
                if (dо.Оборот == null)
                {
                    ErrorsValidate er = new ErrorsValidate()
                    {
                        ErrNumber = listErrValidate.Count + 1,
                        RowNumber = -1,
                        Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} \r\n Нулевой оборот"
                    };
                    listErrValidate.Add(er);
                    continue;
                }
                string strHead = $"Объект {dо.Наим} КПП {dо.КППЮЛ} ";

                foreach (Schems08.ФайлДокументОбъемОборотаОборот об in dо.Оборот)
                {
                    foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортер сп in об.СведПроизвИмпортер)
                    {
                        p_sum = 0;
                        if (сп.Движение == null)
                        {
                            continue;
                        }
                        foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение дп in сп.Движение)
                        {
                            ПоExp = дп.П100000000020;
                            ПоEx = ПоExp.ToString();
                            ПоAct = дп.П100000000006 + дп.П100000000014 - дп.П100000000019;
                            ПоActEx = $"{дп.П100000000006} + {дп.П100000000014} - {дп.П100000000019}";
                            p_sum = дп.П100000000010;
                        }
                        if (ПоAct != ПоExp)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} не выполняется равенство: {Environment.NewLine}«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» {Environment.NewLine}{ПоEx} ≠ {ПоActEx}"
                            };
                            listErrValidate.Add(er);
                        }
                        if (сп.Поставщик == null)
                        {
                            continue;
                        }
                        a_sum = 0;
                        foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик sumno in сп.Поставщик)
                        {
                            if (sumno.Поставка == null)
                            {
                                continue;
                            }
                            foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка rashd in sumno.Поставка)
                            {
                                a_sum += rashd.П000000000016;
                            }
                        }
                        if (p_sum != a_sum)
                        {
                            ErrorsValidate er = new ErrorsValidate()
                            {
                                ErrNumber = listErrValidate.Count + 1,
                                RowNumber = -1,
                                Error = $"ОБъект {dо.Наим} КПП {dо.КППЮЛ} {Environment.NewLine}Поступление и расход {об.П000000000003.GetXmlEnumAttributeValueFromEnum()} {Environment.NewLine}По производителю/импортеру {сп.ИдПроизвИмп} {Environment.NewLine}сумма поступлений по накладным не равна поступлению \"Всего по накладным\" {Environment.NewLine}{p_sum} != {a_sum}"
                            };
                            listErrValidate.Add(er);
                        }
                    }
                }
            }
        }
    }
}
