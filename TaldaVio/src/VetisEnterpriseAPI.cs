using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

// Клиент сервиса Реестр предприятий (EnterpriseService): хозяйствующий субъект по uuid; только то, что вызывает VetisCommon.
namespace TaldaVio.VetisEnterpriseAPI
{
    [ServiceContract(Namespace = VetisAPI.Ns.G2B)]
    [XmlSerializerFormat]
    public interface EnterpriseServicePortType
    {
        [XmlSerializerFormat]
        [OperationContract(Action = "GetBusinessEntityByUuid", ReplyAction = "*")]
        [FaultContract(typeof(FaultInfo), Action = "GetBusinessEntityByUuid", Name = "fault")]
        getBusinessEntityByUuidResponse GetBusinessEntityByUuid(getBusinessEntityByUuidRequest request);
    }

    public class EnterpriseServicePortTypeClient : ClientBase<EnterpriseServicePortType>, EnterpriseServicePortType
    {
        public EnterpriseServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public getBusinessEntityByUuidResponse GetBusinessEntityByUuid(getBusinessEntityByUuidRequest request) => Channel.GetBusinessEntityByUuid(request);
    }

    [MessageContract(WrapperName = "getBusinessEntityByUuidRequest", WrapperNamespace = VetisAPI.Ns.G2B)]
    public class getBusinessEntityByUuidRequest
    {
        [MessageBodyMember(Namespace = VetisAPI.Ns.G2B, Order = 0)] public string uuid;
    }

    [MessageContract(WrapperName = "getBusinessEntityByUuidResponse", WrapperNamespace = VetisAPI.Ns.G2B)]
    public class getBusinessEntityByUuidResponse
    {
        [MessageBodyMember(Namespace = VetisAPI.Ns.G2B, Order = 0)] public BusinessEntity businessEntity;
    }

    [XmlType(Namespace = VetisAPI.Ns.G2B)]
    public class BusinessEntity
    {
        public string uuid;
        public string name;
    }

    [XmlType(Namespace = VetisAPI.Ns.G2B)]
    public class FaultInfo
    {
        public string message;
        [XmlElement("error")] public VetisAPI.Error[] error;
    }
}
