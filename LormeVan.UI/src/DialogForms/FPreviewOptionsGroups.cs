using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI.DialogForms
{
    /// <summary>
    /// Свойства всех групп товаров (как в FGoodsGroupEdit) одной таблицей, только просмотр.
    /// </summary>
    public class FPreviewOptionsGroups : Form
    {
        public FPreviewOptionsGroups()
        {
            Text = "Свойства групп товаров";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(760, 480);

            DataGridView dgwGroups = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect
            };
            Controls.Add(dgwGroups);

            Load += (s, e) =>
            {
                List<DictionaryGroups> groups = DictionaryGroups.GetGroupsList(ECodeDataType.Goods, 0) ?? new List<DictionaryGroups>();
                // Флажки те же и в том же смысле, что в FGoodsGroupEdit: списки в настройках хранят ID групп так, как их сохраняет он.
                DataTable dtGroups = new DataTable();
                dtGroups.Columns.Add("Группа", typeof(string));
                dtGroups.Columns.Add("Отображать группу в магазине", typeof(bool));
                dtGroups.Columns.Add("Разрешен поиск товаров в магазине", typeof(bool));
                dtGroups.Columns.Add("Разрешена продажа с нулевой ценой", typeof(bool));
                dtGroups.Columns.Add("Запрещено менять продажную цену при продаже", typeof(bool));
                dtGroups.Columns.Add("Скрывать товары с нулевым количеством", typeof(bool));
                foreach (DictionaryGroups group in groups)
                {
                    dtGroups.Rows.Add(group.Name,
                        !InList(CurrentSettings_v2.GoodsGroupsVisible, group.ID),
                        !InList(CurrentSettings_v2.GoodsGroupsSearch, group.ID),
                        !InList(CurrentSettings_v2.GoodsGroupsPriceNotZero, group.ID),
                        InList(CurrentSettings_v2.GoodsGroupsChangePrice, group.ID),
                        InList(CurrentSettings_v2.GoodsGroupsNotQuantity, group.ID));
                }
                dgwGroups.DataSource = dtGroups;
            };
        }

        private static bool InList(string list, int groupID) =>
            (list ?? string.Empty).Split(',').Contains(groupID.ToString());
    }
}
