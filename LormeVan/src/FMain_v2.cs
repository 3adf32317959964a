/*
 * Main application window, built on a Krypton ribbon form, with a docking manager, a workspace and
 * a status strip. The constructor runs three steps in a fixed order: InitializeComponent, then
 * TranslateUI, then PreparingEvents. TranslateUI only writes caption, tooltip and menu strings
 * onto control fields. Because most of those fields have no initializer here, they stay null until
 * InitializeComponent assigns them. Moving TranslateUI ahead of InitializeComponent would
 * therefore throw a NullReferenceException on its first assignment. Only bsFastButtons and
 * _pluginManager are created by their field initializers.
 */
#region Using
using Dadata;
using Krypton.Toolkit;
using Krypton.Ribbon;
using Krypton.Docking;
using Krypton.Navigator;
using Krypton.Workspace;
using LormeVan.BusinesLogic;
using DorroTra;
using RestSharp;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Data.Common;
using AutoUpdaterDotNET;
#endregion Using

namespace LormeVan
{
    public partial class FMain_v2 : KryptonForm
    {
        /// <summary>
        /// The order of the three calls matters: controls must exist before they get text, and they
        /// carry their final captions before PreparingEvents runs.
        /// </summary>
        public FMain_v2()
        {
            // This must stay first, because TranslateUI and PreparingEvents both reach into
            // control fields that are still null before this call.
            InitializeComponent();
            // This replaces whatever captions the layout step set with strings from
            // Resources.Lang, so the resource values are what the user sees.
            TranslateUI();
            // PreparingEvents is called last, when every control exists and already carries its
            // localized text.
            PreparingEvents();
        }

