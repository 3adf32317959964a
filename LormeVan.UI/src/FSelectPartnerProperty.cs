using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Выбор атрибута покупателя операции (например, автомобиля) для расходной операции: OK записывает
    /// выбранный атрибут в основание документа (opData.DocInNote) и в selecetedValue.
    /// </summary>
    public class FSelectPartnerProperty : Form
    {
        private readonly OperationData opData;
        private readonly ListBox lbProperties = new ListBox { Dock = DockStyle.Fill, DisplayMember = "View" };

        public string selecetedValue { get; private set; } = string.Empty;

        public FSelectPartnerProperty(OperationData opData)
        {
            this.opData = opData;
            Text = "Атрибут покупателя";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 300);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            lbProperties.DoubleClick += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(lbProperties);
            Controls.Add(flpButtons);

            if (PartnerProperty.GetAll(opData.Partner))
            {
                lbProperties.DataSource = opData.Partner.Properties.ToList();
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (!(lbProperties.SelectedItem is PartnerProperty property))
            {
                return;
            }
            selecetedValue = property.View;
            opData.DocInNote = property.View;
            DialogResult = DialogResult.OK;
        }
    }
}
