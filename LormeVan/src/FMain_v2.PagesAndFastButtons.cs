/*
 * Hosts child forms as closable pages in the main Krypton workspace and keeps a ribbon group of
 * favourite quick-launch buttons. ShowPage wraps a non-top-level form in a KryptonPage whose close
 * button spec is handled by BtnSpec_Click, and keeps the selected page's title in step with an
 * FOperations form's text. Ribbon handlers such as tsmiOperation_Click first call
 * ChangeFavourites, which, in edit mode, toggles the clicked command in bsFastButtons and adds or
 * removes its button in krgFavourites through AddFastButton. AddFastButton maps a stored key to an
 * icon and a click handler and packs buttons three to a triple. The remaining handlers open
 * service dialogs, the start page or FEgais, or close and restart the application.
 */
using LormeVan.BusinesLogic;
using static LormeVan.BusinesLogic.CurrentSettings_v2;
using LormeVan.DeviceManager.BarcodeInput_v2;
using LormeVan.TeltaRex;
using LormeVan.TeltaRex.Modules.EGAIS;
using LormeVan.TeltaRex.Settings;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Controllers;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Krypton.Navigator;
using Krypton.Ribbon;
using Krypton.Toolkit;
using LormeVan.Plugins;
using AnyCommand = Krypton.Toolkit.ButtonSpecAny;

namespace LormeVan
{
    public partial class FMain_v2 : KryptonForm
    {
        #region Открытие дополнительных форм

        /// <summary>
        /// Shows the device dictionary modally, owned by the main form; the using declaration
        /// disposes the dialog when the method returns.
        /// </summary>
        private void OpenDevices()
        {
            using FDictionaryDevices frmDevices = new FDictionaryDevices();
            frmDevices.ShowDialog(this);
        }

        #endregion

        #region Формы в главном окне

        /// <summary>
        /// Callers configure the form as a child first (TopLevel false, no border, Dock Fill),
        /// because WinForms rejects adding a top-level form to a control's Controls collection.
        /// </summary>
        public void ShowPage(Form form)
        {
            if (form is FOperations)
            {
                // Removing before adding leaves exactly one subscription even if the same form
                // passes through here more than once.
                form.TextChanged -= FOperations_TextChanged;
                form.TextChanged += FOperations_TextChanged;
            }

            // The page title is taken from form.Text at this moment; only FOperations forms get
            // later title updates through FOperations_TextChanged.
            KryptonPage kPage = new KryptonPage(form.Text);
            AnyCommand kbs = new AnyCommand { Type = PaletteButtonSpecStyle.Close };
            kbs.Click -= BtnSpec_Click;
            kbs.Click += BtnSpec_Click;
            // The close button spec is owned by this page, which lets BtnSpec_Click find the page
            // again through the spec's Owner.
            kPage.ButtonSpecs.Add(kbs);
            kPage.Controls.Add(form);
            // The style is applied to the active cell before the page is added, and the page goes
            // into whichever cell is active, then is selected so it is immediately visible.
            ChangeStyleWorkspace(kwMain.ActiveCell);
            kwMain.ActiveCell.Pages.Add(kPage);
            kwMain.ActiveCell.SelectedPage = kPage;
            // Show is called only after the form is parented to the page, so it appears inside the
            // workspace rather than as a separate window.
            form.Show();
        }

        /// <summary>
        /// The new title is written to the page selected in the active cell at the time of the
        /// event, using the sender's full Text.
        /// </summary>
        private void FOperations_TextChanged(object sender, EventArgs e)
        {
            var form = (Form)sender;
            if (!(form is FOperations))
                return;
            // With no active cell or no selected page there is nothing to retitle, so the event is
            // ignored.
            if (kwMain.ActiveCell == null || kwMain.ActiveCell.SelectedPage == null)
                return;
            kwMain.ActiveCell.SelectedPage.Text = form.Text;
        }

        #endregion

