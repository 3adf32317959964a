using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.UI
{
    /// <summary>
    /// Монитор повара: блюда заказов (OrdersDetails), ещё не готовые; «Готово» ставит блюду статус готового, по которому
    /// касса (FShopStatic: OrderDetails.GetStatus, IsDishReadyForIssue) предлагает его к выдаче
    /// </summary>
    public class fCookBoard : FModuleWindow
    {
        /// <summary>Статус блюда, готового к выдаче (FShopStatic.IsDishReadyForIssue)</summary>
        private const int StatusReady = 5;

        /// <summary>
        /// Вернуться в главное окно после закрытия монитора
        /// </summary>
        public bool isShowMain = true;

        private readonly DataGridView dgvDishes = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, MultiSelect = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, Name = "dgvDishes"
        };

        public fCookBoard() : base("Монитор повара")
        {
            var tsMain = new ToolStrip();
            tsMain.Items.Add("Обновить", null, (s, e) => RefreshDishes());
            tsMain.Items.Add("Готово", null, (s, e) => SetReady());
            Controls.Add(dgvDishes);
            Controls.Add(tsMain);
            Load += (s, e) => RefreshDishes();
        }

        /// <summary>Блюда (не модификаторы) заказов, ещё не готовые и не выданные</summary>
        private void RefreshDishes()
        {
            var dishes = new DataTable();
            try
            {
                using (var connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                using (var adapter = new SqlDataAdapter("SELECT OD.[ID], O.[DocNumber] AS [Заказ], G.[DisplayName] AS [Блюдо], OD.[Quantity] AS [Количество], OD.[Note] AS [Примечание] " +
                    "FROM [OrdersDetails] OD JOIN [Orders] O ON O.[ID] = OD.[OrderID] JOIN [Goods] G ON G.[ID] = OD.[GoodID] " +
                    "WHERE OD.[ReferenceID] = 0 AND OD.[Status] < @StatusReady ORDER BY OD.[ID]", connection))
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@StatusReady", StatusReady);
                    adapter.Fill(dishes);
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [fCookBoard.RefreshDishes]", ELogStatus.Error);
            }
            dgvDishes.DataSource = dishes;
            if (dgvDishes.Columns.Contains("ID"))
                dgvDishes.Columns["ID"].Visible = false;
        }

        /// <summary>Выбранное блюдо готово</summary>
        private void SetReady()
        {
            if (!(dgvDishes.CurrentRow?.DataBoundItem is DataRowView row))
                return;
            new OrderDetails(Convert.ToInt32(row["ID"]), StatusReady).UpdateStatus();
            RefreshDishes();
        }
    }
}
