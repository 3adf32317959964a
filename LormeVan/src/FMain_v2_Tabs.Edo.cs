/*
 * Ribbon commands of the main window are handled here. Most handlers first pass the sender to
 * ChangeFavourites and stop when it returns true. They then load the reference lists the target
 * screen needs, stopping at the first load that fails. Each either shows a modal dialog, or builds
 * a borderless, docked child form and hands it to ShowPage to embed as a workspace page. The EDO
 * and EPD openers add a single-instance check by form name, and EPD also picks a default device
 * whose GUID is kept in the settings. Serializing and Deserializing store and restore the window
 * state, bounds, last ribbon tab and fast buttons under the form's Name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Krypton.Ribbon;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.Modules.TelraTix;
using LormeVan.TeltaRex.Modules.TelraTix;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Controllers;
using CylaRen;

namespace LormeVan
{
    public partial class FMain_v2
    {
        #region Main
        #region EDO
        /// <summary>
        /// Opens the EDO connector as an embedded page. The form is built before its configuration
        /// check, so a failed check must dispose it, because it is never shown or parented.
        /// </summary>
        private void OpenFormEDO()
        {
            #region Проверка на открытие нескольких форм ЭДО
            // The single-instance test matches Form.Name against a literal, so it only works while
            // the connector form keeps that Name.
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "fEDOConnectorMain"))
            {
                AppLogs.MessageLog(Lang.ДаннаяФормаУжеОткрытаВПрограмме, ELogStatus.Error, true);
                return;
            }
            #endregion
            #region Проверка на конфингурацию самих ЭДО
            fEDOConnectorMain fedo = new fEDOConnectorMain(this);
            if (!fedo.CheckConfiguration())
            {
                AppLogs.MessageLog(Lang.ЗагрузкаМодуляНеВозможнаПроверьтеНастройкиЭДО, ELogStatus.Error, true);
                fedo.Dispose();
                return;
            }
            #endregion
            // With TopLevel off, no border and Fill docking, the form can be placed inside a
            // workspace page as an ordinary child control, which is what ShowPage receives.
            fedo.TopLevel = false;
            fedo.FormBorderStyle = FormBorderStyle.None;
            fedo.Dock = DockStyle.Fill;
            fedo.Visible = true;
            // ShowPage is handed to CommonUI before the page is shown, so the handler is already
            // in place once the embedded form starts running.
            CommonUI.RegisterHandler(ShowPage);
            ShowPage(fedo);
        }
        #endregion

        #region EPD
        /// <summary>
        /// Метод открытия формы ЭПД
        /// </summary>
        private void OpenFormEpd()
        {
            #region

            // Same single-instance guard as the EDO opener, keyed on the Name of the EPD main
            // form.
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "fEpdMain"))
            {
                AppLogs.MessageLog(Lang.ДаннаяФормаУжеОткрытаВПрограмме, ELogStatus.Error, true);
                return;
            }

            #endregion

            // The device registry is reloaded on every open, so the active EPD list reflects the
            // current device records. ToList materialises the filtered sequence once, so the
            // count, First and the GUID lookups below all see the same set.
            DeviceManager.Models.Devices_v3.DevicesRegistry.Load();
            var devices = DeviceManager.Models.Devices_v3.DevicesRegistry.OfTypeActive<DeviceManager.Models.Devices_v3.EpdDevice>();
            var activeDevices = devices.ToList();

            if (activeDevices == null || !activeDevices.Any())
            {
                AppLogs.MessageLog(
                    "Не найдено активное оборудование ЭПД. Добавьте его в Настройки → Оборудование → ЭПД.",
                    ELogStatus.Error,
                    true);
                return;
            }

            DeviceManager.Models.Devices_v3.EpdDevice device;
            // There are three ways to choose the device. If no GUID is saved and there is exactly
            // one active device, that device is taken and saved. If no GUID is saved and there are
            // several, the user picks one in a dialog, and cancelling aborts. If a GUID is saved,
            // the matching active device is used, falling back to the first active one.
            if (string.IsNullOrWhiteSpace(CurrentSettings_v2.UsedEPD))
            {
                if (activeDevices.Count == 1)
                {
                    device = activeDevices.First();
                    CurrentSettings_v2.UsedEPD = device.GUID;
                    // The GUID is stored both in the in-memory setting and through SetSetting, so
                    // the automatic choice is not asked for again on the next open.
                    CurrentSettings_v2.SetSetting("UsedEPD", CurrentSettings_v2.UsedEPD, true);
                }
                else
                {
                    // The warning is shown before the dialog so the user knows why the device list
                    // appears. Any result other than OK leaves the setting untouched and opens
                    // nothing.
                    AppLogs.MessageLog(
                        "Для продолжения работы потребуется выбрать оборудование ЭПД, которое будет использоваться по умолчанию.",
                        ELogStatus.Warning,
                        true);
                    using (var fDevice = new FDictionaryDevices(EDeviceType.EPD))
                    {
                        if (fDevice.ShowDialog(this) != DialogResult.OK)
                        {
                            return;
                        }

                        // The as-cast yields null when the picked record is not an EpdDevice
                        // instance, which the registry lookup on the next line covers.
                        device = fDevice.selectedDevice as DeviceManager.Models.Devices_v3.EpdDevice;
                        // The list holds the records of Devices.xml: the EPD device is then the registry's record with that GUID.
                        device ??= DeviceManager.Models.Devices_v3.DevicesRegistry.FindByGuid<DeviceManager.Models.Devices_v3.EpdDevice>(fDevice.selectedDevice?.GUID);
                        // Both lookups can fail, for example when the picked GUID is not an EPD
                        // device in the registry. The method then returns silently without saving
                        // anything.
                        if (device == null)
                        {
                            return;
                        }

                        CurrentSettings_v2.UsedEPD = device.GUID;
                        CurrentSettings_v2.SetSetting("UsedEPD", CurrentSettings_v2.UsedEPD, true);
                    }
                }
            }
            else
            {
                // Example: the saved GUID belongs to a device that is now inactive, and A and B
                // are active. No match is found, so A is chosen and its GUID replaces the saved
                // one below.
                device = activeDevices.FirstOrDefault(d => d.GUID == CurrentSettings_v2.UsedEPD) ?? activeDevices.FirstOrDefault();

                // The list is known to be non-empty here, so this branch is reached only if
                // FirstOrDefault yields null.
                if (device == null)
                {
                    AppLogs.MessageLog(
                        "Не найдено активное оборудование ЭПД. Добавьте его в Настройки → Оборудование → ЭПД.",
                        ELogStatus.Error,
                        true);
                    return;
                }

                // The setting is written only when the fallback changed the device, so a normal
                // open does not rewrite it.
                if (CurrentSettings_v2.UsedEPD != device.GUID)
                {
                    CurrentSettings_v2.UsedEPD = device.GUID;
                    CurrentSettings_v2.SetSetting("UsedEPD", CurrentSettings_v2.UsedEPD, true);
                }
            }

            // TryPrepare reports success through Ok and the prepared context through Data. On
            // failure the message is shown only when Error has text, so a failure with a blank
            // Error ends the open with no message.
            EpdApiResult<EpdRuntimeContext> runtimePreparation = EpdDeviceBootstrap.TryPrepare(device, this);
            if (!runtimePreparation.Ok)
            {
                if (!string.IsNullOrWhiteSpace(runtimePreparation.Error))
                {
                    AppLogs.MessageLog(runtimePreparation.Error, ELogStatus.Error, true);
                }

                return;
            }

            // The main EPD form is built from the prepared runtime context. A null form ends the
            // open quietly, with nothing registered or shown.
            var myForm = EpdModule.CreateMain(runtimePreparation.Data);
            if (myForm == null)
            {
                return;
            }

            myForm.TopLevel = false;
            myForm.FormBorderStyle = FormBorderStyle.None;
            myForm.Dock = DockStyle.Fill;
            myForm.Visible = true;
            CommonUI.RegisterHandler(ShowPage);
            ShowPage(myForm);

        }
        #endregion
        #endregion
        #region Events_Main
        /// <summary>
        /// This handler is shared by several ribbon buttons. Each button's Tag holds "tsmi"
        /// followed by an ECodeDataType member name, and the Tag is also the configuration key,
        /// which counts as enabled when it is absent.
        /// </summary>
        private void tsmiDictionary_Click(object sender, EventArgs e)
        {
            #region Заупуск формы журнала документов
            try
            {
                if (ChangeFavourites(sender))
                {
                    return;
                }

                KryptonRibbonGroupButton clickedButton = (KryptonRibbonGroupButton)sender;
                // Tag.ToString assumes every button wired here has a Tag. A null Tag throws, and
                // the catch below logs it.
                string sDataType = clickedButton.Tag.ToString();
                if (!Configuration_v2.GetBool(sDataType, true))
                {
                    return;
                }

                // Example: a Tag "tsmiCurrencies" becomes "Currencies" for Enum.Parse. A name that
                // is not an enum member throws, and the error is logged by the catch at the end.
                sDataType = sDataType.Replace("tsmi", string.Empty);
                int iDataType = (int)Enum.Parse(typeof(ECodeDataType), sDataType);

                // Data types 2 and 3 are first offered to the report viewer in the active page as
                // save and print; only when no viewer is active or the viewer returns false does
                // the click fall through to opening a list (a FastReport page always takes them).
                if (kwMain.ActiveCell != null && kwMain.ActiveCell.SelectedPage != null)
                {
                    // The hosted form is taken as the first control of the selected page, which is
                    // where ShowPage-built pages are expected to keep it.
                    var frm = kwMain.ActiveCell.SelectedPage.Controls[0];

                    #region Сохранение или печать в окне просмотра отчета
                    if (frm is LormeVan.UI.Reports.FReportPreview_v2)
                    {
                        if (iDataType == 2)
                        {
                            // For a report preview, SaveRep or ShowRep returning false lets the
                            // click continue to the list-opening code below.
                            if (((LormeVan.UI.Reports.FReportPreview_v2)frm).SaveRep())
                            {
                                return;
                            }
                        }
                        else if (iDataType == 3)
                        {
                            if (((LormeVan.UI.Reports.FReportPreview_v2)frm).ShowRep())
                            {
                                return;
                            }
                        }
                    }
                    #endregion

                    #region Сохранение или печать в окне менеджера отчетов
                    if (frm is LormeVan.UI.Reports.FReportManager_v2)
                    {
                        if (iDataType == 2)
                        {
                            if (((LormeVan.UI.Reports.FReportManager_v2)frm).SaveRep())
                            {
                                return;
                            }
                        }
                        else if (iDataType == 3)
                        {
                            if (((LormeVan.UI.Reports.FReportManager_v2)frm).ShowRep())
                            {
                                return;
                            }
                        }
                    }
                    #endregion

                    #region Сохранение или печать в окне FastReport
                    // Unlike the two report forms above, the FastReport preview's calls return
                    // nothing, so types 2 and 3 always end here.
                    if (frm is FPreviewFastReport)
                    {
                        if (iDataType == 2)
                        {
                            ((FPreviewFastReport)frm).SaveRep();
                            return;
                        }
                        else if (iDataType == 3)
                        {
                            ((FPreviewFastReport)frm).ShowRep();
                            return;
                        }
                    }
                    #endregion
                }

                // Any data type not consumed above opens a generic list page. The page title joins
                // the button's two text lines with a space.
                FDictionary dictionary = new FDictionary(string.Empty, string.Empty, false)
                {
                    TypeData = iDataType,
                    TopLevel = false,
                    FormBorderStyle = FormBorderStyle.None,
                    Dock = DockStyle.Fill,
                    Text = clickedButton.TextLine1 + " " + clickedButton.TextLine2,
                    Visible = true
                };

                ShowPage(dictionary);

            }
            catch (Exception err)
            {
                // Any failure in the handler, such as a sender that is not a ribbon group button
                // or an unknown data type name, is logged under the method name instead of being
                // raised.
                AppLogs.MessageLog(err, "Method [FMain_v2.tsmiDictionary_Click]");
            }
            #endregion
        }
        
        /// <summary>
        /// Opens the bonus settings modally. There is no favourites check and no owner window,
        /// unlike most handlers here.
        /// </summary>
        private void tsmiBonuses_Click(object sender, EventArgs e)
        {
            using FConfigBonuses frm = new FConfigBonuses();
            frm.ShowDialog();
        }

        /// <summary>
        /// The loyalty rules dialog needs partners loaded, and a failed load aborts. Goods are
        /// loaded next, but that result is not checked before the dialog opens.
        /// </summary>
        private void tsmiPricesRules_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Получение нужных справочников
            if (!Partner_v3.GetAll())
            {
                return;
            }
            
            TeltaRexData.LoadGoods(2);
            #endregion

            using FDictionaryLoyalityRules frm = new FDictionaryLoyalityRules();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// The special dictionary works on the shared global dataset, with the data type and title
        /// set before it is shown.
        /// </summary>
        private void tsmiCurrencies_Click(object sender, EventArgs e)
        {
            using FDictionarySpecial frm = new FDictionarySpecial(CurrentSettings_v2.dsGlobalData);
            frm.Text = "Валюты";
            frm.TypeData = ECodeDataType.Currencies;
            frm.ShowDialog(this);
        }

        private void tsmiPaymentsTypes_Click(object sender, EventArgs e)
        {
            using FDataList frm = new FDataList(ECodeDataType.PaymentsTypes);
            frm.ShowDialog(this);
        }

        private void tsmiMenuFront_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            using FMenuFront frm = new FMenuFront();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// The scheduler page needs both users and partners. Each load is tried in turn, and the
        /// first failure stops the open before the form is created.
        /// </summary>
        private void tsmiJournalClients_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Получаем список пользователей
            if (!User_v3.GetUsers())
            {
                return;
            }
            #endregion
            #region Получаем список партнеров
            if (!Partner_v3.GetAll())
            {
                return;
            }
            #endregion

            KryptonRibbonGroupButton clickedButton = (KryptonRibbonGroupButton)sender;
            FScheduler frm = new FScheduler
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = clickedButton.TextLine1 + " " + clickedButton.TextLine2,
                Visible = true
            };

            ShowPage(frm);
        }

        /// <summary>
        /// The KUDiR page is built first and then asked whether it loaded normally. When it did
        /// not, it is disposed here, because it was never given to ShowPage.
        /// </summary>
        private void tsmiBooks_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion

            KryptonRibbonGroupButton clickedButton = (KryptonRibbonGroupButton)sender;
            LormeVan.TeltaRex.Modules.KUDiR.fKUDiR frm = new LormeVan.TeltaRex.Modules.KUDiR.fKUDiR
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = clickedButton.TextLine1 + " " + clickedButton.TextLine2,
                Visible = true
            };
            if (!frm.isNormalLoad())
            {
                frm.Dispose();
                return;
            }
            ShowPage(frm);
        }
        /// <summary>
        /// Unlike the dictionary handler, this configuration key defaults to false, so the
        /// documents journal stays closed unless it is explicitly enabled.
        /// </summary>
        private void tsmiDocuments_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Проверка сконфигурированности
            if (!Configuration_v2.GetBool(nameof(tsmiDocuments), false))
            {
                return;
            }
            #endregion
            #region Получаем список партнеров
            // Partners, objects and organizations are loaded in this order, and the first load
            // that fails stops the open.
            if (!Partner_v3.GetAll())
            {
                return;
            }
            #endregion
            #region Получаем список обьектов
            if (!Object_v3.GetObjects())
            {
                return;
            }
            #endregion
            #region Получаем список организаций
            if (!Organization_v3.GetOrganizations())
            {
                return;
            }
            #endregion

            KryptonRibbonGroupButton clickedButton = (KryptonRibbonGroupButton)sender;
            // The journal gets the main form as an argument, and ShowPage is registered with
            // CommonUI before the page is shown.
            FDocuments frm = new FDocuments(EDocOpen.Journal, this)
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = clickedButton.TextLine1 + " " + clickedButton.TextLine2,
                Visible = true
            };
            CommonUI.RegisterHandler(ShowPage);
            ShowPage(frm);
        }

        /// <summary>
        /// Excel import needs partners and objects loaded, and then runs as a modal dialog owned by
        /// the main form.
        /// </summary>
        private void tsmiImportExcel_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Получаем список партнеров
            if (!Partner_v3.GetAll())
            {
                return;
            }
            #endregion
            #region Получение списка объектов
            if (!Object_v3.GetObjects())
            {
                return;
            }
            #endregion

            using LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel frm = new LormeVan.TeltaRex.Modules.ImportExcel.FImportExcel();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// The label manager needs organizations, objects and price groups. Each must load, in that
        /// order, before the page is built and embedded.
        /// </summary>
        private void tsmiLabelManager_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Получение списка организаций
            if (!Organization_v3.GetOrganizations())
            {
                return;
            }
            #endregion
            #region Получение списка объектов
            if (!Object_v3.GetObjects())
            {
                return;
            }
            #endregion
            #region Получение списка ценовых групп
            if (!PriceGroup.GetAll())
            {
                return;
            }
            #endregion

            KryptonRibbonGroupButton clickedButton = (KryptonRibbonGroupButton)sender;
            LormeVan.TeltaRex.Modules.LabelManager.FLabelManager frm = new LormeVan.TeltaRex.Modules.LabelManager.FLabelManager()
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = clickedButton.TextLine1 + " " + clickedButton.TextLine2,
                Visible = true
            };
            ShowPage(frm);
        }

        #region Гол производ

        /// <summary>
        /// Opens the production dialog modally with no favourites check or reference-data loading.
        /// </summary>
        private void tsmiGlobalProduction_Click(object sender, EventArgs e)
        {
            using FGlobalProduction frm = new FGlobalProduction();
            frm.ShowDialog(this);
        }
        #endregion

        #region Мега Хенд

        /// <summary>
        /// Partners, organizations and objects must all load before the modal dialog is created.
        /// There is no favourites check in this handler.
        /// </summary>
        private void tsmiTelraTix_Click(object sender, EventArgs e)
        {
            #region Получение списка партнеров
            if (!Partner_v3.GetAll())
            {
                return;
            }
            #endregion
            #region Получение списка организаций
            if (!Organization_v3.GetOrganizations())
            {
                return;
            }
            #endregion
            #region Получение списка объектов
            if (!Object_v3.GetObjects())
            {
                return;
            }
            #endregion

            using FTelraTix frm = new FTelraTix();

            frm.ShowDialog(this);
        }

        /// <summary>
        /// Opens the logistics report dialog modally, without checks.
        /// </summary>
        private void tsmiTelraTixLogistReport_Click(object sender, EventArgs e)
        {
            using FTelraTixLogistReport frm = new FTelraTixLogistReport();
            frm.ShowDialog(this);
        }

        /// <summary>
        /// Opens the transfer options dialog modally, without checks.
        /// </summary>
        private void tsmiTelraTixTransfer_Click(object sender, EventArgs e)
        {
            using FMHTransferOption frm = new FMHTransferOption();
            frm.ShowDialog(this);
        }

        #endregion
        #region Упаковка
        private void tsmiPacking_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            // The barcode delivery scope is opened for the packing form and wraps the whole modal
            // session. Nested using blocks dispose the scope first, when the dialog closes, and
            // then the form.
            using (var frm = new LormeVan.TeltaRex.Modules.Packing.FPacking())
            using (DeviceManager.BarcodeInput_v2.BarcodeInput_v2.EnterDeliveryScope(frm))
                frm.ShowDialog(this);
        }
        #endregion
        #endregion
        #region Events_EDO
        /// <summary>
        /// EDO opens only when the configured country is Russia or Belarus. Any other country makes
        /// the click do nothing, with no message.
        /// </summary>
        private void tsmiEDO_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Проверка доступа
            if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia && CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Belarus)
            {
                return;
            }
            #endregion

            OpenFormEDO();
        }
        #endregion
        #region Events_EPD
        /// <summary>
        /// Запуск формы ЭПД
        /// </summary>
        private void tsmiEPD_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion
            #region Проверка доступа
            if (CurrentSettings_v2.Country != (int)LormeVan.Plugins.ECountry.Russia)
            {
                return;
            }
            #endregion

            OpenFormEpd();
        }
        #endregion
        #region Events_EGAIS
        /// <summary>
        /// EGAIS has no country check here, only the favourites check before OpenEGAIS.
        /// </summary>
        private void tsmiEGAIS_Click(object sender, EventArgs e)
        {
            if (ChangeFavourites(sender))
            {
                return;
            }           
            OpenEGAIS();
        }
        #endregion
        #region Менеджер отчетов
        /// <summary>
        /// Opens the report manager as an embedded page. The configuration key defaults to false,
        /// so the page stays closed until it is enabled.
        /// </summary>
        private void tsmiReportManager_Click(object sender, EventArgs e)
        {
            #region Проверка прав
            if (ChangeFavourites(sender))
            {
                return;
            }
            #endregion

            #region Проверка сконфигурированности
            if (!Configuration_v2.GetBool(nameof(tsmiReportManager), false))
            {
                return;
            }
            #endregion

            #region Проверка на то, что бы форма не была открыта
            // The click is ignored without a message while any open form has the Name
            // "FShopStatic".
            if (Application.OpenForms.Cast<Form>().Any(form => form.Name == "FShopStatic"))
            {
                return;
            }
            #endregion

            KryptonRibbonGroupButton clickedButton = (KryptonRibbonGroupButton)sender;
            // The report manager gets the main form as an argument. This is the form that
            // tsmiDictionary_Click later finds in the active page for save and print.
            LormeVan.UI.Reports.FReportManager_v2 frm = new LormeVan.UI.Reports.FReportManager_v2(this)
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = clickedButton.TextLine1 + " " + clickedButton.TextLine2,
                Visible = true
            };
            CommonUI.RegisterHandler(ShowPage);
            ShowPage(frm);
        }
        #endregion
        #region Сериализация/десериализация формы
        /// <summary>
        /// Collects the main window's state into a new SerializationData and saves it under the
        /// form's Name. Any failure is logged and not raised.
        /// </summary>
        private void Serializing()
        {
            try
            {
                SerializationData data = new SerializationData();
                data.FormMain = new FormMain();
                //Сохраняем тему приложения                
                data.FormMain.Theme = (int)Program.kmGlobal.GlobalPaletteMode;
                data.FormMain.WindowMode = (int)WindowState;
                if (kbMain.SelectedTab != null)
                {
                    // The selected tab is recorded by its Tag string, and Deserializing matches
                    // tabs by the same Tag.
                    data.FormMain.LastTabName = kbMain.SelectedTab.Tag.ToString();
                }
                // The "HowToFastButton" placeholder is filtered out, so only real fast buttons are
                // saved. Deserializing adds the placeholder again when the saved list is empty.
                data.FormMain.FastButtons = bsFastButtons.List.OfType<ListValue>().Where(t => t.Name != "HowToFastButton").ToList();
                // Bounds are recorded only in the Normal state, so maximized or minimized geometry
                // never replaces the window's normal size and position. In those states the bounds
                // fields keep their defaults.
                if (WindowState != FormWindowState.Maximized && WindowState != FormWindowState.Minimized)
                {
                    data.FormMain.Width = Width;
                    data.FormMain.Height = Height;
                    data.FormMain.LocationX = Location.X;
                    data.FormMain.LocationY = Location.Y;
                }

                // The form's Name is the storage key, and Deserializing reads with the same key.
                Serializing_v2.Save(Name, data);
            }
            catch (Exception err)
            {
                AppLogs.MessageLog(err, "Ошибка сериализация главной формы [FMain_v2] приложения");
            }
        }

        private void Deserializing()
        {
            try
            {
                // Favourites and fast buttons are cleared before loading, so calling this again
                // does not duplicate them.
                krgFavourites.Items.Clear();
                bsFastButtons.Clear();

                SerializationData serData;
                // When nothing is stored, the method returns right after clearing, so no fast
                // buttons and no placeholder are added.
                if (!Serializing_v2.Load(Name, out serData))
                    return;
                // The window state is restored first, and the saved bounds are applied only when
                // that state is Normal, mirroring how Serializing recorded them.
                WindowState = (FormWindowState)serData.FormMain.WindowMode;

                if (WindowState != FormWindowState.Maximized && WindowState != FormWindowState.Minimized)
                {
                    Height = serData.FormMain.Height;
                    Width = serData.FormMain.Width;
                    Location = new System.Drawing.Point(serData.FormMain.LocationX, serData.FormMain.LocationY);
                }

                // The saved list becomes the binding source, and each entry is added as a ribbon
                // fast button.
                bsFastButtons.DataSource = serData.FormMain.FastButtons;
                if (bsFastButtons.Count > 0)
                {
                    //Загружаем из конфигурации кнопки
                    foreach (ListValue LVObject in bsFastButtons)
                    {
                        AddFastButton(LVObject);
                    }
                }
                else
                {
                    // With no saved buttons, only the placeholder is added to the ribbon. It is
                    // not put into the binding source, so Serializing still stores an empty list.
                    AddFastButton(new ListValue
                    {
                        Name = "HowToFastButton"
                    });
                }

                //Загружаем панель
                KryptonRibbonTab kbLastTab = kbMain.RibbonTabs.FirstOrDefault(t => t.Tag.ToString() == serData.FormMain.LastTabName);
                // When no tab has the saved Tag, for example on an empty LastTabName, the current
                // tab selection is kept.
                if (kbLastTab != null)
                {
                    kbMain.SelectedTab = kbLastTab;
                }
            }
            catch (Exception err)
            {
                AppLogs.MessageLog(err, "Ошибка десериализация главной формы FMain_v2] приложения.");
            }
        }
        #endregion

        /// <summary>
        /// Метод подгружает справочники из БД
        /// </summary>
        private void FillDataSet(bool reload)
        {
            #region Загружаем пользователей если необходимо
            // Users and organizations are reloaded only on request; settings, objects, price groups and hot keys are
            // always refreshed. Load results are not checked here.
            if (reload)
            {
                // These two loads happen only when reload is true.
                User_v3.GetUsers();
                Organization_v3.GetOrganizations();
            }
            #endregion
            // Configuration records are read into the shared global dataset, which the currencies
            // dialog also uses.
            Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
            #region Получение списка обьектов
            Object_v3.GetObjects();
            PricesGroups.FillPricesGroups();
            #endregion
            #region Получаем привязанные горячие клавиши
            // Hot key bindings are refreshed last, after settings and objects.
            AppSettings.GetHotKeys(false);
            #endregion

        }


    }
}