        #region Быстрые кнопки

        /// <summary>
        ///     Переключить - добавить / убрать кнопку в Избранное
        /// </summary>
        /// <param name="sender"></param>
        /// <returns> false = действие не выполнилось, true = действие выполнилось </returns>
        private bool ChangeFavourites(object sender)
        {
            // Returns false while the favourites switch is not unchecked (it starts checked), so the
            // caller goes on with the normal action; unchecked is the edit mode, where every path
            // returns true and the caller stops.
            if (chbChangeFavourites.Checked != ButtonCheckState.Unchecked)
                return false;

            try
            {
                // tagControl stays null unless the sender yields a key; a null key ends the method
                // with true, consuming the click without changing favourites.
                string tagControl = null;
                var name = string.Empty;
                var value = string.Empty;
                if (sender is KryptonRibbonGroupButton dropDown)
                {
                    // Plugin buttons are keyed as "plugin" plus the plugin name so AddFastButton
                    // can recognise the prefix and find the plugin again; other buttons use their
                    // Tag text, for example "tsmiGoods".
                    if (dropDown.Tag is IPlugin plugin)
                        tagControl = "plugin" + plugin.Name;
                    else
                        tagControl = dropDown.Tag.ToString();
                    // Ribbon buttons contribute both text lines; context-menu items give only
                    // Text, leaving value empty.
                    name = dropDown.TextLine1;
                    value = dropDown.TextLine2;
                }
                else if (sender is KryptonContextMenuItem item)
                {
                    tagControl = item.Tag.ToString();
                    name = item.Text;
                }
                else
                {
                    // Any other sender type is consumed with no change, because edit mode must
                    // never run the normal command.
                    return true;
                }

                if (tagControl == null)
                    return true;
                // The Name of each ListValue in bsFastButtons is the key; finding it decides the
                // direction of the toggle: an existing key is removed, a missing one is added.
                var bsList = bsFastButtons.List.OfType<ListValue>().ToList();
                var find = bsList.Find(f => f.Name == tagControl);
                if (find != null)
                {
                    // Answering No still returns true, so the command behind the button does not
                    // run while in edit mode.
                    if (MessageBox.Show(Lang.ДаннаяКнопкаУжеДоступнаВИзбранномУбратьИзИзбранного, Lang.Внимание, MessageBoxButtons.YesNo, MessageBoxIcon.Question) !=
                        DialogResult.Yes)
                        return true;

                    bsFastButtons.Remove(find);

                    // Every item of krgFavourites is cast to a triple, and buttons are matched
                    // with the same key rule used above; the first match is removed and the method
                    // returns. If no button matches, the entry is still gone from bsFastButtons.
                    for (int i = 0; i < krgFavourites.Items.Count; i++)
                    for (int j = 0; j < ((KryptonRibbonGroupTriple)krgFavourites.Items[i]).Items.Count; j++)
                    {
                        if (((KryptonRibbonGroupTriple)krgFavourites.Items[i]).Items[j].Tag is IPlugin plugin)
                        {
                            if ("plugin" + plugin.Name != find.Name)
                                continue;
                        }
                        else if (((KryptonRibbonGroupTriple)krgFavourites.Items[i]).Items[j].Tag.ToString() != find.Name)
                            continue;

                        ((KryptonRibbonGroupTriple)krgFavourites.Items[i]).Items.RemoveAt(j);
                        return true;
                    }

                    return true;
                }

                // Value joins the two text lines with a space so AddFastButton can split them
                // again; for a context-menu item "Goods" it becomes "Goods " with a trailing
                // space.
                ListValue newButton = new ListValue
                {
                    Name =tagControl,
                    Value = name + " " + value,
                };

                // The entry is stored before the button is built; if AddFastButton fails it only
                // logs, and the entry stays in bsFastButtons.
                bsFastButtons.Add(newButton);
                AddFastButton(newButton);
                return true;
            }
            catch (Exception ex)
            {
                // Errors are logged and true is returned, so a failed edit never falls through
                // into the normal action.
                AppLogs.MessageLog(ex, "Метод [FMain_v2.ChangeFavourites]");
                return true;
            }
        }

