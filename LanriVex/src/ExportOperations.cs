/*
 * Data shapes for exported operations. Each ExportOperations record describes one document with
 * its header fields, totals and a Goods list of ExportOpGoods lines. MethodsExport1CRussia fills
 * lists of these records through GetOperationsBase and writes them as JSON or XML.
 */
using System;
using System.Collections.Generic;

namespace LanriVex
{
    public class ExportOperations
    {
        public int OperType { get; set; }
        public string OperTypeDescription { get; set; }
        public string Docnumber { get; set; }
        public string DocPrefix { get; set; }
        public string Partner_Code { get; set; }

        public string Object_Code { get; set; }

        public string Operator_Code { get; set; }
        public string Operator_DisplayName { get; set; }
        public string MachineName { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string Note { get; set; }
        public decimal SumDocPriceIn { get; set; }
        public decimal SumDocPriceOut { get; set; }
        public int Sign { get; set; }
        public string DocInNote { get; set; }
        public string DocInDate { get; set; }

        /// <summary>
        /// Document lines nested inside the record, so they are serialized together with their
        /// document and not as a separate file.
        /// </summary>
        public List<ExportOpGoods> Goods { get; set; }

        /// <summary>
        /// Nullable, so a record can leave the fiscal flag unset instead of false.
        /// </summary>
        public bool? IsFiscal { get; set; }
    }

    public class ExportOpGoods
    {
        public string Good_Code { get; set; }

        public decimal Quantity { get; set; }

        public decimal PriceIn { get; set; }

        public decimal PriceOut { get; set; }

        public decimal Discount { get; set; }

        public decimal VatIn { get; set; }

        public decimal VatOut { get; set; }
    }
}
