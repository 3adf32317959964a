/*
 * Adds two selected values and a saved window state to what GlobalForm carries.
 */
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public class formActWriteCharge : GlobalForm
    {
        public int SelectRegistr { get; set; }
        public int SelectActType { get; set; }

        //Состояние для анкеты
        public FormWindowState  windowState { get; set; }

    }
}
