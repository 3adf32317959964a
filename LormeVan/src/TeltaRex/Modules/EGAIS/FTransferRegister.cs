/*
 * Edits a register-transfer document of EGAIS goods positions and writes it back into the transfer
 * record passed to the constructor. The document's position list is shared by the `Positions`
 * field, the `BsTransferReg` binding source and the grid, so adds and deletes from any of them
 * change the document itself. Goods are added by exact code search in the second-register quantity
 * list; when a good has several alcocodes, a dialog built at runtime picks one. Saving checks the
 * rows, stores the register type and the document serialized as XML in the record, then returns
 * OK. The window's size, position and state are stored on closing and restored on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.UI.Components;
using Krypton.Toolkit;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public partial class FTransferRegister : ThemeForm
    {

        TeltaRexBindingList<QuantityR2> BsQuantityR2_List;
        readonly TeltaRexBindingList<TransferRegistrPosition> Positions = new TeltaRexBindingList<TransferRegistrPosition>();
        TransferRegistr tr = null;
        TransferRegistrFile fwb = null;
        readonly BindingSource BsTransferReg = new BindingSource();

        /// <summary>
        /// The document's own Positions list replaces the field's initial empty list, so grid edits
        /// land directly in fwb. Binding is set after InitializeComponent because dgvGoods does not
        /// exist before it.
        /// </summary>
        public FTransferRegister(ref TransferRegistr tr, TransferRegistrFile fwb, TeltaRexBindingList<Good_v3> GoodList, TeltaRexBindingList<QuantityR1> BsQuantityR1_List, TeltaRexBindingList<QuantityR2> BsQuantityR2_List)
        {
            this.tr = tr;
            this.fwb = fwb;
            this.BsQuantityR2_List = BsQuantityR2_List;

            Positions = fwb.Positions;
            BsTransferReg.DataSource = Positions;
            InitializeComponent();

            dgvGoods.DataSource = BsTransferReg;
        }

        private void Serializing()
        {
            try
            {
                var dt = new SerializationData();
                dt.FormDetailsTTN = new FormDetailsTTN();

                dt.FormDetailsTTN.Width = Width;
                dt.FormDetailsTTN.Height = Height;

                dt.FormDetailsTTN.LocationX = Location.X;
                dt.FormDetailsTTN.LocationY = Location.Y;

                dt.FormDetailsTTN.windowState = WindowState;

                Serializing_v2.Save(Name, dt);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализации просмотра ТТН.");
            }
        }
        /// <summary>
        /// Restores the saved window geometry with a floor of 700 by 400; a stored width of 650
        /// comes back as 700. Any load or apply failure is only logged, so the designer defaults
        /// stay.
        /// </summary>
        private void Deserializing()
        {
            try
            {
                if (Serializing_v2.Load(Name, out SerializationData dt))
                {
                    Width = ((dt.FormDetailsTTN.Width < 700) ? 700 : dt.FormDetailsTTN.Width);
                    Height = ((dt.FormDetailsTTN.Height < 400) ? 400 : dt.FormDetailsTTN.Height);

                    Location = new Point(dt.FormDetailsTTN.LocationX, dt.FormDetailsTTN.LocationY);

                    WindowState = dt.FormDetailsTTN.windowState;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализации справочника.");
            }
        }

        /// <summary>
        /// Returns false without calling the base, so the base class does no command-key processing
        /// and keys go on to normal handling, including the form's KeyDown through KeyPreview.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            return false;
        }

        private void FTransferRegister_Load(object sender, EventArgs e)
        {
            // Type codes start at 3: TypeInt 3 selects "На регистр 1" (index 0) and 4 selects
            // index 1. The combo is then locked, so saving writes the same type back.
            kcbRegister.SelectedIndex = tr.TypeInt - 3;
            kcbRegister.Enabled = false;

            dgvGoods.AllowUserToAddRows = false;
            // Search is open only if the document had no rows when opened; an existing document
            // can lose rows but not gain them.
            ktbSearch.ReadOnly = BsTransferReg.Count != 0;
            bsaSearch.Enabled = BsTransferReg.Count == 0 ? ButtonEnabled.True : ButtonEnabled.False;

            Deserializing();
        }

        private void FTransferRegister_FormClosing(object sender, FormClosingEventArgs e)
        {
            Serializing();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            dgvGoods.AllowUserToAddRows = false;

            // An empty document closes as Cancel, so the caller gets no XML for it.
            if (fwb.Positions.Count == 0)
            {
                AppLogs.ShowInfo("В документе нет строк. Документ будет закрыт без сохранения.");
                DialogResult = DialogResult.Cancel;
                return;
            }

            #region Проверка наличия справок
            // Index 0 is register 1, where every row needs non-blank FormaA and FormaB; one
            // missing value blocks the save and keeps the form open.
            if (kcbRegister.SelectedIndex == 0)
            {
                if (fwb.Positions.Any(x => string.IsNullOrWhiteSpace(x.FormaA) || string.IsNullOrWhiteSpace(x.FormaB)))
                {
                    AppLogs.ShowInfo("В документе присутствуют строки с неуказанными справками А и Б. Сохранение невозможно");
                    return;
                }
            }
            #endregion

            // Inverse of the Load mapping: index 0 becomes 3, index 1 becomes 4.
            tr.TypeInt = kcbRegister.SelectedIndex + 3;

            XmlSerializer formatter = new XmlSerializer(typeof(TransferRegistrFile));
            string ss;
            using (MemoryStream memStream = new MemoryStream())
            {
                formatter.Serialize(memStream, fwb);
                // The stream must be rewound after Serialize, or the reader would start at the end
                // and return an empty string.
                memStream.Position = 0;
                ss = new StreamReader(memStream, Encoding.UTF8).ReadToEnd();
            }
            tr.FileTransferRegistrXML = ss;
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Ctrl+Alt+A is swallowed. Delete removes the current row through the binding source, and
        /// unlike the context menu it can remove the last row.
        /// </summary>
        private void FTransferRegister_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.A && e.Alt && e.Control)
                return;

            if (e.KeyCode == Keys.Delete)
                BsTransferReg.RemoveCurrent();
        }

        private void tsmiDeleteRow_Click(object sender, EventArgs e)
        {
            // The clicked row's item is taken from the binding source by grid row index;
            // dgvGoods_CellMouseClick moves the current row there first.
            var currentItem = (TransferRegistrPosition)((BindingSource)dgvGoods.DataSource)[dgvGoods.CurrentRow.Index];

            // Keeps at least one row: with a single row this menu command does nothing.
            if (Positions.Count > 1)
                Positions.Remove(currentItem);
        }

        private void dgvGoods_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // RowIndex -1 is the header row, which has no item to delete.
            if (e.RowIndex == -1) return;

            if (e.Button == MouseButtons.Right)
            {
                dgvGoods.Rows[e.RowIndex].Selected = true;
                // Moving the current cell makes CurrentRow the clicked row, which
                // tsmiDeleteRow_Click relies on.
                dgvGoods.CurrentCell = dgvGoods.Rows[e.RowIndex].Cells[e.ColumnIndex];
                cmsDeleteRow.Show(MousePosition);
            }
        }

        /// <summary>
        /// Clears the search text only after a successful add, so a code that failed stays in the
        /// box for correction.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            var result = SearchGood();
            if (!result)
                return;

            ktbSearch.Text = string.Empty;
        }

        /// <summary>
        /// Same search flow as ktbSearch_KeyDown, triggered by Enter before key processing.
        /// </summary>
        private void tbSearch_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;

            var result = SearchGood();
            if (!result)
                return;

            ktbSearch.Text = string.Empty;
        }

        private bool SearchGood()
        {
            if (string.IsNullOrWhiteSpace(ktbSearch.Text))
                return false;

            // Matches Code exactly against the second-register list, with no trimming or case
            // folding.
            var good = BsQuantityR2_List.FirstOrDefault(x => x.Code == ktbSearch.Text);
            if (good == null)
            {
                AppLogs.ShowInfo($"товар с кодом [{ktbSearch.Text}] не найден на 2 регистре"); return false;
            }

            EgaisGood eggood = good.EgaisGood.FirstOrDefault();

            // With several alcocodes the user chooses one; cancelling the dialog adds nothing. The
            // choice comes back through stringAlcocode.
            if (good.EgaisGood.Count > 1)
            {
                eggood = new EgaisGood();
                var success = SelectAlcocode(good.EgaisGood);
                if (!success) return false;
                eggood = good.EgaisGood.FirstOrDefault(x => x.AlcoCode == stringAlcocode);
            }
            // A position is a duplicate when both the good ID and the alcocode match, so one good
            // may appear once per alcocode.
            if (Positions.Any(x => x.ID == good.ID && x.AlkoCode == eggood.AlcoCode))
            {
                AppLogs.ShowInfo("Товар с таким кодом уже присутствует в документе");
                return false;
            }

            // QuantityReg, QuantityRegBase and QuantityTransfer all start from the alcocode's
            // register quantity, so by default the whole register stock is moved; the user may
            // lower QuantityTransfer in the grid.
            var pos = new TransferRegistrPosition
            {
                ID = good.ID,
                Code = good.Code,
                AlkoCode = eggood.AlcoCode,
                Name = good.FullName,
                QuantityBase = good.QuantityBase,
                QuantityReg = eggood.QuantityRegBase,
                QuantityRegBase = eggood.QuantityRegBase,
                QuantityTransfer = eggood.QuantityRegBase
            };

            // Inserting at Positions.Count appends at the end, and going through the binding
            // source updates the grid and the shared list together.
            BsTransferReg.Insert(Positions.Count, pos);
            return true;
        }

        /// <summary>
        /// Written by the handlers in SelectAlcocode and read by SearchGood just after the dialog
        /// returns.
        /// </summary>
        string stringAlcocode;

        /// <summary>
        /// Диалог выбора алкокода
        /// </summary>
        bool SelectAlcocode(TeltaRexBindingList<EgaisGood> list)
        {
            // Builds a modal picker: header label, grid of the good's alcocodes with quantities,
            // and a choose button. Confirming by double-click or by the button sets DialogResult
            // to OK; closing any other way gives a false result.
            Form fHist = new Form();
            fHist.Icon = this.Icon;
            DataGridView dgv = new DataGridView();
            fHist.Icon = this.Icon;
            #region Grid

            dgv.DataSource = list;

            dgv.RowHeadersVisible = false;
            // Columns are added by hand below, so auto-generation is off to show only alcocode and
            // quantity.
            dgv.AutoGenerateColumns = false;
            dgv.Dock = DockStyle.Fill;

            #endregion

            // fHist
            fHist.Size = new System.Drawing.Size(620, 381);
            fHist.Text = @"Выберите алкокод";
            fHist.StartPosition = FormStartPosition.CenterParent;

            // pHead
            Panel pHead = new Panel();
            pHead.Dock = DockStyle.Fill;
            Button btnSend = new Button();
            btnSend.Dock = DockStyle.Fill;
            btnSend.BackColor = System.Drawing.Color.ForestGreen;
            btnSend.ForeColor = System.Drawing.Color.White;
            btnSend.Font =
                new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular,
                    System.Drawing.GraphicsUnit.Point, ((byte) (204)));
            btnSend.Text = "Выбрать";
            btnSend.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btnSend.Click += new System.EventHandler(this.Btn_Click);
            Label lblInfo = new Label();
            lblInfo.Text = @"Выберите алкокод";
            lblInfo.AutoSize = true;
            lblInfo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point,
                ((byte) (204)));
            lblInfo.Location = new Point(206, 13);
            lblInfo.Margin = new Padding(2, 0, 2, 0);
            lblInfo.Size = new Size(193, 20);
            lblInfo.TabIndex = 2;

            pHead.Controls.Add(lblInfo);


            TableLayoutPanel tlp = new TableLayoutPanel();
            tlp.ColumnCount = 1;
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            tlp.Controls.Add(pHead, 0, 0);
            tlp.Controls.Add(dgv, 0, 1);
            tlp.Controls.Add(btnSend, 0, 2);
            tlp.Dock = DockStyle.Fill;
            tlp.Location = new Point(0, 0);
            tlp.Margin = new Padding(2, 2, 2, 2);
            tlp.Name = "tlp";
            tlp.RowCount = 3;
            tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Absolute, 49F));
            tlp.Size = new Size(620, 381);
            tlp.TabIndex = 1;


            dgv.AllowUserToAddRows = false;
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv.AllowUserToDeleteRows = false;
            dgv.AllowUserToOrderColumns = false;
            dgv.AllowUserToResizeRows = false;
            dgv.AllowUserToResizeColumns = false;

            DataGridViewTextBoxColumn dgvC1 = new DataGridViewTextBoxColumn();

            dgvC1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dgvC1.DataPropertyName = "AlcoCode";
            dgvC1.HeaderText = @"Алкокод";
            dgvC1.ReadOnly = true;

            dgv.Columns.Add(dgvC1);

            DataGridViewTextBoxColumn dgvC2 = new DataGridViewTextBoxColumn();

            dgvC2.DataPropertyName = "QuantityRegBase";
            dgvC2.HeaderText = @"Количество";
            dgvC2.ReadOnly = true;


            dgv.Columns.Add(dgvC2);

            // Double-click records the current row's alcocode and setting DialogResult closes the
            // modal dialog with OK.
            dgv.CellDoubleClick += (sender, e) =>
                {
                    IBindingList blEgaisAlcoCodes = (IBindingList) dgv.DataSource;
                    int idx = dgv.CurrentRow.Index;
                    var currentEgaAlcResult = (EgaisGood) blEgaisAlcoCodes[idx];
                    stringAlcocode = currentEgaAlcResult.AlcoCode;

                    fHist.DialogResult = DialogResult.OK; 
                };
            fHist.Controls.Add(tlp);

            // Runs on every close, including Btn_Click's, and records the current row's alcocode;
            // when the dialog was cancelled the value is written but SearchGood does not use it.
            fHist.FormClosed += (sender, e) =>
            {
                IBindingList blEgaisAlcoCodes = (IBindingList) dgv.DataSource;
                int idx = dgv.CurrentRow.Index;
                var currentEgaAlcResult = (EgaisGood) blEgaisAlcoCodes[idx];

                stringAlcocode = currentEgaAlcResult.AlcoCode;
            };

            return fHist.ShowDialog() == DialogResult.OK;

        }

        private void Btn_Click (Object sender, EventArgs e)
        {
            // The button sits in the table layout, whose parent is the dialog form, so two Parent
            // steps reach the form to close.
            var parent = (Form)((TableLayoutPanel) ((Button)sender).Parent).Parent;

            if (parent == null) return;

            parent.DialogResult = DialogResult.OK;
            parent.Close();
        }

        private void ktbSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;

            var result = SearchGood();
            if (!result)
                return;

            ktbSearch.Text = string.Empty;
        }

        private void kryptonGroupBox1_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cbRegister_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
