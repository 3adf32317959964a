// EGAIS (FSRAR) document classes that the module reads and writes: written from their uses in this
// folder (DocBody.cs holds the ones that came with it); only the members the module uses.
#pragma warning disable 1591

namespace LormeVan.TeltaRex.Modules.EGAIS
{
    using System.Xml.Serialization;

    public enum ItemChoiceType
    {
        ActCancelOnlineOrder,
        ActChargeOn,
        ActChargeOnShop_v2,
        ActChargeOn_v2,
        ActConfirmOnlineOrder,
        ActFixBarCode,
        ActInventory,
        ActInventoryInformBReg,
        ActInventoryInformF2Reg,
        ActReceiptOnlineOrder,
        ActUnFixBarCode,
        ActWriteOff,
        ActWriteOffShop_v2,
        ActWriteOff_v2,
        ActWriteOff_v3,
        ActWriteOff_v4,
        ApplicationLicenses,
        AscpNav,
        Asiiu,
        AsiiuSign,
        AsiiuTime,
        AsiiuTimeSign,
        CancelRoute,
        CarrierNotice,
        CarrierNotice_v4,
        ChequeV3,
        ChequeV4,
        ClaimIssueFSM,
        ConfirmRepealWB,
        ConfirmTicket,
        DebtAbsence,
        FrapClaims,
        FrapClaimsCor,
        InfoVersionTTN,
        InvoiceExportFSM,
        InvoiceIssueAM,
        InvoicePlannedImport,
        ManufacturingNoticeFSM,
        NotificationsBeginningTurnover,
        QueryAP,
        QueryAP_v2,
        QueryAP_v3,
        QueryBarcode,
        QueryClientVersion,
        QueryClients,
        QueryClients_v2,
        QueryForm2History,
        QueryFormA,
        QueryFormB,
        QueryFormBHistory,
        QueryFormF1,
        QueryFormF2,
        QueryGenerationOpenKey,
        QueryHistoryRestShop,
        QueryNATTN,
        QueryParentHistForm2,
        QueryPlaceOfBusiness,
        QueryRejectRepImported,
        QueryRejectRepProduced,
        QueryResendDoc,
        QueryRestBCode,
        QueryRests,
        QueryRestsShop_Mini,
        QueryRestsShop_v2,
        QueryRests_Mini,
        QueryRests_v2,
        QueryRests_v3,
        QuerySP,
        QuerySP_v2,
        QuerySSP,
        QuerySSP_v2,
        QueryWriteOffCheque,
        RecheckNotificationsFSM,
        ReferenceOfDeficiencies,
        RejectionNoticeFSM,
        RepImportedProduct,
        RepImportedProduct_v3,
        RepImportedProduct_v4,
        RepInformF1Reg,
        RepProducedProduct,
        RepProducedProduct_v3,
        RepProducedProduct_v4,
        RepProducedProduct_v5,
        ReplyAP,
        ReplyAP_v2,
        ReplyAP_v3,
        ReplyBarcode,
        ReplyClient,
        ReplyClientVersion,
        ReplyClient_v2,
        ReplyForm1,
        ReplyForm2,
        ReplyFormA,
        ReplyFormB,
        ReplyGenerationOpenKey,
        ReplyHistForm2,
        ReplyHistFormB,
        ReplyHistoryShop,
        ReplyNoAnswerTTN,
        ReplyParentHistForm2,
        ReplyPlaceOfBusiness,
        ReplyRestBCode,
        ReplyRests,
        ReplyRestsShop_Mini,
        ReplyRestsShop_v2,
        ReplyRests_Mini,
        ReplyRests_v2,
        ReplyRests_v3,
        ReplySSP,
        ReplySSP_v2,
        ReplySpirit,
        ReplySpirit_v2,
        ReplyWriteOffCheque,
        ReportDestructionAMFSM,
        RequestAddFProducer,
        RequestAddProducts,
        RequestAdjustmentData,
        RequestBalanceTransfer,
        RequestManufacturerFSM,
        RequestManufacturerFSMforCheck,
        RequestRepealACO,
        RequestRepealAWO,
        RequestRepealEFSM,
        RequestRepealIAM,
        RequestRepealIPI,
        RequestRepealWB,
        ReturnNoticeFSM,
        ReturnNotificationsFSM,
        Route,
        TTNHistoryF2Reg,
        TTNInformBReg,
        TTNInformF2Reg,
        TTNInternalMoveFSM,
        TTNIssueFSM,
        TTNIssueReturnFSM,
        TTNShipmentFSM,
        TTNShipmentReturnFSM,
        Ticket,
        TicketRMCheck,
        TransferFromShop,
        TransferToShop,
        WayBill,
        WayBillAct,
        WayBillAct_v2,
        WayBillAct_v3,
        WayBillAct_v4,
        WayBill_v2,
        WayBill_v3,
        WayBill_v4,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActCancelOnlineOrder")]
    public partial class ActCancelOnlineOrderType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActChargeOnPositionType1")]
    public partial class ActChargeOnPositionType1
    {
        public string Identity;
        public ProductInfo_v2 Product;
        public decimal Quantity;
        public decimal alcPercent;
        [XmlIgnore]
        public bool alcPercentMinSpecified;
        public ActChargeOnPositionTypeInformF1F2 InformF1F2;
        [XmlArrayItem("amc", IsNullable = false)]
        public string[] MarkCodeInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActChargeOnShopPositionType")]
    public partial class ActChargeOnShopPositionType
    {
        public string Identity;
        public ProductInfo_v2 Product;
        public decimal Quantity;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActChargeOn_v2")]
    public partial class ActChargeOnType_v2
    {
        public string Identity;
        public ActChargeOnType_v2Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public ActChargeOnPositionType1[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActConfirmOnlineOrder")]
    public partial class ActConfirmOnlineOrderType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActFixBarCode")]
    public partial class ActFixBarCode
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActInventoryInformBReg")]
    public partial class ActInventoryInformBReg
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActInventoryInformF2Reg")]
    public partial class ActInventoryInformF2Reg
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActInventory")]
    public partial class ActInventoryType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActReceiptOnlineOrder")]
    public partial class ActReceiptOnlineOrderType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActUnFixBarCode")]
    public partial class ActUnFixBarCode
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOffPositionType2")]
    public partial class ActWriteOffPositionType2
    {
        public string Identity;
        public decimal Quantity;
        public decimal SumSale;
        [XmlIgnore]
        public bool SumSaleSpecified;
        public InformF1F21 InformF1F2;
        public AMCforDocType MarkCodeInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOffPositionType3")]
    public partial class ActWriteOffPositionType3
    {
        public string Identity;
        public InformF1F22 InformF1F2;
        public AMCforDocType MarkCodeInfo;
        public ActWriteOffPositionTypeWriteoffvolume writeoffvolume;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOffShopPositionType")]
    public partial class ActWriteOffShopPositionType
    {
        public string Identity;
        public ProductInfo_v2 Product;
        public decimal Quantity;
        public decimal SumSale;
        [XmlIgnore]
        public bool SumSaleSpecified;
        [XmlArrayItem("amc", IsNullable = false)]
        public string[] MarkCodeInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOffShop_v2")]
    public partial class ActWriteOffShopType_v2
    {
        public string Identity;
        public ActWriteOffShopType_v2Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public ActWriteOffShopPositionType[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff")]
    public partial class ActWriteOffType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v2")]
    public partial class ActWriteOffType_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v3")]
    public partial class ActWriteOffType_v3
    {
        public string Identity;
        public ActWriteOffType_v3Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public ActWriteOffPositionType2[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v4")]
    public partial class ActWriteOffType_v4
    {
        public string Identity;
        public ActWriteOffType_v4Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public ActWriteOffPositionType3[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ApplicationLicenses")]
    public partial class ApplicationsType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/AscpNav")]
    public partial class AscpNav
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/Asiiu")]
    public partial class Asiiu
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/AsiiuTime")]
    public partial class AsiiuTime
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CancelRoute")]
    public partial class CancelRoute
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CarrierNotice")]
    public partial class CarrierNotice
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CarrierNotice_v4")]
    public partial class CarrierNotice_v4
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ChequeV3")]
    public partial class ChequeV3Type
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ChequeV4")]
    public partial class ChequeV4Type
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClaimIssueFSM")]
    public partial class ClaimIssueFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ConfirmRepealWB")]
    public partial class ConfirmRepealWB
    {
        public string Identity;
        public ConfirmRepealWBHeader Header;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ConfirmTicket")]
    public partial class ConfirmTicketType
    {
        public string Identity;
        public ConfirmTicketTypeHeader Header;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/DebtAbsence")]
    public partial class DebtAbsenceType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class FOType
    {
        public string ClientRegId;
        public string FullName;
        public string ShortName;
        public OrgAddressTypeFOTS address;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/FrapClaimsCor")]
    public partial class FrapClaimsCorType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/FrapClaims")]
    public partial class FrapClaimsType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InfoVersionTTN")]
    public partial class InfoVersionTTN
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InformABKeyType")]
    public partial class InformABKeyType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InformABRegType")]
    public partial class InformABRegType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3")]
    public partial class InformF2TypeItemBC
    {
        public string F2RegId;
        [XmlArrayItem("boxpos", IsNullable = false)]
        public boxamcType[] MarkInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InvoiceExportFSM")]
    public partial class InvoiceExportFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InvoiceIssueAM")]
    public partial class InvoiceIssueAMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/InvoicePlannedImport")]
    public partial class InvoicePlannedImportType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ManufacturingNoticeFSM")]
    public partial class ManufacturingNoticeFSM
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyNoAnswerTTN")]
    public partial class NoAnswerTTN
    {
        public string Consignee;
        public System.DateTime ReplyDate;
        [XmlArrayItem("NoAnswer", IsNullable = false)]
        public NoAnswerType[] ttnlist;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/NoAnswerType")]
    public partial class NoAnswerType
    {
        public string WbRegID;
        public string ttnNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime ttnDate;
        public string Shipper;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/NotificationsBeginningTurnover")]
    public partial class NotificationsBeginningTurnoverType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/Ticket")]
    public partial class OperationResultType
    {
        public ConclusionType OperationResult;
        public string OperationName;
        public System.DateTime OperationDate;
        public string OperationComment;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgAddressTypeULFL
    {
        public string Country;
        public string Index;
        public string RegionCode;
        public string area;
        public string city;
        public string place;
        public string street;
        public string house;
        public string building;
        public string liter;
        public string description;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfoForeign_v2
    {
        [XmlElement("FL", typeof(FLType))]
        [XmlElement("FO", typeof(FOType))]
        [XmlElement("TS", typeof(TSType))]
        [XmlElement("UL", typeof(ULType))]
        public object Item;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfoReply_v2
    {
        [XmlElement("FL", typeof(FLReplyType))]
        [XmlElement("FO", typeof(FOType))]
        [XmlElement("TS", typeof(TSReplyType))]
        [XmlElement("UL", typeof(ULReplyType))]
        public object Item;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    public partial class PositionType17
    {
        public string Identity;
        public decimal RealQuantity;
        public string InformF2RegId;
        public AMCforDocType MarkInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v4")]
    public partial class PositionType18
    {
        public string Identity;
        public ProductInfo_v2 Product;
        public string Pack_ID;
        public decimal Quantity;
        public decimal Price;
        public string EAN13;
        public string FARegId;
        public decimal alcPercent;
        public decimal alcPercentMin;
        public decimal alcPercentMax;
        public InformF2TypeItemBC InformF2;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v3")]
    public partial class PositionType6
    {
        public string Identity;
        public ProductInfo_v2 Product;
        public string Pack_ID;
        public decimal Quantity;
        public decimal Price;
        public string EAN13;
        public string FARegId;
        public decimal alcPercent;
        public decimal alcPercentMin;
        public decimal alcPercentMax;
        public InformF2TypeItemBC InformF2;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v3")]
    public partial class PositionType7
    {
        public string Identity;
        public decimal RealQuantity;
        public string InformF2RegId;
        public AMCforDocType MarkInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryBarcode")]
    public partial class QueryBarcode
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryFormA")]
    public partial class QueryFormAB
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryFormF1")]
    public partial class QueryFormF1F2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryGenerationOpenKey")]
    public partial class QueryGenerationOpenKeyType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryParameters")]
    public partial class QueryParameters
    {
        [XmlArrayItem("Parameter", IsNullable = false)]
        public Parameter[] Parameters;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryRejectRepImported")]
    public partial class QueryRejectRepImported
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryRejectRepProduced")]
    public partial class QueryRejectRepProduced
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RecheckNotificationsFSM")]
    public partial class RecheckNotificationsFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReferenceOfDeficiencies")]
    public partial class ReferenceOfDeficiencies
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RejectionNoticeFSM")]
    public partial class RejectionNoticeFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepImportedProduct")]
    public partial class RepImportedType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepImportedProduct_v3")]
    public partial class RepImportedType_v3
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepImportedProduct_v4")]
    public partial class RepImportedType_v4
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepInformF1Reg")]
    public partial class RepPIInformF1RegType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct")]
    public partial class RepProducedType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct_v3")]
    public partial class RepProducedType_v3
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct_v4")]
    public partial class RepProducedType_v4
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RepProducedProduct_v5")]
    public partial class RepProducedType_v5
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyAP")]
    public partial class ReplyAP
    {
        [XmlArrayItem("Product", IsNullable = false)]
        public ProductInfoAP[] Products;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyAP_v2")]
    public partial class ReplyAP_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyAP_v3")]
    public partial class ReplyAP_v3
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyBarcode")]
    public partial class ReplyBarcode
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyClient")]
    public partial class ReplyClient
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyClientVersion")]
    public partial class ReplyClientVersion
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyClient_v2")]
    public partial class ReplyClient_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyForm1")]
    public partial class ReplyForm1
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyForm2")]
    public partial class ReplyForm2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyFormA")]
    public partial class ReplyFormA
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyFormB")]
    public partial class ReplyFormB
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyGenerationOpenKey")]
    public partial class ReplyGenerationOpenKeyType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistForm2")]
    public partial class ReplyHistForm2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistFormB")]
    public partial class ReplyHistFormB
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyHistoryShop")]
    public partial class ReplyHistoryTransferShop
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyParentHistForm2")]
    public partial class ReplyParentHistForm2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyPlaceOfBusiness")]
    public partial class ReplyPlaceOfBusiness
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestBCode")]
    public partial class ReplyRestBCode
    {
        public string Inform2RegId;
        [XmlArrayItem("boxpos", IsNullable = false)]
        public AMCforDocType[] MarkInfo;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRests")]
    public partial class ReplyRests
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestsShop_Mini")]
    public partial class ReplyRestsShop_Mini
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestsShop_v2")]
    public partial class ReplyRestsShop_v2
    {
        public System.DateTime RestsDate;
        [XmlArrayItem("ShopPosition", IsNullable = false)]
        public ShopPositionType[] Products;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRests_Mini")]
    public partial class ReplyRests_Mini
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRests_v2")]
    public partial class ReplyRests_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRests_v3")]
    public partial class ReplyRests_v3
    {
        public System.DateTime RestsDate;
        [XmlArrayItem("StockPosition", IsNullable = false)]
        public StockPositionType1[] Products;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplySSP")]
    public partial class ReplySSP
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplySSP_v2")]
    public partial class ReplySSP_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplySpirit")]
    public partial class ReplySpirit
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplySpirit_v2")]
    public partial class ReplySpirit_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyWriteOffCheque")]
    public partial class ReplyWOCheque
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReportDestructionAMFSM")]
    public partial class ReportDestructionAMFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestAddFProducer")]
    public partial class RequestAddFProducer
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestAddProducts")]
    public partial class RequestAddProducts
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestAdjustmentData")]
    public partial class RequestAdjustmentData
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestBalanceTransfer")]
    public partial class RequestBalanceTransfer
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestManufacturerFSM")]
    public partial class RequestManufacturerFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestManufacturerFSMforCheck")]
    public partial class RequestManufacturerFSMforCheckType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealACO")]
    public partial class RequestRepealACO
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealAWO")]
    public partial class RequestRepealAWO
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealEFSM")]
    public partial class RequestRepealEFSM
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealIAM")]
    public partial class RequestRepealIAM
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealIPI")]
    public partial class RequestRepealIPI
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/RequestRepealWB")]
    public partial class RequestRepealWB
    {
        public string ClientId;
        public string RequestNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime RequestDate;
        public string WBRegId;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReturnNoticeFSM")]
    public partial class ReturnNoticeFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReturnNotificationsFSM")]
    public partial class ReturnNotificationsFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/Route")]
    public partial class Route
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRestsShop_v2")]
    public partial class ShopPositionType
    {
        public ProductInfoReply_v2 Product;
        public decimal Quantity;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ReplyRests_v3")]
    public partial class StockPositionType1
    {
        public ProductInfoReply_v2 Product;
        public decimal Quantity;
        public string InformF1RegId;
        public string InformF2RegId;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TRType")]
    public partial class TRType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class TSType
    {
        public string ClientRegId;
        public string FullName;
        public string ShortName;
        public string TSNUM;
        public OrgAddressTypeFOTS address;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNHistoryF2Reg")]
    public partial class TTNHistoryF2Reg
    {
        public TTNHistoryF2RegHeader Header;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNInternalMoveFSM")]
    public partial class TTNInternalMoveFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNIssueFSM")]
    public partial class TTNIssueFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNIssueReturnFSM")]
    public partial class TTNIssueReturnFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNShipmentFSM")]
    public partial class TTNShipmentFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNShipmentReturnFSM")]
    public partial class TTNShipmentReturnFSMType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TicketRMCheck")]
    public partial class TicketRMCheckType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/Ticket")]
    public partial class TicketResultType
    {
        public ConclusionType Conclusion;
        public System.DateTime ConclusionDate;
        public string Comments;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/Ticket")]
    public partial class TicketType
    {
        public System.DateTime TicketDate;
        public string Identity;
        public string DocId;
        public string TransportId;
        public string RegID;
        public string DocHash;
        public string DocType;
        public TicketResultType Result;
        public OperationResultType OperationResult;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TransferFromShopPositionType")]
    public partial class TransferFromShopPositionType
    {
        public string Identity;
        public string ProductCode;
        public decimal Quantity;
        public InformF2TypeItem InformF2;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TransferFromShop")]
    public partial class TransferFromShopType
    {
        public string Identity;
        public TransferFromShopTypeHeader Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public TransferFromShopPositionType[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TransferToShopPositionType")]
    public partial class TransferToShopPositionType
    {
        public string Identity;
        public string ProductCode;
        public decimal Quantity;
        public InformF2TypeItem InformF2;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TransferToShop")]
    public partial class TransferToShopType
    {
        public string Identity;
        public TransferToShopTypeHeader Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public TransferToShopPositionType[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v4")]
    public partial class TransportType3
    {
        public string TRAN_TYPE { get; set; }
        public string TRANSPORT_TYPE { get; set; }
        public string TRAN_COMPANY { get; set; }
        public string TRANSPORT_REGNUMBER { get; set; }
        public string TRAN_TRAILER { get; set; }
        public string TRAN_CUSTOMER { get; set; }
        public string TRAN_DRIVER { get; set; }
        public string TRAN_LOADPOINT { get; set; }
        public string TRAN_UNLOADPOINT { get; set; }
        public string TRAN_REDIRECT { get; set; }
        public string TRAN_FORWARDER { get; set; }
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle")]
    public partial class WayBillActType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v2")]
    public partial class WayBillActType_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v3")]
    public partial class WayBillActType_v3
    {
        public string Identity;
        public WayBillActType_v3Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public PositionType7[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    public partial class WayBillActType_v4
    {
        public string Identity;
        public WayBillActType_v4Header Header;
        public TransportActType Transport;
        [XmlArrayItem("Position", IsNullable = false)]
        public PositionType17[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNInformBReg")]
    public partial class WayBillInformBRegType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNInformF2Reg")]
    public partial class WayBillInformF2RegType
    {
        public WayBillInformF2RegTypeHeader Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public InformF2PositionType[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle")]
    public partial class WayBillType
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v2")]
    public partial class WayBillType_v2
    {
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v3")]
    public partial class WayBillType_v3
    {
        public string Identity;
        public WayBillType_v3Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public PositionType6[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v4")]
    public partial class WayBillType_v4
    {
        public string Identity;
        public WayBillType_v4Header Header;
        [XmlArrayItem("Position", IsNullable = false)]
        public PositionType18[] Content;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3")]
    public partial class boxamcType
    {
        public string boxnumber;
        public AMCforDocType amclist;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ProductRef")]
    public enum ProductType
    {
        АП,
        ССП,
        ССНП,
        Спирт,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ProductRef_v2")]
    public enum ProductType1
    {
        АП,
        ССП,
        ССНП,
        Спирт,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3")]
    public enum WbUnitType1
    {
        Packed,
        Unpacked,
        [XmlEnum("1")]
        Item1,
        DAL,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActChargeOnShop_v2")]
    public enum TypeChargeOn
    {
        Пересортица,
        Излишки,
        [XmlEnum("Продукция, полученная до 01.01.2016")]
        Продукцияполученнаядо01012016,
    }
    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonEnum")]
    public enum WbType
    {
        WBInvoiceToMe,
        WBReturnToMe,
        WBInvoiceFromMe,
        WBReturnFromMe,
    }
    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v3")]
    public partial class WayBillType_v3Header
    {
        public string NUMBER;
        [XmlElement(DataType = "date")]
        public System.DateTime Date;
        [XmlElement(DataType = "date")]
        public System.DateTime ShippingDate;
        public WbType Type;
        public OrgInfoRus_v2 Shipper;
        public OrgInfo_v2 Consignee;
        public TransportType3 Transport;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TTNSingle_v4")]
    public partial class WayBillType_v4Header
    {
        public string NUMBER;
        [XmlElement(DataType = "date")]
        public System.DateTime Date;
        [XmlElement(DataType = "date")]
        public System.DateTime ShippingDate;
        public WbType4 Type;
        public OrgInfoRus_v2 Shipper;
        public OrgInfo_v2 Consignee;
        public TransportType3 Transport;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v3")]
    public partial class WayBillActType_v3Header
    {
        public AcceptType2 IsAccept;
        public string ACTNUMBER;
        [XmlElement(DataType = "date")]
        public System.DateTime ActDate;
        public string WBRegId;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    public partial class WayBillActType_v4Header
    {
        public AcceptType3 IsAccept;
        public string ACTNUMBER;
        [XmlElement(DataType = "date")]
        public System.DateTime ActDate;
        public string WBRegId;
        public string Note;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    public partial class TransportActType
    {
        public WbChangeOwnershipType1 ChangeOwnership;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3")]
    public partial class AMCforDocType
    {
        [XmlElement("amc", typeof(string))]
        [XmlChoiceIdentifier("ItemsElementName")]
        public string[] Items;

        [XmlElement("ItemsElementName")]
        [XmlIgnore]
        public ItemsChoiceType[] ItemsElementName;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3", IncludeInSchema = false)]
    public enum ItemsChoiceType
    {
        amc,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ConfirmTicket")]
    public partial class ConfirmTicketTypeHeader
    {
        public ConclusionType1 IsConfirm;
        public string TicketNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime TicketDate;
        public string WBRegId;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ConfirmRepealWB")]
    public partial class ConfirmRepealWBHeader
    {
        public ConclusionType2 IsConfirm;
        public string ConfirmNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime ConfirmDate;
        public string WBRegId;
        public string Note;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgAddressTypeFOTS
    {
        public string Country;
        public string description;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class ULReplyType
    {
        public string ClientRegId;
        public string FullName;
        public string ShortName;
        public string INN;
        public string KPP;
        public OrgAddressTypeULFL address;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class FLReplyType
    {
        public string ClientRegId;
        public string FullName;
        public string ShortName;
        public string INN;
        public OrgAddressTypeULFL address;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class TSReplyType
    {
        public string ClientRegId;
        public string FullName;
        public string ShortName;
        public string TSNUM;
        public OrgAddressTypeFOTS address;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TransferToShop")]
    public partial class TransferToShopTypeHeader
    {
        public string TransferNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime TransferDate;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TransferFromShop")]
    public partial class TransferFromShopTypeHeader
    {
        public string TransferNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime TransferDate;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3")]
    public partial class InformF2TypeItem
    {
        public string F2RegId;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActChargeOn_v2")]
    public partial class ActChargeOnType_v2Header
    {
        public string Number;
        [XmlElement(DataType = "date")]
        public System.DateTime ActDate;
        public TypeChargeOn TypeChargeOn;
        public string ActWriteOff;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActChargeOn_v2")]
    public partial class ActChargeOnPositionTypeInformF1F2
    {
        public InformF1F2RegType InformF1F2Reg;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActChargeOn_v2")]
    public partial class InformF1F2RegType
    {
        public InformF1RegType InformF1;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActChargeOn_v2")]
    public partial class InformF1RegType
    {
        public decimal Quantity;
        [XmlElement(DataType = "date")]
        public System.DateTime BottlingDate;
        public string TTNNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime TTNDate;
        public string EGAISFixNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime EGAISFixDate;
        [XmlIgnore]
        public bool EGAISFixDateSpecified;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v3")]
    public partial class ActWriteOffType_v3Header
    {
        public string ActNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime ActDate;
        public TypeWriteOff1 TypeWriteOff;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v4")]
    public partial class ActWriteOffType_v4Header
    {
        public string ActNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime ActDate;
        public TypeWriteOff1 TypeWriteOff;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOffShop_v2")]
    public partial class ActWriteOffShopType_v2Header
    {
        public string ActNumber;
        [XmlElement(DataType = "date")]
        public System.DateTime ActDate;
        public TypeWriteOff1 TypeWriteOff;
        public string Note;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v3")]
    public partial class InformF1F21
    {
        [XmlElement("InformF2", typeof(InformF2TypeItem))]
        public object Item;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v4")]
    public partial class InformF1F22
    {
        [XmlElement("InformF2", typeof(InformF2TypeItem))]
        public object Item;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v4")]
    public partial class ActWriteOffPositionTypeWriteoffvolume
    {
        [XmlElement("volume", typeof(string))]
        public object Item;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TTNHistoryF2Reg")]
    public partial class TTNHistoryF2RegHeader
    {
        public string WBRegId;
    }

    [XmlType(AnonymousType = true, Namespace = "http://fsrar.ru/WEGAIS/TTNInformF2Reg")]
    public partial class WayBillInformF2RegTypeHeader
    {
        public string Identity;
        public string WBRegId;
        public string WBNUMBER;
        [XmlElement(DataType = "date")]
        public System.DateTime WBDate;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/TTNInformF2Reg")]
    public partial class InformF2PositionType
    {
        public string Identity;
        public string InformF2RegId;
        [XmlElement(DataType = "date")]
        public System.DateTime BottlingDate;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/QueryParameters")]
    public partial class Parameter
    {
        public string Name;
        public string Value;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/Ticket")]
    public enum ConclusionType
    {
        Accepted,
        Rejected,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ConfirmTicket")]
    public enum ConclusionType1
    {
        Accepted,
        Rejected,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ConfirmRepealWB")]
    public enum ConclusionType2
    {
        Accepted,
        Rejected,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v3")]
    public enum AcceptType2
    {
        Accepted,
        Rejected,
        Differences,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActTTNSingle_v4")]
    public enum AcceptType3
    {
        Accepted,
        Rejected,
        Differences,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonEnum")]
    public enum WbType4
    {
        WBInvoiceToMe,
        WBReturnToMe,
        WBInvoiceFromMe,
        WBReturnFromMe,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonEnum")]
    public enum WbType2
    {
        WBInvoiceToMe,
        WBReturnToMe,
        WBInvoiceFromMe,
        WBReturnFromMe,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonEnum")]
    public enum WbChangeOwnershipType1
    {
        IsChange,
        NotChange,
        Change,
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ActWriteOff_v3")]
    public enum TypeWriteOff1
    {
        Пересортица,
        Недостача,
        Уценка,
        Порча,
        Потери,
        Проверки,
        Арест,
        [XmlEnum("Иные цели")]
        Иныецели,
        Реализация,
        [XmlEnum("Производственные потери")]
        Производственныепотери,
        Приготовление,
    }

    /// <summary>Unit type read as the older name: piece goods are the packed ones.</summary>
    public static class WbUnitType
    {
        public const WbUnitType1 Item = WbUnitType1.Packed;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ProductRef_v2")]
    public partial class ProductInfoReply_v2
    {
        public WbUnitType1 UnitType;
        public string FullName;
        public string ShortName;
        public string AlcCode;
        public decimal Capacity;
        public decimal AlcVolume;
        public OrgInfoReply_v2 Producer;
        public string ProductVCode;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/ProductRef")]
    public partial class ProductInfoAP
    {
        public string FullName;
        public string ShortName;
        public decimal Capacity;
        public decimal AlcVolume;
        public string AlcCode;
        public ULType Producer;
        public ULType Importer;
        public string ProductVCode;
    }

    [XmlType(Namespace = "http://fsrar.ru/WEGAIS/CommonV3")]
    public enum WbCTransportType
    {
        car,
        ship,
        railway,
        aircraft,
        other,
    }
}
