/*
 * Hosts the main window of an electronic document exchange (EDO) connector and, through
 * CheckConfiguration, prepares it for one configured EDO device. CheckConfiguration picks the
 * active EDO device and copies its login, certificate, tax and object settings into the shared
 * CurrentSettings_v2 state. It makes sure goods groups exist for newly created goods, then
 * connects through the MethodsEDO instance, whose results fill the header labels. Provider codes 1
 * and 3 go through certificate selection, while 2 and 4 need a login and password and also load
 * the waybill list and call Deserializing. Each path that cannot finish setup returns false so the
 * caller can stop.
 */
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using Dadata;
using Dadata.Model;
using Krypton.Toolkit;
using LormeVan;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.UI;
using LormeVan.UI.Components;
using CylaRen.Methods;
using CylaRen.Models;
using CylaRen.Models.ModelsBidmartBy;
using CylaRen.Models.ModelsCttBy;
using CylaRen.Models.ModelsPlatforma;
using CylaRen.Models.ModelsPotok;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Policy;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class fEDOConnectorMain : Form
    {
        /// <summary>
        /// Document lists bound to the grids, one set per provider model: formal, informal and
        /// combined lists for the Platforma model, and a single list each for the Ctt and Bidmart
        /// models.
        /// </summary>
        TeltaRexBindingList<ItemDocumentsPlatforma> listFormalDocumentsPlatforma;
        TeltaRexBindingList<ItemDocumentsPlatforma> listUnFormalDocumentsPlatforma;
        TeltaRexBindingList<ItemDocumentsPlatforma> listAllDocumentsPlatforma;
        TeltaRexBindingList<ItemDocumentsCtt> listCttDocuments;
        TeltaRexBindingList<ItemDocumentsBidmart> listBidmartDocuments;
        /// <summary>
        /// Formal, informal and combined lists of Datum items for the Potok model, following the
        /// same three-way split as the Platforma lists above.
        /// </summary>
        TeltaRexBindingList<Datum> listFormalDocumentsPotok;
        TeltaRexBindingList<Datum> listUnFormalDocumentsPotok;
        TeltaRexBindingList<Datum> listAllDocumentsPotok;
        /// <summary>
        /// Connection object shared by every provider branch of CheckConfiguration; after its
        /// GetMethods succeeds, its idUserEdo, selectCert, tarif, certDate and idEdo members are
        /// read to fill the labels and fields.
        /// </summary>
        readonly Methods.MethodsEDO methods = new Methods.MethodsEDO();
        /// <summary>
        /// Binding sources for the formal and informal document grids; being readonly, they cannot
        /// be replaced, only given a new DataSource.
        /// </summary>
        readonly BindingSource bsFormalDocs = new BindingSource();        
        readonly BindingSource bsUnFormalDocs = new BindingSource();

        ContextMenuStrip cmsDgvColumnVisible = new ContextMenuStrip();

        TeltaRexBindingList<DataBaseDocs> listDataBaseDocs = new TeltaRexBindingList<DataBaseDocs>();
        BindingSource BstpBelarusDocs = new BindingSource();

        /// <summary>
        /// Set from the certificate selection dialog in the provider 1 and 3 branch of
        /// CheckConfiguration; that branch leaves it untouched when a certificate is already
        /// stored.
        /// </summary>
        bool isRegUser = false;
        bool isTestLog = true;
        /// <summary>
        /// CheckConfiguration sets this only in the provider 2 and 4 branches, from
        /// MethodsEDO.idEdo; the other branches leave its value as it was.
        /// </summary>
        int idEdo = 0;              
        Form mainForm;
        List<int> listStatusApproved = new List<int>(); 

        /// <summary>
        /// Column name held as a constant; it matches the DocumentNumber grid column declared
        /// below.
        /// </summary>
        const string DgvDocRequiredColumnName = "DocumentNumber";

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.Panel pBottom;
        private System.Windows.Forms.Button btnCreateDoc;
        private System.Windows.Forms.Button btnViewDoc;
        private System.Windows.Forms.Button btnSign;
        private System.Windows.Forms.Button btnRefreshDocs;
        private System.Windows.Forms.FlowLayoutPanel flpInfoTop;
        private System.Windows.Forms.Label lblTxtSelectedEDO;
        private System.Windows.Forms.Label lblSelectedEDO;
        private System.Windows.Forms.Label lblTxtCurrentFID;
        private System.Windows.Forms.Label lblCurrentCert;
        private System.Windows.Forms.Label lblTxtCurrentObject;
        private System.Windows.Forms.Label lblCurrentObject;
        private System.Windows.Forms.Label lblIDClients;
        private System.Windows.Forms.TabControl tcMain;
        private System.Windows.Forms.TabPage tpFormalDoc;
        private System.Windows.Forms.TabPage tpUnFormalDoc;
        private System.Windows.Forms.TableLayoutPanel tlpCenter;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblDocType;
        private System.Windows.Forms.FlowLayoutPanel flpNavigations;
        private System.Windows.Forms.CheckBox chbViewAcceptedDocs;
        private LormeVan.UI.Components.TeltaRexDataGridView dgvFormalDocs;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.CheckBox chbNoViewUnFormal;
        private System.Windows.Forms.Label lblStatusUnformal;
        private LormeVan.UI.Components.TeltaRexDataGridView dgvUnFormalDocs;
        private System.Windows.Forms.ContextMenuStrip cmsMain;
        private System.Windows.Forms.ToolStripMenuItem tsmiSignNoPurchase;
        private System.Windows.Forms.ToolStripMenuItem просмотретьToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator tsmiLine1;
        private System.Windows.Forms.ToolStripMenuItem tsmiSavePDF;
        private System.Windows.Forms.ToolStripSeparator tsmiLine2;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefreshCurrentDocument;
        private System.Windows.Forms.ToolStripMenuItem tsmiSaveXML;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenAsNew;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOperNumberBase;
        private System.Windows.Forms.DataGridViewTextBoxColumn docType;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_function;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInvoice_num;
        private System.Windows.Forms.DataGridViewTextBoxColumn colinvoice_date;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInvoice_seller_name;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_seller_inn;
        private System.Windows.Forms.DataGridViewTextBoxColumn invoice_seller_kpp;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colVat;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusEdo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatusDB;
        private System.Windows.Forms.TabPage tpBelarusDoc;
        private System.Windows.Forms.TableLayoutPanel tlpCtt;
        private System.Windows.Forms.FlowLayoutPanel flpBelarusFilters;
        private System.Windows.Forms.CheckBox chbHideSignedBelarusDocs;
        private Krypton.Toolkit.KryptonHeaderGroup khgDocs;
        private Krypton.Toolkit.KryptonHeader khEWAYBILL;
        private Krypton.Toolkit.KryptonHeader khDESADV;
        private Krypton.Toolkit.KryptonHeader khOrders;
        private Krypton.Toolkit.KryptonHeader khEDOCUMENT;
        private Krypton.Toolkit.KryptonHeader khTRANSIT;
        private Krypton.Toolkit.KryptonHeader khEINVOICEPMT;
        private Krypton.Toolkit.KryptonHeader khEINVOICE;
        private Krypton.Toolkit.KryptonHeader khMain;
        private Krypton.Toolkit.ButtonSpecAny bsaOutDoc;
        private Krypton.Toolkit.ButtonSpecAny bsaInDoc;
        private System.Windows.Forms.DataGridView dgvDoc;
        private System.Windows.Forms.Button btnEditDoc;
        private System.Windows.Forms.Label lblTarif;
        private System.Windows.Forms.Label lblCertDate;
        private System.Windows.Forms.TabPage tpOutDoc;
        private LormeVan.UI.Components.TeltaRexDataGridView dgvOutDocs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOutBaseDocNmumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
        private System.Windows.Forms.ContextMenuStrip cmsOutDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenDoc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsmiRefreshDoc;
        private System.Windows.Forms.ToolStripMenuItem tsmiOpenPathXML;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateDoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn idDoc;
        private System.Windows.Forms.DataGridViewTextBoxColumn DocumentNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn Sender;
        private System.Windows.Forms.DataGridViewTextBoxColumn Receiver;
        private System.Windows.Forms.DataGridViewTextBoxColumn deliveryPlace;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalSum;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalVat;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusIdEdo;
        private System.Windows.Forms.DataGridViewTextBoxColumn StatusEdo;

        /// <summary>
        /// Keeps the owner form in mainForm. InitializeComponent runs first because the following
        /// lines touch controls it creates, and partners are loaded here, before CheckConfiguration
        /// is called.
        /// </summary>
        public fEDOConnectorMain(Form mainForm)
        {
            this.mainForm = mainForm;
            this.InitializeComponent();           
           
            Partner_v3.GetAll();
            
            dgvFormalDocs.ContextMenuStrip = null;

            // The menu item for signing without a purchase stays visible only when the
            // EDOAccessSignNoPurchase setting reads true; with false as the default argument, a
            // missing setting also hides it.
            if (Configuration_v2.GetBool("EDOAccessSignNoPurchase", false, -1) == false)
            {
                tsmiSignNoPurchase.Visible = false;
            }

            // The outgoing documents grid keeps only its designer columns, so binding a list does
            // not add a column per property.
            dgvOutDocs.AutoGenerateColumns = false;
        }
               
        /// <summary>
        /// Runs the whole setup for the chosen EDO device and reports whether the form can be used.
        /// It returns false when no active EDO device exists, when the user cancels a dialog, when
        /// the device's object is not found, when CertLoad returns null, when credentials are blank
        /// or when GetMethods fails. On success the labels, CurrentSettings_v2 and the device
        /// record are updated.
        /// </summary>
        public bool CheckConfiguration()
        {
            // Only enabled devices of the EDO group qualify. The query is lazy, so each Any, Count
            // or FirstOrDefault below enumerates Devices_v2.AllDevices again.
            IEnumerable<Devices_v2> listUsedEDO = Devices_v2.AllDevices.Where(d => d.Status == true && d.GroupID == EDeviceType.EDO);
            Devices_v2 currentDicUsedEDO;
            
            // With no usable device the device dictionary is opened so the user can set one up,
            // but the method still returns false afterwards, so the caller has to run it again.
            if (listUsedEDO == null || !listUsedEDO.Any())
            {
                AppLogs.MessageLog("В программе не настроена работа с ЭДО или ЭТО отмечен выключенным. Продолжение невозможно.", ELogStatus.Information, true);
                using (FDictionaryDevices f = new FDictionaryDevices())
                {
                    f.ShowDialog(this);
                }
                return false;
            }

            // UsedEDO holds the GUID of the default device. When it is empty, the default is
            // chosen and saved: automatically if exactly one device qualifies, otherwise through a
            // dialog limited to EDO devices.
            if (string.IsNullOrWhiteSpace(CurrentSettings_v2.UsedEDO))
            {
                if (listUsedEDO.Count() == 1)
                {
                    currentDicUsedEDO = listUsedEDO.FirstOrDefault();
                    CurrentSettings_v2.UsedEDO = currentDicUsedEDO.GUID;
                    CurrentSettings_v2.SetSetting("UsedEDO", CurrentSettings_v2.UsedEDO, true);
                    // The recursive call re-enters with UsedEDO now set, so it takes the else
                    // branch and does the full setup. Its result is returned to the caller.
                    return CheckConfiguration();
                }
                else
                {                  
                    AppLogs.MessageLog("Для продолжения работы потребуется выбрать ЭДО, которое будет использоваться по умолчанию.", ELogStatus.Success, true);
                    // Cancelling the dialog ends setup with false. On OK the selected device's
                    // GUID is saved as the default, and execution continues below with that
                    // device, without the recursive call.
                    using (FDictionaryDevices f = new FDictionaryDevices(EDeviceType.EDO))
                    {
                        if (f.ShowDialog(this) != DialogResult.OK) return false;
                        else
                        {
                            currentDicUsedEDO = f.selectedDevice;
                            CurrentSettings_v2.UsedEDO = currentDicUsedEDO.GUID;
                            CurrentSettings_v2.SetSetting("UsedEDO", CurrentSettings_v2.UsedEDO, true);
                        }
                    }
                }
            }
            else
            {
                // A stored GUID that matches no active device falls back to the first active
                // device. The stored setting is left unchanged, so the same fallback repeats on
                // each run.
                currentDicUsedEDO = listUsedEDO.Where(d => d.GUID == CurrentSettings_v2.UsedEDO).FirstOrDefault();
                if (currentDicUsedEDO == null)
                    currentDicUsedEDO = listUsedEDO.FirstOrDefault();
            }

            // The provider code decides the rest of the method: 0, then 1 and 3 together, then 2
            // and 4 each take their own branch below.
            CurrentSettings_v2.EDOProvider = currentDicUsedEDO.EDOProvider.ToInt();

            // Only providers 2 and 4 hide the tariff label, and their branches below never set its
            // text. For example, a device with provider 4 hides it here and later loads waybills.
            lblTarif.Visible = CurrentSettings_v2.EDOProvider != 4 && CurrentSettings_v2.EDOProvider != 2;


            var currentObjectID = currentDicUsedEDO.ObjectID;
            // The object cache is loaded on demand when empty, so the lookup by the device's
            // ObjectID has data to search.
            if (TeltaRexData.Objects.Count() == 0) Object_v3.GetObjects();
            CurrentSettings_v2.EDOObject = TeltaRexData.Objects.Where(o => o.ID == currentObjectID).FirstOrDefault();

            // A device pointing at an unknown object stops setup here, before the login,
            // certificate and group settings are copied.
            if (CurrentSettings_v2.EDOObject == null)
            {
                AppLogs.MessageLog("Не удалось получить информацию по объекту. Проверьте объект в настройках оборудования ЭДО.", ELogStatus.Information, true);
                return false;
            }

            lblCurrentObject.Text = CurrentSettings_v2.EDOObject.DisplayName;
            CurrentSettings_v2.EDOCPriceGroupID = CurrentSettings_v2.EDOObject.PriceGroupID;
            // These values are copied into CurrentSettings_v2 before any GetMethods call below, so
            // they are already in place when it runs.
            CurrentSettings_v2.EDOVatGroup = currentDicUsedEDO.VatGroupID;
            CurrentSettings_v2.EDOTaxSystem = currentDicUsedEDO.TaxSystem;
            CurrentSettings_v2.EDOMarkProductionType = currentDicUsedEDO.EDOMarkType.ToString();
            CurrentSettings_v2.EDOLogin = currentDicUsedEDO.EDOLogin;
            CurrentSettings_v2.EDOPassword = currentDicUsedEDO.EDOPassword;
            CurrentSettings_v2.EDOCertificate = currentDicUsedEDO.EDOSert;
            CurrentSettings_v2.EDOIsTestContur = currentDicUsedEDO.EDOIsTestContur;
            CurrentSettings_v2.EDOGuid = currentDicUsedEDO.EDOGuid;
            CurrentSettings_v2.INN_Org = currentDicUsedEDO.INN_Org;
            CurrentSettings_v2.IsMCHD = currentDicUsedEDO.IsMCHD;

            List<DictionaryGroups> dictionaryGroups;
            // The goods group cache is replaced with a fresh read of all groups, so the searches
            // below see groups created since the cache was last filled.
            DictionaryGroups.GetAll(out dictionaryGroups);

            TeltaRexData.GoodsGroups.Clear();
            TeltaRexData.GoodsGroups.AddRange(dictionaryGroups);

            // EDONewGoodGroup is the group for new goods. An ID not found in the cache is logged
            // without a dialog and reset to 0, which routes to the group named ЭДО below.
            int goodGroup = currentDicUsedEDO.EDONewGoodGroup.ToInt();
            if (TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ID == goodGroup) == null)
            {
                AppLogs.MessageLog(string.Format("Группа товаров с ID= {0} не была найдена. Новые товары будут созданы в группу с названием [\"ЭДО\"]", goodGroup), ELogStatus.Success, false);
                goodGroup = 0;
            }

            // Worked cases: a configured ID that exists, say 15, becomes parentGroup directly. An
            // unknown ID becomes 0, and parentGroup is then the ID of the first group named ЭДО,
            // or of a new root group (parent 0) with that name.
            int parentGroup = 0;
            if (goodGroup == 0)
            {
                DictionaryGroups d = TeltaRexData.GoodsGroups.FirstOrDefault(x => x.Name == "ЭДО");
                if (d == null)
                {
                    // CreateGroup's returned ID is used directly. The new group is not added to
                    // TeltaRexData.GoodsGroups, so this pass's cache does not contain it.
                    parentGroup = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "ЭДО", 0);
                }
                else parentGroup = d.ID;
            }
            else parentGroup = goodGroup;



            // With allocation on, marked and unmarked goods get separate subgroups under
            // parentGroup, each found by parent and name or else created. With it off, both
            // settings point at parentGroup itself.
            bool isAllocate = currentDicUsedEDO.EDOGroupAllocate;
            if (isAllocate == true)
            {
                // If parentGroup was just created above, the cache holds no children for it, so
                // both subgroups are created as well.
                DictionaryGroups d = TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ParentID == parentGroup && x.Name == "Маркированный товар");

                if (d == null)
                {
                    CurrentSettings_v2.EDOMarkGoodGroup = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "Маркированный товар", parentGroup);
                }
                else CurrentSettings_v2.EDOMarkGoodGroup = d.ID;

                d = TeltaRexData.GoodsGroups.FirstOrDefault(x => x.ParentID == parentGroup && x.Name == "Немаркированный товар");

                if (d == null)
                {
                    CurrentSettings_v2.EDOGoodGroup = DictionaryGroups.CreateGroup(ECodeDataType.Goods, "Немаркированный товар", parentGroup);
                }
                else CurrentSettings_v2.EDOGoodGroup = d.ID;

            }
            else
            {
                CurrentSettings_v2.EDOMarkGoodGroup = parentGroup;
                CurrentSettings_v2.EDOGoodGroup = parentGroup;
            }


            lblSelectedEDO.Text = currentDicUsedEDO.Name;

            LormeVan.BusinesLogic.ApplicationLog.AddRecord("Выбранное ЭДО: [" + lblSelectedEDO.Text + "]", ELogStatus.Success, "TeltaRex Commerce");

            // Provider 0 goes straight to GetMethods, with no certificate or credential step here,
            // and returns true from inside this branch, so it never reaches Deserializing at the
            // end.
            if (CurrentSettings_v2.EDOProvider == 0)
            {             
                if (methods.GetMethods() == false)
                    return false;

                lblIDClients.Text = methods.idUserEdo;
                lblTarif.Text = methods.tarif;

                // The tariff check compares against this exact text. On a match the user is warned
                // and the label turns red, but setup still returns true.
                if (methods.tarif == "Нет активного тарифа")
                {
                    MessageExtra.MessageBoxShow(null, "ЭДО. Нет активного тарифа!", EPanelType.Warning, ELogStatus.Success);
                    lblTarif.BackColor = Color.Red;
                }
                lblCurrentCert.Text = methods.selectCert;

                return true;
            }
            else
            {
                switch (CurrentSettings_v2.EDOProvider)
                {
                    // Providers 1 and 3 need a certificate. If one is already stored it is used as
                    // is; otherwise the user picks one from the table built by CertLoad. Both
                    // paths return true from inside the case and so skip Deserializing.
                    case 1:
                    case 3:
                        {
                            if (!string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOCertificate))
                            {
                                if (CurrentSettings_v2.EDOProvider != 0)
                                {
                                    // The stored certificate is written back to the device record
                                    // and saved before connecting.
                                    currentDicUsedEDO.EDOSert = CurrentSettings_v2.EDOCertificate;
                                    Devices_v2.Save();
                                }

                                if (methods.GetMethods() == false) return false;

                                lblCurrentCert.Text = methods.selectCert;

                                // DateTime.MinValue means no expiry date is known, and the date
                                // label is hidden. Otherwise a date less than 14 days ahead turns
                                // it red and warns the user: for a certificate ending in 10 days,
                                // now plus 14 days is later than that date, so the warning shows;
                                // at 20 days it does not.
                                if (methods.certDate != DateTime.MinValue)
                                {
                                    lblCertDate.Text = "Действителен до: " + methods.certDate.ToString("dd.MM.yy");

                                    if (DateTime.Now.AddDays(14) > methods.certDate)
                                    {
                                        lblCertDate.BackColor = Color.Red;

                                        ApplicationLog.Add("Сертификат скоро истечёт, необходимы действия по замене!");

                                        MessageExtra.Show((IWin32Window)this, "Обратитесь к автоматизатору", "Сертификат скоро истечёт, необходимы действия по замене!", @"Осталось менее двух недель до окончания действия выбранного сертификата, необходимо его продлить. Обратитесь к автоматизатору", "");
                                    }
                                }
                                else lblCertDate.Visible = false;

                                lblIDClients.Text = methods.idUserEdo;

                                // Whatever EDOGuid CurrentSettings_v2 holds after GetMethods is
                                // copied to the device record and saved, so it is kept for later
                                // runs.
                                currentDicUsedEDO.EDOGuid = CurrentSettings_v2.EDOGuid;
                                Devices_v2.Save();

                                lblCurrentCert.Text = methods.selectCert;

                                lblTarif.Text = methods.tarif;
                                if (methods.tarif == "Нет активного тарифа")
                                {
                                    MessageExtra.MessageBoxShow(null, "ЭДО. Нет активного тарифа!", EPanelType.Warning, ELogStatus.Success);
                                    lblTarif.BackColor = Color.Red;
                                }

                                return true;
                            }

                            // With no certificate stored, a null table from CertLoad ends setup
                            // with false before any dialog is shown.
                            DataTable dtCert = CertLoad();

                            if (dtCert == null)
                                return false;

                            using (FSelectUTM f = new FSelectUTM(dtCert))
                            {
                                if (f.ShowDialog(this) != DialogResult.OK) return false;

                                // After OK, the certificate now held in CurrentSettings_v2 is
                                // saved on the device, so a later run copies it back at the
                                // settings step above. isRegUser is taken from the dialog.
                                currentDicUsedEDO.EDOSert = CurrentSettings_v2.EDOCertificate;
                                Devices_v2.Save();

                                isRegUser = f.isRegUser;
                            }

                            // From here the steps match the stored-certificate path: connect, show
                            // the certificate and its expiry, save EDOGuid, then check the tariff.
                            if (methods.GetMethods() == false) return false;

                            lblCurrentCert.Text = methods.selectCert;

                            if (methods.certDate != DateTime.MinValue)
                            {
                                lblCertDate.Text = "Действителен до: " + methods.certDate.ToString("dd.MM.yy");

                                if (DateTime.Now.AddDays(14) > methods.certDate)
                                {
                                    lblCertDate.BackColor = Color.Red;

                                    ApplicationLog.Add("Сертификат скоро истечёт, необходимы действия по замене!");

                                    MessageExtra.Show((IWin32Window)this, "Обратитесь к автоматизатору", "Сертификат скоро истечёт, необходимы действия по замене!", @"Осталось менее двух недель до окончания действия выбранного сертификата, необходимо его продлить. Обратитесь к автоматизатору", "");
                                }
                            }
                            else lblCertDate.Visible = false;


                            lblIDClients.Text = methods.idUserEdo;

                            currentDicUsedEDO.EDOGuid = CurrentSettings_v2.EDOGuid;
                            Devices_v2.Save();

                            lblTarif.Text = methods.tarif;
                            if (methods.tarif == "Нет активного тарифа")
                            {
                                MessageExtra.MessageBoxShow(null, "ЭДО. Нет активного тарифа!", EPanelType.Warning, ELogStatus.Success);
                                lblTarif.BackColor = Color.Red;
                            }
                            return true;
                        }
                    // Provider 4 uses a login and password instead of a certificate. They are
                    // copied again from the device, and if either is empty or blank, setup stops
                    // with false.
                    case 4:
                        CurrentSettings_v2.EDOLogin = currentDicUsedEDO.EDOLogin;
                        CurrentSettings_v2.EDOPassword = currentDicUsedEDO.EDOPassword;
                        CurrentSettings_v2.EDOIsTestContur = currentDicUsedEDO.EDOIsTestContur;

                        if (string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOLogin) || string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOPassword))
                        {
                            AppLogs.MessageLog("Не введены параметры доступа до провайдера. Продолжение невозможно", ELogStatus.Success, true);
                            return false;
                        }

                        if (methods.GetMethods() == false) return false;

                        lblCertDate.Visible = false;
                        lblIDClients.Text = methods.idUserEdo;
                        lblCurrentCert.Text = methods.selectCert;

                        // idEdo is read after GetMethods, because the provider ID is known only
                        // once the connection succeeds; the list below splits incoming from outgoing by it.
                        idEdo = methods.idEdo;
                        // The waybill list is loaded at once, and the header heading and Tag are
                        // set to match. The Tag holds the same type code that was passed to the
                        // loader.
                        BidmartByGetDocuments("EWAYBILL");
                        khMain.Values.Heading = "Накладные";
                        khMain.Tag = "EWAYBILL";

                        break;
                    // Provider 2 follows the same steps as provider 4 but loads its documents
                    // through the Ctt loader.
                    case 2:
                        CurrentSettings_v2.EDOLogin = currentDicUsedEDO.EDOLogin;
                        CurrentSettings_v2.EDOPassword = currentDicUsedEDO.EDOPassword;
                        CurrentSettings_v2.EDOIsTestContur = currentDicUsedEDO.EDOIsTestContur;

                        if (string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOLogin) || string.IsNullOrWhiteSpace(CurrentSettings_v2.EDOPassword))
                        {
                            AppLogs.MessageLog("Не введены параметры доступа до провайдера. Продолжение невозможно", ELogStatus.Success, true);
                            return false;
                        }

                        if (methods.GetMethods() == false) return false;

                        lblCertDate.Visible = false;
                        lblIDClients.Text = methods.idUserEdo;
                        lblCurrentCert.Text = methods.selectCert;

                        idEdo = methods.idEdo;
                        CttByGetDocuments("EWAYBILL");
                        khMain.Values.Heading = "Накладные";
                        khMain.Tag = "EWAYBILL";

                        break;
                }

                // Reached only by providers 2 and 4 and by any code not listed in the switch. A
                // code outside 0 to 4 calls no GetMethods, yet it still runs Deserializing and
                // returns true.
                this.Deserializing();
            }

            return true;
        }
    }
}
