/*
 * Event handlers for the label manager form. They fill the printed document range from a picked
 * document or from the selected object and operation type, and clear the selected-goods table
 * after confirmation. They open or reload template folders, move between wizard tabs, and start
 * new templates by kind. The four default-template slots are set from a context menu that reads
 * the grid's current row, and grid rows are recoloured after every binding or default change.
 */
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using LormeVan.UI;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
	public partial class FLabelManager : Form
	{
		private void OpenDocManager_Click(object sender, EventArgs e)
		{
			ApplicationLog.AddRecord(Lang.ОткрытиеМенеджераДокументовИзМенеджераПечатиЭтикеток);
			// The dialog opens in selection mode, preset to the current object and operation type.
			// On OK, both range bounds get the same number, so exactly that one document is
			// printed.
			using (UI.FDocuments fDocuments = new UI.FDocuments(BusinesLogic.EDocOpen.OnlySelection, null))
			{
				fDocuments.objectId = (int)cbObjects.SelectedValue;
				fDocuments.typeOperation = (int)cbTypeOperation.SelectedValue;
				if (fDocuments.ShowDialog(this) == DialogResult.OK)
				{
					tbRangeMin.Text = fDocuments.selectedDocument.DocNumber.ToString();
					tbRangeMax.Text = fDocuments.selectedDocument.DocNumber.ToString();
					cbTypeOperation.SelectedValue = (int)fDocuments.selectedDocument.OperType;
				}
			}
		}

		private void tsmiClearSelectedGoods_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Lang.СписокСВыбраннымиТоварамиБудетОчищенЖелаетеПродолжить,
                                Lang.Внимание,
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                ((DataTable)bsDictionary.DataSource).Rows.Clear();

                ApplicationLog.AddRecord(Lang.ПользовательПодтвердилОчисткуСпискаСВыбраннымиТоварамиВМенеджереПечатиЭтикеток);
            }
		}

		private void FLabelManager_Load(object sender, EventArgs e)
		{
			Icon = Icon.Clone() as System.Drawing.Icon;
            // Logs the module start using the form caption as the module name.
            ApplicationLog.AddRecord(string.Format(Lang.ЗапущенМодуль, Text));
		}

		private void btnOpenFolder_Click(object sender, EventArgs e)
		{
			Process.Start(Paths.GetPathTemplateLabel);
		}

		private void FLabelManager_KeyDown(object sender, KeyEventArgs e)
		{
			// Ctrl+T does the same as btnOpenFolder, and Ctrl+F5 does the same as btnRefresh.
			if (e.Control && e.KeyCode == Keys.T)
			{
				Process.Start(Paths.GetPathTemplateLabel);
			}
			else if (e.Control && e.KeyCode == Keys.F5)
			{
				LoadTemplate();
			}
		}

		private void btnRefresh_Click(object sender, EventArgs e)
		{
			LoadTemplate();
		}

		private void dgvTemplates_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// A right click on a data row first moves the current cell there, so
				// bsTemplates.Current, which the menu handlers read, is the clicked template. A
				// header click (row -1) keeps the old current row.
				if (e.RowIndex != -1)
				{
					dgvTemplates.CurrentCell = dgvTemplates[e.ColumnIndex, e.RowIndex];
				}
				cmsAdvanced.Show(MousePosition);
			}
		}

		private void dgvTemplates_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			RecolorGrid();
		}

		/// <summary>
		/// Rows whose name plus ".frx" matches any of the four default fields turn DarkOrange, and
		/// the rest turn black. For example, "Shelf" is compared as "Shelf.frx". Rows with a blank
		/// name keep their old colour. An exception ends the loop for the remaining rows and is
		/// only logged.
		/// </summary>
		private void RecolorGrid()
		{
			try
			{
                foreach (DataGridViewRow row in dgvTemplates.Rows)
				{
					var color = Color.Black;
					if (!string.IsNullOrWhiteSpace(row.Cells["colName"].Value.ToString()))
					{
						var name = (string)row.Cells["colName"].Value + ".frx";
						if (name == PriceTagDefault)
						{
							color = Color.DarkOrange;
						}
						else if (name == LabelDefault)
						{
							color = Color.DarkOrange;
						}
						else if (name == AttributePriceTagDefault)
						{
							color = Color.DarkOrange;
						}
						else if (name == AttributeLabelDefault)
						{
							color = Color.DarkOrange;
						}
						row.DefaultCellStyle.ForeColor = color;
					}
				}
			}
			catch (Exception exception)
			{
				AppLogs.MessageLog(exception);
			}
		}

		private void cmsAdvanced_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// With no current row the handler returns, and the check marks keep their previous
			// state.
			var template = (DataRowView)bsTemplates.Current;
			if (template == null)
			{
				return;
			}

			var name = (template["Name"]?.ToString()) + ".frx";
			// Each check mark shows whether the current template fills that default slot. One
			// template can fill several slots.
			tsmiPriceTagDefault.Checked = name == PriceTagDefault;
			tsmiLabelDefault.Checked = name == LabelDefault;
			tsmiAttributePriceTagDefault.Checked = name == AttributePriceTagDefault;
			tsmiAttributeLabelDefault.Checked = name == AttributeLabelDefault;
		}

		private void tsmiDefault_Click(object sender, EventArgs e)
		{
			var template = (DataRowView)bsTemplates.Current;
			if (template == null)
			{
				return;
			}

			var name = (template["Name"]?.ToString()) + ".frx";
			var item = (ToolStripMenuItem)sender;
			// One handler serves all four menu items, told apart by Name. A checked item puts this
			// template in its slot, and an unchecked one empties the slot. Names matching no case
			// change nothing but still trigger the recolour.
			switch (item.Name)
			{
				case "tsmiPriceTagDefault":
					PriceTagDefault = item.Checked ? name : string.Empty;
					break;

				case "tsmiLabelDefault":
					LabelDefault = item.Checked ? name : string.Empty;
					break;

				case "tsmiAttributePriceTagDefault":
					AttributePriceTagDefault = item.Checked ? name : string.Empty;
					break;

				case "tsmiAttributeLabelDefault":
					AttributeLabelDefault = item.Checked ? name : string.Empty;
					break;
			}
			RecolorGrid();
		}

		private void btnAddEditTemplates_Click(object sender, EventArgs e)
		{
			SelectedMethod = "tpMethods";
			IsEditTemplate = true;
			MoveNextTab("tpTemplates");
		}

		private void btnSelectedPartners_Click(object sender, EventArgs e)
		{
			// The button's Tag holds the tab name, which is stored as the chosen method and used
			// as the next tab.
			SelectedMethod = ((Button)sender).Tag.ToString();
			MoveNextTab(SelectedMethod);
		}

		private void btnSelectedUsers_Click(object sender, EventArgs e)
		{
			SelectedMethod = ((Button)sender).Tag.ToString();
			MoveNextTab(SelectedMethod);
		}

		private void tsmiSaveState_Click(object sender, EventArgs e)
		{
			SaveState();
		}

		private void btnCreateTemplate_Click(object sender, EventArgs e)
		{
			// Each index picks a base template name. Any other index, such as -1 when nothing is
			// selected, does nothing.
			switch (cbTemplate.SelectedIndex)
			{
				case 0: // Товар
					EditTemplate(true, "LabelNew");
					break;

				case 1: // Атрибуты
					EditTemplate(true, "LabelNewAttributes");
					break;

				case 2: // Контрагенты
					EditTemplate(true, "LabelNewPartners");
					break;

				case 3: // Пользователи
					EditTemplate(true, "LabelNewUsers");
					break;
			}
		}

		private void btnSelectedAttributes_Click(object sender, EventArgs e)
		{
			SelectedMethod = ((Button)sender).Tag.ToString();
			MoveNextTab(SelectedMethod);
		}

		private void cbPriceGroup_SelectionChangeCommitted(object sender, EventArgs e)
		{
			// Stores the committed price group before LoadGoods, so the goods are reloaded for it.
			priceGroupId = (int)cbPriceGroup.SelectedValue;
			LoadGoods();
		}

		private void btnOpenFolderImages_Click(object sender, EventArgs e)
		{
			Process.Start(Paths.GetPathLabelImages);
		}

		private void GetLastOperation()
		{
			var maxDoc = 1;
			var objectId = (int)cbObjects.SelectedValue;
			var oper = (int)cbTypeOperation.SelectedValue;

			// Object 0 gives the range 1..1 without querying any operations.
			if (objectId == 0)
			{
				tbRangeMin.Text = maxDoc.ToString();
				tbRangeMax.Text = maxDoc.ToString();
				return;
			}

			maxDoc = Operations.MaxDocNumber(objectId, oper);
			// Subtracts one and never goes below 1. For example, 42 gives 41, and both 1 and 0
			// give 1.
			maxDoc = maxDoc <= 1 ? 1 : maxDoc - 1;
			tbRangeMin.Text = maxDoc.ToString();
			tbRangeMax.Text = maxDoc.ToString();
		}

		private void cbTypeOperation_SelectionChangeCommitted(object sender, EventArgs e)
		{
			GetLastOperation();
		}

		private void cbObjects_SelectionChangeCommitted(object sender, EventArgs e)
		{
			GetLastOperation();
		}

		private void lblInfoPrint_Click(object sender, EventArgs e)
		{
		}

		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
