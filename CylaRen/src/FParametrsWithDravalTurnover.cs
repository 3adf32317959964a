using System.Windows.Forms;

namespace CylaRen
{
    /// <summary>
    /// Реквизиты документа вывода из оборота: правка полей документа на месте.
    /// </summary>
    public class FParametrsWithDravalTurnover : Form
    {
        public FParametrsWithDravalTurnover(WithDravalTurnoverDocument document)
        {
            Text = "Вывод из оборота";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 360);

            var pgDocument = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false, SelectedObject = document };
            var btnOk = new Button { Text = "ОК", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(pgDocument);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
