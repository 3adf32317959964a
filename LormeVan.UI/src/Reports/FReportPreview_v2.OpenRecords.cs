/*
 * Handles the context-menu and toolbar actions of the report preview form, all of which read the
 * grid's current or selected rows through bsReport and dgvReport. Which actions appear depends on
 * which ID columns the report grid contains, and each action checks those columns and a permission
 * flag from Configuration_v2 again before acting. Reference items such as goods, partners,
 * objects, organizations and users are reloaded, found by the row's ID and edited in a modal
 * dialog inside a BeginEdit/EndEdit pair, with CancelEdit when the dialog is not confirmed.
 * Document actions build an FOperations form from row values to open an existing document, copy
 * one or create a new operation from the selected goods, and dock it into the main form when
 * mainForm is set. The remaining handlers print a label, print a flat table of the visible columns
 * with a totals row, resize the diagram panel, show the preview image and open a web search for
 * the selected text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FormsInformation;
using LormeVan.Resources;
using LormeVan.UI;
using LormeVan.UI.Controllers;
using Krypton.Toolkit;
using System.Web;

namespace LormeVan.UI.Reports
{
    public partial class FReportPreview_v2 : Form
    {
        #region Печатаем этикетку
        /// <summary>
        /// Prints a label for the good in the current row; a report without a GoodID column, or a
        /// row with GoodID 0, is rejected before anything is loaded.
        /// </summary>
        private void tsmiLabelPrint_Click(object sender, EventArgs e)
        {
            // bsReport.Current is null when the bound list is empty, and the info message below
            // handles that case.
            var current = ((DataRowView)bsReport.Current);
            if (current == null)
            {
                AppLogs.ShowInfo(Lang.НетВыбранныхДанныхДляПечати);
                return;
            }
            // Both IDs fall back to 0 when the report has no such column; the direct int casts
            // expect these columns to hold int values.
            var attributeId = current.Row.Table.Columns.Contains("AttributeID") ? (int)current["AttributeID"] : 0;
            var goodId = current.Row.Table.Columns.Contains("GoodID") ? (int)current["GoodID"] : 0;
            if (goodId == 0)
            {
                AppLogs.ShowInfo("Данный элемент невозможно сформировать для печати");
                return;
            }
            // Goods are reloaded before the lookup so the label is built from current good data.
            TeltaRexData.LoadGoods();
            var good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == goodId);
            // When the row names an attribute, the matching attribute of this same good is
            // appended to the good's Attributes list so the label can carry it; an AttributeID of
            // 0 prints the plain good.
            if (attributeId > 0)
            {
                var attribute = TeltaRexData.Attributes.FirstOrDefault(a => a.ID == attributeId && a.GoodID == goodId);
                good.Attributes.Add(attribute);
            }
            var printData = new PrintData { Goods = { good } };
            // The label template name, the negated check state of the show-preview item and the
            // attribute ID are passed to the reporting layer.
            Reporting.PrintCurrentLabel(printData, "#LabelDefault", !tsmiShowPreview.Checked, attributeId);
        }
        #endregion

        #region Печатаем табличный отчет
        /// <summary>
        /// Builds a separate DataTable named Report that mirrors what the user sees: only visible
        /// columns, in their on-screen display order, named by header text instead of data column
        /// name. It then opens that table in the report preview.
        /// </summary>
        private void tsmiTablePrint_Click(object sender, EventArgs e)
        {
            // ToTable on the bound DataView copies only the rows that pass the current filter, in
            // the current sort order.
            DataTable dt = ((DataView)((BindingSource)dgvReport.DataSource).List).ToTable();
            DataTable rep = new DataTable("Report");
            foreach (var column in dgvReport.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
            {
                // Header text becomes the column name, so when two visible columns share a header,
                // only the first one by display order gets a report column.
                if (column.Visible && !rep.Columns.Contains(column.HeaderText))
                {
                    // The column type comes from the source column matched by the grid column's
                    // Name, so each visible grid column's Name must equal a data column name.
                    rep.Columns.Add(column.HeaderText, dt.Columns[column.Name].DataType);
                }
            }
            foreach (DataRow row in dt.Rows)
            {
                DataRow newRow = rep.NewRow();
                foreach (var column in dgvReport.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                {
                    if (column.Visible)
                        newRow[column.HeaderText] = row[column.Name];
                }
                rep.Rows.Add(newRow);
            }
            // The totals row is filled from the first row of dtSumColumn; a sum is copied only
            // where its column name equals a header text in the report, and all other cells stay
            // null.
            var totalRow = rep.NewRow();
            foreach (DataColumn column in dtSumColumn.Columns)
            {
                if (rep.Columns.Contains(column.ColumnName))
                {
                    totalRow[column.ColumnName] = dtSumColumn.Rows[0][column];
                }
            }
            rep.Rows.Add(totalRow);
            // isLandScape is passed by reference, so an orientation chosen in the preview is kept
            // for the next print from this form.
            Reporting.PreviewReports(new DataSet { Tables = { rep } }, Text, ref isLandScape, objName);
        }
        #endregion

        #region Контекстное меню
        /// <summary>
        /// Runs each time the context menu opens, so item visibility always follows the columns of
        /// the report currently shown in the grid.
        /// </summary>
        private void cmsMain_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            tsmiOpenGood.Visible = dgvReport.Columns.Contains("GoodID");
            // The attribute item is also hidden whenever the IsSecondHand setting is on, even if
            // the AttributeID column exists.
            tsmiOpenAttribute.Visible = !LormeVan.BusinesLogic.CurrentSettings_v2.IsSecondHand && dgvReport.Columns.Contains("AttributeID");
            tsmiOpenPartner.Visible = dgvReport.Columns.Contains("PartnerID");
            tsmiOpenObjects.Visible = dgvReport.Columns.Contains("ObjectID");
            tsmiOpenOrganizations.Visible = dgvReport.Columns.Contains("OrganizationID");
            tsmiOpenUser.Visible = dgvReport.Columns.Contains("UserID");
            tsmiCreateOperations.Visible = dgvReport.Columns.Contains("GoodID");
			//Если документ можно открыть, то отображаем эти пункты меню
            if (dgvReport.Columns.Contains("MachineName") && 
                dgvReport.Columns.Contains("DocPrefix") && 
                dgvReport.Columns.Contains("DocNumber") && 
                dgvReport.Columns.Contains("OperType") && 
                dgvReport.Columns.Contains("ObjectID"))
            {
                // These three items need all five columns checked above, the same set that EditDoc
                // requires to locate a document.
                tsmiLine1.Visible = true;
                tsmiOpenOperation.Visible = true;
                tsmiCreateDocCopy.Visible = true;
            }
            else
            {
                tsmiLine1.Visible = false;
                tsmiOpenOperation.Visible = false;
                tsmiCreateDocCopy.Visible = false;
            }
        }

        /// <summary>
        /// These handlers only delegate; each Open method repeats its own column check, so a direct
        /// call returns quietly when the column is absent.
        /// </summary>
        private void tsmiOpenGood_Click(object sender, EventArgs e) { OpenGood(); }
        private void tsmiOpenPartner_Click(object sender, EventArgs e) { OpenPartner(); }
        private void tsmiOpenObjects_Click(object sender, EventArgs e) { OpenObject(); }
        private void tsmiOpenOrganizations_Click(object sender, EventArgs e) { OpenOrganization(); }
        private void tsmiOpenUser_Click(object sender, EventArgs e) { OpenUser(); }
        /// <summary>
        /// Opens the partner of the current row for editing, gated by the tsmiPartners permission
        /// flag.
        /// </summary>
        private void OpenPartner()
        {
            #region Открыть описание партнёра
            if (!dgvReport.Columns.Contains("PartnerID")) return;
            if (!Configuration_v2.GetBool("tsmiPartners"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            // The partners are reloaded before the lookup by the row's PartnerID; if no partner
            // matches, the method ends without a message.
            Partner_v3.GetAll();
            var p = TeltaRexData.Partners.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)bsReport.Current)["PartnerID"]));
            if (p == null) return;
            // BeginEdit before the dialog lets a cancelled dialog roll the partner back through
            // CancelEdit, while OK commits the changes with EndEdit.
            p.BeginEdit();
            using (var f = new FPartnersEdit(p, TypesChanges.Edit))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    p.CancelEdit(); return;
                }
                p.EndEdit();
            }
            #endregion
        }
        /// <summary>
        /// Follows the same flow as OpenPartner for the object in the ObjectID column, gated by the
        /// tsmiObjects flag.
        /// </summary>
        private void OpenObject()
        {
            #region Открыть описание объекта
            if (!dgvReport.Columns.Contains("ObjectID")) return;
            if (!Configuration_v2.GetBool("tsmiObjects"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            Object_v3.GetObjects();
            var p = TeltaRexData.Objects.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)bsReport.Current)["ObjectID"]));
            if (p == null) return;
            p.BeginEdit();
            using (var f = new FObjectsEdit(p, TypesChanges.Edit))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    p.CancelEdit(); return;
                }
                p.EndEdit();
            }
            #endregion
        }
        /// <summary>
        /// Follows the same flow for the organization in the OrganizationID column, gated by the
        /// tsmiOrganizations flag.
        /// </summary>
        private void OpenOrganization()
        {
            #region Открыть описание организации
            if (!dgvReport.Columns.Contains("OrganizationID")) return;
            if (!Configuration_v2.GetBool("tsmiOrganizations"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            Organization_v3.GetOrganizations();
            var p = TeltaRexData.Organizations.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)bsReport.Current)["OrganizationID"]));
            if (p == null) return;
            p.BeginEdit();
            using (var f = new FOrganizationsEdit(p, TypesChanges.Edit))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    p.CancelEdit(); return;
                }
                p.EndEdit();
            }
            #endregion
        }
        /// <summary>
        /// Follows the same flow for the user in the UserID column, adds an AccessValidating check
        /// against the user's role and ID, and logs any exception instead of letting it propagate.
        /// </summary>
        private void OpenUser()
        {
            #region Открыть описание пользователя
            try
            {
                if (!dgvReport.Columns.Contains("UserID")) return;
                if (!Configuration_v2.GetBool("tsmiUsers"))
                {
                    AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                    return;
                }
                User_v3.GetUsers();
                var u = TeltaRexData.Users.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)bsReport.Current)["UserID"]));
                if (u == null) return;//Такого пользователя не найдено по коду
                //Проверяем доступ на изменение, такого пользователя
                if (!AccessValidating.CheckAccess(u.RoleID, 1, 2, u.ID)) return;
                u.BeginEdit();
                using (var f = new FUsersEdit(u, TypesChanges.Edit))
                {
                    if (f.ShowDialog(this) != DialogResult.OK)
                    {
                        u.CancelEdit(); return;
                    }
                    u.EndEdit();
                }
            }
            catch (Exception exc) { AppLogs.MessageLog(exc, "Method [FReportPreview.OpenUser]"); }
            #endregion
        }
        /// <summary>
        /// Follows the same flow for the good in the GoodID column, gated by the tsmiGoods flag.
        /// </summary>
        private void OpenGood()
        {
            #region Открыть описание товара
            if (!dgvReport.Columns.Contains("GoodID")) return;

            if (!Configuration_v2.GetBool("tsmiGoods"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            TeltaRexData.LoadGoods();
            var g = TeltaRexData.Goods.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)bsReport.Current)["GoodID"]));
            if (g == null) return;
            g.BeginEdit();
            using (var f = new FGoodsEdit(g, TypesChanges.Edit))
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    g.CancelEdit(); return;
                }
                g.EndEdit();
            }
            #endregion
        }
        private void tsmiOpenOperation_Click(object sender, EventArgs e)
        {
            EditDoc();
        }
        private void tsmiCreateDocCopy_Click(object sender, EventArgs e)
        {
            CreateDocCopy();
        }
        /// <summary>
        /// Opens a new operation document prefilled from the current row's document and from the
        /// selected grid rows, and lets the user pick the operation type of the copy.
        /// </summary>
        private void CreateDocCopy()
        {
            #region Создать копию документа
            // This permission defaults to true when it is not configured, and it is checked before
            // the general tsmiOperations flag.
            if (!Configuration_v2.GetBool("CreateDocCopyInManager", true))
            {
                AppLogs.MessageLog(Lang.НеДостаточноПравДоступаДляВыполненияДаннойОперации);
                return;
            }
            if (bsReport.Current == null) return;
            if (!Configuration_v2.GetBool("tsmiOperations"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            var current = (DataRowView)bsReport.Current;
            // The row's operation type only preselects the choice in FSelectObject; the user's
            // pick replaces it.
            int operType = (int)current["OperType"];
            #region Запрашиваем тип операции
            using (var f = new FSelectObject(new BindingSource { DataSource = OperationsTypes.GetRecords }, operType))
            {
                if (f.ShowDialog() != DialogResult.OK) return;
                operType = f.OperType;
            }
            #endregion
            List<ReceiptDetail> recDetails = null;
            // Each selected row becomes one receipt detail; with no GoodID column or no selected
            // rows, recDetails stays null and the new document starts with no details.
            if (dgvReport.Columns.Contains("GoodID") && dgvReport.SelectedRows.Count >= 1)
            {
                recDetails = new List<ReceiptDetail>();
                foreach (DataGridViewRow row in dgvReport.SelectedRows)
                {
                    var rd = new ReceiptDetail
                    {
                        GoodID = Convert.ToInt32(row.Cells["GoodID"].Value),
                        AttributeID = dgvReport.Columns.Contains("AttributeID") ? Convert.ToInt32(row.Cells["AttributeID"].Value) : 0
                    };
                    // Quantity is taken from the first of the three recognised quantity columns
                    // that exists; if none exists, the detail keeps its default quantity.
                    if (dgvReport.Columns.Contains("Quantity"))
                    {
                        rd.Quantity = Convert.ToDecimal(row.Cells["Quantity"].Value);
                    }
                    else if (dgvReport.Columns.Contains("Кол-во"))
                    {
                        rd.Quantity = Convert.ToDecimal(row.Cells["Кол-во"].Value);
                    }
                    else if (dgvReport.Columns.Contains("Количество"))
                    {
                        rd.Quantity = Convert.ToDecimal(row.Cells["Количество"].Value);
                    }
                    recDetails.Add(rd);
                }
            }
            // DocStatus 0 and IsDocСopy mark this as a new document created as a copy, and the
            // title is the translated name of the chosen operation type.
            var doc = new FOperations(CurrentSettings_v2.dsGlobalData, operType, recDetails, mainForm)
            {
                DocStatus = 0, //Новый документ
                Text = Translate_v2.Get(((ECodeOperationType)operType).ToString()),
                IsDocСopy = true
            };
            // The base fields point back to the source document through the row's own type and
            // number, not the type picked above, and the document date is reset to now.
            doc.opData.BaseOperType = (int)current["OperType"];
            doc.opData.BaseDocNumber = (int)current["DocNumber"];
            doc.opData.CurrentDoc = (int)current["DocNumber"];
            doc.opData.CurrentDocDate = DateTime.Now;
            doc.opData.MachineName = current["MachineName"].ToString();
            doc.opData.Object = new Object_v3 { ID = (int)current["ObjectID"] };
            // Only when mainForm is set is the form made a borderless, docked child and passed to
            // CommonUI.pageHandler; otherwise this method does not show it.
            if (mainForm != null)
            {
                doc.TopLevel = false;
                doc.FormBorderStyle = FormBorderStyle.None;
                doc.Dock = DockStyle.Fill;
                doc.Visible = true;
                CommonUI.pageHandler(doc);                
            }
            #endregion
        }
        /// <summary>
        /// Opens the current row's document for editing, or brings its window forward if that
        /// document is already open.
        /// </summary>
        private void EditDoc()
        {
            #region Вызываем документ на редактирование
            if (bsReport.Current == null) return;
            if (!Configuration_v2.GetBool("tsmiOperations"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            // All five columns are required because the document is identified by type, number,
            // object, prefix and machine name.
            if (!dgvReport.Columns.Contains("MachineName")) return;
            if (!dgvReport.Columns.Contains("DocPrefix")) return;
            if (!dgvReport.Columns.Contains("DocNumber")) return;
            if (!dgvReport.Columns.Contains("OperType")) return;
            if (!dgvReport.Columns.Contains("ObjectID")) return;
            var current = (DataRowView)bsReport.Current;
            // The tag joins type, number and object ID with no separator; for example, OperType 3,
            // DocNumber 15 and ObjectID 2 give "3152". The tag is stored on the new form and
            // compared with every open form so that the same document is not opened twice.
            string tag = string.Format("{0}{1}{2}", (int)current["OperType"],
                (int)current["DocNumber"],
                (int)current["ObjectID"]);
            foreach (Form fo in Application.OpenForms)
            {
                // Forms whose Tag is null never match.
                if ((string)fo.Tag == tag)
                {
                    fo.Activate();
                    return;
                }
            }
            // The constructor receives operation type 0 and no details; the real type and document
            // number are set on opData afterwards, together with DocStatus 1.
            var doc = new FOperations(CurrentSettings_v2.dsGlobalData, 0, null, mainForm)
            {
                Tag = tag,
                Text = string.Format(Lang.РедакцияДокумента, current["DocNumber"], Translate_v2.Get(((ECodeOperationType)(int)current["OperType"]).ToString()))
            };
            doc.DocStatus = 1; //Редактирование
            doc.opData.CurrentDoc = (int)current["DocNumber"];
            doc.opData.TypeOperation = (int)current["OperType"];
            doc.opData.Object = new Object_v3 { ID = (int)current["ObjectID"], DocPrefix = current["DocPrefix"].ToString() };
            doc.opData.MachineName = current["MachineName"].ToString();
            if (mainForm != null)
            {
                doc.TopLevel = false;
                doc.FormBorderStyle = FormBorderStyle.None;
                doc.Dock = DockStyle.Fill;
                doc.Visible = true;
                CommonUI.pageHandler(doc);
            }
            #endregion
        }

        /// <summary>
        /// Sets the height of row 1 in tlpMain to 4 when the diagram is collapsed and to 50 when it
        /// is expanded; suspending and resuming layout around the change applies it in one layout
        /// pass.
        /// </summary>
        private void khgDiagram_CollapsedChanged(object sender, EventArgs e)
        {
            tlpMain.SuspendLayout();

            tlpMain.RowStyles[1].Height = khgDiagram.Collapsed ? 4 : 50;

            tlpMain.ResumeLayout();
        }

        private void khgDiagram_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the header group toggles its collapsed state, the same state that
            // khgDiagram_CollapsedChanged turns into a row height.
            khgDiagram.Collapsed = !khgDiagram.Collapsed;
        }

        /// <summary>
        /// Creates a new operation from the selected report rows. It asks whether to carry their
        /// quantities, which operation type to use, and a partner and object where the report does
        /// not supply them.
        /// </summary>
        private void tsmiCreateOperations_Click(object sender, EventArgs e)
        {
            if (bsReport.Current == null) return;
            if (!Configuration_v2.GetBool("tsmiOperations"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            var current = (DataRowView)bsReport.Current;
            // The default type 1 is used when the report has no OperType column; it only
            // preselects the type in the dialog below.
            int operType = 1;
            if (dgvReport.Columns.Contains("OperType"))
            {
                operType = (int)current["OperType"];
            }
            var doubleFlag = false;
            // quantityKey becomes the first quantity column that exists; if none exists, it stays
            // Quantity, the check below fails and no question is asked.
            var quantityKey = "Quantity";
            if (dgvReport.Columns.Contains("Quantity"))
            {
                quantityKey = "Quantity";
            }
            else if (dgvReport.Columns.Contains("Кол-во"))
            {
                quantityKey = "Кол-во";
            }
            else if (dgvReport.Columns.Contains("Количество"))
            {
                quantityKey = "Количество";
            }
            if (dgvReport.Columns.Contains(quantityKey))
            {
                // Only a Yes answer sets doubleFlag; any other answer leaves every detail at
                // quantity 1.
                if (MessageExtra.ShowQuestion_AllButtons(this, 
                    "Перенести количества?",
                    "Вы хотите перенести количества товаров из отчёта в новую операцию?",
                    "Да", "Количества товаров в новой операции будут соответствовать количествам товаров в выбранных строках отчёта.",
                    "","",
                    "Нет", "Все товары будут добавлены в количестве 1.")
                    == DialogResult.Yes)
                {
                    //пользователь хочет перенести количества
                    doubleFlag = true;
                }
            }
            //Запрашиваем тип операции
            using (var f = new FSelectObject(new BindingSource { DataSource = OperationsTypes.GetRecords }, operType))
            {
                if (f.ShowDialog() != DialogResult.OK) return;
                operType = f.OperType;
            }
            List<ReceiptDetail> recDetails = null;
            if (dgvReport.Columns.Contains("GoodID") && dgvReport.SelectedRows.Count >= 1)
            {
                recDetails = new List<ReceiptDetail>();
                foreach (DataGridViewRow row in dgvReport.SelectedRows)
                {
                    // With doubleFlag set, each detail takes the row's quantity, so a row showing
                    // 5 gives Quantity 5; otherwise the quantity is Decimal.One.
                    var rd = new ReceiptDetail
                    {
                        GoodID = Convert.ToInt32(row.Cells["GoodID"].Value),
                        AttributeID = dgvReport.Columns.Contains("AttributeID") ? Convert.ToInt32(row.Cells["AttributeID"].Value) : 0,
                        Quantity = doubleFlag ? Convert.ToDecimal(row.Cells[quantityKey].Value) : Decimal.One
                    };
                    recDetails.Add(rd);
                }
            }
            var doc = new FOperations(CurrentSettings_v2.dsGlobalData, operType, recDetails, mainForm)
            {
                DocStatus = 0, //Новый документ
                Text = Translate_v2.Get(((ECodeOperationType)operType).ToString()),
                IsDocСopy = true
            };
            var partner = new Partner_v3();
            // For the four listed operation types, the partner stays an empty Partner_v3; every
            // other type asks the user to pick a partner from the dictionary.
            switch (operType)
            {
                case (int)ECodeOperationType.Outlay:
                case (int)ECodeOperationType.RefundClient:
                case (int)ECodeOperationType.WriteOff:
                case (int)ECodeOperationType.Transfer:
                    break;
                default:
                    {
                        Partner_v3.GetAll();
                        // Partner ID 1 is kept as the fallback when the picker is not confirmed;
                        // on OK the first selected item replaces it, and that item is null if
                        // nothing was selected.
                        partner = new Partner_v3 { ID = 1 };
                        using (var f = new FDictionary("", "", false) { 
                            TypeData = (int)ECodeDataType.Partners, 
                            TypeChange = (int)TypesChanges.View 
                        })
                        {
                            if (f.ShowDialog() == DialogResult.OK)
                            {
                                partner = (Partner_v3)f.selectedItems.FirstOrDefault();
                            }
                        }
                        break;
                    }
            }
            doc.opData.Partner = partner;

            // The object comes from the row when the report has an ObjectID column; otherwise it
            // comes from a picker and falls back to ID 1 when the picker is not confirmed.
            int objectID = 1;
            if (dgvReport.Columns.Contains("ObjectID")) objectID = (int)current["ObjectID"];
            else
            {
                using (var f = new FDictionary("", "", false)
                {
                    TypeData = (int)ECodeDataType.Objects,
                    TypeChange = (int)TypesChanges.View
                })
                {
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        objectID = ((Object_v3)f.selectedItems.FirstOrDefault()).ID;
                    }
                }
            }
            // Unlike a copy, the new operation has no source document, so the base and current
            // numbers are set to 1 and the machine name is this computer's name.
            doc.opData.Object = new Object_v3 { ID = objectID };
            doc.opData.BaseOperType = operType;
            doc.opData.BaseDocNumber = 1;
            doc.opData.CurrentDoc = 1;
            doc.opData.CurrentDocDate = DateTime.Now;
            doc.opData.MachineName = Environment.MachineName;

            if (mainForm != null)
            {
                doc.TopLevel = false;
                doc.FormBorderStyle = FormBorderStyle.None;
                doc.Dock = DockStyle.Fill;
                doc.Visible = true;
                CommonUI.pageHandler(doc);
            }
        }
        #endregion

        #region Открыть характеристику товара
        /// <summary>
        /// Edits the current row's attribute through fGoodAttributeAdd, looking up the good by
        /// GoodID and the attribute by the AttributeiD column, gated by the tsmiGoods flag.
        /// </summary>
        private void tsmiOpenAttribute_Click(object sender, EventArgs e)
        {
            if (!dgvReport.Columns.Contains("AttributeiD")) return;
            if (!Configuration_v2.GetBool("tsmiGoods"))
            {
                AppLogs.MessageLog(Lang.УВашегоПользователяНедостаточноПравДляЭтойОперации);
                return;
            }
            TeltaRexData.LoadGoods();
            var g = TeltaRexData.Goods.FirstOrDefault(o => o.ID == Convert.ToInt32(((DataRowView)bsReport.Current)["GoodID"]));
            if (g == null) return;
            g.BeginEdit();
            int attrid = Convert.ToInt32(((DataRowView)bsReport.Current)["AttributeiD"]);
            var a = TeltaRexData.Attributes.FirstOrDefault(x => x.ID == attrid);
            if (a == null) return;
            // On OK the attribute is saved with Update and the good's edit is ended; a missing
            // good or attribute ends the method before this dialog opens.
            using (var f = new fGoodAttributeAdd(0, g, a, true)
            { Text = Lang.РедактированиеХарактеристики })
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                a.Update();
                g.EndEdit();
            }
        }
        #endregion

        /// <summary>
        /// Shows the preview picture in a modal FImageShow owned by this form.
        /// </summary>
        private void pbPreview_Click(object sender, EventArgs e)
        {
            var form = new FImageShow(pbPreview.Image);
            form.ShowDialog(this);
        }

        /// <summary>
        /// Runs the web search with this button's search URL prefix.
        /// </summary>
        private void baYandexSearch_Click(object sender, EventArgs e)
        {
            OpenSearch("https://ya.ru/search/?text=");
        }

        /// <summary>
        /// Opens the default browser on a search for the text box's selected text, or for its whole
        /// text when the selection is blank; when both are blank, nothing happens.
        /// </summary>
        private void OpenSearch(string baseUrl)
        {
            string searchTerm = string.IsNullOrWhiteSpace(ktbSelectedText.SelectedText)
                ? ktbSelectedText.Text
                : ktbSelectedText.SelectedText;

            if (string.IsNullOrWhiteSpace(searchTerm)) return;

            try
            {
                // Кодируем текст для URL (преобразует пробелы в %20 и т.д.)
                string encodedSearchTerm = HttpUtility.UrlEncode(searchTerm);

                // Формируем полный URL
                string searchUrl = baseUrl + encodedSearchTerm;

                // Универсальный способ запуска через Process.Start
                var startInfo = new ProcessStartInfo
                {
                    FileName = searchUrl + "&from=TeltaRex+UNO",
                    UseShellExecute = true
                };

                // UseShellExecute lets the operating system open the URL in the default browser; a
                // fixed source parameter is appended after the encoded search term.
                Process.Start(startInfo);
            }
            catch (Exception ex)
            {
                // Any failure to start the browser is shown to the user instead of being thrown.
                MessageBox.Show("Ошибка открытия браузера: " + ex.Message);
            }
        }

        /// <summary>
        /// Standard form disposal: the designer component container is disposed only when disposing
        /// is true, and then the base Form releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
