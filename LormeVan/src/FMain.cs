/*
 * The main window hosts every other form as an MDI child and coordinates start-up, user switching
 * and shutdown. On Load it tests the database connection, verifies database objects, logs the user
 * in and checks the license, then calls LoadConfigurationUser. That method refills the shared
 * CurrentSettings_v2.dsGlobalData, creates methodsConfiguration, and rebuilds the reports menu,
 * the exchanges menu and menu visibility before opening the start module. Menu items and
 * fast-panel buttons carry a string Tag that handlers parse into an operation type, a dictionary
 * type or a report file name. Items dragged onto tsPanelFastButton are mirrored in bsFastButtons,
 * which Serializing saves and Deserializing restores. Most openers do nothing while a form named
 * FShopStatic is open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LormeVan.Properties;
using System.Diagnostics;
using AutoUpdaterDotNET;
using Newtonsoft.Json;
using System.IO;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.TelraTix;
using LormeVan.Database;
using LormeVan.DeviceManager;
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.DialogForms;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.TeltaRex.FormsOperations;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.TeltaRex.Modules.EGAIS;
using LormeVan.TeltaRex.Modules.Export1C_Renridex;
using LormeVan.TeltaRex.Modules.ImportExcel;
using LormeVan.TeltaRex.Modules.KUDiR;
using LormeVan.TeltaRex.Modules.LabelManager;
using LormeVan.TeltaRex.Modules.Packing;
using LormeVan.TeltaRex.Settings;
using LormeVan.Modules.TelraTix;
using LormeVan.UI;

namespace LormeVan
{
    /// <summary>
    /// Основная форма для магазина
    /// </summary>
    public partial class FMain : Form
    {
        /// <summary>
        /// Built by FillDataSet over the Configuration table and null until that has run, so every
        /// GetValue and GetKeyValue call in this class depends on LoadConfigurationUser having
        /// completed at least once.
        /// </summary>
        private MethodsConfiguration methodsConfiguration;
        /// <summary>
        /// This instance serves only the connection test in ChangeUser; FMain_Load calls the static
        /// DatabaseManager.TestConnection instead.
        /// </summary>
        private DatabaseManager databaseManager = new DatabaseManager();
        /// <summary>
        /// Command-line arguments, kept for FGodMode and for matching a report template's Special
        /// value in LoadFavoritesReports.
        /// </summary>
        private string[] argsStart;
        /// <summary>
        /// Holds one ListValue per fast-panel entry: Name is the button text, Value is its Tag (a
        /// report file name or a keyword such as "Goods"), ValueAdv is the display style as an
        /// integer string, and IsVisible marks whether a button should exist.
        /// </summary>
        private BindingSource bsFastButtons = new BindingSource();
        
        /// <summary>
        /// Only stores the arguments and builds the controls; data loading waits for the Load
        /// event.
        /// </summary>
        public FMain(string[] args)
        {
            argsStart = args;
            InitializeComponent();
        }

        /// <summary>
        /// KeyPreview is set on the form, so these shortcuts reach the main window even while an
        /// MDI child has focus; the base call runs first so attached KeyDown handlers such as
        /// FMain_KeyDown still fire.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // For the Ctrl shortcuts M, O, U, R and F6 without Alt, nothing happens while
            // FShopStatic is open, since the shop check returns before the switch.
            if (e.Control && !e.Alt &&
               (e.KeyCode == Keys.M || e.KeyCode == Keys.O || e.KeyCode == Keys.U || e.KeyCode == Keys.R || e.KeyCode == Keys.F6))
            {
                //Проверка на наличии уже открытого режима "Магазин"
                if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic")) return;

                switch (e.KeyCode)
                {
                    case Keys.M:
                        OpenDocuments();
                        break;

                    case Keys.O:
                        ChangeDatabase();
                        break;

                    // Same sequence as the menu handler: save the panel and window layout, log in
                    // again, then rebuild the panel from what was just saved.
                    case Keys.U:
                        Serializing();
                        ChangeUser();
                        Deserializing();
                        break;

                    case Keys.R:
                        OpenPriceRules();
                        break;

                    case Keys.F6:
                        // Ctrl+F6 is swallowed here so no KeyPress follows it.
                        e.SuppressKeyPress = true;
                        break;

                    default:
                        break;
                }
            }
            else if (e.Control && e.Alt && e.Shift && e.KeyCode == Keys.Q)
            {
                // The Ctrl+Alt+Shift+Q path opens FGodMode directly only for role 1; any other
                // user must pass a second authorization, and the role it returns must also be 1. A
                // cancelled dialog just returns, and a wrong role logs a warning.
                if (CurrentSettings_v2.ActiveUser.RoleID != 1)
                {
                    int roleid = CurrentSettings_v2.ActiveUser.RoleID;
                    using (FAuthorization fAuthorization = new FAuthorization(CurrentSettings_v2.dsGlobalData, true))
                    {
                        if (fAuthorization.ShowDialog(this) != DialogResult.OK) return;
                        roleid = fAuthorization.AccessRoleID;
                    }
                    if (roleid != 1)
                    {
                        AppLogs.MessageLog("Не достаточно прав для запуска #$%^&", ELogStatus.Warning, true);
                        return;
                    }
                }

                // The start arguments are handed over unchanged.
                FGodMode fGodMode = new FGodMode(argsStart);
                fGodMode.ShowDialog(this);
            }
            else if (e.Control && e.KeyCode == Keys.S)
            {
                // Ctrl+S and Ctrl+P reuse the menu handler and pass the menu item itself, so its
                // Tag ("Goods" or "Partners") picks the dictionary type; the null event argument
                // is never read.
                OpenDictionary_Click(tsmiGoods, null);
            }
            else if (e.Control && e.KeyCode == Keys.P)
            {
                OpenDictionary_Click(tsmiPartners, null);
            }
            else if (!e.Control && e.KeyCode == Keys.F2)
            {
                // F2 does nothing while a form named FScheduler is open; F3 and F5 have no such
                // check, although NewOperation_Click still refuses every operation while the shop
                // is open.
                if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FScheduler")) return;
                NewOperation_Click(tsmiSale, null);
            }
            else if (!e.Control && e.KeyCode == Keys.F3)
            {
                NewOperation_Click(tsmiPurchase, null);
            }
            else if (!e.Control && e.KeyCode == Keys.F5)
            {
                NewOperation_Click(tsmiTransfer, null);
            }
        }

        /// <summary>
        /// The three chords are Ctrl+Tab, Ctrl+F6 and Alt+F4. Returning true while FShopStatic is
        /// open marks them handled, so they cannot switch windows or close the form. The comparison
        /// is exact, so Ctrl+Shift+Tab is not in the list and passes to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var keys = new[] { Keys.Tab | Keys.Control, Keys.F6 | Keys.Control, Keys.F4 | Keys.Alt };

            if (keys.Contains(keyData))
            {
                //Проверка на наличии уже открытого режима "Магазин"
                if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic")) return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region Сервисные

        /// <summary>
        /// Загрузка первоначальных настроек приложения
        /// </summary>
        /// <param name="reload">Очищает таблицу и заново заполняет</param>
        private void FillDataSet(bool reload)
        {
            // On reload every table keeps its schema but loses its rows, except the table named
            // after ECodeDataType.Type_SettingApp. Users and organizations are then fetched again;
            // without reload they are not fetched here, and UserLogin loads users before login.
            if (reload)
            {
                // Удаляем все таблицы из DataSet
                foreach (DataTable dt in CurrentSettings_v2.dsGlobalData.Tables)
                {
                    if (dt.TableName == ECodeDataType.Type_SettingApp.ToString()) continue;
                    dt.Rows.Clear();
                }
                User_v3.GetUsers();
                
                Organization_v3.GetOrganizations();
            }

            // Configuration, objects and price groups are reloaded on every call, whether or not
            // reload is set.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);

            Object_v3.GetObjects();
            PricesGroups.FillPricesGroups();

            // The view shows shared rows plus the active user's own rows: for user ID 5 the filter
            // reads "UserID=0 OR UserID=5". Sorting by KeyName gives MethodsConfiguration an
            // ordered list to look keys up in.
            BindingSource bsConfiguration = new BindingSource
            {
                DataSource = CurrentSettings_v2.dsGlobalData.Tables["Configuration"],
                Sort = "KeyName",
                Filter = $"UserID=0 OR UserID={CurrentSettings_v2.ActiveUser.ID}"
            };
            // Replaces any earlier instance, so lookups made after a user change see only the new
            // user's rows.
            methodsConfiguration = new MethodsConfiguration(bsConfiguration);

            // Hot keys are read from the dataset after configuration has been refilled.
            AppSettings.GetHotKeys(CurrentSettings_v2.dsGlobalData, false);
        }

        /// <summary>
        /// Собираем основное меню
        /// </summary>
        private void GeneratedMainMenu()
        {
            // Only top-level MenuStrip items are handled here; submenus go through FillChildMenu.
            // Separators are skipped by the type test.
            object temp;
            foreach (ToolStripItem item in msMain.Items)
            {
                if (item is ToolStripMenuItem)
                {
                    // With no configured exchanges, the Exchanges item is hidden and `continue`
                    // skips both its configuration lookup and its submenu.
                    if (item.Name == "tsmiExchanges")
                    {
                        List<ExchangeOptions> exchanges = DeviceManager.ExchangeCommon.GetExchanges();
                        if (exchanges == null || exchanges.Count == 0)
                        {
                            item.Visible = false;
                            continue;
                        }
                    }

                    // A configuration value keyed by the item's Name decides visibility. A missing
                    // key shows the item. A present value goes through bool.TryParse, so "True"
                    // shows it, while "1" or any unparsable text leaves result false and hides it.
                    temp = methodsConfiguration.GetKeyValue(item.Name);
                    if (temp != null)
                    {
                        bool result;
                        bool.TryParse(temp.ToString(), out result);
                        item.Visible = result;
                    }
                    else
                    {
                        item.Visible = true;
                    }

                    FillChildMenu(((ToolStripMenuItem) item).DropDownItems);
                }
            }

            //Скрываем пункты связанные с [MelneRex]
            if (CurrentSettings_v2.IsTelraTix)
            {
                tsmiTelraTix.Visible = true;
                tsmiTelraTixLogistReport.Visible = true;
                tsmiTelraTixTransfer.Visible = true;
            }
            else
            {
                tsmiTelraTix.Visible = false;
                tsmiTelraTixLogistReport.Visible = false;
                tsmiTelraTixTransfer.Visible = false;
            }

            // Outside COUNTRY.Россия the export item is hidden even if configuration enables it;
            // for that country the configuration value from FillChildMenu stands.
            if ((COUNTRY)CurrentSettings_v2.Country == COUNTRY.Россия) return;
            tsmiExport1CRenridex.Visible = false;
        }

        /// <summary>
        /// Заполняем подменю
        /// </summary>
        /// <param name="item"></param>
        private void FillChildMenu(ToolStripItemCollection item)
        {
            // Applies the same visibility rule as the top level to a submenu and recurses into
            // each menu item's own drop-down. Each level has its own catch, so an exception stops
            // only the rest of the collection in which it was thrown and is logged.
            try
            {
                foreach (ToolStripItem i in item)
                {
                    if (i is ToolStripMenuItem)
                    {
                        var temp = methodsConfiguration.GetKeyValue(i.Name);
                        if (temp != null)
                        {
                            bool result;
                            bool.TryParse(temp.ToString(), out result);
                            i.Visible = result;
                        }
                        else
                        {
                            i.Visible = true;
                        }

                        FillChildMenu(((ToolStripMenuItem) i).DropDownItems);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        private void FMain_Load(object sender, EventArgs e)
        {
            // The splash is shown and DoEvents lets it paint before the blocking database checks.
            FSplashScreen fSplashScreen = new FSplashScreen();
            fSplashScreen.Show();
            Application.DoEvents();
            
            // If the connection works but VerifyingObjectsDB fails, the settings dialog opens and
            // Load returns early, which also skips Deserializing and the update check.
            if (DatabaseManager.TestConnection())
            {
                if (!DatabaseManager.VerifyingObjectsDB())
                {
                    fSplashScreen.Close();
                    OpenOptionsSpecial();
                    return;
                }

                // In price-checker mode the main window never logs a user in: the checker runs
                // modally and the application exits when it closes.
                if (CurrentSettings_v2.IsPriceChecker)
                {
                    fSplashScreen.Close();
                    using (FPriceChecker fPriceChecker = new FPriceChecker(CurrentSettings_v2.dsGlobalData))
                    {
                        fPriceChecker.ShowDialog();
                        Application.Exit();
                    }
                    return;
                }

                // A cancelled or failed login ends the application before any user configuration
                // is loaded.
                if (!UserLogin())
                {
                    Application.Exit();
                    return;
                }

                fSplashScreen.Close();
                // User configuration is loaded before the license check, so the menus and the
                // start module already exist when the license prompt appears.
                LoadConfigurationUser();
                
                //Проверка лицензии
                string InfoLicense;
                // InfoLicense is filled by the check and written into the login log record further
                // down. On a failed check, No exits and Yes opens FLicense; whatever that dialog
                // returns, start-up continues.
                if (!Licensing.CheckLicense(out InfoLicense))
                {
                    if (MessageBox.Show(@"Проверка лицензии завершилась не успешно. Хотите проверить данные лицензии?",
                            "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        Application.Exit();
                        return;
                    }

                    FLicense fLicense = new FLicense();
                    fLicense.ShowDialog();
                }

                //Запись в журнал информации о вошедшем пользователе
                ApplicationLog.AddRecord($"Пользователь выполнил вход в программу [{CurrentSettings_v2.SoftwareVersion} ({InfoLicense})]",
                    ELogStatus.Information, "TeltaRex Commerce");
            }
            else
            {
                // This branch has no return, so after the settings dialog closes, execution goes
                // on to Deserializing, the front-mode labels and the update check.
                AppLogs.MessageLog(Translate.GetString("strConnectionDatabaseFalse"), ELogStatus.Warning, true);
                fSplashScreen.Close();
                OpenOptionsSpecial();
            }

            // Restores the saved window bounds and fast buttons; it runs after
            // LoadConfigurationUser, which reads the Configuration rows through
            // methodsConfiguration.
            Deserializing();

            // The shop menu item's text, and for the restaurant mode its icon, follow the front
            // mode; any other value keeps the designer text.
            switch ((EFrontMode) CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.DefaultStatic:
                    tsmiShop.Text = Translate.GetString(EFrontMode.DefaultStatic.ToString());
                    break;
                    
                case EFrontMode.RestaurantTableStatic:
                    tsmiShop.Text = Translate.GetString(EFrontMode.RestaurantTableStatic.ToString());
                    tsmiShop.Image = Resources.restaurant32;
                    break;

                case EFrontMode.DefaultMobile:
                    tsmiShop.Text = Translate.GetString(EFrontMode.DefaultMobile.ToString());
                    break;
            }

            // Automatic update runs only when AutoUpdateFixVersion is on; outside the MelneRex
            // setup it is also skipped for role 4 and when no user is signed in.
            if (!CurrentSettings_v2.AutoUpdateFixVersion) return;

            if (CurrentSettings_v2.IsTelraTix)
            {
                AutoUpdater.Start(CurrentSettings_v2.UrlUpdateSoftwareFixVersion);
            }
            else
            {
                if(CurrentSettings_v2.ActiveUser != null && CurrentSettings_v2.ActiveUser.RoleID != 4)
                    AutoUpdater.Start(CurrentSettings_v2.UrlUpdateSoftwareFixVersion);
            }
        }

        /// <summary>
        /// The false flag opens the settings dialog in the mode used during start-up. Cancel exits
        /// the application, a changed setting restarts it, and OK without changes simply returns to
        /// the caller.
        /// </summary>
        private void OpenOptionsSpecial()
        {
            using (FOptions fOptions = new FOptions(CurrentSettings_v2.dsGlobalData, false))
            {
                if (fOptions.ShowDialog() != DialogResult.OK)
                {
                    Application.Exit();
                    return;
                }

                if (fOptions.IsChange)
                {
                    AppLogs.MessageLog("Для применения настроек приложение будет перезапущено!\nЕсли приложение не перезапустилось само, выполните запуск самостоятельно.", ELogStatus.Information, true);
                    Application.Restart();
                }
            }
        }

        /// <summary>
        /// Загружает пользовательские настройки
        /// </summary>
        /// <param name="IsReload">Флаг перезагрузки настроек</param>
        public void LoadConfigurationUser(bool IsReload = false)
        {
            // Called with IsReload false after the first login and after a user change, which also
            // opens the start module. It is called with true when the shop closes or fails to
            // open, which clears the dataset rows first and skips the start module. Any exception
            // is logged as an error and leaves the rest of the steps undone.
            try
            {
                AppLogs.MessageLog("Загрузка настроек пользователя", ELogStatus.Information, false);

                // Offline mode only changes the title; otherwise each loaded user gets
                // InsertConfigurationBase. ChangeUser later resets the title to the plain text.
                if (CurrentSettings_v2.IsOfflineMode)
                {
                    Text = "[АВТОНОМНЫЙ РЕЖИМ] TeltaRex Commerce";
                }
                else
                {
                    foreach (User_v3 user in TeltaRexData.Users)
                        user.InsertConfigurationBase();
                }
                    
                // The status bar shows the database name taken from the application settings file,
                // not from the connection.
                tsslDatabase.Text = $@"{Translate.GetString("strDatabase")}: {AppSettings.ReadAppSettings("DataBaseName")}";

                // Must precede every methodsConfiguration call below, since FillDataSet is where
                // that object is created for the current user.
                FillDataSet(IsReload);

                // Called on every load with the raw TelraTixDiscount value, which may be null,
                // whether or not IsTelraTix is set.
                MethodsTelraTix.StopDiscount(methodsConfiguration.GetKeyValue("TelraTixDiscount"));

                if (CurrentSettings_v2.IsTelraTix)
                {
                    // A missing key becomes an empty string rather than null.
                    var temp =  methodsConfiguration.GetKeyValue("MethodTelraTixDiscount");
                    if(temp == null)
                        CurrentSettings_v2.MethodTelraTixDiscount = string.Empty;
                    else
                        CurrentSettings_v2.MethodTelraTixDiscount = temp.ToString();
                }

                // In the MelneRex setup the bonus service is always forced to 99, whatever is
                // stored in the configuration.
                CurrentSettings_v2.BonusesService = CurrentSettings_v2.IsTelraTix ? 99 : methodsConfiguration.GetValue("BonusesService");
                // The key and company ID are read from configuration in every setup, even when
                // BonusesService is forced above.
                CurrentSettings_v2.BonusesServiceAPIKey = methodsConfiguration.GetValue("BonusesServiceAPIKey");
                CurrentSettings_v2.BonusesServiceCompanyID = methodsConfiguration.GetValue("BonusesServiceCompanyID");
                CurrentSettings_v2.WorkMethod = methodsConfiguration.GetValue("WorkMethod");
                // The key includes the machine name, so on a machine named POS1 the lookup is
                // "DisplayAreaIndex:POS1" and each workstation keeps its own value.
                CurrentSettings_v2.DemoLicense = methodsConfiguration.GetValue($"DisplayAreaIndex:{Environment.MachineName}");

                // The designer enables tMain with a 60000 ms interval; here it runs only when
                // IntervalRemoveReserved is positive. tAdvanced, at 900000 ms, runs only in the
                // IsTelraTix setup with bonuses on.
                tMain.Enabled = CurrentSettings_v2.IntervalRemoveReserved > 0;
                tAdvanced.Enabled = CurrentSettings_v2.IsTelraTix && CurrentSettings_v2.UseBonuses;

                //Меняем доступ от типа цен
                int pgid = 2;
                // The default price group is 2. A user bound to an object (ObjectID not 0) takes
                // that object's price group after the objects are reloaded.
                if (CurrentSettings_v2.ActiveUser.ObjectID != 0)
                {
                    Object_v3.GetObjects();
                    pgid = CurrentSettings_v2.ActiveUser.Object.PriceGroupID;
                }
                CurrentSettings_v2.PriceGroupID = pgid;

                tsslActiveUser.Text = $@"Пользователь: {CurrentSettings_v2.ActiveUser.DisplayName}";
                // The reports and exchanges menus are built before GeneratedMainMenu, so its
                // configuration pass also decides visibility of report items, group nodes and
                // exchange entries by their Name.
                DeviceTemplate.LoadDeviceTemlate();
                LoadFavoritesReports();
                LoadExchanges();
                GeneratedMainMenu();
                CommonMain.InformationSendLog();

                // Only a fresh login opens the start module; reloads after the shop closes must
                // not reopen it.
                if (IsReload == false) StartModule();
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Неуспешная загрузка настроек пользователя. Дальнейшая корректная работа невозможна.\nРекомендуется закрыть приложение.", ELogStatus.Error, true);
            }
        }

        private void StartModule()
        {
            // The setting is converted with Convert.ToInt32, so a null value gives 0 and opens the
            // start screen, while non-numeric text throws into LoadConfigurationUser's catch.
            // Values other than 0, 1 and 100 open nothing.
            switch (Convert.ToInt32(AppSettings.ReadAppSettings("StartModule")))
            {
                case 0:
                    FStartScreen fStartScreen = new FStartScreen(CurrentSettings_v2.dsGlobalData)
                    {
                        MdiParent = this
                    };
                    fStartScreen.Show();
                    break;

                case 1:
                    ShopOpen();
                    break;

                case 100:
                    EgaisOpen();
                    break;
            }
        }

        private void EgaisOpen()
        {
            // An open FEgais window is closed first, so at most one stays open. MdiChildren
            // returns an array, so closing a form inside the loop does not disturb the
            // enumeration.
            foreach (Form form in MdiChildren)
            {
                if (form.Name == "FEgais")
                {
                    form.Close();
                }
            }

            // Partners are reloaded for the new form; a failed load is not checked.
            Partner_v3.GetAll();

            FEgais fEgais = new FEgais(CurrentSettings_v2.dsGlobalData, null);
            // When the module's configuration check fails, the form is disposed without being
            // shown.
            if (fEgais.CheckConfiguration())
            {
                fEgais.MdiParent = this;
                fEgais.Show();
            }
            else
            {
                fEgais.Dispose();
            }
        }

        private bool UserLogin()
        {
            // Users are reloaded so the login dialog lists current accounts; only DialogResult.OK
            // counts as success.
            User_v3.GetUsers();
            using (FAuthorization fAuthorization = new FAuthorization(CurrentSettings_v2.dsGlobalData))
            {
                return fAuthorization.ShowDialog() == DialogResult.OK;
            }
        }

        #endregion
        
        #region MenuStrip

        /// <summary>
        /// Выход из приложения
        /// </summary>
        private void tsmiFileExit_Click(object sender, EventArgs e)
        {
            // Exiting raises FormClosing, where the per-user NotClose rule can still cancel the
            // exit in shop start mode.
            Application.Exit();
        }

        private void btnOptions_Click(object sender, EventArgs e)
        {
            FOptions fOptions = new FOptions(CurrentSettings_v2.dsGlobalData, false);
            fOptions.ShowDialog();
        }

        /// <summary>
        /// Метод заново запускает форму авторизации
        /// </summary>
        private void ChangeUser()
        {
            // Every MDI child is asked to close. If one is not disposed afterwards, for example
            // because its FormClosing was cancelled, the loop stops and the user change is
            // abandoned with the other windows already closed.
            bool clos = true;
            //Перебираем все открытые формы на кроме главной, закрываем их
            foreach (Form form in MdiChildren)
            {
                form.Close();
                if (form.IsDisposed)
                {
                    clos = true;
                }
                else
                {
                    clos = false;
                    break;
                }
            }

            if (!clos) return;
            // A failed connection test leaves the current user in place with no further action
            // here.
            if (databaseManager.TestConnection(CurrentSettings_v2.ConnectionString, false))
            {
                AppLogs.MessageLog(Translate.GetString("strConnectionDatabaseTrue"), ELogStatus.Information, false);
                Text = "TeltaRex Commerce";

                //отображаем форму авторизации
                if (UserLogin())
                {
                    // The default IsReload false is used, so the new user's start module opens as
                    // on first login; a cancelled login exits the application.
                    LoadConfigurationUser();
                }
                else
                {
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Обработчик для меню 'Смена пользователя', закрытие всех открытых окон и запуск окна подключения с базой данных
        /// </summary>
        private void tsmiEditChangeUser_Click(object sender, EventArgs e)
        {
            // The save happens before ChangeUser so the outgoing user's panel layout is stored,
            // and Deserializing then rebuilds the panel from that saved state.
            Serializing();
            ChangeUser();
            Deserializing();
        }

        /// <summary>
        /// Обработчик для меню 'Настройки'
        /// </summary>
        private void tsmiServiceOptions_Click(object sender, EventArgs e)
        {
            // Configuration is refreshed before the dialog so it edits current rows. After a
            // changed setting, Application.Restart starts a new instance and Environment.Exit(0)
            // ends this process at once.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            using (FOptions fOptions = new FOptions(CurrentSettings_v2.dsGlobalData, true))
            {
                if (fOptions.ShowDialog() != DialogResult.OK) return;
                if (fOptions.IsChange)
                {
                    MessageBox.Show("Для применения настроек приложение будет перезапущено!\nЕсли приложение не перезапустилось само, выполните запуск самостоятельно.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Application.Restart();
                    Environment.Exit(0);
                }
            }
        }

        /// <summary>
        /// DeleteRevision runs on a dedicated long-running task so the UI thread stays free; the
        /// await resumes on the UI thread when it finishes.
        /// </summary>
        private async void tMain_Tick(object sender, EventArgs e)
        {
            await Task.Factory.StartNew(() => CommonMain.DeleteRevision(), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Same pattern as tMain_Tick for resending balances, driven by the 15-minute timer that is
        /// enabled only in the IsTelraTix bonus setup.
        /// </summary>
        private async void tAdvanced_Tick(object sender, EventArgs e)
        {
            await Task.Factory.StartNew(() => MethodsTelraTix.ReSendBalance(), TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Открытие формы 'О программе'
        /// </summary>
        private void tsmiHelpAbout_Click(object sender, EventArgs e)
        {
            FAboutApp fAboutApp = new FAboutApp();
            fAboutApp.ShowDialog();
        }

        private void OpenPriceRules()
        {
            // A failed configuration reload aborts before the dialog opens.
            if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return;
            using (FDictionarySpecial fDictionarySpecial = new FDictionarySpecial(CurrentSettings_v2.dsGlobalData))
            {
                fDictionarySpecial.Text = "Система лояльности";
                fDictionarySpecial.TypeData = ECodeDataType.PricesRules;
                fDictionarySpecial.ShowDialog();
            }
        }

        /// <summary>
        /// Открытие формы 'Система лояльности'
        /// </summary>
        private void tsmiPricesRules_Click(object sender, EventArgs e)
        {
            OpenPriceRules();
        }

        private void tsmiDocuments_Click(object sender, EventArgs e)
        {
            OpenDocuments();
        }

        private void OpenDocuments()
        {
            // The configuration key that sets the menu item's visibility also gates the action, so
            // Ctrl+M and a fast-panel button are refused as well when it is off. Partners and
            // objects must load too. A new Documents window opens on every call.
            if (!methodsConfiguration.GetValue(nameof(tsmiDocuments))) return;
            if (!Partner_v3.GetAll()) return;
            if (!Object_v3.GetObjects()) return;

            FDocuments frm = new FDocuments(CurrentSettings_v2.dsGlobalData, EDocOpen.Documents)
            {
                MdiParent = this,
                Text = "Документы"
            };
            frm.Show();
        }

        /// <summary>
        /// Открытие формы 'Оборудование'
        /// </summary>
        private void tsmiDevices_Click(object sender, EventArgs e)
        {
            // Opens the equipment list modally with this form as owner; the dialog type comes from
            // ECodeDataType.DeviceOptions.
            using (FDictionarySpecial fDictionarySpecial = new FDictionarySpecial(CurrentSettings_v2.dsGlobalData))
            {
                fDictionarySpecial.Text = "Оборудование";
                fDictionarySpecial.TypeData = ECodeDataType.DeviceOptions;
                fDictionarySpecial.ShowDialog(this);
            }
        }

        /// <summary>
        /// Открытие формы 'Журнал событий'
        /// </summary>
        private void tsmiLogFolder_Click(object sender, EventArgs e)
        {
            using (FLogViewer fLogViewer = new FLogViewer())
            {
                fLogViewer.ShowDialog(this);
            }
        }

        private void tsmiPrintManager_Click(object sender, EventArgs e)
        {
            using (FPrintManager fPrintManager = new FPrintManager())
            {
                fPrintManager.ShowDialog(this);
            }
        }

        /// <summary>
        /// Метод открывает модуль 'Магазин'
        /// </summary>
        private void ShopOpen()
        {
            try
            {
                // Users, partners, objects, organizations and configuration must all load, in that
                // order; the first failure returns without a message from this method.
                if (!User_v3.GetUsers()) return;
                if (!Partner_v3.GetAll()) return;
                if (!Object_v3.GetObjects()) return;
                if (!Organization_v3.GetOrganizations()) return;
                if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return;

                FShopStatic fShopStatic = new FShopStatic();

                // IsCheckStart false means the shop could not find its default client, so the form
                // is disposed unshown.
                if (!fShopStatic.IsCheckStart)
                {
                    AppLogs.MessageLog("Не возможно продолжить работу в магазине. Не найден клиент по умолчанию.", ELogStatus.Warning, true);
                    fShopStatic.Dispose();
                    return;
                }

                // The closed handler restores the main window's menus and reloads configuration
                // for both display modes below.
                fShopStatic.FormClosed += FShopStatic_FormClosed;
                
                tsPanelFastButton.Visible = false;
                // With WindowStateShop on, the main window is hidden and the shop runs modally and
                // borderless. It is set to Normal, the border is removed, and then it is
                // maximized, so the maximize happens on the borderless window.
                if (CurrentSettings_v2.WindowStateShop)
                {
                    Hide();
                    fShopStatic.WindowState = FormWindowState.Normal;
                    fShopStatic.FormBorderStyle = FormBorderStyle.None;
                    fShopStatic.WindowState = FormWindowState.Maximized;

                    // Both results bring the main window back; Cancel returns straight away, the
                    // other results fall through to the same Show.
                    if (fShopStatic.ShowDialog() == DialogResult.Cancel)
                    {
                        Show();
                        return;
                    }
                    Show();
                }
                else
                {
                    // In MDI mode the main menu and status bar are hidden and the shop fills the
                    // client area as a maximized child, while the main window stays visible.
                    MainMenuStrip.Visible = false;
                    ssMain.Visible = false;

                    fShopStatic.MdiParent = this;
                    fShopStatic.WindowState = FormWindowState.Maximized;
                    fShopStatic.Show();
                }

            }
            catch (System.ComponentModel.Win32Exception ex)
            {
                // A Win32Exception while opening the shop shows a user message only for the
                // EStyleFront.TeltaRex style. The UI is then restored for whichever mode was used,
                // and configuration is reloaded without reopening the start module.
                switch ((EStyleFront) CurrentSettings_v2.VisualStyleFront)
                {
                    case EStyleFront.TeltaRex:
                        AppLogs.MessageLog(Translate.GetString("CreateHandleError"), ELogStatus.Warning, true);
                        break;
                }
                
                //Ловим исключение при повторном открытии формы с товарами
                if (CurrentSettings_v2.WindowStateShop)
                {
                    Show();
                }
                else
                {
                    tsPanelFastButton.Visible = tsmiPanelFastButton.Checked;
                    MainMenuStrip.Visible = true;
                    ssMain.Visible = true;

                    LoadConfigurationUser(true);
                }
                AppLogs.MessageLog(ex, "Метод [ShopOpen]", ELogStatus.Error, false, false);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ShopOpen]");
            }
        }

        private void FShopStatic_FormClosed(object sender, FormClosedEventArgs e)
        {
            // MessageLog returns the logged text, which becomes the application log record.
            ApplicationLog.AddRecord(AppLogs.MessageLog("Выполняется закрытие окна фронт части",ELogStatus.Information, false), ELogStatus.Information, "TeltaRex Commerce");
            // The panel's visibility follows the menu check mark, not the state it had before the
            // shop opened.
            tsPanelFastButton.Visible = tsmiPanelFastButton.Checked;
            MainMenuStrip.Visible = true;
            ssMain.Visible = true;

            LoadConfigurationUser(true);
        }

        private void tsmiShop_Click(object sender, EventArgs e)
        {
            ShopOpen();
        }

        private void tsmiEGAIS_Click(object sender, EventArgs e)
        {
            EgaisOpen();
        }

        /// <summary>
        /// Загрузка обменов данными 
        /// </summary>
        private void LoadExchanges()
        {
            // Visibility depends only on whether any exchange exists. Old entries are cleared
            // first so repeated calls do not duplicate them, and each new entry carries its
            // ExchangeOptions in Tag for TsmiExchanges_Click.
            List<ExchangeOptions> exchanges = ExchangeCommon.GetExchanges();
            if (exchanges == null || exchanges.Count == 0) tsmiExchanges.Visible = false;
            else tsmiExchanges.Visible = true;

            if (tsmiExchanges.DropDownItems.Count > 0) tsmiExchanges.DropDownItems.Clear();
            if (exchanges == null) return;
            foreach (ExchangeOptions exchangeOptions in exchanges)
            {
                ToolStripMenuItem tsmi = new ToolStripMenuItem
                {
                    Text = exchangeOptions.Name,
                    Tag = exchangeOptions
                };

                tsmi.Click += TsmiExchanges_Click;
                // Known exchange device types get an icon; any other type leaves the entry without
                // an image.
                switch ((EExchangeDevice)exchangeOptions.TypeExchangeDevice)
                {
                    case EExchangeDevice.Loyverse:
                        tsmi.Image = UI.Properties.Resources.loyverse_logo32;
                        break;

                    case EExchangeDevice.Dtm:
                        tsmi.Image = UI.Properties.Resources.evotor_logo32;
                        break;

                    case EExchangeDevice.UnikoApteka:
                        tsmi.Image = UI.Properties.Resources.uniko_apteka_logo32;
                        break;

                    case EExchangeDevice.Cleverence:
                        tsmi.Image = UI.Properties.Resources.cleverence_logo32;
                        break;

                    case EExchangeDevice.Atol:
                        tsmi.Image = UI.Properties.Resources.atol_logo32;
                        break;
                }
                tsmiExchanges.DropDownItems.Add(tsmi);
            }
        }

        private void TsmiExchanges_Click(object sender, EventArgs e)
        {
            // The clicked entry's Tag holds the ExchangeOptions created in LoadExchanges.
            using (FExchangeEdit fExchangeEdit = new FExchangeEdit((ExchangeOptions) ((ToolStripMenuItem) sender).Tag, CurrentSettings_v2.dsGlobalData))
            {
                fExchangeEdit.ShowDialog();
            }
        }

        /// <summary>
        /// Builds the Reports menu from the JSON templates in the Reports folder under the
        /// application directory, in two passes. The first collects group paths, which become
        /// nested group nodes; the second adds one item per report. Any exception, such as a
        /// missing folder or a file that fails to parse, stops the build and also skips the
        /// separator and the report manager item.
        /// </summary>
        private void LoadFavoritesReports()
        {
            try
            {
                TemplateReport templateReport = null;
                ToolStripMenuItem ItemReport = null;
                string file = AppDomain.CurrentDomain.BaseDirectory + @"Reports\";
                string[] filePaths = Directory.GetFiles(file);
                string json = "";
                int RoleID = (int)ERoleID.Financier;

                // Clearing first lets the menu be rebuilt on every configuration reload.
                if (tsmiReports.DropDownItems.Count > 0) tsmiReports.DropDownItems.Clear();

                List<string> GroupList = new List<string>();

                foreach (string path in filePaths)
                {
                    FileInfo File = new FileInfo(path);
                    // The extension test is exact and case-sensitive, so a file ending in ".JSON"
                    // is ignored.
                    if (File.Extension != ".json") continue;
                    
                    json = System.IO.File.ReadAllText(path);
                    templateReport = JsonConvert.DeserializeObject<TemplateReport>(json);
                    // A template RoleID of 0 counts as 4. A user sees a report only when their
                    // RoleID is not above the template's: a template with 2 is shown to role 1 or
                    // 2 but skipped for role 3.
                    RoleID = (templateReport.RoleID == 0) ? 4 : templateReport.RoleID;
                    // Here the path of a group that is already collected is skipped; in the second
                    // pass every report in that group still gets its own item.
                    if (GroupList.Contains(templateReport.Group)) continue;

                    if (CurrentSettings_v2.ActiveUser.RoleID > RoleID) continue;
                    // Only Russian-language templates marked Favorite count. A non-blank Special
                    // must equal one of the start arguments, ignoring case: Special "Stock"
                    // matches the argument "stock" but not "-stock".
                    if (templateReport.Language == (int) ELanguage.RU && templateReport.Favorite)
                    {
                        if (!string.IsNullOrWhiteSpace(templateReport.Special))
                        {
                            bool Add = false;

                            foreach (string args in argsStart)
                            {
                                if (args.ToLower() == templateReport.Special.ToLower()) Add = true;
                            }

                            if (!Add) continue;
                        }

                        if (!string.IsNullOrWhiteSpace(templateReport.Group))
                            GroupList.Add(templateReport.Group);
                    }
                }
                
                //Определяем максимальный уровень вложенности
                int MaxLevel = GroupList.Select(x => x.Split('/').Length).DefaultIfEmpty(0).Max();
                
                //Создаём все группы
                foreach (string group in GroupList)
                {
                    // Top-level nodes are named "tsmiGroup" plus the first segment. Find searches
                    // recursively, so any existing node with that name, at any depth, prevents a
                    // duplicate.
                    ToolStripItem[] items = tsmiReports.DropDownItems.Find("tsmiGroup" + group.Split('/')[0], true);
                    if (items.Length > 0) continue;

                    ItemReport = new ToolStripMenuItem
                    {
                        Name = "tsmiGroup" + group.Split('/')[0],
                        Text = group.Split('/')[0]
                    };
                    tsmiReports.DropDownItems.Add(ItemReport);
                }

                // For each depth from 2 upward, a node for a group's last segment is added under
                // the node of the segment before it. For "Sales/Daily", "tsmiGroupDaily" goes
                // under "tsmiGroupSales". Lookups match by segment name alone.
                for (int level = 1; level <= MaxLevel; level++)
                {
                    foreach (string group in GroupList)
                    {
                        if (group.Split('/').Length != level) continue;
                        if (level == 1) continue;

                        ToolStripItem[] itemCurrent = tsmiReports.DropDownItems.Find("tsmiGroup" + group.Split('/')[level - 1], true);
                        ToolStripItem[] itemPrev = tsmiReports.DropDownItems.Find("tsmiGroup" + group.Split('/')[level - 2], true);
                        
                        if (itemCurrent.Length == 0)
                        {
                            // A parent is found only if a group path ending at it was collected.
                            // With the single group "A/B/C", only "A" is created at level 1, and
                            // "C" is skipped because "tsmiGroupB" does not exist.
                            if (itemPrev.Length == 0) continue;

                            ItemReport = new ToolStripMenuItem
                            {
                                Name = "tsmiGroup" + group.Split('/')[level - 1],
                                Text = group.Split('/')[level - 1]
                            };
                            ((ToolStripMenuItem)itemPrev[0]).DropDownItems.Add(ItemReport);
                        }
                        else
                        {
                            if (itemPrev.Length == 0) continue;
                            
                            ItemReport = new ToolStripMenuItem
                            {
                                Name = "tsmiGroup" + group.Split('/')[level - 1],
                                Text = group.Split('/')[level - 1]
                            };
                            ((ToolStripMenuItem)itemPrev[0]).DropDownItems.Add(ItemReport);
                        }
                    }
                }
                
                //Создаём все отчёты
                foreach (string path in filePaths)
                {
                    FileInfo File = new FileInfo(path);
                    if (File.Extension != ".json") continue;
                    
                    json = System.IO.File.ReadAllText(path);
                    templateReport = JsonConvert.DeserializeObject<TemplateReport>(json);
                    RoleID = (templateReport.RoleID == 0) ? 4 : templateReport.RoleID;
                    if (CurrentSettings_v2.ActiveUser.RoleID > RoleID) continue;
                    if (templateReport.Language == (int) ELanguage.RU && templateReport.Favorite)
                    {
                        if (!string.IsNullOrWhiteSpace(templateReport.Special))
                        {
                            bool Add = false;

                            foreach (string args in argsStart)
                            {
                                if (args.ToLower() == templateReport.Special.ToLower()) Add = true;
                            }

                            if (!Add) continue;
                        }

                        // A report without a group goes straight into the Reports menu. Name and
                        // Tag are the bare file name, which ReportFilterOpen_Click passes on to
                        // FReportFilters, and MouseDown lets it be dragged onto the fast panel.
                        if (string.IsNullOrWhiteSpace(templateReport.Group))
                        {
                            ItemReport = new ToolStripMenuItem
                            {
                                Name = File.Name,
                                Text = templateReport.Name,
                                Tag = File.Name
                            };

                            ItemReport.Click += ReportFilterOpen_Click;
                            ItemReport.MouseDown += ToolStripItem_MouseDown;
                            tsmiReports.DropDownItems.Add(ItemReport);
                        }
                        else
                        {
                            // Level indexes the last group segment, whose node must exist, or the
                            // report is not added. For "Sales/Daily", Level is 1 and Name is
                            // "tsmiGroupDaily".
                            int Level = templateReport.Group.Split('/').Length - 1;
                            string Name = "tsmiGroup" + templateReport.Group.Split('/')[Level];

                            ToolStripItem[] items = tsmiReports.DropDownItems.Find(Name, true);
                            if (items.Length > 0)
                            {
                                ItemReport = new ToolStripMenuItem
                                {
                                    Name = File.Name,
                                    Text = templateReport.Name,
                                    Tag = File.Name
                                };

                                ItemReport.Click += ReportFilterOpen_Click;
                                ItemReport.MouseDown += ToolStripItem_MouseDown;

                                // The parent segment is searched first and the target node inside
                                // it. For a single-segment group "Sales", Level and OldLevel are
                                // both 0, so no "tsmiGroupSales" is found inside Sales itself and
                                // the fallback adds the report to Sales.
                                int OldLevel = Level == 0 ? 0 : Level - 1;

                                ToolStripItem[] toolStripItem = tsmiReports.DropDownItems.Find("tsmiGroup" + templateReport.Group.Split('/')[OldLevel], true);
                                if (toolStripItem.Length > 0)
                                {
                                    items = ((ToolStripMenuItem)toolStripItem[0]).DropDownItems.Find("tsmiGroup" + templateReport.Group.Split('/')[Level], true);
                                    if (items.Length > 0)
                                    {
                                        ToolStripMenuItem itemMenu = (ToolStripMenuItem)items[0];
                                        itemMenu.DropDownItems.Add(ItemReport);
                                    }
                                    else
                                    {
                                        items = tsmiReports.DropDownItems.Find(Name, true);
                                        ToolStripMenuItem itemMenu = (ToolStripMenuItem)items[0];
                                        itemMenu.DropDownItems.Add(ItemReport);
                                    }
                                }
                                else
                                {
                                    ToolStripMenuItem itemMenu = (ToolStripMenuItem)items[0];
                                    itemMenu.DropDownItems.Add(ItemReport);
                                }
                            }
                        }
                    }
                }

                ToolStripSeparator separator = new ToolStripSeparator();
                tsmiReports.DropDownItems.Add(separator);

                // Rebuilt after the reports on every load. Its Tag "ReportManager" lets a copy
                // dragged onto the fast panel be wired to tsmiReportManager_Click.
                ToolStripMenuItem tsmiReportManager = new ToolStripMenuItem
                {
                    Image = Resources.ReportManager22,
                    ImageScaling = ToolStripItemImageScaling.None,
                    Name = "tsmiReportManager",
                    Tag = "ReportManager",
                    ShortcutKeys = Keys.R | Keys.Shift | Keys.Control,
                    Text = "Подбор отчетов"
                };
                tsmiReportManager.MouseDown += ToolStripItem_MouseDown;
                tsmiReportManager.Click += tsmiReportManager_Click;
                tsmiReports.DropDownItems.Add(tsmiReportManager);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [LoadFavoritesReports]. Не удается загрузить отчет.");
            }
        }

        /// <summary>
        /// Adds or updates one fast-panel button. A button whose Tag already equals PathReport only
        /// gets its visibility changed, on the button and on the matching bsFastButtons entry, so
        /// dropping the same item twice never duplicates it.
        /// </summary>
        private void AddRerortPanel(string NameReport, string PathReport, string DisplayStyle, bool IsVisible, bool IsOpen = false)
        {
            try
            {
                foreach (ToolStripItem item in tsPanelFastButton.Items)
                {
                    if ((string)item.Tag == PathReport)
                    {
                        item.Visible = IsVisible;
                        // The entry is found by Value in a copied list, then moved to through
                        // Position so the change is written to the object held by the binding
                        // source.
                        ListValue List = bsFastButtons.List.OfType<ListValue>().ToList().Find(f => f.Value == PathReport);
                        int Index = bsFastButtons.IndexOf(List);
                        if (Index != -1)
                        {
                            bsFastButtons.Position = Index;
                            ((ListValue)bsFastButtons.Current).IsVisible = IsVisible;
                        }
                        return;
                    }
                }

                // A hidden entry never creates a button; when restoring, such an entry stays in
                // bsFastButtons without a button on the panel.
                if (!IsVisible) return;

                // A blank style means ImageAndText; otherwise the text is the enum's integer, so
                // "2" gives Image and "3" gives ImageAndText. Non-numeric text throws and is
                // logged, and no button is added.
                ToolStripItemDisplayStyle toolStripItemDisplayStyle = (ToolStripItemDisplayStyle)(string.IsNullOrWhiteSpace(DisplayStyle)
                    ? (int)ToolStripItemDisplayStyle.ImageAndText
                    : Convert.ToInt32(DisplayStyle));

                ToolStripButton tsb = new ToolStripButton
                {
                    Name = "tsb" + NameReport,
                    DisplayStyle = toolStripItemDisplayStyle,
                    Image = Resources.Report32,
                    Text = NameReport,
                    ToolTipText = NameReport,
                    Tag = PathReport,
                    Margin = new Padding(0, 1, 0, 1)
                };

                // When restoring (IsOpen true), the entry already comes from the loaded list, so
                // only newly dropped buttons are appended to bsFastButtons.
                if (!IsOpen)
                    bsFastButtons.Add(new ListValue { Name = NameReport, Value = PathReport, ValueAdv = DisplayStyle, IsVisible = true });

                tsb.MouseDown += Tsb_MouseDown;
                
                // A Tag containing ".json" is a report template. Otherwise the Tag is a keyword
                // chosen by the switch, and any other value falls to the default branch, where
                // NewOperation_Click must parse it as an ECodeOperationType name such as "Sale".
                bool IsJson = PathReport.Contains(".json");
                if (IsJson)
                {
                    tsb.Click += ReportFilterOpen_Click;
                }
                else
                {
                    switch (PathReport)
                    {
                        case "Goods":
                        case "Partners":
                            tsb.Image = CommonMain.GetImageResources(PathReport);
                            tsb.Click += OpenDictionary_Click;
                            break;

                        case "Books":
                            tsb.Image = Resources.GoodsQuantity;
                            tsb.Click += tsmiBooks_Click;
                            break;

                        case "Documents":
                            tsb.Image = Resources.Documents;
                            tsb.Click += tsmiDocuments_Click;
                            break;

                        case "Scheduler":
                            tsb.Image = Resources.Scheduler32;
                            tsb.Click += tsmiJournalClients_Click;
                            break;

                        case "EditChangeUser":
                            tsb.Image = Resources.Login;
                            tsb.Click += tsmiEditChangeUser_Click;
                            break;

                        case "PricesRules":
                            tsb.Image = Resources.PricesRules32;
                            tsb.Click += tsmiPricesRules_Click;
                            break;

                        case "LabelManager":
                            tsb.Image = Resources.LabelManager32;
                            tsb.Click += tsmiLabelManager_Click;
                            break;

                        case "Egais":
                            tsb.Image = Resources.EGAIS;
                            tsb.Click += tsmiEGAIS_Click;
                            break;

                        case "AlcoDeclaration":
                            tsb.Image = Resources.AlcoholDeclaration32_2;
                            tsb.Click += tsmiAlcoholDeclaration_Click;
                            break;

                        case "EDO":
                            tsb.Image = Resources.edo32;
                            tsb.Click += tsmiEDO_Click;
                            break;

                        case "ImportExcel":
                            tsb.Image = Resources.ImportExcel32;
                            tsb.Click += tsmiImportExcel_Click;
                            break;

                        case "Packing":
                            tsb.Click += tsmiPacking_Click;
                            break;

                        case "ReportManager":
                            tsb.Click += tsmiReportManager_Click;
                            break;

                        case "MenuFront":
                            tsb.Image = Resources.OrderNote32;
                            tsb.Click += tsmiMenuFront_Click;
                            break;
                            
                        default:
                            tsb.Image = CommonMain.GetImageResources(PathReport);
                            tsb.Click += NewOperation_Click;
                            break;
                    }
                }

                tsPanelFastButton.Items.Add(tsb);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [AddRerortPanel]");
            }
        }

        private void Tsb_MouseDown(object sender, MouseEventArgs e)
        {
            //Кнопка правая
            if (e.Button == MouseButtons.Right)
            {
                // The button's index on the panel is stored in the context menu's Tag, which
                // RemoveFastButton and ChangeStyleFastButton parse back.
                cmsMain.Tag = tsPanelFastButton.Items.IndexOf((ToolStripButton)sender);
                cmsMain.Show(MousePosition);
            }
        }

        private void ReportFilterOpen_Click(object sender, EventArgs e)
        {
            try
            {
                string ReportNameDialog = "Отчет: ";
                // The sender's Tag is the template file name set when the reports menu or panel
                // button was built.
                string path = ((ToolStripItem)sender).Tag.ToString();
                DataSet dsReport_v3;
                string[] TotalColumn;
                string[] HideColumn;
                string FinalQuery;
                bool IsNoSortReports;
                LormeVan.BusinesLogic.Diagram diagram;

                using (FReportFilters fReportsFilter = new FReportFilters(path, CurrentSettings_v2.dsGlobalData))
                {
                    ApplicationLog.AddRecord($"Запущен отчёт: {((ToolStripItem)sender).Text}", ELogStatus.Information, "TeltaRex Commerce");
                    // All results are copied out while the filter dialog is still alive; Cancel or
                    // closing it aborts.
                    if (fReportsFilter.ShowDialog(this) != DialogResult.OK) return;
                    dsReport_v3 = fReportsFilter.dsReport;
                    TotalColumn = fReportsFilter.TotalColumn;
                    HideColumn = fReportsFilter.HideColumn;
                    ReportNameDialog = fReportsFilter.Text;
                    FinalQuery = fReportsFilter.FinalQuery;
                    IsNoSortReports = fReportsFilter.IsNoSortReports;
                    diagram = fReportsFilter.Diagram;

                    // A template flagged IsFastReports is rendered from the same path, but only
                    // when the first table has rows. A named FastReportsName report is rendered
                    // without that empty check. Both paths return before any preview opens.
                    if (fReportsFilter.IsFastReports)
                    {
                        if (dsReport_v3.Tables.Count == 0 || dsReport_v3.Tables[0].Rows.Count == 0)
                        {
                            AppLogs.MessageLog("Нет данных для формирования отчёта. При использовании фильтров, пробуйте указать другие значения.",
                                ELogStatus.Information, true);
                            return;
                        }

                        Reporting.ShowReport(path, dsReport_v3, fReportsFilter.IsDesigner);
                        return;
                    }

                    if (!string.IsNullOrWhiteSpace(fReportsFilter.FastReportsName))
                    {
                        Reporting.ShowReport(fReportsFilter.FastReportsName, dsReport_v3, fReportsFilter.IsDesigner);
                        return;
                    }
                }

                // Otherwise the first result table opens in a non-modal preview child; a result
                // with no tables throws here and is logged by the catch.
                FReportPreview fReportPreview = new FReportPreview(dsReport_v3.Tables[0], TotalColumn, HideColumn, path, diagram, IsNoSortReports)
                {
                    FinalQuery = FinalQuery,
                    Text = ReportNameDialog,
                    MdiParent = this
                };
                fReportPreview.Show();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ReportFilterOpen_Click]");
            }
        }

        private void tsmiLicense_Click(object sender, EventArgs e)
        {
            FLicense fLicense = new FLicense();
            fLicense.ShowDialog();
        }

        private void tsmiLabelManager_Click(object sender, EventArgs e)
        {
            // Configuration, organizations and objects must all load before the label manager
            // opens as a child window.
            if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return;
            if (!Organization_v3.GetOrganizations()) return;
            if (!Object_v3.GetObjects()) return;

            FLabelManager fLabelManager = new FLabelManager(CurrentSettings_v2.dsGlobalData)
            {
                MdiParent = this
            };
            fLabelManager.Show();
        }

        private void TsmiTelraTix_Click(object sender, EventArgs e)
        {
            // The four loads must all succeed before the modal dialog opens.
            if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return;
            if (!Partner_v3.GetAll()) return;
            if (!Organization_v3.GetOrganizations()) return;
            if (!Object_v3.GetObjects()) return;

            using (FTelraTix fTelraTix = new FTelraTix())
            {
                fTelraTix.ShowDialog(this);
            }
        }

        private void FMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Exit rules apply only when CurrentSettings_v2.StartModule is 1. With ActiveUser.ID 0
            // the state is saved and closing goes ahead without the NotClose check.
            if (CurrentSettings_v2.StartModule == 1)
            {
                if (CurrentSettings_v2.ActiveUser.ID == 0)
                {
                    Serializing();
                    ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнен выход из программы", ELogStatus.Information, false), ELogStatus.Information, "TeltaRex Commerce");
                    return;
                }

                // NotClose is read as an integer, falling back to a boolean. "1" and "True" both
                // give 1 and cancel the close; "2", an empty value or unparsable text allow it.
                string value = Configuration.GetRecord("NotClose", CurrentSettings_v2.ActiveUser.ID);
                int result = 0;
                if (!int.TryParse(value, out result))
                {
                    bool result2;
                    bool.TryParse(value, out result2);
                    result = result2 ? 1 : 0;
                }

                switch (result)
                {
                    case 1:
                        AppLogs.MessageLog("Запрещён выход из программы для вашего пользователя в режиме магазина",
                            ELogStatus.Warning, true);
                        e.Cancel = true;
                        return;
                }
            }

            // Window layout and fast buttons are saved on every permitted close, before the exit
            // is logged.
            Serializing();
            ApplicationLog.AddRecord(AppLogs.MessageLog("Пользователь выполнил выход из программы", ELogStatus.Information, false), ELogStatus.Information, "TeltaRex Commerce");
        }

        private void Serializing()
        {
            try
            {
                // Captures the window state, panel visibility and a copied list of fast-button
                // entries into one object saved under the form's Name.
                SerializationData mtpt = new SerializationData()
                {
                    FormMain = new FormMain()
                    {
                        WindowMode = (int)WindowState,
                        PanelFastButton = tsPanelFastButton.Visible,
                        FastButtons = bsFastButtons.List.OfType<ListValue>().ToList()
                    }
                };

                // Bounds are stored only for a normal window, so closing while maximized or
                // minimized does not overwrite them with screen-sized or minimized values.
                if (WindowState != FormWindowState.Maximized && WindowState != FormWindowState.Minimized)
                {
                    mtpt.FormMain.Width = Width;
                    mtpt.FormMain.Height = Height;
                    mtpt.FormMain.LocationX = Location.X;
                    mtpt.FormMain.LocationY = Location.Y;
                }

                // Stored as false, so a file saved here does not open FNews on the next
                // Deserializing.
                mtpt.FormMain.IsNewsOpen = false;
                Serializing_v2.Save(Name, mtpt, false);

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализация главной формы приложения");
            }
        }

        private void Deserializing()
        {
            try
            {
                // The panel and list are emptied first so repeated calls after a user change start
                // clean. If nothing was saved, the panel stays empty and the window keeps its
                // current bounds.
                tsPanelFastButton.Items.Clear();
                bsFastButtons.Clear();

                if (!Serializing_v2.Load(Name, out SerializationData mtdt)) return;

                // In shop start mode the panel's visibility is left alone, but the menu check mark
                // is still restored.
                if (CurrentSettings_v2.StartModule != 1)
                {
                    tsPanelFastButton.Visible = mtdt.FormMain.PanelFastButton;
                }

                tsmiPanelFastButton.Checked = mtdt.FormMain.PanelFastButton;
                bsFastButtons.Clear();
                // The loaded list becomes the binding source's data, so later Adds from dropped
                // buttons go into that list and are saved with it.
                bsFastButtons.DataSource = mtdt.FormMain.FastButtons;
                
                WindowState = (FormWindowState)mtdt.FormMain.WindowMode;
                // Saved bounds are applied only when the restored state is normal, matching how
                // Serializing stores them.
                if (WindowState != FormWindowState.Maximized && WindowState != FormWindowState.Minimized)
                {
                    Height = mtdt.FormMain.Height;
                    Width = mtdt.FormMain.Width;
                    Location = new System.Drawing.Point(mtdt.FormMain.LocationX, mtdt.FormMain.LocationY);
                }

                // IsOpen true rebuilds the buttons without appending their entries to the list a
                // second time.
                foreach(ListValue listValue in bsFastButtons)
                {
                    AddRerortPanel(listValue.Name, listValue.Value, listValue.ValueAdv, listValue.IsVisible, true);
                }

                // The news dialog opens only when the saved flag is set and the user's RoleID is
                // not above ERoleID.Admin.
                if (mtdt.FormMain.IsNewsOpen && CurrentSettings_v2.ActiveUser.RoleID <= (int)ERoleID.Admin)
                {
                    using (FNews fNews = new FNews())
                    {
                        fNews.ShowDialog(this);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализация главной формы приложения.");
            }
        }

        private void GetChildMenu(ToolStripItem item, DictMenu dictMenu)
        {
            try
            {
                if (item is ToolStripDropDownButton)
                {
                    foreach (ToolStripItem i in ((ToolStripDropDownButton)item).DropDownItems)
                    {
                        if (i.Name == dictMenu.Name) ((ToolStripMenuItem)i).Checked = dictMenu.Checked;
                        if (i is ToolStripDropDownButton || i is ToolStripMenuItem)
                        {
                            GetChildMenu((ToolStripMenuItem)i, dictMenu);
                        }
                    }
                }
                else if (item is ToolStripMenuItem)
                {
                    foreach (ToolStripItem i in ((ToolStripMenuItem)item).DropDownItems)
                    {
                        if (i.Name == dictMenu.Name) ((ToolStripMenuItem)i).Checked = dictMenu.Checked;
                        if (i is ToolStripDropDownButton || i is ToolStripMenuItem)
                        {
                            GetChildMenu((ToolStripMenuItem)i, dictMenu);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        private void TsmiTelraTixLogistReport_Click(object sender, EventArgs e)
        {
            // Configuration and partners are refreshed first; their results are not checked.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            Partner_v3.GetAll();
            using (FTelraTixLogistReport form = new FTelraTixLogistReport())
            {
                form.ShowDialog(this);
            }
        }

        private void tsmiHotKeys_Click(object sender, EventArgs e)
        {
            FHotKeyManager fHotKeyManager = new FHotKeyManager(CurrentSettings_v2.dsGlobalData);
            fHotKeyManager.ShowDialog();
        }

        private void tsmiImportExcel_Click(object sender, EventArgs e)
        {
            // Only the object load can stop the import dialog; configuration and partner loads are
            // not checked.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            Partner_v3.GetAll();
            if (!Object_v3.GetObjects()) return;

            FImportExcel fImportExcel = new FImportExcel(CurrentSettings_v2.dsGlobalData);
            fImportExcel.ShowDialog(this);
        }

        /// <summary>
        /// A right-button press starts a drag carrying the item itself with the Copy effect. Only
        /// items wired to this handler can be dragged onto the fast panel.
        /// </summary>
        private void ToolStripItem_MouseDown(object sender, MouseEventArgs e)
        {
            //Кнопка правая
            if (e.Button == MouseButtons.Right)
            {
                (sender as ToolStripItem).DoDragDrop(sender, DragDropEffects.Copy);
            }
        }

        private void NewOperation_Click(object sender, EventArgs e)
        {
            // Configuration must reload first, and nothing opens while the shop is open. A new
            // operation window is created on every call.
            if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return;

            //Проверка на наличии уже открытого режима "Магазин"
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic")) return;

            // The sender's Tag must name an ECodeOperationType member: "Sale" from the Sale item
            // works, while any other text makes Enum.Parse throw out of this handler.
            int temp = (int)Enum.Parse(typeof(ECodeOperationType), (sender as ToolStripItem).Tag.ToString());
            string tempText = (sender as ToolStripItem).Text;

            FOperations fOperations = new FOperations(CurrentSettings_v2.dsGlobalData, temp)
            {
                MdiParent = this,
                Text = tempText
            };

            // IsCheckStart false means the operation form could not load its data; it is disposed
            // unshown after the warning.
            if (!fOperations.IsCheckStart)
            {
                AppLogs.MessageLog("Не удаётся загрузить данные. Проверьте соединение с базой данных.", ELogStatus.Warning, true);
                fOperations.Dispose();
            }
            else fOperations.Show();
        }

        private void OpenDictionary_Click(object sender, EventArgs e)
        {
            // The Tag is the ECodeDataType name, such as "Goods"; the boolean result of
            // OpenDictionary is not used by this handler.
            OpenDictionary((sender as ToolStripItem).Tag.ToString());
        }

        private bool OpenDictionary(string tag)
        {
            // Returns false without opening anything when configuration fails to reload or the
            // shop is open. A tag that is not an ECodeDataType name makes Enum.Parse throw.
            if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return false;
            //Проверка на наличии уже открытого режима "Магазин"
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic")) return false;

            FDictionary fDictionary = new FDictionary(string.Empty, CurrentSettings_v2.dsGlobalData, msMain)
            {
                TypeData = (int) Enum.Parse(typeof(ECodeDataType), tag),
                MdiParent = this
            };
            fDictionary.Show();
            return true;
        }

        private void tsmiBonuses_Click(object sender, EventArgs e)
        {
            // Configuration is refreshed so the bonus settings dialog starts from current rows.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            using (FConfigBonuses fConfigBonuses = new FConfigBonuses())
            {
                fConfigBonuses.ShowDialog();
            }
        }

        private void EdoOpen()
        {
            // The configuration reload result is not checked. The form opens only when its
            // configuration check passes; otherwise the user is warned and the form is disposed.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);

            fEDO fEdoForm = new fEDO(CurrentSettings_v2.dsGlobalData, null);
            if (fEdoForm.CheckConfiguration())
            {
                fEdoForm.MdiParent = this;
                fEdoForm.Show();
            }
            else
            {
                AppLogs.MessageLog("Загрузка модуля не возможна. Проверьте наличие сертификатов в системе.",
                    ELogStatus.Warning, true);
                fEdoForm.Dispose();
            }
        }

        private void tsmiEDO_Click(object sender, EventArgs e)
        {
            EdoOpen();
        }

        #endregion

        private void tsmiHelpMe_Click(object sender, EventArgs e)
        {
            CommonMain.OpenHelpMe();
        }

        private void tsmiAlcoholDeclaration_Click(object sender, EventArgs e)
        {
            // Configuration is refreshed before the declaration form opens as a child window.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);

            PelvoZa.fAlkoDekl fAlkoDekl = new fAlkoDekl(CurrentSettings_v2.dsGlobalData)
            {
                MdiParent = this
            };
            fAlkoDekl.Show();
        }

        private void ChangeDatabase()
        {
            // The configuration key behind the menu item's visibility also gates the Ctrl+O
            // shortcut. Confirming a database selection restarts the application so the new
            // database is used from start-up.
            if (methodsConfiguration.GetValue(nameof(tsmiChangeDatabase)) == false) return;

            using (FSelectObject fSelectObject = new FSelectObject(CurrentSettings_v2.DatabaseName))
            {
                if (fSelectObject.ShowDialog() != DialogResult.OK) return;
                AppLogs.MessageLog("Для применения настроек приложение будет перезапущено!\nЕсли приложение не перезапустилось само, выполните запуск самостоятельно.", ELogStatus.Information, true);
                Application.Restart();
            }
        }

        private void tsmiChangeDatabase_Click(object sender, EventArgs e)
        {
            ChangeDatabase();
        }

        private void tsmiJournalClients_Click(object sender, EventArgs e)
        {
            // Users and partners must both load before the scheduler opens as a child window.
            if (!User_v3.GetUsers()) return;
            if (!Partner_v3.GetAll()) return;
            FScheduler fScheduler = new FScheduler(CurrentSettings_v2.dsGlobalData)
            {
                MdiParent = this
            };
            fScheduler.Show();
        }

        private void tsmiCurrencies_Click(object sender, EventArgs e)
        {
            using (FDictionarySpecial fDictionarySpecial = new FDictionarySpecial(CurrentSettings_v2.dsGlobalData))
            {
                fDictionarySpecial.Text = "Валюты";
                fDictionarySpecial.TypeData = ECodeDataType.Currencies;
                fDictionarySpecial.ShowDialog();
            }
        }

        private void tsmiBooks_Click(object sender, EventArgs e)
        {
            // The KUDiR form is shown as a child only when isNormalLoad reports a successful load.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            fKUDiR fKUDiR = new fKUDiR(CurrentSettings_v2.dsGlobalData);
            if (!fKUDiR.isNormalLoad()) return;
            fKUDiR.MdiParent = this;
            fKUDiR.Show();
        }

        private void tsmiPanelFastButton_Click(object sender, EventArgs e)
        {
            // CheckOnClick already flips the menu check mark, and this flips the panel, so the two
            // agree only when they start in step; Deserializing sets both from the saved flag.
            tsPanelFastButton.Visible = !tsPanelFastButton.Visible;
        }

        private void tsmiOpenWindows_DropDownOpening(object sender, EventArgs e)
        {
            // The window list entries are added by the MDI window-list feature each time the menu
            // opens, so their scaling is reset here just before display.
            foreach (ToolStripItem item in tsmiOpenWindows.DropDownItems)
            {
                item.ImageScaling = ToolStripItemImageScaling.None;
            }
        }

        private void tsPanelFastButton_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag over the panel is accepted as a copy; DragDrop checks the data type.
            e.Effect = DragDropEffects.Copy;
        }

        private void tsPanelFastButton_DragDrop(object sender, DragEventArgs e)
        {
            // Only a dragged ToolStripItem is accepted. Its Text, Tag and current display style,
            // as an integer string, become the new button's entry, and its Tag must not be null.
            if (e.Data.GetData(typeof(ToolStripItem)) is ToolStripItem)
            {
                if (e.Effect != DragDropEffects.Copy) return;
                ToolStripItem item = (ToolStripItem)e.Data.GetData(typeof(ToolStripItem));
                AddRerortPanel(item.Text, item.Tag.ToString(), ((int)item.DisplayStyle).ToString(), true);
            }
        }

        private void tsmiRemoveFastButton_Click(object sender, EventArgs e)
        {
            RemoveFastButton();
        }

        private void RemoveFastButton()
        {
            try
            {
                int TempIndex;
                // A Tag that fails to parse gives index 0, so the first button would be removed.
                int.TryParse(cmsMain.Tag.ToString(), out TempIndex);
                tsPanelFastButton.Items.RemoveAt(TempIndex);
                // The list is rebuilt from the buttons still on the panel, all marked visible.
                // Hidden entries that had no button are therefore dropped, and the next save no
                // longer contains them.
                bsFastButtons.Clear();

                foreach (ToolStripItem item in tsPanelFastButton.Items)
                {
                    ListValue List = new ListValue { Name = item.Text, Value = item.Tag.ToString(), ValueAdv = ((int)item.DisplayStyle).ToString(), IsVisible = true };
                    bsFastButtons.Add(List);
                }
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [RemoveFastButton]");
            }
        }

        private void ChangeStyleFastButton()
        {
            try
            {
                int TempIndex;
                int.TryParse(cmsMain.Tag.ToString(), out TempIndex);
                // Toggles between ImageAndText and Image; any other style becomes ImageAndText. A
                // button showing Image (2) becomes ImageAndText (3), and its entry's ValueAdv
                // becomes "3".
                tsPanelFastButton.Items[TempIndex].DisplayStyle = tsPanelFastButton.Items[TempIndex].DisplayStyle == ToolStripItemDisplayStyle.ImageAndText
                                                                            ? ToolStripItemDisplayStyle.Image
                                                                            : ToolStripItemDisplayStyle.ImageAndText;

                // The entry is matched by the button's Tag and updated through Position and
                // Current so the new style is saved with the list.
                ListValue List = bsFastButtons.List.OfType<ListValue>().ToList().Find(f => f.Value == tsPanelFastButton.Items[TempIndex].Tag.ToString());
                int Index = bsFastButtons.IndexOf(List);
                if (Index != -1)
                {
                    bsFastButtons.Position = Index;
                    ((ListValue)bsFastButtons.Current).ValueAdv = ((int)tsPanelFastButton.Items[TempIndex].DisplayStyle).ToString();
                }
            }
            catch(Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ChangeStyleFastButton]");
            }
        }

        private void tsmiChangeDisplayStyle_Click(object sender, EventArgs e)
        {
            ChangeStyleFastButton();
        }

        private void tsmiExport1CRenridex_Click(object sender, EventArgs e)
        {
            // The export dialog is modal and disposed when closed.
            using (fExport1CRenridex fExport1CRenridex = new fExport1CRenridex(CurrentSettings_v2.dsGlobalData))
            {
                fExport1CRenridex.ShowDialog();
            }
        }

        private void tsmiWindowCascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        private void tsmiWindowVertical_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }

        private void tsmiWindowHorizontal_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void tsmiAutoUpdateFIX_Click(object sender, EventArgs e)
        {
            CommonMain.AutoUpdateFIX();
        }

        private void tsmiAutoUpdate_Click(object sender, EventArgs e)
        {
            CommonMain.AutoUpdate();
        }

        private void tsmiPaymentsTypes_Click(object sender, EventArgs e)
        {
            using (FDataList fDataList = new FDataList(ECodeDataType.PaymentsTypes))
            {
                fDataList.ShowDialog(this);
            }
        }

        private void tsmiExchangesOptions_Click(object sender, EventArgs e)
        {
            using (FDictionarySpecial fDictionarySpecial = new FDictionarySpecial(CurrentSettings_v2.dsGlobalData))
            {
                fDictionarySpecial.Text = "Обмен с устройствами и сервисами";
                fDictionarySpecial.TypeData = ECodeDataType.Exchanges;
                fDictionarySpecial.ShowDialog();
                // The exchanges menu is rebuilt after the dialog closes so edits appear at once.
                // Only LoadExchanges runs, so the menu's visibility here depends on whether any
                // exchange exists.
                LoadExchanges();
            }
        }

        private void tsmiGlobalProduction_Click(object sender, EventArgs e)
        {
            using (FGlobalProduction fGlobalProduction = new FGlobalProduction(CurrentSettings_v2.dsGlobalData))
            {
                fGlobalProduction.ShowDialog();
            }
        }

        private void tsmiAutoRequest_Click(object sender, EventArgs e)
        {
            using (var fAutoRequest = new FAutoRequest(CurrentSettings_v2.dsGlobalData))
            {
                fAutoRequest.ShowDialog();
            }
        }

        private void FMain_KeyDown(object sender, KeyEventArgs e)
        {
            // F10 is marked suppressed while a form named FShopStatic is open.
            if (e.KeyData == Keys.F10)
            {
                if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic")) e.SuppressKeyPress = true;
            }
        }

        private void tsmiReportManager_Click(object sender, EventArgs e)
        {
            // Configuration must reload, the tsmiReportManager key must allow it, and the shop
            // must not be open before the report manager opens as a child window.
            if (!Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData)) return;

            if (!methodsConfiguration.GetValue("tsmiReportManager")) return;

            //Проверка на наличии уже открытого режима "Магазин"
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic")) return;

            ReportManager mtpt = new ReportManager()
            {
                MdiParent = this
            };
            mtpt.Show();
        }

        private void tsmiPacking_Click(object sender, EventArgs e)
        {
            // Packing runs modally without a using block.
            FPacking mtpt = new FPacking(CurrentSettings_v2.dsGlobalData);
            mtpt.ShowDialog();
        }

        private void tsmiVideoTutorials_Click(object sender, EventArgs e)
        {
            // Process.Start with a web address passes it to the system's default handler.
            System.Diagnostics.Process.Start("https://tutorials.example/channel/featured");
        }

        private void tsmiClosePeriod_Click(object sender, EventArgs e)
        {
            using (FClosePeriod fClose = new FClosePeriod())
            {
                fClose.ShowDialog();
            }
        }

        private void tsmiMenuFront_Click(object sender, EventArgs e)
        {
            using (var frmMenuFront = new FMenuFront(CurrentSettings_v2.dsGlobalData))
            {
                frmMenuFront.ShowDialog();
            }
        }

        private void tsmiServiceAPI_Click(object sender, EventArgs e)
        {
            // Starts the services manager from the application directory, passing the connection
            // string wrapped in quotes so it arrives as one argument even if it contains spaces.
            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\TeltaRexManagerServices.exe", "\"" + CurrentSettings_v2.ConnectionString + "\"");
        }

        private void tsmiTelraTixTransfer_Click(object sender, EventArgs e)
        {
            // Opens the transfer options modally, owned by the main window.
            FMHTransferOption frm = new FMHTransferOption();
            frm.ShowDialog(this);
        }
    }
}
