/*
 * Plain data classes with no logic. Position gathers everything known about one line: names,
 * codes, quantities and prices, form A and form B references, mark codes, a producer, and two
 * ReadInfo sets of read and unread marks. Product repeats several of the same fields with its own
 * Producer, and nothing here keeps the two copies in step. TransferToShop holds a number, a date
 * and PositionTransferToShop lines, each carrying four separate decimal quantities.
 */
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using System;
using System.Collections.Generic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class Position
    {
        public string ID { get; set; }
        public string Identity { get; set; }
        public string Code { get; set; }
        public string Barcode { get; set; }
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public decimal Quantity { get; set; }
        public decimal PurshaseQuantity { get; set; }
        public decimal PriceIn { get; set; }
        public decimal PriceOut { get; set; }
        public string Measure { get; set; }
        public string PackID { get; set; }
        /// <summary>
        /// Alcohol percentages, Capacity and AlcVolume are strings, so no numeric range or format
        /// is checked here.
        /// </summary>
        public string alcPerccent { get; set; }
        public string alcPercentMin { get; set; }
        public string alcPercentMax { get; set; }
        public string AlkoCode { get; set; }
        public String Capacity { get; set; }
        public String AlcVolume { get; set; }
        public String ProductVCode { get; set; }
        public String FormB { get; set; }
        public String BottlingDate { get; set; }
        public Product Product { get; set; }
        public String InFormF2 { get; set; }
        /// <summary>
        /// A public field of type FormaBItem, separate from the InFormF2 string property above.
        /// </summary>
        public FormaBItem InformF2RegId;
        public String[] MarkCodes { get; set; }
        public FormaA FormaA { get; set; }
        public FormaB FormaB { get; set; }
        public Partner Producer { get; set; }
        /// <summary>
        /// amclistRead and amclistUnRead hold marks grouped by box, each with its own Check value.
        /// </summary>
        public ReadInfo amclistRead { get; set; }
        public ReadInfo amclistUnRead { get; set; }
        
    }

    public class Product
    {
        public string FullName { get; set; }
        public string ShortName { get; set; }
        public string AlcCode { get; set; }
        public String Capacity { get; set; }
        public String AlcVolume { get; set; }
        public String ProductVCode { get; set; }
        public Partner Producer { get; set; }
    }

    public class TransferToShop
    {
        public int Number;
        public DateTime Date;
        public List<PositionTransferToShop> Positions { get; set; }
    }

    /// <summary>
    /// Ids, codes and names are public fields; only the quantities are decimal.
    /// </summary>
    public class PositionTransferToShop 
    {
        public int ID;
        public int Code;
        public string Name;
        public string AlkoCode;
        public string FormaA;
        public string FormaB;
        public decimal QuantityReg;
        public decimal QuantityRegBase;
        public decimal QuantityBase;
        public decimal QuantityTransfer;
    }
}
