using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Окно редактирования таблицы базы данных: список строк и сохранение изменений
    /// </summary>
    public class FTableEditor : Form
    {
        protected readonly DataGridView dgvData = new DataGridView();
        private readonly string tableName;
        private SqlDataAdapter adapter;
        private DataTable dtData;

        public FTableEditor(string tableName, string text)
        {
            this.tableName = tableName;
            Text = text;
            StartPosition = FormStartPosition.CenterParent;
            Width = 800;
            Height = 500;

            dgvData.Dock = DockStyle.Fill;
            dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            var btnSave = new Button { Text = "Сохранить", Dock = DockStyle.Bottom, Height = 32 };
            btnSave.Click += (s, e) => SaveData();
            // Mono's grid, ending the edit of its new row, moves on to a next new row and cancels the typed one, still pending
            // in the table's view, then throws: the row is ended into the table first
            dgvData.CellEndEdit += (s, e) => dgvData.BindingContext[dgvData.DataSource].EndCurrentEdit();
            Controls.Add(dgvData);
            Controls.Add(btnSave);

            Load += (s, e) => LoadData();
        }

        protected virtual void LoadData()
        {
            try
            {
                adapter = new SqlDataAdapter($"SELECT * FROM [{tableName}]", CurrentSettings_v2.ConnectionString);
                new SqlCommandBuilder(adapter);
                dtData = new DataTable(tableName);
                adapter.Fill(dtData);
                dgvData.AllowUserToAddRows = false;
                dgvData.DataSource = dtData;
                dgvData.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{GetType().Name}.LoadData]", ELogStatus.Error, true, true);
            }
        }

        private void SaveData()
        {
            try
            {
                Validate();
                adapter?.Update(dtData);
                ApplicationLog.AddRecord($"Изменена таблица [{tableName}]", ELogStatus.Information);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [{GetType().Name}.SaveData]", ELogStatus.Error, true, true);
            }
        }
    }

    /// <summary>
    /// Простой справочник по виду данных (типы оплат, группы цен, типы свойств)
    /// </summary>
    public class FDataList : FTableEditor
    {
        public FDataList(ECodeDataType typeData) : base(typeData.ToString(), typeData.ToString())
        {
        }
    }

    /// <summary>
    /// Настройка бонусной системы
    /// </summary>
    public class FConfigBonuses : FTableEditor
    {
        public FConfigBonuses() : base("Bonuses", "Бонусы")
        {
        }
    }

    /// <summary>
    /// Правила лояльности (скидки и цены)
    /// </summary>
    public class FDictionaryLoyalityRules : FTableEditor
    {
        public FDictionaryLoyalityRules() : base("PricesRules", "Система лояльности")
        {
        }
    }

    /// <summary>
    /// Подсказка
    /// </summary>
    public class FAssistent : Form
    {
        public FAssistent(string message, string formName = "", bool isDialog = false)
        {
            Text = "Подсказка";
            StartPosition = FormStartPosition.CenterParent;
            Width = 500;
            Height = 300;
            Controls.Add(new TextBox { Text = message, Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical });
        }
    }
}
