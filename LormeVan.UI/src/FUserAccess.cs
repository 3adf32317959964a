/*
 * Edits per-user access settings kept in the "Configuration" table of a shared DataSet. The user
 * picked in the left grid decides which rows bsConfiguration shows, and the two tabs render those
 * rows either as a table of labelled checkboxes, combo, number and text boxes, or as a checkable
 * tree of menu items. Every edit goes straight into the DataSet rows through bsConfiguration,
 * whose filter, KeyName sort and Position are shared by all methods, so each lookup is a Find, a
 * Position move and a read or write of Current. The context menu copies one user's rows onto
 * another or resets them to role-based defaults. Save sends every non-zero user's rows to
 * Configuration.AddUpdateRecord.
 */
using ZalvaLio.Models;
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZalvaLio;

namespace LormeVan.UI
{
    public partial class FUserAccess : Form
    {
        /// <summary>
        /// Binding over the Users table. Its Current row is the user whose settings are on screen,
        /// and most handlers read its "ID" column, so they expect a current row to exist.
        /// </summary>
        private BindingSource bsUsers = new BindingSource();
        /// <summary>
        /// Binding over the Configuration table, one row per KeyName, UserID pair with KeyValue and
        /// AppName. The sort on KeyName lets Find locate a key, and the filter is switched to one
        /// user at a time, so Find only ever sees that user's rows.
        /// </summary>
        private BindingSource bsConfiguration = new BindingSource();
        /// <summary>
        /// ID of the user whose rules were copied. The int default of 0 means nothing has been
        /// copied, which CmsUsers_Opening uses to disable Apply.
        /// </summary>
        private int CopyUserID { get; set; }

        /// <summary>
        /// Форма доступа пользователя в основную форму
        /// </summary>
        /// <param name="dsGlobalData"></param>
        public FUserAccess(DataSet dsGlobalData, Object msMain)
        {
            // The menu arrives as object and is kept only when it is a MenuStrip. Otherwise msMain
            // stays null, and FillTreeView(TreeView), which reads msMain.Items, needs it.
            if (msMain is MenuStrip)
                this.msMain = (MenuStrip)msMain;
            // The Configuration view first excludes UserID 0 rows. LoadDesign then narrows it to a
            // single user.
            bsConfiguration.DataSource = dsGlobalData.Tables["Configuration"];
            bsConfiguration.Sort = "KeyName";
            bsConfiguration.Filter = "NOT UserID = 0";
            bsUsers.DataSource = dsGlobalData.Tables["Users"];

            InitializeComponent();

            // Lets the form receive key presses before the focused control, which OnKeyDown needs
            // to catch Escape.
            KeyPreview = true;

            dgvUsers.DataSource = bsUsers;
            // LoadDesign must run before BuildCofigTable so the table is built from one user's
            // rows and not from every non-zero user's rows.
            this.LoadDesign();
            BuildCofigTable();
        }

        private void BuildTreeMenu()
        {
            // The MainGUI setting picks the tree source. A value of 0 walks the items of msMain,
            // and any other value walks CurrentSettings_v2.MenuGUI.
            if (Convert.ToInt32(CurrentSettings_v2.DictSettings["MainGUI"]) == 0)
                FillTreeView(tvMenu);
            else
                FillTreeView();
        }

        /// <summary>
        /// Adds one checkbox editor in column 1 at the given row and advances the caller's row
        /// counter through ref. The caller adds the label in column 0. The caption is Active when
        /// checked and NotActive otherwise, and it must match the captions Parameter_TextChanged
        /// sets for the same key.
        /// </summary>
        private void AddCheckbox(string KeyName, string KeyValue, TableLayoutPanel tlp, ref int row, string Active, string NotActive)
        {
            CheckBox cb = new CheckBox();
            // The handler is attached before Checked is set. A stored true therefore already fires
            // Parameter_TextChanged, which writes KeyValue back as "True".
            cb.CheckStateChanged += Parameter_TextChanged;
            cb.Dock = DockStyle.Fill;
            cb.Name = KeyName;
            // Convert.ToBoolean accepts "True" or "False" in any letter case and throws
            // FormatException for any other text.
            cb.Checked = Convert.ToBoolean(KeyValue);
            cb.Text = cb.Checked ? Active : NotActive;
            tlp.Controls.Add(cb, 1, row);
            row++;
        }