        /// <summary>
        /// This method only assigns strings to existing controls and creates nothing, so calling it
        /// again just writes the same properties once more. Most values come from the generated
        /// Resources.Lang class, but a few are string literals that stay the same whatever
        /// resources are loaded.
        /// </summary>
        public void TranslateUI()
        {
            // chbChangeFavourites is a ButtonSpecAny, so it gets a tooltip title and body rather
            // than a caption.
            chbChangeFavourites.ToolTipBody = Resources.Lang.ПриВключенномРежимеПозволяетДобавлятьИлиУдалятьКнопкиНаВкладкуИзбранное;
            chbChangeFavourites.ToolTipTitle = Resources.Lang.РежимНастройкиИзбранного;
            tsmiChangeDatabase.Text = Resources.Lang.СменитьБазу;
            tsmiService.Text = Resources.Lang.Сервис;
            // This caption is a hard-coded literal, not a resource lookup, so it does not change
            // with the resource language.
            kryptonContextMenuItem1.Text = "Оборудование и сервисы";
            kryptonContextMenuItem10.Text = Resources.Lang.ДиспетчерПечати;
            kryptonContextMenuItem12.Text = Resources.Lang.ГорячиеКлавиши;
            kryptonContextMenuItem13.Text = Resources.Lang.МенеджерСервисов;
            kryptonContextMenuItem2.Text = Resources.Lang.ЗакрытиеПериода;
            kryptonContextMenuItem11.Text = Resources.Lang.МастерНастройкиБазыДанных;

            // tsmiEditChangeUser is an application-menu item next to tsmiChangeDatabase; both are
            // context-menu items, so they use Text rather than TextLine1/TextLine2.
            tsmiEditChangeUser.Text = Resources.Lang.ChangeUser;

            tsmiHelp.Text = Resources.Lang.Справка;
            kryptonContextMenuItem6.Text = Resources.Lang.Лицензирование;
            kryptonContextMenuItem3.Text = Resources.Lang.ЖурналСобытий;
            // The headings split the help menu into sections: kryptonContextMenuHeading1 sits
            // above the two update-check items (7 and 8), and kryptonContextMenuHeading2 sits
            // above the remote-help, video and support items.
            kryptonContextMenuHeading1.Text = Resources.Lang.Обновления;
            kryptonContextMenuItem7.Text = Resources.Lang.FIXПроверитьОбновление;
            kryptonContextMenuItem8.Text = Resources.Lang.NEWПроверитьОбновление;
            kryptonContextMenuHeading2.Text = Resources.Lang.Помощь;
            kryptonContextMenuItem5.Text = Resources.Lang.ДистанционнаяПомощь;
            kryptonContextMenuItem4.Text = Resources.Lang.Видеоуроки;
            kryptonContextMenuItem14.Text = Resources.Lang.СообщениеВТехподдержку;

            tsmiExit.Text = Resources.Lang.Выход;

            tsmiHelpAbout.Text = Resources.Lang.ОПрограмме;
            tsmiServiceOptions.Text = Resources.Lang.Настройки;

            tsmiFavourites.Text = Resources.Lang.Избранное;

            tsmiCommon.Text = Resources.Lang.Общие;
            // Large ribbon buttons show two caption lines. A two-word label is split across
            // TextLine1 and TextLine2 so the button wraps under its icon. Buttons given only
            // TextLine1 show a single line.
            tsmiDocuments.TextLine1 = Resources.Lang.Менеджер;
            tsmiDocuments.TextLine2 = Resources.Lang.Документов;
            tsmiBooks.TextLine1 = Resources.Lang.КУДиР;
            tsmiJournalClients.TextLine1 = Resources.Lang.Планировщик;

            tsmiBonuses.TextLine1 = Resources.Lang.Бонусы;
            tsmiPricesRules.TextLine1 = Resources.Lang.Система;
            tsmiPricesRules.TextLine2 = Resources.Lang.Лояльности;
            tsmiMenuFront.TextLine1 = Resources.Lang.Своё;
            tsmiMenuFront.TextLine2 = Resources.Lang.Menu;

            tsmiDashboard.TextLine1 = Resources.Lang.Обзор;
            tsmiMaket.TextLine1 = Resources.Lang.Схема;
            tsmiMaket.TextLine2 = Resources.Lang.Зала;

            krgbCookMonitor.TextLine1 = Resources.Lang.Монитор;
            krgbCookMonitor.TextLine2 = Resources.Lang.Повара;

            tsmiNotifications.TextLine1 = Resources.Lang.Центр;
            tsmiNotifications.TextLine2 = Resources.Lang.Уведомлений;

            #region Operations

            // The Operations tab is filled group by group: supplier, client, production, then
            // other. Each group gets its caption first and then its buttons.
            tsmiOperations.Text = Resources.Lang.Операции;
            krgSupplier.TextLine1 = Resources.Lang.РаботаСПоставщиком;
            tsmiPurchase.TextLine1 = Resources.Lang.Purchase;
            // The same Возврат key is reused for supplier and client returns; only TextLine2 tells
            // the two buttons apart.
            tsmiRefundSupplier.TextLine1 = Resources.Lang.Возврат;
            tsmiRefundSupplier.TextLine2 = Resources.Lang.Поставщику;
            tsmiRequestSupplier.TextLine1 = Resources.Lang.Заказ;
            tsmiRequestSupplier.TextLine2 = Resources.Lang.Поставщику;
            tsmiAutoRequest.TextLine1 = Resources.Lang.AutoOrder;

            krgClient.TextLine1 = Resources.Lang.РаботаСКлиентом;
            tsmiSale.TextLine1 = Resources.Lang.Sale;
            tsmiRefundClient.TextLine1 = Resources.Lang.Возврат;
            tsmiRefundClient.TextLine2 = Resources.Lang.ОтКлиента;
            tsmiOrderClient.TextLine1 = Resources.Lang.Заказ;
            tsmiOrderClient.TextLine2 = Resources.Lang.Клиента;

            krgOpProduction.TextLine1 = Resources.Lang.Production;
            // The group krgOpProduction and the button tsmiProduction share the Production key,
            // and tsmiGlobalProduction reuses it as its second line.
            tsmiProduction.TextLine1 = Resources.Lang.Production;
            tsmiCutting.TextLine1 = Resources.Lang.СборкаИ;
            tsmiCutting.TextLine2 = Resources.Lang.Разборка;
            tsmiGlobalProduction.TextLine1 = Resources.Lang.Массовое;
            tsmiGlobalProduction.TextLine2 = Resources.Lang.Production;

            krgOperationOther.TextLine1 = Resources.Lang.Other;
            tsmiInventory.TextLine1 = Resources.Lang.Переучёт;
            tsmiTransfer.TextLine1 = Resources.Lang.Transfer;
            tsmiInvoice.TextLine1 = Resources.Lang.СчётНа;
            tsmiInvoice.TextLine2 = Resources.Lang.Оплату;
            tsmiWriteOff.TextLine1 = Resources.Lang.WriteOff;
            tsmiWaste.TextLine1 = Resources.Lang.Брак;
            tsmiPriceChange.TextLine1 = Resources.Lang.PriceChange;
            #endregion

            #region Dictionaries
            //Справочники
            tsmiEdit.Text = Resources.Lang.Справочники;
            // The Dictionaries tab has a main group and an "other" group. kryptonRibbonGroup1
            // reuses the same Other key as krgOperationOther and krgModulesOther.
            krgEditDictionaryMain.TextLine1 = Resources.Lang.Основные;
            tsmiGoods.TextLine1 = Resources.Lang.Goods;
            tsmiPartners.TextLine1 = Resources.Lang.Partners;
            tsmiUsers.TextLine1 = Resources.Lang.Users;
            tsmiObjects.TextLine1 = Resources.Lang.Objects;
            tsmiOrganizations.TextLine1 = Resources.Lang.Организации;
            tsmiTables.TextLine1 = Resources.Lang.Tables;
            kryptonRibbonGroup1.TextLine1 = Resources.Lang.Other;
            tsmiCurrencies.TextLine1 = Resources.Lang.Валюты;
            tsmiPaymentsTypes.TextLine1 = Resources.Lang.Виды;
            tsmiPaymentsTypes.TextLine2 = Resources.Lang.Оплат;
            tsmiNotes.TextLine1 = Resources.Lang.Примечания;
            #endregion

            #region Modules
            // The Modules tab also holds buttons that get no caption from this method, such as
            // tsmiEDO, tsmiEGAIS and tsmiBeerTaps, so their text comes only from the layout step.
            tsmiModules.Text = Resources.Lang.Модули;
            krgModulesMain.TextLine1 = Resources.Lang.Основные;
            tsmiShop.TextLine1 = Resources.Lang.Shop;
            tsmiLabelManager.TextLine1 = Resources.Lang.Печать;
            tsmiLabelManager.TextLine2 = Resources.Lang.Этикеток;
            // This group caption is a literal, while its three buttons take their text from
            // resources.
            krgTelraTix.TextLine1 = "Секонд Хенд";
            tsmiTelraTix.TextLine1 = Resources.Lang.Приёмка;
            tsmiTelraTixLogistReport.TextLine1 = Resources.Lang.Отчёт;
            tsmiTelraTixLogistReport.TextLine2 = Resources.Lang.Логиста;
            tsmiTelraTixTransfer.TextLine1 = Resources.Lang.Transfer;
            krgModulesOther.TextLine1 = Resources.Lang.Other;
            tsmiPacking.TextLine1 = Resources.Lang.Фасовка;
            krgbContract.TextLine1 = Resources.Lang.Договора;
            krgAlcoModules.TextLine1 = Resources.Lang.Алкогольные;
            // Both lines of this caption, and of tsmiMaxBenefit below, are literals rather than
            // resource keys.
            tsmiAlcoholSaleBan.TextLine1 = "Запрет";
            tsmiAlcoholSaleBan.TextLine2 = "по датам";
            tsmiMaxBenefit.TextLine1 = "Льгота";
            tsmiMaxBenefit.TextLine2 = "MAX";
            // Only TextLine1 is set here, so any second line stays as the layout step left it.
            tsmiImportExcel.TextLine1 = Resources.Lang.ИмпортИз;
            #endregion

            #region Reports

            // The Reports tab gets captions for the manager button, the action journal and the
            // krgReportsOther group.
            tsmiReports.Text = Resources.Lang.Отчёты;
            tsmiReportManager.TextLine1 = Resources.Lang.Менеджер;
            tsmiReportManager.TextLine2 = Resources.Lang.Отчётов;

            tsmiServiceReport.TextLine1 = Resources.Lang.Журнал;
            tsmiServiceReport.TextLine2 = Resources.Lang.Действий;

            krgReportsOther.TextLine1 = Resources.Lang.Все;

            #endregion

            #region Docking and Multidocument

            // These strings label the docking manager's own page menu: auto-hide, close, close all
            // but this, and hide.
            kdmMain.Strings.TextAutoHide = Resources.Lang.СкрыватьАвтоматически;
            kdmMain.Strings.TextClose = Resources.Lang.Закрыть;
            kdmMain.Strings.TextCloseAllButThis = Resources.Lang.ЗакрытьВсеКромеЭтой;
            kdmMain.Strings.TextHide = Resources.Lang.Скрыть;

            // The workspace context menu is set separately from the docking strings, even though
            // the Close and CloseAllButThis texts use the same keys.
            kwMain.ContextMenus.TextClose = Resources.Lang.Закрыть;
            kwMain.ContextMenus.TextCloseAllButThis = Resources.Lang.ЗакрытьВсеКромеЭтой;
            kwMain.ContextMenus.TextMoveNext = Resources.Lang.Следующая;
            kwMain.ContextMenus.TextMovePrevious = Resources.Lang.Предыдущая;
            kwMain.ContextMenus.TextSplitHorizontal = Resources.Lang.РасположитьГоризонтально;
            kwMain.ContextMenus.TextSplitVertical = Resources.Lang.РасположитьВертикально;
            #endregion

            #region StripLine
            // This is the initial text of the replication label on the status strip; this method
            // sets no other status text for it.
            tsslReplicationStatus.Text = Resources.Lang.Синхронизировано;

            // Two assignments share one line. The database label gets a trailing colon appended to
            // its resource string, while the user label uses its resource string as is.
            tsslDatabase.Text = Resources.Lang.БазаДанных + ":"; tsslActiveUser.Text = Resources.Lang.User;
            // tsddbStyle is a plain WinForms drop-down on the status strip, so it takes Text and
            // ToolTipText instead of Krypton tooltip properties.
            tsddbStyle.Text = Resources.Lang.Тема;
            tsddbStyle.ToolTipText = Resources.Lang.ТемаИнтерфейса;

            #endregion

            #region Style
            // Each theme item in the tsddbStyle drop-down gets its display name from its own
            // resource key.
            tsmiStyleWhite.Text = Resources.Lang.СолнцеПустыни;
            tsmiStyleBlack.Text = Resources.Lang.ЗарплатаВКонверте;
            tsmiStyleBlue.Text = Resources.Lang.ВагонБежитКачается;
            #endregion
        }

