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
        internal static string OpenAndAccept(fEDOConnectorMain connector, out int rows, string button = "Принять")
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
            var supplier = new System.Security.Cryptography.X509Certificates.X509Certificate2(Convert.FromBase64String(Molzavod), "m1");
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

        /// <summary>
        /// The participants' keys as the crypto proxy keeps them: a self-signed certificate (2020-2099) with its 1024-bit key,
        /// PKCS#12 under the password (m1, k1), made once with openssl (pkcs12 -export -keypbe/-certpbe PBE-SHA1-3DES -macalg sha1).
        /// Not made at run time: Mono.Security's PKCS#8 writes a key value that starts with a zero byte as a non-minimal DER
        /// integer, and Mono's X509Certificate2 (BoringSSL) then loads the certificate without its key, so signing fails.
        /// </summary>
        private const string Molzavod = "MIIFkQIBAzCCBVcGCSqGSIb3DQEHAaCCBUgEggVEMIIFQDCCAj8GCSqGSIb3DQEHBqCCAjAwggIsAgEAMIICJQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQI9Rj8Z8hnAkoCAggAgIIB+NxGEJlry3/4BZ+v1l0FKPtKzsmrqrFTWa9qY9teMZA3qig+ED4k+sN84fOKYI4li4fzIDYbdYuySK6qFHygeP5E4CUzpnzstoBTnRyYu8UCAi1IgFgfQ4RJgZBHBwKuIR7fScF32X7j2gLi1lHKnnzi/PuW5hK7wezLhCDKjahOqW5BIgHSMKg0CV7YVY1YxvksfAijGIHEjDkKRsMDrcLfPdngvReuZ+phogpOuEn2j29ryEJM6gEVn+AjZI0Qb9NPHQPXGv40oz8nv0FP7N+IwTxJ9RpjnkrQ5qxCwf/7vAURuxp462ftzJDeBAyu1THdKvSdENfx5Vvw5iEbVwNb1u/xkUfD6wHfrQhPg86lUXFGUhP2WIkXQXYRPn0F0W0yExO2TLct1N3b0dYL4ToLZcm1OcCH41RrGbZd1KT0E9f70iEaUruAZyGBdwRWVCEGs5Ow1/Huwkz2vDBPs57kWH4IJPg8nSm8UK3lrFGwhECTNJOoYSFVeCUdHjFaS+Qoq8jTjW1Bdufrz7zWhvOq0eMynUWea+fcQmCFxBA43DYlPyxiEWl2QTCuDKkEliaaPIeoBpEp+fqazNXFk2eezJG8nsHcC65C5J96SVm2aXpCEf0EJN9BAr81CG4DayEOZ7bTVKLolH+B1LmDBi5lbQz5zViaqjCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYKKoZIhvcNAQwBAzAOBAg0VXLlpx0aIAICCAAEggKAPEZVyS+uNiMdp2maGtNSiV1u21jBBmJo7rdhS6Td/d3uK9qDTbZr12xC65pTrALSR3VUVTn3WEtgIzmal8NrN3irRz5aWkStXnhx/IxsymR8VFFTQl8V6/qXZqftVcnCFJxVRsxEAavdOnVCS7r8YeYUe5kC1TOOFw6Cf3IsLBkPT77uJiNnqE1jBApCAc85Vi7ILIjtXScX9Ev+8BVhVLLa74bSpQY7YOe3cgTw/J6MYcORAyom7SdRcHxXA2ivdGIw44HVdsup/au2Z4P90WzN8XMAAEcz+MapCCC9r+29uvBJWHL71DVzECWtQ/8USbtkudGLqMrOxZBKIinocqBtnQULxQ8gaJm7+lhHiuy/9Cf4rsWdH6W89597/QWMS1m3fgruO/ReBsksWQgi3eDoKZzrJ10uRvKxSrD+aIP9s/CXZkH9C0b38XXtlWnpa1aFPJh7S0oE0GQvIsOaTT50S/C/30ZS5yNBiYKB7DCX3HslJyGNVmjR7WGQ70V4VBYy+1LQ09b5iUUswFf7VZwZcvGuuSvsLR1aonqZ5EpjuhCS7P+UoZMc7NGIO54abatQRJh3HtKoyMGAv3FK2dbhcfMZhxYkAr5nmtYFOBikq2TwIVhwc2XV6kF8ELYhtSfUioVfcZL5zyo6z6Hz/teYZokX5ZBD6Bco+vZXdEWwKnYi8nJJqDYfaEnqyB8annmAfENq7/yUB0W4t7sJ4Vj1Ni9KuGfTppYWm/SECBMMlSjnymgAb6wYFNdPoKGzqzxLCb2NuRiPXDX/mMxsGAh2DdLhga5g0TgfoxB/pg3OHG+2QWiBPRtBQwIjEoNUccU8YK4RsAZXKcz7WO3qszElMCMGCSqGSIb3DQEJFTEWBBTs5mnxZ4Ype/kZVrcET/gUfkzrTTAxMCEwCQYFKw4DAhoFAAQU+nwodS06FP0C1dnhG47ItoEmAQgECJAEqxHZpC+zAgIIAA==",
            Gastronom = "MIIFkQIBAzCCBVcGCSqGSIb3DQEHAaCCBUgEggVEMIIFQDCCAj8GCSqGSIb3DQEHBqCCAjAwggIsAgEAMIICJQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIvt8hlTOUsysCAggAgIIB+FvuUnw+RYvzrHV3YZsPX906V7vI7tX5xlpSFW2M8zSqEXEO/hgERQ6NmbuoxRBZcQGb9s+wkeID9+05EdjJfYehXp16KuzhZDh/x/V3p9uNgG2VOGd73uGe/42GFW0zpMwSVQYXqrsJAG1Sf67O5GPN+hpueYxhI4RyM/n69hSRBukx8dnCI0rUQTFI/X3blMk6OEaG/qySI9qgG/EKmLd6Wsc02P7rGKR4TsjLVnbN3QHG25b9+s7y/RTyqv26iwEgXZva25W9JYIdRB1KbtgJeSDiWCudb1lPFKSw5d9JMzX3INgXKyIbMPF9WIAe+0/PKEnDK0EeMyNkhoDSllBik3SSE9gJS7pwtDhXzAB8lcIi8XgEZ9URO1F6gOglPMUxe2FngAyjqRG35PftIqatrhrNAT3Xc1CdNwbN3XQPDn5DV41latNyubQi+2KFQRP6B4GaT3/FJFrJ8tCZ+BGk6B1F0DEFZERqxCUoyyYa6IhU6O/ca2T+z4OXpNqVkuxZw3hbHkZwaWuCFQzVJh7qzmNpP6iolVyTHPMleJ20Pw9liK00nOsdwdK5fdcZ9iYkJuajRmA3z3LCZ96vjcUrm/DvLDNrjrPMrcCPLogKN/4GNOI3N5DwzqjZuCFmQRpaYZQmrGDBIim3VTNDEBlk6RMozvj1CzCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYKKoZIhvcNAQwBAzAOBAiKZiUY+4IwkwICCAAEggKAODeDzAYgO+9jDJqPa6ub8Y6dpM8JrM1tJX5Jvv/u/T+ZVbUL6XOMGdTT0Qt5OmUJocqW/50BUDsboQLDcNFLnHaYjYItrjKW2L7N0LO4+0+bL3zzOiubmy8FprEWB9GY6TfzL/wUkyMtUTHTlhxVaGIAd91i5AvRb3XRh5XGj4YCCyqXBoMWx3xp+XAAVAqjexyzOqafPKRnEsrgcBLCuUrUtYEMncdZ2YA8XEgg7G/5amk82C9HLM87KEsFSLQTM/m7IHy340tVYnW+9pwaskKQux+8pv+R5u6aWNAASmUf83PchdMfJiGHPXrXbcz4zxotvZY2Slc3yiiJo6/ggDZBdpjhJXgnXAoEFbRfWa7nPXenaqY3Nxl1bg8rQmajr4SNXKqWFHm7AfQCYBrbQIRwm3C5kUXei4YerQngGtel+DDK2Elw/mLMk82W2oRTIn94M20c3rVKk3bFAi/n6VgMU2doxGDejdSrVC9+0D4vei9178kdrqbEacov9psdtK68dHA7Spfanb005pTurITnY/dluGrwvRq+AA5BjFhxnzWYhwrFKPI6RxTexWCRp+shMo3Xkvh7nHbEtwbJqaqj7WZtYXGuWmrKfiRVfjkEUGOGDAyKCnXvT96p7g24x7cseLCtEZn5AhbHS5ziaXCQ8XRqj8gDCkRt146OosppOODpPN4fEHn6eXvsagWSs/Ytw1RmZxf033TmMiTKIi2+4s+keunz2uRBrbEhye/Zx65VngARYqGtFeIbAznanYXE/ss2E+CpX5jQAAlABYYLiLQuiQTZRFGjdUbLvQRgazf4+nKndD78QNW1AUQZQR1dpdJ9wuYzX0HFxHqLHDElMCMGCSqGSIb3DQEJFTEWBBQ0ESzSLCDrmqC6tOFMM7GxPSzCETAxMCEwCQYFKw4DAhoFAAQU0bcrNlQ3cA5l3xzdcgC3+0/8go8ECLD1+R601hmIAgIIAA==";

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
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "shop", Password = "p1", Box = "BY200", OrgId = 200, Inn = "190000001", Name = "ООО Гастроном", UserName = "Анна", Key = Gastronom, KeyPassword = "k1" });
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

        /// <summary>The token expired: Bidmart.by answers 401, the token is renewed and the repeated load of the response draft succeeds.</summary>
        [Fact]
        public void BidmartBy_ResponseDraft_IsLoaded_AfterTheTokenExpired()
        {
            urlEdo.BidmartByUrl = edo.Url + "bidmartby/";
            edo.Accounts.Add(new Account { Operator = "bidmartby", Login = "shop", Password = "p1", Box = "BY200", OrgId = 200, Inn = "190000001", Name = "ООО Гастроном", UserName = "Анна" });
            edo.Accounts.Add(new Account { Operator = "bidmartby", Login = "juice", Password = "p2", Box = "BY300", OrgId = 300, Inn = "190000002", Name = "ОАО Соки" });
            string shop = (string)JObject.Parse(Post(edo.Url + "bidmartby/auth", null, new { username = "shop", password = "p1" }))["uuid"];
            int draft = (int)JObject.Parse(Post(edo.Url + "bidmartby/EWAYBILL/drafts", shop, new { documentNumber = "ТН-6", receiverUnp = "190000002", msgType = "BLRWBR", shipTo = new { contact = "Анна Петрова" } }))["id"];
            CurrentSettings_v2.EDOProvider = (int)EDOProvider.Bidmart;
            CurrentSettings_v2.EDOLogin = "shop";
            CurrentSettings_v2.EDOPassword = "p1";
            var methods = new BidmartByMethods();
            edo.ExpireSessions();

            Assert.True(methods.GetJsonDocDraftINWaybill("EWAYBILL", draft), sql.Messages);
            Assert.Contains("Анна Петрова", methods.documentsJson);
        }

        /// <summary>CTT.by keeps answering 401 (the token expired and the password is now refused): the load gives up after one renewal.</summary>
        [Fact]
        public void CttBy_DraftLoad_GivesUp_WhenTheLoginIsRefused()
        {
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "shop", Password = "p1", Box = "BY200", OrgId = 200, Inn = "190000001", Name = "ООО Гастроном", UserName = "Анна" });
            CurrentSettings_v2.EDOProvider = (int)EDOProvider.Contour;
            CurrentSettings_v2.EDOLogin = "shop";
            CurrentSettings_v2.EDOPassword = "p1";
            var methods = new CttByMethods();
            edo.ExpireSessions();
            CurrentSettings_v2.EDOPassword = "changed";

            var load = new System.Threading.Thread(() => methods.GetJsonDocDraft("EWAYBILL", 1, true));
            load.Start();
            Assert.True(load.Join(TimeSpan.FromSeconds(20)), "the draft load still renews the token");
        }

        /// <summary>Signing an outgoing draft whose JSON fails to load (not found) stops there: the draft loaded before is not posted and handed out for signing in its place.</summary>
        [Fact]
        public void CttBy_SignOutDoc_Stops_WhenTheDraftFailsToLoad()
        {
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "shop", Password = "p1", Box = "BY200", OrgId = 200, Inn = "190000001", Name = "ООО Гастроном", UserName = "Анна" });
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "juice", Password = "p2", Box = "BY300", OrgId = 300, Inn = "190000002", Name = "ОАО Соки" });
            string shop = (string)JObject.Parse(Post(edo.Url + "cttby/auth", null, new { username = "shop", password = "p1" }))["uuid"];
            int draft = (int)JObject.Parse(Post(edo.Url + "cttby/EWAYBILL/drafts", shop, new { documentNumber = "ТН-7", receiverUnp = "190000002", msgType = "BLRWBL" }))["id"];
            CurrentSettings_v2.EDOProvider = (int)EDOProvider.Contour;
            CurrentSettings_v2.EDOLogin = "shop";
            CurrentSettings_v2.EDOPassword = "p1";
            var methods = new CttByMethods();
            methods.GetJsonDocDraft("EWAYBILL", draft, true);

            using (When<FSelectUTM>(keys => keys.Close()))
                Assert.False(methods.SignOutDoc("EWAYBILL", draft + 1));
            Assert.Null(edo.Documents.Single(d => d.Id == draft).Signing);
        }

        /// <summary>Two outgoing drafts signed one after the other in the same session: the second is signed over its own XML, not the first's, and is sent.</summary>
        [Fact]
        public void CttBy_SignOutDoc_SignsTheSecondDraftOverItsOwnXml()
        {
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "shop", Password = "p1", Box = "BY200", OrgId = 200, Inn = "190000001", Name = "ООО Гастроном", UserName = "Анна", Key = Gastronom, KeyPassword = "k1" });
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "juice", Password = "p2", Box = "BY300", OrgId = 300, Inn = "190000002", Name = "ОАО Соки" });
            string shop = (string)JObject.Parse(Post(edo.Url + "cttby/auth", null, new { username = "shop", password = "p1" }))["uuid"];
            int first = (int)JObject.Parse(Post(edo.Url + "cttby/EWAYBILL/drafts", shop, new { documentNumber = "ТН-8", receiverUnp = "190000002", msgType = "BLRWBL" }))["id"];
            int second = (int)JObject.Parse(Post(edo.Url + "cttby/EWAYBILL/drafts", shop, new { documentNumber = "ТН-9", receiverUnp = "190000002", msgType = "BLRWBL" }))["id"];
            CurrentSettings_v2.EDOProvider = (int)EDOProvider.Contour;
            CurrentSettings_v2.EDOLogin = "shop";
            CurrentSettings_v2.EDOPassword = "p1";
            var methods = new CttByMethods();

            using (When<FSelectUTM>(keys =>
            {
                keys.Controls.OfType<TextBox>().Single().Text = "k1";
                keys.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "Выбрать").PerformClick();
            }))
            {
                Assert.True(methods.SignOutDoc("EWAYBILL", first), sql.Messages);
                Assert.True(methods.SignOutDoc("EWAYBILL", second), sql.Messages);
            }
            var sent = edo.Documents.Single(d => d.Id == second);
            Assert.Equal((true, false), (sent.Signed, sent.Draft));
            Assert.Contains("ТН-9", Encoding.UTF8.GetString(sent.Signing));
        }
    }
}