        /// <summary>
        /// Builds one ribbon button from a stored ListValue: the Name key selects icon and click
        /// handler, the Value text sets the labels, and the button goes into the first triple whose
        /// item count is not three.
        /// </summary>
        private void AddFastButton(ListValue fastButton)
        {
            try
            {
                var simpleName = string.Empty;

                KryptonRibbonGroupButton kbgButton = null;
                // The plugin name is found by deleting every occurrence of "plugin" from the key,
                // not only the prefix; if no loaded plugin has that name the method returns and no
                // button is added.
                if (fastButton.Name.StartsWith("plugin"))
                {
                    simpleName = fastButton.Name;
                    var plugin = _pluginManager.Plugins.FirstOrDefault(p => p.Name.Equals(simpleName.Replace("plugin", "")));
                    if (plugin == null)
                        return;

                    kbgButton = new KryptonRibbonGroupButton
                    {
                        Tag = plugin,
                        Visible = true,
                        ImageLarge = plugin.Icon,
                    };
                    // ImageSmall reuses the large icon, as most branches below do.
                    kbgButton.ImageSmall = kbgButton.ImageLarge;
                    kbgButton.Click += PluginFavourite_Click;
                }
                else
                {
                    // Stripping "tsmi" turns "tsmiGoods" into "Goods", which picks the icon and
                    // handler; Tag keeps the full key, which ChangeFavourites matches and
                    // tsmiOperation_Click strips again.
                    simpleName = fastButton.Name.Replace("tsmi", "");
                    kbgButton = new KryptonRibbonGroupButton
                    {
                        Tag = fastButton.Name,
                        Visible = true,
                        ImageLarge = CommonMain.GetImageResources(simpleName),
                    };
                    kbgButton.ImageSmall = kbgButton.ImageLarge;
                    // Some cases override the default icon; those that set only ImageLarge leave
                    // ImageSmall at the image loaded from simpleName.
                    switch (simpleName)
                    {
                        case "Goods":
                        case "Users":
                        case "Partners":
                        case "Objects":
                        case "Organizations":
                        case "Tables":
                            kbgButton.Click += tsmiDictionary_Click;
                            break;
                        case "Documents":
                            kbgButton.Click += tsmiDocuments_Click;
                            break;
                        case "Books":
                            kbgButton.ImageLarge = CommonMain.GetImageResources("KUDiR32");
                            kbgButton.ImageSmall = kbgButton.ImageLarge;
                            kbgButton.Click += tsmiBooks_Click;
                            break;
                        case "JournalClients":
                            kbgButton.ImageLarge = CommonMain.GetImageResources("Scheduler");
                            kbgButton.ImageSmall = kbgButton.ImageLarge;
                            kbgButton.Click += tsmiJournalClients_Click;
                            break;
                        case "PricesRules":
                            kbgButton.Click += tsmiPricesRules_Click;
                            break;
                        case "MenuFront":
                            kbgButton.Click += tsmiMenuFront_Click;
                            break;
                        case "LabelManager":
                            kbgButton.Click += tsmiLabelManager_Click;
                            break;
                        case "EGAIS":
                            kbgButton.Click += tsmiEGAIS_Click;
                            break;
                        case "EDO":
                            kbgButton.ImageLarge = CommonMain.GetImageResources("edo32");
                            kbgButton.ImageSmall = kbgButton.ImageLarge;
                            kbgButton.Click += tsmiEDO_Click;
                            break;
                        case "EPD":
                            kbgButton.ImageLarge = CommonMain.GetImageResources("edo32");
                            kbgButton.ImageSmall = kbgButton.ImageLarge;
                            kbgButton.Click += tsmiEPD_Click;
                            break;
                        case "ImportExcel":
                            kbgButton.ImageLarge = Properties.Resources.ImportExcel32;
                            kbgButton.Click += tsmiImportExcel_Click;
                            break;
                        case "Packing":
                            kbgButton.ImageLarge = Properties.Resources.Packaging32;
                            kbgButton.Click += tsmiPacking_Click;
                            break;
                        case "ReportManager":
                            kbgButton.ImageLarge = GlobalResources.ReportManager32;
                            kbgButton.Click += tsmiReportManager_Click;
                            break;
                        case "ABC":
                            kbgButton.ImageLarge = tsmiABC.ImageLarge;
                            kbgButton.ImageSmall = tsmiABC.ImageSmall;
                            kbgButton.Click += tsmiABC_Click;
                            break;
                        case "Shop":
                            // FrontMode chooses both the icon and TextLine1, but a non-blank
                            // stored Value overwrites TextLine1 further down; a mode not listed
                            // leaves TextLine1 unset.
                            kbgButton.ImageLarge = CurrentSettings_v2.FrontMode == (int)EFrontMode.Restaurant
                                ? CommonMain.GetImageResources("restaurant")
                                : CommonMain.GetImageResources("Sale");
                            kbgButton.ImageSmall = kbgButton.ImageLarge;
                            switch ((EFrontMode)CurrentSettings_v2.FrontMode)
                            {
                                case EFrontMode.Shop:
                                    kbgButton.TextLine1 = Lang.Shop;
                                    break;
                                case EFrontMode.Restaurant:
                                    kbgButton.TextLine1 = Lang.Restaurant;
                                    break;
                                case EFrontMode.Delivery:
                                    kbgButton.TextLine1 = Lang.OnDelivery;
                                    break;
                                case EFrontMode.AtGame:
                                    kbgButton.TextLine1 = Lang.AtGame;
                                    break;
                            }

                            kbgButton.Click += tsmiShop_Click;
                            break;
                        case "krgbContract":
                            kbgButton.ImageLarge = Properties.Resources.Contracts32;
                            kbgButton.Click += krgbContract_Click;
                            break;
                        case "HowToFastButton":
                            kbgButton.ImageLarge = Properties.Resources.Help32;
                            // These two labels also give way to the stored Value when it is not
                            // blank.
                            kbgButton.TextLine1 = Lang.КакДобавитьВ;
                            kbgButton.TextLine2 = Lang.ИзбранноеСВопросом;
                            kbgButton.Click += HowToFastButton_Click;
                            break;
                        default:
                            // Keys containing ".json" become report buttons; every other unknown
                            // key is treated as a document operation, so tsmiOperation_Click will
                            // parse its stripped name as an ECodeOperationType.
                            if (simpleName.Contains(".json"))
                            {
                                kbgButton.ImageLarge = GlobalResources.Report32;
                                kbgButton.ImageSmall = kbgButton.ImageLarge;
                                kbgButton.Click += Report_Click;
                            }
                            else
                                kbgButton.Click += tsmiOperation_Click;

                            break;
                    }
                }

                // A blank Value keeps whatever labels the switch set, or none.
                if (!string.IsNullOrWhiteSpace(fastButton.Value))
                {
                    // Only the first space splits the labels, and TextLine2 keeps the leading
                    // space: "Sales report" gives "Sales" and " report", while "Goods " gives
                    // "Goods" and " ".
                    string[] lines = fastButton.Value.Split(' ');
                    if (lines.Length == 1)
                    {
                        kbgButton.TextLine1 = fastButton.Value;
                    }
                    else
                    {
                        kbgButton.TextLine1 = lines[0];
                        kbgButton.TextLine2 = fastButton.Value.Substring(lines[0].Length);
                    }
                }

                // Each item is cast to a triple; the button joins the first triple that does not
                // hold exactly three items and the method returns, otherwise a new triple is
                // appended below.
                foreach (KryptonRibbonGroupTriple tr in krgFavourites.Items)
                {
                    if (tr.Items.Count != 3)
                    {
                        tr.Items.Add(kbgButton);
                        return;
                    }
                }

                //добавляю отдельный триплет
                KryptonRibbonGroupTriple kryptonRibbonGroupTriple = new KryptonRibbonGroupTriple
                {
                    Visible = true
                };
                kryptonRibbonGroupTriple.Items.Add(kbgButton);
                krgFavourites.Items.Add(kryptonRibbonGroupTriple);
                // The group is shown explicitly once a new triple exists, in case it was hidden
                // while empty.
                krgFavourites.Show();
            }
            catch (Exception ex)
            {
                // Failures are only logged, so a bad key or missing resource leaves the ribbon
                // without that button.
                AppLogs.MessageLog(ex, "Метод [FMain_v2.AddFastButton]");
            }
        }

