using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// The layout of the service editors opened from the device list (FEDOEdit, FVetisEdit, FDMDKEdit, FTspiotEdit):
    /// a column of captioned fields above the Save and Cancel buttons, as in FLocalChzEdit.
    /// </summary>
    internal static class DeviceEditLayout
    {
        public static void Build(Form form, string title, Button save, Button cancel, params (string caption, Control control)[] fields)
        {
            var tlpMain = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200));
            tlpMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var (caption, control) in fields)
            {
                control.Dock = DockStyle.Fill;
                tlpMain.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
                tlpMain.Controls.Add(control);
            }
            save.Text = "Сохранить";
            save.Size = cancel.Size = new Size(182, 44);
            save.Location = new Point(3, 3);
            cancel.Text = "Отмена";
            cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            var pBottomButtons = new Panel { Dock = DockStyle.Bottom, Height = 50, BackColor = Color.White };
            pBottomButtons.Controls.Add(save);
            pBottomButtons.Controls.Add(cancel);
            form.Controls.Add(tlpMain);
            form.Controls.Add(pBottomButtons);
            cancel.Location = new Point(pBottomButtons.Width - cancel.Width - 3, 3);
            form.Text = title;
            form.ClientSize = new Size(520, 60 + 30 * fields.Length);
            form.Font = new Font("Verdana", 8.25F);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = form.MinimizeBox = form.ShowIcon = form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.CancelButton = cancel;
        }
    }
}
