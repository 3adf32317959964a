/*
 * Builds the ribbon entries for plugins and report templates in the main window, and handles its
 * load, user change, database setup and plugin install actions. PreparingGUI fills the reports
 * group from JSON templates in the Reports folder, then fills the plugins group from the plugin
 * manager. Plugin buttons keep their IPlugin in Tag and report menu items keep their template path
 * there; the click handlers read these back. Plugin tab pages and report previews become
 * borderless, docked child forms that are handed to ShowPage. The report menu tree is mirrored
 * into MenuGUI nodes whose names also serve as configuration keys for visibility.
 */
using AutoUpdaterDotNET;
using Krypton.Ribbon;
using Krypton.Toolkit;
using ZalvaLio;
using ZalvaLio.Models;
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.Database;
using LormeVan.Plugins;
using LormeVan.Properties;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Controllers;
using LormeVan.UI.Reports;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan
{
    /// <summary>
    /// Основное окно, на котором можно выполнить все
    /// функции прогарммы.
    /// </summary>
    public partial class FMain_v2 : KryptonForm
    {
        #region Plugins
        public void LoadPlugins()
        {
            try
            {
                // The manager is reloaded first, so GetBack reflects the current plugin set before
                // any button is rebuilt.
                _pluginManager.LoadPlugins();
                var plugins = _pluginManager.GetBack();

                tsmiPlugins.Visible = true;
                krgPluginsOther.Visible = true;

                // Walks backwards so each RemoveAt only shifts items already visited. Every item
                // except kryptonRibbonGroupTriple14 is removed, so repeated calls do not stack
                // duplicate plugin buttons.
                for (var i = krgPluginsOther.Items.Count - 1; i >= 0; i--)
                {
                    if (krgPluginsOther.Items[i] == kryptonRibbonGroupTriple14)
                    {
                        continue;
                    }

                    krgPluginsOther.Items.RemoveAt(i);
                }

                // With no plugins the group stays visible and holds only the kept triple.
                if (!plugins.Any())
                {
                    return;
                }

                var counter = 0;

                // A triple holds up to three buttons; cGroup is null whenever a new triple is
                // needed. For example, five plugins give one triple of three and one of two.
                KryptonRibbonGroupTriple cGroup = null;
                foreach (var plugin in plugins)
                {
                    if (cGroup == null)
                    {
                        cGroup = new KryptonRibbonGroupTriple();
                        krgPluginsOther.Items.Add(cGroup);
                    }

                    var cButton = new KryptonRibbonGroupButton()
                    {
                        ImageSmall = plugin.Icon,
                        ImageLarge = plugin.Icon
                    };

                    // A multi-word title is split after its first word, and the remainder keeps
                    // its leading space. "Stock Import Tool" gives TextLine1 "Stock" and TextLine2
                    // " Import Tool".
                    var cNameArray = plugin.Title.Split(' ');
                    if (cNameArray.Length == 1)
                    {
                        cButton.TextLine1 = plugin.Title;
                    }
                    else
                    {
                        cButton.TextLine1 = cNameArray[0];
                        cButton.TextLine2 = plugin.Title.Substring(cNameArray[0].Length);
                    }

                    // PluginBtn_Click and PluginFavourite_Click cast this Tag back to IPlugin.
                    cButton.Tag = plugin;
                    cButton.Click += PluginBtn_Click;

                    cGroup.Items.Add(cButton);

                    counter++;
                    // After the third button the triple is closed, so the next plugin starts a new
                    // one.
                    if (counter == 3)
                    {
                        cGroup = null;
                        counter = 0;
                    }


                    AppLogs.Info("Инициализация плагина {0} ({1}).", plugin.Title, plugin.Name);
                }
            }
            catch (Exception error)
            {
                // An exception stops the loop, so buttons added before the failure stay in the
                // ribbon.
                AppLogs.MessageLog(error, "Подгрузка плагинов в основной интерфейс.");
            }
        }

        private void BtnInstallPlugin_Click(object sender, EventArgs e)
        {
            // When ChangeFavourites returns true the click is taken up by it, and the installer
            // does not open.
            if (ChangeFavourites(sender))
            {
                return;
            }

            // Passes installed plugins as name-to-version pairs. Nulls and blank names are
            // dropped, names differing only in case collapse to the first one, and a null version
            // becomes an empty string.
            using (var form = new FPluginInstaller(
                  _pluginManager.Plugins
                      .Where(p => p != null && !string.IsNullOrWhiteSpace(p.Name))
                      .GroupBy(p => p.Name, StringComparer.OrdinalIgnoreCase)
                      .ToDictionary(
                          g => g.Key,
                          g => g.First().Version ?? string.Empty,
                          StringComparer.OrdinalIgnoreCase)))
            {
                // The restart happens only when the dialog returns OK and the installer also
                // reports NeedRestart.
                if (form.ShowDialog(this) != DialogResult.OK || !form.NeedRestart)
                {
                    return;
                }

                MessageBox.Show(Lang.ДляПримененияНастроекПриложениеБудетПерезапущеноЕслиПриложениеНеПерезапустилосьСамоВыполнитеЗапускСамостоятельно, Lang.Внимание,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();

                // If closing was cancelled the handle still exists, and the application keeps
                // running without a restart.
                if (!IsHandleCreated)
                {
                    Application.Restart();
                }
            }
        }

        private void PluginBtn_Click(object sender, EventArgs e)
        {
            if (ChangeFavourites(sender))
            {
                return;
            }

            // The Tag is the IPlugin stored by LoadPlugins.
            var plugin = (IPlugin)((KryptonRibbonGroupButton)sender).Tag;
            if (!plugin.IsTabPage)
            {
                plugin.Execute();
            }
            else
            {
                var cForm = plugin.OpenTabPage();
                if (cForm == null)
                {
                    return;
                }

                // A disposed form returned by the plugin is skipped, because it cannot be
                // embedded.
                if (cForm.IsDisposed)
                {
                    return;
                }

                // TopLevel must be false before the form can be hosted as a child control inside a
                // page.
                cForm.TopLevel = false;
                cForm.FormBorderStyle = FormBorderStyle.None;
                cForm.Dock = DockStyle.Fill;
                cForm.Visible = true;
                ShowPage(cForm);
            }
        }

        private void PluginFavourite_Click(object sender, EventArgs e)
        {
            // Runs the plugin just as PluginBtn_Click does, but skips the favourites check and the
            // IsDisposed check. The sender's Tag must hold an IPlugin.
            var plugin = (IPlugin)((KryptonRibbonGroupButton)sender).Tag;
            if (!plugin.IsTabPage)
            {
                plugin.Execute();
            }
            else
            {
                var cForm = plugin.OpenTabPage();
                if (cForm == null)
                {
                    return;
                }

                cForm.TopLevel = false;
                cForm.FormBorderStyle = FormBorderStyle.None;
                cForm.Dock = DockStyle.Fill;
                cForm.Visible = true;

                ShowPage(cForm);
            }
        }
        #endregion

        #region FMain_v2 Event function
        private void EnterSoft()
        {
            string[] t = CurrentSettings_v2.SoftwareVersion.Split('.');
            if (t.Length >= 4 && ConvertString.ToInt(t[3]) >= 7000)
            {
                base.TextExtra = "[BETA] " + Environment.MachineName + " [" + CurrentSettings_v2.SoftwareVersion + "] - " +
                LicenseInfo.Type;
            }
            else
            {
                base.TextExtra = Environment.MachineName + " [" + CurrentSettings_v2.SoftwareVersion + "] - " +
                   LicenseInfo.Type;
            }
            AppLogs.Info(Environment.MachineName + ";" + CurrentSettings_v2.SoftwareVersion + ";" + LicenseInfo.Type);
        }

        private void FMain_v2_Load(object sender, EventArgs e)
        {
            // The user configuration is loaded before the title, the layout and the shop label are
            // set up.
            LoadConfigurationUser();
            CommonMain.RevokeReserveSale();

            ApplicationLog.Add(Lang.ВыполненоОткрытиеБэкОфиса01, CurrentSettings_v2.SoftwareVersion, LicenseInfo.Type);
            AppLogs.Info(Lang.ВыполненоОткрытиеБэкОфиса01, CurrentSettings_v2.SoftwareVersion, LicenseInfo.Type);

            EnterSoft();

            Deserializing();

            // Only the ribbon label of tsmiShop changes with the front mode, and only Restaurant
            // also changes its image. Any other value leaves the designer defaults.
            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
            {
                case EFrontMode.Tobacco:
                    tsmiShop.TextLine1 = Lang.Shop;
                    break;
                case EFrontMode.Restaurant:
                    tsmiShop.TextLine1 = Lang.Restaurant;
                    tsmiShop.ImageSmall = Properties.Resources.restaurant32;
                    tsmiShop.ImageLarge = Properties.Resources.restaurant32;
                    break;
                case EFrontMode.Delivery:
                    tsmiShop.TextLine1 = Lang.OnDelivery;
                    break;
                case EFrontMode.AtGame:
                    tsmiShop.TextLine1 = Lang.AtGame;
                    break;
                default:
                    break;
            }

            // Auto-update runs only when the fix-version setting is on and an active user exists
            // whose RoleID is not 4.
            if (!CurrentSettings_v2.AutoUpdateFixVersion)
            {
                return;
            }

            if (CurrentSettings_v2.ActiveUser != null && CurrentSettings_v2.ActiveUser.RoleID != 4)
            {
                AutoUpdater.Start(CurrentSettings_v2.UrlUpdateSoftwareFixVersion);
            }
        }

        /// <summary>
        /// Подготовить графического интерфейса.
        /// </summary>
        private void PreparingGUI()
        {
            // Reports are built before plugins. Each call rebuilds both ribbon groups from
            // scratch.
            LoadReports();
            LoadPlugins();
        }

        /// <summary>
        /// Подготовить событий.
        /// </summary>
        private void PreparingEvents()
        {
            // Every call adds another subscription, so calling this twice would run each handler
            // twice per event.
            CurrentSettings_v2.Action += CurrentSettings_StartAction;

            tsmiHelpAbout.Click += TsmiHelpAbout_Click;
            tsmiServiceOptions.Click += TsmiServiceOptions_Click;
            tsmiChangeDatabase.Click += TsmiChangeDatabase_Click;
            tsmiEditChangeUser.Click += TsmiEditChangeUser_Click;
            tsmiExit.Click += TsmiExit_Click;

            // Items are matched by their string Tag within the first KryptonContextMenuItems of
            // each menu. A tag that is not found is skipped silently, and every match shares
            // TsmiServiceItem_Click.
            var reportButtons = new string[] { "tsmiDevices", "tsmiExchangesOptions", "tsmiPrintManager", "tsmiHotKeys", "tsmiManagerServices", "tsmiClosePeriod", "tsmiManagerDatabase" };
            var helpButtons = new string[] { "tsmiLicense", "tsmiHelpMe", "tsmiLogFolder", "tsmiVideoTutorials", "tsmiAutoUpdateFIX", "tsmiAutoUpdate", "tsmiSendHelpMessage" };

            foreach (var button in reportButtons)
            {
                var button_found = ((KryptonContextMenuItems)tsmiService.Items[0]).Items.FirstOrDefault(t => (string)t.Tag == button);
                if (button_found != null)
                {
                    ((KryptonContextMenuItem)button_found).Click += TsmiServiceItem_Click;
                }
            }

            foreach (var button in helpButtons)
            {
                var button_found = ((KryptonContextMenuItems)tsmiHelp.Items[0]).Items.FirstOrDefault(t => (string)t.Tag == button);
                if (button_found != null)
                {
                    ((KryptonContextMenuItem)button_found).Click += TsmiServiceItem_Click;
                }
            }
        }

        private void CurrentSettings_StartAction(object sender, OperationEventArgs e)
        {
            // Whoever raises Action must pass a Partner_v3 as sender, or this cast throws.
            OpenContracts((Partner_v3)sender);
        }
        #endregion

        #region MenuFile Event function
        private void TsmiEditChangeUser_Click(object sender, EventArgs e)
        {
            // Serializing runs before the user change and Deserializing runs after it, whether or
            // not the change succeeded.
            Serializing();

            ChangeUser();

            Deserializing();
        }

        /// <summary>
        /// Обновляет пользователя.
        /// </summary>
        private void ChangeUser()
        {
            var cResult = true;
            // MdiChildren returns an array, so closing forms inside the loop does not disturb the
            // iteration.
            foreach (Form frMdiChildren in MdiChildren)
            {
                frMdiChildren.Close();

                // A child that is still undisposed after Close has refused to close. The loop
                // stops there, and the user is not changed.
                if (frMdiChildren.IsDisposed)
                {
                    cResult = true;
                }
                else
                {
                    cResult = false;
                    break;
                }
            }

            // With no MDI children cResult stays true. A failed connection test leaves the current
            // user in place without any message.
            if (cResult && DatabaseManager.TestConnection())
            {
                if (UserLogin())
                {
                    LoadConfigurationUser();
                }
                else
                {
                    // A cancelled or failed login ends the application, because there is no user
                    // left to continue with.
                    Application.Exit();
                }
            }
        }
        #endregion

        #region MenuTools Event function
        /// <summary>
        /// Создает и открывает окно [Настройки базы данных].
        /// </summary>
        /// <param name="isNoDb">если база данных не создана</param>
        private void OpenMasterDataBase(bool isNoDb = false)
        {
            try
            {
                // The old connection string is kept so a restart is needed only if the dialog
                // really changed it.
                var cOldConnectionString = CurrentSettings_v2.ConnectionString;

                using (var form = new FMasterDatabase())
                {
                    if (form.ShowDialog(this) != DialogResult.OK)
                    {
                        // When called with isNoDb, cancelling the dialog exits the application,
                        // since there is no database to work with.
                        if (isNoDb)
                        {
                            Application.Exit();
                        }

                        return;
                    }


                    if (cOldConnectionString != CurrentSettings_v2.ConnectionString)
                    {
                        AppLogs.MessageLog(Resources.Lang.ДляПримененияНастроекПриложениеБудетПерезапущеноЕслиПриложениеНеПерезапустилосьСамоВыполнитеЗапускСамостоятельно, ELogStatus.Information, true);
                        Close();

                        // The restart runs only if Close went through and destroyed the handle.
                        if (!IsHandleCreated)
                        {
                            Application.Restart();
                        }
                    }
                }
            }
            catch { }
        }

        private void OpenSendHelp()
        {
            using (var form = new FSendHelp())
            {
                // The dialog is modal and is disposed when the using block ends.
                form.ShowDialog(this);
            }
        }
        #endregion

        #region MenuReport Create buttons
        /// <summary>
        /// Инициализация шаблонов отчетов и добававление их в главное меню.
        /// </summary>
        private void LoadReports()
        {
            // The reports group is emptied on each call before it is rebuilt.
            if (krgReportsOther.Items.Count > 0)
            {
                krgReportsOther.Items.Clear();
            }

            tsmiReports.Visible = Configuration_v2.GetBool("tsmiReports");
            var rootMenu = new MenuGUI
            {
                Name = "tsmiReports",
                Text = Lang.Отчёты,
                IsVisible = Configuration_v2.GetBool("tsmiReports")
            };

            rootMenu.Items.Add(new MenuGUI
            {
                Name = "tsmiReportManager",
                Text = Lang.МенеджерОтчётов,
                IsVisible = Configuration_v2.GetBool("tsmiReportManager")
            });

            // A new root node is appended on each call; nodes from earlier calls are not removed.
            CurrentSettings_v2.MenuGUI.Add(rootMenu);

            var templateReports = new TeltaRexBindingList<TemplateReport>();

            // Only the top-level Reports folder is read here. Paths are plain file names, and
            // visibility comes from configuration.
            AppendTemplateReports(templateReports, AppDomain.CurrentDomain.BaseDirectory + "Reports\\", null, false);

            // Sorting by Name fixes the order in which group buttons and items are created, and
            // that order also decides ribbon placement.
            templateReports.ApplySort("Name", ListSortDirection.Ascending);

            KryptonContextMenu cParentContext = null;

            MenuGUI menuGUI = null;
            for (var i = 0; i < templateReports.Count; i++)
            {
                // Reports marked "TelraTix" are shown only when the second-hand mode is on.
                if (templateReports[i].Special == "TelraTix" && !CurrentSettings_v2.IsSecondHand)
                {
                    continue;
                }

                // Group is a path such as "Sales/Daily/Cash". The first part picks or creates
                // the ribbon group button, and each later part goes one submenu deeper.
                var groupValueArr = templateReports[i].Group.Split('/');
                // AddButtonReport sets cParentContext and menuGUI through ref to the button's
                // context menu and its MenuGUI node.
                AddButtonReport(ref cParentContext, groupValueArr[0], ref menuGUI, rootMenu);

                var cTsmi = (KryptonContextMenuItems)cParentContext.Items[0];

                if (groupValueArr.Length > 1)
                {
                    for (var j = 1; j < groupValueArr.Length; j++)
                    {
                        // Each step moves cTsmi and menuGUI one level down. For a Group of
                        // "Stock/Weekly", the report item lands under the "Stock" button's
                        // "Weekly" submenu.
                        FindParentItemMenu(ref cTsmi, groupValueArr[j], ref menuGUI);
                    }
                }

                var tsmiReport = new KryptonContextMenuItem
                {
                    Text = templateReports[i].Name,
                    Tag = templateReports[i].Path,
                    Visible = templateReports[i].IsVisible
                };

                var subGUI = new MenuGUI
                {
                    Name = tsmiReport.Tag.ToString(),
                    Text = tsmiReport.Text,
                    IsVisible = templateReports[i].IsVisible
                };

                menuGUI.Items.Add(subGUI);

                tsmiReport.Click += Report_Click;

                cTsmi.Items.Add(tsmiReport);

            }
        }

        /// <summary>
        /// Добавляет шаблоны отчетов в глобальную коллекцию.
        /// </summary>
        private static void AppendTemplateReports(TeltaRexBindingList<TemplateReport> reports, string pathApp, string relativeFolder, bool alwaysVisible)
        {
            // A missing folder adds nothing and throws nothing.
            if (!Directory.Exists(pathApp))
            {
                return;
            }

            foreach (var file in Directory.GetFiles(pathApp))
            {
                var fi = new FileInfo(file);
                // The comparison is case-sensitive, so a file ending in ".JSON" is skipped.
                if (fi.Extension != ".json")
                {
                    continue;
                }

                // A file that does not parse as a TemplateReport is skipped, and the scan goes on
                // with the remaining files.
                var report = TemplateReport.ReadFile(file);
                if (report == null)
                {
                    continue;
                }
                // With no relativeFolder the path is just the file name, e.g. "daily.json"; with
                // "Extra" it becomes "Extra\daily.json".
                report.Path = string.IsNullOrEmpty(relativeFolder) ? fi.Name : relativeFolder + "\\" + fi.Name;
                // Visibility is keyed by file name alone, so same-named files in different folders
                // share one setting.
                report.IsVisible = alwaysVisible || Configuration_v2.GetBool(fi.Name);

                reports.Add(report);
            }
        }

        /// <summary>
        /// Рекурсивный пвоиск родителя в меню [KryptonContextMenu]
        /// </summary>
        /// <param name="kcmItems">Элемент переващивается рекурсивно для поиска</param>
        /// <param name="group">Имя группы (шаблона отчета)</param>
        private void FindParentItemMenu(ref KryptonContextMenuItems kcmItems, string group, ref MenuGUI menuGUI)
        {
            // Looks for an existing submenu whose Tag equals the group name at this level.
            var tsmiParentReport = kcmItems.Items.FirstOrDefault(t => (string)t.Tag == group);
            if (tsmiParentReport == null)
            {
                var tsmiParentReportGoup = new KryptonContextMenuItem
                {
                    Text = group,
                    Tag = group
                };

                // The node name chains parent and child. Under "tsmiGroupStock", the group
                // "Weekly" becomes "tsmiGroupStockWeekly" joined by "_", i.e.
                // "tsmiGroupStock_Weekly". This name is also the visibility key.
                var MenuItems = new MenuGUI
                {
                    Text = group,
                    Name = menuGUI.Name + "_" + group,
                    IsVisible = Configuration_v2.GetBool(menuGUI.Name + "_" + group)
                };

                menuGUI.Items.Add(MenuItems);
                // Both refs now point at the newly created level, so the next path part or the
                // report item goes inside it.
                menuGUI = MenuItems;

                tsmiParentReportGoup.Items.Add(new KryptonContextMenuItems());
                kcmItems.Items.Add(tsmiParentReportGoup);

                kcmItems = (KryptonContextMenuItems)tsmiParentReportGoup.Items[0];

                tsmiParentReportGoup.Visible = MenuItems.IsVisible;
            }
            else
            {
                var nameMenu = menuGUI.Name;
                var MenuItems = menuGUI.Items.FirstOrDefault(m => m.Name == nameMenu + "_" + group);
                // If no matching MenuGUI child exists, menuGUI stays at the current node while the
                // menu still goes one level down.
                menuGUI = MenuItems == null ? menuGUI : MenuItems;

                kcmItems = (KryptonContextMenuItems)((KryptonContextMenuItem)tsmiParentReport).Items[0];
            }
        }

        /// <summary>
        /// Создает кнопки отчетов и регистрирует их в глобальном интерфейсе.
        /// </summary>
        /// <param name="cmsParent">Структура кнопок отчетов</param>
        /// <param name="name">Имя кнопки группы</param>
        private void AddButtonReport(ref KryptonContextMenu cmsParent, string name, ref MenuGUI menuGUI, MenuGUI rootMenu)
        {
            // Объявление родительской группы.
            KryptonRibbonGroupTriple cGroupParent = null;
            // Searches existing triples for a button with this name. It also remembers the last
            // triple it looked at that holds a button, as a place for a new one.
            foreach (var cGroup in krgReportsOther.Items)
            {
                if (!(cGroup is KryptonRibbonGroupTriple))
                {
                    continue;
                }

                foreach (var cItem in ((KryptonRibbonGroupTriple)cGroup).Items)
                {
                    if (!(cItem is KryptonRibbonGroupButton cButton))
                    {
                        continue;
                    }

                    // Joining both text lines rebuilds the full name, because TextLine2 keeps the
                    // leading space left by the split.
                    if (cButton.TextLine1 + cButton.TextLine2 == name)
                    {
                        // The MenuGUI node is found again through the button's Tag, which matches
                        // the node Name given at creation.
                        menuGUI = rootMenu.Items.FirstOrDefault(m => m.Name == cButton.Tag.ToString());
                        cmsParent = cButton.KryptonContextMenu;
                        return;
                    }

                    cGroupParent = (KryptonRibbonGroupTriple)cGroup;
                }
            }

            // A new triple is created when none was found or when the remembered one already holds
            // three buttons.
            var cResult = cGroupParent == null || cGroupParent.Items.Count == 3;
            if (cResult)
            {
                cGroupParent = new KryptonRibbonGroupTriple();
                krgReportsOther.Items.Add(cGroupParent);
            }

            cmsParent = new KryptonContextMenu();
            cmsParent.Items.Add(new KryptonContextMenuItems());

            // The group button is a drop-down whose context menu holds one KryptonContextMenuItems
            // container. LoadReports and FindParentItemMenu rely on that container being Items[0].
            var kButton = new KryptonRibbonGroupButton()
            {
                ButtonType = GroupButtonType.DropDown,
                ImageLarge = GlobalResources.Report32,
                ImageSmall = GlobalResources.Report32,
                Tag = "tsmiGroup" + name,
                Visible = Configuration_v2.GetBool("tsmiGroup" + name),
                KryptonContextMenu = cmsParent
            };

            var cGroupReport = kButton;
            var cNameArray = name.Split(' ');

            if (cNameArray.Length == 1)
            {
                cGroupReport.TextLine1 = name;
            }
            else
            {
                cGroupReport.TextLine1 = cNameArray[0];
                cGroupReport.TextLine2 = name.Substring(cNameArray[0].Length);
            }

            menuGUI = new MenuGUI()
            {
                Name = kButton.Tag.ToString(),
                Text = name,
                IsVisible = kButton.Visible,
            };

            // The new node is attached under rootMenu and also returned through menuGUI for the
            // report items that follow.
            rootMenu.Items.Add(menuGUI);

            cGroupParent.Items.Add(cGroupReport);
        }
        #endregion

        #region Reports
        private void Report_Click(object sender, EventArgs e)
        {
            try
            {
                // When ChangeFavourites returns true the click is taken up by it, and no report
                // opens.
                if (ChangeFavourites(sender))
                {
                    return;
                }

                var cPath = string.Empty;
                var cNAme = string.Empty;

                // A menu item gives its path and text directly. Any other sender is treated as a
                // KryptonRibbonGroupButton, whose Tag must hold the path and whose two text lines
                // give the name.
                if (sender is KryptonContextMenuItem)
                {
                    cPath = ((KryptonContextMenuItem)sender).Tag.ToString();
                    cNAme = ((KryptonContextMenuItem)sender).Text;
                }
                else
                {
                    cPath = ((KryptonRibbonGroupButton)sender).Tag.ToString();
                    cNAme = ((KryptonRibbonGroupButton)sender).TextLine1 + ((KryptonRibbonGroupButton)sender).TextLine2;
                }

                ApplicationLog.AddRecord("Запущен отчёт: " + cNAme, ELogStatus.Information);
                var cFreportPreview = new FReportPreview_v2(cPath, this)
                {
                    TopLevel = false,
                    FormBorderStyle = FormBorderStyle.None,
                    Dock = DockStyle.Fill,
                    Text = "Отчет: " + cNAme,
                    Visible = true
                };
                // The ShowPage handler is registered with CommonUI on every report click, before
                // the preview is shown.
                CommonUI.RegisterHandler(ShowPage);
                ShowPage(cFreportPreview);
            }
            catch (Exception error)
            {
                // Any failure while building or showing the preview is logged and shown, and the
                // main window stays open.
                AppLogs.MessageLog(error, "Метод [ReportFilterOpen_Click]");
            }
        }
        #endregion
    }
}
