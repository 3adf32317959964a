/*
 * Wraps a TeltaRexCalendar in a form: Load pushes selectedDate into the calendar and redraws it,
 * and FormClosed copies the calendar's choice back for the caller to read after closing.
 */
using System;
using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    public partial class FCalendar : Form
    {
        public DateTime selectedDate = DateTime.Now;

        public FCalendar(TeltaRexCalendar.ETypeCalendar type = TeltaRexCalendar.ETypeCalendar.Calendar)
        {
            InitializeComponent();
            // Set after InitializeComponent, whose designer value would otherwise replace it.
            mdcCalendar.TypeCalendar = type;
        }

        private void FTeltarexCalendar_FormClosed(object sender, FormClosedEventArgs e)
        {
            selectedDate = mdcCalendar.selectedDate;
        }

        private void FTeltarexCalendar_Load(object sender, EventArgs e)
        {
            mdcCalendar.selectedDate = selectedDate;
            mdcCalendar.DisplayDays(selectedDate, true);
            mdcCalendar.ChangeTime();
        }
    }
}
