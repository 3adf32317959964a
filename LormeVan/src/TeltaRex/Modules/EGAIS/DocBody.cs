namespace LormeVan.TeltaRex.Modules.EGAIS {
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01")]
    public partial class DocBody {
        
        [System.Xml.Serialization.XmlElementAttribute("ActCancelOnlineOrder", typeof(ActCancelOnlineOrderType))]
        [System.Xml.Serialization.XmlElementAttribute("ActChargeOn", typeof(ActChargeOnType))]
        [System.Xml.Serialization.XmlElementAttribute("ActChargeOnShop_v2", typeof(ActChargeOnShopType_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ActChargeOn_v2", typeof(ActChargeOnType_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ActConfirmOnlineOrder", typeof(ActConfirmOnlineOrderType))]
        [System.Xml.Serialization.XmlElementAttribute("ActFixBarCode", typeof(ActFixBarCode))]
        [System.Xml.Serialization.XmlElementAttribute("ActInventory", typeof(ActInventoryType))]
        [System.Xml.Serialization.XmlElementAttribute("ActInventoryInformBReg", typeof(ActInventoryInformBReg))]
        [System.Xml.Serialization.XmlElementAttribute("ActInventoryInformF2Reg", typeof(ActInventoryInformF2Reg))]
        [System.Xml.Serialization.XmlElementAttribute("ActReceiptOnlineOrder", typeof(ActReceiptOnlineOrderType))]
        [System.Xml.Serialization.XmlElementAttribute("ActUnFixBarCode", typeof(ActUnFixBarCode))]
        [System.Xml.Serialization.XmlElementAttribute("ActWriteOff", typeof(ActWriteOffType))]
        [System.Xml.Serialization.XmlElementAttribute("ActWriteOffShop_v2", typeof(ActWriteOffShopType_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ActWriteOff_v2", typeof(ActWriteOffType_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ActWriteOff_v3", typeof(ActWriteOffType_v3))]
        [System.Xml.Serialization.XmlElementAttribute("ActWriteOff_v4", typeof(ActWriteOffType_v4))]
        [System.Xml.Serialization.XmlElementAttribute("ApplicationLicenses", typeof(ApplicationsType))]
        [System.Xml.Serialization.XmlElementAttribute("AscpNav", typeof(AscpNav))]
        [System.Xml.Serialization.XmlElementAttribute("Asiiu", typeof(Asiiu))]
        [System.Xml.Serialization.XmlElementAttribute("AsiiuSign", typeof(Asiiu))]
        [System.Xml.Serialization.XmlElementAttribute("AsiiuTime", typeof(AsiiuTime))]
        [System.Xml.Serialization.XmlElementAttribute("AsiiuTimeSign", typeof(AsiiuTime))]
        [System.Xml.Serialization.XmlElementAttribute("CancelRoute", typeof(CancelRoute))]
        [System.Xml.Serialization.XmlElementAttribute("CarrierNotice", typeof(CarrierNotice))]
        [System.Xml.Serialization.XmlElementAttribute("CarrierNotice_v4", typeof(CarrierNotice_v4))]
        [System.Xml.Serialization.XmlElementAttribute("ChequeV3", typeof(ChequeV3Type))]
        [System.Xml.Serialization.XmlElementAttribute("ChequeV4", typeof(ChequeV4Type))]
        [System.Xml.Serialization.XmlElementAttribute("ClaimIssueFSM", typeof(ClaimIssueFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("ConfirmRepealWB", typeof(ConfirmRepealWB))]
        [System.Xml.Serialization.XmlElementAttribute("ConfirmTicket", typeof(ConfirmTicketType))]
        [System.Xml.Serialization.XmlElementAttribute("DebtAbsence", typeof(DebtAbsenceType))]
        [System.Xml.Serialization.XmlElementAttribute("FrapClaims", typeof(FrapClaimsType))]
        [System.Xml.Serialization.XmlElementAttribute("FrapClaimsCor", typeof(FrapClaimsCorType))]
        [System.Xml.Serialization.XmlElementAttribute("InfoVersionTTN", typeof(InfoVersionTTN))]
        [System.Xml.Serialization.XmlElementAttribute("InvoiceExportFSM", typeof(InvoiceExportFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("InvoiceIssueAM", typeof(InvoiceIssueAMType))]
        [System.Xml.Serialization.XmlElementAttribute("InvoicePlannedImport", typeof(InvoicePlannedImportType))]
        [System.Xml.Serialization.XmlElementAttribute("ManufacturingNoticeFSM", typeof(ManufacturingNoticeFSM))]
        [System.Xml.Serialization.XmlElementAttribute("NotificationsBeginningTurnover", typeof(NotificationsBeginningTurnoverType))]
        [System.Xml.Serialization.XmlElementAttribute("QueryAP", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryAP_v2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryAP_v3", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryBarcode", typeof(QueryBarcode))]
        [System.Xml.Serialization.XmlElementAttribute("QueryClientVersion", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryClients", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryClients_v2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryForm2History", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryFormA", typeof(QueryFormAB))]
        [System.Xml.Serialization.XmlElementAttribute("QueryFormB", typeof(QueryFormAB))]
        [System.Xml.Serialization.XmlElementAttribute("QueryFormBHistory", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryFormF1", typeof(QueryFormF1F2))]
        [System.Xml.Serialization.XmlElementAttribute("QueryFormF2", typeof(QueryFormF1F2))]
        [System.Xml.Serialization.XmlElementAttribute("QueryGenerationOpenKey", typeof(QueryGenerationOpenKeyType))]
        [System.Xml.Serialization.XmlElementAttribute("QueryHistoryRestShop", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryNATTN", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryParentHistForm2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryPlaceOfBusiness", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRejectRepImported", typeof(QueryRejectRepImported))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRejectRepProduced", typeof(QueryRejectRepProduced))]
        [System.Xml.Serialization.XmlElementAttribute("QueryResendDoc", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRestBCode", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRests", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRestsShop_Mini", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRestsShop_v2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRests_Mini", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRests_v2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryRests_v3", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QuerySP", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QuerySP_v2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QuerySSP", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QuerySSP_v2", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("QueryWriteOffCheque", typeof(QueryParameters))]
        [System.Xml.Serialization.XmlElementAttribute("RecheckNotificationsFSM", typeof(RecheckNotificationsFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("ReferenceOfDeficiencies", typeof(ReferenceOfDeficiencies))]
        [System.Xml.Serialization.XmlElementAttribute("RejectionNoticeFSM", typeof(RejectionNoticeFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("RepImportedProduct", typeof(RepImportedType))]
        [System.Xml.Serialization.XmlElementAttribute("RepImportedProduct_v3", typeof(RepImportedType_v3))]
        [System.Xml.Serialization.XmlElementAttribute("RepImportedProduct_v4", typeof(RepImportedType_v4))]
        [System.Xml.Serialization.XmlElementAttribute("RepInformF1Reg", typeof(RepPIInformF1RegType))]
        [System.Xml.Serialization.XmlElementAttribute("RepProducedProduct", typeof(RepProducedType))]
        [System.Xml.Serialization.XmlElementAttribute("RepProducedProduct_v3", typeof(RepProducedType_v3))]
        [System.Xml.Serialization.XmlElementAttribute("RepProducedProduct_v4", typeof(RepProducedType_v4))]
        [System.Xml.Serialization.XmlElementAttribute("RepProducedProduct_v5", typeof(RepProducedType_v5))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyAP", typeof(ReplyAP))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyAP_v2", typeof(ReplyAP_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyAP_v3", typeof(ReplyAP_v3))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyBarcode", typeof(ReplyBarcode))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyClient", typeof(ReplyClient))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyClientVersion", typeof(ReplyClientVersion))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyClient_v2", typeof(ReplyClient_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyForm1", typeof(ReplyForm1))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyForm2", typeof(ReplyForm2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyFormA", typeof(ReplyFormA))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyFormB", typeof(ReplyFormB))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyGenerationOpenKey", typeof(ReplyGenerationOpenKeyType))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyHistForm2", typeof(ReplyHistForm2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyHistFormB", typeof(ReplyHistFormB))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyHistoryShop", typeof(ReplyHistoryTransferShop))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyNoAnswerTTN", typeof(NoAnswerTTN))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyParentHistForm2", typeof(ReplyParentHistForm2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyPlaceOfBusiness", typeof(ReplyPlaceOfBusiness))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRestBCode", typeof(ReplyRestBCode))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRests", typeof(ReplyRests))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRestsShop_Mini", typeof(ReplyRestsShop_Mini))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRestsShop_v2", typeof(ReplyRestsShop_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRests_Mini", typeof(ReplyRests_Mini))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRests_v2", typeof(ReplyRests_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyRests_v3", typeof(ReplyRests_v3))]
        [System.Xml.Serialization.XmlElementAttribute("ReplySSP", typeof(ReplySSP))]
        [System.Xml.Serialization.XmlElementAttribute("ReplySSP_v2", typeof(ReplySSP_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplySpirit", typeof(ReplySpirit))]
        [System.Xml.Serialization.XmlElementAttribute("ReplySpirit_v2", typeof(ReplySpirit_v2))]
        [System.Xml.Serialization.XmlElementAttribute("ReplyWriteOffCheque", typeof(ReplyWOCheque))]
        [System.Xml.Serialization.XmlElementAttribute("ReportDestructionAMFSM", typeof(ReportDestructionAMFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("RequestAddFProducer", typeof(RequestAddFProducer))]
        [System.Xml.Serialization.XmlElementAttribute("RequestAddProducts", typeof(RequestAddProducts))]
        [System.Xml.Serialization.XmlElementAttribute("RequestAdjustmentData", typeof(RequestAdjustmentData))]
        [System.Xml.Serialization.XmlElementAttribute("RequestBalanceTransfer", typeof(RequestBalanceTransfer))]
        [System.Xml.Serialization.XmlElementAttribute("RequestManufacturerFSM", typeof(RequestManufacturerFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("RequestManufacturerFSMforCheck", typeof(RequestManufacturerFSMforCheckType))]
        [System.Xml.Serialization.XmlElementAttribute("RequestRepealACO", typeof(RequestRepealACO))]
        [System.Xml.Serialization.XmlElementAttribute("RequestRepealAWO", typeof(RequestRepealAWO))]
        [System.Xml.Serialization.XmlElementAttribute("RequestRepealEFSM", typeof(RequestRepealEFSM))]
        [System.Xml.Serialization.XmlElementAttribute("RequestRepealIAM", typeof(RequestRepealIAM))]
        [System.Xml.Serialization.XmlElementAttribute("RequestRepealIPI", typeof(RequestRepealIPI))]
        [System.Xml.Serialization.XmlElementAttribute("RequestRepealWB", typeof(RequestRepealWB))]
        [System.Xml.Serialization.XmlElementAttribute("ReturnNoticeFSM", typeof(ReturnNoticeFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("ReturnNotificationsFSM", typeof(ReturnNotificationsFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("Route", typeof(Route))]
        [System.Xml.Serialization.XmlElementAttribute("TTNHistoryF2Reg", typeof(TTNHistoryF2Reg))]
        [System.Xml.Serialization.XmlElementAttribute("TTNInformBReg", typeof(WayBillInformBRegType))]
        [System.Xml.Serialization.XmlElementAttribute("TTNInformF2Reg", typeof(WayBillInformF2RegType))]
        [System.Xml.Serialization.XmlElementAttribute("TTNInternalMoveFSM", typeof(TTNInternalMoveFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("TTNIssueFSM", typeof(TTNIssueFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("TTNIssueReturnFSM", typeof(TTNIssueReturnFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("TTNShipmentFSM", typeof(TTNShipmentFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("TTNShipmentReturnFSM", typeof(TTNShipmentReturnFSMType))]
        [System.Xml.Serialization.XmlElementAttribute("Ticket", typeof(TicketType))]
        [System.Xml.Serialization.XmlElementAttribute("TicketRMCheck", typeof(TicketRMCheckType))]
        [System.Xml.Serialization.XmlElementAttribute("TransferFromShop", typeof(TransferFromShopType))]
        [System.Xml.Serialization.XmlElementAttribute("TransferToShop", typeof(TransferToShopType))]
        [System.Xml.Serialization.XmlElementAttribute("WayBill", typeof(WayBillType))]
        [System.Xml.Serialization.XmlElementAttribute("WayBillAct", typeof(WayBillActType))]
        [System.Xml.Serialization.XmlElementAttribute("WayBillAct_v2", typeof(WayBillActType_v2))]
        [System.Xml.Serialization.XmlElementAttribute("WayBillAct_v3", typeof(WayBillActType_v3))]
        [System.Xml.Serialization.XmlElementAttribute("WayBillAct_v4", typeof(WayBillActType_v4))]
        [System.Xml.Serialization.XmlElementAttribute("WayBill_v2", typeof(WayBillType_v2))]
        [System.Xml.Serialization.XmlElementAttribute("WayBill_v3", typeof(WayBillType_v3))]
        [System.Xml.Serialization.XmlElementAttribute("WayBill_v4", typeof(WayBillType_v4))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fsrar.ru/WEGAIS/ActCancelOnlineOrder")]
    public partial class ActCancelOnlineOrderTypeHeader {
        
        public OrgInfoRus_v2 Applicant;
        
        public string OnlineStoreId;
        
        public string DocID;
        
        public string CancelNumber;
        
        public System.DateTime CancelDateTime;
        
        public string CauseCancel;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfoRus_v2 {
        
        [System.Xml.Serialization.XmlElementAttribute("FL", typeof(FLType))]
        [System.Xml.Serialization.XmlElementAttribute("TR", typeof(TRType))]
        [System.Xml.Serialization.XmlElementAttribute("UL", typeof(ULType))]
        public object Item;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class FLType {
        
        public string ClientRegId;
        
        public string FullName;
        
        public string ShortName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string INN;
        
        public OrgAddressTypeULFL address;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class ULType {
        
        public string ClientRegId;
        
        public string FullName;
        
        public string ShortName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string INN;
        
        public string KPP;
        
        public OrgAddressTypeULFL address;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ActChargeOn")]
    public partial class ActChargeOnType {
        
        public string Identity;
        
        public ActChargeOnTypeHeader Header;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Position", IsNullable=false)]
        public ActChargeOnPositionType[] Content;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fsrar.ru/WEGAIS/ActChargeOn")]
    public partial class ActChargeOnTypeHeader {
        
        public string Number;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ActDate;
        
        public string Note;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ActChargeOn")]
    public partial class ActChargeOnPositionType {
        
        public string Identity;
        
        public ProductInfo Product;
        
        public decimal Quantity;
        
        public ActChargeOnPositionTypeInformAB InformAB;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("MarkCode", IsNullable=false)]
        public string[] MarkCodeInfo;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ProductRef")]
    public partial class ProductInfo {
        
        public string Identity;
        
        public ProductType Type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified;
        
        public string FullName;
        
        public string ShortName;
        
        public string AlcCode;
        
        public decimal Capacity;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacitySpecified;
        
        public decimal AlcVolume;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlcVolumeSpecified;
        
        public OrgInfo Producer;
        
        public OrgInfo Importer;
        
        public string ProductVCode;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef")]
    public partial class OrgInfo {
        
        public string Identity;
        
        public string ClientRegId;
        
        public string FullName;
        
        public string ShortName;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string INN;
        
        public string KPP;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UNP;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RNN;
        
        public OrgAddressType address;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef")]
    public partial class OrgAddressType {
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fsrar.ru/WEGAIS/ActChargeOn")]
    public partial class ActChargeOnPositionTypeInformAB {
        
        [System.Xml.Serialization.XmlElementAttribute("InformABKey", typeof(InformABKeyType))]
        [System.Xml.Serialization.XmlElementAttribute("InformABReg", typeof(InformABRegType))]
        public object Item;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ActInventoryABInfo")]
    public partial class InformARegType {
        
        public decimal Quantity;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime BottlingDate;
        
        public string TTNNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime TTNDate;
        
        public string EGAISFixNumber;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime EGAISFixDate;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EGAISFixDateSpecified;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ActChargeOnShop_v2")]
    public partial class ActChargeOnShopType_v2 {
        
        public string Identity;
        
        public ActChargeOnShopType_v2Header Header;
        
        [System.Xml.Serialization.XmlArrayItemAttribute("Position", IsNullable=false)]
        public ActChargeOnShopPositionType[] Content;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://fsrar.ru/WEGAIS/ActChargeOnShop_v2")]
    public partial class ActChargeOnShopType_v2Header {
        
        public string Number;
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date")]
        public System.DateTime ActDate;
        
        public TypeChargeOn TypeChargeOn;
        
        public string ActWriteOff;
        
        public string Note;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ProductRef_v2")]
    public partial class ProductInfo_v2 {
        
        public WbUnitType1 UnitType;
        
        public ProductType1 Type;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TypeSpecified;
        
        public string FullName;
        
        public string ShortName;
        
        public string AlcCode;
        
        public decimal Capacity;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CapacitySpecified;
        
        public decimal AlcVolume;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AlcVolumeSpecified;
        
        public OrgInfo_v2 Producer;
        
        public string ProductVCode;
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://fsrar.ru/WEGAIS/ClientRef_v2")]
    public partial class OrgInfo_v2 {
        
        [System.Xml.Serialization.XmlElementAttribute("FL", typeof(FLType))]
        [System.Xml.Serialization.XmlElementAttribute("FO", typeof(FOType))]
        [System.Xml.Serialization.XmlElementAttribute("TS", typeof(TSType))]
        [System.Xml.Serialization.XmlElementAttribute("UL", typeof(ULType))]
        public object Item;
    }
}
