using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Выбор характеристик (партий) товара строки. OK возвращает отмеченные в selectedAttributes;
    /// «Новая» создаёт характеристику с введённым значением (goodAttribute, isNewAttribute).
    /// </summary>
    public class FAttributes : Form
    {
        private readonly Item item;
        private readonly CheckedListBox clbAttributes = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "Value" };
        private readonly TextBox tbNewValue = new TextBox { Dock = DockStyle.Top };

        /// <summary>
        /// Отмеченные характеристики
        /// </summary>
        public List<GoodAttribute_v3> selectedAttributes = new List<GoodAttribute_v3>();
        /// <summary>
        /// Создана новая характеристика
        /// </summary>
        public bool isNewAttribute = false;
        /// <summary>
        /// Новая характеристика
        /// </summary>
        public GoodAttribute_v3 goodAttribute;

        public FAttributes(Item item, OperationData opData = null, string textSearch = "")
        {
            this.item = item;
            Text = "Характеристики: " + item.Good?.DisplayName;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 300);

            foreach (GoodAttribute_v3 attribute in TeltaRexData.Attributes.Where(a => a.GoodID == item.Good?.ID))
            {
                clbAttributes.Items.Add(attribute, !string.IsNullOrEmpty(textSearch) && attribute.Value == textSearch);
            }

            Button btnOK = new Button { Text = "OK" };
            Button btnNew = new Button { Text = "Новая" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                selectedAttributes = clbAttributes.CheckedItems.Cast<GoodAttribute_v3>().ToList();
                DialogResult = DialogResult.OK;
            };
            btnNew.Click += BtnNew_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            flpButtons.Controls.Add(btnNew);
            CancelButton = btnCancel;
            Controls.Add(clbAttributes);
            Controls.Add(tbNewValue);
            Controls.Add(flpButtons);
        }

        private void BtnNew_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbNewValue.Text)) return;
            goodAttribute = new GoodAttribute_v3
            {
                Value = tbNewValue.Text.Trim(),
                ExpirationDate = DateTime.Now,
                GoodID = item.Good.ID
            };
            isNewAttribute = true;
            DialogResult = DialogResult.OK;
        }
    }
}
