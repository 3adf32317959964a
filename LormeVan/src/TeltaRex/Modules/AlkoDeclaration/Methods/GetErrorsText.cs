/*
 * Validates an XML file against an XSD supplied as text, and runs arithmetic consistency checks
 * over deserialized declaration objects of four schema variants (Schems07, 08, 11, 12). Each
 * problem becomes an ErrorsValidate entry with a running number, a row and a message. XmlValidate
 * collects validator events through the VerifyFile callback into the instance field ls, then hands
 * that same list back to the caller. GetErr rewrites a raw validator message into a shorter text.
 * The GetMath methods append to a caller-owned list without clearing it, continuing its numbering
 * and using -1 as the row.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems07;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems08;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems11;
using LormeVan.TeltaRex.Modules.AlkoDeclaration.Schems12;

namespace LormeVan.TeltaRex.Modules.AlkoDeclaration.Methods
{
    /// <summary>
    /// An instance keeps its last validation results in ls, so two overlapping XmlValidate calls on
    /// one instance share and clear the same list.
    /// </summary>
    public class GetErrorsText
    {

        /// <summary>
        /// Filled by VerifyFile during XmlValidate and then given to the caller as the result list
        /// itself, not a copy; the next XmlValidate on this instance clears it, which also empties
        /// the list an earlier caller received.
        /// </summary>
        private List<ErrorsValidate> ls = new List<ErrorsValidate>();

        void getErrEx(ValidationEventArgs e, ref List<ErrorsValidate> listErrValidate)
        {
        }
        /// <summary>
        /// Callback for both schema reading and document reading. Numbers entries 1, 2, 3 and so on
        /// from the current size of ls and takes the row from the exception's line number; Severity
        /// is not checked, so warnings are recorded exactly like errors.
        /// </summary>
        private void VerifyFile(object sender, ValidationEventArgs e)
        {
            ErrorsValidate gg1 = new ErrorsValidate
            {
                ErrNumber = ls.Count + 1,
                RowNumber = e.Exception.LineNumber,
                Error = e.Message
            };
            ls.Add(gg1);
        }
        /// <summary>
        /// Validates the file at fileName against the schema text in schemafile. On success
        /// listErrValidate ends up referring to ls, and an empty list means the document passed; on
        /// an exception inside the try it gets one entry carrying the exception message.
        /// </summary>
        public void XmlValidate(string fileName, string schemafile, ref List<ErrorsValidate> listErrValidate)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            // Schema validation makes the reader check nodes against settings.Schemas as it reads
            // them.
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += VerifyFile;
            // schemafile holds the schema content itself, not a path, so it is read from memory.
            TextReader tr = new StringReader(schemafile);
            // This call is outside the try, so an exception while loading the schema reaches the
            // caller instead of becoming a list entry.
            settings.Schemas.Add(XmlSchema.Read(tr, VerifyFile));

            StringBuilder sbErrVerify = new StringBuilder();
            try
            {
                // Because a TextReader is handed to XmlReader, the bytes are decoded as code page
                // 1251 whatever encoding the XML declaration names.
                StreamReader sr = new StreamReader(fileName, Encoding.GetEncoding(1251));

                listErrValidate.Clear();
                // Clearing here, after the schema was read, drops any entries the schema read
                // added to ls, leaving only events raised by the document.
                ls.Clear();
                // Reading every node to the end is what drives validation; with a
                // ValidationEventHandler attached, schema violations go to VerifyFile instead of
                // throwing, while malformed XML still throws XmlException and lands in the catch.
                using (XmlReader reader = XmlReader.Create(sr, settings))
                {


                    while (reader.Read()) ;
                    reader.Close();
                    sr.Close();
                }

                // The ref parameter now points at the field ls itself.
                listErrValidate = ls;



            }
            catch (Exception er)
            {
                // The catch entry is always numbered 1 and uses row 0 instead of a line from the
                // document.
                listErrValidate.Add(new ErrorsValidate
                {
                    Error = er.Message,
                    RowNumber = 0,
                    ErrNumber = 1
                });
            }
        }

        /// <summary>
        /// Branches are tried in order and the first match wins; if none matches, TextErr is the
        /// input unchanged. Field codes are matched case-sensitively on the original text, the
        /// keywords on its lowercase form. A null TextErrFS throws.
        /// </summary>
        public void GetErr(string TextErrFS, out string TextErr)
        {
            TextErr = TextErrFS;
            // П000000000005 and П000000000010 lead to the same ИНН texts, П000000000006 and
            // П000000000009 to the same КПП texts; the keyword "недействителен" or "отсутствует"
            // picks between the two wordings.
            if (TextErrFS.Contains("П000000000005") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение ИНН.";
            }
            else if (TextErrFS.Contains("П000000000006") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение КПП.";
            }
            else if (TextErrFS.Contains("П000000000005") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение ИНН.";
            }
            else if (TextErrFS.Contains("П000000000006") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение КПП.";
            }
            else if (TextErrFS.Contains("П000000000010") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение ИНН.";
            }
            else if (TextErrFS.Contains("П000000000009") && TextErrFS.ToLower().Contains("отсутствует"))
            {
                TextErr = "В выделенной строке отсутствует значение КПП.";
            }
            else if (TextErrFS.Contains("П000000000010") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение ИНН.";
            }
            else if (TextErrFS.Contains("П000000000009") && TextErrFS.ToLower().Contains("недействителен"))
            {
                TextErr = "В выделенной строке указано неверное значение КПП.";
            }
            else if (TextErrFS.Contains("П000000000006") && TextErrFS.ToLower().Contains("не объявлен"))
            {
                // The "не объявлен" keyword is tested only for П000000000006 and П000000000010,
                // and both give the same text.
                TextErr = "В выделенной строке излишне указано КПП.";
            }
            else if (TextErrFS.Contains("П000000000010") && TextErrFS.ToLower().Contains("не объявлен"))
            {
                TextErr = "В выделенной строке излишне указано КПП.";
            }


            else if (TextErrFS.Contains("Последовательность ключей") && TextErrFS.Contains("ПК_Произв"))
            {
                // The key-sequence branches are reached only after every field-code branch fails,
                // so a message containing both a field code with a keyword and a key name gets the
                // field text; ПК_Произв and ПК_Постав alone tell the two apart.
                TextErr = "Производитель не найден в справочниках списке производителей";
            }
            else if (TextErrFS.Contains("Последовательность ключей") && TextErrFS.Contains("ПК_Постав"))
            {
                TextErr = "Поставщик не найден в справочниках списке производителей";
            }

        }


        /// <summary>
        /// Runs two balance checks on a Schems12.Файл and appends one entry per failure. filex must
        /// be a Schems12.Файл: any other type makes the as cast yield null and the first foreach
        /// throw NullReferenceException.
        /// </summary>
        public void GetMath12(Object filex, ref List<ErrorsValidate> listErrValidate)
        {
            Decimal ost1 = 0;
            string ostS1 = string.Empty;
            Decimal ost2 = 0;
            string ostS2 = string.Empty;
               
            string text;
            Schems12.Файл fff = filex as Schems12.Файл;

            Decimal dec, dec2, ddddd;
           
            // Производитель Поставщик
            ddddd = 0;
            Decimal p10 = 0;

            // Walks object, then Оборот, then СведПроизвИмпорт; both checks run once for each
            // СведПроизвИмпорт entry.
            foreach (Schems12.ФайлДокументОбъемОборота ddd in fff.Документ.ОбъемОборота)
            {
                text = "Объект " + ddd.Наим + " КПП " + ddd.КППЮЛ + " ";


                foreach (Schems12.ФайлДокументОбъемОборотаОборот fffffff in ddd.Оборот)
                {

                    foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт gg in fffffff.СведПроизвИмпорт)
                    {
                        // Reset for each entry, so an empty Движение list compares the invoice sum
                        // against 0.
                        p10 = 0;
                        // Entries with no Движение are skipped entirely, so neither check runs for
                        // them.
                        if (gg.Движение == null)
                        {
                            continue;
                        }

                        // Each pass overwrites the values, so with several Движение elements only
                        // the last is checked. Closing balance П100000000018 must equal
                        // П100000000006 + П100000000013 - П100000000017; for example 100 + 50 - 30
                        // = 120, so a closing value of 110 fails and the message ends 110 ≠ 100 +
                        // 50 - 30.
                        foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение grf in gg.Движение)
                        {
                            ost1 = grf.П100000000018;
                            ostS1 = ost1.ToString();
                            ost2 = grf.П100000000006 + grf.П100000000013 - grf.П100000000017;
                            // Keeps the operands as text so the message shows the formula rather
                            // than only its result.
                            ostS2 = String.Format("{0} + {1} - {2}", grf.П100000000006,
                                grf.П100000000013, grf.П100000000017);
                            p10 = grf.П100000000010;
                        }

                        // Decimal comparison is exact, so any difference, however small, produces
                        // an entry.
                        if (ost2 != ost1)
                        {
                            ErrorsValidate error1 = new ErrorsValidate();
                            // Numbering continues from whatever the list already holds, and row -1
                            // marks an entry with no source line.
                            error1.ErrNumber = listErrValidate.Count + 1;
                            error1.RowNumber = -1;
                            // Names the object, its КППЮЛ, the Оборот's П000000000003 value as
                            // returned by Methods.GetXmlEnumAttributeValueFromEnum, and the
                            // producer's ИдПроизвИмп.
                            error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} не выполняется равенство: 
«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» 
{4} ≠ {5}", ddd.Наим, ddd.КППЮЛ, Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003),
                                gg.ИдПроизвИмп, ostS1, ostS2);
                            listErrValidate.Add(error1);
                        }

                        // Sums П200000000016 over every Продукция of every Поставщик of this
                        // entry; for example 40 and 60 give 100, which must equal p10 from
                        // П100000000010. A null Поставщик or Продукция makes foreach throw here.
                        dec = 0;
                        foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик uirr in gg.Поставщик)
                        {
                            foreach (Schems12.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция fgfr in uirr
                                .Продукция)
                            {
                                dec = dec + fgfr.П200000000016;
                            }
                        }

                        if (p10 != dec)
                        {
                            ErrorsValidate error1 = new ErrorsValidate();
                            error1.ErrNumber = listErrValidate.Count + 1;
                            error1.RowNumber = -1;
                            error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} 
сумма поступлений по накладным не равна поступлению ""Всего по накладным"" 
{4} != {5}", ddd.Наим, ddd.КППЮЛ, Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003),
                                gg.ИдПроизвИмп, p10, dec);
                            listErrValidate.Add(error1);
                        }



                    }
                }

            }
        }


        /// <summary>
        /// Same two checks as GetMath12 for a Schems11.Файл, which filex must be; only the field
        /// numbers of the balance differ.
        /// </summary>
        public void GetMath11(Object filex, ref List<ErrorsValidate> listErrValidate)
        {
            Decimal ost1 = 0;
            string ostS1 = string.Empty;
            Decimal ost2 = 0;
            string ostS2 = string.Empty;

            string text;
            Schems11.Файл fff = filex as Schems11.Файл;

            Decimal dec, dec2, ddddd;

            // Производитель Поставщик
            ddddd = 0;
            Decimal p10 = 0;

            foreach (Schems11.ФайлДокументОбъемОборота ddd in fff.Документ.ОбъемОборота)
            {
                text = "Объект " + ddd.Наим + " КПП " + ddd.КППЮЛ + " ";


                foreach (Schems11.ФайлДокументОбъемОборотаОборот fffffff in ddd.Оборот)
                {

                    foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпорт gg in fffffff.СведПроизвИмпорт)
                    {
                        p10 = 0;
                        // There is no null check on Движение here, so an entry without it throws
                        // NullReferenceException.
                        foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортДвижение grf in gg.Движение)
                        {
                            // Closing balance П100000000020 against П100000000006 + П100000000014
                            // - П100000000019; only the last Движение's values survive the loop.
                            ost1 = grf.П100000000020;
                            ostS1 = ost1.ToString();
                            ost2 = grf.П100000000006 + grf.П100000000014 - grf.П100000000019;
                            ostS2 = String.Format("{0} + {1} - {2}", grf.П100000000006,
                                grf.П100000000014, grf.П100000000019);
                            p10 = grf.П100000000010;
                        }

                        if (ost2 != ost1)
                        {
                            ErrorsValidate error1 = new ErrorsValidate();
                            error1.ErrNumber = listErrValidate.Count + 1;
                            error1.RowNumber = -1;
                            error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} не выполняется равенство: 
«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» 
{4} ≠ {5}", ddd.Наим, ddd.КППЮЛ, Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003),
                                gg.ИдПроизвИмп, ostS1, ostS2);
                            listErrValidate.Add(error1);
                        }

                        // The invoice sum uses П200000000016 over all Продукция, compared with p10
                        // from П100000000010, as in GetMath12.
                        dec = 0;
                        foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщик uirr in gg.Поставщик)
                        {
                            foreach (Schems11.ФайлДокументОбъемОборотаОборотСведПроизвИмпортПоставщикПродукция fgfr in uirr
                                .Продукция)
                            {
                                dec = dec + fgfr.П200000000016;
                            }
                        }

                        if (p10 != dec)
                        {
                            ErrorsValidate error1 = new ErrorsValidate();
                            error1.ErrNumber = listErrValidate.Count + 1;
                            error1.RowNumber = -1;
                            error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} 
сумма поступлений по накладным не равна поступлению ""Всего по накладным"" 
{4} != {5}", ddd.Наим, ddd.КППЮЛ, Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003),
                                gg.ИдПроизвИмп, p10, dec);
                            listErrValidate.Add(error1);
                        }



                    }
                }

            }
        }




        /// <summary>
        /// Checks a Schems07.Файл, which filex must be. An object with a null Оборот gets one
        /// zero-turnover entry and nothing else is checked for it; otherwise the balance and
        /// invoice checks run per СведПроизвИмпортер entry.
        /// </summary>
        public void GetMath07(Object filex, ref List<ErrorsValidate> listErrValidate)
        {
            Decimal ost1 = 0;
            string ostS1 = string.Empty;
            Decimal ost2 = 0;
            string ostS2 = string.Empty;

            string text;
            Schems07.Файл fff = filex as Schems07.Файл;

            Decimal dec, dec2, ddddd;

            // Производитель Поставщик
            ddddd = 0;
            Decimal p10 = 0;

            foreach (Schems07.ФайлДокументОбъемОборота ddd in fff.Документ.ОбъемОборота)
            {
                text = "Объект " + ddd.Наим + " КПП " + ddd.КППЮЛ + " ";

                // A null Оборот yields a single entry, and continue moves on to the next object.
                if (ddd.Оборот == null)
                {
                    ErrorsValidate error1 = new ErrorsValidate();
                    error1.ErrNumber = listErrValidate.Count + 1;
                    error1.RowNumber = -1;
                    error1.Error = "ОБъект " + ddd.Наим + " КПП " + ddd.КППЮЛ + " \r\n Нулевой оборот";
                    listErrValidate.Add(error1);
                    continue;
                }

                foreach (Schems07.ФайлДокументОбъемОборотаОборот fffffff in ddd.Оборот)
                {

                    foreach (
                        Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортер gg in fffffff.СведПроизвИмпортер)
                    {
                        p10 = 0;
                        foreach (
                            Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение grf in gg.Движение)
                        {
                            // Closing balance П100000000019 against П100000000006 + П100000000013
                            // - П100000000018; p10 comes from П100000000009 here, not from
                            // П100000000010 as in the other three methods.
                            ost1 = grf.П100000000019;
                            ostS1 = ost1.ToString();
                            ost2 = grf.П100000000006 + grf.П100000000013 - grf.П100000000018;
                            ostS2 = String.Format("{0} + {1} - {2}", grf.П100000000006,
                                grf.П100000000013, grf.П100000000018);
                            p10 = grf.П100000000009;
                        }

                        if (ost2 != ost1)
                        {
                            ErrorsValidate error1 = new ErrorsValidate();
                            error1.ErrNumber = listErrValidate.Count + 1;
                            error1.RowNumber = -1;
                            error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} не выполняется равенство: 
«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» 
{4} ≠ {5}", ddd.Наим, ddd.КППЮЛ, Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003), gg.ИдПроизвИмп
                                , ostS1, ostS2);
                            listErrValidate.Add(error1);
                        }
                        // The invoice check runs only when Поставщик is present, so with no
                        // Поставщик a non-zero p10 is not reported.
                        dec = 0;
                        if (gg.Поставщик != null)
                        {
                            foreach (
                                Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик uirr in gg
                                    .Поставщик)
                            {
                                // Sums П000000000016 over every Поставка; a supplier whose
                                // Поставка is null makes foreach throw here.
                                foreach (
                                    Schems07.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка fgfr
                                    in uirr.Поставка)
                                {
                                    dec = dec + fgfr.П000000000016;
                                }
                            }

                            if (p10 != dec)
                            {
                                ErrorsValidate error1 = new ErrorsValidate();
                                error1.ErrNumber = listErrValidate.Count + 1;
                                error1.RowNumber = -1;
                                error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} 
сумма поступлений по накладным не равна поступлению ""Всего по накладным"" 
{4} != {5}", ddd.Наим, ddd.КППЮЛ,
                                    Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003), gg.ИдПроизвИмп,
                                    p10, dec);
                                listErrValidate.Add(error1);

                            }
                        }

                    }
                }

            }
        }




        /// <summary>
        /// Same structure as GetMath07 for a Schems08.Файл, which filex must be, but with the
        /// П100000000020 balance and the П100000000010 source of p10 used by GetMath11.
        /// </summary>
        public void GetMath08(Object filex, ref List<ErrorsValidate> listErrValidate)
        {
            Decimal ost1 = 0;
            string ostS1 = string.Empty;
            Decimal ost2 = 0;
            string ostS2 = string.Empty;

            string text;
            Schems08.Файл fff = filex as Schems08.Файл;

            Decimal dec, dec2, ddddd;

            // Производитель Поставщик
            ddddd = 0;
            Decimal p10 = 0;

            foreach (Schems08.ФайлДокументОбъемОборота ddd in fff.Документ.ОбъемОборота)
            {



                // Tested before anything else for the object, so an object without Оборот produces
                // only the zero-turnover entry.
                if (ddd.Оборот == null)
                {
                    ErrorsValidate error1 = new ErrorsValidate();
                    error1.ErrNumber = listErrValidate.Count + 1;
                    error1.RowNumber = -1;
                    error1.Error = "ОБъект " + ddd.Наим + " КПП " + ddd.КППЮЛ + " \r\n Нулевой оборот";
                    listErrValidate.Add(error1);
                    continue;
                }

                text = "Объект " + ddd.Наим + " КПП " + ddd.КППЮЛ + " ";

                foreach (Schems08.ФайлДокументОбъемОборотаОборот fffffff in ddd.Оборот)
                {

                    foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортер gg in fffffff.СведПроизвИмпортер)
                    {
                        p10 = 0;
                        // The last Движение wins, as in the other methods; a null Движение throws
                        // NullReferenceException.
                        foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерДвижение grf in gg.Движение)
                        {
                            ost1 = grf.П100000000020;
                            ostS1 = ost1.ToString();
                            ost2 = grf.П100000000006 + grf.П100000000014 - grf.П100000000019;
                            ostS2 = String.Format("{0} + {1} - {2}", grf.П100000000006,
                                grf.П100000000014, grf.П100000000019);
                            p10 = grf.П100000000010;
                        }

                        if (ost2 != ost1)
                        {
                            ErrorsValidate error1 = new ErrorsValidate();
                            error1.ErrNumber = listErrValidate.Count + 1;
                            error1.RowNumber = -1;
                            error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} не выполняется равенство: 
«Остаток на конец отчетного периода» = «Остаток на начало отчетного периода» + «Поступление всего» - «Расход всего» 
{4} ≠ {5}", ddd.Наим, ddd.КППЮЛ, Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003), gg.ИдПроизвИмп
                                , ostS1, ostS2);
                            listErrValidate.Add(error1);
                        }

                        // As in GetMath07, the invoice check is skipped when the entry has no
                        // Поставщик.
                        if (gg.Поставщик != null)
                        {
                            dec = 0;
                            foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщик uirr in gg.Поставщик)
                            {
                                // A supplier without Поставка contributes nothing to dec instead
                                // of throwing.
                                if (uirr.Поставка == null)
                                {
                                    continue;
                                }

                                foreach (Schems08.ФайлДокументОбъемОборотаОборотСведПроизвИмпортерПоставщикПоставка fgfr in
                                    uirr.Поставка)
                                {
                                    dec = dec + fgfr.П000000000016;
                                }
                            }

                            // For example p10 = 100 with deliveries of 30 and 50 gives dec = 80,
                            // so the entry ends 100 != 80.
                            if (p10 != dec)
                            {
                                ErrorsValidate error1 = new ErrorsValidate();
                                error1.ErrNumber = listErrValidate.Count + 1;
                                error1.RowNumber = -1;
                                error1.Error = string.Format(@"ОБъект {0} КПП {1} 
Поступление и расход {2} 
По производителю/импортеру {3} 
сумма поступлений по накладным не равна поступлению ""Всего по накладным"" 
{4} != {5}", ddd.Наим, ddd.КППЮЛ,
                                    Methods.GetXmlEnumAttributeValueFromEnum(fffffff.П000000000003), gg.ИдПроизвИмп,
                                    p10, dec);
                                listErrValidate.Add(error1);
                            }
                        }



                    }
                }

            }
        }


    }

}
