/*
 * Int data-contract state of a subscription feature: None 0, Allow 1, ForbiddenOnUi 2,
 * ForbiddenAll 3, with None as the default.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.License.SubscriptionFeature
{
    [DataContract]
    public enum SubscriptionFeatureState
    {
        [EnumMember]
        None,

        [EnumMember]
        Allow,

        [EnumMember]
        ForbiddenOnUi,

        [EnumMember]
        ForbiddenAll
    }
}