        #region Как добавить в избранное

        private void HowToFastButton_Click(object sender, EventArgs e)
        {
            // The help text is shown in a non-modal assistant window owned by the main form, so
            // work can continue while it is open.
            var frWin = new FAssistent(string.Format(Lang.ПодсказкаКакРаботатьСИзбранным));
            frWin.Show(this);
        }

        #endregion

        #endregion

        private void StartModule()
        {
            // A StartModule of 0 opens the start page and 100 opens FEgais; any other value opens
            // nothing.
            switch (CurrentSettings_v2.StartModule)
            {
                case 0:
                    OpenStartPage();
                    break;
                case 100:
                    OpenEGAIS();
                    break;
            }
        }

        /// <summary>
        ///     Окно с визуализацией текущей работы
        /// </summary>
        private void OpenStartPage()
        {
            // The "AccessStartScreen" setting defaults to true when absent; if any open form is
            // named FStartScreen_v2, no second start screen is created.
            if (!Configuration_v2.GetBool("AccessStartScreen", true))
                return;

            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FStartScreen_v2"))
            {
                return;
            }

            FStartScreen_v2 frm = new FStartScreen_v2
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = Lang.Обзор,
                Visible = true
            };
            ShowPage(frm);
        }

        /// <summary>
        ///     Авторизация пользователя
        /// </summary>
        private bool UserLogin()
        {
            // True only when authorization returns OK. The using declarations dispose in reverse
            // order, so the barcode delivery scope ends before the dialog is disposed, and it
            // covers the whole ShowDialog call.
            using var frmAuthorization = new FAuthorization(false);
            using var scope = BarcodeInput_v2.EnterDeliveryScope(frmAuthorization);
            return frmAuthorization.ShowDialog(this) == DialogResult.OK;
        }