        /// <summary>
        ///Построение таблицы с параметрами конфигурации
        /// </summary>
        void BuildCofigTable()
        {
            Label lbl;TextBox txt; NumericUpDown num; CheckBox cb; ComboBox cmb;
            int row = 0;
            // Rebuilds from scratch on every call, so switching users never leaves the previous
            // user's editors in the table.
            this.tlpConfigurations.Controls.Clear();
            this.tlpConfigurations.RowCount = 1;
            // Walks the current user's rows in KeyName order. Each recognised key gets a label in
            // column 0 and an editor in column 1. The editor is named after the key so
            // Parameter_TextChanged can find its row. Unrecognised keys, such as menu item names,
            // add nothing and do not advance row.
            foreach (DataRowView row_i in bsConfiguration)
            {
                lbl = new Label();
                lbl.BackColor = Color.WhiteSmoke;
                lbl.Margin = new Padding(0);
                lbl.Dock = DockStyle.Fill;
                lbl.AutoSize = false;
                // The label is created for every row, but only the cases below place it in the
                // table.
                lbl.Name = string.Format("lbl{0}", row_i["KeyName"].ToString());
                lbl.TextAlign = ContentAlignment.MiddleLeft;
                string KeyName =  row_i["KeyName"].ToString();
                string KeyValue = row_i["KeyValue"].ToString();
                int selectedIndex;
                // The key decides the kind of editor and its captions. The checkbox groups differ
                // only in caption wording.
                switch (KeyName)
                {
                    case "DiscountReceipt":
                    case "PayCard":
                    case "NotFiscalPrint":
                    case "ChangeObject":
                    case "NotPay":
                        cb = new CheckBox();
                        cb.CheckStateChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        // The label shows the key name translated for COUNTRY.Россия.
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cb.Dock = DockStyle.Fill;
                        cb.Name = row_i["KeyName"].ToString();
                        cb.Checked = Convert.ToBoolean(row_i["KeyValue"]);
                        if (cb.Checked)
                        {
                            cb.Text = "Разрешена";
                        }
                        else
                        {
                            cb.Text = "Запрещена";
                        }
                        tlpConfigurations.Controls.Add(cb, 1, row);
                        row++;
                        break;
                    // For these keys, checked means the value is hidden.
                    case "HideGoodPriceIn":
                    case "HideRealQuantity":
                        cb = new CheckBox();
                        cb.CheckStateChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cb.Dock = DockStyle.Fill;
                        cb.Name = row_i["KeyName"].ToString();
                        cb.Checked = Convert.ToBoolean(row_i["KeyValue"]);
                        if (cb.Checked)
                        {
                            cb.Text = "Скрывать";
                        }
                        else
                        {
                            cb.Text = "Показывать";
                        }
                        tlpConfigurations.Controls.Add(cb, 1, row);
                        row++;
                        break;
                    // Checked means the action is permitted, shown with the neuter caption pair.
                    case "ChangePrice":
                    case "ChangeGood":
                    case "OfflinePOS":
                    case "DeleteRow":
                    case "OpenBottle":
                    case "ChangePartner":
                    case "ChangeGroupPositionInShop":
                    case "AccessReportX":
                    case "AccessReportZ":
                    case "ChangeBonuses":
                    case "ChangeDateDoc":
                        cb = new CheckBox();
                        cb.CheckStateChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cb.Dock = DockStyle.Fill;
                        cb.Name = row_i["KeyName"].ToString();
                        cb.Checked = Convert.ToBoolean(row_i["KeyValue"]);
                        if (cb.Checked)
                        {
                            cb.Text = "Разрешено";
                        }
                        else
                        {
                            cb.Text = "Запрещено";
                        }
                        tlpConfigurations.Controls.Add(cb, 1, row);
                        row++;
                        break;
                    // Stored as the index of one of three items. A failed TryParse leaves
                    // selectedIndex at 0, so empty or non-numeric text selects the first item. A
                    // number outside 0 to 2 makes the SelectedIndex setter throw
                    // ArgumentOutOfRangeException. SelectionChangeCommitted fires only on a user
                    // choice, so setting the index here does not write back.
                    case "SaveChangePriceInBase":
                        cmb = new ComboBox();
                        cmb.SelectionChangeCommitted += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cmb.Items.Add("Никогда");
                        cmb.Items.Add("Только если цена была нулевой");
                        cmb.Items.Add("Всегда");
                        cmb.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmb.Dock = DockStyle.Fill;
                        cmb.Name = row_i["KeyName"].ToString();
                        int.TryParse(row_i["KeyValue"].ToString(), out selectedIndex);
                        cmb.SelectedIndex = selectedIndex;
                        tlpConfigurations.Controls.Add(cmb, 1, row);
                        row++;
                        break;
                    // Checked shows "always", unchecked shows "by choice".
                    case "PrintFP":
                        cb = new CheckBox();
                        cb.CheckStateChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cb.Dock = DockStyle.Fill;
                        cb.Name = row_i["KeyName"].ToString();
                        cb.Checked = Convert.ToBoolean(row_i["KeyValue"]);
                        if (cb.Checked)
                        {
                            cb.Text = "Всегда";
                        }
                        else
                        {
                            cb.Text = "По выбору";
                        }
                        tlpConfigurations.Controls.Add(cb, 1, row);
                        row++;
                        break;
                    // Same checked-means-permitted meaning as above, with masculine captions.
                    case "AccessDeviceManager":
                    case "RefundClient":
                    case "ClearOperation":
                    case "GoodsStopList":
                        cb = new CheckBox();
                        cb.CheckStateChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cb.Dock = DockStyle.Fill;
                        cb.Name = row_i["KeyName"].ToString();
                        cb.Checked = Convert.ToBoolean(row_i["KeyValue"]);
                        if (cb.Checked)
                        {
                            cb.Text = "Разрешён";
                        }
                        else
                        {
                            cb.Text = "Запрещён";
                        }
                        tlpConfigurations.Controls.Add(cb, 1, row);
                        row++;
                        break;
                    // Goes through AddCheckbox. Checked means only the user's own orders.
                    case "DisplayOrders":
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(KeyName, COUNTRY.Россия);
                        AddCheckbox(KeyName, KeyValue, tlpConfigurations, ref row, "Только свои", "Все");
                        break;
                    // Value is set before Minimum and Maximum, so it is checked against the
                    // control's default range of 0 to 100, which is the same range set afterwards.
                    // A stored value outside it throws ArgumentOutOfRangeException, and
                    // Convert.ToInt32 needs an integer string.
                    case "UserMaxDiscount":
                        num = new NumericUpDown();
                        num.TextChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        num.Dock = DockStyle.Fill;
                        num.Name = row_i["KeyName"].ToString();
                        num.Value = Convert.ToInt32(row_i["KeyValue"]);
                        num.Minimum = 0;
                        num.Maximum = 100;
                        tlpConfigurations.Controls.Add(num, 1, row);
                        row++;
                        break;
                    // The meaning is inverted here: checked is captioned as forbidden.
                    case "NotClose":
                        cb = new CheckBox();
                        cb.CheckStateChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        cb.Dock = DockStyle.Fill;
                        cb.Name = row_i["KeyName"].ToString();
                        cb.Checked = Convert.ToBoolean(row_i["KeyValue"]);
                        if (cb.Checked)
                        {
                            cb.Text = "Запрещён";
                        }
                        else 
                        {
                            cb.Text = "Разрешён";
                        }
                        tlpConfigurations.Controls.Add(cb, 1, row);
                        row++;
                        break;
                    // Free text. TextChanged writes each keystroke back to the row.
                    case "EnterWithPC":
                        txt = new TextBox();
                        txt.TextChanged += Parameter_TextChanged;
                        tlpConfigurations.Controls.Add(lbl, 0, row);
                        lbl.Text = Translate.GetString(row_i["KeyName"].ToString(), COUNTRY.Россия);
                        txt.Dock = DockStyle.Fill;
                        txt.Name = row_i["KeyName"].ToString();
                        txt.Text = row_i["KeyValue"].ToString();
                        tlpConfigurations.Controls.Add(txt, 1, row);
                        row++;
                        break;
                }
                // Only the first row style exists, and it is fixed at 28 px on every pass. Rows
                // added later have no style of their own.
                this.tlpConfigurations.RowStyles[0].Height = 28;
            }
            // RowCount starts at 1 and grows by the number of editors placed. For example, three
            // recognised keys give 4 rows, and the last one stays empty.
            this.tlpConfigurations.RowCount += row;
        }

