using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FOrganizationsEdit
    {
        /// <summary>
        /// Opens the record with the kind of change (create, edit...) given as TypesChanges.
        /// </summary>
        public FOrganizationsEdit(Organization_v2 organization, TypesChanges typeChange) : this(organization)
        {
            TypeChange = (int)typeChange;
        }
    }
}
