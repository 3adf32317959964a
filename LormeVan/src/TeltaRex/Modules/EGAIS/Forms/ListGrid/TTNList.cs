/*
 * Row model for a waybill list grid. It holds the waybill's numbers, partner, sums, file texts and
 * links, and the database IDs created while the waybill is processed. Only StatusInt raises
 * PropertyChanged, so a listener reacts to status changes alone while the other properties change
 * silently.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class TTNList : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name, so the event reports "StatusInt"
        /// without a literal.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] String propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public int OperNumber { get; set; }

        public string urlWaybill { get; set; }

        public string FileWaybillString { get; set; }

        public string urlForm2RegInfo { get; set; }
       
        public string FileForm2RegInfoString { get; set; }

        public string urlHistoryF2 { get; set; }

        public string FileHistoryF2 { get; set; }

        public int BaseUTMDocID { get; set; }

        public string FileTTNxmlString { get; set; }

        public int BaseEditDoc { get; set; }

        public DateTime Data { get; set; }
        public string Number { get; set; }
        public string Identity { get; set; }
        public string TTNReg { get; set; }
        public int ShipperID { get; set; }
        public string Shipper { get; set; }
        public string INN { get; set; }
        public decimal DocSum { get; set; }
        public decimal DocSumConfirm { get; set; }
        // Статус которые хранить в поле и который показывать в гриде
        private int statusInt { get; set; }
        public int StatusInt
        {
            get
            {
                return statusInt;
            }
            set
            {
                // Assigning the current value again raises no event, so handlers run once per real
                // change.
                if (value != statusInt)
                {
                    statusInt = value;
                    NotifyPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Status holds display text and is not updated by the StatusInt setter; callers set both.
        /// </summary>
        public string Status { get; set; }
        public int TempStatus { get; set; }
        public string Signatura { get; set; }
        public string Ticket1 { get; set; }

        public int BaseHistoryID { get; set; }
        public int DocSendID { get; set; }
        public int ObjectID { get; set; }
        public string FSRARID { get; set; }

    }
}
