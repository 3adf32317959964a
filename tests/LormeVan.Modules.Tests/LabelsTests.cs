using System.Data;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.BusinesLogic.LabelManager;
using Xunit;

namespace LormeVan.Tests
{
    [Collection("SqlServer")]
    public class LabelsTests
    {
        private readonly SqlServerFixture sql;

        public LabelsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        /// <summary>
        /// The goods list's Ценник and Этикетка (Reporting.PrintCurrentLabel) build their data from the ticked goods' IDs. A good
        /// with no properties, in a database whose property types and price groups were all deleted (Справочники, Типы свойств
        /// and Группы цен), is still in it, at price 0.
        /// </summary>
        [Fact]
        public void LabelDataHoldsTheGoodWhenNoPropertyTypesOrPriceGroupsAreLeft()
        {
            string cs = ModuleDatabase.Create(sql);
            ModuleDatabase.Execute(cs, "INSERT INTO [Goods] ([Code], [DisplayName], [GroupID], [Status]) VALUES ('001', 'Хлеб', 1, 1)");
            ModuleDatabase.Execute(cs, "DELETE FROM [PropertiesTypes]");
            ModuleDatabase.Execute(cs, "DELETE FROM [PricesGroups]");
            var global = new DataSet();
            global.Tables.Add("Organizations");
            Organization_v2.GetOrganizations(global);

            string id;
            using (var connection = new System.Data.SqlClient.SqlConnection(cs))
            {
                connection.Open();
                id = new System.Data.SqlClient.SqlCommand("SELECT [ID] FROM [Goods] WHERE [Code] = '001'", connection).ExecuteScalar().ToString();
            }

            DataTable goods = new Labels { dsGlobalData = global }.GetData(id).Tables["Goods"];

            DataRow good = Assert.Single(goods.Rows.Cast<DataRow>());
            Assert.Equal("Хлеб", good["Имя товара"]);
            Assert.Equal(0m, System.Convert.ToDecimal(good["Цена"]));
        }
    }
}
