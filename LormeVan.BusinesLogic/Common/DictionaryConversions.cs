using System.Linq;

namespace LormeVan.BusinesLogic
{
    public partial class Object_v2
    {
        /// <summary>
        /// Объект справочника TeltaRexData.Objects с тем же ID (операции обменов и драйверов, OperationData.Object)
        /// </summary>
        public static implicit operator Object_v3(Object_v2 obj) => obj == null ? null : TeltaRexData.Objects.FirstOrDefault(o => o.ID == obj.ID);
    }

    public partial class Good_v2
    {
        /// <summary>
        /// Товар с тем же ID (строки операций обменов, драйверов и МегаХенд, Operation.Good): из справочника TeltaRexData.Goods,
        /// иначе из полей этой записи
        /// </summary>
        public static implicit operator Good_v3(Good_v2 good) => good == null ? null : Good_v3.Get(good.ID) ?? new Good_v3 { ID = good.ID, DisplayName = good.DisplayName, PrintName = good.PrintName, GroupID = good.GroupID };
    }
}