        void LoadDesign()
        {
            // Uses the current user row's ID, or ActiveUserID when the Users view has no current
            // row. The (int) cast needs the ID column to hold an int.
            int userId = bsUsers.Current == null ? (int)CurrentSettings_v2.ActiveUserID : (int)((DataRowView)bsUsers.Current)["ID"];
            bsConfiguration.Filter = string.Format("UserID = {0}", userId);
            // Every grid column except one named exactly "DisplayName" is hidden. That column
            // fills the width under the translated strDisplayName header.
            foreach (DataGridViewColumn col in dgvUsers.Columns)
                switch (col.Name)
                {
                    case "DisplayName":
                        col.HeaderText = Translate.GetString("strDisplayName", COUNTRY.Россия);
                        col.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        col.Visible = true;
                        break;
                    default: col.Visible = false; break;
                }
        }

        /// <summary>
        /// Кнопка сохранения правил доступа
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Widens the filter back to all non-zero users. Edits made for several users during
            // the session are then all saved, not only the ones for the user on screen.
            bsConfiguration.Filter = "NOT UserID = 0";
            foreach (DataRowView row in bsConfiguration)
            {
                // One upsert call per row, passing KeyName, KeyValue and UserID as int.
                Configuration.AddUpdateRecord(row["KeyName"].ToString(), row["KeyValue"].ToString(), (int)row["UserID"]);
            }
            // OK reports the save to whoever opened the form.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Recursively mirrors a MenuGUI subtree. Each item's Name becomes the node Tag, and that
        /// Tag is the KeyName looked up in the current user's rows.
        /// </summary>
        void FillNode(TreeNode node, MenuGUI root)
        {
            foreach (MenuGUI group in root.Items)
            {
                TreeNode child = new TreeNode()
                {
                    Text = group.Text,
                    Tag = group.Name
                };
                // Find searches the filtered, sorted view and returns an index into it, or -1 when
                // the key is missing.
                int find = bsConfiguration.Find("KeyName", child.Tag.ToString());
                if (find != -1)
                {
                    // Moves the shared cursor so Current is the found row.
                    bsConfiguration.Position = find;
                    child.Checked = Convert.ToBoolean(((DataRowView)bsConfiguration.Current)["KeyValue"]);
                }
                else
                {
                    // A missing key counts as allowed. A row is created so the default is saved
                    // later. AddNew makes the new row Current, which is why the following writes
                    // fill it.
                    child.Checked = true;
                    bsConfiguration.AddNew();
                    ((DataRowView)bsConfiguration.Current)["KeyName"] = child.Tag.ToString();
                    ((DataRowView)bsConfiguration.Current)["KeyValue"] = child.Checked.ToString();
                    ((DataRowView)bsConfiguration.Current)["UserID"] = Convert.ToInt32(((DataRowView)bsUsers.Current)["ID"]);
                    ((DataRowView)bsConfiguration.Current)["AppName"] = Application.ProductName;
                }
                node.Nodes.Add(child);
                // Recursion depth equals the menu nesting depth.
                FillNode(child, group);
            }
        }

