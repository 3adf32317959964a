using System;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.UI.Components;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    /// <summary>
    /// Новый вид записи КУДиР: наименование и направление (1 - приход, -1 - расход).
    /// The result is handed back through fKUDiR.AddCashType and fKUDiR.AddCashTypeInt, as fAddCashRecord does.
    /// </summary>
    public class fAddCashTypes : ThemeForm
    {
        private Krypton.Toolkit.KryptonTextBox ktbName;
        private Krypton.Toolkit.KryptonComboBox kcbSign;
        private Krypton.Toolkit.KryptonButton kbSave;
        private Krypton.Toolkit.KryptonButton kbClose;

        public fAddCashTypes()
        {
            InitializeComponent();
            kcbSign.ValueMember = "ID";
            kcbSign.DisplayMember = "Name";
            kcbSign.DataSource = ItemType.GetSignPay();
        }

        private void kbSave_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(ktbName.Text))
            {
                AppLogs.ShowInfo("Укажите наименование.");
                return;
            }

            fKUDiR.AddCashType = ktbName.Text;
            fKUDiR.AddCashTypeInt = ConvertString.ToInt(kcbSign.SelectedValue);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.ktbName = new Krypton.Toolkit.KryptonTextBox();
            this.kcbSign = new Krypton.Toolkit.KryptonComboBox();
            this.kbSave = new Krypton.Toolkit.KryptonButton();
            this.kbClose = new Krypton.Toolkit.KryptonButton();
            this.SuspendLayout();
            // 
            // ktbName
            // 
            this.ktbName.Name = "ktbName";
            this.ktbName.Dock = DockStyle.Top;
            this.ktbName.CueHint.CueHintText = "Наименование";
            // 
            // kcbSign
            // 
            this.kcbSign.Name = "kcbSign";
            this.kcbSign.Dock = DockStyle.Top;
            this.kcbSign.DropDownStyle = ComboBoxStyle.DropDownList;
            // 
            // kbSave
            // 
            this.kbSave.Name = "kbSave";
            this.kbSave.Dock = DockStyle.Left;
            this.kbSave.Values.Text = "Сохранить";
            this.kbSave.Click += new EventHandler(this.kbSave_Click);
            // 
            // kbClose
            // 
            this.kbClose.Name = "kbClose";
            this.kbClose.Dock = DockStyle.Right;
            this.kbClose.DialogResult = DialogResult.Cancel;
            this.kbClose.Values.Text = "Закрыть";
            // 
            // fAddCashTypes
            // 
            this.AcceptButton = this.kbSave;
            this.CancelButton = this.kbClose;
            this.ClientSize = new System.Drawing.Size(360, 100);
            this.Controls.Add(this.kbSave);
            this.Controls.Add(this.kbClose);
            this.Controls.Add(this.kcbSign);
            this.Controls.Add(this.ktbName);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fAddCashTypes";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Новый вид записи КУДиР";
            this.ResumeLayout(false);
        }
    }
}
