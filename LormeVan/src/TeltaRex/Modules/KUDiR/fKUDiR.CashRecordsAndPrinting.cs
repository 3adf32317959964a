/*
 * Adds, edits and prints cash-book records for this form, and hands the printed order to
 * FastReport. The menu handlers call AddEditCashRecord. On add or edit it shows fAddCashRecord,
 * reads the values that dialog leaves in this form's fields (Note, DocUdost, PaySum, CashType and
 * others), stores a CashBook record, and mirrors it into a row of BsCashRecords. On print it reads
 * the current grid row into the same fields and builds PrintData tables. PreviewDocumens then
 * picks a template filtered by operation type and user, and opens it for preview or design. Errors
 * in each entry point are logged, not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;
using System.Collections;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    public partial class fKUDiR : ThemeForm
    {
        /// <summary>
        /// Print picks the print branch whatever Edit is. Otherwise Edit chooses between rewriting
        /// the current row and adding a new one, and isDesigne is passed on to PrintData.IsDesign.
        /// Any exception, such as a null current row on print, is caught and logged at the end.
        /// </summary>
        void AddEditCashRecord(bool Print = false, bool Edit = false, bool isDesigne = false)
        {
            try
            {
                // Filled only on the print path. Its dsTemp data set collects the Documents,
                // Poluchatel, Rukovod and Buh tables.
                PrintData printData = new PrintData();

                // The dialog gets copies of the cash-type and pay-type tables. Binding, sorting or
                // filtering inside it then cannot move the position or filter of BsCashTypes and
                // BsPayTypes on this form.
                BindingSource BsCashTypesTemp = new BindingSource();
                BsCashTypesTemp.DataSource = ((DataTable)BsCashTypes.DataSource).Copy();

                BindingSource BsPayTypesTemp = new BindingSource();
                BsPayTypesTemp.DataSource = ((DataTable)BsPayTypes.DataSource).Copy();


                DataRowView Dr = null;

                DataTable PoluchatelTable;


                if (!Print && Edit)
                {
                    // Editing needs a selected row, and with none the method ends before any
                    // dialog opens.
                    Dr = (DataRowView)BsCashRecords.Current;
                    if (Dr == null) return;

                    // On edit the document keeps the number already stored in the row.
                    int DocNumber = Edit ? Convert.ToInt32(Dr["DocNumber"]) : CashBook.GetMaxDocNumber(Convert.ToInt32(CashType));
                    fAddCashRecord f = new fAddCashRecord(BsCashTypesTemp, BsPayTypesTemp, Edit, Dr) { currentDocNumber = DocNumber };


                    // The dialog is passed the row to edit. After OK the entered values are read
                    // from this form's fields, not from the dialog object.
                    if (f.ShowDialog(this) != DialogResult.OK) { return; }

                    // Note and DocUdost are stored together as one string joined by '^'. For
                    // example, "Rent" and "Passport 1234" become "Rent^Passport 1234". The print
                    // branch splits this apart again.
                    string[] NoteArr = new string[] { Note, DocUdost };

                    // An edit is stored as a new record. The rebuilt CashBook is added first, then
                    // the old one is removed, and the grid row below takes the new ID instead
                    // of the old one.

                    DataTable BsCashRecordsTemp = new DataTable();
                    BsCashRecordsTemp = ((DataTable)BsCashRecords.DataSource).Copy();

                    BindingSource filterBS = new BindingSource();
                    filterBS.DataSource = BsCashRecordsTemp;
                    filterBS.Filter = string.Format("Sign = {0} AND CashType = {1}", sign, CashType);

                    // The creation user and creation time are taken from the old row, so the
                    // rewritten record keeps its original author and date. EditedDateTime is set
                    // to now.
                    var EditCashBook = new CashBook
                    {

                        CashType = CashType,
                        DateDoc = DateDoc,
                        DocNumber = DocNumber,
                        ObjectID = ObjectID,
                        Sign = sign,
                        PaySum = PaySum,
                        Note = string.Join("^", NoteArr),
                        PayType = PayType,
                        CreatedUserID = Edit ? Convert.ToInt32(Dr["CreatedUserID"]) : UserID,
                        UserOffer = UserOffer,
                        EditedDateTime = DateTime.Now,
                        CreatedDateTime = Edit ? Convert.ToDateTime(Dr["CreatedDateTime"]) : DateTime.Now,
                        PartnerOffer = partnerOffer

                    };

                    // If the new record cannot be stored, the method returns before the old record
                    // is deleted and before the grid is touched.
                    if (!EditCashBook.AddCashRecord(true))
                    {

                        return;
                    }

                    CashBook.DelCashRecord(Convert.ToInt32(Dr["ID"]), true);

                    // The grid keeps showing the original creator's name. The edited-by name shown
                    // below is the current user.
                    string CreatedUserText = Edit ? Dr["CreatedUserText"].ToString() : UserName;


                    // The current row is read again and overwritten field by field, so the grid
                    // matches the stored record without reloading from the database.
                    Dr = (DataRowView)BsCashRecords.Current;
                    Dr["ID"] = EditCashBook.ID;
                    Dr["CashType"] = EditCashBook.CashType;
                    Dr["CashTypeText"] = CashTypeText;
                    Dr["DateDoc"] = EditCashBook.DateDoc.ToString("d");
                    Dr["DocNumber"] = EditCashBook.DocNumber;
                    Dr["Sign"] = EditCashBook.Sign;
                    Dr["SignText"] = signText;
                    Dr["PaySum"] = EditCashBook.PaySum;
                    Dr["Note"] = EditCashBook.Note == "^^" ? string.Empty : EditCashBook.Note;
                    Dr["PayType"] = EditCashBook.PayType;
                    Dr["PayTypeText"] = PayTypeText;
                    Dr["CreatedUserID"] = EditCashBook.CreatedUserID;
                    Dr["CreatedUserText"] = CreatedUserText;
                    Dr["UserOffer"] = EditCashBook.UserOffer;
                    Dr["UserOfferText"] = UserOfferText;
                    Dr["PartnerOffer"] = EditCashBook.PartnerOffer;
                    Dr["PartnerOfferText"] = partnerOfferText;
                    Dr["ObjectID"] = EditCashBook.ObjectID;
                    Dr["ObjectText"] = ObjectText;
                    Dr["CreatedDateTime"] = EditCashBook.CreatedDateTime;
                    Dr["EditedUserID"] = EditCashBook.EditedUserID;
                    Dr["EditedUsertext"] = UserName;
                    Dr["EditedDateTime"] = EditCashBook.EditedDateTime;

                    // Commits the changes to the current row of BsCashRecords.
                    BsCashRecords.EndEdit();

                    // With a bank commission, a second, separate record is stored: cash type 101,
                    // sign -1 (an outgoing amount) and PaySum equal to BankComission. It has its
                    // own number from GetMaxDocNumber(101).
                    if (isBankComission)
                    {
                        DocNumber = CashBook.GetMaxDocNumber(101);



                        EditCashBook = new CashBook
                        {

                            CashType = 101,
                            DateDoc = DateDoc,
                            DocNumber = DocNumber,
                            ObjectID = ObjectID,
                            Sign = -1,
                            PaySum = BankComission,
                            Note = string.Join("^", NoteArr),
                            PayType = PayType,
                            CreatedUserID = UserID,
                            UserOffer = UserOffer,
                            PartnerOffer = partnerOffer

                        };

                        // If the commission record fails, the main record stays saved and shown.
                        // Only the commission row is missing.
                        if (!EditCashBook.AddCashRecord(true))
                        {
                            return;
                        }


                        // AddNew appends an empty row view. The fields are filled, and EndEdit
                        // then commits the new row to the grid's table.
                        Dr = (DataRowView)BsCashRecords.AddNew();
                        Dr["ID"] = EditCashBook.ID;
                        Dr["CashType"] = EditCashBook.CashType;
                        Dr["CashTypeText"] = CashTypeText;
                        Dr["DateDoc"] = EditCashBook.DateDoc.ToString("d");
                        Dr["DocNumber"] = EditCashBook.DocNumber;
                        Dr["Sign"] = EditCashBook.Sign;
                        Dr["SignText"] = signText;
                        Dr["PaySum"] = EditCashBook.PaySum;
                        Dr["Note"] = EditCashBook.Note == "^^" ? string.Empty : EditCashBook.Note;
                        Dr["PayType"] = EditCashBook.PayType;
                        Dr["PayTypeText"] = PayTypeText;
                        Dr["CreatedUserID"] = EditCashBook.CreatedUserID;
                        Dr["CreatedUserText"] = UserName;
                        Dr["UserOffer"] = EditCashBook.UserOffer;
                        Dr["UserOfferText"] = UserOfferText;
                        Dr["PartnerOffer"] = EditCashBook.PartnerOffer;
                        Dr["PartnerOfferText"] = partnerOfferText;
                        Dr["ObjectID"] = EditCashBook.ObjectID;
                        Dr["ObjectText"] = ObjectText;
                        Dr["CreatedDateTime"] = EditCashBook.CreatedDateTime;
                        Dr["EditedUserID"] = EditCashBook.EditedUserID;
                        Dr["EditedUsertext"] = UserName;
                        Dr["EditedDateTime"] = EditCashBook.EditedDateTime;


                        BsCashRecords.EndEdit();
                    }
                }
                else if (!Print && !Edit)
                {
                    // The document number is requested before the dialog opens, using the CashType
                    // value held at that moment.
                    Dr = (DataRowView)BsCashRecords.Current;
                    int DocNumber = CashBook.GetMaxDocNumber(CashType);


                    // No row and no edit flag are passed, so the dialog starts empty.
                    fAddCashRecord f = new fAddCashRecord(BsCashTypesTemp, BsPayTypesTemp, false, null);


                    if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }

                    string[] NoteArr = new string[] { Note, DocUdost };


                    DataTable BsCashRecordsTemp = new DataTable();
                    BsCashRecordsTemp = ((DataTable)BsCashRecords.DataSource).Copy();

                    BindingSource filterBS = new BindingSource();
                    filterBS.DataSource = BsCashRecordsTemp;
                    filterBS.Filter = string.Format("Sign = {0} AND CashType = {1}", sign, CashType);




                    // The creation time and the edit fields are not set here. The grid row below
                    // takes them from the object after AddCashRecord has stored it.
                    var AddCashBook = new CashBook
                    {

                        CashType = CashType,
                        DateDoc = DateDoc,
                        DocNumber = DocNumber,
                        ObjectID = ObjectID,
                        Sign = sign,
                        PaySum = PaySum,
                        Note = string.Join("^", NoteArr),
                        PayType = PayType,
                        CreatedUserID = UserID,
                        UserOffer = UserOffer,
                        PartnerOffer = partnerOffer
                    };



                    // A failed store ends the method with no grid row added and nothing printed.
                    if (!AddCashBook.AddCashRecord(true))
                    {
                        return;
                    }


                    // ID is read after AddCashRecord, so the new grid row carries the ID the
                    // stored record was given.
                    Dr = (DataRowView)BsCashRecords.AddNew();
                    Dr["ID"] = AddCashBook.ID;
                    Dr["CashType"] = AddCashBook.CashType;
                    Dr["CashTypeText"] = CashTypeText;
                    Dr["DateDoc"] = AddCashBook.DateDoc.ToString("d");
                    Dr["DocNumber"] = AddCashBook.DocNumber;
                    Dr["Sign"] = AddCashBook.Sign;
                    Dr["SignText"] = signText;
                    Dr["PaySum"] = AddCashBook.PaySum;
                    Dr["Note"] = AddCashBook.Note;
                    Dr["PayType"] = AddCashBook.PayType;
                    Dr["PayTypeText"] = PayTypeText;
                    Dr["CreatedUserID"] = AddCashBook.CreatedUserID;
                    Dr["CreatedUserText"] = UserName;
                    Dr["UserOffer"] = AddCashBook.UserOffer;
                    Dr["UserOfferText"] = UserOfferText;
                    Dr["PartnerOffer"] = AddCashBook.PartnerOffer;
                    Dr["PartnerOfferText"] = partnerOfferText;
                    Dr["ObjectID"] = AddCashBook.ObjectID;
                    Dr["ObjectText"] = ObjectText;
                    Dr["CreatedDateTime"] = AddCashBook.CreatedDateTime;
                    Dr["EditedUserID"] = AddCashBook.EditedUserID;
                    Dr["EditedUsertext"] = UserName;
                    Dr["EditedDateTime"] = AddCashBook.EditedDateTime;



                    BsCashRecords.EndEdit();

                    // Same commission record as in the edit branch. It is stored only after the
                    // main record has been stored and shown.
                    if (isBankComission)
                    {
                        DocNumber = CashBook.GetMaxDocNumber(101);


                        AddCashBook = new CashBook
                        {

                            CashType = 101,
                            DateDoc = DateDoc,
                            DocNumber = DocNumber,
                            ObjectID = ObjectID,
                            Sign = -1,
                            PaySum = BankComission,
                            Note = string.Join("^", NoteArr),
                            PayType = PayType,
                            CreatedUserID = UserID,
                            UserOffer = UserOffer,
                            PartnerOffer = partnerOffer

                        };


                        if (!AddCashBook.AddCashRecord(true))
                        {
                            return;
                        }


                        // The commission row gets a fixed cash-type text instead of the
                        // CashTypeText field used for the main record.
                        Dr = (DataRowView)BsCashRecords.AddNew();
                        Dr["ID"] = AddCashBook.ID;
                        Dr["CashType"] = AddCashBook.CashType;
                        Dr["CashTypeText"] = "Банковская комиссия";
                        Dr["DateDoc"] = AddCashBook.DateDoc.ToString("d");
                        Dr["DocNumber"] = AddCashBook.DocNumber;
                        Dr["Sign"] = AddCashBook.Sign;
                        Dr["SignText"] = signText;
                        Dr["PaySum"] = AddCashBook.PaySum;
                        Dr["Note"] = AddCashBook.Note;
                        Dr["PayType"] = AddCashBook.PayType;
                        Dr["PayTypeText"] = PayTypeText;
                        Dr["CreatedUserID"] = AddCashBook.CreatedUserID;
                        Dr["CreatedUserText"] = UserName;
                        Dr["UserOffer"] = AddCashBook.UserOffer;
                        Dr["UserOfferText"] = UserOfferText;
                        Dr["PartnerOffer"] = AddCashBook.PartnerOffer;
                        Dr["PartnerOfferText"] = partnerOfferText;
                        Dr["ObjectID"] = AddCashBook.ObjectID;
                        Dr["ObjectText"] = ObjectText;
                        Dr["CreatedDateTime"] = AddCashBook.CreatedDateTime;
                        Dr["EditedUserID"] = AddCashBook.EditedUserID;
                        Dr["EditedUsertext"] = UserName;
                        Dr["EditedDateTime"] = AddCashBook.EditedDateTime;


                        BsCashRecords.EndEdit();
                    }

                }
                else if (Print)
                {


                    // Printing works on the row selected in the grid. The values below are written
                    // to the same form fields the dialog fills.
                    Dr = (DataRowView)BsCashRecords.Current;

                    // The printed note is only the text before the first '^'. For "Rent^Passport
                    // 1234" that is "Rent".
                    Note = Dr["Note"].ToString().Split('^')[0];
                    // The payee is the user named in UserOfferText. When that is blank or
                    // whitespace, the partner name is used instead.
                    Poluchatel = string.IsNullOrWhiteSpace(Dr["UserOfferText"].ToString()) ? Dr["PartnerOfferText"].ToString() : Dr["UserOfferText"].ToString();
                    // The document text is the last part of the note: the third part when there
                    // are three, the second when there are two, otherwise empty. "Rent^Passport
                    // 1234" gives "Passport 1234".
                    DocUdost = Dr["Note"].ToString().Split('^').Length == 3 ? Dr["Note"].ToString().Split('^')[2] : Dr["Note"].ToString().Split('^').Length == 2 ? Dr["Note"].ToString().Split('^')[1] : string.Empty;

                    // This flag is what starts printing below. It is set only in this branch.
                    isPrintOrder = true;

                }

                // Built on every path, from the current Poluchatel and DocUdost fields. It reaches
                // the report only when printing goes ahead.
                PoluchatelTable = new DataTable("Poluchatel");
                PoluchatelTable.Columns.Add("Poluchatel");
                PoluchatelTable.Columns.Add("DocUdost");

                PoluchatelTable.Rows.Add(Poluchatel, DocUdost);

                if (isPrintOrder)
                {

                    // Columns added by name only are of type string, so every value copied in
                    // below is held as text.
                    var DocumentsTable = new DataTable("Documents");

                    DocumentsTable.Columns.Add("ID");
                    DocumentsTable.Columns.Add("CashType");
                    DocumentsTable.Columns.Add("CashTypeText");
                    DocumentsTable.Columns.Add("DateDoc");
                    DocumentsTable.Columns.Add("DocNumber");
                    DocumentsTable.Columns.Add("Sign");
                    DocumentsTable.Columns.Add("SignText");
                    DocumentsTable.Columns.Add("PaySum");
                    DocumentsTable.Columns.Add("Note");
                    DocumentsTable.Columns.Add("PayType");
                    DocumentsTable.Columns.Add("PayTypeText");
                    DocumentsTable.Columns.Add("CreatedUserID");
                    DocumentsTable.Columns.Add("CreatedUserText");
                    DocumentsTable.Columns.Add("ObjectID");
                    DocumentsTable.Columns.Add("ObjectText");
                    DocumentsTable.Columns.Add("CreatedDateTime");
                    DocumentsTable.Columns.Add("EditedUserID");
                    DocumentsTable.Columns.Add("EditedUsertext");
                    DocumentsTable.Columns.Add("EditedDateTime");

                    // These two tables are registered with the report under the name dsReport in
                    // PreviewDocumens.
                    printData.dsTemp.Tables.Add(DocumentsTable);
                    printData.dsTemp.Tables.Add(PoluchatelTable);

                    // The sign picks the template group: -1 gives 103, 1 gives 102, and any other
                    // value leaves 0. That number is the Opertype filter used in PreviewDocumens.
                    var OperType = 0;

                    if (Convert.ToInt32(Dr["sign"]) == -1) { OperType = 103; }
                    else if (Convert.ToInt32(Dr["sign"]) == 1) { OperType = 102; }



                    var docRow = printData.dsTemp.Tables["Documents"].NewRow();


                    docRow["ID"] = Dr["ID"];
                    docRow["CashType"] = Dr["CashType"];
                    docRow["CashTypeText"] = Dr["CashTypeText"];
                    docRow["DateDoc"] = Dr["DateDoc"];
                    docRow["DocNumber"] = Dr["DocNumber"];
                    // DataTable column lookup falls back to a case-insensitive match, so "sign"
                    // and "signText" reach the Sign and SignText columns.
                    docRow["sign"] = Dr["Sign"];
                    docRow["signText"] = Dr["SignText"];
                    docRow["PaySum"] = Dr["PaySum"];
                    // The column gets the note part parsed above, not the raw '^'-joined text.
                    // DocUdost goes into the Poluchatel table instead.
                    docRow["Note"] = Note;
                    docRow["PayType"] = Dr["PayType"];
                    docRow["PayTypeText"] = Dr["PayTypeText"];
                    docRow["CreatedUserID"] = Dr["CreatedUserID"];
                    docRow["CreatedUserText"] = Dr["CreatedUserText"];
                    docRow["ObjectID"] = Dr["ObjectID"];
                    docRow["ObjectText"] = Dr["ObjectText"];
                    docRow["CreatedDateTime"] = Dr["CreatedDateTime"];
                    docRow["EditedUserID"] = Dr["EditedUserID"];
                    docRow["EditedUsertext"] = Dr["EditedUsertext"];
                    docRow["EditedDateTime"] = Dr["EditedDateTime"];


                    printData.dsTemp.Tables["Documents"].Rows.Add(docRow);


                    // The row's ObjectID is looked up in the loaded objects list. If none matches,
                    // no object is added to the print data.
                    var objectTemp = TeltaRexData.Objects.FirstOrDefault(o => o.ID == (int)Dr["ObjectID"]);

                    if (objectTemp != null)
                    {
                        printData.Objects.Add(objectTemp);
                    }

                    // The organization is looked up only when an object was found. Otherwise the
                    // predicate is false for every entry and no organization is added.
                    var organizationTemp = TeltaRexData.Organizations.FirstOrDefault(o => objectTemp != null && o.ID == objectTemp.OrganizationID);

                    if (organizationTemp != null)
                    {
                        printData.Organizations.Add(organizationTemp);
                    }

                    // The Rukovod and Buh tables hold the director and the accountant of the
                    // organization. With no organization they are empty, but they still have the
                    // columns taken from the user type, so the template can bind to them.
                    printData.dsTemp.Tables.Add(CreateDataTable(TeltaRexData.Users.Where(u => organizationTemp != null && u.ID == organizationTemp.DirectorID), "Rukovod"));
                    printData.dsTemp.Tables.Add(CreateDataTable(TeltaRexData.Users.Where(u => organizationTemp != null && u.ID == organizationTemp.AccountantID), "Buh"));

                    printData.IsDesign = isDesigne;
                    PreviewDocumens(printData, OperType);
                }




            }
            catch (Exception ex)
            {
                // Every failure inside the method ends here as a log message with the method name.
                // The menu handler never sees the exception.
                AppLogs.MessageLog("AddEditCashRecord(). \n" + ex.Message);
            }
        }


        /// <summary>
        /// Turns any sequence into a DataTable named TableName. It has one column per public
        /// property of T and one row per item.
        /// </summary>
        public static DataTable CreateDataTable<T>(IEnumerable<T> list, string TableName)
        {
            Type type = typeof(T);
            // The same properties array is used for the columns and for each row's values, so
            // values always line up with their columns.
            var properties = type.GetProperties();

            DataTable dataTable = new DataTable();
            dataTable.TableName = TableName;
            foreach (var info in properties)
            {
                // A DataColumn cannot be of a Nullable type, so for example int? becomes an int
                // column.
                dataTable.Columns.Add(new DataColumn(info.Name, Nullable.GetUnderlyingType(info.PropertyType) ?? info.PropertyType));
            }
            foreach (T entity in list)
            {
                // One value is read per property, in the property order used for the columns.
                object[] values = new object[properties.Length];
                for (int i = 0; i < properties.Length; i++)
                {
                    values[i] = properties[i].GetValue(entity);
                }

                dataTable.Rows.Add(values);
            }
            return dataTable;
        }


        /// <summary>
        /// Called with the defaults, which take the add branch.
        /// </summary>
        private void tsmiAddCashRecord_Click(object sender, EventArgs e)
        {
            AddEditCashRecord();
        }

        /// <summary>
        /// Finds the print template for operType, loads it into a FastReport report with the data
        /// from printData, and opens it in preview or in the designer.
        /// </summary>
        private void PreviewDocumens(PrintData printData, int operType)
        {


            try
            {
                // The template list is reduced to the requested operation type, and to rows whose
                // ID is 0 or equals the active user's ID.
                BindingSource BsAllDocuments = new BindingSource()
                {
                    DataSource = PrintManager.GetPrintDocuments,
                    Filter = string.Format("Opertype={0} AND (ID=0 OR ID={1})", operType, CurrentSettings_v2.ActiveUser.ID)
                };
                bool showDocuments = false;


                // If any remaining template has ActionType 2, the user chooses from a list.
                // Otherwise the first template in the filtered list is used.
                foreach (DataRowView row in BsAllDocuments)
                {
                    // A blank ActionType is skipped before the cast, so empty values do not reach
                    // the int unboxing.
                    if (!string.IsNullOrWhiteSpace(row["ActionType"].ToString()) && (int)row["ActionType"] == 2)
                    {
                        showDocuments = true;
                        break;
                    }
                }


                if (showDocuments)
                {

                    List<string> filterList = new List<string>();
                    var documents = BsAllDocuments.Cast<DataRowView>().Select(r => new PrintManager_v2 { GUID = r["GUID"].ToString(), DocName = r["DocName"].ToString() }).ToList();
                    using (var formSelect = new UI.FSelectPrintDocument(documents, ref filterList))
                    {
                        // Cancelling the picker, or choosing nothing, prints nothing. On OK, the first
                        // chosen template becomes Current of the same binding source, which is read below.
                        if (formSelect.ShowDialog() != DialogResult.OK || filterList.Count == 0) { return; }
                    }
                    // Moves Current to the template whose GUID is the first one chosen.
                    BsAllDocuments.Position = BsAllDocuments.Find("GUID", filterList[0]);
                }


                // No matching template means nothing is shown.
                if (BsAllDocuments.Count == 0) { return; }

                string sDocFileName = ((DataRowView)BsAllDocuments.Current).Row["DocFilePath"].ToString();


                // A missing template file is logged as a warning, and no report is created.
                if (!new System.IO.FileInfo(sDocFileName).Exists)
                {
                    AppLogs.MessageLog(string.Format("Не найден шаблон {0} для печати документа.", sDocFileName), ELogStatus.Warning);
                    return;
                }


                // The e-mail settings for sending from the preview come from the stored SMTP
                // settings. The SMTP login is also used as the sender address.
                var settings = new FastReport.EnvironmentSettings();
                settings.PreviewSettings.ShowInTaskbar = true;
                settings.UseRibbonUI = true;

                using (var report = new FastReport.Report())
                {

                    settings.EmailSettings.AllowUI = true;
                    settings.EmailSettings.Host = CurrentSettings_v2.SmtpHost;
                    settings.EmailSettings.Port = CurrentSettings_v2.SmtpPort;
                    settings.EmailSettings.UserName = CurrentSettings_v2.SmtpLogin;
                    settings.EmailSettings.Password = CurrentSettings_v2.SmtpPassword;
                    settings.EmailSettings.EnableSSL = CurrentSettings_v2.SmtpEnableSSL;
                    settings.EmailSettings.Address = CurrentSettings_v2.SmtpLogin;

                    // Templates refer to the data by these registered names: dsReport for the data
                    // set, and Objects_v2, Users_v2 and Organizations_v2 for the lists.
                    report.Load(sDocFileName);
                    report.RegisterData(printData.dsTemp, "dsReport", true);
                    report.RegisterData(printData.Objects, "Objects_v2");
                    report.RegisterData(printData.Users, "Users_v2");
                    report.RegisterData(printData.Organizations, "Organizations_v2");
                    PrintData.PreparingFastReport(report);

                    report.EmailSettings.Subject = "Отправка документа";
                    report.EmailSettings.Message = "Здравствуйте.\nФайл во вложении.";

                    // IsDesign comes from the designer check box on print. It opens the template
                    // in the designer instead of the preview.
                    if (printData.IsDesign)
                    {
                        report.Design();
                    }
                    else
                    {
                        report.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any error from template lookup, loading or display is logged with this message
                // and not rethrown.
                AppLogs.MessageLog(ex, "Ошибка при передаче в FastReport");
            }

        }

        /// <summary>
        /// Prints the order for the selected grid row. The kchbDesigner check box decides whether
        /// the template opens in the designer.
        /// </summary>
        private void tsmiPrintCashOrder_Click(object sender, EventArgs e)
        {
            bool isDesinger = kchbDesigner.Checked;
            AddEditCashRecord(true, false, isDesinger);
        }

        private void tsmiPrintKUDIR_Click(object sender, EventArgs e)
        {
            PrintKUDIR();
        }

        /// <summary>
        /// Adds a new cash type through the fAddCashTypes dialog. The dialog leaves the name in
        /// AddCashType and the sign in AddCashTypeInt.
        /// </summary>
        private void tsmiPaymentType_Click(object sender, EventArgs e)
        {
            try
            {
                fAddCashTypes f = new fAddCashTypes();


                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK) { return; }

                // A returned ID of 0 means no type was added, and the list is left unchanged.
                int ID = CashBook.AddPaymentType(AddCashType, AddCashTypeInt);

                if (ID == 0) { return; }

                // The new type is appended to BsCashTypes directly, so it can be chosen at once
                // without reloading. Later add and edit dialogs get copies that include it.
                DataRowView newRow = (DataRowView)BsCashTypes.AddNew();
                newRow["ID"] = ID;
                newRow["sign"] = AddCashTypeInt;
                newRow["Name"] = AddCashType;

                BsCashTypes.EndEdit();

                ApplicationLog.Add("Добавлен новый тип оплаты в КУДиР: {0}", AddCashType);


            }
            catch (Exception ex)
            {
                AppLogs.MessageLog("tsmiPaymentType_Click(). \n" + ex.Message);
            }
        }

        /// <summary>
        /// Reloads the records and then applies the current filter again. The filter comes second
        /// so it acts on the fresh data.
        /// </summary>
        private void GetDocs()
        {
            try
            {

                RefreshDocks();
                BsCashRecordsFilter();


            }
            catch (Exception ex)
            {
                // The logged text names the refresh handler, which is this method's caller.
                AppLogs.MessageLog("tsmiRefresh_Click(). \n" + ex.Message);
            }

        }

        /// <summary>
        /// Refreshes the grid through GetDocs, which logs any error itself.
        /// </summary>
        private void tsmiRefresh_Click(object sender, EventArgs e)
        {
            GetDocs();
        }
    }

}
