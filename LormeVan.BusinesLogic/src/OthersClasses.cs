/*
 * Wraps FastReport so the application can read template metadata, open the designer, preview or
 * print reports, documents and goods labels, and it also holds receipt database helpers and the
 * data classes that Newtonsoft JSON fills with report templates and per-window settings. Reporting
 * methods load a .frx template into a Report, register a DataSet under the name the template
 * expects ("dsGlobalData" or "dsReport"), and then call Design, Show, ShowPrepared or Print.
 * GetPathDefaultLabel resolves the template file for both PrintCurrentLabel overloads. Receipts
 * runs parameterised SqlClient commands on CurrentSettings_v2.ConnectionString. Most methods log
 * failures through AppLogs and return false, 0 or nothing instead of throwing.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json;
using System.Windows.Forms;
using System.Xml.Serialization;
using FastReport;

namespace LormeVan.BusinesLogic
{
    public static partial class Reporting
    {
        /// <summary>
        /// Loads the template only to copy its name, description and author into slots 0, 1 and 2
        /// of the caller's array. The array must already hold at least three elements; otherwise
        /// the index error is caught, logged and false is returned. The Report is disposed before
        /// returning, so only the three strings reach the caller.
        /// </summary>
        public static bool ReadInfoDocument(string Path, ref string[] ResultInfo)
        {
            try
            {
                using (Report rpt = new Report())
                {
                    rpt.Load(Path);
                    ResultInfo[0] = rpt.ReportInfo.Name;
                    ResultInfo[1] = rpt.ReportInfo.Description;
                    ResultInfo[2] = rpt.ReportInfo.Author;
                    rpt.Clear();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Unlike the array overload, this hands the loaded Report itself to the caller, who then
        /// owns it and must dispose it. refRpt is assigned before the try, so the out value is a
        /// fresh Report even when Load fails and false is returned; in that case it holds no
        /// template.
        /// </summary>
        public static bool ReadInfoDocument(string Path, out Report refRpt)
        {
            refRpt = new Report();
            try
            {
                refRpt.Load(Path);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Opens the FastReport designer on the template at Path with no data registered. The
        /// Report is disposed as soon as Design returns, so edits last only if they were saved from
        /// the designer.
        /// </summary>
        public static void EditDoc(string Path)
        {
            try
            {
                using (Report rpt = new Report())
                {
                    rpt.Load(Path);
                    rpt.Design();
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged at Information level, not Critical as in the ShowReport
                // methods.
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
        }

        /// <summary>
        /// Only the bare file name of path is used. Its folder and extension are dropped, and the
        /// template is always loaded from the Reports folder under the current working directory
        /// with an .frx extension. For example, "C:\data\Sales.xlsx" loads ".\Reports\Sales.frx".
        /// </summary>
        public static void ShowReport(string path, DataTable dt, bool IsDesigner = false)
        {
            try
            {
                using (Report rpt = new Report())
                {
                    rpt.Load(@".\Reports\" + System.IO.Path.GetFileNameWithoutExtension(path) + ".frx");
                    DataSet ds = new DataSet();
                    // A copy is added because a DataTable can belong to only one DataSet. Adding
                    // dt itself would throw if it already sits in another set, and the copy also
                    // keeps the caller's table out of the report's set.
                    ds.Tables.Add(dt.Copy());
                    // The template finds this data under the name dsGlobalData; the third argument
                    // marks the registered data as enabled.
                    rpt.RegisterData(ds, "dsGlobalData", true);
                    if (IsDesigner)
                        rpt.Design();
                    else
                        rpt.Show();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается сформировать отчёт. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, true);
            }
        }
        /// <summary>
        /// Works like the DataTable overload, but registers the caller's DataSet directly without
        /// copying it.
        /// </summary>
        public static void ShowReport(string path, DataSet ds, bool IsDesigner = false)
        {
            try
            {
                using (Report rpt = new Report())
                {
                    rpt.Load(@".\Reports\" + System.IO.Path.GetFileNameWithoutExtension(path) + ".frx");
                    rpt.RegisterData(ds, "dsGlobalData", true);
                    if (IsDesigner)
                        rpt.Design();
                    else
                        rpt.Show();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не удается сформировать отчёт. Пожалуйста обратитесь к специалисту.", ELogStatus.Critical, true);
            }
        }

        /// <summary>
        /// Prints or previews the document templates listed in the DocFilePath column of
        /// bsPrintManager against the report DataSet ds. With one row, that template is shown or
        /// designed on its own. With several rows, each template is prepared in turn into one
        /// combined preview. OperType is not read in this method.
        /// </summary>
        public static void PreviewDocumens(BindingSource bsPrintManager, dsReport ds, int OperType, bool IsPrint = true, bool IsExistServiceGoods = true, string PartnerEmail = "", bool IsDesign = false)
        {
            try
            {
                // When IsPrint is false the method returns at once, so this flag switches off the
                // whole call, not only printing.
                if (!IsPrint) 
                    return;
                if (bsPrintManager.Count == 0)
                    return;
                string dir = ((DataRowView)(bsPrintManager.Current)).Row["DocFilePath"].ToString();
                // The relative ".\Documents\" prefix is replaced with the application base
                // directory, so the template is found whatever the working directory is. Paths
                // without that prefix are used unchanged.
                dir = dir.Replace(".\\Documents\\", AppDomain.CurrentDomain.BaseDirectory + "Documents\\");
                FileInfo fi = new FileInfo(dir);
                // This check uses the current row even when several rows follow. If the current
                // row's template is missing, the whole call stops before any row is processed.
                if (!fi.Exists)
                {
                    AppLogs.MessageLog("Не найден шаблон " + dir + " для печати документа.", ELogStatus.Warning, false);
                    return;
                }
                var env = new FastReport.EnvironmentSettings();
                env.PreviewSettings.ShowInTaskbar = true;
                env.UseRibbonUI = true;
                using (Report rpt = new Report())
                {
                    // Mail settings come from CurrentSettings_v2, and the sender address equals
                    // the SMTP login, so a document can be emailed from the preview window.
                    env.EmailSettings.AllowUI = true;
                    env.EmailSettings.Host = CurrentSettings_v2.SmtpHost;
                    env.EmailSettings.Port = CurrentSettings_v2.SmtpPort;
                    env.EmailSettings.UserName = CurrentSettings_v2.SmtpLogin;
                    env.EmailSettings.Password = CurrentSettings_v2.SmtpPassword;
                    env.EmailSettings.EnableSSL = CurrentSettings_v2.SmtpEnableSSL;
                    env.EmailSettings.Address = CurrentSettings_v2.SmtpLogin;
                    if (bsPrintManager.Count == 1)
                    {
                        // When there are no service goods, the service act template is skipped. In
                        // the single-row case this ends the call with nothing shown.
                        if (!IsExistServiceGoods && dir.Contains("ActService.frx")) 
                            return;
                        rpt.Load(dir);
                        rpt.SetParameterValue("InventoryPrice", CurrentSettings_v2.InventoryPrice);
                        rpt.RegisterData(ds, "dsReport", true);
                        // Recipients are the partner addresses split on commas. A null
                        // PartnerEmail leaves Recipients null.
                        rpt.EmailSettings.Recipients = PartnerEmail?.Split(',');
                        rpt.EmailSettings.Subject = "Отправка документа";
                        rpt.EmailSettings.Message = "Здравствуйте.\nФайл во вложении.";
                        if (IsDesign)
                            rpt.Design();
                        else
                            rpt.Show();
                    }
                    else
                    {
                        // Walks every row of the binding source, not only the current one. Rows
                        // whose template is missing are logged and skipped rather than ending the
                        // loop.
                        foreach (DataRowView drv in bsPrintManager)
                        {
                            dir = drv["DocFilePath"].ToString();
                            // Testing the raw path before the prefix replacement gives the same
                            // result, because the replacement never changes the file name part.
                            if (!IsExistServiceGoods && dir.Contains("ActService.frx"))
                                continue;
                            dir = dir.Replace(".\\Documents\\", AppDomain.CurrentDomain.BaseDirectory + "Documents\\");
                            fi = new FileInfo(dir);
                            if (!fi.Exists)
                            {
                                AppLogs.MessageLog("Не найден шаблон " + dir + " для печати документа.", ELogStatus.Warning, false);
                                continue;
                            }
                            rpt.Load(dir);
                            rpt.SetParameterValue("InventoryPrice", CurrentSettings_v2.InventoryPrice);
                            rpt.RegisterData(ds, "dsReport", true);
                            // Prepare(true) appends this template's pages to the pages already
                            // prepared. After the loop, rpt therefore holds every document in row
                            // order. For example, rows Invoice.frx then Waybill.frx give one
                            // preview with the invoice pages followed by the waybill pages.
                            rpt.Prepare(true);
                            // The mail settings are rewritten on every pass with the same values,
                            // so the last pass decides them.
                            rpt.EmailSettings.Recipients = PartnerEmail?.Split(',');
                            rpt.EmailSettings.Subject = "Отправка документа";
                            rpt.EmailSettings.Message = "Здравствуйте.\nФайл во вложении.";
                        }
                        // Design opens only the template loaded last. ShowPrepared shows all the
                        // accumulated pages without preparing them again.
                        if (IsDesign)
                            rpt.Design();
                        else
                            rpt.ShowPrepared();
                    }
                    
                }
                return;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка при передаче в FastReport", ELogStatus.Critical, false, false);
            }
        }

        /// <summary>
        /// Previews a DataTable through a template embedded in the assembly, passing Text into the
        /// template parameter "Parametr". The table is copied into a new DataSet for the same
        /// reason as in ShowReport.
        /// </summary>
        public static void PreviewReports(DataTable dt, string Text)
        {
            try
            {
                var env = new FastReport.EnvironmentSettings();
                env.PreviewSettings.ShowInTaskbar = true;
                env.UseRibbonUI = true;
                using (Report rpt = new Report())
                {
                    env.EmailSettings.AllowUI = true;
                    env.EmailSettings.Host = CurrentSettings_v2.SmtpHost;
                    env.EmailSettings.Port = CurrentSettings_v2.SmtpPort;
                    env.EmailSettings.UserName = CurrentSettings_v2.SmtpLogin;
                    env.EmailSettings.Password = CurrentSettings_v2.SmtpPassword;
                    env.EmailSettings.EnableSSL = CurrentSettings_v2.SmtpEnableSSL;
                    env.EmailSettings.Address = CurrentSettings_v2.SmtpLogin;
                    var myAssembly = Assembly.GetExecutingAssembly();
                    // The manifest resource name must match exactly. GetManifestResourceStream
                    // returns null when no resource has that name, and Load then fails into the
                    // catch below.
                    var stream2 = myAssembly.GetManifestResourceStream("ZalvaLio.PrintForm.ReportPrint.frx");
                    rpt.Load(stream2);
                    rpt.SetParameterValue("Parametr", Text);
                    rpt.SetParameterValue("InventoryPrice", CurrentSettings_v2.InventoryPrice);
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dt.Copy());
                    rpt.RegisterData(ds, "dsGlobalData", true);
                    rpt.Show();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка при передаче в FastReport", ELogStatus.Critical, false, true);
            }
        }

        /// <summary>
        /// Resolves a label template path. Under TelraTix, any goods with an attribute always get
        /// the TelraTix template, whatever NameLabel is. Otherwise "#PriceTagDefault" and
        /// "#LabelDefault" are replaced by the configured default file names, and any other name is
        /// used as a file name directly.
        /// </summary>
        public static string GetPathDefaultLabel(string NameLabel, int AttributeID = 0)
        {
            string FilePath = Paths.GetPathTemplateLabel;
            if (CurrentSettings_v2.IsTelraTix == true && AttributeID > 0)
            {
                FilePath += "TelraTixLabelDefault.frx";
                return FilePath;
            }

            // Goods with an attribute use the Attribute* defaults, and other goods use the plain
            // defaults. For example, "#PriceTagDefault" with AttributeID 7 gives the base path
            // plus AttributePriceTagDefault, while AttributeID 0 gives the base path plus
            // PriceTagDefault.
            if (AttributeID > 0)
            {
                if (NameLabel == "#PriceTagDefault")
                    NameLabel = CurrentSettings_v2.AttributePriceTagDefault;
                else if (NameLabel == "#LabelDefault")
                    NameLabel = CurrentSettings_v2.AttributeLabelDefault;
                // The name is appended as it stands; no separator is added here, so the base path
                // from Paths.GetPathTemplateLabel is joined by plain concatenation.
                FilePath += NameLabel;
            }
            else
            {
                if (NameLabel == "#PriceTagDefault")
                    NameLabel = CurrentSettings_v2.PriceTagDefault;
                else if (NameLabel == "#LabelDefault")
                    NameLabel = CurrentSettings_v2.LabelDefault;
                FilePath += NameLabel;
            }

            return FilePath;
        }

        /// <summary>
        /// Prints or previews one label for the current row of bs. The row's GoodID, and
        /// AttributeID when that column exists, are passed to LabelManager.Labels.GetData, and the
        /// template comes from GetPathDefaultLabel with the same attribute ID.
        /// </summary>
        public static void PrintCurrentLabel(string NameLabel, BindingSource bs, DataSet dsGlobalData, string GoodIDColumnName = "GoodID", string AttributeColumnName = "AttributeID", bool IsPrint = true)
        {
            try
            {
                LabelManager.Labels labels = new LabelManager.Labels();
                labels.dsGlobalData = dsGlobalData;
                // Called on the same set that was just given to labels, before GetData builds the
                // label data.
                Organization_v2.GetOrganizations(dsGlobalData);
                DataRowView drv = (DataRowView)bs.Current;
                // bs.Current is null when the binding source has no rows, so an empty grid ends
                // here with a message.
                if (drv == null)
                {
                    AppLogs.MessageLog("Нет выбранных данных для печати", ELogStatus.Information, true);
                    return;
                }
                // The value is parsed from its text form, so a DBNull or non-numeric value fails
                // the parse and the row is refused with a message.
                if (!int.TryParse(drv[GoodIDColumnName].ToString(), out int GoodID))
                {
                    AppLogs.MessageLog("Данный элемент невозможно сформировать для печати", ELogStatus.Information, true);
                    return;
                }
                // The attribute is read only when the column exists. Where it exists, the value is
                // unboxed straight to int, so it must be a non-null int there; anything else
                // throws into the catch below.
                int AttributeID = drv.Row.Table.Columns.Contains(AttributeColumnName) ? (int)drv[AttributeColumnName] : 0;
                DataSet ds = labels.GetData(GoodID, AttributeID);
                FileInfo file = new FileInfo(GetPathDefaultLabel(NameLabel, AttributeID));
                if (!file.Exists)
                {
                    AppLogs.MessageLog("Не найден шаблон для печати по следующему пути:\n" + file.FullName + "\nВозможно шаблон был удалён, задать шаблон по умолчанию можно в модуле \"Печати этикеток\".", ELogStatus.Warning, true);
                    return;
                }
                using (Report rpt = new Report())
                {
                    // GetPathDefaultLabel is called again with the same arguments, so it yields
                    // the path just checked as long as the settings have not changed in between.
                    rpt.Load(GetPathDefaultLabel(NameLabel, AttributeID));
                    rpt.RegisterData(ds, "dsGlobalData", true);
                    // With the dialog turned off, Print sends the label straight to the printer
                    // without asking.
                    rpt.PrintSettings.ShowDialog = false;
                    if (IsPrint == true)
                    {
                        // A setting that contains this marker means the Windows default printer is
                        // kept. Any other value is used as the printer name.
                        if (!CurrentSettings_v2.DefaultLabelPrinter.Contains("#Принтер в Windows по умолчанию"))
                            rpt.PrintSettings.Printer = CurrentSettings_v2.DefaultLabelPrinter;
                        rpt.Print();
                    }
                    else
                        rpt.Show();
                }

            }
            catch (Exception ex)
            {
                // Errors whose message contains "(Parameter)" are treated as a mismatch between
                // the label and its data, and are reported at Information level with a hint to use
                // the designer. All other errors are reported as Critical.
                if (ex.Message.Contains("(Parameter)"))
                {
                    AppLogs.MessageLog(ex, "Для данной этикетки нет всех необходимых данных или этикетка содержит ошибки, печать не возможна. Вы можете отредактировать этикету через дизайнер.", ELogStatus.Information, true, false);
                    return;
                }
                AppLogs.MessageLog(ex, "Печать этикетки не возможно завершить успешно. Обратитесь пожалуйста к специалисту.", ELogStatus.Critical, true);
            }
        }
        /// <summary>
        /// Batch variant: goods are chosen by the Filter passed to GetData rather than by a grid
        /// row. The attribute ID is always 0, so only the non-attribute defaults apply and the
        /// TelraTix branch is never taken. Unlike the row overload, the template is checked before
        /// any label data is fetched.
        /// </summary>
        public static void PrintCurrentLabel(DataSet dsGlobalData, int Organization, string Filter, string NameLabel, bool IsPrint = true)
        {
            try
            {
                FileInfo file = new FileInfo(GetPathDefaultLabel(NameLabel));
                if (!file.Exists)
                {
                    AppLogs.MessageLog("Не найден шаблон для печати по следующему пути:\n" + file.FullName + "\nВозможно шаблон был удалён, задать шаблон по умолчанию можно в модуле \"Печати этикеток\".", ELogStatus.Warning, true);
                    return;
                }
                LabelManager.Labels labels = new LabelManager.Labels();
                labels.dsGlobalData = dsGlobalData;
                Organization_v2.GetOrganizations(dsGlobalData);
                DataSet ds = labels.GetData(Filter, 0, false);
                using (Report rpt = new Report())
                {
                    rpt.Load(GetPathDefaultLabel(NameLabel));
                    rpt.RegisterData(ds, "dsGlobalData", true);
                    rpt.PrintSettings.ShowDialog = false;
                    if (IsPrint == true)
                    {
                        if (!CurrentSettings_v2.DefaultLabelPrinter.Contains("#Принтер в Windows по умолчанию"))
                            rpt.PrintSettings.Printer = CurrentSettings_v2.DefaultLabelPrinter;
                        rpt.Print();
                    }
                    else
                        rpt.Show();
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.Contains("(Parameter)"))
                {
                    AppLogs.MessageLog(ex, "Для данной этикетки нет всех необходимых данных или этикетка содержит ошибки, печать не возможна. Вы можете отредактировать этикету через дизайнер.", ELogStatus.Information, true, false);
                    return;
                }
                AppLogs.MessageLog(ex, "Печать этикетки не возможно завершить успешно. Обратитесь пожалуйста к специалисту.", ELogStatus.Critical, true);
            }
        }
    }

    public partial class ReceiptDetail
    {
        /// <summary>
        /// Код товара
        /// </summary>
        public int GoodID { get; set; }
        /// <summary>
        /// Характеристика товара
        /// </summary>
        public int AttributeID { get; set; }
        /// <summary>
        /// Значение характеристики товара
        /// </summary>
        public string AttributeValue { get; set; } = String.Empty;
        /// <summary>
        /// Срок годности
        /// </summary>
        public DateTime ExpirationDate { get; set; }
        /// <summary>
        /// Способ расчёта
        /// 0 - Предоплата 100%.
        /// 1 - Частичная предоплата.
        /// 2 - Аванс.
        /// 3 - Полный расчет.
        /// 4 - Частичный расчет и кредит.
        /// 5 - Кредит.
        /// 6 - Оплата со встречным предоставлением (БАРТЕРОМ).
        /// </summary>
        public int TypeID { get; set; }
        /// <summary>
        /// Количество товара
        /// </summary>
        public decimal Quantity { get; set; }
        /// <summary>
        /// Цена товара
        /// </summary>
        public decimal PriceOut { get; set; }
        /// <summary>
        /// Скидка товара в процентах
        /// </summary>
        public decimal Discount { get; set; }
        /// <summary>
        /// Коллекция меток товара
        /// </summary>
        public List<ItemMark> Marks { get; set; }
        /// <summary>
        /// Примечание для строки чека
        /// </summary>
        public string Note { get; set; }
    }

    public partial class Receipts
    {
        /// <summary>
        /// Возвращает кол-во чеков по дополнительному отчёту
        /// </summary>
        /// <param name="receiptNumber">ReceiptNumber = ReportNumber</param>
        public static int GetCountReceipts(int receiptNumber)
        {
            // Only SqlException is caught, and it yields 0, the same value as a report with no
            // receipts. Other exception types reach the caller.
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand sqlCmd = new SqlCommand(
                        "SELECT Count([ID]) FROM [Receipts] " +
                        "WHERE [ReceiptNumber] = @ReceiptNumber", conn);
                    sqlCmd.Parameters.AddWithValue("@ReceiptNumber", receiptNumber);
                    // ExecuteScalar returns the single COUNT value, which is converted to int.
                    return Convert.ToInt32(sqlCmd.ExecuteScalar());
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [Documents.GetCountReceipts]");
                return 0;
            }
        }
        /// <summary>
        /// Inserts one Receipts row. CreatedDateTime comes from this computer's local clock,
        /// CreatedUserID from the active user, and MachineName from this computer, so only the
        /// other columns come from the arguments.
        /// </summary>
        public static bool InsertReceipt(ECodeOperationType OperType, int DocNumber, int ReceiptNumber, int ReceiptType, string ECR, decimal TotalSum = 0, string Note = "")
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand sqlCmd = new SqlCommand(
                        "INSERT INTO [dbo].[Receipts] " +
                        "([OperType],[DocNumber],[ReceiptNumber],[ReceiptType],[ECR],[TotalSum],[CreatedDateTime],[CreatedUserID],[Note],[MachineName]) VALUES " +
                        "(@OperType, @DocNumber, @ReceiptNumber, @ReceiptType, @ECR, @TotalSum, @CreatedDate, @CreatedUserID, @Note, @MachineName)", conn);
                    sqlCmd.Parameters.AddWithValue("@OperType", OperType);
                    sqlCmd.Parameters.AddWithValue("@DocNumber", DocNumber);
                    sqlCmd.Parameters.AddWithValue("@ReceiptNumber", ReceiptNumber);
                    sqlCmd.Parameters.AddWithValue("@ReceiptType", ReceiptType);
                    sqlCmd.Parameters.AddWithValue("@ECR", ECR);
                    sqlCmd.Parameters.AddWithValue("@TotalSum", TotalSum);
                    sqlCmd.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                    sqlCmd.Parameters.AddWithValue("@CreatedUserID", CurrentSettings_v2.ActiveUserID);
                    sqlCmd.Parameters.AddWithValue("@Note", Note);
                    sqlCmd.Parameters.AddWithValue("@MachineName", Environment.MachineName);
                    int rowsAffected = sqlCmd.ExecuteNonQuery();
                    // True when the insert affected at least one row. A SqlException is logged and
                    // gives false; other exceptions propagate.
                    return (rowsAffected > 0);
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
    }

    #region Сериализация окон программы

    /// <summary>
    /// Receipt layout made of header, detail and footer sections, each a list of numbered text
    /// lines.
    /// </summary>
    public class TemplateReceipt
    {
        public string Name { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// Язык 0 - Русский, 1 - Казахский
        /// </summary>
        public int Language { get; set; }
        public List<TemplateRow> Header { get; set; }
        public List<TemplateRow> Detail { get; set; }
        public List<TemplateRow> Footer { get; set; }
    }

    public class TemplateRow
    {
        public int Number { get; set; }
        public string Line { get; set; }
    }

    public partial class TemplateReport
    {
        /// <summary>
        /// JsonIgnore keeps Path and IsVisible out of the JSON in both directions, so after
        /// deserialization they are null and false until code sets them.
        /// </summary>
        [JsonIgnore]
        public string Path { get; set; }
        [JsonIgnore]
        public bool IsVisible { get; set; }
        public string Name { get; set; }
        public string Guid { get; set; }
        /// <summary>
        /// Язык 0 - Русский, 1 - Казахский
        /// </summary>
        public int Language { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public bool Favorite { get; set; }
        public int RoleID { get; set; }
        [JsonProperty("FastReports", NullValueHandling = NullValueHandling.Ignore)]
        public bool FastReports { get; set; }
        [JsonProperty("NoFilters", NullValueHandling = NullValueHandling.Ignore)]
        public bool NoFilters { get; set; } = false;
        [JsonProperty("NoSorting", NullValueHandling = NullValueHandling.Ignore)]
        public bool NoSorting { get; set; }
        public List<Template> Template { get; set; }
        /// <summary>
        /// Special is left out of the written JSON when it is null. Keys missing from the input
        /// leave each property at its initial value.
        /// </summary>
        [JsonProperty("Special", NullValueHandling = NullValueHandling.Ignore)]
        public string Special { get; set; }
        [JsonProperty("Diagram", NullValueHandling = NullValueHandling.Ignore)]
        public bool Diagram { get; set; }
        public int Type { get; set; }
        public TemplateReceipt TemplateReceipt { get; set; }
    }

    #region Templates

    public class Diagram
    {
        /// <summary>
        /// Caption has no setter, so deserialization cannot change it and it always reads
        /// "Диаграмма".
        /// </summary>
        public string Caption { get; } = "Диаграмма";
        public string xValue { get; set; }
        public string yValue { get; set; }
        /// <summary>
        /// These initial values remain whenever the JSON omits the matching keys, because
        /// Newtonsoft constructs the object before it assigns the properties that are present.
        /// </summary>
        public string ChartType { get; set; } = "Pie";
        public string LegendText { get; set; } = "#VALX: #VALY";
        public string LabelText { get; set; } = "#VALX: #VALY";
        public int BackColor { get; set; } = -1;
        public int ChartBackColor { get; set; } = -1;
        public bool Enable3D { get; set; } = true;
        public string Palette { get; set; } = "Pastel";
    }

    public partial class TemplateFilters
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public int Type { get; set; }
        /// <summary>
        /// Value, ValueQuery, Query, Select and GroupBy are left out of the written JSON when null,
        /// so an absent key and a null value read back the same.
        /// </summary>
        [JsonProperty("Value", NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }
        [JsonProperty("ComboFilter", NullValueHandling = NullValueHandling.Ignore)]
        public List<ComboFilter> ComboFilter { get; set; }
        [JsonProperty("ValueQuery", NullValueHandling = NullValueHandling.Ignore)]
        public string ValueQuery { get; set; }
        [JsonProperty("Query", NullValueHandling = NullValueHandling.Ignore)]
        public string Query { get; set; }
        [JsonProperty("IsRequiredField", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsRequiredField { get; set; }
        [JsonProperty("Select", NullValueHandling = NullValueHandling.Ignore)]
        public string Select { get; set; }
        [JsonProperty("GroupBy", NullValueHandling = NullValueHandling.Ignore)]
        public string GroupBy { get; set; }        
    }

    public class ComboFilter
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public partial class Template
    {
        [JsonProperty("QueryName", NullValueHandling = NullValueHandling.Ignore)]
        public string QueryName { get; set; }
        [JsonProperty("Description", NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }
        [JsonProperty("FastReportsName", NullValueHandling = NullValueHandling.Ignore)]
        public string FastReportsName { get; set; }
        [JsonProperty("RequiredField", NullValueHandling = NullValueHandling.Ignore)]
        public string[] RequiredField { get; set; }
        [JsonProperty("TotalColumn", NullValueHandling = NullValueHandling.Ignore)]
        public string[] TotalColumn { get; set; }
        [JsonProperty("HideColumn", NullValueHandling = NullValueHandling.Ignore)]
        public string[] HideColumn { get; set; }
        [JsonProperty("TemplateDiagram", NullValueHandling = NullValueHandling.Ignore)]
        public Diagram TemplateDiagram { get; set; }
        [JsonProperty("Query", NullValueHandling = NullValueHandling.Ignore)]
        public string Query { get; set; }
        /// <summary>
        /// Unlike the members above, SQL and Filters carry no NullValueHandling setting, so they
        /// are written even when null.
        /// </summary>
        public string SQL { get; set; }
        public List<TemplateFilters> Filters { get; set; }
    }
    #endregion
    public partial class SerializationData
    {
        /// <summary>
        /// Holds one settings slot per window. Slots left null are omitted from the written JSON,
        /// so each window reads back only what it stored.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormEdit FormEdit { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormDictionary FormDictionary { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormMain FormMain { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormDocuments FormDocuments { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormPay FormPay { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormOperations FormOperations { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormReportPreview FormReportPreview { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormReportFilter FormReportFilter { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormEgais FormEgais { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public formActWriteCharge formActWriteCharge { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormTelraTix FormTelraTix { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormTelraTixAttribute FormTelraTixAttribute { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormNote FormNote { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormExchangeDevices FormExchangeDevices { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormLabelManager FormLabelManager { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormEDO FormEDO { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormScheduler FormScheduler { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FixedTelraTixList FixedTelraTixList { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormDetailsTTN FormDetailsTTN { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormKUDiR FormKUDiR { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormShopStatic FormShopStatic { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormExport1CRenridex FormExport1CRenridex { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormCheckPrice FormCheckPrice { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public FormDisplayClient FormDisplayClient { get; set; }
        /// <summary>
        /// FormStartScreen and FormAddCashRecord have no NullValueHandling setting, so they are
        /// written as explicit nulls when unset.
        /// </summary>
        public FormStartScreen FormStartScreen { get; set; }
        public FormAddCashRecord FormAddCashRecord { get; set; }
    }

    /// <summary>
    /// Size, location and window mode shared by FormMain, FormPay and FormShopStatic through
    /// inheritance.
    /// </summary>
    public class GlobalForm
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public int LocationX { get; set; }
        public int LocationY { get; set; }
        public int WindowMode { get; set; }
    }

    public class FixedTelraTixList
    {
        public string[] Name { get; set; }
    }

    public class FormCheckPrice
    {
        public bool IsPercentDiscount { get; set; } = false;
    }

    public class FormMain : GlobalForm
    {
        public bool PanelFastButton { get; set; }
        public List<ListValue> FastButtons { get; set; }
        /// <summary>
        /// Defaults to true, so the news panel stays open when the stored JSON has no value for it.
        /// </summary>
        public bool IsNewsOpen { get; set; } = true;
        public string LastTabName { get; set; }
        public int Theme { get; set; }
    }

    public class FormStartScreen
    {
        public int ObjectID { get; set; }
        /// <summary>
        /// These defaults apply when the start screen settings are created new or read from JSON
        /// that omits these keys.
        /// </summary>
        public int NumberOfDecimal { get; set; } = 2;
        public bool IsVisibleNews { get; set; } = true;
    }

    public class FormAddCashRecord
    {
        public int OperationType { get; set; }
        public int CashType { get; set; }
        public int VatGroupId { get; set; }
        public string DeviceGuid { get; set; }
    }

    public class FormEDO
    {
        public int ObjectID { get; set; }
        public bool isUnvisibleAcceptedDoc { get; set; }
        public bool hideSignedBelarusDocs { get; set; }
        public List<DictMenu> DgvDocGridHeaderMenu { get; set; }
        public string ShipToContact { get; set; }
    }

    public class FormScheduler
    {
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
    }

    public class FormNote
    {
        public string LastNote { get; set; }
        public List<string> ListNotes { get; set; }
    }

    public class FormPay : GlobalForm
    {
        public bool IsNumPad { get; set; }
    }

    public partial class FormReportPreview
    {
        public List<DictMenu> GridHeaderMenu { get; set; }
    }
    public class FormReportFilter
    {
        public int LastUseReportType { get; set; }
        public List<ListValue> ListValues { get; set; }
    }

    public partial class FormShopStatic : GlobalForm
    {
        public bool IsDeleteRow { get; set; } = true;
        public bool IsClearOperation { get; set; }
        public bool IsChangeUser { get; set; } = true;
        public bool IsDocuments { get; set; }
        public bool IsPrintGoodReceipt { get; set; }
        public bool IsDeferReceipt { get; set; }
        public bool IsRefundClient { get; set; } = true;
        public bool IsEmployee { get; set; }
        public bool IsNote { get; set; }
        public List<ListValue> GroupSort { get; set; }
        public List<DictMenu> GridHeaderMenu { get; set; }
        public List<DictMenu> OrderGridHeaderMenu { get; set; }
        /// <summary>
        /// Starts as an empty list, so a new instance, or JSON without this key, yields an empty
        /// list rather than null; an explicit null in the JSON still sets it to null.
        /// </summary>
        public List<Setting> Settings { get; set; } = new List<Setting>();
    }

    public class FormDisplayClient
    {
        public List<DictMenu> GridHeaderMenu { get; set; }
    }

    /// <summary>
    /// Name/value pair used by FormMain.FastButtons, FormReportFilter.ListValues and
    /// FormShopStatic.GroupSort.
    /// </summary>
    public class ListValue
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string ValueAdv { get; set; }
        public bool IsVisible { get; set; }
    }
    #endregion  
}
