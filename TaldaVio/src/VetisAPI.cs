using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;

// Клиент сервиса заявок Меркурия (ApplicationManagementService) и типы заявок g2b: только то, что вызывает VetisCommon.
namespace TaldaVio.VetisAPI
{
    internal static class Ns
    {
        public const string G2B = "http://api.vetrf.ru/schema/cdm/mercury/g2b/applications/v2";
    }

    [ServiceContract(Namespace = Ns.G2B)]
    [XmlSerializerFormat]
    public interface ApplicationManagementServicePortType
    {
        [XmlSerializerFormat]
        [OperationContract(Action = "submitApplicationRequest", ReplyAction = "*")]
        [FaultContract(typeof(FaultInfo), Action = "submitApplicationRequest", Name = "fault")]
        submitApplicationResponse submitApplicationRequest(submitApplicationRequest request);

        [XmlSerializerFormat]

        [OperationContract(Action = "receiveApplicationResult", ReplyAction = "*")]
        [FaultContract(typeof(FaultInfo), Action = "receiveApplicationResult", Name = "fault")]
        receiveApplicationResultResponse receiveApplicationResult(receiveApplicationResultRequest request);
    }

    public class ApplicationManagementServicePortTypeClient : ClientBase<ApplicationManagementServicePortType>, ApplicationManagementServicePortType
    {
        public ApplicationManagementServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public submitApplicationResponse submitApplicationRequest(submitApplicationRequest request) => Channel.submitApplicationRequest(request);

        public receiveApplicationResultResponse receiveApplicationResult(receiveApplicationResultRequest request) => Channel.receiveApplicationResult(request);
    }

    [MessageContract(WrapperName = "submitApplicationRequest", WrapperNamespace = Ns.G2B)]
    public class submitApplicationRequest
    {
        [MessageBodyMember(Namespace = Ns.G2B, Order = 0)] public string apiKey;
        [MessageBodyMember(Namespace = Ns.G2B, Order = 1)] public Application application;
    }

    [MessageContract(WrapperName = "submitApplicationResponse", WrapperNamespace = Ns.G2B)]
    public class submitApplicationResponse
    {
        [MessageBodyMember(Namespace = Ns.G2B, Order = 0)] public Application application;
    }

    [MessageContract(WrapperName = "receiveApplicationResultRequest", WrapperNamespace = Ns.G2B)]
    public class receiveApplicationResultRequest
    {
        [MessageBodyMember(Namespace = Ns.G2B, Order = 0)] public string apiKey;
        [MessageBodyMember(Namespace = Ns.G2B, Order = 1)] public string issuerId;
        [MessageBodyMember(Namespace = Ns.G2B, Order = 2)] public string applicationId;
    }

    [MessageContract(WrapperName = "receiveApplicationResultResponse", WrapperNamespace = Ns.G2B)]
    public class receiveApplicationResultResponse
    {
        [MessageBodyMember(Namespace = Ns.G2B, Order = 0)] public Application application;
    }

    /// <summary>Заявка: отправляется с data, возвращается с applicationId, status, result или errors</summary>
    [XmlType(Namespace = Ns.G2B)]
    public class Application
    {
        public string applicationId;
        public ApplicationStatus status;
        [XmlIgnore] public bool statusSpecified;
        public string serviceId;
        public string issuerId;
        public DateTime issueDate;
        [XmlIgnore] public bool issueDateSpecified;
        public ApplicationDataWrapper data;
        public ApplicationResultWrapper result;
        [XmlArrayItem("error")] public Error[] errors;
    }

    [XmlType(Namespace = Ns.G2B)]
    public enum ApplicationStatus { ACCEPTED, COMPLETED, REJECTED }

