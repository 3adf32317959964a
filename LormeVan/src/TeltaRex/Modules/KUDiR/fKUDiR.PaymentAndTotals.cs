/*
 * Defines two property-only holders with no logic: Platezka for one payment entry with its sum and
 * commission, and Itogi for totals keyed by PayType and Sign, split into Nal and Card amounts plus
 * BankComission.
 */
using System;
using System.Windows.Forms;
using FastReport.Data;

namespace LormeVan.TeltaRex.Modules.KUDiR
{
    public class Platezka
    {
        public DateTime Date { get; set; }
        public string Number { get; set; }
        public decimal Sum { get; set; }
        public decimal Comission { get; set; }
        public string Note { get; set; }
        public string CashTypeText { get; set; }
        public int CashType { get; set; }
        public int sign { get; set; }
    }

    public class Itogi
    {
        public int PayType { get; set; }
        public int Sign { get; set; }
        public decimal Nal { get; set; }
        public decimal Card { get; set; }
        public decimal BankComission { get; set; }
    }

}