        void FillTreeView()
        {
            // Clearing first keeps repeated tab selections from duplicating nodes.
            tvMenu.Nodes.Clear();
            // Top-level nodes come from the MenuGUI list. Their children come from
            // FillNode(TreeNode, MenuGUI).
            foreach (MenuGUI menu in CurrentSettings_v2.MenuGUI)
            {
                TreeNode group = new TreeNode()
                {
                    Text = menu.Text,
                    Tag = menu.Name
                };
                int find = bsConfiguration.Find("KeyName", group.Tag.ToString());
                if (find != -1)
                {
                    bsConfiguration.Position = find;
                    group.Checked = Convert.ToBoolean(((DataRowView)bsConfiguration.Current)["KeyValue"]);
                }
                else
                {
                    group.Checked = true;
                    bsConfiguration.AddNew();
                    ((DataRowView)bsConfiguration.Current)["KeyName"] = group.Tag.ToString();
                    ((DataRowView)bsConfiguration.Current)["KeyValue"] = group.Checked.ToString();
                    ((DataRowView)bsConfiguration.Current)["UserID"] = Convert.ToInt32(((DataRowView)bsUsers.Current)["ID"]);
                    ((DataRowView)bsConfiguration.Current)["AppName"] = Application.ProductName;
                }
                tvMenu.Nodes.Add(group);
                FillNode(group, menu);
            }
        }

