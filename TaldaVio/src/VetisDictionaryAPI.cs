using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

// Клиент сервиса Справочники (DictionaryService): единица измерения по uuid; только то, что вызывает VetisCommon.
namespace TaldaVio.VetisDictionaryAPI
{
    [ServiceContract(Namespace = VetisAPI.Ns.G2B)]
    [XmlSerializerFormat]
    public interface DictionaryServicePortType
    {
        [XmlSerializerFormat]
        [OperationContract(Action = "GetUnitByUuid", ReplyAction = "*")]
        [FaultContract(typeof(FaultInfo), Action = "GetUnitByUuid", Name = "fault")]
        getUnitByUuidResponse GetUnitByUuid(getUnitByUuidRequest request);
    }

    public class DictionaryServicePortTypeClient : ClientBase<DictionaryServicePortType>, DictionaryServicePortType
    {
        public DictionaryServicePortTypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public getUnitByUuidResponse GetUnitByUuid(getUnitByUuidRequest request) => Channel.GetUnitByUuid(request);
    }

    [MessageContract(WrapperName = "getUnitByUuidRequest", WrapperNamespace = VetisAPI.Ns.G2B)]
    public class getUnitByUuidRequest
    {
        [MessageBodyMember(Namespace = VetisAPI.Ns.G2B, Order = 0)] public string uuid;
    }

    [MessageContract(WrapperName = "getUnitByUuidResponse", WrapperNamespace = VetisAPI.Ns.G2B)]
    public class getUnitByUuidResponse
    {
        [MessageBodyMember(Namespace = VetisAPI.Ns.G2B, Order = 0)] public Unit unit;
    }

    [XmlType(Namespace = VetisAPI.Ns.G2B)]
    public class Unit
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
