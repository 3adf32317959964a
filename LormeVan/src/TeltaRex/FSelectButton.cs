/*
 * Shows a modal picker that fills flpMain with one button per item and hands the chosen item back
 * through public fields once DialogResult is set. The mode is held in startType: 0 lists tables
 * from a List<Table> data source, 1 lists consultants from data rows, 2 lists deferred receipts,
 * and 3 lists modifier checkboxes for multiple selection. The first constructor covers modes 0 to
 * 2 and builds the list from bsData; the second covers mode 3 and builds it from opData and an ID
 * list. BtnAction_Click, btnMultiAction_Click and the key handler write the result fields that
 * callers read after the dialog closes.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.FrontOffice;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Components = LormeVan.UI.Components;

namespace LormeVan.TeltaRex
{
    public partial class FSelectButton : Form
    {
        /// <summary>
        /// Used only in mode 3, to look up each modifier's good when its checkbox is built.
        /// </summary>
        OperationData opData;
        BindingSource bsData;
        /// <summary>
        /// Selects the mode: 0 tables, 1 consultants, 2 deferred receipts, 3 modifiers; other
        /// values leave the list empty.
        /// </summary>
        int startType;
        public Table selectedTable;
        public int recordID;
        public string recordValue;
        /// <summary>
        /// Filled in mode 2 by deserializing the clicked row's JSON column; null otherwise.
        /// </summary>
        public DeferReceipt deferReceipt = null;
        /// <summary>
        /// Set to true when the user confirms in mode 2 with Enter or btnMultiAction, instead of
        /// picking an existing deferred receipt.
        /// </summary>
        public bool isNewReceipt;
        /// <summary>
        /// When true, tables flagged IsUsed are shown locked and disabled, so they cannot be
        /// picked.
        /// </summary>
        public bool isBlockingTable;
        /// <summary>
        /// Holds the candidate modifier IDs on entry; in mode 3, btnMultiAction_Click clears it and
        /// refills it with the checked IDs, so the caller reads the result through the same list.
        /// </summary>
        public List<int> modifiers;

        /// <summary>
        /// InitializeComponent must run before LoadData, because LoadData writes to designer
        /// controls such as lblCaption and flpMain.
        /// </summary>
        public FSelectButton(BindingSource bsData, int startType = 0, bool isBlockingTable = true, string caption = "")
        {
            this.bsData = bsData;
            this.startType = startType;
            this.isBlockingTable = isBlockingTable;
            InitializeComponent();
            LoadData(caption);
        }
        /// <summary>
        /// Mode 3 enables btnMultiAction, which the designer creates disabled, and relabels it so
        /// it confirms the checked modifiers.
        /// </summary>
        public FSelectButton(OperationData opData,List<int> modifiers)
        {
            this.opData = opData;
            startType = 3;
            this.modifiers = modifiers;
            InitializeComponent();
            lblCaption.Text = "Модификаторы";
            LoadModifiers(this.modifiers);
            btnMultiAction.Enabled = true;
            btnMultiAction.BackColor = System.Drawing.Color.Silver;
            btnMultiAction.Text = "Добавить";
            btnMultiAction.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// An empty or whitespace caption falls back to the default table prompt in mode 0; modes 1
        /// and 2 use fixed captions and ignore the argument.
        /// </summary>
        private void LoadData(string caption)
        {
            switch (startType)
            {
                case 0:
                    ApplicationLog.AddRecord("Открыто окно выбора стола");
                    lblCaption.Text = string.IsNullOrWhiteSpace(caption) ? "Выберите стол" : caption;
                    LoadTables();                    
                    break;
                case 1:
                    ApplicationLog.AddRecord("Открыто окно выбора консультанта");
                    lblCaption.Text = "Выберите консультанта";
                    LoadUsers();                    
                    break;
                case 2:
                    ApplicationLog.AddRecord("Открыты отложенные чеки");
                    lblCaption.Text = "Отложенные чеки";
                    btnMultiAction.Enabled = true;
                    btnMultiAction.BackColor = System.Drawing.Color.Silver;
                    btnMultiAction.Image = Properties.Resources.AddDeferReceipts;
                    btnMultiAction.Cursor = Cursors.Hand;
                    LoadDeferReceipts();
                    break;                
                default:
                    break;
            }
        }
        /// <summary>
        /// The composited style makes Windows paint the form and its children together off-screen,
        /// which reduces flicker when many buttons are shown, hidden or scrolled.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;
                cp.ExStyle = cp.ExStyle | 0x02000000; // Turn on WS_EX_COMPOSITED
                return cp;
            }
        }
        /// <summary>
        /// KeyPreview is on, so these keys reach the form even while a child control has focus;
        /// Escape works in every mode, but Enter and the digit keys act only in mode 2.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            switch (e.KeyCode)
            {
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    break;
                case Keys.Return:
                    if (startType != 2)
                        return;
                    isNewReceipt = true;
                    DialogResult = DialogResult.OK;
                    break;
                case Keys.D1:
                case Keys.D2:
                case Keys.D3:
                case Keys.D4:
                case Keys.D5:
                case Keys.D6:
                case Keys.D7:
                case Keys.D8:
                case Keys.D9:
                case Keys.NumPad1:
                case Keys.NumPad2:
                case Keys.NumPad3:
                case Keys.NumPad4:
                case Keys.NumPad5:
                case Keys.NumPad6:
                case Keys.NumPad7:
                case Keys.NumPad8:
                case Keys.NumPad9:
                    if (startType != 2)
                        return;
                    // The key name is reduced to its digit, e.g. NumPad3 becomes "3" and D5
                    // becomes "5", so position runs from 1 to 9.
                    var key = e.KeyCode.ToString().StartsWith("NumPad") ? e.KeyCode.ToString().Replace("NumPad", "") : e.KeyCode.ToString().Replace("D", "");
                    if (!int.TryParse(key, out int position))
                        return;
                    // Pressing a digit larger than the number of listed receipts does nothing;
                    // otherwise position 3 picks flpMain.Controls[2], the third receipt, just like
                    // clicking it.
                    if (flpMain.Controls.Count < position)
                        return;
                    var target=(Button)flpMain.Controls[position-1];
                    BtnAction_Click(target, null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Consultant buttons carry the row ID as a string in Tag; BtnAction_Click converts it back
        /// to an int.
        /// </summary>
        private void LoadUsers()
        {
            // Убираем элементы управления позиционирования 
            flpTop.Visible = false;
            // Collapsing row 1 to zero height lets the list panel take the space of the hidden
            // location bar.
            tlpMain.RowStyles[1].Height = 0;
            // The data source's filter is replaced only while the buttons are built and restored
            // at the end, so the caller's view is unchanged afterwards.
            var currFilter = bsData.Filter;
            // The group filter applies only when EmployeesGroups is set; it is inserted as-is into
            // an IN list, so it must be a comma-separated list of group IDs.
            if (!string.IsNullOrWhiteSpace(CurrentSettings_v2.EmployeesGroups))
                bsData.Filter = $"Status = {(int)EDictionaryStatus.Available} AND GroupID IN ({CurrentSettings_v2.EmployeesGroups})";
            flpMain.SuspendLayout();
            foreach (DataRowView item in bsData)
            {
                var btn = new UI.Components.ButtonNotFocus
                {
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.YellowGreen,
                    Font = new Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                    ForeColor = Color.White,
                    Margin = new Padding(0),
                    Width = 110,
                    Height = CurrentSettings_v2.GoodButtonHeight,
                    Name = $"UserID{item["ID"]}",
                    Tag = item["ID"].ToString(),
                    Text = item["DisplayName"].ToString(),
                    Cursor = Cursors.Hand,
                };
                btn.FlatAppearance.BorderSize = 1;
                btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
                btn.Click += BtnAction_Click;
                flpMain.Controls.Add(btn);
            }
            flpMain.ResumeLayout();            
            bsData.Filter = currFilter;
        }
        /// <summary>
        /// Modifiers are shown as toggle-style checkboxes, so clicks only change the checked state;
        /// the selection is read later by btnMultiAction_Click.
        /// </summary>
        private void LoadModifiers(List<int> modifiers)
        {
            // Убираем элементы управления позиционирования 
            flpTop.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            flpMain.SuspendLayout();
            foreach (int id in modifiers)
            {
                Good_v2 good = new Good_v2 { ID = id };
                // The good is filled in from opData's goods and property data; a null DisplayName
                // is shown as empty text.
                good.GetFind(opData.bsGoods, (DataTable)opData.bsGoodProperty.DataSource, id);
                var btn = new CheckBox
                {
                    Appearance = Appearance.Button,
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.DarkGray,
                    Font = new Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                    ForeColor = Color.White,
                    Margin = new Padding(0),
                    Width = 110,
                    Height = CurrentSettings_v2.GoodButtonHeight,                    
                    Tag = good.ID,
                    Text = good.DisplayName ?? "",
                    Cursor = Cursors.Hand,
                };
                btn.FlatAppearance.BorderSize = 1;
                btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
                // The checked state is shown by switching the background from DarkGray to
                // YellowGreen.
                btn.FlatAppearance.CheckedBackColor = Color.YellowGreen;
                btn.Click += BtnAction_Click;
                flpMain.Controls.Add(btn);
            }
            flpMain.ResumeLayout();
        }
        /// <summary>
        /// Each receipt gets a full-width button (3 × 110) of fixed height 56 whose Tag holds the
        /// whole data row, so the click handler can read its JSON and Path columns.
        /// </summary>
        private void LoadDeferReceipts()
        {
            // Убираем элементы управления позиционирования 
            flpTop.Visible = false;
            tlpMain.RowStyles[1].Height = 0;
            flpMain.SuspendLayout();
            foreach (DataRowView item in bsData)
            {
                var btn = new UI.Components.ButtonNotFocus
                {
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.YellowGreen,
                    Font = new Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                    ForeColor = Color.White,
                    Margin = new Padding(0),
                    Width = 110 * 3,
                    Height = 56,                    
                    Tag = item,
                    Text = $"{item["HelpNote"]} \n {item["DateTimeReceipt"]}",
                    Cursor = Cursors.Hand,
                };
                btn.FlatAppearance.BorderSize = 1;
                btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
                btn.Click += BtnAction_Click;
                flpMain.Controls.Add(btn);
            }
            flpMain.ResumeLayout();
        }

        /// <summary>
        /// Requires bsData.DataSource to be a List&lt;Table&gt;; the distinct Location values
        /// decide whether a location bar is shown.
        /// </summary>
        private void LoadTables()
        {
            var sortLocation = ((List<Table>)bsData.DataSource).GroupBy(p => p.Location).Select(g => new { g.Key });
            string location = null;
            int len = sortLocation.Count();
            // With two or more locations, one orange button per location goes into flpTop, and the
            // first location becomes the one shown at start.
            if(len>1)
            {
                foreach (var item in sortLocation)
                {
                    if (location == null) location = item.Key;
                    var btn = new UI.Components.ButtonNotFocus
                    {
                        FlatStyle = FlatStyle.Flat,
                        BackColor = Color.DarkOrange,
                        Margin = new Padding(0),
                        Width = 110,
                        Height = 56,
                        Text = item.Key,
                        Cursor = Cursors.Hand,
                    };
                    btn.Click += BtnLocation_Click;
                    btn.FlatAppearance.BorderSize = 1;
                    btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
                    flpTop.Controls.Add(btn);
                }
                if (location == null) location = string.Empty;

            }
            else // Нечего выбирать убираем группировку
            {
                flpTop.Visible = false;
                tlpMain.RowStyles[1].Height = 0;
            }

            flpMain.SuspendLayout();
            foreach (Table item in bsData)
            {
                // When TablesGroups is set, a table is listed only if its GroupID text matches one
                // entry after splitting on commas; e.g. "2,5" keeps groups 2 and 5 and skips group
                // 3. Entries are compared exactly as split, with no trimming.
                if (!string.IsNullOrWhiteSpace(CurrentSettings_v2.TablesGroups) && Array.IndexOf(CurrentSettings_v2.TablesGroups.Split(new[] { ',' }).ToArray(), item.GroupID.ToString()) == -1)
                    continue;
                var btn = new UI.Components.ButtonNotFocus
                {
                    FlatStyle = FlatStyle.Flat,
                    BackColor = Color.YellowGreen,
                    Font = new Font("Century Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204))),
                    ForeColor = Color.White,
                    Margin = new Padding(0),
                    Width = 110,
                    Height = CurrentSettings_v2.GoodButtonHeight,
                    Name = $"TableID{item.ID.ToString()}",
                    Tag = item,
                    Text = item.DisplayName,
                    Cursor = Cursors.Hand,
                };
                // Only tables of the first location are visible at start; BtnLocation_Click
                // switches the visible set later.
                if (len > 1) btn.Visible = item.Location == location; // Проверяем есть ли сортировка
                // A used table is drawn red with a lock icon and disabled, so its click handler
                // can never fire.
                if (item.IsUsed && isBlockingTable)
                {
                    btn.BackColor = Color.Tomato;
                    btn.Image = Properties.Resources.btnLock;
                    btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    btn.TextImageRelation = TextImageRelation.ImageBeforeText;
                    btn.Enabled = false;
                }
                btn.FlatAppearance.BorderSize = 1;
                btn.FlatAppearance.BorderColor = System.Drawing.Color.White;
                btn.Click += BtnAction_Click;
                flpMain.Controls.Add(btn);
            }
            flpMain.ResumeLayout();
        }

        /// <summary>
        /// Reads the clicked button's Tag in the form that the matching Load method stored it, then
        /// sets DialogResult to OK, which closes the modal form.
        /// </summary>
        private void BtnAction_Click(object sender, EventArgs e)
        {            
            switch (startType)
            {
                case 0:
                    selectedTable = (Table)((UI.Components.ButtonNotFocus)sender).Tag;
                    ApplicationLog.AddRecord("Выбран " + selectedTable.DisplayName);
                    break;
                case 1:
                    recordID = Convert.ToInt32(((UI.Components.ButtonNotFocus)sender).Tag);
                    recordValue = ((UI.Components.ButtonNotFocus)sender).Text;
                    ApplicationLog.AddRecord("Выбран консультант " + recordValue);
                    break;
                case 2:
                    deferReceipt = JsonConvert.DeserializeObject<DeferReceipt>(((DataRowView)((UI.Components.ButtonNotFocus)sender).Tag)["JSON"].ToString());
                    recordValue = ((DataRowView)((UI.Components.ButtonNotFocus)sender).Tag)["Path"].ToString();
                    break;
                case 3:
                    // Mode 3 returns before DialogResult is set, so toggling a modifier keeps the
                    // dialog open.
                    return;
                default:
                    break;
            }
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Casts every flpMain control to ButtonNotFocus with a Table in its Tag, so it fits only
        /// the mode 0 list; tables whose Location equals the clicked button's text are shown and
        /// all others hidden.
        /// </summary>
        private void BtnLocation_Click(object sender, EventArgs e)
        {
            foreach (UI.Components.ButtonNotFocus item in flpMain.Controls)
            {
                item.Visible = ((Table)item.Tag).Location==((UI.Components.ButtonNotFocus)sender).Text;
            }
        }
        /// <summary>
        /// Mode 1 logs a consultant cancel; every other mode logs a table cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (startType == 1)
                ApplicationLog.AddRecord("Отмена выбора консультанта.");
            else
                ApplicationLog.AddRecord("Отмена выбора стола.");

            DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Scrolls down by the largest whole number of button rows that fit in the visible height,
        /// so rows stay aligned; e.g. a height of 293 with a button height of 56 gives 5 rows, a
        /// step of 280.
        /// </summary>
        private void buttonNotFocus3_Click(object sender, EventArgs e)
        {
            var plot = Convert.ToInt32(Math.Floor(Convert.ToDecimal(flpMain.Height / CurrentSettings_v2.GoodButtonHeight)) * CurrentSettings_v2.GoodButtonHeight);
            var position = flpMain.VerticalScroll.Value+plot;
            flpMain.AutoScrollPosition = new Point(0, position);
        }
        /// <summary>
        /// Mirrors buttonNotFocus3_Click, moving the scroll position up by the same whole-row step.
        /// </summary>
        private void buttonNotFocus4_Click(object sender, EventArgs e)
        {
            var plot = Convert.ToInt32(Math.Floor(Convert.ToDecimal(flpMain.Height / CurrentSettings_v2.GoodButtonHeight)) * CurrentSettings_v2.GoodButtonHeight);
            var position = flpMain.VerticalScroll.Value - plot;
            flpMain.AutoScrollPosition = new Point(0, position);
        }

        /// <summary>
        /// Only modes 2 and 3 enable this button; mode 3 collects the modifier selection, and mode
        /// 2 requests a new receipt just like the Enter key.
        /// </summary>
        private void btnMultiAction_Click(object sender, EventArgs e)
        {
            if (startType == 3)
            {
                modifiers.Clear();
                foreach (var item in flpMain.Controls)
                {
                    // Only checked checkboxes are collected, and their IDs are added in the order
                    // the controls appear in flpMain.
                    if (!(item is CheckBox)) continue;
                    if (!(item as CheckBox).Checked) continue;
                    modifiers.Add(Convert.ToInt32((item as CheckBox).Tag));
                }
            }
            else
            {
                isNewReceipt = true;
            }
            DialogResult = DialogResult.OK;
        }
    }    
}