        private void BtnSpec_Click(object sender, EventArgs e)
        {
            // The sender is the close spec added in ShowPage, and its Owner is the page it sits
            // on.
            var ks = (AnyCommand)sender;
            var page = (KryptonPage)ks.Owner;
            // IsCloseForm decides whether the page may close; on refusal the handler stays
            // attached so the close button keeps working.
            if (!IsCloseForm(page))
                return;

            // After a successful close the handler is detached from the spec.
            ks.Click -= BtnSpec_Click;
        }

        private void OpenEGAIS()
        {
            // Only one FEgais may be open; a second request logs a warning and does nothing else.
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FEgais"))
            {
                AppLogs.MessageLog(Lang.ДаннаяФормаУжеОткрытаВПрограмме, ELogStatus.Warning);
                return;
            }

            Partner_v3.GetAll();
            var frm = new FEgais(this);
            // If the configuration check fails, the form is disposed and no page is created.
            if (!frm.CheckConfiguration())
            {
                frm.Dispose();
                return;
            }

            // The form is turned into a child here because ShowPage expects a non-top-level,
            // borderless, filling form.
            frm.TopLevel = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;
            frm.Visible = true;
            ShowPage(frm);
        }

        #region Дополнительные опции

        private void TsmiServiceItem_Click(object sender, EventArgs e)
        {
            // Dispatches on the string Tag of a context-menu item; a non-string Tag or an unlisted
            // value does nothing.
            if (((KryptonContextMenuItem)sender).Tag is string tag)
                switch (tag)
                {
                    case "tsmiDevices":
                        OpenDevices();
                        break;
                    case "tsmiPrintManager":
                        using (var frmPrintManager = new FPrintManager())
                            frmPrintManager.ShowDialog(this);
                        break;
                    case "tsmiHotKeys":
                        FHotKeyManager frmHotKeyManager = new FHotKeyManager();
                        frmHotKeyManager.ShowDialog(this);
                        break;
                    case "tsmiManagerServices":
                        try
                        {
                            // The executable is started from the application's base directory with
                            // the connection string as one quoted argument, inner double quotes
                            // escaped, so a"b becomes "a\"b"; a null string gives an empty quoted
                            // argument. Start failures are swallowed.
                            Process.Start(AppDomain.CurrentDomain.BaseDirectory + @"\MiDaysManagerServices.exe",
                                $"\"{CurrentSettings_v2.ConnectionString?.Replace("\"", "\\\"")}\"");
                        }
                        catch
                        {
                            /*ignore*/
                        }

