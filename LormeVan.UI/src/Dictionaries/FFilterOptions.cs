/*
 * A modal dialog for choosing which columns of a dictionary grid take part in search, and for
 * setting the other search options. The constructor stores its arguments, builds the controls and
 * fills the column list from the passed columns. It then overlays any settings that Serializing_v2
 * has stored. Save writes the list and the option controls back under the same storage key and
 * closes the dialog with OK. Cancel closes the dialog through its DialogResult and writes nothing.
 */
using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;

namespace LormeVan.UI.Dictionaries
{
    public class FFilterOptions : Form
    {
        private ECodeDataType typeData;
        private DataGridViewColumnCollection columns;
        /// <summary>
        /// Compared with TypesChanges.ExceptionPartnerListPriceGroups to pick a separate storage
        /// key for the same typeData.
        /// </summary>
        private int typeChange;
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Label label1;
        private CheckBox chbIsFindWithGroups;
        private TableLayoutPanel tlpOptions;
        private Panel pBottomButtons;
        private Button btnCancel;
        private Button btnSave;
        private DataGridView dgvColumns;
        private DataGridViewTextBoxColumn colName;
        private DataGridViewCheckBoxColumn colChecked;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private CheckBox chbIsFindBarcodes;
        private Label lblHelpColumn;
        private GroupBox gbOptions;
        private CheckBox chbIsFindAdvBarcodes;
        private CheckBox chbIsFindBarcodeAttributes;
        private Label lblFindCount;
        private NumericUpDown nudFindCount;
        private CheckBox chbIsResetFilter;
        private CheckBox chbIsBarcodesContains;
        private CheckBox chbIsFindMultipleWords;
        /// <summary>
        /// Holds the ItemAdv rows shown in dgvColumns; Serializing and Deserializing both enumerate
        /// it, so it must be filled before either runs.
        /// </summary>
        private BindingSource bsColumns = new BindingSource();

        public FFilterOptions(ECodeDataType typeData, DataGridViewColumnCollection columns, int typeChange)
        {
            this.typeData = typeData;
            this.columns = columns;
            this.typeChange = typeChange;

            // Order matters: dgvColumns must exist before PreparingCheckedListBox binds it, and
            // the rows must exist before Deserializing sets their IsStatus.
            InitializeComponent();

            PreparingCheckedListBox();
            Deserializing();
        }

        /// <summary>
        /// Builds one ItemAdv per grid column from the column's Name and HeaderText, each created
        /// with true, and binds the list to dgvColumns.
        /// </summary>
        private void PreparingCheckedListBox()
        {
            var bs = new System.Collections.Generic.List<ZalvaLio.Models.ItemAdv>();

            foreach (DataGridViewColumn column in columns)
            {
                switch (column.Name)
                {
                    // The names listed here fall through to a bare break, so they are never
                    // offered as search columns; every other column gets a row.
                    case "ID":
                    case "PrintName":
                    case "IsService":
                    case "ImageData":
                    case "GroupName":
                    case "GroupID":
                    case "IsImage":
                    case "Status":
                    case "RoleID":
                    case "TypeID":
                    case "IsUsed":
                    case "OrganizationID":
                    case "ObjectID":
                    case "Password":
                    case "VatValue":
                    case "IsWeight":
                    case "RecipeID":
                    case "Property":
                    case "TypeGoodFPID":
                    case "PriceGroupID":
                    case "VatGroupName":
                    case "VatGroupID":
                    case "CodeNumber":
                    case "RecipeInfo":
                    case "MeasureAdv":
                    case "VAT":
                    case "MenuGroupID":
                    case "MinQuantity":
                    case "MeasureMain":
                    case "Ratio":
                    case "IsMeasureWeight":
                        break;
                    default:
                        bs.Add(new ZalvaLio.Models.ItemAdv(column.Name, column.HeaderText, true));
                        break;
                }
            }

            bsColumns.DataSource = bs;
            // With auto generation off, the grid shows only colName and colChecked, which are
            // bound to the Name and IsStatus properties.
            dgvColumns.AutoGenerateColumns = false;
            dgvColumns.DataSource = bsColumns;
        }

