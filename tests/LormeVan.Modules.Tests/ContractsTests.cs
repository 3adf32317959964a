using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.Modules.ObleVia;
using Xunit;

namespace LormeVan.Tests
{
    // LormeVan.Documents (the program's documents) would hide the contract record otherwise.
    using Documents = LormeVan.Modules.ObleVia.Documents;

    [Collection("SqlServer")]
    public class ContractsTests
    {
        private readonly SqlServerFixture sql;

        public ContractsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void ContractTypeAndContractAreSavedAndListedForThePartner()
        {
            string cs = ModuleDatabase.Create(sql);
            ModuleDatabase.RunScript(cs, "CREATE_TABLE_DocumentsTypes");
            ModuleDatabase.RunScript(cs, "CREATE_TABLE_Documents");

            Assert.True(MethodsContracts.AddDocTypes("Договор поставки"));
            var type = Assert.Single(MethodsContracts.GetDocTypesList());
            Assert.Equal("Договор поставки", type.Name);

            var start = new DateTime(2026, 1, 1);
            Assert.True(MethodsContracts.AddDoc(new Documents
            {
                DocType = type.ID,
                DocNumber = "15/26",
                CreatedUserID = 1,
                PartnerID = 7,
                OrganizationID = 1,
                DocCreatedDate = start,
                DocStartDate = start,
                DocEndDate = start.AddYears(1)
            }));

            var doc = Assert.Single(MethodsContracts.GetListDocs(7));
            Assert.Equal("15/26", doc.DocNumber);
            Assert.Equal(type.ID, doc.DocType);
            Assert.Equal(start.AddYears(1), doc.DocEndDate);
            Assert.Empty(MethodsContracts.GetListDocs(8));
            Assert.Equal(type.ID, Convert.ToInt32(MethodsContracts.GetUsedDocTypes().Rows[0]["DocType"]));
        }

        [Fact]
        public void ContractsWindowSavesANewContractType()
        {
            string cs = ModuleDatabase.Create(sql);
            ModuleDatabase.RunScript(cs, "CREATE_TABLE_DocumentsTypes");
            ModuleDatabase.RunScript(cs, "CREATE_TABLE_Documents");

            using (var form = new FContracts(null))
            {
                form.Show();
                ((TabControl)form.Controls[0]).SelectedIndex = 1;
                var types = (DataTable)((DataGridView)form.Controls.Find("dgvTypes", true)[0]).DataSource;
                types.Rows.Add(0, "Аренда");
                ((Button)form.Controls.Find("btnSaveTypes", true)[0]).PerformClick();

                Assert.Equal("Аренда", Assert.Single(MethodsContracts.GetDocTypesList()).Name);
                // The new type is offered for contracts at once.
                Assert.Equal(1, ((ComboBox)form.Controls.Find("cbDocType", true)[0]).Items.Count);
            }
        }

        [Fact]
        public void EditedTypeTableIsWrittenBackRowByRow()
        {
            string cs = ModuleDatabase.Create(sql);
            ModuleDatabase.RunScript(cs, "CREATE_TABLE_DocumentsTypes");
            MethodsContracts.AddDocTypes("Аренда");
            MethodsContracts.AddDocTypes("Услуги");

            var table = MethodsContracts.GetDocTypes();
            table.AcceptChanges();
            table.Rows[0]["Name"] = "Аренда помещения";
            table.Rows[1].Delete();
            table.Rows.Add(0, "Поставка");
            MethodsContracts.ChangeTypes(table);

            Assert.Equal(new[] { "Аренда помещения", "Поставка" }, MethodsContracts.GetDocTypesList().Select(t => t.Name).OrderBy(n => n).ToArray());
        }

        [Fact]
        public void FailedReadGivesNull()
        {
            LormeVan.BusinesLogic.CurrentSettings_v2.ConnectionString = sql.ConnectionString("master", "wrong");
            Assert.Null(MethodsContracts.GetListDocs(1));
            Assert.Null(MethodsContracts.GetDocTypes());
            Assert.False(MethodsContracts.AddDocTypes("Аренда"));
        }
    }
}
