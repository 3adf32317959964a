using System;
using System.Windows.Forms;

namespace LormeVan.UI
{
    /// <summary>
    /// Selection mode of the special catalogues: with isSelect set, a double click on a row closes the
    /// form with OK and the row's ID in selectId instead of opening the edit form.
    /// </summary>
    public partial class FDictionarySpecial
    {
        public bool isSelect { get; set; }

        public int selectId { get; private set; }

        /// <summary>
        /// Takes the current row's ID; false when there is no current row.
        /// </summary>
        private bool SelectRecord()
        {
            if (dgvDictionarySpecial.CurrentRow == null)
            {
                return false;
            }
            selectId = Convert.ToInt32(dgvDictionarySpecial.CurrentRow.Cells["ID"].Value);
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
