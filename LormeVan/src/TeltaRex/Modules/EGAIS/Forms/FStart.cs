/*
 * Asks for a merge type: either button's click stores its Tag (1 or 2) in typeMerge, then closes
 * the form.
 */
using LormeVan.BusinesLogic;
using System;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms
{
    public partial class FStart : Form
    {
        /// <summary>
        /// Keeps the default 1 if the form closes without a button click.
        /// </summary>
        public int typeMerge = 1;

        public FStart()
        {
            InitializeComponent();
        }

        private void btnDouble_Click(object sender, EventArgs e)
        {
            typeMerge = Convert.ToInt32(((Button)sender).Tag);
            this.Close();
        }
    }
}
