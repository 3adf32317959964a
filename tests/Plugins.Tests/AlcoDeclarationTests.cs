using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using LormeVan.BusinesLogic;
using LormeVan.Plugins;
using PelvoZa;
using Xunit;

namespace Plugins.Tests
{
    public class AlcoDeclarationTests
    {
        [Fact]
        public void PluginManagerLoadsTheDeclarationPluginFromThePluginsFolder()
        {
            // The program finds plug-ins only in its Plugins folder; the build copies PelvoZa.dll there.
            File.Copy(typeof(AlcoDeclarationPlugin).Assembly.Location, Path.Combine(Paths.GetPathPlugins, "PelvoZa.dll"), true);

            var manager = new PluginManager();
            manager.LoadPlugins();

            IPlugin plugin = Assert.Single(manager.Plugins, p => p.Name == "AlcoDeclarationPlugin");
            Assert.Equal("Алкогольные декларации", plugin.Title);
            Assert.True(plugin.IsTabPage);
            Assert.Equal(ECountry.Russia, plugin.Country);
            // Only back-office buttons reach the ribbon; this one is an integration.
            Assert.DoesNotContain(plugin, manager.GetBack());
        }

        /// <summary>One outlet, one producer, one supplier, code 200: 1 dal at the start, 2 bought, 1.5 sold.</summary>
        private static OrganizationAlco Organization(decimal delivered)
        {
            var organization = new OrganizationAlco
            {
                DisplayName = "ООО Ромашка",
                IdentityNumber = "7701234567",
                TaxNumber = "770101001",
                Phone = "+74950000000",
                Email = "shop@example.org",
                Director = "Иванов Иван Иванович",
                Accountant = "Петрова Анна",
                AddressSplit = "77^101000^^Москва^^Тверская^1^^^",
                strSettings = "0^1^2024",
                Series = "77РПА",
                Number = "0001234",
                DTStart = new DateTime(2023, 1, 1),
                DTEnd = new DateTime(2027, 12, 31),
                fileName = Path.Combine(Path.GetTempPath(), "decl07-" + Guid.NewGuid().ToString("N") + ".xml"),
                Objects = new TeltaRexBindingList<ObjectAlco>(),
            };
            organization.Objects.Add(new ObjectAlco { ID = 1, DisplayName = "Магазин 1", TaxNumber = "770101002", AddressSplit = "77^101000^^Москва^^Тверская^1^^^" });
            organization.ProducerList.Add(new Partner_v3 { ID = 5, DisplayName = "Завод", IdentityNumber = "5001234567", TaxNumber = "500101001" });
            organization.SupplierList.Add(new Partner_v3 { ID = 7, DisplayName = "Оптовик", IdentityNumber = "7709876543", TaxNumber = "770901001" });
            organization.OperationProducerList.Add(new OperationProducer { ObID = 1, PID = 5, CodeAP = "200", PrevDAL = 1m, Op1DAL = 2m, Op2DAL = 1.5m, PostDAL = 1.5m });
            organization.OperationPurchaseList.Add(new OperationPurchase
            {
                Opertype = 1, ObID = 1, ProdID = 5, PurchID = 7, CodeAP = "200", Quantity = delivered,
                PurcDate = new DateTime(2024, 2, 10), PurchNumb = "ТТН-15", DocNumber = "15",
            });
            return organization;
        }

        private static PelvoZa.Schems07.Файл Read(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (PelvoZa.Schems07.Файл)new XmlSerializer(typeof(PelvoZa.Schems07.Файл)).Deserialize(stream);
        }

        [Fact]
        public void Form07IsWrittenAndPassesTheSchemaAndTheSums()
        {
            OrganizationAlco organization = Organization(2m);

            new Method07_v2 { organization = organization }.CreateXML();

            XDocument xml = XDocument.Load(organization.fileName);
            Assert.Equal("37", xml.Root.Element("ФормаОтч").Attribute("НомФорм").Value);
            Assert.Equal("Оптовик", xml.Root.Element("Справочники").Element("Поставщики").Attribute("П000000000007").Value);
            XElement turnover = xml.Root.Element("Документ").Element("ОбъемОборота").Element("Оборот");
            Assert.Equal("200", turnover.Attribute("П000000000003").Value);
            XElement movement = turnover.Element("СведПроизвИмпортер").Element("Движение");
            Assert.Equal(2m, decimal.Parse(movement.Attribute("П100000000008").Value, System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(1.5m, decimal.Parse(movement.Attribute("П100000000019").Value, System.Globalization.CultureInfo.InvariantCulture));

            // The checks the form runs on a finished file (FAlcoDecl_v2 "Проверка"): schema, then the sums.
            var errors = new List<PelvoZa.ErrorsValidate>();
            PelvoZa.Schems07.Файл file = Read(organization.fileName);
            new GetErrorsText().XmlValidate_v2(organization.fileName, file, ref errors);
            Assert.Empty(errors);
            new GetErrorsText().GetMath07_v2(file, ref errors);
            Assert.Empty(errors);
        }

        [Fact]
        public void ZeroDeclarationListsEveryOutletWithoutTurnover()
        {
            // "Нулевая декларация": the form writes the file right after loading the partners.
            OrganizationAlco organization = Organization(2m);
            organization.isNullDecl = true;

            new Method03 { organization = organization }.CreateXML();

            XElement outlet = Assert.Single(XDocument.Load(organization.fileName).Root.Element("Документ").Elements("ОбъемОборота"));
            Assert.Equal("Магазин 1", outlet.Attribute("Наим").Value);
            Assert.Null(outlet.Element("Оборот"));
        }

        [Fact]
        public void SumsCheckReportsDeliveriesThatDifferFromTheTurnover()
        {
            // 3 dal on the waybill against 2 dal received in the turnover.
            OrganizationAlco organization = Organization(3m);
            new Method07_v2 { organization = organization }.CreateXML();

            var errors = new List<PelvoZa.ErrorsValidate>();
            new GetErrorsText().GetMath07_v2(Read(organization.fileName), ref errors);

            var error = Assert.Single(errors);
            Assert.Contains("сумма поступлений по накладным не равна", error.Error);
        }

        [Fact]
        public void SchemaCheckReportsAFileThatBreaksTheForm()
        {
            OrganizationAlco organization = Organization(2m);
            new Method07_v2 { organization = organization }.CreateXML();
            XDocument xml = XDocument.Load(organization.fileName);
            xml.Root.Element("ФормаОтч").Attribute("НомФорм").Value = "99";
            xml.Save(organization.fileName);

            var errors = new List<PelvoZa.ErrorsValidate>();
            new GetErrorsText().XmlValidate_v2(organization.fileName, new PelvoZa.Schems07.Файл(), ref errors);

            Assert.NotEmpty(errors);
        }
    }
}
