using System.Windows.Forms;

namespace CylaRen
{
    /// <summary>
    /// Параметры запроса отчёта об отклонениях: правка полей Violation.
    /// </summary>
    public class FParametrsViolation : Form
    {
        private readonly PropertyGrid pgViolation = new PropertyGrid();
        private Violation _violation;

        public Violation violation
        {
            get => _violation;
            set
            {
                _violation = value;
                pgViolation.SelectedObject = value;
            }
        }

        public FParametrsViolation()
        {
            Text = "Параметры отчёта";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 300);

            var btnOk = new Button { Text = "ОК", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            pgViolation.Dock = DockStyle.Fill;
            pgViolation.ToolbarVisible = false;
            Controls.Add(pgViolation);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