        #region Private Fields

        /// <summary>
        /// easterEgg is an int field with no initializer, so it starts at 0.
        /// </summary>
        private int easterEgg;

        /// <summary>
        /// This is the standard WinForms container for non-visual components such as the
        /// replication timer.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// This is a public mutable field that starts false; any code holding the form can read or
        /// set it.
        /// </summary>
        public bool isNeedToReopen = false;
        #region Ribbon

        /// <summary>
        /// kbMain is the ribbon itself. The tabs below (favourites, common, operations,
        /// dictionaries, modules, reports, plugins) hang from it.
        /// </summary>
        private KryptonRibbon kbMain;

        /// <summary>
        /// tsmiFavourites is the favourites tab. krgFavourites is its group, and
        /// chbChangeFavourites toggles the mode described in its tooltip.
        /// </summary>
        private KryptonRibbonTab tsmiFavourites;
        private KryptonContextMenuItem tsmiExit;

        private KryptonRibbonTab tsmiOperations;
        private KryptonRibbonTab tsmiEdit;
        private KryptonRibbonTab tsmiModules;
        private KryptonRibbonTab tsmiReports;

        private KryptonRibbonGroup krgClient;
        private KryptonRibbonGroupTriple krgtOpMain2;
        private KryptonRibbonGroupButton tsmiSale;
        private KryptonRibbonGroupButton tsmiRefundClient;

