using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Выбор содержимого файла, из которого заполняется операция (DataType).
    /// </summary>
    public class FSelectElement : Form
    {
        private readonly ComboBox cbDataType = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };

        public EDataType DataType { get; private set; } = EDataType.ШтрихКод;

        public FSelectElement()
        {
            Text = "Содержимое файла";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 90);
            Padding = new Padding(8);

            cbDataType.Items.AddRange(new object[] { "Штрихкод", "Штрихкод и количество", "Код и количество" });
            cbDataType.SelectedIndex = 0;

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(180, 52) };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(266, 52) };
            btnOK.Click += (s, e) => DataType = (EDataType)cbDataType.SelectedIndex;
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(cbDataType);
        }
    }
}
