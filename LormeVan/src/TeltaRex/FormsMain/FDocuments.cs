using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using LormeVan.BusinesLogic;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Режим открытия журнала документов
    /// </summary>
    public enum EDocOpen
    {
        Journal,
        ShowAsDialog,
        OnlySelection,
        SearchWindow,
        OpenOpData
    }
}

namespace LormeVan.UI
{
    /// <summary>
    /// Журнал документов: документы из [Operations] по виду операции и объекту; выбор документа
    /// </summary>
    public class FDocuments : Form
    {
        private readonly EDocOpen docOpen;
        private readonly DataGridView dgvDocuments = new DataGridView();

        public int objectId;
        public int typeOperation;
        public Document selectedDocument;
        public List<object> selectedItems = new List<object>();
        /// <summary>Документ изменён в другом окне (FOperations): журнал перечитывается, когда снова станет активным</summary>
        public bool isNeedRefresh;

        public FDocuments(EDocOpen docOpen, Form mainForm = null) : this(null, docOpen, mainForm)
        {
        }

        public FDocuments(DataSet dsGlobalData, EDocOpen docOpen, Form mainForm = null)
        {
            this.docOpen = docOpen;
            Text = "Журнал документов";
            StartPosition = FormStartPosition.CenterParent;
            Width = 900;
            Height = 550;

            dgvDocuments.Dock = DockStyle.Fill;
            dgvDocuments.ReadOnly = true;
            dgvDocuments.AllowUserToAddRows = false;
            dgvDocuments.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvDocuments.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvDocuments.CellDoubleClick += (s, e) => SelectDocument();
            Controls.Add(dgvDocuments);

            Load += (s, e) => LoadDocuments();
            Activated += (s, e) => { if (isNeedRefresh) { isNeedRefresh = false; LoadDocuments(); } };
        }

        private void LoadDocuments()
        {
            try
            {
                using (var adapter = new SqlDataAdapter(
                    "SELECT O.[OperType], O.[DocNumber], O.[ObjectID], O.[PartnerID], P.[DisplayName] AS [Partner], MIN(O.[CreatedDateTime]) AS [CreatedDateTime], " +
                    "SUM(O.[Quantity] * O.[PriceOut]) AS [Total], MIN(O.[Status]) AS [Status] " +
                    "FROM [Operations] AS O LEFT JOIN [Partners] AS P ON P.[ID] = O.[PartnerID] " +
                    "WHERE (@OperType = 0 OR O.[OperType] = @OperType) AND (@ObjectID = 0 OR O.[ObjectID] = @ObjectID) " +
                    "GROUP BY O.[OperType], O.[DocNumber], O.[ObjectID], O.[PartnerID], P.[DisplayName] ORDER BY MIN(O.[CreatedDateTime]) DESC",
                    CurrentSettings_v2.ConnectionString))
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@OperType", typeOperation);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", objectId);
                    var dt = new DataTable();
                    adapter.Fill(dt);
                    dgvDocuments.DataSource = dt;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [FDocuments.LoadDocuments]", ELogStatus.Error, true, true);
            }
        }

        private void SelectDocument()
        {
            if (docOpen == EDocOpen.Journal || !(dgvDocuments.CurrentRow?.DataBoundItem is DataRowView row))
                return;

            selectedDocument = new Document
            {
                OperType = (ECodeOperationType)Convert.ToInt32(row["OperType"]),
                DocNumber = Convert.ToInt32(row["DocNumber"]),
                ObjectID = Convert.ToInt32(row["ObjectID"]),
                PartnerID = Convert.ToInt32(row["PartnerID"])
            };
            selectedItems = new List<object> { selectedDocument };
            DialogResult = DialogResult.OK;
        }
    }
}
