/*
 * Holds export and import options: a date range, three ListValue selections, flags for which data
 * to include, document numbers, and input, output and non-fiscal folder paths.
 */
using System;

namespace LormeVan.BusinesLogic
{
    public class FormExport1CRenridex
    {
        //Фильтры
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public ListValue ListOpertype { get; set; }
        public ListValue ListPartners { get; set; }
        public ListValue ListObjects { get; set; }
        /// <summary>
        /// Each of these flags starts false, so a new instance includes no data set until one is
        /// set.
        /// </summary>
        public bool isGoods { get; set; }
        public bool isOperations { get; set; }
        public bool isPayments { get; set; }
        public bool isPartners { get; set; }
        public bool isNotFiscal { get; set; }
        public string DocNumbers { get; set; }
        public string PathIn { get; set; }
        public string PathOut { get; set; }
        public string PathNotFscal { get; set; }
        public int ImportSett { get; set; }
        public bool isUpdateGoods { get; set; }

    }
}
