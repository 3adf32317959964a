/*
 * Lets the user choose which report-preview columns show, in what order, and which are summed, by
 * editing the DictMenu items of the preview's GridHeaderMenu in place. Each button handler changes
 * Checked, DisplayIndex or IsSumColumn on the selected item. It then rebuilds the affected list
 * boxes from the shared listDict, filtering by flag and sorting by DisplayIndex. The show and hide
 * handlers renumber so visible columns hold 0..n-1 and hidden ones follow, and the up and down
 * moves rely on that. OK hands the preview a new list ordered visible then hidden; any other close
 * runs the snapshots taken in the constructor to put each item's three fields back.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using System.Linq;
using LormeVan.Resources;

namespace LormeVan.UI.DialogForms
{
	/// <summary>
	/// Dialog for a report preview's column list: which columns show, their order, and which are
	/// summed. Changes go back to the preview only on OK.
	/// </summary>
	public class FColumnProperties : Form
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Starts as the preview's own list, so edits reach its items at once; btnOK_Click replaces
		/// it with the reordered list it hands back.
		/// </summary>
		private List<DictMenu> listDict;
		/// <summary>
		/// One closure per item, holding that item's Checked, DisplayIndex and IsSumColumn as they
		/// were before Load renumbered anything.
		/// </summary>
		private List<System.Action> restoreState;
		/// <summary>
		/// The preview whose GridHeaderMenu the dialog reads and, on OK, replaces.
		/// </summary>
		public FormReportPreview FormReportPreview;

		#region FColumnProperties

		public FColumnProperties(FormReportPreview FormReportPreview)
		{
			this.FormReportPreview = FormReportPreview;
			// Shares the preview's list. The handlers change Checked, DisplayIndex and IsSumColumn
			// on its items in place; their first values are put back unless the dialog closes with OK.
			this.listDict = FormReportPreview.GridHeaderMenu;
			this.restoreState = listDict.Select(x =>
			{
				var c = x.Checked; var d = x.DisplayIndex; var s = x.IsSumColumn;
				return (System.Action)(() => { x.Checked = c; x.DisplayIndex = d; x.IsSumColumn = s; });
			}).ToList();
			// Any close that leaves DialogResult other than OK runs every snapshot; OK keeps the
			// edits.
			this.FormClosed += (s, e) => { if (this.DialogResult != DialogResult.OK) this.restoreState.ForEach(a => a()); };
			this.InitializeComponent();
		}

		#endregion

		#region FColumnProperties_Load

		/// <summary>
		/// An item can appear in the sum list and in either of the other two, since IsSumColumn is
		/// independent of Checked.
		/// </summary>
		private void FColumnProperties_Load(object sender, System.EventArgs e)
		{
			this.lbVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			this.lbVisibleColumn.DisplayMember = "Name";
			
			this.lbUnVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => !x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			this.lbUnVisibleColumn.DisplayMember = "Name";
			
			this.lbSumColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.IsSumColumn).OrderBy(x => x.DisplayIndex).ToList());
			this.lbSumColumn.DisplayMember = "Name";

			// Visible columns are numbered first, then hidden ones, so visible indexes run 0..n-1
			// and match list-box positions. btnUp and btnDown rely on this. For example, 3 visible
			// and 2 hidden get 0,1,2 and 3,4.
			int i = 0;

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbVisibleColumn.DataSource)
				item.DisplayIndex = i++;

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbUnVisibleColumn.DataSource)
				item.DisplayIndex = i++;
		}

		#endregion

		#region btnUnVisible_Click

		/// <summary>
		/// Does nothing without a selection. Only Checked changes here; IsSumColumn is kept, so a
		/// hidden column stays in the sum list.
		/// </summary>
		private void btnUnVisible_Click(object sender, System.EventArgs e)
		{
			if (this.lbVisibleColumn.SelectedIndex == -1) return;
			
			var selectDictMenu = (DictMenu)this.lbVisibleColumn.SelectedItem;
			selectDictMenu.Checked = false;

			int i = 0;

			// The lists are rebuilt before renumbering, so the hidden column keeps its low index
			// and goes to the top of the hidden list. For example, with visible A0 B1 C2 and
			// hidden D3, hiding B gives hidden B, D, renumbered A0 C1 B2 D3.
			this.lbVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			this.lbUnVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => !x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			
			this.lbVisibleColumn.SelectedItem = selectDictMenu;

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbVisibleColumn.DataSource)
				item.DisplayIndex = i++;

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbUnVisibleColumn.DataSource)
				item.DisplayIndex = i++;
		}

		#endregion

		#region btnVisible_Click

		/// <summary>
		/// Does nothing without a selection in the hidden list.
		/// </summary>
		private void btnVisible_Click(object sender, System.EventArgs e)
		{
			if(this.lbUnVisibleColumn.SelectedIndex == -1) return;

			var selectDictMenu = (DictMenu)this.lbUnVisibleColumn.SelectedItem;
			selectDictMenu.Checked = true;

			// The shown column keeps an index above every visible one, so it lands at the end of
			// the visible list; renumbering then runs over the new lists. For example, with visible
			// A0 C1 and hidden B2 D3, showing D gives A, C, D.
			this.lbVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			this.lbUnVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => !x.Checked).OrderBy(x => x.DisplayIndex).ToList());

			int i = 0;

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbVisibleColumn.DataSource)
				item.DisplayIndex = i++;

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbUnVisibleColumn.DataSource)
				item.DisplayIndex = i++;

			this.lbVisibleColumn.SelectedItem = selectDictMenu;
		}

		#endregion

		#region btnSumCol_Click

		private void btnSumCol_Click(object sender, System.EventArgs e)
		{
			// Only a visible column can be marked for summing.
			if (this.lbVisibleColumn.SelectedIndex == -1) return;

			var selectDictMenu = (DictMenu)this.lbVisibleColumn.SelectedItem;
			selectDictMenu.IsSumColumn = true;

			// Rebuilt from the flags, so summing a column twice adds no duplicate. Sum order
			// follows DisplayIndex.
			this.lbSumColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.IsSumColumn).OrderBy(x => x.DisplayIndex).ToList());
		}

		#endregion

		#region btnNoSumCol_Click

		/// <summary>
		/// Works on the sum list's selection, so it can clear the flag on a column that is now
		/// hidden.
		/// </summary>
		private void btnNoSumCol_Click(object sender, System.EventArgs e)
		{
			if (this.lbSumColumn.SelectedIndex == -1) return;

			var selectDictMenu = (DictMenu) this.lbSumColumn.SelectedItem;
			selectDictMenu.IsSumColumn = false;

			this.lbSumColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.IsSumColumn).OrderBy(x => x.DisplayIndex).ToList());
		}

		#endregion

		#region btnOK_Click

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// With no visible column the dialog stays open and shows a warning.
			if (this.lbVisibleColumn.Items.Count == 0) { AppLogs.MessageLog(Lang.ДолжнаБытьХотяБыОднаВидимаяКолонкаПродолжениеНевозможно, ELogStatus.Warning, true); return; }

			// The new list holds visible columns in display order, then hidden ones.
			listDict = new List<DictMenu>();

			// Both lists come from the last rebuild, so the order is the visible display order
			// followed by the hidden order. Summing adds nothing here; it lives in each item's
			// IsSumColumn.
			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbVisibleColumn.DataSource)
				listDict.Add(item);

			foreach (var item in (TeltaRexBindingList<DictMenu>)this.lbUnVisibleColumn.DataSource)
				listDict.Add(item);

			// The preview gets the new list in place of the one it lent to the dialog.
			FormReportPreview.GridHeaderMenu = listDict;

			// Setting OK here is what makes the FormClosed handler skip the restore.
			this.DialogResult = DialogResult.OK;
		}

		#endregion

		#region btnUp_Click

		private void btnUp_Click(object sender, System.EventArgs e)
		{
			// SelectedIndex 0 is checked rather than DisplayIndex 0; the two agree only while
			// visible indexes match list positions.
			if (this.lbVisibleColumn.SelectedIndex == -1 || this.lbVisibleColumn.SelectedIndex == 0) return;

			var selItem = (DictMenu)this.lbVisibleColumn.SelectedItem;

			var index = selItem.DisplayIndex;

			// Swaps with the visible column one index lower. For example, with A0 B1 C2, moving C
			// up sets B to 2 and C to 1, giving A, C, B.
			var preItem = ((TeltaRexBindingList<DictMenu>) this.lbVisibleColumn.DataSource).FirstOrDefault(x => x.DisplayIndex == index - 1 && x.Checked);
			if (preItem != null)
				preItem.DisplayIndex = index;

			selItem.DisplayIndex = index - 1;
			// Only the visible list is rebuilt, since hidden indexes are untouched; reselecting
			// keeps the moved column selected for repeated clicks.
			this.lbVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			this.lbVisibleColumn.SelectedItem = selItem;
		}

		#endregion

		#region btnDown_Click

		private void btnDown_Click(object sender, System.EventArgs e)
		{
			if (this.lbVisibleColumn.SelectedIndex == -1) return;

			var selItem = (DictMenu)this.lbVisibleColumn.SelectedItem;

			var index = selItem.DisplayIndex;

			// Compares DisplayIndex with the item count, so visible columns must be numbered from
			// zero without gaps.
			if (index >= this.lbVisibleColumn.Items.Count - 1) return;

			// Swaps with the visible column one index higher. For example, with A0 B1 C2, moving A
			// down sets B to 0 and A to 1, giving B, A, C; with 3 visible columns, C at index 2
			// stops at the check above.
			var preItem = ((TeltaRexBindingList<DictMenu>) this.lbVisibleColumn.DataSource).FirstOrDefault(x => x.DisplayIndex == index + 1 && x.Checked);
			if (preItem != null)
				preItem.DisplayIndex = index;

			selItem.DisplayIndex = index + 1;
			this.lbVisibleColumn.DataSource = new TeltaRexBindingList<DictMenu>(listDict.Where(x => x.Checked).OrderBy(x => x.DisplayIndex).ToList());
			this.lbVisibleColumn.SelectedItem = selItem;
		}

		#endregion

		#region btnCancel_Click

		/// <summary>
		/// On a modal dialog this closes it, and the FormClosed handler then restores every item.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Disposes the designer container only when called through Dispose, not from a finalizer,
		/// then lets Form release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			
			base.Dispose(disposing);
		}

		#endregion

		#region InitializeComponent

		/// <summary>
		/// Lays out a 4 by 4 table: up/down buttons in a 40-pixel first column, the visible list, a
		/// 40-pixel column of show/hide buttons, then the hidden list. Rows give 70% to those
		/// lists, 40 pixels to the sum buttons, 30% to the sum list and 50 pixels to OK and Cancel.
		/// The arrows point where items go: down adds to the sum list below, up removes, left
		/// shows, right hides.
		/// </summary>
		private void InitializeComponent()
		{
			this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.pnlSumButton = new System.Windows.Forms.Panel();
			this.btnNoSumCol = new System.Windows.Forms.Button();
			this.btnSumCol = new System.Windows.Forms.Button();
			this.gbSumColumn = new System.Windows.Forms.GroupBox();
			this.lbSumColumn = new System.Windows.Forms.ListBox();
			this.gbUnVisibleColumn = new System.Windows.Forms.GroupBox();
			this.lbUnVisibleColumn = new System.Windows.Forms.ListBox();
			this.gbVisibleColumn = new System.Windows.Forms.GroupBox();
			this.pnlRLButton = new System.Windows.Forms.Panel();
			this.btnUnVisible = new System.Windows.Forms.Button();
			this.btnVisible = new System.Windows.Forms.Button();
			this.lbVisibleColumn = new System.Windows.Forms.ListBox();

			this.tlpMain.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.pnlSumButton.SuspendLayout();
			this.gbSumColumn.SuspendLayout();
			this.gbUnVisibleColumn.SuspendLayout();
			this.gbVisibleColumn.SuspendLayout();
			this.pnlRLButton.SuspendLayout();
			this.SuspendLayout();

			#region tlpMain

			this.tlpMain.ColumnCount = 4;
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));

			this.tlpMain.Controls.Add(this.panel1, 0, 0);
			this.tlpMain.Controls.Add(this.panel2, 0, 3);
			this.tlpMain.Controls.Add(this.pnlSumButton, 1, 1);
			this.tlpMain.Controls.Add(this.gbSumColumn, 0, 2);
			this.tlpMain.Controls.Add(this.gbUnVisibleColumn, 3, 0);
			this.tlpMain.Controls.Add(this.gbVisibleColumn, 1, 0);
			this.tlpMain.Controls.Add(this.pnlRLButton, 2, 0);

			this.tlpMain.Dock = DockStyle.Fill;
			this.tlpMain.Location = new System.Drawing.Point(0, 0);
			this.tlpMain.Name = "tlpMain";
			this.tlpMain.RowCount = 4;
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
			this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
			this.tlpMain.Size = new System.Drawing.Size(764, 521);
			this.tlpMain.TabIndex = 0;

			#endregion

			#region panel1

			this.panel1.Controls.Add(this.btnDown);
			this.panel1.Controls.Add(this.btnUp);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 16);
			this.panel1.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.panel1.Name = "panel1";
			this.tlpMain.SetRowSpan(this.panel1, 2);
			this.panel1.Size = new System.Drawing.Size(40, 325);
			this.panel1.TabIndex = 6;

			#region btnDown
			this.btnDown.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnDown.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnDown.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDown.Image = global::LormeVan.UI.Properties.Resources.btnDownOrange;
			this.btnDown.Location = new System.Drawing.Point(0, 64);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(40, 64);
			this.btnDown.TabIndex = 3;
			this.btnDown.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnDown.UseMnemonic = false;
			this.btnDown.UseVisualStyleBackColor = false;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			#endregion

			#region btnUp
			this.btnUp.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnUp.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnUp.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUp.Image = global::LormeVan.UI.Properties.Resources.btnUpOrange;
			this.btnUp.Location = new System.Drawing.Point(0, 0);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(40, 64);
			this.btnUp.TabIndex = 2;
			this.btnUp.UseVisualStyleBackColor = false;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			#endregion

			#endregion

			#region panel2

			this.panel2.BackColor = System.Drawing.Color.White;
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tlpMain.SetColumnSpan(this.panel2, 4);
			this.panel2.Controls.Add(this.btnOK);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 470);
			this.panel2.Margin = new System.Windows.Forms.Padding(0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(764, 51);
			this.panel2.TabIndex = 5;

			#region btnOK

			this.btnOK.BackColor = Color.DarkOrange;
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnOK.Font = new System.Drawing.Font("Century Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.btnOK.ForeColor = Color.White;
			this.btnOK.Location = new System.Drawing.Point(2, 2);
			this.btnOK.Margin = new System.Windows.Forms.Padding(0);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(274, 44);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = Lang.Save;
			this.btnOK.UseVisualStyleBackColor = false;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

			#endregion

			#region btnCancel

			this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnCancel.BackColor = Color.DarkGray;
			this.btnCancel.FlatAppearance.BorderSize = 0;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnCancel.Font = new System.Drawing.Font("Century Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.btnCancel.ForeColor = Color.White;
			this.btnCancel.Location = new System.Drawing.Point(486, 2);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(274, 44);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = Lang.Cancel;
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			#endregion

			#endregion

			#region pnlSumButton

			this.tlpMain.SetColumnSpan(this.pnlSumButton, 3);
			this.pnlSumButton.Controls.Add(this.btnNoSumCol);
			this.pnlSumButton.Controls.Add(this.btnSumCol);
			this.pnlSumButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSumButton.Location = new System.Drawing.Point(44, 301);
			this.pnlSumButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.pnlSumButton.Name = "pnlSumButton";
			this.pnlSumButton.Size = new System.Drawing.Size(720, 40);
			this.pnlSumButton.TabIndex = 4;

			#region btnNoSumCol
			this.btnNoSumCol.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnNoSumCol.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnNoSumCol.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnNoSumCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNoSumCol.Image = global::LormeVan.UI.Properties.Resources.btnUpOrange;
			this.btnNoSumCol.Location = new System.Drawing.Point(110, 0);
			this.btnNoSumCol.Name = "btnNoSumCol";
			this.btnNoSumCol.Size = new System.Drawing.Size(110, 40);
			this.btnNoSumCol.TabIndex = 1;
			this.btnNoSumCol.UseVisualStyleBackColor = false;
			this.btnNoSumCol.Click += new System.EventHandler(this.btnNoSumCol_Click);
			#endregion

			#region btnSumCol
			this.btnSumCol.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnSumCol.Dock = System.Windows.Forms.DockStyle.Left;
			this.btnSumCol.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnSumCol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSumCol.Image = global::LormeVan.UI.Properties.Resources.btnDownOrange;
			this.btnSumCol.Location = new System.Drawing.Point(0, 0);
			this.btnSumCol.Name = "btnSumCol";
			this.btnSumCol.Size = new System.Drawing.Size(110, 40);
			this.btnSumCol.TabIndex = 0;
			this.btnSumCol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnSumCol.UseMnemonic = false;
			this.btnSumCol.UseVisualStyleBackColor = false;
			this.btnSumCol.Click += new System.EventHandler(this.btnSumCol_Click);
			#endregion

			#endregion

			#region gbSumColumn

			this.tlpMain.SetColumnSpan(this.gbSumColumn, 4);
			this.gbSumColumn.Controls.Add(this.lbSumColumn);
			this.gbSumColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbSumColumn.Font = new System.Drawing.Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.gbSumColumn.Location = new System.Drawing.Point(0, 341);
			this.gbSumColumn.Margin = new System.Windows.Forms.Padding(0);
			this.gbSumColumn.Name = "gbSumColumn";
			this.gbSumColumn.Size = new System.Drawing.Size(764, 129);
			this.gbSumColumn.TabIndex = 2;
			this.gbSumColumn.TabStop = false;
			this.gbSumColumn.Text = Lang.СуммирующиесяСтолбцы;

			#endregion

			#region lbSumColumn
			this.lbSumColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbSumColumn.Font = new System.Drawing.Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.lbSumColumn.FormattingEnabled = true;
			this.lbSumColumn.ItemHeight = 18;
			this.lbSumColumn.Location = new System.Drawing.Point(3, 19);
			this.lbSumColumn.Name = "lbSumColumn";
			this.lbSumColumn.Size = new System.Drawing.Size(758, 107);
			this.lbSumColumn.TabIndex = 1;
			#endregion

			#region gbUnVisibleColumn

			this.gbUnVisibleColumn.Controls.Add(this.lbUnVisibleColumn);
			this.gbUnVisibleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbUnVisibleColumn.Font = new System.Drawing.Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.gbUnVisibleColumn.Location = new System.Drawing.Point(422, 0);
			this.gbUnVisibleColumn.Margin = new System.Windows.Forms.Padding(0);
			this.gbUnVisibleColumn.Name = "gbUnVisibleColumn";
			this.gbUnVisibleColumn.Size = new System.Drawing.Size(342, 301);
			this.gbUnVisibleColumn.TabIndex = 1;
			this.gbUnVisibleColumn.TabStop = false;
			this.gbUnVisibleColumn.Text = Lang.НевидимыеСтолбцы;
			#endregion

			#region lbUnVisibleColumn
			this.lbUnVisibleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbUnVisibleColumn.Font = new System.Drawing.Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.lbUnVisibleColumn.FormattingEnabled = true;
			this.lbUnVisibleColumn.ItemHeight = 18;
			this.lbUnVisibleColumn.Location = new System.Drawing.Point(3, 19);
			this.lbUnVisibleColumn.Name = "lbUnVisibleColumn";
			this.lbUnVisibleColumn.Size = new System.Drawing.Size(336, 279);
			this.lbUnVisibleColumn.TabIndex = 1;
			#endregion

			#region gbVisibleColumn

			this.gbVisibleColumn.Controls.Add(this.lbVisibleColumn);
			this.gbVisibleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbVisibleColumn.Font = new System.Drawing.Font("Verdana", 7.8f, FontStyle.Bold, GraphicsUnit.Point, 204);
			this.gbVisibleColumn.Location = new System.Drawing.Point(40, 0);
			this.gbVisibleColumn.Margin = new System.Windows.Forms.Padding(0);
			this.gbVisibleColumn.Name = "gbVisibleColumn";
			this.gbVisibleColumn.Size = new System.Drawing.Size(342, 301);
			this.gbVisibleColumn.TabIndex = 0;
			this.gbVisibleColumn.TabStop = false;
			this.gbVisibleColumn.Text = Lang.ВидимыеСтолбцы;

			#endregion

			#region pnlRLButton

			this.pnlRLButton.Controls.Add(this.btnUnVisible);
			this.pnlRLButton.Controls.Add(this.btnVisible);
			this.pnlRLButton.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRLButton.Location = new System.Drawing.Point(382, 16);
			this.pnlRLButton.Margin = new System.Windows.Forms.Padding(0, 16, 0, 0);
			this.pnlRLButton.Name = "pnlRLButton";
			this.pnlRLButton.Size = new System.Drawing.Size(40, 285);
			this.pnlRLButton.TabIndex = 3;

			#region btnUnVisible
			this.btnUnVisible.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnUnVisible.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnUnVisible.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnUnVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUnVisible.Image = global::LormeVan.UI.Properties.Resources.btnRightOrange;
			this.btnUnVisible.Location = new System.Drawing.Point(0, 64);
			this.btnUnVisible.Margin = new System.Windows.Forms.Padding(0);
			this.btnUnVisible.Name = "btnUnVisible";
			this.btnUnVisible.Size = new System.Drawing.Size(40, 64);
			this.btnUnVisible.TabIndex = 1;
			this.btnUnVisible.UseVisualStyleBackColor = false;
			this.btnUnVisible.Click += new System.EventHandler(this.btnUnVisible_Click);
			#endregion

			#region btnVisible
			this.btnVisible.BackColor = System.Drawing.Color.WhiteSmoke;
			this.btnVisible.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnVisible.FlatAppearance.BorderColor = System.Drawing.Color.DimGray;
			this.btnVisible.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnVisible.Image = global::LormeVan.UI.Properties.Resources.btnLeftOrange;
			this.btnVisible.Location = new System.Drawing.Point(0, 0);
			this.btnVisible.Margin = new System.Windows.Forms.Padding(0);
			this.btnVisible.Name = "btnVisible";
			this.btnVisible.Size = new System.Drawing.Size(40, 64);
			this.btnVisible.TabIndex = 0;
			this.btnVisible.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.btnVisible.UseMnemonic = false;
			this.btnVisible.UseVisualStyleBackColor = false;
			this.btnVisible.Click += new System.EventHandler(this.btnVisible_Click);
			#endregion
			
			#endregion

			#region lbVisibleColumn
			this.lbVisibleColumn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbVisibleColumn.Font = new System.Drawing.Font("Verdana", 9f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.lbVisibleColumn.FormattingEnabled = true;
			this.lbVisibleColumn.ItemHeight = 18;
			this.lbVisibleColumn.Location = new System.Drawing.Point(3, 19);
			this.lbVisibleColumn.Name = "lbVisibleColumn";
			this.lbVisibleColumn.Size = new System.Drawing.Size(336, 279);
			this.lbVisibleColumn.TabIndex = 2;
			#endregion

			#region FColumnProperties
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(764, 521);
			this.Controls.Add(this.tlpMain);
			this.Font = new System.Drawing.Font("Verdana", 7.8f, FontStyle.Regular, GraphicsUnit.Point, 204);
			this.Name = "FColumnProperties";
			this.ShowIcon = false;
			this.Text = Lang.СвойстваСтолбцовТаблицы;
			this.Load += new System.EventHandler(this.FColumnProperties_Load);

			this.tlpMain.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.pnlSumButton.ResumeLayout(false);
			this.gbSumColumn.ResumeLayout(false);
			this.gbUnVisibleColumn.ResumeLayout(false);
			this.gbVisibleColumn.ResumeLayout(false);
			this.pnlRLButton.ResumeLayout(false);
			this.ResumeLayout(false);
			#endregion
		}

		#endregion

		#region Controls

		/// <summary>
		/// The three list boxes hold the visible, hidden and summed columns; the handlers above
		/// replace their DataSource rather than editing items in the boxes.
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private System.Windows.Forms.GroupBox gbSumColumn;
		private System.Windows.Forms.ListBox lbSumColumn;
		private System.Windows.Forms.GroupBox gbUnVisibleColumn;
		private System.Windows.Forms.ListBox lbUnVisibleColumn;
		private System.Windows.Forms.GroupBox gbVisibleColumn;
		private System.Windows.Forms.Panel pnlRLButton;
		private System.Windows.Forms.Button btnUnVisible;
		private System.Windows.Forms.Button btnVisible;
		private System.Windows.Forms.Panel pnlSumButton;
		private System.Windows.Forms.Button btnNoSumCol;
		private System.Windows.Forms.Button btnSumCol;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.ListBox lbVisibleColumn;

		#endregion
	}
}
