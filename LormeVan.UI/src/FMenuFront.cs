using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Меню фронта: шаблоны меню (таблица Menu), их группы (GoodsGroups с MenuID) и товары групп (MenuGoods), из
    /// которых касса с настройкой MenuTemplate строит кнопки товаров
    /// </summary>
    public class FMenuFront : Form
    {
        private readonly ListBox lbMenus = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(MenuTemplate.Name), Name = "lbMenus" };
        private readonly ListBox lbGroups = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Name", ValueMember = "ID", Name = "lbGroups" };
        private readonly ListBox lbGoods = new ListBox { Dock = DockStyle.Fill, DisplayMember = nameof(MenuPosition.DisplayName), Name = "lbGoods" };
        private readonly TextBox tbName = new TextBox { Dock = DockStyle.Top, Name = "tbName" };

        public FMenuFront()
        {
            Text = "Меню фронта";
            StartPosition = FormStartPosition.CenterParent;
            Width = 900;
            Height = 500;
            var tlp = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 2 };
            for (int i = 0; i < 3; i++)
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.3F));
            tlp.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            tlp.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tlp.Controls.Add(lbMenus, 0, 0);
            tlp.Controls.Add(lbGroups, 1, 0);
            tlp.Controls.Add(lbGoods, 2, 0);
            tlp.Controls.Add(Buttons(("Новое меню", AddMenu), ("Удалить меню", RemoveMenu)), 0, 1);
            tlp.Controls.Add(Buttons(("Новая группа", AddGroup)), 1, 1);
            tlp.Controls.Add(Buttons(("Добавить товары", AddGoods)), 2, 1);
            Controls.Add(tlp);
            Controls.Add(new Label { Text = "Наименование нового меню или группы", Dock = DockStyle.Top });
            Controls.Add(tbName);

            lbMenus.SelectedIndexChanged += (s, e) => RefreshGroups();
            lbGroups.SelectedIndexChanged += (s, e) => RefreshGoods();
            Load += (s, e) => RefreshMenus();
        }

        private static FlowLayoutPanel Buttons(params (string text, Action action)[] buttons)
        {
            var flp = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            foreach (var (text, action) in buttons)
            {
                var button = new Button { Text = text, AutoSize = true };
                button.Click += (s, e) => action();
                flp.Controls.Add(button);
            }
            return flp;
        }

        private MenuTemplate Menu => lbMenus.SelectedItem as MenuTemplate;

        private int GroupID => lbGroups.SelectedValue is int id ? id : 0;

        private void RefreshMenus()
        {
            MenuTemplate.GetTemplates(out List<MenuTemplate> templates);
            lbMenus.DataSource = templates;
        }

        private void RefreshGroups()
        {
            lbGroups.DataSource = Menu == null ? null : DictionaryGroups.GetGroups(ECodeDataType.Goods, Menu.ID);
            RefreshGoods();
        }

        private void RefreshGoods()
        {
            lbGoods.DataSource = Menu == null ? null : MenuTemplate.GetPositions(Menu.ID).Where(p => p.MenuGroupID == GroupID).ToList();
        }

        /// <summary>Наименование из поля ввода; пустое - сообщение и null</summary>
        private string NewName()
        {
            if (!string.IsNullOrWhiteSpace(tbName.Text))
                return tbName.Text.Trim();
            AppLogs.MessageLog("Введите наименование", ELogStatus.Error, true);
            return null;
        }

        private void AddMenu()
        {
            string name = NewName();
            if (name == null || !new MenuTemplate { Name = name, Note = string.Empty }.Add())
                return;
            tbName.Clear();
            RefreshMenus();
            lbMenus.SelectedIndex = lbMenus.Items.Count - 1;
        }

        private void RemoveMenu()
        {
            if (Menu != null && Menu.Remove())
                RefreshMenus();
        }

        private void AddGroup()
        {
            if (Menu == null)
            {
                AppLogs.MessageLog("Выберите меню", ELogStatus.Error, true);
                return;
            }
            string name = NewName();
            if (name == null || DictionaryGroups.CreateGroup(name, 0, Menu.ID) <= 0)
                return;
            tbName.Clear();
            RefreshGroups();
        }

        /// <summary>Товары, выбранные в справочнике, становятся позициями выбранной группы меню</summary>
        private void AddGoods()
        {
            if (GroupID == 0)
            {
                AppLogs.MessageLog("Выберите группу меню", ELogStatus.Error, true);
                return;
            }
            using (var fDictionary = new FDictionary("", "") { TypeData = (int)ECodeDataType.Goods, TypeChange = 5 })
            {
                if (fDictionary.ShowDialog(this) != DialogResult.OK)
                    return;
                AddPositions(fDictionary.selectedItems.Select(i => i.ID));
            }
        }

        private void AddPositions(IEnumerable<int> goodIDs)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    foreach (int goodID in goodIDs)
                    {
                        var command = new SqlCommand("IF NOT EXISTS (SELECT 1 FROM [MenuGoods] WHERE [GoodID] = @GoodID AND [MenuGroupID] = @MenuGroupID) " +
                                                     "INSERT INTO [MenuGoods] ([GoodID], [MenuGroupID]) VALUES (@GoodID, @MenuGroupID)", connection);
                        command.Parameters.AddWithValue("@GoodID", goodID);
                        command.Parameters.AddWithValue("@MenuGroupID", GroupID);
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(FMenuFront)}.{nameof(AddPositions)}]");
            }
            RefreshGoods();
        }
    }
}
