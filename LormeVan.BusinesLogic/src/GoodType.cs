/*
 * Plain data holder for a goods type: an integer ID and four string fields that start as empty
 * strings rather than null.
 */
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    public class GoodType
    {
        #region GetData
        public int ID { get; set; }
        public string Name { get; set; } = string.Empty;
        public string DisplayName { get; set; } = string.Empty;
        public string PrintName { get; set; } = string.Empty;
        public string Value { get; set; } = string.Empty;
        #endregion
    }
}
