/*
 * Keeps only the goods, partners and users that are not deleted and whose group ID, as text,
 * matches an entry of the group list, and returns them as three new lists.
 */
using LormeVan.BusinesLogic;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.Modules.LabelManager
{
    public partial class FLabelManager : System.Windows.Forms.Form
    {
        private void FilterByGroups(string[] groupsArray, List<Good_v3> Goods, List<Partner_v3> Partners, List<User_v3> Users,
            out List<Good_v3> FGoods, out List<Partner_v3> FPartners, out List<User_v3> FUsers)
        {
            // Matching is exact string equality, so "5" matches group 5 but "05" does not. An
            // empty group list gives empty results.
            FGoods = Goods.Where(g => { return g.Status != (int)EStatus.Deleted && groupsArray.Any(s => s == g.GroupID.ToString()); }).ToList();
            FPartners = Partners.Where(p => { return p.Status != (int)EStatus.Deleted && groupsArray.Any(s => s == p.GroupID.ToString()); }).ToList();
            FUsers = Users.Where(u => { return u.Status != (int)EStatus.Deleted && groupsArray.Any(s => s == u.GroupID.ToString()); }).ToList();
        }
    }
}
