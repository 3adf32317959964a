using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CylaRen;
using CylaRen.Methods;
using EdoOperators;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using LormeVan.UI;
using Newtonsoft.Json.Linq;
using Xunit;
using static LormeVan.Main.Tests.EdoConnectorTests;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The EDO menu's connector (037) with Potok and CTT.by against the operators' stand-in: a document that another
    /// participant sends to the shop's box is listed, opened (Просмотр, Принять) and signed (Подписать).
    /// </summary>
    [Collection("SqlServer")]
    public class EdoOperatorsTests : EdoOperatorsStandIn
    {
        public EdoOperatorsTests(SqlServerFixture sql) : base(sql)
        {
            urlEdo.PotokUrl = edo.Url + "potok/";
            urlEdo.CttByUrl = edo.Url + "cttby/";
            urlEdo.CryptoUrl = edo.Url + "crypto/";
        }

        private FMain_v2 OpenConnector(int country, out fEDOConnectorMain connector)
        {
            CurrentSettings_v2.Country = country;
            var form = new FMain_v2();
            form.Show();
            string thrown = MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty));
            Assert.True(thrown == "", thrown + sql.Messages);
            connector = MainWindowTests.Find<fEDOConnectorMain>(form);
            Assert.NotNull(connector);
            return form;
        }

        /// <summary>Просмотр of the current row; Принять (or the button named) in the document's window. Returns the window's title and its lines' names from the document.</summary>
        private static string OpenAndAccept(fEDOConnectorMain connector, out int rows, string button = "Принять")
        {
            int seen = 0;
            string shown = null;
            using (When<fOpenDoc>(open =>
            {
                seen = open.Rows.Count;
                shown = open.Text + ": " + string.Join(", ", open.Controls.OfType<DataGridView>().Single().Rows.Cast<DataGridViewRow>().Select(r => r.Cells["NameFromDoc"].FormattedValue));
                open.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == button).PerformClick();
                if (open.Visible) open.Close();
            }))
                Assert.Equal("", MainWindowTests.ThrownWhile(((Button)connector.Controls.Find("btnViewDoc", true)[0]).PerformClick));
            rows = seen;
            return shown;
        }

        /// <summary>The program started; the supplier, logged in to Potok with its stamp, sends a UPD to the shop's box; the shop's EDO device is Potok.</summary>
        private void PotokUpdToShop(System.Security.Cryptography.X509Certificates.X509Certificate2 shop)
        {
            var supplier = new System.Security.Cryptography.X509Certificates.X509Certificate2(Convert.FromBase64String(Key("Molzavod", "m1")), "m1");
            MainWindowTests.StartProgram(sql);
            edo.Accounts.Add(new Account { Operator = "potok", Certificate = shop.Thumbprint, Box = "box-shop", Name = "ООО Магазин у дома" });
            edo.Accounts.Add(new Account { Operator = "potok", Certificate = supplier.Thumbprint, Box = "box-dairy", Name = "ООО Молзавод" });
            // the supplier's stamp login: the code signed (PKCS#7) with its certificate
            string code = (string)JObject.Parse(Post(edo.Url + "potok/auth/stamp?fingerprint=" + supplier.Thumbprint, null, null))["result"];
            var stamp = new System.Security.Cryptography.Pkcs.SignedCms(new System.Security.Cryptography.Pkcs.ContentInfo(Encoding.UTF8.GetBytes(code)));
            stamp.ComputeSignature(new System.Security.Cryptography.Pkcs.CmsSigner(supplier));
            string session = (string)JObject.Parse(Post(edo.Url + "potok/auth/stamp", null, new { certBase64 = Convert.ToBase64String(stamp.Encode()), operationCode = code }))["result"]["sessionId"];
            string upd = "<?xml version=\"1.0\" encoding=\"windows-1251\"?><Файл ИдФайл=\"ON_NSCHFDOPPR_17\" ВерсФорм=\"5.01\"><Документ КНД=\"1115131\" Функция=\"СЧФДОП\">" +
                "<СвСчФакт НомерДок=\"П-17\" ДатаДок=\"01.12.2026\"><СвПрод><ИдСв><СвЮЛУч НаимОрг=\"ООО Молзавод\" ИННЮЛ=\"7700000017\" КПП=\"770001001\"/></ИдСв></СвПрод></СвСчФакт><ТаблСчФакт><СведТов НомСтр=\"1\" НаимТов=\"Молоко 3,2%\" КолТов=\"40\" ЦенаТов=\"70\" СтТовБезНДС=\"2800\" НалСт=\"10%\" СтТовУчНал=\"3080\">" +
                "<СумНал><СумНал>280</СумНал></СумНал></СведТов><ВсегоОпл СтТовБезНДСВсего=\"2800\" СтТовУчНалВсего=\"3080\"><СумНалВсего><СумНал>280</СумНал></СумНалВсего></ВсегоОпл></ТаблСчФакт></Документ></Файл>";
            Post(edo.Url + "potok/docflows", "Token " + session,
                new { recipient = "box-shop", docTypeId = 8, content = Convert.ToBase64String(Encoding.GetEncoding(1251).GetBytes(upd)) });
            EdoDevice(EDOProvider.Potok, shop.Thumbprint);
        }

        /// <summary>
        /// A supplier's UPD put into the shop's Potok box is in the formal list with its number and sum; opened and accepted
        /// it makes its goods, and Подписать sends the receipt notice and the buyer's title signed with the shop's
        /// certificate (the stand-in checks each PKCS#7): the document is signed at the operator and done in the list.
        /// </summary>
        [Fact]
        public void Potok_IncomingUpd_IsListedOpenedAcceptedAndSigned()
        {
            var shop = InstalledCertificate(out var store);
            try
            {
                PotokUpdToShop(shop);
                using (var form = OpenConnector(0, out var connector))
                {
                    var grid = (DataGridView)connector.Controls.Find("dgvFormalDocs", true)[0];
                    var row = grid.Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal(("П-17", "3080"), (row.Cells["colInvoice_num"].FormattedValue, row.Cells["colSum"].FormattedValue));

                    OpenAndAccept(connector, out int lines);
                    Assert.Equal(1, lines);
                    Assert.Contains(TeltaRexData.Goods, g => g.DisplayName == "Молоко 3,2%");

                    Assert.Equal("", MainWindowTests.ThrownWhile(((Button)connector.Controls.Find("btnSign", true)[0]).PerformClick));
                    Assert.Equal("Подписан", edo.Documents.Single().Status);
                    Assert.Equal(4, ((CylaRen.Models.ModelsPotok.Datum)grid.Rows[0].DataBoundItem).StatusBaseInt);
                    EdoPurchaseTests.CloseLeavingTheDraft(form);
                }
            }
            finally
            {
                store.Remove(shop);
                store.Close();
            }
        }

        /// <summary>
        /// The supplier's UPD opened and refused (Отклонить, the question answered OK): no goods, no purchase, the row and
        /// EDODocs at status 2; Подписать then takes it on as the first commit's PotokMethods.SigningReject does (status 5,
        /// nothing sent: the document stays unsigned at the operator).
        /// </summary>
        [Fact]
        public void Potok_IncomingUpd_IsRefused_WithoutPurchase()
        {
            var shop = InstalledCertificate(out var store);
            var answer = new Timer { Interval = 50 };
            answer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()
                .ForEach(box => box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
            try
            {
                PotokUpdToShop(shop);
                using (var form = OpenConnector(0, out var connector))
                {
                    answer.Start();
                    OpenAndAccept(connector, out _, "Отклонить");
                    answer.Stop();
                    var row = (CylaRen.Models.ModelsPotok.Datum)((DataGridView)connector.Controls.Find("dgvFormalDocs", true)[0]).Rows[0].DataBoundItem;
                    Assert.Equal(2, row.StatusBaseInt);
                    Assert.Equal((2, 0), DBManagerEDO.GetDocsBase(CurrentSettings_v2.EDOObject.ID).Select(d => (d.StatusInt, d.OperNumber)).Single());
                    Assert.DoesNotContain(TeltaRexData.Goods, g => g.DisplayName == "Молоко 3,2%");
                    using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                    {
                        connection.Open();
                        Assert.Equal(0, new System.Data.SqlClient.SqlCommand("SELECT COUNT(*) FROM Operations", connection).ExecuteScalar());
                    }

                    Assert.Equal("", MainWindowTests.ThrownWhile(((Button)connector.Controls.Find("btnSign", true)[0]).PerformClick));
                    Assert.Equal(5, ((CylaRen.Models.ModelsPotok.Datum)((DataGridView)connector.Controls.Find("dgvFormalDocs", true)[0]).Rows[0].DataBoundItem).StatusBaseInt);
                    Assert.NotEqual("Подписан", edo.Documents.Single().Status);
                    form.Close();
                }
            }
            finally
            {
                answer.Dispose();
                store.Remove(shop);
                store.Close();
            }
        }

        /// <summary>The participant's key as the crypto proxy keeps it: a self-signed certificate with its key, PKCS#12 under the password.</summary>
        private static string Key(string name, string password)
        {
            var key = new System.Security.Cryptography.RSACryptoServiceProvider(2048);
            var raw = new Mono.Security.X509.X509CertificateBuilder(3) { SerialNumber = new byte[] { 5, 5 }, IssuerName = "CN=" + name, SubjectName = "CN=" + name,
                NotBefore = DateTime.Now.AddDays(-1), NotAfter = DateTime.Now.AddYears(1), SubjectPublicKey = key }.Sign(key);
            var pkcs12 = new Mono.Security.X509.PKCS12 { Password = password };
            pkcs12.AddCertificate(new Mono.Security.X509.X509Certificate(raw));
            pkcs12.AddPkcs8ShroudedKeyBag(key);
            return Convert.ToBase64String(pkcs12.GetBytes());
        }

        /// <summary>
        /// A supplier's waybill sent to the shop at CTT.by is in the incoming list; opened and accepted it makes its goods;
        /// Подписать confirms its receipt (2650), makes the response from it, asks who took the goods and the key's password,
        /// signs through the crypto proxy (the operator checks each PKCS#7 against the XML it handed out and the shop's key)
        /// and sends it: the waybill is confirmed at the operator.
        /// </summary>
        [Fact]
        public void CttBy_IncomingWaybill_IsListedOpenedAcceptedAndSigned()
        {
            MainWindowTests.StartProgram(sql);
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "shop", Password = "p1", Box = "BY200", OrgId = 200, Inn = "190000001", Name = "ООО Гастроном", UserName = "Анна", Key = Key("Gastronom", "k1"), KeyPassword = "k1" });
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "juice", Password = "p2", Box = "BY300", OrgId = 300, Inn = "190000002", Name = "ОАО Соки" });
            string supplier = (string)JObject.Parse(Post(edo.Url + "cttby/auth", null, new { username = "juice", password = "p2" }))["uuid"];
            int draft = (int)JObject.Parse(Post(edo.Url + "cttby/EWAYBILL/drafts", supplier, new { documentNumber = "ТН-5", receiverUnp = "190000001", msgType = "BLRWBL",
                productList = new[] { new { position = "1", fullName = "Сок яблочный 1 л", quantityDespatch = "12", amountWithVat = "36.00", vatRate = "20", gtin = "" } } }))["id"];
            Post(edo.Url + "cttby/EWAYBILL/drafts/" + draft + "/send?sign=false&msgType=BLRWBL", supplier, null);

            EdoDevice(EDOProvider.Contour, login: "shop", password: "p1");
            using (var form = OpenConnector(1, out var connector))
            {
                var grid = (DataGridView)connector.Controls.Find("dgvDoc", true)[0];
                Assert.Equal("ТН-5", grid.Rows.Cast<DataGridViewRow>().Single().Cells["DocumentNumber"].FormattedValue);

                Assert.Equal("Входящий документ ТН-5: Сок яблочный 1 л", OpenAndAccept(connector, out int lines));
                Assert.Equal(1, lines);
                Assert.Contains(TeltaRexData.Goods, g => g.DisplayName == "Сок яблочный 1 л");

                using (When<fSaveDocData>(who => { who.Controls.Find("tbshipToContact", true)[0].Text = "Анна Петрова"; ((Button)who.Controls.Find("btnOK", true)[0]).PerformClick(); }))
                using (When<FSelectUTM>(keys =>
                {
                    keys.Controls.OfType<TextBox>().Single().Text = "k1";
                    keys.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "Выбрать").PerformClick();
                }))
                    Assert.Equal("", MainWindowTests.ThrownWhile(((Button)connector.Controls.Find("btnSign", true)[0]).PerformClick));
                var waybill = edo.Documents.Single(d => d.Id == draft);
                Assert.True(waybill.StatusId == "CONFIRMED", waybill.StatusId + sql.Messages);
                var answer = edo.Documents.Single(d => d.BasedOn == draft);
                Assert.Equal(("BY300", false), (answer.Recipient, answer.Draft));
                form.Close();
            }
        }
    }
}