        void FillTreeView(TreeView treeView)
        {
            treeView.Nodes.Clear();
            // Builds the tree from the live MenuStrip. Nodes use each item's Name as key, as in
            // the MenuGUI path.
            foreach (ToolStripItem item in msMain.Items)
            {
                // Separators and other non-menu items are skipped.
                if (!(item is ToolStripMenuItem))
                    continue;
                int find = -1;
                // Items with blank text, or text containing '&', are skipped together with all
                // their sub-items.
                if (!string.IsNullOrWhiteSpace(item.Text) && !item.Text.Contains("&"))
                {
                    TreeNode child = new TreeNode(item.Text);
                    child.Tag = item.Name;
                    find = bsConfiguration.Find("KeyName", child.Tag.ToString());
                    if (find != -1)
                    {
                        bsConfiguration.Position = find;
                        child.Checked = Convert.ToBoolean(((DataRowView)bsConfiguration.Current)["KeyValue"]);
                    }
                    else
                    {
                        // With no stored row, the default follows the item's current Enabled
                        // state, so a disabled item is stored as "False".
                        if (item.Enabled)
                            child.Checked = true;
                        bsConfiguration.AddNew();
                        ((DataRowView)bsConfiguration.Current)["KeyName"] = child.Tag.ToString();
                        ((DataRowView)bsConfiguration.Current)["KeyValue"] = child.Checked.ToString();
                        ((DataRowView)bsConfiguration.Current)["UserID"] = Convert.ToInt32(((DataRowView)bsUsers.Current)["ID"]);
                        ((DataRowView)bsConfiguration.Current)["AppName"] = Application.ProductName;
                    }
                    treeView.Nodes.Add(child);
                    // Descends into the item's drop-down items.
                    FillNode(child, ((ToolStripMenuItem)item).DropDownItems);
                }
            }
        }

