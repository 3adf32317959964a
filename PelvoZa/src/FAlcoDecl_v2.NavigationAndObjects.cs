/*
 * Walks the user through a tabbed wizard that prepares an alcohol declaration XML and advances it
 * one step at a time. The Next button runs the work for the current tab. Depending on the tab, it
 * stores the chosen organization, applies the filing settings and loads partners, loads
 * operations, checks balances and generates the XML, or validates a file. It then moves to the tab
 * whose Tag is one higher. The filing settings live in organization.strSettings as a
 * caret-separated string. Its first field, the type code, decides buyer or supplier loading, the
 * panel layout, the balance checks, the file-name prefix and the XML generator class. Handlers for
 * the objects tab toggle an edit mode that blocks navigation until the object is saved, and all
 * handlers share the organization field and the binding sources.
 */
using LormeVan.BusinesLogic;
using LormeVan.UI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace PelvoZa
{
    public partial class FAlcoDecl_v2 : Form
    {
        /// <summary>
        /// Runs the step for the current tab, then advances. Any failed load returns early, which
        /// leaves the wizard on the same tab with the error shown.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)      //Нажатие на кнопку перехода дальше
        {
            // Hidden on every press; the tpPartners step shows it again for type codes other than
            // 2, 3 and 4.
            lblInfoMsg.Visible = false;
            // Получаю версию декларации из обьекта декларации
            if (organization.strSettings == null)
            {
                // Если strSettings пустой тогда получаю версию декларации из конфига 
                string tstrsettings = Configuration_v2.Get("AlkoDeklSettings", 0);
                // If the config has no value it reports "NotConf", and the default becomes type 0,
                // quarter 1 and the current year. For example, "0^1^" followed by the four-digit
                // year.
                organization.strSettings = tstrsettings == "NotConf" ? "0^1^" + DateTime.Now.Year : tstrsettings;
            }
            // The first caret field is the type code. It is read again at the settings step
            // because that step rebuilds the string.
            string strVersion = organization.strSettings.Split('^')[0];
            switch (tcMain.SelectedTab.Name)
            {
                #region Организация
                case "tpOrganization":
                    // Saves the selected organization ID in the configuration under
                    // AlkoDeklOrganization.
                    Configuration_v2.AddUpdate("AlkoDeklOrganization", organization.ID.ToString(), 0, false);
                    break;
                #endregion
                #region Настройки подачи
                case "tpSettings":
                    // Инициализация ввода параметров для Лицензии, чистаем данные перед загрузкой
                    fLoad freload = new fLoad();
                    // Clears manual-entry mode, so the partners step takes the branch that loads
                    // operations instead of showing the add buttons.
                    organization.isHandMade = false;
                    // The fields are [0] the declaration type index, [1] the quarter from 1 to 4
                    // (SelectedIndex + 1) and [2] the year text. For example, type index 1, the
                    // second quarter item and the year give "1^2^" followed by the year.
                    string[] arrHE = new string[] { CbDeclarationType.SelectedIndex.ToString(), (cbKvartal.SelectedIndex + 1).ToString(), cbYear.Text.ToString() };

                    // The custom period dates are copied only when the checkbox is ticked;
                    // otherwise the previous dtStartPeriod and dtEndPeriod stay as they were.
                    organization.isOtherDate = chbEditPeriod.Checked;
                    if (chbEditPeriod.Checked)
                    {
                        organization.dtStartPeriod = dtpStartDate.Value;
                        organization.dtEndPeriod = dtpEndDate.Value;
                    }


                    organization.strSettings = string.Join("^", arrHE);
                    // Recomputed because the value read before the switch may come from the old
                    // settings string.
                    strVersion = organization.strSettings.Split('^')[0];
                    // GetSettingsText turns the settings string into the caption shown as extra
                    // text on the settings button.
                    GetSettingsText(organization.strSettings, out string strLabel);
                    krbSettings.Values.ExtraText = strLabel;
                    krbSettings.Refresh();
                    // The loading window stays open through the loads below, and every early
                    // return closes it first.
                    freload.Show();

                    // Saves the new settings so the next start reads them from the config instead
                    // of using the default.
                    Configuration_v2.AddUpdate("AlkoDeklSettings", organization.strSettings, 0, false);

                    organization.isNullDecl = chbNullDecl.Checked;
                    organization.isKorrekt = chbKorrekt.Checked;
                    // The correction number is kept only for a correction declaration; otherwise
                    // it is cleared to an empty string.
                    organization.korrektNumber = chbKorrekt.Checked ? tbCorrectionNumber.Text : string.Empty;

                    // Must run after strSettings is rebuilt, because the file name is built from
                    // its type, quarter and year fields.
                    GetFileName();
                    // Fresh lists are created on every pass, so pressing Next again does not keep
                    // partners from an earlier run.
                    organization.SupplierList = new TeltaRexBindingList<Partner_v3>();
                    organization.ProducerList = new TeltaRexBindingList<Partner_v3>();

                    // Type code "3" loads buyers instead of suppliers. The same grid and label are
                    // renamed, and in both cases the grid is bound to SupplierList.
                    if (strVersion != "3")
                    {
                        lblSuppliers.Text = "Поставщики";
                        dgvSuppliers.Columns["PartnerName"].HeaderText = "Поставщик";
                        if (!organization.GetSupplier())
                        {
                            freload.Dispose();
                            GetInfoMsg("Загрузка поставщиков прошла с ошибкой\nПродолжение невозможно", true);
                            return;
                        }
                    }
                    else
                    {
                        lblSuppliers.Text = "Покупатели";
                        dgvSuppliers.Columns["PartnerName"].HeaderText = "Покупатель";
                        if (!organization.GetBuyer())
                        {
                            freload.Dispose();
                            GetInfoMsg("Загрузка покупателей прошла с ошибкой\nПродолжение невозможно", true);
                            return;
                        }
                    }

                    // Column auto-generation is off, so only the columns defined in the designer
                    // appear.
                    dgvSuppliers.AutoGenerateColumns = false;
                    dgvSuppliers.DataSource = organization.SupplierList;


                    // Producers are loaded for every type code, and a failure stops the wizard
                    // here.
                    if (!organization.GetProducer())
                    {
                        freload.Close();
                        GetInfoMsg("Загрузка производителей прошла с ошибкой.\nПродолжение невозможно", true);
                        return;
                    }
                    dgvProducers.AutoGenerateColumns = false;
                    dgvProducers.DataSource = organization.ProducerList;

                    // For a null declaration the XML is generated at once from the partner data.
                    // The handler then returns, so the wizard does not move on to the partners
                    // tab.
                    if (organization.isNullDecl) // Это период нулевой декларации
                    {
                        CreateXML();
                        freload.Close();
                        return;
                    }

                    // A declaration with operations falls through to the break and advances to the
                    // partners tab.
                    freload.Close(); // Это декларация с операциями

                    break;
                #endregion
                #region Информация по партнерам
                case "tpPartners":
                    fLoad fldata = new fLoad();
                    fldata.Show();

                    // The add-operation buttons appear only in manual-entry mode.
                    btnPlusOpProducer.Visible = organization.isHandMade;
                    btnPlusOpSupplier.Visible = organization.isHandMade;

                    // Operation lists and their temporary copies are replaced on every pass, so
                    // data from an earlier pass is dropped.
                    organization.OperationPurchaseList = new TeltaRexBindingList<OperationPurchase>();
                    organization.OperationProducerList = new TeltaRexBindingList<OperationProducer>();

                    OperationPurchaseListTemp = new TeltaRexBindingList<OperationPurchase>();
                    OperationProducerListTemp = new TeltaRexBindingList<OperationProducer>();

                    isRemoveFilter = true;

                    #region Подгрузка операций
                    // Manual-entry mode only relabels the purchase grid and loads nothing. The
                    // declaration branch loads purchases or sales plus producer operations and
                    // then checks the partner lists.
                    if (organization.isHandMade)
                    {
                        // Только для ручного ввода
                        if (strVersion != "3")
                        {
                            lblPurchaseText.Text = "Приходы по поставщикам";
                            dgvPurchase.Columns["PurchName"].HeaderText = "Поставщик";
                        }
                        else
                        {
                            lblPurchaseText.Text = "Продажи по покупателям";
                            dgvPurchase.Columns["PurchName"].HeaderText = "Покупатель";
                        }
                    }
                    else
                    {
                        // Только для декларации
                        if (strVersion != "3")
                        {
                            lblPurchaseText.Text = "Приходы по поставщикам";
                            dgvPurchase.Columns["PurchName"].HeaderText = "Поставщик";
                            // Type codes other than "3" load purchases and type "3" loads sales.
                            // Both results are bound to OperationPurchaseList.
                            if (!organization.GetOperationPurchase())
                            {
                                fldata.Close();
                                GetInfoMsg("Загрузка операций по поставщикам прошла с ошибкой.\nПродолжение невозможно", true);
                                return;
                            }
                        }
                        else
                        {
                            lblPurchaseText.Text = "Продажи по покупателям";
                            dgvPurchase.Columns["PurchName"].HeaderText = "Покупатель";
                            if (!organization.GetOperationSale())
                            {
                                fldata.Close();
                                GetInfoMsg("Загрузка операций по покупателям прошла с ошибкой.\nПродолжение невозможно", true);
                                return;
                            }
                        }
                        dgvPurchase.AutoGenerateColumns = false;
                        dgvPurchase.DataSource = organization.OperationPurchaseList;

                        // Producer operations load after the purchase or sale operations; a
                        // failure closes the loading window and stays on the tab.
                        if (!organization.GetOpertionProducer())
                        {
                            fldata.Close();
                            GetInfoMsg("Загрузка операций по производителям прошла с ошибкой.\nПродолжение невозможно", true);
                            return;
                        }

                        // Continuing requires at least one loaded producer.
                        if (organization.ProducerList.Any() != true)
                        {
                            fldata.Close();
                            GetInfoMsg("Нет подгруженных производителей.\nПродолжение невозможно", true);
                            return;
                        }
                        // An empty supplier list is allowed only when isNoPurchase is set.
                        if (!(organization.SupplierList.Any() || organization.isNoPurchase))
                        {
                            fldata.Close();
                            GetInfoMsg("Нет подгруженных поставщиков.\nПродолжение невозможно", true);
                            return;
                        }
                    }
                    #endregion

                    // Manual mode gives the two header labels one column each, while loaded mode
                    // spans them over two columns.
                    if (organization.isHandMade)
                    {
                        tlpOperations.SetColumnSpan(lblOperationsText, 1);
                        tlpPurchase.SetColumnSpan(lblPurchaseText, 1);
                        // Для ручного ввода
                        switch (organization.strSettings.Split('^')[0])
                        {
                            case "2":
                                splcRedact.Panel2Collapsed = true;
                                break;
                            case "3":
                                splcRedact.Panel1Collapsed = true;
                                break;
                            case "4":
                                splcRedact.Panel1Collapsed = true;
                                break;
                            default:
                                lblInfoMsg.Visible = true;
                                splcRedact.Panel2Collapsed = false;
                                splcRedact.Panel1Collapsed = false;
                                break;
                        }
                    }
                    else
                    {
                        tlpOperations.SetColumnSpan(lblOperationsText, 2);
                        tlpPurchase.SetColumnSpan(lblPurchaseText, 2);
                        lblInfoMsg.Visible = false;
                        // Только для декларации
                        switch (organization.strSettings.Split('^')[0])
                        {
                            case "2":
                                splcRedact.Panel2Collapsed = true;
                                break;
                            case "3":
                                splcRedact.Panel1Collapsed = true;
                                break;
                            case "4":
                                splcRedact.Panel1Collapsed = true;
                                break;
                            default:
                                lblInfoMsg.Visible = true;
                                splcRedact.Panel2Collapsed = false;
                                splcRedact.Panel1Collapsed = false;
                                break;
                        }
                    }

                    dgvOperations.AutoGenerateColumns = false;
                    // Every loaded producer operation is flagged as changed before the grid is
                    // bound to it.
                    foreach (var item in organization.OperationProducerList)
                    {
                        item.isChanged = true;
                    }
                    bsOper.CurrentItemChanged += BsOper_CurrentItemChanged;
                    bsOper.DataSource = organization.OperationProducerList;
                    dgvOperations.DataSource = bsOper;
                    
                    fldata.Close();
                    // These columns are hidden after binding, because designer columns are only
                    // addressed by name once the grid is set up.
                    dgvOperations.Columns["PrevDALDekl"].Visible = false;

                    dgvPurchase.Columns["QuantitySverka"].Visible = false;

                    dgvPurchase.AutoGenerateColumns = false;
                    dgvPurchase.DataSource = organization.OperationPurchaseList;

                    break;
                    #endregion
                #region Редактирование декларации
                case "tpEditDekl":
                    // Проверяю на наличие отрицательных остатков в операциях производителя
                    if(CheckData())
                    {
                        // Вывод данных корректные для загрузки

                        fLoad fLoadExecute = new fLoad();
                        fLoadExecute.Show();
                        // Runs under a loading window, and the break then advances to the
                        // validation tab.
                        CreateXML();
                        fLoadExecute.Close();
                        
                        break;
                    }
                    else
                    {
                        // Данные не корректны вывод предупреждения 
                        return;
                    }
                    
                #endregion
                #region Проверка файла объявления
                case "tpValidateXML":
                    // Validation is the final action and returns without advancing.
                    ValidateFile();
                    return;
                #endregion
            }
            // The Tag of each tab holds its step index. For example, Tag "2" selects step 3, while
            // Tag "5" is the last step and nothing advances.
            int index = Convert.ToInt32(tcMain.SelectedTab.Tag);
            if (index == 5) return;
            SelectTabAndButton(index + 1);
        }

        /// <summary>
        /// For type codes 0 and 1, compares the producer quantity with the purchase quantity for
        /// the current row's object, producer and CodeAP, and shows a warning when they differ.
        /// </summary>
        private void BsOper_CurrentItemChanged(object sender, EventArgs e)
        {
            // Both lists must be non-empty before bsOper.Current is cast and dereferenced below.
            if (organization.OperationProducerList.Count == 0) return;
            if (organization.OperationPurchaseList.Count == 0) return;
            if (organization.strSettings.Split('^')[0] != "0" && organization.strSettings.Split('^')[0] != "1") return;
            // Adding a zero with four decimal places sets the scale of the decimal result. For
            // example, sums of 10 and 5 give 15.0000 rather than 15.
            decimal producer = 0.0000M, purchase = 0.0000M;
            int intObjectID = ((OperationProducer)bsOper.Current).ObID;
            string strCodeAP = ((OperationProducer)bsOper.Current).CodeAP;
            int prodID = ((OperationProducer)bsOper.Current).PID;

            // Producer operations are summed over Op1DAL. Purchases count only rows with Opertype
            // 1 and match the producer through ProdID instead of PID.
            producer = organization.OperationProducerList.Where(x => x.ObID == intObjectID && x.PID == prodID && x.CodeAP == strCodeAP).Select(x => x.Op1DAL).Sum() + 0.0000M;
            purchase = organization.OperationPurchaseList.Where(x => x.ObID == intObjectID && x.ProdID == prodID && x.CodeAP == strCodeAP && x.Opertype == 1).Select(x => x.Quantity).Sum() + 0.0000M;

            // For example, a producer total of 15.0000 against a purchase total of 12.0000 gives
            // the warning text. Equal totals give an empty text.
            string strMsg = producer == purchase ? "" : "ВНИМАНИЕ! РАЗНЫЕ КОЛИЧЕСТВА!";


            string info = $"По производителю: {producer}\nПо приходам: {purchase}\n{strMsg}";
            // The second argument is true only when the totals differ, because only then is strMsg
            // non-blank.
            GetInfoMsg(info, !string.IsNullOrWhiteSpace(strMsg));
        }
        /// <summary>
        /// Picks the XML generator from the type code: 0 gives Method07_v2, 1 gives Method08_v2,
        /// and 2, 3 and 4 give Method02, Method03 and Method04. Because the variable is dynamic,
        /// each class only needs an organization member and a CreateXML method, and the binding is
        /// resolved at run time.
        /// </summary>
        private void CreateXML()
        {
            dynamic method = null;
            if (organization.strSettings.Split('^')[0] == "0")
                method = new Method07_v2();
            else if (organization.strSettings.Split('^')[0] == "1")
                method = new Method08_v2();
            else if (organization.strSettings.Split('^')[0] == "2")
                method = new Method02();
            else if (organization.strSettings.Split('^')[0] == "3")
                method = new Method03();
            else if (organization.strSettings.Split('^')[0] == "4")
                method = new Method04();

            // An unknown type code produces no file and does not open the folder.
            if (method == null) return;

            method.organization = organization;
            method.CreateXML();
            // After generation, the declaration output path is opened through the shell.
            System.Diagnostics.Process.Start(Paths.GetPathAlkoDeclaration);
        }

        /// <summary>
        /// Returns false and shows a message when any producer operation has a negative ending
        /// balance (PostDAL). Ending balances are checked before starting balances (PrevDAL).
        /// </summary>
        private bool CheckData()
        {
            string strVersion = organization.strSettings.Split('^')[0];

            // Types 2, 3 and 4 skip the balance checks. Any other code, including unknown ones, is
            // checked.
            if (strVersion == "2" || strVersion == "3" || strVersion == "4" )
            {
                return true;
            }

            if (organization.OperationProducerList.Count(x => x.PostDAL < 0.0000M) > 0)
            {
                AppLogs.MessageLog($"Остатки на конец периода не могут быть отрицательными!", ELogStatus.Information, true);
                return false;
            }

            if (organization.OperationProducerList.Count(x => x.PrevDAL < 0.0000M) > 0)
            {
                AppLogs.MessageLog($"Остатки на начало периода не могут быть отрицательными!", ELogStatus.Information, true);
                return false;
            }

            return true;
        }

        private void klbLicense_Click(object sender, EventArgs e)
        {
            // The licence form edits the same organization object, so its changes are visible here
            // after the dialog closes.
            FLicenseOrg form = new FLicenseOrg(organization);

            // A Series of "Пусто" or blank counts as no licence entered. Any other value changes
            // the caption to show that a licence is entered.
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                klbLicense.Values.ExtraText = (organization.Series == "Пусто" || string.IsNullOrWhiteSpace(organization.Series)) ? "Нет введенных лицензий" : "Введены данные о лицензии";

        }

        #region События Organization
        /// <summary>
        /// Works only on the organization tab. Replacing organization with a new OrganizationAlco
        /// drops all settings and lists loaded for the previous one.
        /// </summary>
        private void tsbSelectOrganization_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab != tpOrganization) return;
            ApplicationLog.AddRecord("Открыто окно выбора организации", ELogStatus.Information, this.Text);
            using (FDictionary f = new FDictionary("", "", false))
            {
                f.TypeData = 5;
                f.TypeChange = 5;
                if (f.ShowDialog(this) != DialogResult.OK) return;
                // Cancelling the dictionary or selecting nothing leaves the current organization
                // unchanged.
                if (f.selectedItems == null || f.selectedItems.Count == 0) return;
                Organization_v3 org = (Organization_v3)f.selectedItems[0];
                organization = new OrganizationAlco();
                SelectOrganization(org.ID);
                // The objects grid is rebound because the organization object, and so its Objects
                // list, was replaced.
                bsObjects.DataSource = organization.Objects;
                dgvObjects.DataSource = bsObjects;
            }
        }

        /// <summary>
        /// Edit works only on the organization and objects tabs; other tabs ignore the button.
        /// </summary>
        private void tsbEdit_Click(object sender, EventArgs e)
        {
            switch (tcMain.SelectedTab.Name)
            {
                case "tpOrganization": EditOrganization(); break;
                case "tpObjects": EditObject(); break;
            }
        }
        /// <summary>
        /// Enters object edit mode. Navigation, the toolbar and the grid are locked and the detail
        /// panel is unlocked until btnSaveObject_Click releases them. Nothing happens when there
        /// are no objects.
        /// </summary>
        private void EditObject()
        {
            if (organization.Objects.Count == 0) return;
            tsbEdit.Enabled = false;
            btnNext.Enabled = false;
            tsbAdd.Enabled = false;
            tsbRemove.Enabled = false;
            btnSaveObject.Visible = true;
            dgvObjects.Enabled = false;
            tlpObjectInfo.Enabled = true;
        }
        /// <summary>
        /// The Next button is reset to orange "Продолжить" on every tab change; the upload and
        /// validation tabs then recolour and rename it.
        /// </summary>
        private void tcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnNext.BackColor = Color.DarkOrange;
            btnNext.Text = "Продолжить";
            switch (tcMain.SelectedTab.Name)
            {
                case "tpOrganization":
                    // Tabs that show the toolbar place the tab control in row 1. Tabs that hide it
                    // move the control to row 0 and span two rows, taking the freed space.
                    tlpMain.SetRow(tcMain, 1);
                    tlpMain.SetRowSpan(tcMain, 1);
                    tsMain.Visible = true;
                    tsbSelectOrganization.Visible = true;
                    tsSeparator1.Visible = true;
                    tsbAdd.Visible = false;
                    tsbRemove.Visible = false;
                    break;
                case "tpObjects":
                    tlpMain.SetRow(tcMain, 1);
                    tlpMain.SetRowSpan(tcMain, 1);
                    tsMain.Visible = true;
                    tsbSelectOrganization.Visible = false;
                    tsSeparator1.Visible = false;
                    tsbAdd.Visible = true;
                    tsbRemove.Visible = true;
                    // With no objects the save button is offered at once and Edit is disabled.
                    btnSaveObject.Visible = organization.Objects.Count() == 0;
                    tsbEdit.Enabled = organization.Objects.Count() != 0;
                    tlpObjectInfo.Enabled = false;
                    dgvObjects.Enabled = true;
                    break;
                case "tpEditDekl":
                    tsMain.Visible = false;
                    tlpMain.SetRow(tcMain, 0);
                    tlpMain.SetRowSpan(tcMain, 2);
                    btnNext.BackColor = Color.ForestGreen;
                    btnNext.Text = "Выгрузить";
                    break;
                case "tpSettings":
                    tsMain.Visible = false;
                    tlpMain.SetRow(tcMain, 0);
                    tlpMain.SetRowSpan(tcMain, 2);
                    // Entering the settings tab always clears the null-declaration and correction
                    // choices and the correction number.
                    chbNullDecl.Checked = false;
                    chbKorrekt.Checked = false;
                    tbCorrectionNumber.Text = string.Empty;
                    break;
                case "tpValidateXML":
                    tsMain.Visible = false;
                    tlpMain.SetRow(tcMain, 0);
                    tlpMain.SetRowSpan(tcMain, 2);
                    btnNext.BackColor = Color.ForestGreen;
                    btnNext.Text = "Выбрать файл";
                    break;
                default:
                    tlpMain.SetRow(tcMain, 1);
                    tlpMain.SetRowSpan(tcMain, 1);
                    tsMain.Visible = true;
                    break;
            }
        }
        /// <summary>
        /// Saves the object in the detail panel and leaves edit mode. The toolbar is unlocked
        /// before the save, so it stays unlocked even if Update fails.
        /// </summary>
        private void btnSaveObject_Click(object sender, EventArgs e)
        {
            ObjectAlco currentRow = (ObjectAlco)bsObjects.Current;
            if (currentRow == null) return;
            currentRow.BeginEdit();
            btnNext.Enabled = true;
            tsbEdit.Enabled = true;
            tsbAdd.Enabled = true;
            tsbRemove.Enabled = true;
            btnSaveObject.Visible = false;
            dgvObjects.Enabled = true;
            tlpObjectInfo.Enabled = false;
            // The ten address parts are joined with carets in the order of these controls. A
            // region with no selection is stored as "0".
            string[] arrAddress = new string[] { cbObjRegion.SelectedValue == null ? "0" : cbObjRegion.SelectedValue.ToString(), tbObjIndex.Text, tbObjRaion.Text, tbObjGorod.Text, tbObjNasPunkt.Text, tbObjUlitca.Text, tbObjDom.Text, tbObjKorpus.Text, tbObjKvartira.Text, tbObjLitera.Text };
            currentRow.AddressSplit = string.Join("^", arrAddress);
            currentRow.TaxNumber = tbObjKPP.Text;
            if (!currentRow.Update())
            {
                // A failed Update cancels the edit, but the calls below still run.
                currentRow.CancelEdit();
            }
            currentRow.InsUpdOrgData();
            currentRow.UpdateStatus(false);
            currentRow.EndEdit();

        }
        /// <summary>
        /// Adds an object picked from dictionary type 4 and puts it straight into edit mode, so the
        /// user must save it before going on.
        /// </summary>
        private void tsbAdd_Click(object sender, EventArgs e)
        {
            ApplicationLog.AddRecord("Открыто окно выбора объектов", ELogStatus.Information, this.Text);
            using (FDictionary f = new FDictionary("", "", false))
            {
                f.TypeData = 4;
                f.TypeChange = 5;
                if (f.ShowDialog() != DialogResult.OK) return;
                Object_v3 row = (Object_v3)f.selectedItems[0];
                // Objects are matched by ID, and a second copy of the same object is refused.
                if (organization.Objects.Count(x => x.ID == row.ID) > 0)
                {
                    AppLogs.MessageLog("Выбранный объект уже добавлен", ELogStatus.Information, true);
                    return;
                }
                ObjectAlco obj = new ObjectAlco();
                obj.GetObj(row);
                obj.OrgAlcoID = organization.ID;
                obj.GetData();
                // Inserted at the top with position 0, so the detail panel shows the new object.
                organization.Objects.Insert(0, obj);
                bsObjects.Position = 0;
                tsbEdit.Enabled = false;
                btnNext.Enabled = false;
                tsbAdd.Enabled = false;
                tsbRemove.Enabled = false;
                btnSaveObject.Visible = true;
                dgvObjects.Enabled = false;
                tlpObjectInfo.Enabled = true;
            }
        }
        /// <summary>
        /// Removes the selected object from the list and passes true to UpdateStatus, where saving
        /// passes false.
        /// </summary>
        private void tsbRemove_Click(object sender, EventArgs e)
        {
            ObjectAlco currentRow = (ObjectAlco)bsObjects.Current;
            if (currentRow == null) return;
            organization.Objects.Remove(currentRow);
            currentRow.UpdateStatus(true);
        }
        #endregion
        #region Settings
        /// <summary>
        /// The two checkboxes are kept opposite. For example, ticking chbFirstDecl unticks
        /// chbKorrekt. Its handler then disables the number box and sets chbFirstDecl to true,
        /// which is already the value, so no further event fires.
        /// </summary>
        private void chbFirstDecl_CheckedChanged(object sender, EventArgs e)
        {
            tbCorrectionNumber.Enabled = chbFirstDecl.Checked ? false : true;
            chbKorrekt.Checked = chbFirstDecl.Checked ? false : true;
        }
        /// <summary>
        /// Ticking a correction enables the number box and unticks the first-declaration box.
        /// Unticking it turns the first-declaration box back on.
        /// </summary>
        private void chbKorrekt_CheckedChanged(object sender, EventArgs e)
        {
            tbCorrectionNumber.Enabled = chbKorrekt.Checked ? true : false;
            chbFirstDecl.Checked = chbKorrekt.Checked ? false : true;
        }
        /// <summary>
        /// Builds the output path from five parts joined by underscores plus ".xml": type prefix,
        /// IdentityNumber, quarter code followed by the fourth character of the year text, today's
        /// date as ddMMyyyy, and a new GUID.
        /// </summary>
        private void GetFileName()
        {
            string strDateTime = DateTime.Now.ToString("ddMMyyyy");
            string[] arrKvartal = new string[5];
            string strVersion = organization.strSettings.Split('^')[0];

            switch (strVersion)
            {
                // Type 0 maps to "07" and type 1 to "08"; any other code is prefixed with "0", so
                // "3" gives "03".
                case "0":
                    arrKvartal[0] = "07";
                    break;
                case "1":
                    arrKvartal[0] = "08";
                    break;
                default:
                    arrKvartal[0] = "0" + strVersion;
                    break;
            }
            arrKvartal[1] = organization.IdentityNumber;
            // Takes the fourth character of the year text, which is the last digit of a four-digit
            // year.
            string strTypeDekl = organization.strSettings.Split('^')[2].Substring(3, 1);
            // Quarters 1 to 4 become "03", "06", "09" and "00". For example, quarter 2 with a year
            // ending in 4 gives "064". Any other quarter leaves the part null, which string.Join
            // writes as empty.
            switch (organization.strSettings.Split('^')[1])
            {
                case "1": arrKvartal[2] = "03" + strTypeDekl; break;
                case "2": arrKvartal[2] = "06" + strTypeDekl; break;
                case "3": arrKvartal[2] = "09" + strTypeDekl; break;
                case "4": arrKvartal[2] = "00" + strTypeDekl; break;
            }
            arrKvartal[3] = strDateTime;
            arrKvartal[4] = Guid.NewGuid().ToString();
            // For example, type 1, quarter 2 and a year ending in 4 give "08_" + IdentityNumber +
            // "_064_" + date + "_" + GUID + ".xml" under the declaration path.
            organization.fileName = Paths.GetPathAlkoDeclaration + string.Join("_", arrKvartal) + ".xml";
        }
        #endregion

        #region Operations

        /// <summary>
        /// A left click is ignored. Any other button opens the context menu with the filter,
        /// reconciliation and UTM items hidden and the balance-editing and loading items shown.
        /// </summary>
        private void krpOperations_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left) return;
            tsmiFilterProducer.Visible = false;
            tsmiFilterObject.Visible = false;
            tsmiFilterCodeAP.Visible = false;
            tsmiRemoveFilter.Visible = false;
            tsmiIsPrevQuantity.Visible = dgvOperations.Rows.Count == 0;
            tsmiRecolor.Visible = true;
            tsmiNullQuantityPrev.Visible = true;
            tsmiNullQuantityPost.Visible = true;
            tsmiLoadPrevQuantity.Visible = true;
            tsmiLoadSverka.Visible = false;
            tsmiNullMinusQuantityPost.Visible = true;
            tsmiNullMinusQuantityPrev.Visible = true;
            tsmiIsPrevQuantity.Visible = false;
            tsmiLoadDeclOtherObject.Visible = true;
            tsmiSendUtm.Visible = false;
            tsmiOpenUtm.Visible = false;
            cmsMenu.Show(MousePosition);
        }


        #endregion
    }
}
