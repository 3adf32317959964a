/*
 * Lets the user pick one EdoSetings from a list: the constructor stacks one selectMarkingType
 * control per setting in tlpMain, one row each, and btn_Click maps a clicked button's Tag to a
 * setting's TypeMark, stores it in selectedMarking and closes the form with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CylaRen
{
    public partial class FSelectMarkingType : Form
    {
        List<EdoSetings> listedosettings;
        public FSelectMarkingType(List<EdoSetings> listedosettings)
        {
            this.listedosettings = listedosettings;
            InitializeComponent();
            var h = 0;
            tlpMain.RowCount = listedosettings.Count;
            var rowIndex = 0;
            foreach (var edosetting in listedosettings)
            {
                var selectController = new selectMarkingType(edosetting);                
                selectController.Dock = DockStyle.Fill;
                h = selectController.Height;
                tlpMain.Controls.Add(selectController);
                tlpMain.SetRow(selectController, rowIndex);
                rowIndex++;
            }
            tlpMain.RowCount = listedosettings.Count;
            // h holds the height of the last control added, so with 3 settings and 60-pixel
            // controls the form gets (3 + 1) * 60 = 240 pixels.
            this.Height = (listedosettings.Count + 1) * h;
        }
        public EdoSetings selectedMarking = null;
        private void btn_Click(object sender, EventArgs e)
        {
            int res;
            // A Tag that does not parse leaves res at 0; if no TypeMark matches, selectedMarking
            // stays null while the result is still OK.
            int.TryParse(((Button)sender).Tag.ToString(), out res);
            selectedMarking = listedosettings.FirstOrDefault(x => x.TypeMark == res);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
