using System.Windows.Forms;

namespace PelvoZa
{
    /// <summary>
    /// Разметка диалогов плагина: подписи слева, поля справа, кнопки внизу.
    /// </summary>
    internal static class DialogLayout
    {
        internal static TableLayoutPanel Table(params (string Caption, Control Field)[] rows)
        {
            TableLayoutPanel tlp = new TableLayoutPanel
            {
                Dock = DockStyle.Fill,
                ColumnCount = 2,
                AutoSize = true,
                Padding = new Padding(8),
            };
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
            tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            foreach (var row in rows)
            {
                tlp.Controls.Add(new Label { Text = row.Caption, Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
                tlp.Controls.Add(row.Field);
            }
            return tlp;
        }

        internal static void Buttons(TableLayoutPanel tlp, Button ok, Button cancel)
        {
            FlowLayoutPanel flp = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            flp.Controls.Add(cancel);
            flp.Controls.Add(ok);
            tlp.Controls.Add(flp);
            tlp.SetColumnSpan(flp, 2);
        }
    }
}
