/*
 * A bindable record for one operation that reports status changes. Assigning a different StatusInt
 * refreshes the Status text from the enum description. It then writes a history row through
 * DataBaseEgaisManager and stores the returned id in BaseHistoryID. Finally it raises ChangeStatus
 * for grid listeners and PropertyChanged for bindings, in that order. The history call reads
 * BaseEditDoc, so set BaseEditDoc before changing the status.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class ReAnswerTTN : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The null check lets the object raise notifications even when nothing is bound to it.
        /// </summary>
        protected void NotifyPropertyChanged(String propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event EgEventArgsHandler ChangeStatus;

        /// <summary>
        /// Wraps the status code in EgEventArgsOperations for ChangeStatus handlers; does nothing
        /// when none are attached.
        /// </summary>
        public void refrGrid(int statusInt)
        {
            ChangeStatus?.Invoke(this, new EgEventArgsOperations(statusInt));
         }

        public delegate void EgEventArgsHandler(object sender, EgEventArgsOperations e);

        public int OperNumber { get; set; }
        public string TTNRegID { get; set; }
        public string FileGetTTN { get; set; }
        public int BaseEditDoc { get; set; }

        public DateTime CreateDate { get; set; }
        public DateTime SendDate { get; set; }
        public int StatusInt
        {
            get { return statusInt; }
            set
            {
                // Assigning the current value changes nothing: setting 3 twice writes a single
                // history row and raises events once.
                if (value != statusInt)
                {
                    statusInt = value;
                    Status = EnumerationStatusNotProceesed.GetDescription((EnumerationStatusNotProceesed.StatusReAnswer)value);
                    // Uses BaseEditDoc as the document key and keeps the id returned for the new
                    // history row.
                    BaseHistoryID = DataBaseEgaisManager.InsertHistoryDoc(BaseEditDoc, 10, "", value, DateTime.Now);

                    refrGrid(statusInt);

                    NotifyPropertyChanged("StatusInt");
                }
            }
        }
        /// <summary>
        /// Backing value with a public setter; assigning it directly skips the Status text, history
        /// row and both events.
        /// </summary>
        public int statusInt { get; set; }
        public string Status { get; set; }
        public string Signatura { get; set; }
        public string Ticket1 { get; set; }
        public int BaseHistoryID { get; set; }
        public int DocSendID { get; set; }

    }
}
