/*
 * Holds a tree node and tests whether a group's ParentID equals that node's Tag converted to an
 * integer.
 */
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    public partial class FDevicesEdit_v3 : Form
    {
        private sealed class ParentGroupFilter
        {
            /// <summary>
            /// Must be assigned before IsChildGroup runs, because that method reads this node's
            /// Tag.
            /// </summary>
            public TreeNode parentNode;

            internal bool IsChildGroup(DictionaryGroups g)
            {
                return g.ParentID == ConvertString.ToInt(parentNode.Tag);
            }
        }
    }
}
