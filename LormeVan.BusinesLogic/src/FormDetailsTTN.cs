/*
 * Adds a saved window state to what GlobalForm carries.
 */
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public class FormDetailsTTN : GlobalForm
    {
        //Состояние для анкеты
        public FormWindowState windowState { get; set; }
    }
}