        private void Serializing()
        {
            try
            {
                // With a typeData of Goods, for example, the key is "FDictionaryGoods", or
                // "FDictionaryGoods_ExceptionPartnerListPriceGroups" for that change type.
                // Deserializing builds the key with the same expression, and the two must match.
                var nameFormTypeChange = typeChange == (int)TypesChanges.ExceptionPartnerListPriceGroups ? 
                    "FDictionary" + typeData + "_" + TypesChanges.ExceptionPartnerListPriceGroups : 
                    "FDictionary" + typeData;

                // An existing record is loaded first, so FormDictionary fields that this dialog
                // does not touch keep their stored values; only a missing record starts empty.
                if (!Serializing_v2.Load(nameFormTypeChange, out SerializationData serializationData))
                    serializationData = new SerializationData { FormDictionary = new FormDictionary() };

                // The list is replaced rather than appended to, so columns that are now unchecked
                // drop out.
                serializationData.FormDictionary.ColumnsForFilter = new System.Collections.Generic.List<string>();

                foreach (ZalvaLio.Models.ItemAdv column in bsColumns)
                    if (column.IsStatus)
                    {
                        serializationData.FormDictionary.ColumnsForFilter.Add(column.ID);
                    }

                serializationData.FormDictionary.IsFindBarcodes = this.chbIsFindBarcodes.Checked;
                serializationData.FormDictionary.IsFindWithGroups = this.chbIsFindWithGroups.Checked;
                serializationData.FormDictionary.IsFindAdvBarcodes = this.chbIsFindAdvBarcodes.Checked;
                serializationData.FormDictionary.IsFindBarcodeAttributes = this.chbIsFindBarcodeAttributes.Checked;
                serializationData.FormDictionary.IsBarcodesContains = this.chbIsBarcodesContains.Checked;
                serializationData.FormDictionary.IsFindMultipleWords = this.chbIsFindMultipleWords.Checked;
                // nudFindCount is limited to 10..5000, so the conversion always fits in an int.
                serializationData.FormDictionary.FindCount = Convert.ToInt32(this.nudFindCount.Value);
                serializationData.FormDictionary.IsResetFilter = this.chbIsResetFilter.Checked;

                Serializing_v2.Save(nameFormTypeChange, serializationData, false);
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed; btnSave_Click still closes the dialog with
                // OK.
                AppLogs.MessageLog(ex, "FFilterOptions.Serializing", ELogStatus.Error, false, true);
            }
        }

