using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Выбор печатаемых документов операции. OK заносит GUID отмеченных документов в переданный список.
    /// </summary>
    public class FSelectPrintDocument : Form
    {
        private readonly CheckedListBox clbDocuments = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, DisplayMember = "DocName" };

        public FSelectPrintDocument(List<PrintManager_v2> documents, ref List<string> filterList)
        {
            List<string> selected = filterList;
            Text = "Печать документов";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 260);

            foreach (PrintManager_v2 document in documents)
            {
                clbDocuments.Items.Add(document, true);
            }

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += (s, e) =>
            {
                selected.Clear();
                foreach (PrintManager_v2 document in clbDocuments.CheckedItems)
                {
                    selected.Add(document.GUID);
                }
                DialogResult = DialogResult.OK;
            };
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(clbDocuments);
            Controls.Add(flpButtons);
        }

        /// <summary>
        /// Выбор из строк PrintManager (GUID, DocName): OK оставляет в printDocuments только отмеченные документы.
        /// </summary>
        public FSelectPrintDocument(BindingSource printDocuments)
            : this(printDocuments.Cast<DataRowView>().Select(r => new PrintManager_v2 { GUID = r["GUID"].ToString(), DocName = r["DocName"].ToString() }).ToList(),
                  ref new List<string>[] { new List<string>() }[0])
        {
            FormClosed += (s, e) =>
            {
                if (DialogResult != DialogResult.OK) return;
                var guids = clbDocuments.CheckedItems.Cast<PrintManager_v2>().Select(d => "'" + d.GUID + "'").DefaultIfEmpty("''");
                printDocuments.Filter = $"({printDocuments.Filter}) AND GUID IN ({string.Join(",", guids)})";
            };
        }
    }
}
