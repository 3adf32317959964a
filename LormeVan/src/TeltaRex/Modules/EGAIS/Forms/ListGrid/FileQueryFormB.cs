/*
 * Holds one Form B query document row for a list grid: its date, operation number, status, the
 * query rows it contains, and the IDs of the document and history entry it was edited from. Status
 * changes reach the grid in two ways. Setting StatusInt turns the number into text through the
 * StatusDocQueryFormB description and stores it in Status, which raises ChangeStatus, and then
 * raises PropertyChanged for StatusInt. Setting Status directly raises only ChangeStatus.
 */
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EGAIS.Models.GetData;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.Runtime.CompilerServices;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class FileQueryFormB : System.ComponentModel.INotifyPropertyChanged
    {
        public delegate void EgEventArgsHandler(object sender, EgEventArgs e);

        public event FileQueryFormB.EgEventArgsHandler ChangeStatus;

        /// <summary>
        /// Passes the new status text to ChangeStatus subscribers; with none attached the call does
        /// nothing.
        /// </summary>
        public void refrGrid(string status)
        {
            ChangeStatus?.Invoke(this, new EgEventArgs(status));
        }


        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public DateTime Date { get; set; }
        public int OperNumber { get; set; }
        public string Status
        {
            get
            {
                return status;
            }
            set
            {
                // Plain string comparison: assigning the same text again raises no ChangeStatus.
                if (value != status)
                {
                    status = value;
                    refrGrid(status);
                }
            }
        }
        private string status { get; set; }
        private int statusInt { get; set; }
        public int StatusInt
        {
            get
            {
                return statusInt;
            }
            set
            {
                // Assigning the current number again skips both the text update and both events.
                if (value != statusInt)
                {
                    statusInt = value;
                    // Status is set before PropertyChanged fires, so a StatusInt handler already
                    // sees the matching text.
                    this.Status = EnumerationStatusQueryFormB.GetDescription((Enum)(EnumerationStatusQueryFormB.StatusDocQueryFormB)value);
                    this.NotifyPropertyChanged("StatusInt");
                }
            }
        }
        /// <summary>
        /// Запрос ФормыБ
        /// </summary>
        public TeltaRexBindingList<QueryFormBXML> QueryFormBXML { get; set; }
        /// <summary>
        /// ID документа по которому производилось редактирование, при условии редактирования уже отправленных/обработанных
        /// </summary>
        public int BaseEditDoc { get; set; }
        /// <summary>
        /// ID записи в EgaisHistory старого документа, в котором редактировали строку
        /// </summary>
        public int BaseHistoryID { get; set; }
    }
}