                        break;
                    case "tsmiLicense":
                        FLicense_v2 frmLicense = new FLicense_v2(false);
                        frmLicense.ShowDialog(this);
                        break;
                    case "tsmiHelpMe":
                        CommonMain.OpenHelpMe();
                        break;
                    case "tsmiLogFolder":
                        FLogViewer flog = new FLogViewer();
                        flog.ShowDialog(this);
                        break;
                    case "tsmiVideoTutorials":
                        var ruTubeOrYTOrClose =
                            MessageExtra.ShowQuestion_AllButtons(this, "Выберите канал", "Видеоуроки будут открыты в выбранном канале.",
                                "Открыть YouTube", "Будет открыто в браузере по умолчанию", string.Empty, string.Empty,
                                "Открыть RuTube", "Будет открыто в браузере по умолчанию", "Отмена");
                        // DialogResult.Yes opens the first video channel, DialogResult.Cancel
                        // opens the second, and any other result opens nothing.
                        if (ruTubeOrYTOrClose == DialogResult.Yes)
                            Process.Start("https://www.youtube.com/@example_channel");
                        else if (ruTubeOrYTOrClose == DialogResult.Cancel)
                            Process.Start("https://rutube.ru/u/examplechannel");

                        break;
                    case "tsmiAutoUpdateFIX":
                        CommonMain.AutoUpdateFIX();
                        break;
                    case "tsmiAutoUpdate":
                        CommonMain.AutoUpdate();
                        break;
                    case "tsmiClosePeriod":
                        FClosePeriod frm = new FClosePeriod();
                        frm.ShowDialog(this);
                        break;
                    case "tsmiManagerDatabase":
                        OpenMasterDataBase(false);
                        break;
                    case "tsmiSendHelpMessage":
                        OpenSendHelp();
                        break;
                }
        }

        private void TsmiExit_Click(object sender, EventArgs e)
        {
            while (true)
            {
                // Each pass selects the first page in the active cell that hosts an FOperations
                // form and asks IsCloseForm; the loop ends only when no such page remains, which
                // depends on a successful close removing the page.
                var firstFOperation = kwMain.ActiveCell.Pages.FirstOrDefault(p => p.Controls.Count > 0 && p.Controls[0] is FOperations);
                if (firstFOperation == null)
                    break;
                kwMain.ActiveCell.SelectedPage = firstFOperation;
                // A refusal on any operation page aborts the whole exit; pages hosting other forms
                // are not asked.
                if (!IsCloseForm(firstFOperation))
                    return;
            }

            Application.Exit();
        }

        /// <summary>
        ///     Выбор базы данных
        /// </summary>
        private void TsmiChangeDatabase_Click(object sender, EventArgs e)
        {
            // The permission is read from a configuration flag named after the menu item itself.
            if (!Configuration_v2.GetBool(nameof(tsmiChangeDatabase)))
                return;
            using (FSelectObject frmSelectObject = new FSelectObject(CurrentSettings_v2.DatabaseName))
            {
                if (frmSelectObject.ShowDialog() != DialogResult.OK)
                    return;
                AppLogs.MessageLog(Lang.ДляПримененияНастроекПриложениеБудетПерезапущеноЕслиПриложениеНеПерезапустилосьСамоВыполнитеЗапускСамостоятельно,
                    ELogStatus.Information);
                // Close may be cancelled; Restart runs only when the window handle is gone,
                // meaning the close actually happened.
                Close();
                if (!IsHandleCreated)
                    Application.Restart();
            }
        }

        private void TsmiServiceOptions_Click(object sender, EventArgs e)
        {
            try
            {
                using (FOptions frmOptions = new FOptions(false))
                {
                    // A restart is needed only when the dialog returns OK and reports a change;
                    // all other outcomes keep the session running.
                    if (frmOptions.ShowDialog(this) != DialogResult.OK)
                        return;
                    if (frmOptions.IsChange)
                    {
                        MessageBox.Show(Lang.ДляПримененияНастроекПриложениеБудетПерезапущеноЕслиПриложениеНеПерезапустилосьСамоВыполнитеЗапускСамостоятельно,
                            Lang.Внимание, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Close();
                        // As with the database change, Restart runs only if the close went
                        // through; any exception in this handler is swallowed.
                        if (!IsHandleCreated)
                            Application.Restart();
                    }
                }
            }
            catch
            {
                /*ignore*/
            }
        }

        #endregion

        #region О программе

        private void TsmiHelpAbout_Click(object sender, EventArgs e)
        {
            // Shows the about dialog modally, with no explicit owner.
            TeltaRex.FormsInformation.FAboutApp about = new TeltaRex.FormsInformation.FAboutApp();
            about.ShowDialog();
        }

        #endregion

        #region Опреации с документами

        private void tsmiOperation_Click(object sender, EventArgs e)
        {
            // The favourites check runs first, so in edit mode the click only toggles the
            // favourite and no document list opens.
            if (ChangeFavourites(sender)) return;
            if (kwMain.ActiveCell == null)
                return;
            // While an FShopStatic form is open, document operations do not open.
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic"))
                return;

            var kbgButton = (KryptonRibbonGroupButton)sender;
            var name = kbgButton.Tag.ToString();
            // The stripped Tag must be an ECodeOperationType member name for Enum.Parse, for
            // example "tsmiSales" becomes "Sales".
            name = name.Replace("tsmi", string.Empty);
            FOperations frmDocuments = new FOperations(CurrentSettings_v2.dsGlobalData, (int)Enum.Parse(typeof(ECodeOperationType), name), null, this) 
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = kbgButton.TextLine1 + " " + kbgButton.TextLine2,
                Visible = true
            };
            CommonUI.RegisterHandler(ShowPage);
            // A form that failed its start check logs a connection warning and is disposed without
            // being shown.
            if (!frmDocuments.IsCheckStart)
            {
                AppLogs.MessageLog(Lang.НеУдаётсяЗагрузитьДанныеПроверьтеСоединениеСБазойДанных, ELogStatus.Warning);
                frmDocuments.Dispose();
                return;
            }

            // Only a successfully started form becomes a workspace page.
            ShowPage(frmDocuments);
        }

        #endregion

        #region Управление передачей поручений на подбор

        private void tsmiAutoRequest_Click(object sender, EventArgs e)
        {
            // Shows the auto-request dialog modally, and it is disposed when closed.
            using (FAutoRequest flm = new FAutoRequest())
                flm.ShowDialog(this);
        }

        #endregion
    }
}
