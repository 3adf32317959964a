/*
 * Lets the user pick an object and a cut-off date, then replaces that object's operations up to
 * the date with balance rows. The constructor binds the object list to bsObjects, and the combo
 * box shows it. The OK button and F9 both run Apply. Apply reads the selected object from
 * bsObjects, the date from dtpOperations and the checkbox state from chbClearLog. It builds a
 * table of new rows, then deletes the old data and inserts the rows in one transaction. Cancel and
 * Escape log the exit and set DialogResult to Cancel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Modal dialog that closes the accounting period for one selected object. It sets DialogResult
    /// to OK only after the closing commits, and to Cancel on cancel or Escape.
    /// </summary>
    public class FClosePeriod : Form
    {
        private Panel pBottom;
        private Button btnCancel;
        private Button btnOK;
        private TableLayoutPanel tlpMain;
        private Label lblDescription;
        private Panel pMain;
        private Label lblObject;
        private ComboBox cbObjects;
        /// <summary>
        /// Its Checked value goes straight to Operations.ClosePeriod inside the transaction.
        /// </summary>
        private CheckBox chbClearLog;
        private Label lblDate;
        /// <summary>
        /// Its Value is the cut-off date. It selects operations, bounds the deletion, becomes the
        /// new document date and appears in the success log.
        /// </summary>
        private DateTimePicker dtpOperations;
        private Label lblAttention;
        private TableLayoutPanel tlpInfo;
        private Label label1;
        private IContainer components = null;

        /// <summary>
        /// Shared by the combo box and Apply. Apply casts Current to DataRowView, so the list from
        /// Object_v2.GetObjects must hold such rows, or the cast throws into Apply's catch.
        /// </summary>
        private BindingSource bsObjects = new BindingSource();
        public FClosePeriod()
        {
            InitializeComponent();

            bsObjects.DataSource = Object_v2.GetObjects();
            // Binding the combo box to the same BindingSource keeps bsObjects.Current on the row
            // the user selects.
            cbObjects.DataSource = bsObjects;
            cbObjects.DisplayMember = "DisplayName";
            cbObjects.ValueMember = "ID";

            ApplicationLog.AddRecord("Открыто окно закрытия периода", ELogStatus.Information, "TeltaRex Commerce");
        }

        /// <summary>
        /// btnOK has no DialogResult in the designer, so a click does not close the form by itself.
        /// Only a successful Apply does.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Apply();
        }

        /// <summary>
        /// Shared by the OK button and F9. Every exit except a full success leaves the dialog open
        /// with DialogResult unchanged.
        /// </summary>
        private void Apply()
        {
            try
            {
                // Each of the three prompts must be answered Yes. Any other answer returns before
                // anything is read or written.
                if (MessageBox.Show("Вы действительно хотите выполнить закрытие периода?", "Закрытие периода", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != DialogResult.Yes) return;

                if (MessageBox.Show("Отменить закрытие не возможно вы точно-точно хотите это сделать?", "Закрытие периода", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != DialogResult.Yes) return;

                if (MessageBox.Show("Это последнее предупреждение! Выполнить закрытие периода?", "Закрытие периода", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != DialogResult.Yes) return;

                AppLogs.MessageLog("Трижды подтверждено закрытие периода", ELogStatus.Warning, false);

                Object_v2 obj = new Object_v2();
                // Reads the ID from the current row of the binding source, so an object must be
                // selected. If none is, the exception goes to the catch below.
                obj.ID = (int)((DataRowView)bsObjects.Current)["ID"];
                obj.Find(bsObjects, string.Empty);

                List<Operation> operationsForClosePeriod;
                // The list comes back through the out parameter. If it is null, the Count check
                // below throws into the catch.
                Operations.GetQuantity(dtpOperations.Value, obj.ID, out operationsForClosePeriod);
                // If there are no operations up to the chosen date, nothing is deleted or written.
                if (operationsForClosePeriod.Count == 0)
                {
                    AppLogs.MessageLog("Нет данных по операциям за выбранный период", ELogStatus.Information, true);
                    return;
                }

                MethodsOperations methodsOperations = new MethodsOperations();
                DataTable dtOperations = null;
                // dtOperations goes in as null, so the table filled below is whatever this call
                // assigns to it.
                methodsOperations.GetDataTableOperations(ref dtOperations);

                // Accumulated by reference across every AddRowTableOperations call. This method
                // does not read it afterwards.
                decimal totalDocument = 0;

                OperationData operationData = new OperationData();
                // The same type value is passed to MaxDocNumber below, so the document number is
                // looked up for this object and this type.
                operationData.TypeOperation = 4;
                operationData.Object = obj;
                operationData.Partner = new Partner_v3();
                // The cut-off date doubles as the date of the generated document.
                operationData.CurrentDocDate = dtpOperations.Value;
                operationData.Note = "Закрытие периода";

                // Taken once before the loop, so every row added below carries the same document
                // number.
                int docNumber = Operations.MaxDocNumber(obj.ID, operationData.TypeOperation);

                foreach (Operation op in operationsForClosePeriod)
                {
                    //Операции с нулевым количеством нам не интересны.
                    //Таких операций в любом случае не может быть, но на всякий случай оставим проверку.
                    if (op.Quantity <= 0)
                        continue;

                    // Each operation with a positive quantity adds two rows in this order. The
                    // first has quantity 0 and -1 in the sixth and seventh arguments. The second
                    // has op.Quantity and 1. For example, 3 qualifying operations give 6 rows.
                    methodsOperations.AddRowTableOperations(dtOperations, ref totalDocument, operationData, op, 
                        docNumber, 0, -1, "");

                    methodsOperations.AddRowTableOperations(dtOperations, ref totalDocument, operationData, op,
                        docNumber, op.Quantity, 1, "");
                }

                // Deleting old operations and inserting the balance rows succeed or fail together.
                // An early return skips Complete, so disposing the scope rolls both back.
                using (TransactionScope ts = TransactionBuilder.CreateReadUncommitted())
                {
                    // The checkbox decides whether the action journal is cleared along with the
                    // operations.
                    if (!Operations.ClosePeriod(obj.ID, dtpOperations.Value, chbClearLog.Checked))
                        return;

                    // If either call returns false, the method exits without a message of its own
                    // and without Complete, so the deletion is rolled back.
                    if (!Operations.NewOperation(dtOperations))
                        return;

                    // Complete only marks the scope; the commit happens when the using block
                    // disposes it.
                    ts.Complete();
                }

                // Logged only after the transaction has been completed.
                ApplicationLog.AddRecord(AppLogs.MessageLog($"Выполнено закрытие периода по объекту [{obj.DisplayName}]({obj.ID}) до даты {dtpOperations.Value.ToShortDateString()}(включительно).",
                    ELogStatus.Information, true), ELogStatus.Information, "TeltaRex Commerce");

                // On a modally shown form, setting DialogResult closes it.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // An error is logged and the dialog stays open. Any transaction opened above has
                // already been disposed without Complete.
                AppLogs.MessageLog(ex,
                    "Метод [FClosePeriod.Apply]",
                    ELogStatus.Error,
                    false,
                    true);
            }
        }
        private void FSelectObject_Load(object sender, EventArgs e)
        {
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // The base call comes first, so KeyDown subscribers see the key before Apply shows its
            // prompts.
            base.OnKeyDown(e);
            // F9 goes through the same three confirmations as the OK button.
            if (e.KeyCode == Keys.F9)
            { 
                Apply();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                ApplicationLog.AddRecord("Закрыто окно закрытия периода без выполнения действия.", ELogStatus.Information, "TeltaRex Commerce");
                // Escape follows the same path as btnCancel_Click: it logs, then closes with
                // Cancel.
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// btnCancel also has DialogResult.Cancel set in the designer, so the form closes with
        /// Cancel after this handler logs.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            ApplicationLog.AddRecord("Закрыто окно закрытия периода без выполнения действия.", ELogStatus.Information, "TeltaRex Commerce");
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// InitializeComponent never assigns components, so the controls are disposed only through
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// tlpMain has three rows, 54 px for the banner, the rest for the inputs and 50 px for the
        /// buttons, and two columns, the remaining width and 261 px. The banner and pBottom span
        /// both columns, with pMain on the left and tlpInfo on the right.
        /// </summary>
        private void InitializeComponent()
        {
            this.pBottom = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.tlpMain = new TableLayoutPanel();
            this.lblAttention = new Label();
            this.pMain = new Panel();
            this.chbClearLog = new CheckBox();
            this.lblDate = new Label();
            this.dtpOperations = new DateTimePicker();
            this.lblObject = new Label();
            this.cbObjects = new ComboBox();
            this.tlpInfo = new TableLayoutPanel();
            this.label1 = new Label();
            this.lblDescription = new Label();
            this.pBottom.SuspendLayout();
            this.tlpMain.SuspendLayout();
            this.pMain.SuspendLayout();
            this.tlpInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // pBottom
            // 
            this.pBottom.BackColor = Color.White;
            this.pBottom.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.pBottom, 2);
            this.pBottom.Controls.Add(this.btnCancel);
            this.pBottom.Controls.Add(this.btnOK);
            this.pBottom.Dock = DockStyle.Fill;
            this.pBottom.Location = new Point(0, 177);
            this.pBottom.Margin = new Padding(0);
            this.pBottom.Name = "pBottom";
            this.pBottom.Size = new Size(549, 50);
            this.pBottom.TabIndex = 13;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.BackColor = Color.Gray;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Location = new Point(290, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(255, 44);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Отмена";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.DarkOrange;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Font = new Font("Century Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Location = new Point(2, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(135, 44);
            this.btnOK.TabIndex = 12;
            this.btnOK.Text = "Закрыть период";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 2;
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 261F));
            this.tlpMain.Controls.Add(this.pBottom, 0, 2);
            this.tlpMain.Controls.Add(this.lblAttention, 0, 0);
            this.tlpMain.Controls.Add(this.pMain, 0, 1);
            this.tlpMain.Controls.Add(this.tlpInfo, 1, 1);
            this.tlpMain.Dock = DockStyle.Fill;
            this.tlpMain.Location = new Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 54F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tlpMain.Size = new Size(549, 227);
            this.tlpMain.TabIndex = 14;
            // 
            // lblAttention
            // 
            this.lblAttention.AutoSize = true;
            this.lblAttention.BackColor = Color.Tomato;
            this.lblAttention.BorderStyle = BorderStyle.FixedSingle;
            this.tlpMain.SetColumnSpan(this.lblAttention, 2);
            this.lblAttention.Dock = DockStyle.Fill;
            this.lblAttention.Font = new Font("Century Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblAttention.ForeColor = Color.White;
            this.lblAttention.Location = new Point(0, 0);
            this.lblAttention.Margin = new Padding(0);
            this.lblAttention.Name = "lblAttention";
            this.lblAttention.Size = new Size(549, 54);
            this.lblAttention.TabIndex = 15;
            this.lblAttention.Text = "Внимание!\r\nЗакрытие период необратимое действие.";
            this.lblAttention.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pMain
            // 
            this.pMain.Controls.Add(this.chbClearLog);
            this.pMain.Controls.Add(this.lblDate);
            this.pMain.Controls.Add(this.dtpOperations);
            this.pMain.Controls.Add(this.lblObject);
            this.pMain.Controls.Add(this.cbObjects);
            this.pMain.Dock = DockStyle.Fill;
            this.pMain.Location = new Point(0, 54);
            this.pMain.Margin = new Padding(0);
            this.pMain.Name = "pMain";
            this.pMain.Size = new Size(288, 123);
            this.pMain.TabIndex = 15;
            // 
            // chbClearLog
            // 
            this.chbClearLog.AutoSize = true;
            this.chbClearLog.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.chbClearLog.Location = new Point(15, 100);
            this.chbClearLog.Name = "chbClearLog";
            this.chbClearLog.Size = new Size(187, 17);
            this.chbClearLog.TabIndex = 18;
            this.chbClearLog.Text = "Очистка журнала действий";
            this.chbClearLog.UseVisualStyleBackColor = true;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblDate.Location = new Point(12, 58);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new Size(121, 13);
            this.lblDate.TabIndex = 17;
            this.lblDate.Text = "Дата для операций";
            // 
            // dtpOperations
            // 
            this.dtpOperations.Location = new Point(15, 74);
            this.dtpOperations.Name = "dtpOperations";
            this.dtpOperations.Size = new Size(263, 20);
            this.dtpOperations.TabIndex = 16;
            // 
            // lblObject
            // 
            this.lblObject.AutoSize = true;
            this.lblObject.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblObject.Location = new Point(12, 6);
            this.lblObject.Name = "lblObject";
            this.lblObject.Size = new Size(50, 13);
            this.lblObject.TabIndex = 15;
            this.lblObject.Text = "Объект";
            // 
            // cbObjects
            // 
            this.cbObjects.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbObjects.Font = new Font("Verdana", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.cbObjects.FormattingEnabled = true;
            this.cbObjects.Location = new Point(15, 22);
            this.cbObjects.Name = "cbObjects";
            this.cbObjects.Size = new Size(263, 22);
            this.cbObjects.TabIndex = 0;
            // 
            // tlpInfo
            // 
            this.tlpInfo.ColumnCount = 1;
            this.tlpInfo.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpInfo.Controls.Add(this.label1, 0, 1);
            this.tlpInfo.Controls.Add(this.lblDescription, 0, 0);
            this.tlpInfo.Dock = DockStyle.Fill;
            this.tlpInfo.Location = new Point(288, 54);
            this.tlpInfo.Margin = new Padding(0);
            this.tlpInfo.Name = "tlpInfo";
            this.tlpInfo.RowCount = 3;
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 52F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpInfo.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tlpInfo.Size = new Size(261, 123);
            this.tlpInfo.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.BackColor = Color.AntiqueWhite;
            this.label1.BorderStyle = BorderStyle.FixedSingle;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(3, 55);
            this.label1.Margin = new Padding(3, 3, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new Size(255, 49);
            this.label1.TabIndex = 15;
            this.label1.Text = "Остатки будут сформированы до указанной даты. После  все операции до указанной даты будут удалены.";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDescription
            // 
            this.lblDescription.BackColor = Color.AntiqueWhite;
            this.lblDescription.BorderStyle = BorderStyle.FixedSingle;
            this.lblDescription.Dock = DockStyle.Fill;
            this.lblDescription.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lblDescription.ForeColor = Color.Black;
            this.lblDescription.Location = new Point(3, 3);
            this.lblDescription.Margin = new Padding(3, 3, 3, 0);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new Size(255, 49);
            this.lblDescription.TabIndex = 14;
            this.lblDescription.Text = "Выберите объект по которому будут отобраны данные для формирования остатков.";
            this.lblDescription.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FClosePeriod
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(549, 227);
            this.Controls.Add(this.tlpMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FClosePeriod";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Закрытие периода";
            this.Load += new EventHandler(this.FSelectObject_Load);
            this.pBottom.ResumeLayout(false);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pMain.ResumeLayout(false);
            this.pMain.PerformLayout();
            this.tlpInfo.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
