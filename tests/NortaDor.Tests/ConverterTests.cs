using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace NortaDor.Tests
{
    [Collection("SqlServer")]
    public class ConverterTests
    {
        private readonly SqlServerFixture sql;

        public ConverterTests(SqlServerFixture sql)
        {
            this.sql = sql;
            AppLogs.ShowMessage = (text, status) => { };
        }

        private static string NewName(string prefix) => prefix + Guid.NewGuid().ToString("N").Substring(0, 8);

        private object Scalar(string database, string query)
        {
            using (var connection = new SqlConnection(sql.ConnectionString(database)))
            {
                connection.Open();
                return new SqlCommand(query, connection).ExecuteScalar();
            }
        }

        private void Execute(string database, string query)
        {
            using (var connection = new SqlConnection(sql.ConnectionString(database)))
            {
                connection.Open();
                new SqlCommand(query, connection).ExecuteNonQuery();
            }
        }

        private int Count(string database, string table) => Convert.ToInt32(Scalar(database, $"SELECT COUNT(*) FROM [{table}]"));

        /// <summary>An empty LormeVan database, made through the wizard's "create database" button.</summary>
        private string CreateThroughWizard()
        {
            string name = NewName("Shop");
            using (var wizard = new Wizard(sql))
            {
                wizard.Control<ComboBox>("cbMdDbName").Text = name;
                wizard.Click("btnCreateDatabase_Click");
                Assert.Contains(wizard.Messages, m => m.Contains($"База данных [{name}] успешно создана"));
            }
            return name;
        }

        [Fact]
        public void TestButtonListsTheServersDatabases()
        {
            string name = CreateThroughWizard();
            using (var wizard = new Wizard(sql))
            {
                wizard.Click("bTestMd_Click");

                // The first row is blank; system databases are left out.
                var list = wizard.Control<ComboBox>("cbMdDbName");
                var names = ((DataTable)list.DataSource).Rows.Cast<DataRow>().Select(r => r["name"].ToString()).ToList();
                Assert.Equal("", names[0]);
                Assert.Contains(name, names);
                Assert.DoesNotContain("master", names);
                Assert.True(list.Enabled);
                Assert.Empty(wizard.Messages);
            }
        }

        [Fact]
        public void CreateButtonMakesAnEmptyLormeVanDatabase()
        {
            string name = CreateThroughWizard();
            Assert.Equal("210317", Scalar(name, "SELECT [KeyValue] FROM [Configuration] WHERE [KeyName] = 'SupportVersionDB'"));
            Assert.Equal(1, Count(name, "Users"));
            Assert.Equal(0, Count(name, "Operations"));
        }

        [Fact]
        public void LormeVanDatabaseIsCopiedIntoAnother()
        {
            string source = CreateThroughWizard();
            string target = CreateThroughWizard();
            Execute(source, "INSERT INTO [Partners] ([Code], [DisplayName], [PrintName], [TypeID], [PriceGroupID], [GroupID], [Status]) VALUES ('P2', N'Поставщик', N'Поставщик', 0, 2, 1, 1)");
            Execute(target, "INSERT INTO [Partners] ([Code], [DisplayName], [PrintName]) VALUES ('X', N'Старый', N'Старый')");

            using (var wizard = new Wizard(sql))
            {
                wizard.Click("btn_Click", wizard.Control<Button>("btnMidMid"));
                wizard.SelectDatabases(source, target);
                wizard.Click("btnStart_Click");
                Assert.Equal("tpOptionsMid", wizard.Control<TabControl>("tcMain").SelectedTab.Name);
                wizard.Click("btnStart_Click");
                Assert.True(wizard.Messages.Last() == "MiDays Converter: Готово", string.Join(" | ", wizard.Messages));
            }
            Assert.Equal("Поставщик", Scalar(target, "SELECT [DisplayName] FROM [Partners] WHERE [Code] = 'P2'"));
            // The target was emptied first: its own partner is gone, the source's ones came with their IDs.
            Assert.Null(Scalar(target, "SELECT [ID] FROM [Partners] WHERE [Code] = 'X'"));
            Assert.Equal(Count(source, "Partners"), Count(target, "Partners"));
        }

        [Fact]
        public void StockIsCarriedOverAsOpeningDocuments()
        {
            string source = CreateThroughWizard();
            string target = CreateThroughWizard();
            Execute(source, @"INSERT INTO [Goods] ([Code], [DisplayName], [PrintName], [Barcode], [MeasureMain], [Ratio], [IsWeight], [VatGroupID], [GroupID], [TypeID], [Status])
                VALUES ('001', N'Сок', N'Сок', '', N'шт', 1, 0, 1, 1, 1, 1)
                INSERT INTO [GoodsPrices] ([GoodID], [PriceGroupID], [Price]) VALUES (1, 1, 60), (1, 2, 120)
                INSERT INTO [Operations] ([OperType], [ParentDoc], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign],
                    [PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID],
                    [CreatedDateTime], [EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status])
                VALUES (1, '', '', 7, 1, 1, 0, 1, 5, 1, 60, 120, 120, 0, 0, 0, 0, 1, 1, 1, GETDATE(), 1, GETDATE(), 0, '', GETDATE(), '', '', 1)");

            using (var wizard = new Wizard(sql))
            {
                wizard.Click("btn_Click", wizard.Control<Button>("btnMidMid"));
                wizard.SelectDatabases(source, target);
                wizard.Click("btnStart_Click");
                wizard.Control<CheckBox>("chbAllInMid").Checked = false;
                wizard.Control<CheckBox>("chbStore").Checked = true;
                wizard.Click("btnStart_Click");
                Assert.True(wizard.Messages.Last() == "MiDays Converter: Готово", string.Join(" | ", wizard.Messages));
            }

            // The purchase itself stays behind; the stock comes as a type 4 pair (0 out, 5 in) at the object's prices,
            // VAT (20%) taken out of them.
            Assert.Equal(2, Count(target, "Operations"));
            Assert.Equal(2, Convert.ToInt32(Scalar(target, "SELECT COUNT(*) FROM [Operations] WHERE [OperType] = 4")));
            Assert.Equal(5.0, Convert.ToDouble(Scalar(target, "SELECT [Quantity] FROM [Operations] WHERE [Sign] = 1")));
            Assert.Equal(120.0, Convert.ToDouble(Scalar(target, "SELECT [PriceOut] FROM [Operations] WHERE [Sign] = 1")));
            Assert.Equal(100.0, Convert.ToDouble(Scalar(target, "SELECT [VatOut] FROM [Operations] WHERE [Sign] = 1")), 3);
            Assert.Equal(50.0, Convert.ToDouble(Scalar(target, "SELECT [VatIn] FROM [Operations] WHERE [Sign] = 1")), 3);
        }

        private string CreateMicroinvestSource()
        {
            string name = NewName("Warehouse");
            Execute("master", $"CREATE DATABASE [{name}]");
            Execute(name, MicroinvestSource.Schema);
            Execute(name, MicroinvestSource.Data);
            return name;
        }

        /// <summary>Microinvest to LormeVan through the wizard: type, connection, options (all types), start.</summary>
        private void ConvertFromMicroinvest(string source, string target, Action<Wizard> options = null)
        {
            using (var wizard = new Wizard(sql))
            {
                wizard.Click("btn_Click", wizard.Control<Button>("btnMicMid"));
                wizard.SelectDatabases(source, target);
                wizard.Click("btnStart_Click");
                Assert.Equal("tpOptionsMic", wizard.Control<TabControl>("tcMain").SelectedTab.Name);
                options?.Invoke(wizard);
                wizard.Click("btnStart_Click");
                Assert.True(wizard.Messages.Last() == "Всё получилось!: Готово", wizard.Control<ToolStripStatusLabel>("tsslProgress").Text + " | " + string.Join(" | ", wizard.Messages));
            }
        }

        [Fact]
        public void MicroinvestDatabaseIsConvertedIntoLormeVan()
        {
            string source = CreateMicroinvestSource();
            string target = CreateThroughWizard();

            ConvertFromMicroinvest(source, target);

            Assert.Equal("Сок яблочный", Scalar(target, "SELECT [DisplayName] FROM [Goods] WHERE [ID] = 1"));
            // Group 002001 hangs under 002; the good's negative group is taken as positive.
            Assert.Equal(2, Scalar(target, "SELECT [ParentID] FROM [GoodsGroups] WHERE [ID] = 3"));
            Assert.Equal(3, Scalar(target, "SELECT [GroupID] FROM [Goods] WHERE [ID] = 1"));
            Assert.Equal(2, Count(target, "GoodsBarcodes"));
            // PriceIn -> group 1, PriceOut1 -> 11, PriceOut2 -> 2; unused groups 3..10 are deleted.
            Assert.Equal(50m, Convert.ToDecimal(Scalar(target, "SELECT [Price] FROM [GoodsPrices] WHERE [PriceGroupID] = 1")));
            Assert.Equal(90m, Convert.ToDecimal(Scalar(target, "SELECT [Price] FROM [GoodsPrices] WHERE [PriceGroupID] = 11")));
            Assert.Equal(80m, Convert.ToDecimal(Scalar(target, "SELECT [Price] FROM [GoodsPrices] WHERE [PriceGroupID] = 2")));
            Assert.Equal(3, Count(target, "PricesGroups"));
            // The shop is renumbered K02 and its documents carry that prefix; type 7 is stored as 8.
            Assert.Equal("K02", Scalar(target, "SELECT [DocPrefix] FROM [Objects] WHERE [ID] = 2"));
            Assert.Equal(2, Count(target, "Operations"));
            Assert.Equal(2, Convert.ToInt32(Scalar(target, "SELECT COUNT(*) FROM [Operations] WHERE [DocPrefix] = 'K02'")));
            Assert.Equal(8, Scalar(target, "SELECT [OperType] FROM [Operations] WHERE [DocNumber] = 2"));
            Assert.Equal(1, Scalar(target, "SELECT [PayType] FROM [Payments]"));
            Assert.Equal(1, Count(target, "Receipts"));
            Assert.Equal("ООО Ромашка", Scalar(target, "SELECT [DisplayName] FROM [Partners] WHERE [ID] = 2"));
            Assert.Equal("LormeVan", Scalar(target, "SELECT TOP 1 [AppName] FROM [Configuration]"));
            // The cashier had no password: he gets 1111, stored encrypted.
            string password = Convert.ToString(Scalar(target, "SELECT [Password] FROM [Users] WHERE [ID] = 2"));
            Assert.NotEqual("", password);
            Assert.NotEqual("1111", password);
        }

        [Fact]
        public void ARepeatedConversionEmptiesTheTargetFirst()
        {
            string source = CreateMicroinvestSource();
            string target = CreateThroughWizard();

            ConvertFromMicroinvest(source, target);
            ConvertFromMicroinvest(source, target);

            Assert.Equal(1, Count(target, "Goods"));
            Assert.Equal(2, Count(target, "Operations"));
            Assert.Equal(2, Count(target, "Users"));
            Assert.Equal(2, Count(target, "GoodsBarcodes"));
        }

        [Fact]
        public void CheckOfTheSourceRefusesCodesOver50Characters()
        {
            string source = CreateMicroinvestSource();
            string target = CreateThroughWizard();
            Execute(source, $"UPDATE [Goods] SET [Code] = '{new string('1', 51)}'");

            using (var wizard = new Wizard(sql))
            {
                wizard.Click("btn_Click", wizard.Control<Button>("btnMicMid"));
                wizard.SelectDatabases(source, target);
                wizard.Click("btnStart_Click");
                wizard.Control<CheckBox>("chbIsCheckDB").Checked = true;
                wizard.Click("btnStart_Click");
                Assert.Equal("Внимание!: При проверке данных выявлены проблемы в базе-источнике. Подробности в лог файле.", wizard.Messages.Single());
            }
            Assert.Equal(0, Count(target, "Goods"));
        }

        [Fact]
        public void DatabasesOfDifferentVersionsAreRefused()
        {
            string source = CreateThroughWizard();
            string target = CreateThroughWizard();
            Execute(source, "UPDATE [Configuration] SET [KeyValue] = '200101' WHERE [KeyName] = 'SupportVersionDB'");

            using (var wizard = new Wizard(sql))
            {
                wizard.Click("btn_Click", wizard.Control<Button>("btnMidMid"));
                wizard.SelectDatabases(source, target);
                wizard.Click("btnStart_Click");
                Assert.Equal("Внимание: Версии выбранных баз данных отличаются, продолжение невозможно.", wizard.Messages.Single());
                Assert.Equal("tpConnection", wizard.Control<TabControl>("tcMain").SelectedTab.Name);
            }
        }

        [Fact]
        public void WrongPasswordGivesNoConnection()
        {
            using (var wizard = new Wizard(sql))
            {
                wizard.Control<TextBox>("tbPswMi").Text = "wrong";
                wizard.Click("bTestMd_Click");
                Assert.Equal("Внимание: Нет соединения с базой данных", wizard.Messages.Single());
                Assert.False(wizard.Control<ComboBox>("cbMdDbName").Enabled);
            }
        }
    }
}