        void FillNode(TreeNode parentNode, ToolStripItemCollection item)
        {
            // Exceptions are logged through AppLogs and not rethrown. A failure therefore skips
            // the remaining items of this collection only, and the caller carries on with its own
            // next sibling.
            try
            {
                int find;
                foreach (ToolStripItem tsmi in item)
                {
                    if (!(tsmi is ToolStripMenuItem))
                        continue;
                    find = -1;
                    if (!string.IsNullOrWhiteSpace(tsmi.Text) && !tsmi.Text.Contains("&"))
                    {
                        TreeNode child = new TreeNode(tsmi.Text);
                        child.Tag = tsmi.Name;
                        find = bsConfiguration.Find("KeyName", child.Tag.ToString());
                        if (find != -1)
                        {
                            bsConfiguration.Position = find;
                            child.Checked = Convert.ToBoolean(((DataRowView)bsConfiguration.Current)["KeyValue"]);
                        }
                        else
                        {
                            // Same Enabled-based default as the top level.
                            if (tsmi.Enabled)
                                child.Checked = true;
                            bsConfiguration.AddNew();
                            ((DataRowView)bsConfiguration.Current)["KeyName"] = child.Tag.ToString();
                            ((DataRowView)bsConfiguration.Current)["KeyValue"] = child.Checked.ToString();
                            ((DataRowView)bsConfiguration.Current)["UserID"] = Convert.ToInt32(((DataRowView)bsUsers.Current)["ID"]);
                            ((DataRowView)bsConfiguration.Current)["AppName"] = Application.ProductName;
                        }
                        parentNode.Nodes.Add(child);
                        FillNode(child, ((ToolStripMenuItem)tsmi).DropDownItems);

                    }
                }
            }
            catch (Exception ex)
            {

                AppLogs.MessageLog(ex);
            }

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves every DataSet edit already made in place, because changes are written
            // into the rows as they happen.
            this.DialogResult = DialogResult.Cancel;
        }
        /// <summary>
        /// Изменение параметров конфигурации
        /// </summary>
        private void Parameter_TextChanged(object sender, EventArgs e)
        {
            // Shared handler for every editor built by BuildCofigTable. The control's Name is the
            // KeyName. A checkbox gets its caption updated first, and then the new value is
            // written to the current user's row.
            int find;
            if (sender is CheckBox)
            {
                find = bsConfiguration.Find("KeyName", (sender as CheckBox).Name);
                // If the key has no row in the current view, nothing is written.
                if (find == -1)
                    return;
                // These caption groups mirror BuildCofigTable, so a toggled box reads the same as
                // a freshly built one.
                switch ((sender as CheckBox).Name)
                {
                    case "DiscountReceipt":
                    case "PayCard":
                    case "NotFiscalPrint":
                    case "ChangeObject":
                        (sender as CheckBox).Text = (sender as CheckBox).Checked ? "Разрешена" : "Запрещена";
                        break;
                    case "HideGoodPriceIn":
                    case "HideRealQuantity":
                        if ((sender as CheckBox).Checked)
                        {
                            (sender as CheckBox).Text = "Скрывать";
                        }
                        else
                        {
                            (sender as CheckBox).Text = "Показывать";
                        }
                        break;
                    case "NotClose":
                        if ((sender as CheckBox).Checked)
                        {
                            (sender as CheckBox).Text = "Запрещён";
                        }
                        else
                        {
                            (sender as CheckBox).Text = "Разрешён";
                        }
                        break;
                    case "AccessDeviceManager":
                    case "RefundClient":
                    case "ClearOperation":
                    case "GoodsStopList":
                        if ((sender as CheckBox).Checked)
                        {
                            (sender as CheckBox).Text = "Разрешён";
                        }
                        else
                        {
                            (sender as CheckBox).Text = "Запрещен";
                        }
                        break;
                    case "ChangePrice":
                    case "ChangeGood":
                    case "OfflinePOS":
                    case "DeleteRow":
                    case "OpenBottle":
                    case "ChangePartner":
                    case "ChangeGroupPositionInShop":
                    case "AccessReportX":
                    case "AccessReportZ":
                    case "ChangeBonuses":
                    case "ChangeDateDoc":
                        (sender as CheckBox).Text = (sender as CheckBox).Checked ? "Разрешено" : "Запрещено";
                        break;
                    case "PrintFP":
                        (sender as CheckBox).Text = (sender as CheckBox).Checked ? "Всегда" : "По выбору";
                        break;
                    case "SaveChangePriceInBase":
                        (sender as CheckBox).Text = (sender as CheckBox).Checked ? "Только если цена была нулевой" : "Всегда";
                        break;
                    case "DisplayOrders":
                        (sender as CheckBox).Text = (sender as CheckBox).Checked ? "Только свои" : "Все";
                        break;
                    // Keys not listed here, such as NotPay, get the default feminine pair, which
                    // matches the caption used when the table is built.
                    default:
                        if ((sender as CheckBox).Checked)
                        {
                            (sender as CheckBox).Text = "Разрешена";
                        }
                        else
                        {
                            (sender as CheckBox).Text = "Запрещена";
                        }
                        break;

                }
                // Writes "True" or "False", and EndEdit commits the change into the DataTable row.
                bsConfiguration.Position = find;
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = (sender as CheckBox).Checked.ToString();
                bsConfiguration.EndEdit();
            }
            else if (sender is NumericUpDown)
            {
                find = bsConfiguration.Find("KeyName", (sender as NumericUpDown).Name);
                if (find == -1)
                    return;
                bsConfiguration.Position = find;
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = (sender as NumericUpDown).Value.ToString();
                bsConfiguration.EndEdit();
            }
            else if (sender is TextBox)
            {
                find = bsConfiguration.Find("KeyName", (sender as TextBox).Name);
                if (find == -1)
                    return;
                bsConfiguration.Position = find;
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = (sender as TextBox).Text.ToString();
                bsConfiguration.EndEdit();
            }
            else if (sender is ComboBox)
            {
                find = bsConfiguration.Find("KeyName", (sender as ComboBox).Name);
                if (find == -1)
                    return;
                bsConfiguration.Position = find;
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = (sender as ComboBox).SelectedIndex;
                bsConfiguration.EndEdit();
            }
        }

        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The tree is rebuilt every time the menu tab is about to be shown, so it reflects the
            // user currently filtered.
            if (e.TabPage == tpAccessMenu)
                BuildTreeMenu();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Escape cancels the dialog from any control, because KeyPreview is on.
            if (e.KeyCode == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        private void tvMenu_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Records the clicked node's state under its Tag. Child nodes are not changed.
            int find = bsConfiguration.Find("KeyName", e.Node.Tag.ToString());
            if (find != -1)
            {
                bsConfiguration.Position = find;
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = e.Node.Checked.ToString();
            }
            else
            {
                // A key with no row yet gets a new row for the current user.
                bsConfiguration.AddNew();
                ((DataRowView)bsConfiguration.Current)["KeyName"] = e.Node.Tag.ToString();
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = e.Node.Checked.ToString();
                ((DataRowView)bsConfiguration.Current)["UserID"] = Convert.ToInt32(((DataRowView)bsUsers.Current)["ID"]);
                ((DataRowView)bsConfiguration.Current)["AppName"] = Application.ProductName;
            }
            bsConfiguration.EndEdit();

        }

