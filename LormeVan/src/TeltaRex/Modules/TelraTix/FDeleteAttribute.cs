/*
 * Lets an operator scan barcodes of goods variants into a list, then delete those variants from
 * the database together with their stock operations and images. Each Enter in the search box looks
 * the code up through GetAttribute and appends a single match to the string table DT, which the
 * grid shows through Bs. Unknown codes, codes with several matches and repeated scans are
 * rejected. The remove button runs RemoveGood, which asks for confirmation and calls DelAttribute
 * three times per listed row inside one scope. The dialog closes with OK only when every row was
 * removed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using System.Data.SqlClient;

namespace LormeVan.TeltaRex.Modules.TelraTix
{
    public class FDeleteAttribute : Form
    {
        private TableLayoutPanel tlpMain;
        private DataGridView dgvAttributes;
        private TextBox tbSearch;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnRemove;
        private DataGridViewImageColumn Del;
        private DataGridViewTextBoxColumn GAID;
        private DataGridViewTextBoxColumn DisaplayName;
        private DataGridViewTextBoxColumn Value;
        private DataGridViewTextBoxColumn GAbarcode;

        DataSet Ds = new DataSet();
        BindingSource Bs = new BindingSource();
        /// <summary>
        /// Holds the scanned list and is the only source Bs and the grid see; its columns are
        /// created in FDeleteAttribute_Load without a type, so every value is stored as a string.
        /// </summary>
        DataTable DT = new DataTable();

        private IContainer components = null;

        public FDeleteAttribute(DataSet dsGlobalData = null)
        {
            // This replaces the empty DataSet created by the field initializer, so Ds is null when
            // no argument is passed.
            Ds = dsGlobalData;
            InitializeComponent();
        }

        private void FDeleteAttribute_Load(object sender, EventArgs e)
        {
            // These names must match the DataPropertyName values of the grid columns, or the bound
            // cells stay empty.
            DT.Columns.Add("GaID");
            DT.Columns.Add("DisplayName");
            DT.Columns.Add("Value");
            DT.Columns.Add("GaBarcode");

            // Binding through Bs lets RemoveGood enumerate rows as DataRowView and lets
            // TbSearch_KeyUp search them with Find.
            Bs.DataSource = DT;
            dgvAttributes.DataSource = Bs;
        }

        private bool RemoveGood()
        {
            // Answering No returns false, which btnRemove_Click reports with the same failure
            // message as a failed delete.
            if (MessageBox.Show("Действие необратимо! Вы действительно хотите удалить товары?", "Внимание",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return false;

            // All deletes for all rows run inside this one scope, and each DelAttribute call opens
            // its own connection within it; leaving the block without scope.Complete(), as the
            // early return does, does not commit the scope.
            using (var scope = TransactionBuilder.CreateReadUncommitted())
            {
                // GaID was stored as text, for example "15", and is parsed back to the integer 15
                // before the deletes.
                foreach (DataRowView item in Bs)
                {
                    // Each listed variant goes through three deletes in this order: stock
                    // operations, the variant row, then its images. If the variant row delete
                    // removes no rows, the method returns false at once and the remaining rows
                    // are not processed.
                    int AttributeID = Convert.ToInt32(item["GaID"]);

                    // delete operations
                    DelAttribute("Operations", "AttributeID", AttributeID);
                    // delete Attribute
                    if (DelAttribute("GoodsAttributes", "ID", AttributeID) == 0) return false;
                    // delete Images
                    DelAttribute("GoodsImages", "AttributeID", AttributeID);
                    ApplicationLog.AddRecord($"Характеристика [{AttributeID.ToString()}] с штрих кодом {item["GaBarcode"].ToString()} был удален из таблицы изображений.", ELogStatus.Information, "ТоргСток приемка");
                }
                // This is reached only when every listed row's variant row was deleted.
                scope.Complete();
            }
            // The scan list is cleared only after a full pass, so a failed run leaves it on
            // screen.
            DT.Rows.Clear();
            return true;
        }

        /// <summary>
        /// Returns null on a SqlException after logging it, and an empty table when the barcode
        /// matches nothing. The left join keeps variants whose good row is missing, with a null
        /// display name.
        /// </summary>
        public static DataTable GetAttribute(string Barcode)
        {
            // This local table is new for each call and does not touch the form's DT field.
            DataTable DT = new DataTable();
            string strCon = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection sqlCon = new SqlConnection(strCon))
                {
                    sqlCon.Open();
                    // The column order of this select sets the positions TbSearch_KeyUp reads: 0
                    // is the id, 1 the display name, 2 the value, 3 the barcode.
                    SqlDataAdapter da = new SqlDataAdapter(
                        "Select ga.ID as [GAID], Displayname, Value, ga.Barcode as [GaBarcode] from GoodsAttributes ga left join goods g on ga.GoodID = g.ID " +
                        " where ga.Barcode = @Barcode", sqlCon);
                    // A null barcode is sent as DBNull.
                    da.SelectCommand.Parameters.AddWithValue("@Barcode", (object)Barcode ?? DBNull.Value);
                    da.Fill(DT);
                }
                return DT;
            }
            catch (SqlException SE)
            {
                AppLogs.MessageLog(SE, "", ELogStatus.Debug, false, true);
                return null;
            }
        }

        /// <summary>
        /// Returns the number of deleted rows. It also returns 0 when a SqlException is caught, so
        /// callers cannot tell "nothing matched" from "query failed".
        /// </summary>
        public static int DelAttribute(string Tablename, string Param, int AttributeID)
        {
            int Res = 0;
            string strCon = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection sqlCon = new SqlConnection(strCon))
                {
                    sqlCon.Open();
                    // The table and column names come only from the constant arguments in
                    // RemoveGood, and the id is an int.
                    SqlCommand sqlCommand = new SqlCommand($"DELETE FROM {Tablename} WHERE {Param} = {AttributeID}", sqlCon);
                    // ExecuteNonQuery returns the affected row count, so a delete that matches
                    // nothing gives 0.
                    Res = sqlCommand.ExecuteNonQuery();
                    return Res;
                }
            }
            catch (SqlException SE)
            {
                AppLogs.MessageLog(SE, "", ELogStatus.Debug, false, true);
                return Res;
            }
        }

        private void TbSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the Enter key starts a lookup; other keys just edit the text.
            if (e.KeyCode != Keys.Return) return;
            // The box text is passed as is, including any spaces, as the barcode parameter.
            DataTable DTRes = GetAttribute(tbSearch.Text);
            // A query failure has already been logged, so this just stops without a message.
            if (DTRes == null) return;
            int cntRows = DTRes.Rows.Count;
            // With several matches the barcode cannot pick out one variant to delete, so nothing
            // is added in that case either.
            if (cntRows == 0)
                MessageBox.Show("Товар не найден", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else if (cntRows > 1)
                AppLogs.MessageLog($"С таким ШК найдено несколько товаров. Обратитесь к специалисту.", ELogStatus.Information, showMessage: true);
            else if (cntRows == 1)
            {
                DataRow dr = DTRes.Rows[0];
                int idx = 0;
                // find item in table
                idx = Bs.Find("GaBarcode", dr[3].ToString());
                if (idx != -1)
                {
                    MessageBox.Show("ШК считан повторно. Товар уже добавлен", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Values are copied as strings; a null display name from the left join becomes an
                // empty string, because DBNull.ToString() returns an empty string.
                DT.Rows.Add(dr[0].ToString(), dr[1].ToString(), dr[2].ToString(), dr[3].ToString());
                // The box is cleared only after a row is added, so the scanned code stays visible
                // after an error.
                tbSearch.Clear();
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (RemoveGood() == false)
            {
                // Shown both when the user declines the confirmation and when a variant row delete
                // removes nothing.
                AppLogs.MessageLog($"Не удалось удалить характеристики товаров", ELogStatus.Information, showMessage: true);
            }
            else
            {
                AppLogs.MessageLog("Выполнение удаление характеристик", ELogStatus.Information);
                // Setting DialogResult closes the modal dialog with OK. This happens only after a
                // successful removal.
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, then the base form disposes its child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the search box sits in a 27-pixel top row, the grid fills the middle
        /// row and the button panel takes a 54-pixel bottom row. The cancel button closes the
        /// dialog with Cancel through its DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FDeleteAttribute));
            tlpMain = new TableLayoutPanel();
            pBottomButtons = new Panel();
            btnCancel = new Button();
            btnRemove = new Button();
            dgvAttributes = new DataGridView();
            Del = new DataGridViewImageColumn();
            GAID = new DataGridViewTextBoxColumn();
            DisaplayName = new DataGridViewTextBoxColumn();
            Value = new DataGridViewTextBoxColumn();
            GAbarcode = new DataGridViewTextBoxColumn();
            tbSearch = new TextBox();
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            tlpMain.SuspendLayout();
            pBottomButtons.SuspendLayout();
            ((ISupportInitialize)dgvAttributes).BeginInit();
            SuspendLayout();
            // 
            // tlpMain
            // 
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tlpMain.Controls.Add(pBottomButtons, 0, 2);
            tlpMain.Controls.Add(dgvAttributes, 0, 1);
            tlpMain.Controls.Add(tbSearch, 0, 0);
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Location = new Point(0, 0);
            tlpMain.Margin = new Padding(2, 2, 2, 2);
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 3;
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 27F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            tlpMain.Size = new Size(600, 394);
            tlpMain.TabIndex = 2;
            // 
            // pBottomButtons
            // 
            pBottomButtons.BackColor = Color.White;
            pBottomButtons.Controls.Add(btnCancel);
            pBottomButtons.Controls.Add(btnRemove);
            pBottomButtons.Dock = DockStyle.Fill;
            pBottomButtons.Location = new Point(0, 340);
            pBottomButtons.Margin = new Padding(0);
            pBottomButtons.Name = "pBottomButtons";
            pBottomButtons.Size = new Size(600, 54);
            pBottomButtons.TabIndex = 13;
            // 
            // btnCancel
            // 
            btnCancel.BackColor = Color.Gray;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.FlatAppearance.BorderSize = 0;
            btnCancel.FlatStyle = FlatStyle.Flat;
            btnCancel.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnCancel.ForeColor = Color.White;
            btnCancel.Location = new Point(3, 4);
            btnCancel.Margin = new Padding(3, 4, 3, 4);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(182, 47);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Отмена";
            btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnRemove
            // 
            btnRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnRemove.BackColor = Color.ForestGreen;
            btnRemove.FlatAppearance.BorderSize = 0;
            btnRemove.FlatStyle = FlatStyle.Flat;
            btnRemove.Font = new Font("Verdana", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            btnRemove.ForeColor = Color.White;
            btnRemove.Location = new Point(415, 4);
            btnRemove.Margin = new Padding(3, 4, 3, 4);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(182, 47);
            btnRemove.TabIndex = 12;
            btnRemove.Text = "Удалить и закрыть";
            btnRemove.UseVisualStyleBackColor = false;
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // dgvAttributes
            // 
            dgvAttributes.AllowUserToAddRows = false;
            dgvAttributes.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvAttributes.Columns.AddRange(new DataGridViewColumn[] { Del, GAID, DisaplayName, Value, GAbarcode });
            dgvAttributes.Dock = DockStyle.Fill;
            dgvAttributes.Location = new Point(2, 29);
            dgvAttributes.Margin = new Padding(2, 2, 2, 2);
            dgvAttributes.Name = "dgvAttributes";
            dgvAttributes.RowHeadersWidth = 51;
            dgvAttributes.Size = new Size(596, 309);
            dgvAttributes.TabIndex = 2;
            // 
            // Del
            // 
            Del.HeaderText = "#";
            Del.MinimumWidth = 6;
            Del.Name = "Del";
            Del.ReadOnly = true;
            Del.Visible = false;
            Del.Width = 125;
            // 
            // GAID
            // 
            GAID.DataPropertyName = "GaID";
            GAID.HeaderText = "GAID";
            GAID.MinimumWidth = 6;
            GAID.Name = "GAID";
            GAID.ReadOnly = true;
            GAID.Visible = false;
            GAID.Width = 125;
            // 
            // DisaplayName
            // 
            DisaplayName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            DisaplayName.DataPropertyName = "DisplayName";
            DisaplayName.HeaderText = "Имя";
            DisaplayName.MinimumWidth = 6;
            DisaplayName.Name = "DisaplayName";
            DisaplayName.ReadOnly = true;
            // 
            // Value
            // 
            Value.DataPropertyName = "Value";
            Value.HeaderText = "Вес";
            Value.MinimumWidth = 6;
            Value.Name = "Value";
            Value.ReadOnly = true;
            Value.Width = 125;
            // 
            // GAbarcode
            // 
            GAbarcode.DataPropertyName = "GaBarcode";
            GAbarcode.HeaderText = "Штрих код";
            GAbarcode.MinimumWidth = 6;
            GAbarcode.Name = "GAbarcode";
            GAbarcode.ReadOnly = true;
            GAbarcode.Width = 125;
            // 
            // tbSearch
            // 
            tbSearch.BorderStyle = BorderStyle.FixedSingle;
            tbSearch.Dock = DockStyle.Fill;
            tbSearch.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, 204);
            tbSearch.Location = new Point(2, 2);
            tbSearch.Margin = new Padding(2, 2, 2, 2);
            tbSearch.Name = "tbSearch";
            tbSearch.Size = new Size(596, 22);
            tbSearch.TabIndex = 1;
            tbSearch.KeyUp += new KeyEventHandler(TbSearch_KeyUp);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "GaID";
            dataGridViewTextBoxColumn1.HeaderText = "GAID";
            dataGridViewTextBoxColumn1.MinimumWidth = 6;
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Visible = false;
            dataGridViewTextBoxColumn1.Width = 125;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "DisplayName";
            dataGridViewTextBoxColumn2.HeaderText = "Имя";
            dataGridViewTextBoxColumn2.MinimumWidth = 6;
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.ReadOnly = true;
            dataGridViewTextBoxColumn2.Width = 125;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "Value";
            dataGridViewTextBoxColumn3.HeaderText = "Вес";
            dataGridViewTextBoxColumn3.MinimumWidth = 6;
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Width = 125;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "GaBarcode";
            dataGridViewTextBoxColumn4.HeaderText = "Штрих код";
            dataGridViewTextBoxColumn4.MinimumWidth = 6;
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Width = 125;
            // 
            // FDeleteAttribute
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(600, 394);
            Controls.Add(tlpMain);
            Icon = (Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            Margin = new Padding(2, 2, 2, 2);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FDeleteAttribute";
            Text = "Удаление ошибочных этикеток";
            Load += new EventHandler(FDeleteAttribute_Load);
            tlpMain.ResumeLayout(false);
            tlpMain.PerformLayout();
            pBottomButtons.ResumeLayout(false);
            ((ISupportInitialize)dgvAttributes).EndInit();
            ResumeLayout(false);
        }
    }
}
