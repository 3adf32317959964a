/*
 * Holds one Form B query row for a single good in a list grid: its date, good, row number, Form A
 * and Form B IDs, signature, ticket message and operation number. Setting StatusInt looks up the
 * description of the matching StatusQueryFormB value and stores it in Status, which raises
 * ChangeStatus for the grid, and then raises PropertyChanged for StatusInt. Setting Status
 * directly raises ChangeStatus only.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class QueryFormBXML : System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public delegate void EgEventArgsHandler(object sender, EgEventArgs e);

        public event EgEventArgsHandler ChangeStatus;

        /// <summary>
        /// Notifies ChangeStatus subscribers with the status text; nothing happens when none are
        /// attached.
        /// </summary>
        public void refrGrid(string status)
        {          
            ChangeStatus?.Invoke(this, new EgEventArgs(status));
        }
        public DateTime Data { get; set; }
        public int GoodID { get; set; }
        public string GoodCode { get; set; }
        public int RowNum { get; set; }
        public string GoodName { get; set; }
        public string FormA { get; set; }
        public string FormB { get; set; }
        private int statusInt { get; set; }
        public int StatusInt
        {
            get
            {
                return this.statusInt;
            }
            set
            {
                // Repeating the current number returns early, so neither the text nor either event
                // is updated.
                if (value != this.statusInt)
                {
                    this.statusInt = value;
                    this.Status = EnumerationStatusQueryFormB.GetDescription((Enum)(EnumerationStatusQueryFormB.StatusQueryFormB)value);
                    this.OnPropertyChanged("StatusInt");
                }

            }
        }
        private string status { get; set; }
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                // An unchanged text, including one that StatusInt produces again, raises no
                // ChangeStatus.
                if (value != this.status)
                {
                    this.status = value;
                    refrGrid(this.status);
                }
            }
        }
        public string Signatura { get; set; }
        public string Ticket1_Message { get; set; }
        public int OperNumber { get; set; }



    }
}
