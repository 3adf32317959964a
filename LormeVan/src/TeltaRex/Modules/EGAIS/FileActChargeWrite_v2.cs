/*
 * Plain data holders for an act: header fields plus a bindable list of positions. Each position
 * describes a good, its accompanying documents and registration details, quantities, prices,
 * producer and mark codes. PositionChargeWrite_v2 uses typed numbers and nests its producer as
 * OrgInfo_v2. PositionChargeWrite keeps ids and capacity as strings and spreads producer details
 * over its own fields. The only logic is IsBeer, which classifies a position by its GoodCodeAP.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class FileActChargeWrite_v2
    {
        public string OwnerFSRARID { get; set; }
        public string Identity { get; set; }
        public string ActNumber { get; set; }
        public DateTime ActDate { get; set; }
        public string Note { get; set; }
        public EnumerationStatusActWriteCharge.TypeAct Type { get; set; }
        public EnumerationStatusActWriteCharge.Registr Registr { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a caller assigns a list.
        /// </summary>
        public TeltaRexBindingList<PositionChargeWrite_v2> Positions { get; set; }
    }
    public class PositionChargeWrite_v2
    {
        public int GoodID { get; set; }
        public int Identity { get; set; }
        public string GoodCode { get; set; }
        public string GoodName { get; set; }
        public string GoodAlkoCode { get; set; }
        public decimal GoodCapacity { get; set; }
        public string GoodCodeAP { get; set; }
        public string FormaA { get; set; }
        public string FormaB { get; set; }
        public DateTime BottlingDate { get; set; }
        public string TTNNumber { get; set; }
        public DateTime TTNDate { get; set; }
        public decimal TTNQtty { get; set; }
        public string EGAISFixNumber { get; set; }
        public DateTime EGAISFixDate { get; set; }
        public string Measure { get; set; }
        public decimal PriceOut { get; set; }
        public decimal PriceIn { get; set; }
        public decimal QuantityBase { get; set; }
        public decimal QuantityReg { get; set; }
        public decimal Quantity { get; set; }
        public int Volume { get; set; }
        public decimal GoodAlkoVolume { get; set; }
        public OrgInfo_v2 Producer { get; set; }
        /// <summary>
        /// Null until assigned, since nothing here creates the list.
        /// </summary>
        public List<string> MarkCodes { get; set; }
        /// <summary>
        /// Rebuilds the list on every read from all values of CodeAP_Beer, each converted to the
        /// decimal text of its integer value. It then does an exact string match against
        /// GoodCodeAP. If a member had value 500, then "500" matches, while "0500" or " 500" do
        /// not, and a null GoodCodeAP gives false.
        /// </summary>
        public bool IsBeer
        {
            get
            {
                List<string> beerList = new List<string>();
                foreach (CodeAP_Beer codeAp in Enum.GetValues(typeof(CodeAP_Beer)))
                {
                    beerList.Add(((int)codeAp).ToString());
                }
                return beerList.Contains(GoodCodeAP);
            }
        }
    }

    public class Producer_v2
    {
        public int ID { get; set; }
        public string ProducerName { get; set; }
        public string ProducerFsrarID { get; set; }
        public string ProducerCountry { get; set; }
        public string ProducerAddress { get; set; }
        public string ProducerINN { get; set; }
        public string ProducerKPP { get; set; }
        public string ProducerRegionCode { get; set; }
    }

    /// <summary>
    /// Flat, field-based form of a position: GoodID, Identity and GoodCapacity are strings here,
    /// and producer data sits in separate fields rather than a nested object.
    /// </summary>
    public class PositionChargeWrite
    {
        public string GoodID;
        public string Identity;
        public string GoodCode;
        public string GoodName;
        public string GoodAlkoCode;
        public string GoodCapacity;
        public string GoodCodeAP;
        public string FormaA;
        public string FormaB;
        public DateTime BottlingDate;
        public string TTNNumber;
        public DateTime TTNDate;
        public decimal TTNQtty;
        public string EGAISFixNumber;
        public DateTime EGAISFixDate;
        public string Measure;
        public decimal PriceOut;
        public decimal QuantityBase;
        public decimal QuantityReg;
        public decimal Quantity;
        public decimal GoodAlkoVolume;
        public int ProducerID;
        public string ProducerCode;
        public string ProducerName;
        public string ProducerFsrarID;
        public string ProducerCountry;
        public string ProducerAddress;
        public string ProducerINN;
        public string ProducerKPP;
        public string ProducerRegionCode;
        public string[] MarkCodes { get; set; }
    }
}
