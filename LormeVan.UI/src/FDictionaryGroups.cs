using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Выбор групп справочника галочками в дереве. Группы, переданные строкой ID через запятую,
    /// отмечены при открытии; OK отдаёт отмеченные группы в GroupsID (ID через запятую) и
    /// GroupsName (наименования через запятую).
    /// </summary>
    public class FDictionaryGroups : Form
    {
        private readonly TreeView tvGroups = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };
        private readonly bool isCheckChildren;

        public string GroupsID { get; private set; } = string.Empty;

        public string GroupsName { get; private set; } = string.Empty;

        /// <param name="codeDataType">Справочник, группы которого выбираются.</param>
        /// <param name="groupsID">Уже выбранные группы: ID через запятую.</param>
        /// <param name="isCheckChildren">Отметка группы отмечает и её подгруппы.</param>
        public FDictionaryGroups(ECodeDataType codeDataType, string groupsID = "", bool isCheckChildren = true)
        {
            this.isCheckChildren = isCheckChildren;
            Text = "Выбор групп";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            ClientSize = new Size(400, 480);

            Button btnOK = new Button { Text = "OK" };
            Button btnCancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel };
            btnOK.Click += BtnOK_Click;
            FlowLayoutPanel flpButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            flpButtons.Controls.Add(btnCancel);
            flpButtons.Controls.Add(btnOK);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.Add(tvGroups);
            Controls.Add(flpButtons);

            List<DictionaryGroups> groups = DictionaryGroups.GetGroupsList(GroupsDataType(codeDataType), 0) ?? new List<DictionaryGroups>();
            string[] checkedGroups = (groupsID ?? string.Empty).Split(',').Select(s => s.Trim()).ToArray();
            DictionaryGroups.FillTreeView(tvGroups, groups, checkedGroups);
            tvGroups.ExpandAll();
            tvGroups.AfterCheck += TvGroups_AfterCheck;
        }

        /// <summary>
        /// Выбор групп без указания справочника: группы товаров.
        /// </summary>
        public FDictionaryGroups(string groupsID) : this(ECodeDataType.Any, groupsID)
        {
        }

        /// <summary>
        /// Справочник, в таблице групп которого ([Справочник]Groups) лежат выбираемые группы:
        /// группы товаров, меню и все группы - группы товаров, зоны обслуживания - группы столов,
        /// группы сотрудников - группы пользователей.
        /// </summary>
        private static ECodeDataType GroupsDataType(ECodeDataType codeDataType)
        {
            switch (codeDataType)
            {
                case ECodeDataType.GoodsGroups:
                case ECodeDataType.ГруппыМеню:
                case ECodeDataType.Any:
                    return ECodeDataType.Goods;
                case ECodeDataType.ЗоныОбслуживания:
                    return ECodeDataType.Tables;
                case ECodeDataType.ГруппыСотрудников:
                    return ECodeDataType.Users;
                default:
                    return codeDataType;
            }
        }

        private void TvGroups_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!isCheckChildren || e.Action == TreeViewAction.Unknown)
            {
                return;
            }
            foreach (TreeNode child in e.Node.Nodes)
            {
                child.Checked = e.Node.Checked;
                TvGroups_AfterCheck(sender, new TreeViewEventArgs(child, e.Action));
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            List<TreeNode> checkedNodes = new List<TreeNode>();
            CollectChecked(tvGroups.Nodes, checkedNodes);
            GroupsID = string.Join(",", checkedNodes.Select(n => n.Tag.ToString()));
            GroupsName = string.Join(",", checkedNodes.Select(n => n.Text));
            DialogResult = DialogResult.OK;
        }

        private static void CollectChecked(TreeNodeCollection nodes, List<TreeNode> checkedNodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked) checkedNodes.Add(node);
                CollectChecked(node.Nodes, checkedNodes);
            }
        }
    }
}