        private void TsmiApplyRules_DropDownOpening(object sender, EventArgs e)
        {

        }

        private void TsmiCopyRules_Click(object sender, EventArgs e)
        {
            // Remembers the source user. The Apply caption then shows that user's DisplayName, so
            // the source is visible before applying.
            CopyUserID = (int)((DataRowView)bsUsers.Current)["ID"];
            tsmiApplyRules.Text = string.Format("Применить (от {0})", ((DataRowView)bsUsers.Current)["DisplayName"].ToString());
        }

        private void TsmiApplyRules_Click(object sender, EventArgs e)
        {
            // Overwrites the selected user's rules with the copied ones. For example, after
            // copying user 5 and selecting user 7: user 7's rows are deleted, each user 5 row is
            // added again with UserID 7, and the view returns to user 7.
            if (MessageBox.Show("Вы действительно хотите применить правила для выбранного пользователя?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            bsConfiguration.Filter = string.Format("UserID={0}", (int)((DataRowView)bsUsers.Current)["ID"]);

            // Rebuilding first means that on the menu tab any missing menu rows are created for
            // the target. They are then deleted along with the rest.
            if (tcMain.SelectedTab == tpConfigurations)
            {
                BuildCofigTable();
            }
            else
            {
                BuildTreeMenu();
            }

            foreach (DataRowView dr in bsConfiguration)
            {
                // Deleted rows drop out of the filtered view.
                dr.Delete();
            }
            // Switches the view to the source user's rows.
            bsConfiguration.Filter = string.Format("UserID={0}", CopyUserID);
            foreach (DataRowView dr in bsConfiguration)
            {
                // Each copy keeps KeyName and KeyValue but takes the target's UserID and the
                // literal AppName "LormeVan".
                bsConfiguration.AddNew();
                ((DataRowView)bsConfiguration.Current)["KeyName"] = dr["KeyName"].ToString();
                ((DataRowView)bsConfiguration.Current)["KeyValue"] = dr["KeyValue"].ToString();
                ((DataRowView)bsConfiguration.Current)["UserID"] = (int)((DataRowView)bsUsers.Current)["ID"];
                ((DataRowView)bsConfiguration.Current)["AppName"] = "LormeVan";
            }
            bsConfiguration.EndEdit();
            // Returns to the target user and rebuilds the visible tab from the copied rows.
            bsConfiguration.Filter = string.Format("UserID={0}", (int)((DataRowView)bsUsers.Current)["ID"]);

            if (tcMain.SelectedTab == tpConfigurations)
            {
                BuildCofigTable();
            }
            else
            {
                BuildTreeMenu();
            }
        }

        private void CmsUsers_Opening(object sender, CancelEventArgs e)
        {
            // Apply stays disabled when nothing has been copied, or when the selected user is the
            // source itself.
            if (CopyUserID == 0)
            {
                tsmiApplyRules.Enabled = false;
            }
            else
                if ((int)((DataRowView)bsUsers.Current)["ID"] == CopyUserID)
                tsmiApplyRules.Enabled = false;
            else
                tsmiApplyRules.Enabled = true;
        }

        private void DgvUsers_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // A right click first makes the clicked row current, so the context menu acts on that
            // user.
            if (e.Button == MouseButtons.Right)
            {
                // RowIndex -1 is the header, and the current row is then left as it was.
                if (e.RowIndex != -1)
                {
                    dgvUsers.CurrentCell = dgvUsers[e.ColumnIndex, e.RowIndex];
                }
                cmsUsers.Show(MousePosition);
            }
            // Runs for every click, so a left click also switches the user shown.
            SelectUser();
        }

        void SelectUser()
        {
            // Filters to the current user and rebuilds only the tab that is visible. The other tab
            // is rebuilt when it is selected.
            bsConfiguration.Filter = string.Format("UserID={0}", (int)((DataRowView)bsUsers.Current)["ID"]);
            if (tcMain.SelectedTab == tpConfigurations)
            {
                BuildCofigTable();
            }
            else
            {
                BuildTreeMenu();
            }
        }

        /// <summary>
        /// The Win32 extended window style that paints the form and its children together through a
        /// back buffer. It cuts flicker while the table and tree are rebuilt.
        /// </summary>
        private const int WS_EX_COMPOSITED = 0x02000000;

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds the flag on top of the styles the base Form asks for.
                cp.ExStyle |= WS_EX_COMPOSITED;
                return cp;
            }
        }