        private KryptonRibbonGroup krgOpProduction;
        private KryptonRibbonGroupTriple krgtOpProduction1;
        private KryptonRibbonGroupButton tsmiProduction;
        private KryptonRibbonGroupButton tsmiCutting;
        private KryptonRibbonGroupButton tsmiGlobalProduction;

        /// <summary>
        /// kdmMain is the docking manager whose menu strings TranslateUI assigns; kryptonPage1 to
        /// kryptonPage3 and kwcMain are its page and cell fields.
        /// </summary>
        private KryptonDockingManager kdmMain;
        private KryptonPage kryptonPage1;
        private KryptonWorkspaceCell kwcMain;
        private KryptonPage kryptonPage2;
        private KryptonPage kryptonPage3;

        private KryptonRibbonGroup krgTelraTix;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple1;
        private KryptonRibbonGroupButton tsmiTelraTix;
        private KryptonRibbonGroupButton tsmiTelraTixLogistReport;
        private KryptonRibbonGroup krgModulesMain;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple2;
        private KryptonRibbonGroupButton tsmiShop;
        private KryptonRibbonGroupButton tsmiLabelManager;
        private KryptonRibbonGroup krgModulesOther;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple3;
        private KryptonRibbonGroupButton tsmiEDO;
        private KryptonRibbonGroupButton tsmiEPD;
        private KryptonRibbonGroupButton tsmiPacking;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple24;
        private KryptonRibbonGroup krgAlcoModules;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple5;
        private KryptonRibbonGroupButton tsmiEGAIS;
        /// <summary>
        /// These application-menu items (change database, service, change user, exit) are Krypton
        /// context-menu items, so their captions use Text.
        /// </summary>
        private KryptonContextMenuItem tsmiChangeDatabase;
        private KryptonContextMenuItem tsmiService;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator1;
        private KryptonContextMenuItem tsmiEditChangeUser;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator2;
        private KryptonContextMenuItems kryptonContextMenuItems2;
        private KryptonContextMenuItem kryptonContextMenuItem1;
        private KryptonContextMenuColorColumns kryptonContextMenuColorColumns1;
        private KryptonContextMenuItems kryptonContextMenuItems1;
        private KryptonRibbonGroup krgSupplier;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple4;
        private KryptonRibbonGroupButton tsmiPurchase;
        private KryptonRibbonGroupButton tsmiRefundSupplier;
        private KryptonRibbonGroupButton tsmiOrderClient;
        private KryptonRibbonGroup krgOperationOther;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple6;
        private KryptonRibbonGroupButton tsmiInventory;
        private KryptonRibbonGroup krgReportsMain;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple7;
        private KryptonRibbonGroupButton tsmiReportManager;
        private KryptonGalleryRange kryptonGalleryRange1;
        private KryptonGalleryRange kryptonGalleryRange2;
        private KryptonGalleryRange kryptonGalleryRange3;
        private KryptonContextMenuItem tsmiHelp;
        private KryptonContextMenuItems kryptonContextMenuItems3;
        private KryptonContextMenuItem kryptonContextMenuItem6;
        private KryptonContextMenuItem kryptonContextMenuItem3;
        private KryptonContextMenuHeading kryptonContextMenuHeading1;
        private KryptonContextMenuItem kryptonContextMenuItem7;
        private KryptonContextMenuItem kryptonContextMenuItem8;
        private KryptonContextMenuItem kryptonContextMenuItem5;
        private KryptonContextMenuItem kryptonContextMenuItem4;
        private KryptonRibbonGroupButton tsmiTransfer;
        private KryptonGalleryRange kryptonGalleryRange4;
        private KryptonRibbonGroupGallery krggOpOther;
        private KryptonRibbonGroupButton tsmiInvoice;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple8;
        private KryptonRibbonGroupButton tsmiWriteOff;
        private KryptonRibbonGroupButton tsmiWaste;
        private KryptonRibbonGroupButton tsmiPriceChange;
        private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator2;
        private KryptonRibbonGroup krgEditDictionaryMain;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple9;
        private KryptonRibbonGroupButton tsmiGoods;
        private KryptonRibbonGroupButton tsmiPartners;
        private KryptonRibbonGroupButton tsmiUsers;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple10;
        private KryptonRibbonGroupButton tsmiObjects;
        private KryptonRibbonGroupButton tsmiOrganizations;
        private KryptonRibbonGroupButton tsmiTables;
        private KryptonRibbonGroup kryptonRibbonGroup1;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple11;
        private KryptonRibbonGroupButton tsmiCurrencies;
        private KryptonRibbonGroupButton tsmiPaymentsTypes;
        private KryptonRibbonTab tsmiCommon;
        private KryptonRibbonGroup kryptonRibbonGroup2;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple12;
        private KryptonRibbonGroupButton tsmiDocuments;
        private KryptonRibbonGroupButton tsmiBooks;
        private KryptonRibbonGroupButton tsmiJournalClients;
        private KryptonRibbonGroup kryptonRibbonGroup3;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple13;
        private KryptonRibbonGroupButton tsmiBonuses;
        private KryptonRibbonGroupButton tsmiPricesRules;
        private KryptonRibbonGroupButton tsmiMenuFront;
        private KryptonRibbonGroupSeparator kryptonRibbonGroupSeparator3;

