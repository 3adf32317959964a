using System;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace Plugins.Tests
{
    [Collection("SqlServer")]
    public class Export1CTests
    {
        private readonly SqlServerFixture sql;

        public Export1CTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private static object Exec(string cs, string query, params (string Name, object Value)[] parameters)
        {
            using (var connection = new SqlConnection(cs))
            {
                connection.Open();
                var command = new SqlCommand(query, connection);
                foreach (var (name, value) in parameters)
                    command.Parameters.AddWithValue(name, value);
                return command.ExecuteScalar();
            }
        }

        /// <summary>A shop database with one good ("Водка", group "Товары") and one operation of the given type on object 1.</summary>
        private string ShopWithOperation(int operType, int docNumber, decimal quantity, DateTime date)
        {
            string cs = sql.NewDatabase();
            int goodId = Convert.ToInt32(Exec(cs, "EXEC [dbo].[sp_AddNewGood] @Code, @DisplayName, @PrintName, @Description, @Barcode, @MeasureMain, @MeasureAdv, @Ratio, @IsWeight, @VatGroupID, @GroupID, @GroupReference, @TypeID, @Status",
                ("@Code", "1"), ("@DisplayName", "Водка"), ("@PrintName", "Водка"), ("@Description", ""), ("@Barcode", "4600000000001"), ("@MeasureMain", "шт"),
                ("@MeasureAdv", ""), ("@Ratio", 1.0), ("@IsWeight", 0), ("@VatGroupID", 1), ("@GroupID", 1), ("@GroupReference", ""), ("@TypeID", 1), ("@Status", 1)));
            Exec(cs, "INSERT INTO [Operations] ([OperType], [ParentDoc], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                     "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], [CreatedDateTime], " +
                     "[EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status]) " +
                     "VALUES (@OperType, '', '', @DocNumber, 1, @GoodID, 0, 1, @Quantity, -1, 100, 150, 150, 0, 120, 180, 0, 1, 1, 1, @Date, 1, @Date, 0, '', @Date, '', 'POS1', 1)",
                ("@OperType", operType), ("@DocNumber", docNumber), ("@GoodID", goodId), ("@Quantity", (double)quantity), ("@Date", date));
            CurrentSettings_v2.ConnectionString = cs;
            return cs;
        }

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "export1c-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void KazakhstanExportWritesTheWriteOffDocumentIntoTheMessage()
        {
            var date = new DateTime(2024, 3, 5, 12, 0, 0);
            ShopWithOperation(11, 42, 3m, date);
            string folder = NewFolder();
            // The file name carries the current date in the program's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");

            var methods = new MiriNor.MethodsExport1CKZ { paths = folder };
            Assert.True(methods.GetFile(date.Date, date.Date.AddDays(1)));

            string file = Assert.Single(Directory.GetFiles(folder, "ExportMiDaysToOneS_*.xml"));
            XNamespace ns = "http://www.sample-package.org";
            XElement writeOff = XDocument.Load(file).Root.Element(ns + "СписаниеТоваров");
            Assert.Equal("42", writeOff.Element(ns + "Номер").Value);
            Assert.Equal("1", writeOff.Element(ns + "Склад").Element(ns + "ID").Value);
            // No closed shifts in the period: the retail report section stays out.
            Assert.Null(XDocument.Load(file).Root.Element(ns + "ОтчетОРозничныхПродажах"));
        }
    
        /// <summary>Files the export wrote under the folder (its file names join folder and name with a backslash).</summary>
        private static string[] Written(string folder, string pattern)
            => Directory.GetFiles(Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar)), pattern, SearchOption.AllDirectories)
                .Where(f => f.Contains(Path.GetFileName(folder.TrimEnd(Path.DirectorySeparatorChar)))).ToArray();

        [Fact]
        public void RussiaExportWritesTheDaysOperationsAndLeavesOutNonFiscalSalesOnRequest()
        {
            var date = new DateTime(2024, 3, 5, 12, 0, 0);
            ShopWithOperation(2, 77, 3m, date);
            AppSettings.IsConfigExists(); // the program's settings (weight prefix of the goods file), as at its start
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");

            // "Все операции": the sale without a fiscal receipt goes out with its goods.
            string all = NewFolder();
            Assert.True(new LanriVex.MethodsExport1CRussia { Paths = all.TrimEnd(Path.DirectorySeparatorChar) }.GetFile_New2(date.Date, date.Date, "1", 1, isFiscal: true));
            JArray operations = JArray.Parse(File.ReadAllText(Assert.Single(Written(all, "*ExportTeltaRexToOneS_Operations_*.json"))));
            JToken sale = Assert.Single(operations);
            Assert.Equal("77", (string)sale["Docnumber"]);
            Assert.Equal(3m, (decimal)sale["Goods"][0]["Quantity"]);
            Assert.Single(Written(all, "*ExportTeltaRexToOneS_Goods_*.json"));

            // Fiscal sales only: no operations are left, so no operations file is written.
            string fiscal = NewFolder();
            Assert.True(new LanriVex.MethodsExport1CRussia { Paths = fiscal.TrimEnd(Path.DirectorySeparatorChar) }.GetFile_New2(date.Date, date.Date, "1", 1, isFiscal: false));
            Assert.Empty(Written(fiscal, "*_Operations_*"));
        }

        [Fact]
        public void RussiaExportSplitByDateWritesEachOrganizationsStoresUnderItsOwnINN()
        {
            var date = new DateTime(2024, 3, 5, 12, 0, 0);
            string cs = ShopWithOperation(2, 79, 1m, date);
            AppSettings.IsConfigExists();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("ru-RU");
            // A second organization with its own store and a sale there the same day; the first keeps the wizard's store 1.
            Exec(cs, "UPDATE [Organizations] SET [IdentityNumber] = '7701000001' WHERE [ID] = 1");
            Exec(cs, "INSERT INTO [Organizations] ([Code], [DisplayName], [PrintName], [Address], [AddressBusiness], [IdentityNumber], [TaxNumber], [RegistrationNumber], [UniqueCode], " +
                     "[DirectorID], [AccountantID], [Phone], [Email], [BankName], [BankCode], [BankSWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], [VatGroupID], [TaxSystemID], [Note], [GroupID], [Status]) " +
                     "VALUES (2, 'Вторая фирма', 'Вторая фирма', '', '', '7702000002', '', '', '', 1, 1, '', '', '', '', '', '', '', '', '', 0, 0, '', 1, 1)");
            Exec(cs, "INSERT INTO [Objects] ([Code], [DisplayName], [PrintName], [Address], [TaxNumber], [UniqueCode], [DocPrefix], [Note], [OrganizationID], [GroupID], [PriceGroupID], [Status]) " +
                     "VALUES ('2', 'Магазин 2', 'Магазин 2', '', '', '', 'К02', '', 2, 1, 2, 1)");
            Exec(cs, "INSERT INTO [Operations] ([OperType], [ParentDoc], [DocPrefix], [DocNumber], [PartnerID], [GoodID], [AttributeID], [ObjectID], [Quantity], [Sign], " +
                     "[PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], [VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], [CreatedDateTime], " +
                     "[EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], [DocInDate], [Note], [MachineName], [Status]) " +
                     "SELECT [OperType], [ParentDoc], [DocPrefix], 80, [PartnerID], [GoodID], [AttributeID], 2, [Quantity], [Sign], [PriceIn], [PriceOut], [PriceOutNotEdit], [Discount], " +
                     "[VatIn], [VatOut], [RoundSum], [CurrencyID], [CurrencyValue], [CreatedUserID], [CreatedDateTime], [EditedUserID], [EditedDateTime], [EmployeeID], [DocInNote], " +
                     "[DocInDate], [Note], [MachineName], [Status] FROM [Operations] WHERE [DocNumber] = 79");

            // Разбить по датам, not by store, with both stores picked.
            string folder = NewFolder();
            Assert.True(new LanriVex.MethodsExport1CRussia { Paths = folder.TrimEnd(Path.DirectorySeparatorChar) }.GetFile_New2(date.Date, date.Date, "1,2", 1, isFiscal: true, isSplitDate: true));

            foreach (var (inn, docNumber) in new[] { ("7701000001", "79"), ("7702000002", "80") })
            {
                JArray operations = JArray.Parse(File.ReadAllText(Assert.Single(Written(folder, $"*ExportTeltaRexToOneS_INN{inn}_Operations_*.json"))));
                Assert.Equal(docNumber, (string)Assert.Single(operations)["Docnumber"]);
            }
        }

        [Fact]
        public void ExportsWriteTheirFilesWhereTheCultureWritesDatesWithSlashes()
        {
            var date = new DateTime(2024, 3, 5, 12, 0, 0);
            ShopWithOperation(2, 78, 1m, date);
            AppSettings.IsConfigExists();
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");

            string folder = NewFolder();
            Assert.True(new LanriVex.MethodsExport1CRussia { Paths = folder.TrimEnd(Path.DirectorySeparatorChar) }.GetFile_New2(date.Date, date.Date, "1", 1, isFiscal: true));
            Assert.Single(Written(folder, "*ExportTeltaRexToOneS_Operations_*.json"));
            Assert.Single(Written(folder, "*ExportTeltaRexToOneS_Goods_*.json"));

            string kazakhstan = NewFolder();
            Assert.True(new MiriNor.MethodsExport1CKZ { paths = kazakhstan }.GetFile(date.Date, date.Date.AddDays(1)));
            Assert.Single(Directory.GetFiles(kazakhstan, "ExportMiDaysToOneS_*.xml"));
        }

        [Fact]
        public void BelarusExportWritesTheFiscalSaleIntoTheOperationsFile()
        {
            var date = new DateTime(2024, 3, 5, 12, 0, 0);
            string cs = ShopWithOperation(2, 15, 2m, date);
            Exec(cs, "INSERT INTO [Receipts] ([OperType], [DocNumber], [ReceiptNumber], [ReceiptType], [ECR], [TotalSum], [CreatedDateTime], [CreatedUserID], [Note], [MachineName]) " +
                     "VALUES (2, 15, 1, 1, 'ECR1', 300, @Date, 1, '', 'POS1')", ("@Date", date));
            string folder = NewFolder();

            new IxbeLix.Methods_1CBelarus().ExportData(out _, out int countOperations, out _, out _, folder.TrimEnd(Path.DirectorySeparatorChar), folder,
                date.Date, date.Date.AddDays(1), false, true, false, false, false, Objects: "1");

            Assert.Equal(1, countOperations);
            XDocument xml = XDocument.Load(Assert.Single(Written(folder, "*operations.xml")));
            XElement operation = xml.Descendants().First(e => e.Name.LocalName == "Operation");
            Assert.Contains(operation.Descendants(), e => e.Name.LocalName == "OperationItem");
        }
    }
}
