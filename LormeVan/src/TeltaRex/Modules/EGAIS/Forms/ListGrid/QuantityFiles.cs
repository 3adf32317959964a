/*
 * Plain data row for a sent file: date, send ID, signature, file quantity text, register and
 * numeric status.
 */
using System;

namespace LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid
{
    public class QuantityFiles
    {
        public DateTime Date { get; set; }
        public int EgaisSendUTMID { get; set; }
        public string signatura { get; set; }
        public string FileQuantity { get; set; }
        public int Registr { get; set; }
        public int Status { get; set; }
    }
}
