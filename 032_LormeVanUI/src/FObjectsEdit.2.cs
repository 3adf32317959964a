using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FObjectsEdit
    {
        /// <summary>
        /// Opens the record with the kind of change (create, edit...) given as TypesChanges.
        /// </summary>
        public FObjectsEdit(Object_v2 objectDict, TypesChanges typeChange) : this(objectDict)
        {
            TypeChange = (int)typeChange;
        }
    }
}
