using System;
using System.Collections.Generic;
using System.Xml.Serialization;

// The 1C exchange files' model that Methods_1CRenridex writes (partners, payments, operations) and reads (goods of
// 1C 8.1, partners, payments, operations), written from its uses: each list is a repeated element under its root.
namespace LormeVan.TeltaRex.Modules.Export1C_Renridex
{
    /// <summary>
    /// Товар файла 1С 8.1 (Goods); 1С 8.2 - good2
    /// </summary>
    public class good
    {
        public string Code { get; set; }
        public string BarCode1 { get; set; }
        public string Name { get; set; }
        public string Name2 { get; set; }
        public string Measure1 { get; set; }
        public string Measure2 { get; set; }
        public decimal Ratio { get; set; }
        public decimal PriceIn { get; set; }
        public decimal PriceOut2 { get; set; }
        public string Description { get; set; }
        public int Type { get; set; }
        /// <summary>-1 - удален</summary>
        public int Deleted { get; set; }
        public VAT VAT { get; set; }
        public Group Group { get; set; }
    }

    public class Partners
    {
        [XmlElement(ElementName = "Partner")]
        public List<Partner> Partner { get; set; }
    }

    public class PartnerGroup
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }

    public class Partner
    {
        public string Code { get; set; }
        public string DisplayName { get; set; }
        public string PrintName { get; set; }
        public string Address { get; set; }
        public string AddressBusiness { get; set; }
        public string IdentityNumber { get; set; }
        public string TaxNumber { get; set; }
        public string RegistrationNumber { get; set; }
        public string UniqueCode { get; set; }
        public string ResponsiblePerson { get; set; }
        public string Director { get; set; }
        public string Accountant { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string CardNumber { get; set; }
        public string BankName { get; set; }
        public string BankCode { get; set; }
        public string BankSWIFT { get; set; }
        public string BankAccount { get; set; }
        public string BankAccount2 { get; set; }
        public string ClassifierCode { get; set; }
        public string PublicCode { get; set; }
        public decimal Discount { get; set; }
        public int TypeID { get; set; }
        public int PriceGroupID { get; set; }
        public string Note { get; set; }
        public DateTime Birthday { get; set; }
        public int Status { get; set; }
        public PartnerGroup Group { get; set; }
    }

    public class Payments
    {
        [XmlElement(ElementName = "Payment")]
        public List<Payment> Payment { get; set; }
    }

    public class Payment
    {
        public int OperType { get; set; }
        public string OperTypeDescription { get; set; }
        /// <summary>Номер документа</summary>
        public string Acct { get; set; }
        public string Partner_Code { get; set; }
        /// <summary>Сумма оплаты</summary>
        public decimal qtty { get; set; }
        public int Mode { get; set; }
        public int Sign { get; set; }
        /// <summary>dd.MM.yyyy</summary>
        public string Date { get; set; }
        public string User_Code { get; set; }
        public string User_Name { get; set; }
        public string Object_Code { get; set; }
        public DateTime UserRealTime { get; set; }
        /// <summary>Вид оплаты</summary>
        public int Type { get; set; }
        public string TypeDescription { get; set; }
        public string TransactionNumber { get; set; }
        public string EndDate { get; set; }
    }

    public class Operations
    {
        [XmlElement(ElementName = "Operation")]
        public List<Operation> Operation { get; set; }
    }

    public class Operation
    {
        public int OperType { get; set; }
        public string OperTypeDescription { get; set; }
        /// <summary>Номер документа</summary>
        public string Acct { get; set; }
        public string Partner_Code { get; set; }
        public string Object_Code { get; set; }
        public string Operator_Code { get; set; }
        public string Operator_Name { get; set; }
        /// <summary>dd.MM.yyyy</summary>
        public string Date { get; set; }
        public string Note { get; set; }
        public string User_Code { get; set; }
        public string User_Name { get; set; }
        public decimal VATIncluded { get; set; }
        public int Sign { get; set; }
        public OperationItems OperationItems { get; set; }
    }

    public class OperationItems
    {
        [XmlElement(ElementName = "OperationItem")]
        public List<OperationItem> OperationItem { get; set; }
    }

    public class OperationItem
    {
        public string Good_Code { get; set; }
        public decimal Qtty { get; set; }
        public decimal PriceIn { get; set; }
        public decimal PriceOut { get; set; }
        public decimal Discount { get; set; }
        public decimal VatIn { get; set; }
        public decimal VatOUT { get; set; }
    }
}