        private void Deserializing()
        {
            try
            {
                var nameFormTypeChange = typeChange == (int)TypesChanges.ExceptionPartnerListPriceGroups ?
                   "FDictionary" + typeData  + "_" + TypesChanges.ExceptionPartnerListPriceGroups :
                   "FDictionary" + typeData;

                // With nothing stored, the designer defaults stay: all rows as constructed, every
                // option unchecked and FindCount at 1000.
                if (!Serializing_v2.Load(nameFormTypeChange, out SerializationData serializationData))
                    return;

                foreach (ZalvaLio.Models.ItemAdv column in bsColumns)
                {
                    // A row ends up checked only when its ID is in the stored list, so columns
                    // missing from that list, including newly added ones, come out unchecked.
                    column.IsStatus = serializationData.FormDictionary.ColumnsForFilter.Any(col => col == column.ID);
                }

                this.chbIsFindBarcodes.Checked = serializationData.FormDictionary.IsFindBarcodes;
                this.chbIsFindWithGroups.Checked = serializationData.FormDictionary.IsFindWithGroups;
                this.chbIsFindAdvBarcodes.Checked = serializationData.FormDictionary.IsFindAdvBarcodes;
                this.chbIsFindBarcodeAttributes.Checked = serializationData.FormDictionary.IsFindBarcodeAttributes;
                this.chbIsBarcodesContains.Checked = serializationData.FormDictionary.IsBarcodesContains;
                this.chbIsFindMultipleWords.Checked = serializationData.FormDictionary.IsFindMultipleWords;

                this.chbIsResetFilter.Checked = serializationData.FormDictionary.IsResetFilter;
                // A stored value outside 10..5000 makes this assignment throw, and the exception
                // is logged; all settings above are already applied by then.
                this.nudFindCount.Value = serializationData.FormDictionary.FindCount;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "FFilterOptions.Deserializing", ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Setting DialogResult to OK closes the modal dialog once the settings are stored and the
        /// change is logged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Serializing();
            ApplicationLog.Add("Изменены настройки поиска-фильтров для справочника.");
            this.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FFilterOptions));
            this.tlpMain = new TableLayoutPanel();
            this.pBottomButtons = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.label1 = new Label();
            this.dgvColumns = new DataGridView();
            this.colName = new DataGridViewTextBoxColumn();
            this.colChecked = new DataGridViewCheckBoxColumn();
            this.lblHelpColumn = new Label();
            this.gbOptions = new GroupBox();
            this.tlpOptions = new TableLayoutPanel();
            this.chbIsFindBarcodes = new CheckBox();
            this.chbIsFindAdvBarcodes = new CheckBox();
            this.chbIsFindBarcodeAttributes = new CheckBox();
            this.lblFindCount = new Label();
            this.nudFindCount = new NumericUpDown();
            this.chbIsResetFilter = new CheckBox();
            this.chbIsFindWithGroups = new CheckBox();
            this.chbIsBarcodesContains = new CheckBox();
            this.dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            this.chbIsFindMultipleWords = new CheckBox();
            this.tlpMain.SuspendLayout();
            this.pBottomButtons.SuspendLayout();
            ((ISupportInitialize)(this.dgvColumns)).BeginInit();
            this.gbOptions.SuspendLayout();
            this.tlpOptions.SuspendLayout();
            ((ISupportInitialize)(this.nudFindCount)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tlpMain.Controls.Add(this.pBottomButtons, 0, 3);
            this.tlpMain.Controls.Add(this.label1, 0, 0);
            this.tlpMain.Controls.Add(this.dgvColumns, 0, 1);
            this.tlpMain.Controls.Add(this.lblHelpColumn, 0, 2);
            this.tlpMain.Controls.Add(this.gbOptions, 1, 0);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 4;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 34F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpMain.Size = new Size(627, 441);
            this.tlpMain.TabIndex = 0;
            // 
            // pBottomButtons
            // 
            this.pBottomButtons.BackColor = Color.White;
            this.pBottomButtons.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottomButtons, 2);
            this.pBottomButtons.Controls.Add(this.btnCancel);
            this.pBottomButtons.Controls.Add(this.btnSave);
            this.pBottomButtons.Dock = DockStyle.Fill;
            this.pBottomButtons.Location = new Point(0, 391);
            this.pBottomButtons.Margin = new Padding(0);
            this.pBottomButtons.Name = "pBottomButtons";
            this.pBottomButtons.Size = new Size(627, 50);
            this.pBottomButtons.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.DimGray;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(495, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(128, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = Color.DarkOrange;
            this.btnSave.FlatAppearance.BorderSize = 0;
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnSave.ForeColor = Color.White;
            this.btnSave.Location = new Point(2, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(128, 44);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Сохранить";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(307, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "Поиск";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dgvColumns
            // 
            this.dgvColumns.AllowUserToAddRows = false;
            this.dgvColumns.AllowUserToDeleteRows = false;
            this.dgvColumns.AllowUserToOrderColumns = true;
            this.dgvColumns.AllowUserToResizeColumns = false;
            this.dgvColumns.AllowUserToResizeRows = false;
            this.dgvColumns.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvColumns.Columns.AddRange(new DataGridViewColumn[] {
            this.colName,
            this.colChecked});
            this.dgvColumns.Dock = DockStyle.Fill;
            this.dgvColumns.Location = new Point(3, 23);
            this.dgvColumns.Margin = new Padding(3, 3, 3, 0);
            this.dgvColumns.MultiSelect = false;
            this.dgvColumns.Name = "dgvColumns";
            this.dgvColumns.RowHeadersVisible = false;
            this.dgvColumns.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvColumns.Size = new Size(307, 334);
            this.dgvColumns.TabIndex = 14;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "Название";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colChecked
            // 
            this.colChecked.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            this.colChecked.DataPropertyName = "IsStatus";
            this.colChecked.HeaderText = "";
            this.colChecked.Name = "colChecked";
            this.colChecked.Width = 5;
            // 
            // lblHelpColumn
            // 
            this.lblHelpColumn.BackColor = Color.Tomato;
            this.lblHelpColumn.BorderStyle = BorderStyle.FixedSingle;
            this.lblHelpColumn.Dock = DockStyle.Fill;
            this.lblHelpColumn.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblHelpColumn.ForeColor = Color.White;
            this.lblHelpColumn.Location = new Point(3, 357);
            this.lblHelpColumn.Margin = new Padding(3, 0, 3, 3);
            this.lblHelpColumn.Name = "lblHelpColumn";
            this.lblHelpColumn.Size = new Size(307, 31);
            this.lblHelpColumn.TabIndex = 15;
            this.lblHelpColumn.Text = "Чем меньше данных выбрано тем быстрее осуществляется поиск";
            this.lblHelpColumn.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.tlpOptions);
            this.gbOptions.Dock = DockStyle.Fill;
            this.gbOptions.Location = new Point(316, 3);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Padding = new Padding(3, 0, 3, 0);
            this.tlpMain.SetRowSpan(this.gbOptions, 3);
            this.gbOptions.Size = new Size(308, 385);
            this.gbOptions.TabIndex = 16;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Опции";
            // 
            // tlpOptions
            // 
            this.tlpOptions.ColumnCount = 1;
            this.tlpOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpOptions.Controls.Add(this.chbIsFindBarcodes, 0, 1);
            this.tlpOptions.Controls.Add(this.chbIsFindAdvBarcodes, 0, 2);
            this.tlpOptions.Controls.Add(this.chbIsFindBarcodeAttributes, 0, 3);
            this.tlpOptions.Controls.Add(this.lblFindCount, 0, 6);
            this.tlpOptions.Controls.Add(this.nudFindCount, 0, 7);
            this.tlpOptions.Controls.Add(this.chbIsResetFilter, 0, 8);
            this.tlpOptions.Controls.Add(this.chbIsFindWithGroups, 0, 0);
            this.tlpOptions.Controls.Add(this.chbIsBarcodesContains, 0, 4);
            this.tlpOptions.Controls.Add(this.chbIsFindMultipleWords, 0, 5);
            this.tlpOptions.Dock = DockStyle.Fill;
            this.tlpOptions.Location = new Point(3, 13);
            this.tlpOptions.Margin = new Padding(0);
            this.tlpOptions.Name = "tlpOptions";
            this.tlpOptions.RowCount = 10;
            this.tlpOptions.RowStyles.Add(new RowStyle());
            this.tlpOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpOptions.RowStyles.Add(new RowStyle());
            this.tlpOptions.RowStyles.Add(new RowStyle());
            this.tlpOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 56F));
            this.tlpOptions.RowStyles.Add(new RowStyle());
            this.tlpOptions.RowStyles.Add(new RowStyle());
            this.tlpOptions.RowStyles.Add(new RowStyle());
            this.tlpOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 36F));
            this.tlpOptions.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpOptions.Size = new Size(302, 372);
            this.tlpOptions.TabIndex = 4;
            // 
            // chbIsFindBarcodes
            // 
            this.chbIsFindBarcodes.Dock = DockStyle.Fill;
            this.chbIsFindBarcodes.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsFindBarcodes.Location = new Point(3, 26);
            this.chbIsFindBarcodes.Name = "chbIsFindBarcodes";
            this.chbIsFindBarcodes.Size = new Size(296, 44);
            this.chbIsFindBarcodes.TabIndex = 1;
            this.chbIsFindBarcodes.Text = "Искать только среди штрихкодов, если искомое значение числовое и длина больше 8 символов";
            this.chbIsFindBarcodes.UseVisualStyleBackColor = true;
            // 
            // chbIsFindAdvBarcodes
            // 
            this.chbIsFindAdvBarcodes.Dock = DockStyle.Fill;
            this.chbIsFindAdvBarcodes.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsFindAdvBarcodes.Location = new Point(3, 76);
            this.chbIsFindAdvBarcodes.Name = "chbIsFindAdvBarcodes";
            this.chbIsFindAdvBarcodes.Size = new Size(296, 17);
            this.chbIsFindAdvBarcodes.TabIndex = 2;
            this.chbIsFindAdvBarcodes.Text = "Искать в дополнительных штрихкодах";
            this.chbIsFindAdvBarcodes.UseVisualStyleBackColor = true;
            // 
            // chbIsFindBarcodeAttributes
            // 
            this.chbIsFindBarcodeAttributes.Dock = DockStyle.Fill;
            this.chbIsFindBarcodeAttributes.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsFindBarcodeAttributes.Location = new Point(3, 99);
            this.chbIsFindBarcodeAttributes.Name = "chbIsFindBarcodeAttributes";
            this.chbIsFindBarcodeAttributes.Size = new Size(296, 17);
            this.chbIsFindBarcodeAttributes.TabIndex = 3;
            this.chbIsFindBarcodeAttributes.Text = "Искать в штрихкодах характеристик";
            this.chbIsFindBarcodeAttributes.UseVisualStyleBackColor = true;
            // 
            // lblFindCount
            // 
            this.lblFindCount.Dock = DockStyle.Fill;
            this.lblFindCount.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblFindCount.Location = new Point(3, 198);
            this.lblFindCount.Name = "lblFindCount";
            this.lblFindCount.Size = new Size(296, 23);
            this.lblFindCount.TabIndex = 4;
            this.lblFindCount.Text = "Максимальное кол-во результатов поиска";
            this.lblFindCount.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // nudFindCount
            // 
            this.nudFindCount.BorderStyle = BorderStyle.FixedSingle;
            this.nudFindCount.Dock = DockStyle.Fill;
            this.nudFindCount.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.nudFindCount.Location = new Point(3, 224);
            this.nudFindCount.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.nudFindCount.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudFindCount.Name = "nudFindCount";
            this.nudFindCount.Size = new Size(296, 21);
            this.nudFindCount.TabIndex = 5;
            this.nudFindCount.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // chbIsResetFilter
            // 
            this.chbIsResetFilter.Dock = DockStyle.Fill;
            this.chbIsResetFilter.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsResetFilter.Location = new Point(3, 251);
            this.chbIsResetFilter.Name = "chbIsResetFilter";
            this.chbIsResetFilter.Size = new Size(296, 30);
            this.chbIsResetFilter.TabIndex = 6;
            this.chbIsResetFilter.Text = "Сбрасывать значение поиска после выбора позиции при подборе";
            this.chbIsResetFilter.UseVisualStyleBackColor = true;
            // 
            // chbIsFindWithGroups
            // 
            this.chbIsFindWithGroups.Dock = DockStyle.Fill;
            this.chbIsFindWithGroups.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsFindWithGroups.Location = new Point(3, 3);
            this.chbIsFindWithGroups.Name = "chbIsFindWithGroups";
            this.chbIsFindWithGroups.Size = new Size(296, 17);
            this.chbIsFindWithGroups.TabIndex = 0;
            this.chbIsFindWithGroups.Text = "Искать только в выбранной группе";
            this.chbIsFindWithGroups.UseVisualStyleBackColor = true;
            // 
            // chbIsBarcodesContains
            // 
            this.chbIsBarcodesContains.AutoSize = true;
            this.chbIsBarcodesContains.Dock = DockStyle.Fill;
            this.chbIsBarcodesContains.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsBarcodesContains.Location = new Point(3, 122);
            this.chbIsBarcodesContains.Name = "chbIsBarcodesContains";
            this.chbIsBarcodesContains.Size = new Size(296, 50);
            this.chbIsBarcodesContains.TabIndex = 7;
            this.chbIsBarcodesContains.Text = "Использовать частичное совпадение для поиска по штрихкодам (нет проверки на длину и на число)";
            this.chbIsBarcodesContains.UseVisualStyleBackColor = true;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.DataPropertyName = "Name";
            this.dataGridViewTextBoxColumn1.HeaderText = "Название";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // chbIsFindMultipleWords
            // 
            this.chbIsFindMultipleWords.Dock = DockStyle.Fill;
            this.chbIsFindMultipleWords.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbIsFindMultipleWords.Location = new Point(3, 178);
            this.chbIsFindMultipleWords.Name = "chbIsFindMultipleWords";
            this.chbIsFindMultipleWords.Size = new Size(296, 17);
            this.chbIsFindMultipleWords.TabIndex = 8;
            this.chbIsFindMultipleWords.Text = "Искать по нескольким словам";
            this.chbIsFindMultipleWords.UseVisualStyleBackColor = true;
            // 
            // FFilterOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(627, 441);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FFilterOptions";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Настройки фильтров";
            this.tlpMain.ResumeLayout(false);
            this.pBottomButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.dgvColumns)).EndInit();
            this.gbOptions.ResumeLayout(false);
            this.tlpOptions.ResumeLayout(false);
            this.tlpOptions.PerformLayout();
            ((ISupportInitialize)(this.nudFindCount)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
