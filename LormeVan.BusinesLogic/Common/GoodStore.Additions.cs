using System;
using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    public partial class GoodStore
    {
        /// <summary>То же, что GoodID</summary>
        public int GoodId => GoodID;

        /// <summary>То же, что AttributeID</summary>
        public int AttributeId => AttributeID;

        /// <summary>
        /// Количество на дату (операции, созданные не позже date) для объекта; 0 - все объекты
        /// </summary>
        public static List<GoodStore> GetQuantities(DateTime date, int objectID)
        {
            new GoodStore().GetQuantitiesBase(out List<GoodStore> store, objectID, date);
            return store;
        }

        /// <summary>
        /// Загрузить остатки объекта (0 - всех объектов) в TeltaRexData.Store
        /// </summary>
        public static void GetQuantities_v2(int objectID = 0)
        {
            TeltaRexData.Store = GetQuantities(objectID);
        }
    }
}
