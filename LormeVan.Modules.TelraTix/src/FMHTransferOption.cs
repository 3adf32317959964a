using System;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.Modules.TelraTix
{
    /// <summary>
    /// Asks which side of a МегаХенд transfer to run and opens FMHTransfer for it.
    /// </summary>
    public class FMHTransferOption : Form
    {
        private readonly Button btnTransferOut = new Button();
        private readonly Button btnTransferIn = new Button();

        public FMHTransferOption()
        {
            Text = "Перемещение";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(320, 110);

            btnTransferOut.Text = "Отправка товара";
            btnTransferOut.Name = "btnTransferOut";
            btnTransferOut.SetBounds(12, 12, 296, 40);
            btnTransferOut.Click += (s, e) => OpenTransfer(false);

            btnTransferIn.Text = "Прием товара";
            btnTransferIn.Name = "btnTransferIn";
            btnTransferIn.SetBounds(12, 58, 296, 40);
            btnTransferIn.Click += (s, e) => OpenTransfer(true);

            Controls.Add(btnTransferOut);
            Controls.Add(btnTransferIn);
        }

        private void OpenTransfer(bool isTransferIn)
        {
            using (var form = new FMHTransfer(isTransferIn))
                form.ShowDialog(this);
            DialogResult = DialogResult.OK;
        }
    }
}
