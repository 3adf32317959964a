using System.Data;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.TelraTix
{
    // Типизированный набор данных окна МегаХенд: таблицы глобального набора (CurrentSettings_v2.dsGlobalData)
    // и столбцы, которые окно из них читает.

    /// <summary>Объекты (таблица Objects)</summary>
    public class Objects
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string DocPrefix { get; set; }
        public int PriceGroupID { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>Партнёры (таблица Partners)</summary>
    public class Partners
    {
        public int ID { get; set; }
        public string DisplayName { get; set; }
        public int PriceGroupID { get; set; }
    }

    /// <summary>Группы справочника (DictionaryGroups.GetGroups)</summary>
    public class Groups
    {
        public int ID { get; set; }
        public int ParentID { get; set; }
        public string Name { get; set; }
    }

    /// <summary>Товары (таблица Goods, Good_v2.GetGoods)</summary>
    public class Goods
    {
        public int ID { get; set; }
        public int GroupID { get; set; }
        public int Status { get; set; }
        public string DisplayName { get; set; }
    }

    /// <summary>Режим справочника партнёров (FDictionary.TypeChange)</summary>
    public enum EOperationwithPartners
    {
        /// <summary>Выбор записи</summary>
        Selection = 5,
    }

    /// <summary>Операция, для которой открыт справочник (FDictionary.TypeOperation)</summary>
    public enum EOperation
    {
        New = 0,
    }

    public partial class FTelraTix
    {
        /// <summary>
        /// Окно из меню: таблицы настроек, партнёров и объектов загружаются в глобальный набор данных
        /// </summary>
        public FTelraTix() : this(null, LoadGlobalData()) { }

        static DataSet LoadGlobalData()
        {
            DataSet ds = CurrentSettings_v2.dsGlobalData;
            Configuration.GetAllRecords(ds);
            Partner_v2.GetPartners(ds);
            Object_v2.GetObjects(ds);
            return ds;
        }
    }
}

