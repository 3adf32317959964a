/*
 * Holds one payment record. With no XML attributes, XmlSerializer names its elements after the
 * properties, including the lower-case qtty. Mode starts at 1 and keeps that value when the input
 * has no <Mode> element.
 */
using System;
using System.Xml.Serialization;

namespace IxbeLix
{
    public class Payment
    {
        public int OperType { get; set; }
        public string OperTypeDescription { get; set; }
        public string Acct { get; set; }
        public string Partner_Code { get; set; }
        public Decimal qtty { get; set; }
        public int Mode { get; set; } = 1;
        public int Sign { get; set; }
        public string Date { get; set; }
        public string User_Code { get; set; }
        public string User_Name { get; set; }
        public string Object_Code { get; set; }
        public DateTime UserRealTime { get; set; }
        public int Type { get; set; }
        public string TypeDescription { get; set; }
        public string TransactionNumber { get; set; }
        public string EndDate { get; set; }
    }
}
