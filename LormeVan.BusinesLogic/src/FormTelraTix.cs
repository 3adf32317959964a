using System.Collections.Generic;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Saved filters and tree state of the TelraTix window.
    /// </summary>
    public class FormTelraTix : GlobalForm
    {
        //Фильтры
        public string AttributeGroup { get; set; }    
        public int ObjectID { get; set; }
        public int PartnerID { get; set; }
        public List<int> DictTreeView { get; set; }
        public int LastSelectedTreeView { get; set; }
    }
}
