using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Handlers of the device form's designer for the receipt template font, the template folder and
    /// the device's organization (saved from ktbOrganization.Tag by btnSave_Click).
    /// </summary>
    public partial class FDevicesEdit_v3 : Form
    {
        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog fontDialog = new FontDialog { Font = new Font(tmpFontName, tmpFontSize) })
            {
                if (fontDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                tmpFontName = fontDialog.Font.Name;
                tmpFontSize = fontDialog.Font.Size;
            }
            btnFont.Text = string.Format("{0} ({1})", tmpFontName, tmpFontSize);
            btnFont.Font = new Font(tmpFontName, tmpFontSize);
            ttMain.SetToolTip(btnFont, string.Format("{0} ({1})", tmpFontName, tmpFontSize));
        }

        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            Process.Start(Paths.GetPathTemplateReceipt);
        }

        private void bsaSelectOrganization_Click(object sender, EventArgs e)
        {
            using (FDictionary f = new FDictionary(string.Empty, string.Empty, false) { TypeData = (int)ECodeDataType.Organizations, TypeChange = (int)TypesChanges.Select })
            {
                if (f.ShowDialog(this) != DialogResult.OK || f.selectedItems.Count == 0)
                {
                    return;
                }
                ktbOrganization.Text = f.selectedItems[0].DisplayName;
                ktbOrganization.Tag = f.selectedItems[0].ID;
            }
        }

        private void bsaClearOrganization_Click(object sender, EventArgs e)
        {
            ktbOrganization.Text = string.Empty;
            ktbOrganization.Tag = 0;
        }
    }
}
