/*
 * Drives a step-by-step label-printing wizard on one tab control and prints selected partners or
 * users through FastReport. MoveNextTab and MoveBackTab use a selection-method name and the shared
 * SelectedMethod, IsEditTemplate and isGoodsAttributes state to choose which tab to show. They
 * rebuild the shared dgvDictionary columns, rebind bsDictionary to a table from
 * labels.GetDataSimple() and restyle the shared buttons. A single tpSelectedGoods page serves
 * goods, goods with attributes, goods from operations, partners and users, and only the grid
 * layout and bound table change. PrintUsers and PrintPartners read the check and ForPrint cells
 * back from bsDictionary and pass the matching objects to the template that is current in
 * bsTemplates.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using FastReport;
using FastReport.Utils;
using Krypton.Toolkit;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.LabelManager;
using LormeVan.Properties;
using LormeVan.Resources;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
    public partial class FLabelManager : Form
    {
        #region Prop

        /// <summary>
        /// Подготовка грида для Goods
        /// </summary>
        private void PreparingGridGoods()
        {
            // Columns are rebuilt from scratch each time because the goods layout and the
            // partner/user layout share this one grid, so leftover columns from the other layout
            // would otherwise stay.
            dgvDictionary.Columns.Clear();

            // Bound to IsCheck, which PrintUsers and PrintPartners read back to decide which rows
            // go to print. It is fixed at 25 pixels and cannot be resized.
            DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn
            { 
                HeaderText = @"#",
                Name = @"colCheck",
                FillWeight = 25,
                MinimumWidth = 25,
                SortMode = DataGridViewColumnSortMode.Automatic,
                Resizable = DataGridViewTriState.False,
                Width = 25,
                DataPropertyName = "IsCheck"
            };

            // Fill mode lets the name column take whatever width the other columns leave.
            DataGridViewTextBoxColumn colPrintName = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.Имя,
                Name = @"colPrintName",
                MinimumWidth = 6,
                DataPropertyName = "PrintName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            };

            DataGridViewTextBoxColumn colMeasureMain = new DataGridViewTextBoxColumn
            {
                HeaderText = @"Ед.изм.",
                Name = @"colMeasure",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                MinimumWidth = 6,
                DataPropertyName = "MeasureMain",
                ReadOnly = true,
                Width = 71
            };

            DataGridViewTextBoxColumn colBarcode = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.Barcode,
                Name = @"colBarcode",
                MinimumWidth = 6,
                DataPropertyName = "Barcode",
                ReadOnly = true,
                Width = 125
            };

            // Shown unless Configuration_v2.GetBool returns true for HideRealQuantity. N3 renders
            // a quantity of 2.5 as 2.500, with the separator set by culture.
            DataGridViewTextBoxColumn colQuantity = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.КолВо,
                Name = @"colQuantity",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                MinimumWidth = 6,
                DataPropertyName = "Quantity",
                ReadOnly = true,
                Width = 66,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N3", NullValue = null },
                Visible = !Configuration_v2.GetBool("HideRealQuantity", false)
            };

            // N2 renders a price of 12.5 as 12.50.
            DataGridViewTextBoxColumn colPriceOut = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.Price,
                Name = @"colPriceOut",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                MinimumWidth = 6,
                DataPropertyName = "PriceOut",
                ReadOnly = true,
                Width = 58,
                DefaultCellStyle = new DataGridViewCellStyle { Format = "N2", NullValue = null },
            };

            // Unlike the other text columns it is editable, takes at most 10 characters and
            // appears only when cbQuantityLabels has index 1. That visibility is evaluated once,
            // when the column is created.
            DataGridViewTextBoxColumn colForPrint = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.ДляПечати,
                Name = @"colForPrint",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                FillWeight = 70F,
                MinimumWidth = 70,
                DataPropertyName = "ForPrint",
                MaxInputLength = 10,
                Width = 90,
                DefaultCellStyle = new DataGridViewCellStyle { NullValue = null },
                Visible = cbQuantityLabels.SelectedIndex == 1
            };

            // The order of AddRange sets the left-to-right display order of the columns.
            dgvDictionary.Columns.AddRange(colCheck, colPrintName, colMeasureMain, colBarcode, colQuantity, colPriceOut, colForPrint);
        }

        /// <summary>
        /// Подготовка грида для Партнеров или Пользователей
        /// </summary>
        private void PreparingGridPartnerAndUsers()
        {
            // Cleared for the same reason as in the goods layout: both layouts share
            // dgvDictionary.
            dgvDictionary.Columns.Clear();

            DataGridViewCheckBoxColumn colCheck = new DataGridViewCheckBoxColumn
            {
                HeaderText = @"#",
                Name = @"colCheck",
                FillWeight = 25,
                MinimumWidth = 25,
                SortMode = DataGridViewColumnSortMode.Automatic,
                Resizable = DataGridViewTriState.False,
                Width = 25,
                DataPropertyName = "IsCheck"
            };

            DataGridViewTextBoxColumn colPrintName = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.Имя,
                Name = @"colPrintName",
                MinimumWidth = 6,
                DataPropertyName = "PrintName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                ReadOnly = true
            };

            // Card number takes the place of the measure, barcode, quantity and price columns used
            // for goods.
            DataGridViewTextBoxColumn colCardNumber = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.НомерКарты,
                Name = @"colCardNumber",
                MinimumWidth = 6,
                DataPropertyName = "CardNumber",
                ReadOnly = true,
                Width = 125
            };

            // ForPrint is always visible here. MoveNextTab also forces cbQuantityLabels to index 1
            // and locks it for partners and users, which keeps the two consistent.
            DataGridViewTextBoxColumn colForPrint = new DataGridViewTextBoxColumn
            {
                HeaderText = Lang.ДляПечати,
                Name = @"colForPrint",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells,
                FillWeight = 70F,
                MinimumWidth = 70,
                DataPropertyName = "ForPrint",
                MaxInputLength = 10,
                Width = 90,
                DefaultCellStyle = new DataGridViewCellStyle { NullValue = null }
            };

            // Four columns, in the order check, name, card number and ForPrint.
            dgvDictionary.Columns.AddRange(colCheck, colPrintName, colCardNumber, colForPrint);
        }

        /// <summary>
        /// Переход на вкладку TabPage в прямом направлении
        /// </summary>
        /// <param name="TabPageName">Имя вкладка</param>
        private void MoveNextTab(string TabPageName)
        {
            // Used only by the all-goods case, where each good is added with a quantity of 1.
            int QtyPrint = 1;
            string HeadDictionary = string.Empty;

            // Shared controls are reset to a goods-style baseline before the switch, and each case
            // then changes only what differs. These resets still apply when the templates case
            // returns early.
            btnRightAction.Image = null;
            bshgGroups.Image = GlobalResources.Goods32;
            khgGoods.ValuesPrimary.Heading = Lang.Goods;
            cbQuantityLabels.Enabled = true;
            btnLeftAction.Visible = true;
            cbPriceGroup.Visible = false;
            lblPriceGroup.Visible = false;

            // Most cases replace TabPageName, because the argument names a selection method rather
            // than a real tab. For example, "tpSelectedPartners" ends on the tpSelectedGoods page
            // with the partner grid, and "tpAllGoods" ends on tpTemplates. Only "tpSelectedGoods"
            // and "tpTemplates" keep their own name.
            switch (TabPageName)
            {
                case "tpSelectedPartners":
                    TabPageName = "tpSelectedGoods";
                    HeadDictionary = Lang.ВыберитеПартнёров;
                    khgGoods.ValuesPrimary.Heading = Lang.Partners;
                    khgGoods.ValuesPrimary.Image = GlobalResources.Partners32;
                    bshgGroups.Image = GlobalResources.Partners32;
                    PreparingGridPartnerAndUsers();
                    // The grid is prepared before binding so the new columns' DataPropertyName
                    // values match the Partners table when the data source is attached.
                    bsDictionary.DataSource = labels.GetDataSimple().Tables["Partners"];
                    dgvDictionary.DataSource = bsDictionary;
                    LoadPartners();
                    btnLeftAction.Text = Lang.Назад;
                    btnRightAction.Visible = true;
                    btnRightAction.Text = Lang.Далее;
                    // Hides layout column 1 and splits the two rows 50/50, the same layout used by
                    // the users, goods and attribute cases.
                    tlpSelectedGoods.ColumnStyles[1].Width = 0;
                    tlpSelectedGoods.RowStyles[0].Height = 50;
                    tlpSelectedGoods.RowStyles[1].Height = 50;
                    // Forces index 1 and then locks the combo, so the quantity-per-label choice
                    // cannot change for partners.
                    cbQuantityLabels.SelectedIndex = 1;
                    cbQuantityLabels.Enabled = false;
                    break;
                case "tpSelectedUsers":
                    TabPageName = "tpSelectedGoods";
                    HeadDictionary = Lang.ВыберитеПользователей;
                    khgGoods.ValuesPrimary.Heading = Lang.Users;
                    khgGoods.ValuesPrimary.Image = Properties.Resources.Users;
                    bshgGroups.Image = Properties.Resources.Users;
                    PreparingGridPartnerAndUsers();
                    // The same page and grid layout as partners, bound to the Users table instead.
                    bsDictionary.DataSource = labels.GetDataSimple().Tables["Users"];
                    dgvDictionary.DataSource = bsDictionary;
                    LoadUsers();
                    btnLeftAction.Text = Lang.Назад;
                    btnRightAction.Visible = true;
                    btnRightAction.Text = Lang.Далее;
                    tlpSelectedGoods.ColumnStyles[1].Width = 0;
                    tlpSelectedGoods.RowStyles[0].Height = 50;
                    tlpSelectedGoods.RowStyles[1].Height = 50;
                    // Locked at index 1 here as well, matching the partner case.
                    cbQuantityLabels.SelectedIndex = 1;
                    cbQuantityLabels.Enabled = false;
                    break;
                case "tpSelectedGoods":
                    HeadDictionary = Lang.ВыберитеТовары;
                    PreparingGridGoods();
                    bsDictionary.DataSource = labels.GetDataSimple().Tables["Goods"];
                    dgvDictionary.DataSource = bsDictionary;
                    // The attributes flag is cleared before LoadGoods runs, so a flag left over
                    // from an earlier attribute pass does not carry into a plain goods selection.
                    isGoodsAttributes = false;
                    LoadGoods();
                    // The price group selector is shown only for plain goods selection. The reset
                    // at the top hides it in every other case.
                    cbPriceGroup.Visible = true;
                    lblPriceGroup.Visible = true;
                    btnLeftAction.Text = Lang.Назад;
                    btnRightAction.Visible = true;
                    btnRightAction.Text = Lang.Далее;
                    tlpSelectedGoods.ColumnStyles[1].Width = 0;
                    tlpSelectedGoods.RowStyles[0].Height = 50;
                    tlpSelectedGoods.RowStyles[1].Height = 50;
                    break;
                case "tpSelectedGoodsAttributes":
                    HeadDictionary = Lang.ВыберитеТоварыСХарактеристиками;
                    PreparingGridGoods();
                    bsDictionary.DataSource = labels.GetDataSimple().Tables["Goods"];
                    dgvDictionary.DataSource = bsDictionary;
                    LoadGoods();
                    // Uses the same page as plain goods, with isGoodsAttributes set to true. The
                    // flag is set after LoadGoods has already run.
                    TabPageName = "tpSelectedGoods";
                    isGoodsAttributes = true;
                    btnLeftAction.Text = Lang.Назад;
                    btnRightAction.Visible = true;
                    btnRightAction.Text = Lang.Далее;
                    tlpSelectedGoods.ColumnStyles[1].Width = 0;
                    tlpSelectedGoods.RowStyles[0].Height = 50;
                    tlpSelectedGoods.RowStyles[1].Height = 50;
                    break;
                case "tpGoodsInOperations":
                    TabPageName = "tpSelectedGoods";
                    HeadDictionary = Lang.ВыберитеТовары;
                    PreparingGridGoods();
                    bsDictionary.DataSource = labels.GetDataSimple().Tables["Goods"];
                    dgvDictionary.DataSource = bsDictionary;
                    isGoodsAttributes = false;
                    LoadGoods();
                    btnLeftAction.Text = Lang.Назад;
                    btnRightAction.Visible = true;
                    btnRightAction.Text = Lang.Далее;
                    // The operations variant gives layout column 1 the width of btnRightAction and
                    // collapses both rows to zero height, then calls GetLastOperation.
                    tlpSelectedGoods.ColumnStyles[1].Width = btnRightAction.Width;
                    tlpSelectedGoods.RowStyles[0].Height = 0;
                    tlpSelectedGoods.RowStyles[1].Height = 0;
                    GetLastOperation();
                    break;
                case "tpAllGoods":
                    // All goods skips the selection page and goes straight to templates, so the
                    // dictionary is filled here instead.
                    TabPageName = "tpTemplates";
                    HeadDictionary = Lang.ПечатьВсехТоваров;
                    btnLeftAction.Text = Lang.Назад;
                    PreparingGridGoods();
                    bsDictionary.DataSource = labels.GetDataSimple().Tables["Goods"];
                    dgvDictionary.DataSource = bsDictionary;
                    isGoodsAttributes = false;
                    LoadGoods();
                    // Goods whose Status equals EStatus.Deleted are skipped. Every other good is
                    // added with QtyPrint, which is 1.
                    foreach (Good_v3 good in TeltaRexData.Goods.Where(g => g.Status != (int)EStatus.Deleted))
                        AddDictionary(good, QtyPrint);
                    lblInfoPrint.Text = Lang.ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоватьсяВыбранныеПозиции;
                    btnRightAction.Visible = true;
                    btnRightAction.Text = Lang.Печать;
                    btnRightAction.ImageAlign = ContentAlignment.MiddleLeft;
                    btnRightAction.Image = Properties.Resources.LabelManager32;
                    break;
                case "tpTemplates":
                    // Moving to templates with an empty dictionary is refused unless a template is
                    // being edited or templates were chosen directly as the method. An error is
                    // logged and the method returns before the tab changes.
                    if (bsDictionary.Count == 0 && !IsEditTemplate && SelectedMethod != "tpTemplates")
                    {
                        AppLogs.MessageLog(Lang.НетВыбранныхДанныхДляПечати, ELogStatus.Error, true);
                        return;
                    }

                    HeadDictionary = Lang.ВыберитеГотовыйШаблонИлиСоздайтеНовый;
                    btnLeftAction.Text = Lang.Назад;

                    // In template-editing mode the print button is hidden, so this step offers
                    // only the template functions.
                    if (IsEditTemplate)
                    {
                        lblInfoPrint.Text = Lang.ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоваться5Позиций;
                        btnRightAction.Visible = false;
                    }
                    else
                    {
                        lblInfoPrint.Text = Lang.ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоватьсяВыбранныеПозиции;
                        btnRightAction.Visible = true;
                        btnRightAction.Text = Lang.Печать;
                        btnRightAction.ImageAlign = ContentAlignment.MiddleLeft;
                        btnRightAction.Image = Properties.Resources.LabelManager32;
                    }
                    break;
            }

            // The lookup is by tab name. It is reached only when the templates guard did not
            // return early.
            tcMain.SelectedTab = tcMain.TabPages[TabPageName];
        }

        /// <summary>
        /// Переход на вкладку TabPage в обратном направлении
        /// </summary>
        private void MoveBackTab()
        {
            string HeadDictionary = string.Empty;

            // These resets apply on every call, including the tpMethods case, which returns
            // without changing the tab.
            cbQuantityLabels.Enabled = true;
            btnLeftAction.Visible = true;
            cbPriceGroup.Visible = false;
            lblPriceGroup.Visible = false;

            // Decides the target from the tab currently shown: the root page does nothing, the
            // selection page returns to methods, and any other page is resolved through
            // SelectedMethod.
            switch (tcMain.SelectedTab.Name)
            {
                case "tpMethods":
                    return;
                // Leaving selection returns to the method list. It clears IsEditTemplate and hides
                // the left button, overriding the visibility set a few lines above.
                case "tpSelectedGoods":
                    tcMain.SelectedTab = tcMain.TabPages["tpMethods"];
                    HeadDictionary = Lang.ВыберитеДанныеДляПечати;
                    btnLeftAction.Text = Lang.Закрыть;
                    btnRightAction.Text = Lang.РедакторШаблонов;
                    IsEditTemplate = false;
                    btnLeftAction.Visible = false;
                    break;
                // From any other tab, SelectedMethod decides which selection view to restore. The
                // grid is not rebuilt and no data is reloaded, so bsDictionary keeps its rows and
                // check marks.
                default:
                    switch (SelectedMethod)
                    {
                        // Only this branch restores the price group selector, mirroring the
                        // forward goods case.
                        case "tpSelectedGoods":
                            tcMain.SelectedTab = tcMain.TabPages[SelectedMethod];
                            HeadDictionary = Lang.ВыберитеТовары;
                            btnRightAction.Visible = true;
                            btnRightAction.Text = Lang.Далее;
                            cbPriceGroup.Visible = true;
                            lblPriceGroup.Visible = true;
                            break;
                        case "tpSelectedGoodsAttributes":
                            tcMain.SelectedTab = tcMain.TabPages["tpSelectedGoods"];
                            HeadDictionary = Lang.ВыберитеТоварыСХарактеристиками;
                            btnRightAction.Visible = true;
                            btnRightAction.Text = Lang.Далее;
                            // The attributes flag is restored here. The plain goods and operations
                            // branches leave isGoodsAttributes as it is.
                            isGoodsAttributes = true;
                            break;
                        case "tpGoodsInOperations":
                            tcMain.SelectedTab = tcMain.TabPages["tpSelectedGoods"];
                            HeadDictionary = Lang.ВыберитеТовары;
                            btnRightAction.Visible = true;
                            btnRightAction.Text = Lang.Далее;
                            break;
                        case "tpSelectedPartners":
                            // The lock is applied again because the top of this method enabled
                            // cbQuantityLabels.
                            cbQuantityLabels.SelectedIndex = 1;
                            cbQuantityLabels.Enabled = false;
                            tcMain.SelectedTab = tcMain.TabPages["tpSelectedGoods"];
                            HeadDictionary = Lang.ВыберитеПартнёров;
                            btnRightAction.Visible = true;
                            btnRightAction.Text = Lang.Далее;
                            break;
                        case "tpSelectedUsers":
                            cbQuantityLabels.SelectedIndex = 1;
                            cbQuantityLabels.Enabled = false;
                            tcMain.SelectedTab = tcMain.TabPages["tpSelectedGoods"];
                            HeadDictionary = Lang.ВыберитеПользователей;
                            btnRightAction.Visible = true;
                            btnRightAction.Text = Lang.Далее;
                            break;
                        // These methods have no selection page of their own, so going back lands
                        // on the method list and leaves template-editing mode.
                        case "tpTemplates":
                        case "tpMethods":
                        case "tpAllGoods":
                            btnLeftAction.Visible = false;
                            tcMain.SelectedTab = tcMain.TabPages["tpMethods"];
                            HeadDictionary = Lang.ВыберитеДанныеДляПечати;
                            btnLeftAction.Text = Lang.Закрыть;
                            btnRightAction.Text = Lang.РедакторШаблонов;
                            btnRightAction.Visible = true;
                            IsEditTemplate = false;
                            break;
                    }
                    break;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// При движении курсора над кнопками
        /// </summary>
        private void Button_MouseMove(object sender, MouseEventArgs e)
        {
            // The sender is cast to Button, so this handler expects to be wired only to Button
            // controls.
            switch (((Button)sender).Name)
            {
                case "btnSelectedGoods":
                    lblButtonInfo.Text = Lang.ПозволяетВыбратьРазличныеТоварыИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать;
                    break;
                case "btnSelectedPartners":
                    lblButtonInfo.Text = Lang.ПозволяетВыбратьРазличныхПартнёроыИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать;
                    break;
                case "btnSelectedUsers":
                    lblButtonInfo.Text = Lang.ПозволяетВыбратьРазличныхПользователейИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать;
                    break;
                case "btnSelectedAttributes":
                    lblButtonInfo.Text = Lang.ДляВыбранногоТовараМожноВыбратьЕгоХарактеристикиДанныеПоВыбраннойХарактеристикеМожноИспользоватьВШаблонеЭтикетки;
                    break;
                case "btnAllGoods":
                    lblButtonInfo.Text = Lang.НаПечатьБудутОтправленыВсеТоварыИзСправочникаКромеСкрытыхNВниманиеДаннаяОперацияМожетБытьДолгой;
                    break;
                case "btnGoodsInOperations":
                    lblButtonInfo.Text = Lang.НаПечатьБудутОтправленыТоварыКоторыеУчаствовалиВУказанныхОперациях;
                    break;
                // btnRightAction always shows the template-editor hint, whatever text the button
                // currently carries.
                case "btnAddEditTemplates":
                case "btnRightAction":
                    lblButtonInfo.Text = Lang.ПереходВРежимСозданияИлиРедактированияШаблонаБезПечатиДанных;
                    break;
                case "btnLeftAction":
                    lblButtonInfo.Text = Lang.ЗакрытиеМодуляПечатиЦенниковИЭтикеток;
                    break;
                // Any button not listed falls back to the generic no-description text.
                default:
                    lblButtonInfo.Text = Lang.ОписаниеНеУказано;
                    break;
            }
        }

        /// <summary>
        /// Печать отдельных пользователей
        /// </summary>
        private void PrintUsers()
        {
            // A fresh PrintData is built on every call, so users from an earlier print do not
            // accumulate.
            PrintData printData = new PrintData();

            // Enumerates the binding source's current list. Each item is a DataRowView because
            // bsDictionary is bound to a DataTable.
            foreach (DataRowView row in bsDictionary)
            {
                // An empty or DBNull cell gives "", which does not parse and leaves isCheck false,
                // so the row is skipped. "True" parses to true.
                bool.TryParse(row["IsCheck"].ToString(), out bool isCheck);

                if (isCheck)
                {
                    // A blank or non-numeric ForPrint gives 0 and the row is skipped. Any nonzero
                    // value, such as 3 or -1, adds the user once.
                    int.TryParse(row["ForPrint"].ToString(), out int forPrint);

                    if (forPrint != 0 && int.TryParse(row["ID"].ToString(), out int userId))
                    {
                        // Users are matched by ID in TeltaRexData.Users. A row whose ID has no
                        // match is skipped.
                        User_v3 user = TeltaRexData.Users.FirstOrDefault(u => u.ID == userId);

                        if (user != null)
                            printData.Users.Add(user);
                    }
                }
            }

            // The using block disposes the report after Show(true, this) returns, which for a
            // modal preview happens when the window closes.
            using (Report report = new Report())
            {
                // Requires a current template row. The FilePath cell of the selected bsTemplates
                // row is the template file that gets loaded.
                report.Load(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());
                // The template must refer to its data source as "Users_v2" to find the registered
                // list.
                report.RegisterData(printData.Users, "Users_v2");
                PrintData.PreparingFastReport(report);
                // Shows the print settings dialog when printing from the preview.
                report.PrintSettings.ShowDialog = true;
                report.Show(true, this);
            }
        }

        /// <summary>
        /// Печать партнеров
        /// </summary>
        private void PrintPartners()
        {
            // Mirrors PrintUsers, but for partners.
            PrintData printData = new PrintData();

            foreach (DataRowView row in bsDictionary)
            {
                // The same parsing rules as in PrintUsers: an empty or DBNull cell counts as
                // unchecked.
                bool.TryParse(row["IsCheck"].ToString(), out bool isCheck);

                if (isCheck)
                {
                    int.TryParse(row["ForPrint"].ToString(), out int forPrint);

                    // A zero, blank or non-numeric ForPrint skips the partner, as does an ID that
                    // does not parse.
                    if (forPrint != 0 && int.TryParse(row["ID"].ToString(), out int partnerId))
                    {
                        Partner_v3 partner = TeltaRexData.Partners.FirstOrDefault(u => u.ID == partnerId);

                        if (partner != null)
                        {
                            // For each matched partner, PartnerContact.GetAll and then
                            // PartnerProperty.GetAll are called before it joins the print list.
                            // Selecting N partners makes 2N such calls.
                            PartnerContact.GetAll(partner);
                            PartnerProperty.GetAll(partner);
                            printData.Partners.Add(partner);
                        }
                    }
                }
            }

            // Disposed in the same way as in PrintUsers, once the modal preview closes.
            using (Report report = new Report())
            {
                // Also requires a current row in bsTemplates.
                report.Load(((DataRowView)bsTemplates.Current).Row["FilePath"].ToString());
                // The template must use the name "Partners_v2" for this list.
                report.RegisterData(printData.Partners, "Partners_v2");
                PrintData.PreparingFastReport(report);
                report.PrintSettings.ShowDialog = true;
                report.Show(true, this);
            }
        }

        #endregion
    }
}
