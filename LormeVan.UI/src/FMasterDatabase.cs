/*
 * Runs a database setup wizard on one Windows Forms dialog. Buttons on the start tab switch tcMain
 * to download, select or create pages. Download buttons set the shared url and file fields, and
 * Download fetches that file asynchronously with WebClient. The completion handler then runs the
 * installer and moves to the create tab or back to the start tab. Connection fields are turned
 * into connection strings through DatabaseManager to test the server, list databases, or create a
 * database with its tables. The shared dBName field carries the chosen or created database to
 * btnOK_Click, which checks it, writes the settings, saves them and closes with DialogResult.OK.
 */
using ZalvaLio.Models;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using LormeVan.Resources;
using LormeVan.UI.DialogForms.MasterDatabase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Мастер настроек бызы данных
    /// Тут установка MS SQL Server и SqlBackupAndFTP и настройки подключения к БД
    /// </summary>
    public partial class FMasterDatabase : Form
    {
        #region Fields

        /// <summary>
        /// Instance used for the connection test, database and table creation, and post-creation
        /// steps. Connection strings and database lists come from static DatabaseManager methods
        /// instead.
        /// </summary>
        DatabaseManager databaseManager = new DatabaseManager();

        /// <summary>
        /// Download swaps in a new WebClient for every download. Its progress and completion
        /// handlers are attached there and detached again when the download completes.
        /// </summary>
        WebClient webClient = new WebClient();
        /// <summary>
        /// Measures elapsed download time for the speed shown in webClient_DownloadProgressChanged.
        /// It is started in Download.
        /// </summary>
        Stopwatch sw = new Stopwatch();
        /// <summary>
        /// Installer process started by StartSetup. StartSetup waits for it to exit before
        /// switching tabs.
        /// </summary>
        Process mYproces;
        /// <summary>
        /// True from Download until the completion handler runs. The three download buttons return
        /// early while it is set, so only one download runs at a time. FormClosed also checks it.
        /// </summary>
        bool isDownLoad = false;
        /// <summary>
        /// Remote address of the current download, set by one of the three Download* helpers just
        /// before Download runs.
        /// </summary>
        string url = string.Empty;
        /// <summary>
        /// Full local path of the current download. StartSetup also reads it to run the installer
        /// and to choose which tab to show next.
        /// </summary>
        string file = string.Empty;
        /// <summary>
        /// Database name that btnOK_Click checks and saves. It is loaded from settings on Load,
        /// replaced by a list selection, and set to the new name after CreateDataBase succeeds.
        /// </summary>
        string dBName = string.Empty;

        // Программа установки SQL Backup and FTP
        const string urlSQLBackupAndFTPSetup = @"https://updates.example/AutoUpdate/MS SQL/SQLBackupAndFTPSetup.exe";
        /// <summary>
        /// Relative paths like this are appended directly to Paths.PathDataApp to form the file
        /// field. The click handlers create the DownLoad folder before a download starts.
        /// </summary>
        const string fileSQLBackupAndFTPSetup = @"DownLoad\SQLBackupAndFTPSetup.exe";

        // MS SQL LocalDB 
        const string urlSqlLocalDB = @"https://updates.example/AutoUpdate/MS SQL/SqlLocalDB.msi";
        /// <summary>
        /// Each installer has a pair of constants for 64-bit and 32-bit systems. DownloadLocalDB
        /// and DownloadMSSQL choose between them with Environment.Is64BitOperatingSystem.
        /// </summary>
        const string fileSqlLocalDB = @"DownLoad\SqlLocalDB.msi";

        // MS SQL LocalDB 86x
        const string urlSqlLocalDB_x86 = @"https://updates.example/AutoUpdate/MS SQL/SqlLocalDB_x86.msi";
        const string fileSqlLocalDB_x86 = @"DownLoad\SqlLocalDB_x86.msi";

        // MS SQL 2014
        const string urlTeltaRexSetup_MS_SQL_2014_x64 = @"https://updates.example/AutoUpdate/MS SQL/TeltaRexSetup_MS SQL 2014 x64.exe";
        const string fileTeltaRexSetup_MS_SQL_2014_x64 = @"DownLoad\TeltaRexSetup_MS SQL 2014 x64.exe";

        // MS SQL 2014 x86
        const string urlTeltaRexSetup_MS_SQL_2014_x86 = @"https://updates.example/AutoUpdate/MS SQL/TeltaRexSetup_MS SQL 2014 x86.exe";
        const string fileTeltaRexSetup_MS_SQL_2014_x86 = @"DownLoad\TeltaRexSetup_MS SQL 2014 x86.exe";

        /// <summary>
        /// Backing lists for the country and language combo boxes. countries is rebuilt with
        /// translated names whenever the language changes. The language names come from the enum
        /// and are never retranslated.
        /// </summary>
        List<ItemSimple> countries = new List<ItemSimple>();
        List<ItemSimple> languages = new List<ItemSimple>();

        #endregion

        /// <summary>
        /// Translates the form, fills both lists and binds them. The current country and language
        /// from CurrentSettings_v2 are preselected.
        /// </summary>
        public FMasterDatabase()
        {
            InitializeComponent();
            // Runs before the country list is filled, so the Lang country names are read in
            // whatever culture is current at construction.
            TranslateUI();

            countries.Add(new ItemSimple((int)COUNTRY.Россия, Lang.Россия));
            countries.Add(new ItemSimple((int)COUNTRY.Беларусь, Lang.Беларусь));
            countries.Add(new ItemSimple((int)COUNTRY.Болгария, Lang.Болгария));
            countries.Add(new ItemSimple((int)COUNTRY.Грузия, Lang.Грузия));
            countries.Add(new ItemSimple((int)COUNTRY.Казахстан, Lang.Казахстан));

            // Language entries show the enum member names, so each language appears in its own
            // script whatever the UI culture is.
            languages.Add(new ItemSimple((int)LANGUAGE.Български, LANGUAGE.Български.ToString()));
            languages.Add(new ItemSimple((int)LANGUAGE.ქართული, LANGUAGE.ქართული.ToString()));
            languages.Add(new ItemSimple((int)LANGUAGE.Русский, LANGUAGE.Русский.ToString()));
            languages.Add(new ItemSimple((int)LANGUAGE.English, LANGUAGE.English.ToString()));

            cbSelectCountry.DataSource = countries;
            cbSelectCountry.ValueMember = "ID";
            cbSelectCountry.DisplayMember = "Name";
            // SelectedValue is matched against the ID column set by ValueMember. That is why it is
            // assigned only after ValueMember and DataSource.
            cbSelectCountry.SelectedValue = CurrentSettings_v2.Country;

            cbSelectLanguage.DataSource = languages;
            cbSelectLanguage.ValueMember = "ID";
            cbSelectLanguage.DisplayMember = "Name";
            cbSelectLanguage.SelectedValue = CurrentSettings_v2.Language;
        }

        /// <summary>
        /// Reassigns every visible caption from Lang. It is called again after the UI culture
        /// changes in cbSelectLanguage_SelectionChangeCommitted, so adding a control caption here
        /// keeps it translated.
        /// </summary>
        private void TranslateUI()
        {
            lblProductName.Text = Lang.МастерНастройкиБазыДанных;
            lblPassword.Text = Lang.Password;
            lblUser.Text = Lang.User;
            chbLocalDB.Text = Lang.ИспользоватьLocalDB;
            lblServer.Text = Lang.Сервер;
            btnTestDatabase.Text = Lang.Тест;
            lblHelpConnection.Text = Lang.УкажитеНастройкиСоединенияИНажмитеКнопкуТест;
            chbAuthWindowUser.Text = Lang.АккаунтWindows;
            btnSave.Text = Lang.Save;
            btnBack.Text = Lang.Закрыть;

            kbSqlBackup.Values.ExtraText = Lang.СкачиваниеИУстановкаУтилитыSQLBackupAndFTPДляРезервногоКопированияБазыДанных;
            kbSqlBackup.Values.Text = Lang.УстановкаАрхиватораБазДаных;

            kbCreateDatabase.Values.ExtraText = Lang.СозданиеНовойБазыДанныхИПервичнаяНастройка;
            kbCreateDatabase.Values.Text = Lang.СозданиеНовойБазыДанных;

            kbSelectDatabase.Values.ExtraText = Lang.НастройкаПодключенияКСуществующемуMSSQLServerИБазеДанных;
            kbSelectDatabase.Values.Text = Lang.ПодключениеКСуществующейБазеДанных;

            kbFirstInstall.Values.ExtraText = Lang.СкачиваниеИУстановкаMSSQLServerНастройкаПодключенияКСерверуИСозданиеБазыДанных;
            kbFirstInstall.Values.Text = Lang.ПерваяУстановкаСервераБазыДанных;

            tpDownLoad.Text = Lang.СкачиваниеИУстановка;
            btnDownloadLocalDB.Text = Lang.СкачатьИУстановитьMSSQLLocalDB2014НеДляРаботыПоСети;
            btnSQLAndFTP.Text = Lang.СкачатьИУстановитьАрхиваторБазДаныхSqlBackupAndFTP;
            btnDownLoad.Text = Lang.СкачатьИУстановитьMSSQLServer2014Express;
            labelX3.Text = Lang.Размер;
            labelX2.Text = Lang.Скорость;
            labelX1.Text = Lang.Прогресс;
            label1.Text = Lang.ПослеЗавершенияЗагрузкиУстановкаНачнетсяАвтоматически;

            tpSelectDB.Text = Lang.ВыбратьБазуДанных;
            lblSelectDatabase.Text = Lang.ВыберитеБазуДанных;

            tpCreateDB.Text = Lang.СоздатьБазуДанных;

            krbOrganization.Values.ExtraText = Lang.ИзменениеОрганизации;
            krbOrganization.Values.Text = Lang.Organization;
            krbObjects.Values.ExtraText = Lang.ИзменениеОбъекта;
            krbObjects.Values.Text = Lang.Object;
            krbPartners.Values.ExtraText = Lang.ИзменениеПартнёра;
            krbPartners.Values.Text = Lang.Partner;
            krbUser.Values.ExtraText = Lang.ИзменениеПользователя;
            krbUser.Values.Text = Lang.User;

            lblDatabaseName.Text = Lang.ВведитеИмяБазыДанныхИНажмитеКнопкуСоздать;
            lblInfo.Text = Lang.ЗаполнитеПервоначальныеДанныеНижеВсеЭтиНастройкиВыСможетеСделатьПозднееИзИнтерфейсаПрограммы;
            btnTables.Values.ExtraText = Lang.ДобавлениеСтолов;
            btnTables.Values.Text = Lang.Tables;
            lblFrontInterface.Text = Lang.VisualStyleFront;
            btnCreate.Text = Lang.Create;
            chbIsFrontPC.Text = Lang.ФронтЧастьНаЭтомПК;

            chbOpenMasterDatabase.Text = Lang.IsOpenMasterDatabase;

            this.Text = Lang.МастерНастройкиБазыДанных;
            btnSave.Text = Lang.Save;
            btnSave.Refresh();
            // On the start tab the back button closes the wizard, and elsewhere it returns to the
            // start tab. btnBack_Click makes the same tab-name test, so the caption matches the
            // action.
            btnBack.Text = tcMain.SelectedTab.Name == "tpStart" ? Lang.Закрыть : Lang.Назад;
            btnBack.Refresh();
            lblCountry.Text = Lang.Country;
            btnBack.Refresh();
            lblLanguage.Text = Lang.Language;
            lblLanguage.Refresh();
        }

        /// <summary>
        /// Copies the saved connection settings into the fields and builds the front-interface
        /// choices. It then collapses rows 1 and 3 of tlpMain and shows the start tab.
        /// </summary>
        private void FMasterDataBase_Load(object sender, EventArgs e)
        {
            tbServer.Text = CurrentSettings_v2.ToSetting("ServerName");
            tbUser.Text = CurrentSettings_v2.ToSetting("DataBaseLogin");
            tbPassword.Text = CurrentSettings_v2.ToSetting("DataBasePassword");
            chbLocalDB.Checked = CurrentSettings_v2.ToSetting("UseLocalDB");
            chbAuthWindowUser.Checked = CurrentSettings_v2.ToSetting("IsAuthWindowUser");
            // The interface types are IDs 1 to 4 with translated names.
            // cbInterface_SelectionChangeCommitted compares these IDs with EFrontMode values.
            DataTable dtIntTypes = new DataTable();
            dtIntTypes.Columns.Add("ID", typeof(int));
            dtIntTypes.Columns.Add("Name");            
            dtIntTypes.Rows.Add(1, Lang.Shop);
            dtIntTypes.Rows.Add(2, Lang.OnDelivery);
            dtIntTypes.Rows.Add(3, Lang.Restaurant);
            dtIntTypes.Rows.Add(4, Lang.AtGame);            

            cbInterface.DataSource = dtIntTypes;
            cbInterface.ValueMember = "ID";
            cbInterface.DisplayMember = "Name";
            cbInterface.SelectedValue = CurrentSettings_v2.ToSetting("FrontMode");

            chbOpenMasterDatabase.Checked = CurrentSettings_v2.IsOpenMasterDatabase;

            dBName = CurrentSettings_v2.ToSetting("DatabaseName");
            // Rows 1 and 3 stay at zero height on the start tab. kbSelectDatabase_Click and
            // CreateDatabaseTab raise them to 70 and 20, and FirstTab sets them back to 0.
            tlpMain.RowStyles[1].Height = 0;
            tlpMain.RowStyles[3].Height = 0;
            tcMain.SelectedTab = tpStart;
        }

        /// <summary>
        /// Тест подключения к SQL
        /// </summary>
        private void btnTestDatabase_Click(object sender, EventArgs e)
        {
            // The Test button acts by tab. On the select tab it lists the server's databases, on
            // the create tab it only reports whether the server answers, and on any other tab it
            // does nothing.
            if (tcMain.SelectedTab == tpSelectDB)
            {
                string connectionString;
                // An empty database name gives a server-level connection string, so databases can
                // be listed before one is chosen.
                DatabaseManager.GetConnectionString(out connectionString, chbAuthWindowUser.Checked,
                chbLocalDB.Checked, tbUser.Text, tbPassword.Text, tbServer.Text, "");
                if (!databaseManager.TestConnection(connectionString, false, true))
                {
                    AppLogs.MessageLog(Lang.НетСоединенияССерверомMSSQL, ELogStatus.Warning);
                    return;
                }

                DataTable dtDatabases = DatabaseManager.GetDatabases(connectionString);
                // A null table ends the handler without clearing lbDatabases, so any earlier list
                // stays visible.
                if (dtDatabases == null)
                {
                    return;
                }
                lbDatabases.Items.Clear();
                foreach (DataRow row in dtDatabases.Rows)
                {
                    // Each row's "name" column becomes a list item. Selecting one sets dBName
                    // through lbDatabases_SelectedValueChanged.
                    lbDatabases.Items.Add(row["name"].ToString());
                }
            }
            else if (tcMain.SelectedTab == tpCreateDB)
            {
                string connectionString;
                DatabaseManager.GetConnectionString(out connectionString, chbAuthWindowUser.Checked,
                chbLocalDB.Checked, tbUser.Text, tbPassword.Text, tbServer.Text, "");
                if (!databaseManager.TestConnection(connectionString, false, true))
                {
                    AppLogs.MessageLog(Lang.НетСоединенияССерверомMSSQL, ELogStatus.Warning);
                    return;
                }
                AppLogs.MessageLog(Lang.СоединениеСMSSQLServerУстановлено, ELogStatus.Information);
                return;
            }
        }

        /// <summary>
        /// Проверка констант выбора базы данных
        /// </summary>
        private bool TestDatabase(string tmpDBName = "")
        {
            // Builds a connection string that includes tmpDBName and tests it. On success the
            // string is stored in CurrentSettings_v2.ConnectionString. On failure it logs a
            // warning and returns false without touching the settings.
            string connectionString;
            DatabaseManager.GetConnectionString(out connectionString,
                chbAuthWindowUser.Checked, chbLocalDB.Checked, tbUser.Text, tbPassword.Text,
                tbServer.Text, tmpDBName);
            if (!databaseManager.TestConnection(connectionString, false, true))
            {
                AppLogs.MessageLog(Lang.НетСоединенияССерверомMSSQL, ELogStatus.Warning, false);
                return false;
            }
            CurrentSettings_v2.ConnectionString = connectionString;
            return true;
        }


        /// <summary>
        /// With LocalDB checked, user and password are disabled, and so is the Windows-account
        /// checkbox. Without Windows authentication, the server field is also disabled. Unchecking
        /// LocalDB re-enables them, except that user and password stay disabled while Windows
        /// authentication is on.
        /// </summary>
        private void chbLocalDB_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAuthWindowUser.Checked)
            {
                lblUser.Enabled = false;
                tbUser.Enabled = false;
                lblPassword.Enabled = false;
                tbPassword.Enabled = false;
                chbAuthWindowUser.Enabled = !chbLocalDB.Checked;
            }
            else
            {
                lblUser.Enabled = !chbLocalDB.Checked;
                tbUser.Enabled = !chbLocalDB.Checked;
                lblServer.Enabled = !chbLocalDB.Checked;
                tbServer.Enabled = !chbLocalDB.Checked;
                lblPassword.Enabled = !chbLocalDB.Checked;
                tbPassword.Enabled = !chbLocalDB.Checked;
                chbAuthWindowUser.Enabled = !chbLocalDB.Checked;
            }
        }

        /// <summary>
        /// Скачать и установить  MS SQL Express
        /// </summary>
        private void btnDownLoad_Click(object sender, EventArgs e)
        {
            // A download already in progress blocks a second one, because url, file and webClient
            // are shared fields.
            if (isDownLoad)
            {
                return;
            }
            if (!Directory.Exists(Paths.PathDataApp + @"\DownLoad"))
            {
                Directory.CreateDirectory(Paths.PathDataApp + @"\DownLoad");
            }
            DownloadMSSQL();
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            try
            {
                // Speed is bytes received over elapsed seconds, in KB/s. For example, 2,048,000
                // bytes after 4 s gives 2,048,000 / 1024 / 4 = 500.00 КБ/с.
                if (this.labelX1.Text != (Convert.ToDouble(e.BytesReceived) / 1024d / sw.Elapsed.TotalSeconds).ToString("0"))
                {
                    this.labelX2.Text = (Convert.ToDouble(e.BytesReceived) / 1024d / sw.Elapsed.TotalSeconds).ToString("0.00") + " КБ/с";
                    this.labelX2.Refresh();
                }
                // The progress bar and percent label are written only when they change, which
                // avoids repainting on every progress event.
                if (this.progressBarX1.Value != e.ProgressPercentage)
                {
                    this.progressBarX1.Value = e.ProgressPercentage;
                }
                if (this.labelX1.Text != e.ProgressPercentage.ToString() + "%")
                {
                    this.labelX1.Text = e.ProgressPercentage.ToString() + "%";
                    this.labelX1.Refresh();
                }
                // Sizes are shown in megabytes with two decimals. For example, 5,242,880 bytes /
                // 1024 / 1024 gives "5.00".
                string send = (Convert.ToDouble(e.BytesReceived) / 1024d / 1024d).ToString("0.00");
                string total = (Convert.ToDouble(e.TotalBytesToReceive) / 1024d / 1024d).ToString("0.00");
                this.labelX3.Text = "Скачано " + send + " МБ из " + total + " МБ";
                this.labelX3.Refresh();
            }
            catch (Exception EX)
            {
                AppLogs.MessageLog(EX);
            }
        }

        /// <summary>
        /// Ends a download. On cancellation or error it resets the panel and flag and logs the
        /// cause. On success it marks the progress as complete and runs the installer.
        /// </summary>
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            AppLogs.MessageLog(string.Format(Lang.ЗавершеноСкачиваниеФайла, file));
            // FormClosed lets a download continue after the form closes. When it finishes, this
            // return keeps the handler from touching disposed controls.
            if (this.IsDisposed)
            {
                return;
            }
            if (e.Cancelled || e.Error != null)
            {
                pnlDownLoad.Visible = false;
                isDownLoad = false;
                // Detaching the handlers stops this client from calling back into the form.
                // Download attaches them again to its next client.
                webClient.DownloadProgressChanged -= webClient_DownloadProgressChanged;
                webClient.DownloadFileCompleted -= webClient_DownloadFileCompleted;
                // A cancelled download has no Error, so an OperationCanceledException is logged in
                // its place.
                AppLogs.MessageLog(e.Error ?? new OperationCanceledException());
                return;
            }
            progressBarX1.Value = 100;
            labelX1.Text = Lang.ЗагрузкаЗавершена;
            labelX1.Refresh();
            pnlDownLoad.Visible = false;
            isDownLoad = false;
            webClient.DownloadProgressChanged -= webClient_DownloadProgressChanged;
            webClient.DownloadFileCompleted -= webClient_DownloadFileCompleted;
            StartSetup();

        }

        /// <summary>
        /// Runs the downloaded file and blocks the UI thread until the installer exits. A file
        /// whose path contains "SQLBackupAndFTPSetup" leads back to the start tab. Both server
        /// installers lead to the create-database tab.
        /// </summary>
        private void StartSetup()
        {
            try
            {
                mYproces = new Process();
                mYproces.StartInfo.FileName = file;
                mYproces.Start();
                mYproces.WaitForExit();

                if (file.Contains("SQLBackupAndFTPSetup"))
                {
                    FirstTab();
                }
                else
                {
                    CreateDatabaseTab();
                }
            }
            catch (Exception ex)
            {
                // A failure to start or wait for the installer is logged as a warning, and the
                // wizard stays on its current tab.
                AppLogs.MessageLog(ex, Lang.ОшибкаВозниклаПриУстановкеСкачанногоФайла, ELogStatus.Warning, true, false);
            }
        }

        /// <summary>
        /// Начать скачивание программы установки SQL Backup and FTP
        /// </summary>
        private void DownLoadFileBackUpSetup()
        {
            url = urlSQLBackupAndFTPSetup;
            file = Paths.PathDataApp + fileSQLBackupAndFTPSetup;
            Download();
        }

        /// <summary>
        /// Начать скачивание программы установки MS SQL LocalDB
        /// </summary>
        private void DownloadLocalDB()
        {
            if (Environment.Is64BitOperatingSystem)
            {
                url = urlSqlLocalDB;
                file = Paths.PathDataApp + fileSqlLocalDB;
            }
            else
            {
                url = urlSqlLocalDB_x86;
                file = Paths.PathDataApp + fileSqlLocalDB_x86;
            }
            Download();
        }

        /// <summary>
        /// Начать скачивание программы установки MS SQL Express
        /// </summary>
        private void DownloadMSSQL()
        {
            // Chooses the 64-bit or 32-bit server installer by operating system bitness, then
            // starts the shared download routine.
            if (Environment.Is64BitOperatingSystem)
            {
                url = urlTeltaRexSetup_MS_SQL_2014_x64;
                file = Paths.PathDataApp + fileTeltaRexSetup_MS_SQL_2014_x64;
            }
            else
            {
                url = urlTeltaRexSetup_MS_SQL_2014_x86;
                file = Paths.PathDataApp + fileTeltaRexSetup_MS_SQL_2014_x86;
            }
            Download();
        }

        /// <summary>
        /// Starts the asynchronous download of url into file. It sets isDownLoad first so the
        /// buttons refuse a second request, and shows pnlDownLoad for progress.
        /// </summary>
        private void Download()
        {
            isDownLoad = true;
            Uri addr = new Uri(url);
            AppLogs.MessageLog(string.Format(Lang.НачатоСкачиваниеФайла, file), ELogStatus.Information, false);
            webClient = new WebClient();
            // The download runs in the background. Completion arrives in
            // webClient_DownloadFileCompleted, which clears isDownLoad.
            webClient.DownloadFileAsync(addr, file);
            webClient.DownloadProgressChanged += webClient_DownloadProgressChanged;
            webClient.DownloadFileCompleted += webClient_DownloadFileCompleted;
            sw.Start();
            pnlDownLoad.Visible = true;
        }

        /// <summary>
        /// Проверка константы выбора базы данных
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {

            // Tests a connection that includes dBName. On success TestDatabase has already stored
            // the connection string in CurrentSettings_v2.
            if (!TestDatabase(dBName))
            {
                // When the connection fails, Yes closes the wizard with Cancel and nothing is
                // saved. No keeps the wizard open.
                if (MessageBox.Show(Lang.ПодключениеКБазеДанныхНеВыполненоВыТочноХотитеВыйтиИзМастера,
                                        Lang.Внимание, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                DialogResult = DialogResult.Cancel;
                return;
            }

            // The save goes ahead only when CheckWhoseDatabase accepts the database. Otherwise a
            // warning is shown and the form stays open.
            if (!DatabaseManager.CheckWhoseDatabase(dBName, chbAuthWindowUser.Checked, chbLocalDB.Checked, tbUser.Text, tbPassword.Text, tbServer.Text))
            {
                AppLogs.MessageLog(Lang.ВыбраннаяБазаНеПринадлежитКПрограммнымПродуктамMiDays, ELogStatus.Warning);
                return;
            }
            // Country and language are kept in memory and also written as settings. The final
            // false argument is passed to every SetSetting here.
            CurrentSettings_v2.Country = (int)cbSelectCountry.SelectedValue;
            CurrentSettings_v2.SetSetting("Country", CurrentSettings_v2.Country, false);
            CurrentSettings_v2.Language = (int)cbSelectLanguage.SelectedValue;
            CurrentSettings_v2.SetSetting("Language", CurrentSettings_v2.Language, false);

            CurrentSettings_v2.DatabaseName = dBName;
            // Booleans are stored as "1" or "0": Convert.ToInt32(true) is 1, and ToString gives
            // "1".
            CurrentSettings_v2.SetSetting("IsOpenMasterDatabase", Convert.ToInt32(chbOpenMasterDatabase.Checked).ToString(), false);
            CurrentSettings_v2.SetSetting("ServerName", tbServer.Text, false);
            CurrentSettings_v2.SetSetting("DatabaseName", dBName, false);
            CurrentSettings_v2.SetSetting("DataBaseLogin", tbUser.Text, false);
            CurrentSettings_v2.SetSetting("DataBasePassword", tbPassword.Text, false);
            CurrentSettings_v2.SetSetting("UseLocalDB", Convert.ToInt32(chbLocalDB.Checked).ToString(), false);
            CurrentSettings_v2.SetSetting("IsAuthWindowUser", Convert.ToInt32(chbAuthWindowUser.Checked).ToString(), false);

            // When Setting.Save fails the form stays open. The in-memory CurrentSettings_v2 values
            // set above are not rolled back.
            if (!Setting.Save())
            {
                return;
            }
            // Setting DialogResult closes the dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Создать и настроить базу данных
        /// </summary>
        private bool CreateDataBase()
        {
            //test create DB
            if (string.IsNullOrWhiteSpace(tbNameBase.Text))
            {
                // A blank or whitespace-only name stops creation before any server call.
                AppLogs.MessageLog(Lang.НеВведеноИмяБазыДанныхПродолжениеНевозможно, ELogStatus.Warning);
                return false;
            }

            // A name that begins with a digit is rejected. For example, "1shop" fails and "shop1"
            // passes.
            if (char.IsDigit(tbNameBase.Text[0]))
            {
                AppLogs.MessageLog(Lang.ПервыйСимволИмениБазыДанныхНеМожетБытьЧисломПродолжениеНевозможно, ELogStatus.Warning);
                return false;
            }

            string connectionString;
            // The server is tested without a database name, because the database does not exist
            // yet.
            DatabaseManager.GetConnectionString(out connectionString, chbAuthWindowUser.Checked,
                        chbLocalDB.Checked, tbUser.Text, tbPassword.Text, tbServer.Text, "");
            if (!databaseManager.TestConnection(connectionString, false, true))
            {
                AppLogs.MessageLog(Lang.НетСоединенияССерверомMSSQL, ELogStatus.Warning);
                // Each failure hides the Save button, so a database that failed creation cannot be
                // saved as the target.
                btnSave.Visible = false;
                return false;
            }

            // Country and language are set in memory only here. btnOK_Click is what writes them to
            // settings.
            CurrentSettings_v2.Country = (int)cbSelectCountry.SelectedValue;
            CurrentSettings_v2.Language = (int)cbSelectLanguage.SelectedValue;

            //create DB
            if (!databaseManager.CreateDataBase(connectionString, tbNameBase.Text))
            {
                AppLogs.MessageLog(Lang.НеУспешноеСозданиеБазыДанныхОбратитесьКТехническомуСпециалисту, ELogStatus.Warning);
                btnSave.Visible = false;
                return false;
            }
            // After creation the connection string is rebuilt with the new database name. Table
            // creation and the later steps then run inside that database.
            DatabaseManager.GetConnectionString(out connectionString, chbAuthWindowUser.Checked,
                        chbLocalDB.Checked, tbUser.Text, tbPassword.Text, tbServer.Text, tbNameBase.Text);
            //create tables
            if (!databaseManager.CreateTables(connectionString, tbNameBase.Text))
            {
                AppLogs.MessageLog(Lang.НеУспешноеСозданиеБазыДанныхОбратитесьКТехническомуСпециалисту, ELogStatus.Warning);
                btnSave.Visible = false;
                return false;
            }
            // The objects and the version entry that the save's check (CheckWhoseDatabase) reads.
            databaseManager.VerifyingObjectsDB(connectionString);
            // The results of these two calls are not checked, so creation still reports success
            // whatever they do.
            databaseManager.BackupServices(connectionString);
            CurrentSettings_v2.ConnectionString = connectionString;
            // Storing the new name in dBName lets btnOK_Click save this database without a
            // selection in lbDatabases.
            dBName = tbNameBase.Text;
            return true;
        }

        /// <summary>
        /// Создаём новую базу данных
        /// </summary>
        private void btnCreate_Click(object sender, EventArgs e)
        {
            // After a successful creation, this reveals the initial-data controls. It loads users,
            // partners, organizations and objects into the TeltaRexData caches and shows each
            // entry with ID 1 on its button.
            if (!CreateDataBase())
            {
                return;
            }
            AppLogs.MessageLog(string.Format(Lang.БазаДанныхУспешноСоздана, dBName), ELogStatus.Information);
            lblInfo.Visible = true;
            chbIsFrontPC.Visible = true;

            flpButtons.Visible = true;
            User_v3.GetUsers();
            Partner_v3.GetAll();
            Organization_v3.GetOrganizations();
            Object_v3.GetObjects();
            // Each button shows the entry with ID 1, the same entry krb_Click opens for editing.
            krbObjects.Values.ExtraText = TeltaRexData.Objects.FirstOrDefault(x => x.ID == 1).DisplayName;
            krbUser.Values.ExtraText = TeltaRexData.Users.FirstOrDefault(x => x.ID == 1).DisplayName;
            krbOrganization.Values.ExtraText = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == 1).DisplayName;
            krbPartners.Values.ExtraText = TeltaRexData.Partners.FirstOrDefault(x => x.ID == 1).DisplayName;
            // Save becomes available only after creation succeeds. Saving then goes through
            // btnOK_Click with the new dBName.
            btnSave.Visible = true;
        }

        private void chbIsFrontPC_CheckedChanged(object sender, EventArgs e)
        {
            pnlInterface.Visible = chbIsFrontPC.Checked;
        }

        /// <summary>
        /// Dispatches on the sender's Tag: 1 organization, 2 object, 3 partner, 4 user. Each case
        /// reloads its cache, takes the entry with ID 1, and returns if that entry is missing.
        /// After the editor returns OK it refreshes the button caption. Any other Tag does nothing.
        /// </summary>
        private void krb_Click(object sender, EventArgs e)
        {
            // dynamic lets one variable hold each entity type. It also lets the Object_v2 members
            // used in case 2 be resolved at run time.
            dynamic data = null;
            switch (Convert.ToInt32(((Control)sender).Tag))
            {
                case 1:
                    Organization_v3.GetOrganizations();
                    data = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == 1);
                    if (data == null)
                    {
                        return;
                    }

                    if (new FOrganizationsEdit(data, TypesChanges.Create).ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    krbOrganization.Values.ExtraText = TeltaRexData.Organizations.FirstOrDefault(
                        x => x.ID == 1).DisplayName;
                    break;

                case 2:
                    Object_v3.GetObjects();
                    data = TeltaRexData.Objects.FirstOrDefault(o => o.ID == 1);
                    if (data == null)
                    {
                        return;
                    }
                    // Objects are edited as an Object_v2 built from the ID and a fresh object
                    // list. Find looks the record up through a BindingSource, and an empty Code
                    // after Find stops the edit.
                    data = new Object_v2 { ID = data.ID, CacheData = Object_v2.GetObjects() };
                    data.Find(new BindingSource(data.CacheData, null));
                    if (data.Code == string.Empty)
                    {
                        return;
                    }

                    if (new FObjectsEdit(data, TypesChanges.Create).ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    // The object edit works on an Object_v2 copy, so the Object_v3 cache is
                    // reloaded before the caption reads the new name.
                    Object_v3.GetObjects();
                    krbObjects.Values.ExtraText = TeltaRexData.Objects.FirstOrDefault(
                        x => x.ID == 1).DisplayName;
                    break;

                case 3:
                    Partner_v3.GetAll();
                    data = TeltaRexData.Partners.FirstOrDefault(o => o.ID == 1);
                    if (data == null)
                    {
                        return;
                    }
                    if (new FPartnersEdit(data, TypesChanges.Create).ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    krbPartners.Values.ExtraText = TeltaRexData.Partners.FirstOrDefault(
                        x => x.ID == 1).DisplayName;
                    break;

                case 4:
                    User_v3.GetUsers();
                    data = TeltaRexData.Users.FirstOrDefault(o => o.ID == 1);
                    if (data == null)
                    {
                        return;
                    }
                    if (new FUsersEdit(data, TypesChanges.Create).ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                    krbUser.Values.ExtraText = TeltaRexData.Users.FirstOrDefault(x => x.ID == 1).DisplayName;
                    break;
            }
        }

        private void btnTables_Click(object sender, EventArgs e)
        {
            // Opens the dictionary editor on the Tables data type. btnTables is visible only for
            // the restaurant and game front modes.
            new FDictionary("", "",false) { TypeData = (int)ECodeDataType.Tables }.ShowDialog(this);
        }

        /// <summary>
        /// Скачать и установить программу SQL Backup and FTP
        /// </summary>
        private void btnSQLAndFTP_Click(object sender, EventArgs e)
        {
            if (isDownLoad)
            {
                return;
            }
            if (!Directory.Exists(Paths.PathDataApp + "\\DownLoad"))
            {
                Directory.CreateDirectory(Paths.PathDataApp + "\\DownLoad");
            }
            DownLoadFileBackUpSetup();
        }

        /// <summary>
        /// Closing only logs that an unfinished download will continue. The WebClient is not
        /// stopped, and the completion handler's IsDisposed check then skips the UI updates.
        /// </summary>
        private void FMasterDataBase_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isDownLoad)
            {
                AppLogs.MessageLog(Lang.СкачиваниеНеЗавершеноБудетПродолженоВФоновомРежиме);
            }
        }
        private void cbInterface_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (cbInterface.SelectedValue == null)
            {
                return;
            }
            // Table setup applies only when the selected ID equals EFrontMode.AtGame or
            // EFrontMode.Restaurant. Every other interface hides the button.
            btnTables.Visible = ((int)cbInterface.SelectedValue == (int)CurrentSettings_v2.EFrontMode.AtGame) ||
                ((int)cbInterface.SelectedValue == (int)CurrentSettings_v2.EFrontMode.Restaurant);
        }

        /// <summary>
        /// Shows the two server-install buttons with their help buttons and collapses row 2 of
        /// tlpDownload. FirstTab later restores all three rows to 32.
        /// </summary>
        private void kbFirstInstall_Click(object sender, EventArgs e)
        {
            tcMain.SelectedTab = tpDownLoad;
            btnDownLoad.Visible = true;
            btnDownloadLocalDB.Visible = true;
            btnHelpLocalDB.Visible = true;
            btnHelpMSSQL.Visible = true;
            tlpDownload.RowStyles[2].Height = 0;
            btnBack.Text = "Назад";
        }

        private void kbSelectDatabase_Click(object sender, EventArgs e)
        {
            tcMain.SelectedTab = tpSelectDB;
            // Reveals rows 1 and 3 of tlpMain, which Load and FirstTab keep at zero height.
            tlpMain.RowStyles[1].Height = 70;
            tlpMain.RowStyles[3].Height = 20;
            btnBack.Text = "Назад";
        }

        private void kbCreateDatabase_Click(object sender, EventArgs e)
        {
            CreateDatabaseTab();
        }

        /// <summary>
        /// The tab name decides the action. On the start tab the wizard closes with Cancel, and
        /// elsewhere FirstTab resets the layout and returns to the start tab.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab.Name == "tpStart")
            {
                DialogResult = DialogResult.Cancel;
            }
            else
            {
                FirstTab();
            }
        }

        /// <summary>
        /// Вкладка создания БД
        /// </summary>
        private void CreateDatabaseTab()
        {
            tcMain.SelectedTab = tpCreateDB;
            tlpMain.RowStyles[1].Height = 70;
            tlpMain.RowStyles[3].Height = 20;
            btnBack.Text = Lang.Назад;
        }

        /// <summary>
        /// Возвращение к первой вкладке
        /// </summary>
        private void FirstTab()
        {
            // Restores the start state. It hides every download and help button and Save,
            // collapses tlpMain rows 1 and 3, resets the tlpDownload rows to 32, and clears the
            // database list.
            tlpDownload.RowStyles[0].Height = 0;
            btnSQLAndFTP.Visible = false;
            btnDownLoad.Visible = false;
            btnDownloadLocalDB.Visible = false;
            btnHelpLocalDB.Visible = false;
            btnHelpMSSQL.Visible = false;
            btnHelpBackup.Visible = false;
            btnBack.Text = Lang.Закрыть;
            btnSave.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            tlpMain.RowStyles[3].Height = 0;
            tlpDownload.RowStyles[0].Height = 32;
            tlpDownload.RowStyles[1].Height = 32;
            tlpDownload.RowStyles[2].Height = 32;
            lbDatabases.Items.Clear();
            tcMain.SelectedTab = tpStart;
        }

        /// <summary>
        /// Выбрана существуюющая базы
        /// </summary>
        private void lbDatabases_SelectedValueChanged(object sender, EventArgs e)
        {
            // The ?. gives null when nothing is selected. Save is then hidden, so an empty name
            // cannot reach btnOK_Click.
            dBName = lbDatabases.SelectedItem?.ToString();
            btnSave.Visible = !string.IsNullOrWhiteSpace(dBName);
        }

        /// <summary>
        /// Shows only the backup-installer button and its help button. Rows 0 and 1 of tlpDownload
        /// are collapsed so the backup row stays.
        /// </summary>
        private void kbSqlBackup_Click(object sender, EventArgs e)
        {
            tcMain.SelectedTab = tpDownLoad;
            btnSQLAndFTP.Visible = true;
            btnHelpBackup.Visible = true;
            tlpDownload.RowStyles[0].Height = 0;
            tlpDownload.RowStyles[1].Height = 0;
            btnBack.Text = "Назад";
        }

        /// <summary>
        /// Mirrors chbLocalDB_CheckedChanged. Under LocalDB the credential fields stay disabled.
        /// Otherwise they are disabled exactly when Windows authentication is checked.
        /// </summary>
        private void chbAuthWindowUser_CheckedChanged(object sender, EventArgs e)
        {
            if (chbLocalDB.Checked)
            {
                lblUser.Enabled = false;
                tbUser.Enabled = false;
                lblPassword.Enabled = false;
                tbPassword.Enabled = false;
            }
            else
            {
                lblUser.Enabled = !chbAuthWindowUser.Checked;
                tbUser.Enabled = !chbAuthWindowUser.Checked;
                lblPassword.Enabled = !chbAuthWindowUser.Checked;
                tbPassword.Enabled = !chbAuthWindowUser.Checked;
            }
        }

        private void btnHelpMSSQL_Click(object sender, EventArgs e)
        {
            // Each help button opens FAssistent with a Lang text describing its option, passing
            // the form's Name.
            FAssistent fassistent = new FAssistent(Lang.ВозможностиMSSQLServer2014Express, Name, true);
            fassistent.ShowDialog(this);
        }

        private void btnHelpLocalDB_Click(object sender, EventArgs e)
        {
            FAssistent fassistent = new FAssistent(Lang.ВозможностиMSSQLLocalDB2014, Name, true);
            fassistent.ShowDialog(this);
        }

        private void btnHelpBackup_Click(object sender, EventArgs e)
        {
            FAssistent fassistent = new FAssistent(Lang.ВозможностиУтилитыSQLBackupAndFTP, Name, true);
            fassistent.ShowDialog(this);
        }

        private void btnDownloadLocalDB_Click(object sender, EventArgs e)
        {
            if (isDownLoad)
            {
                return;
            }
            if (!Directory.Exists(Paths.PathDataApp + @"\DownLoad"))
            {
                Directory.CreateDirectory(Paths.PathDataApp + @"\DownLoad");
            }
            DownloadLocalDB();
        }

        /// <summary>
        /// Switches the UI culture of the current thread to the selected language, then rebuilds
        /// the country names and recaptions the form through TranslateUI.
        /// </summary>
        private void cbSelectLanguage_SelectionChangeCommitted(object sender, EventArgs e)
        {
            switch ((LANGUAGE)((ItemSimple)cbSelectLanguage.SelectedItem).ID)
            {
                case LANGUAGE.Русский:
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ru-RU");
                    break;
                case LANGUAGE.Български:
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("bg-BG");
                    break;
                case LANGUAGE.English:
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en-US");
                    break;
                case LANGUAGE.ქართული:
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("ka-GE");
                    break;
            }
            countries.Clear();
            // The index is read before unbinding because unbinding resets the selection. For
            // example, with Беларусь at index 1, the same country stays selected after the
            // rebuild.
            var index = cbSelectCountry.SelectedIndex;
            // Clearing DataSource first makes the combo box bind again when the same countries
            // list instance is assigned back.
            cbSelectCountry.DataSource = null;
            countries.Add(new ItemSimple((int)COUNTRY.Россия, Lang.Россия));
            countries.Add(new ItemSimple((int)COUNTRY.Беларусь, Lang.Беларусь));
            countries.Add(new ItemSimple((int)COUNTRY.Болгария, Lang.Болгария));
            countries.Add(new ItemSimple((int)COUNTRY.Грузия, Lang.Грузия));
            countries.Add(new ItemSimple((int)COUNTRY.Казахстан, Lang.Казахстан));
            cbSelectCountry.DataSource = countries;
            cbSelectCountry.ValueMember = "ID";
            cbSelectCountry.DisplayMember = "Name";
            cbSelectCountry.SelectedIndex = index;

            TranslateUI();
        }

        /// <summary>
        /// Creates the database, loads the entity caches and makes the first user the active user.
        /// It then runs FStepMaster modally and saves through btnOK_Click, which closes the wizard
        /// with OK if the checks pass.
        /// </summary>
        private void btnCreateDBAndStepMaster_Click(object sender, EventArgs e)
        {
            if (!CreateDataBase())
            {
                return;
            }
            User_v3.GetUsers();
            Partner_v3.GetAll();
            Organization_v3.GetOrganizations();
            Object_v3.GetObjects();
            CurrentSettings_v2.ActiveUser = TeltaRexData.Users.FirstOrDefault();

            FStepMaster f = new FStepMaster();
            f.ShowDialog();
            AppLogs.MessageLog(string.Format(Lang.БазаДанныхУспешноСоздана, dBName), ELogStatus.Information);
            // Reuses the Save handler with null arguments, which it does not read, so the new
            // database goes through the same checks and settings writes.
            btnOK_Click(null, null);

        }
    }
}