        /// <summary>
        ///Установка доступа по умолчанию для каждого пользователя
        /// </summary>
        void SetDefaultAccess()
        {
            // The role of the current user row decides the role-dependent defaults below.
            int roleId = (int)((DataRowView)bsUsers.Current)["RoleID"];

            // Resets only the rows in the current view, which are the selected user's rows.
            // Nothing is saved until Save is pressed.
            foreach (DataRowView row_i in bsConfiguration)
            {
                //
                // Используем для всех пользователей
                //
                string keyName = row_i["KeyName"].ToString();
                // Keys in this first switch get the same value for every role, and continue skips
                // the role switch for them.
                switch (keyName)
                {
                    case "DialogQuestionCreatePartner":
                    case "DialogQuestionPartner":
                    case "DialogQuestionGood":
                    case "ChangePartner":
                    case "AccessReportZ":
                    case "ChangeBonuses":
                    case "PayCard":
                    case "PrintFP":
                    case "DiscountReceipt":
                    case "AccessDeviceManager":
                    case "ClearOperation":
                    case "DeleteRow":
                        row_i["KeyValue"] = true.ToString();
                        continue;
                    case "DialogQuestionCreateGood":
                    case "NotClose":
                    case "OpenBottle":
                        row_i["KeyValue"] = false.ToString();
                        continue;
                    case "SaveChangePriceInBase":
                        // The string "0" makes BuildCofigTable select the first combo item.
                        row_i["KeyValue"] = "0";
                        continue;
                    case "UserMaxDiscount":
                        row_i["KeyValue"] = "100";
                        continue;
                    case "EnterWithPC":
                        row_i["KeyValue"] = string.Empty;
                        continue;
                    default: break;
                }

                // Role 4 gets the restricted set: editing actions off, and prices, real quantities
                // and other users' orders hidden.
                if (roleId == 4)
                {
                    switch (keyName)
                    {
                        case "ChangePrice":
                        case "ChangeGood":
                        case "OfflinePOS":
                        case "ChangeGroupPositionInShop":
                        case "AccessReportX":
                        case "GoodsStopList":
                        case "ChangeDateDoc":
                        case "ChangeObject":
                        case "RefundClient":
                        case "tsmiChangeDatabase":
                        case "NotPay":
                        case "NotFiscalPrint":
                            row_i["KeyValue"] = "False";
                            break;
                        case "HideGoodPriceIn":
                        case "HideRealQuantity":
                        case "DisplayOrders":
                            row_i["KeyValue"] = "True";
                            break;
                    }
                }
                else
                {
                    // Every other role gets the permissive set. Keys in neither list keep their
                    // stored value.
                    switch (keyName)
                    {
                        case "ChangePrice":
                        case "ChangeGood":
                        case "OfflinePOS":
                        case "AccessReportX":
                        case "GoodsStopList":
                        case "ChangeDateDoc":
                        case "ChangeObject":
                        case "RefundClient":
                        case "tsmiChangeDatabase":
                        case "NotPay":
                        case "NotFiscalPrint":
                            row_i["KeyValue"] = "True";
                            break;
                        case "ChangeGroupPositionInShop":
                            // For example, roleId 1 or 2 gives "True", while roleId 3 gives
                            // "False".
                            row_i["KeyValue"] = (roleId == 1 || roleId == 2) ? "True" : "False";
                            break;
                        case "HideGoodPriceIn":
                        case "HideRealQuantity":
                        case "DisplayOrders":
                            row_i["KeyValue"] = "False";
                            break;
                    }
                }
            }
        }

        private void tsmiDefault_Click(object sender, EventArgs e)
        {
            // Resets the rows, then SelectUser rebuilds the visible tab so the editors show the
            // new values.
            SetDefaultAccess();
            SelectUser();
        }

    }
}
