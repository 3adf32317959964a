/*
 * Holds the data of one document record as a plain settable object: file contents as byte arrays,
 * sums, a status code and several identifiers. String and date defaults are filled in when an
 * instance is created.
 */
using System;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class InsertDataBaseDoc
    {
        public byte[] EditDoc { get; set; }
        public byte[] Waybill { get; set; }
        public byte[] Form2RegInfo { get; set; }
        public byte[] OtherFile { get; set; }
        public int Type { get; set; }
        public int ShipperID { get; set; }
        public decimal DocSum { get; set; }
        public decimal DocSumConfirm { get; set; }
        public int StatusInt { get; set; }
        /// <summary>
        /// Each DateTime.Now initializer is evaluated separately at construction, in local time, so
        /// the three default dates may differ by a few ticks.
        /// </summary>
        public DateTime DateTimeStartEdit { get; set; } =   DateTime.Now;
        public DateTime DateTimeEndEdit { get; set; } =    DateTime.Now;
        public string Note { get; set; } = string.Empty;
        public int EditDocID { get; set; }
        public int TTNUTMID  { get; set; }
        public int HistoryDocID { get; set; }
        public int DocSendID { get; set; }
        public string SendXML { get; set; }
        public string TTNNumber { get; set; } = string.Empty;
        public string TTNRegID { get; set; } = string.Empty;
        public DateTime TTNDate { get; set; } =   DateTime.Now;
        public string Signatura { get; set; }
        public string Ticket { get; set; }
        public string Identity { get; set; } = string.Empty;
        /// <summary>
        /// Read from CurrentSettings_v2 when the object is built, so later settings changes do not
        /// reach existing instances.
        /// </summary>
        public int ObjectID { get; set; } = CurrentSettings_v2.Egais_ObjectID;
        public string FsrarID { get; set; } = CurrentSettings_v2.Egais_FsrarID;
       
    }
}
