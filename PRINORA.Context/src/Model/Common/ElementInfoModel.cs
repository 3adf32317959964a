using PRINORA.Channel.Contract.DataContract;

namespace Net.Tortevik.PRINORA.Context.Model.Common
{
    /// <summary>How an element (a destination) stands: Ok, or a message of what is wrong with it.</summary>
    public class ElementInfoModel : ModelBase
    {
        public ElementInfoModel()
        {
            Status = ElementStatus.Ok;
        }

        public ElementInfoModel(ElementInfo info)
        {
            Status = info?.Status ?? ElementStatus.Ok;
            Message = info?.Message;
        }

        public ElementStatus Status { get; }

        public string Message { get; }

        public ElementInfo ToInfo() => new ElementInfo { Status = Status, Message = Message };
    }
}
