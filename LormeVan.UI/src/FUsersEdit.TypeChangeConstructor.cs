using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FUsersEdit
    {
        /// <summary>
        /// Opens the record with the kind of change (create, edit...) given as TypesChanges.
        /// </summary>
        public FUsersEdit(User_v2 user, TypesChanges typeChange) : this(user)
        {
            TypeChange = (int)typeChange;
        }
    }
}