    [XmlType(Namespace = Ns.G2B)]
    public class ApplicationDataWrapper
    {
        [XmlAnyElement] public XmlElement Any;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class ApplicationResultWrapper
    {
        [XmlAnyElement] public XmlElement Any;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class Error
    {
        [XmlAttribute] public string code;
        [XmlText] public string Value;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class FaultInfo
    {
        public string message;
        [XmlElement("error")] public Error[] error;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class User
    {
        public string login;
    }

    [XmlType(Namespace = Ns.G2B)]
    [XmlRoot("getVetDocumentListRequest", Namespace = Ns.G2B)]
    public class GetVetDocumentListRequest
    {
        public string localTransactionId;
        public User initiator;
        public ListOptions listOptions;
        public VetDocumentType vetDocumentType;
        [XmlIgnore] public bool vetDocumentTypeSpecified;
        public VetDocumentStatus vetDocumentStatus;
        [XmlIgnore] public bool vetDocumentStatusSpecified;
        public DateInterval issueDateInterval;
        public string enterpriseGuid;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class ListOptions
    {
        public string count;
        public string offset;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class DateInterval
    {
        public DateTime beginDate;
        [XmlIgnore] public bool beginDateSpecified;
        public DateTime endDate;
        [XmlIgnore] public bool endDateSpecified;
    }

    [XmlType(Namespace = Ns.G2B)]
    public enum VetDocumentType { INCOMING }

    [XmlType(Namespace = Ns.G2B)]
    public enum VetDocumentStatus { CONFIRMED }

    [XmlType(Namespace = Ns.G2B)]
    public class GetVetDocumentListResponse
    {
        public VetDocumentList vetDocumentList;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class VetDocumentList
    {
        [XmlAttribute] public int count;
        [XmlElement("vetDocument")] public VetDocument[] vetDocument;
    }

    /// <summary>Ветеринарный сертификат: партия (Item - CertifiedConsignment) и связанные документы (ТТН)</summary>
    [XmlType(Namespace = Ns.G2B)]
    public class VetDocument
    {
        public string uuid;
        public DateTime issueDate;
        [XmlIgnore] public bool issueDateSpecified;
        [XmlElement("certifiedConsignment", typeof(CertifiedConsignment))] public object Item;
        [XmlElement("referencedDocument")] public Document[] referencedDocument;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class CertifiedConsignment
    {
        public BusinessMember consignor;
        public BusinessMember consignee;
        public BusinessEntity broker;
        public string transportInfo;
        public TransportationStorageType transportStorageType;
        public Batch batch;
    }

    [XmlType(Namespace = Ns.G2B)]
    public enum TransportationStorageType { FROZEN, CHILLED }

    [XmlType(Namespace = Ns.G2B)]
    public class BusinessMember
    {
        public BusinessEntity businessEntity;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class BusinessEntity
    {
        public string uuid;
        public string name;
    }

    /// <summary>Партия груза; Consignment - та же партия в заявке</summary>
    [XmlType(Namespace = Ns.G2B)]
    public class Batch
    {
        public ProductType productType;
        [XmlIgnore] public bool productTypeSpecified;
        public Product product;
        public Product subProduct;
        public Product productItem;
        public decimal volume;
        [XmlIgnore] public bool volumeSpecified;
        public Unit unit;
        public string dateOfProduction;
        public string expiryDate;
        public string batchID;
        public bool perishable;
        [XmlIgnore] public bool perishableSpecified;
        public string origin;
        public bool lowGradeCargo;
        [XmlIgnore] public bool lowGradeCargoSpecified;
        [XmlArrayItem("package")] public Package[] packageList;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class Consignment : Batch { }

    [XmlType(Namespace = Ns.G2B)]
    public enum ProductType { MEAT, FISH }

    [XmlType(Namespace = Ns.G2B)]
    public class Product
    {
        public string uuid;
        public string name;
        public ProductType productType;
        [XmlIgnore] public bool productTypeSpecified;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class Unit
    {
        public string uuid;
        public string name;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class Package
    {
        public PackingType packingType;
        [XmlElement("productMarks")] public ProductMarks[] productMarks;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class PackingType
    {
        public int globalID;
        [XmlIgnore] public bool globalIDSpecified;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class ProductMarks
    {
        [XmlAttribute] public ProductMarkingClass @class;
        [XmlText] public string Value;
    }

    /// <summary>Вид маркировки; UNDEFINED (0) - не определён</summary>
    [XmlType(Namespace = Ns.G2B)]
    public enum ProductMarkingClass { UNDEFINED, SSCC, EAN8, EAN13, BUNDLE }

    [XmlType(Namespace = Ns.G2B)]
    public class Document
    {
        public string issueSeries;
        public string issueNumber;
        public DateTime issueDate;
        [XmlIgnore] public bool issueDateSpecified;
        public DocumentType type;
        [XmlIgnore] public bool typeSpecified;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class Waybill : Document { }

    [XmlType(Namespace = Ns.G2B)]
    public enum DocumentType { WAYBILL }

    [XmlType(Namespace = Ns.G2B)]
    [XmlRoot("processIncomingConsignmentRequest", Namespace = Ns.G2B)]
    public class ProcessIncomingConsignmentRequest
    {
        public string localTransactionId;
        public User initiator;
        public Delivery delivery;
        public DeliveryFactList deliveryFacts;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class Delivery
    {
        public DateTime deliveryDate;
        [XmlIgnore] public bool deliveryDateSpecified;
        public BusinessMember consignor;
        public BusinessMember consignee;
        [XmlElement("consignment")] public Consignment[] consignment;
        public BusinessEntity broker;
        public string transportInfo;
        public TransportationStorageType transportStorageType;
        [XmlIgnore] public bool transportStorageTypeSpecified;
        public ConsignmentDocumentList accompanyingForms;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class ConsignmentDocumentList
    {
        public Waybill waybill;
        [XmlElement("vetCertificate")] public VetDocument[] vetCertificate;
    }

    [XmlType(Namespace = Ns.G2B)]
    public class DeliveryFactList
    {
        public DocumentNature vetCertificatePresence;
        public DeliveryInspection docInspection;
        public DeliveryInspection vetInspection;
        public DeliveryDecision decision;
    }

    [XmlType(Namespace = Ns.G2B)]
    public enum DocumentNature { ELECTRONIC }

    [XmlType(Namespace = Ns.G2B)]
    public class DeliveryInspection
    {
        public User responsible;
        public DeliveryInspectionResult result;
    }

    [XmlType(Namespace = Ns.G2B)]
    public enum DeliveryInspectionResult { CORRESPONDS }

    [XmlType(Namespace = Ns.G2B)]
    public enum DeliveryDecision { ACCEPT_ALL }

    [XmlType(Namespace = Ns.G2B)]
    public class ProcessIncomingConsignmentResponse { }
}