        private KryptonContextMenuItem kryptonContextMenuItem10;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator5;
        private KryptonContextMenuItem kryptonContextMenuItem12;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator6;
        private KryptonContextMenuItem kryptonContextMenuItem13;
        /// <summary>
        /// tsmiServiceOptions and tsmiHelpAbout are application-menu button specs; TranslateUI
        /// gives them plain Text captions.
        /// </summary>
        private ButtonSpecAppMenu tsmiServiceOptions;
        private ButtonSpecAppMenu tsmiHelpAbout;
        private KryptonContextMenuHeading kryptonContextMenuHeading2;
        private KryptonContextMenuCheckBox kryptonContextMenuCheckBox1;
        
        #endregion

        private KryptonRibbonGroup krgReportsOther;
        private KryptonRibbonGroupButton tsmiTelraTixTransfer;
        /// <summary>
        /// These are ordinary WinForms status labels placed on the Krypton status strip kssMain.
        /// </summary>
        private System.Windows.Forms.ToolStripStatusLabel tsslDatabase;
        private System.Windows.Forms.ToolStripStatusLabel tsslActiveUser;
        private KryptonRibbonGroupButton tsmiRequestSupplier;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple15;
        private KryptonRibbonGroupButton tsmiAutoRequest;
        private KryptonRibbonGroup krgFavourites;
        /// <summary>
        /// chbChangeFavourites is a ButtonSpecAny rather than a ribbon button, so it lives on the
        /// form chrome and not in a ribbon group.
        /// </summary>
        private ButtonSpecAny chbChangeFavourites;
        private KryptonContextMenuItem kryptonContextMenuItem2;
        /// <summary>
        /// kwMain is the multi-document workspace; its split and move menu texts are set in
        /// TranslateUI.
        /// </summary>
        private KryptonWorkspace kwMain;
        private KryptonRibbonGroupButton krgbContract;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple16;
        private KryptonRibbonGroupButton tsmiDashboard;
        private KryptonRibbonGroupButton tsmiMaket;
        private KryptonRibbonGroupButton krgbCookMonitor;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple17;
        private KryptonRibbonGroupButton tsmiNotifications;
        private System.Windows.Forms.ToolStripDropDownButton tsddbStyle;
        private System.Windows.Forms.ToolStripMenuItem tsmiStyleWhite;
        private System.Windows.Forms.ToolStripMenuItem tsmiStyleBlack;
        private System.Windows.Forms.ToolStripMenuItem tsmiStyleBlue;
        private KryptonContextMenuItem kryptonContextMenuItem11;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator3;
        /// <summary>
        /// tReplicationControl is a WinForms Timer, so its Tick runs on the UI thread and can
        /// safely update tsslReplicationStatus.
        /// </summary>
        private System.Windows.Forms.Timer tReplicationControl;
        private KryptonStatusStrip kssMain;
        private System.Windows.Forms.ToolStripStatusLabel tsslReplicationStatus;
        private KryptonRibbonGroupButton tsmiNotes;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator4;
        private KryptonContextMenuItem kryptonContextMenuItem14;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple18;
        private KryptonRibbonGroupButton tsmiServiceReport;
        private KryptonRibbonGroupLines kryptonRibbonGroupLines1;
        private KryptonRibbonGroup krgDictionaryASC;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple19;
        private KryptonRibbonGroupButton tsmiEquipment;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple20;
        private KryptonRibbonGroupButton tsmiScalesManager;
        private KryptonRibbonGroupButton tsmiVETIS;
        private ButtonSpecAny bsaCalc;
        private KryptonRibbonGroup kryptonRibbonGroup4;
        /// <summary>
        /// kcmEDO is a Krypton context menu, and cmsEDO below is a separate WinForms
        /// ContextMenuStrip holding the incoming, outgoing and TrueAPI items.
        /// </summary>
        private KryptonContextMenu kcmEDO;
        private KryptonContextMenuItems kryptonContextMenuItems4;
        private KryptonContextMenuItem kryptonContextMenuItem15;
        private KryptonContextMenuItem kryptonContextMenuItem16;
        private KryptonContextMenuItem kryptonContextMenuItem17;
        private KryptonContextMenuCheckButton kryptonContextMenuCheckButton1;
        private KryptonContextMenuRadioButton kryptonContextMenuRadioButton1;
        private KryptonContextMenuLinkLabel kryptonContextMenuLinkLabel1;
        private KryptonContextMenuColorColumns kryptonContextMenuColorColumns2;
        private KryptonContextMenuImageSelect kryptonContextMenuImageSelect1;
        private KryptonContextMenuMonthCalendar kryptonContextMenuMonthCalendar1;
        private KryptonContextMenuSeparator kryptonContextMenuSeparator7;
        private KryptonContextMenuHeading kryptonContextMenuHeading3;
        private KryptonContextMenuItems kryptonContextMenuItems5;
        /// <summary>
        /// cmsEDO is a WinForms ContextMenuStrip with three plain ToolStripMenuItem entries.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip cmsEDO;
        private System.Windows.Forms.ToolStripMenuItem tsmiDocIN;
        private System.Windows.Forms.ToolStripMenuItem tsmiDocOut;
        private System.Windows.Forms.ToolStripMenuItem tsmiTrueAPI;

        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple21;
        private KryptonRibbonGroupButton tsmiBeerTaps;
        private KryptonRibbonGroupButton tsmiBeerTapControl;
        private KryptonRibbonGroupButton tsmiAlcoholSaleBan;
        private KryptonRibbonGroup krgMaxBenefit;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple25;
        private KryptonRibbonGroupButton tsmiMaxBenefit;
        private KryptonRibbonGroupButton tsmiGisMT;
        private KryptonRibbonGroupButton tsmiAdvertisingManager;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple22;
        private KryptonRibbonGroupButton tsmiBanquet;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple23;
        private KryptonRibbonGroupButton tsmiDeviceManager;
        private KryptonRibbonGroup kryptonRibbonGroup5;
        private KryptonRibbonGroupButton tsmiABC;
        /// <summary>
        /// tsmiPlugins is the plugins tab, with krgPluginsOther and kryptonRibbonGroup6 as its
        /// groups and tsmiPluginMarket as one of its buttons.
        /// </summary>
        private KryptonRibbonTab tsmiPlugins;
        private KryptonRibbonGroup krgPluginsOther;
        private KryptonRibbonGroup kryptonRibbonGroup6;
        /// <summary>
        /// This field initializer runs before the constructor body, so bsFastButtons already exists
        /// when InitializeComponent and PreparingEvents run.
        /// </summary>
        private System.Windows.Forms.BindingSource bsFastButtons = new System.Windows.Forms.BindingSource();
        private System.Windows.Forms.ToolStripContainer tscMain;

        /// <summary>
        /// _pluginManager is also created by a field initializer, so it is available from the first
        /// line of the constructor.
        /// </summary>
        private PluginManager _pluginManager = new PluginManager();
        private KryptonRibbonGroupButton tsmiImportExcel;
        private KryptonRibbonGroupTriple kryptonRibbonGroupTriple14;
        private KryptonRibbonGroupButton tsmiPluginMarket;
        #endregion Private Fields
    }
}
