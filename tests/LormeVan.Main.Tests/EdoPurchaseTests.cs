using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CylaRen;
using CylaRen.Methods;
using EdoOperators;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Tests;
using LormeVan.UI;
using Newtonsoft.Json.Linq;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>An incoming UPD accepted in the EDO menu's connector (037) against the operators' stand-in: its purchase.</summary>
    [Collection("SqlServer")]
    public class EdoPurchaseTests : EdoOperatorsStandIn
    {
        public EdoPurchaseTests(SqlServerFixture sql) : base(sql)
        {
            urlEdo.PlatformaUrl = edo.Url + "platforma/";
            edo.Accounts.Add(new Account { Operator = "platforma", Certificate = "AA11", Box = "box-milk", Name = "ООО Молокозавод", Inn = "7700000000" });
            edo.Accounts.Add(new Account { Operator = "platforma", Certificate = "BB22", Box = "box-shop", Name = "ООО Магазин", Inn = "7702000002" });
        }

        private const string Upd = "<?xml version=\"1.0\" encoding=\"windows-1251\"?><Файл ИдФайл=\"ON_NSCHFDOPPR_91\"><Документ Функция=\"СЧФДОП\"><СвСчФакт НомерДок=\"91\" ДатаДок=\"01.12.2026\">" +
            "<СвПрод><ИдСв><СвЮЛУч НаимОрг=\"ООО Молокозавод\" ИННЮЛ=\"7700000000\" КПП=\"770001001\"/></ИдСв><Адрес><АдрИнф КодСтр=\"643\" АдрТекст=\"Москва\"/></Адрес></СвПрод>" +
            "</СвСчФакт><ТаблСчФакт><СведТов НомСтр=\"1\" НаимТов=\"Молоко\" КолТов=\"40\" НалСт=\"10%\" СтТовУчНал=\"2200\"><ДопСведТов НаимЕдИзм=\"шт\"/></СведТов>" +
            "<СведТов НомСтр=\"2\" НаимТов=\"Кефир\" КолТов=\"24\" НалСт=\"10%\" СтТовУчНал=\"1998\"><ДопСведТов НаимЕдИзм=\"шт\"/></СведТов>" +
            "<ВсегоОпл СтТовУчНалВсего=\"4198\"><СумНалВсего><СумНал>381.64</СумНал></СумНалВсего></ВсегоОпл></ТаблСчФакт></Документ></Файл>";

        /// <summary>What the supplier's own EDO client sends: login with its certificate, then the UPD to the shop's box.</summary>
        private string SupplierSends(string path, object body, string token = null)
            => Post(edo.Url + "platforma/" + path, token == null ? null : "Token " + token, body);

        /// <summary>
        /// The supplier's UPD in the shop's Platforma box, opened from the connector's list and accepted: a purchase (a draft,
        /// as the first commit's fOpenXML makes it and opens it) from that supplier with the UPD's lines and prices, its number under "№ операции".
        /// </summary>
        [Fact]
        public void IncomingUpdAccepted_MakesItsPurchase_NumberShownUnderOperationNumber()
        {
            string token = (string)JObject.Parse(SupplierSends("auth", new { certificate = "AA11" }))["token"];
            SupplierSends("documents", new { type = "UTD", number = "91", sender = "box-milk", recipient = "box-shop",
                content = Convert.ToBase64String(Encoding.GetEncoding(1251).GetBytes(Upd)) }, token);

            EdoConnectorTests.EdoDevice(EDOProvider.Platform, "BB22", "box-shop");
            MainWindowTests.StartProgram(sql);
            CurrentSettings_v2.Country = 0;
            using (var form = new FMain_v2())
            {
                Assert.Equal("", MainWindowTests.ThrownWhile(form.Show));
                Assert.Equal("", MainWindowTests.ThrownWhile(() => EdoConnectorTests.Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));
                var connector = MainWindowTests.Find<fEDOConnectorMain>(form);
                var grid = (DataGridView)connector.Controls.Find("dgvFormalDocs", true)[0];
                Assert.True(grid.Rows.Count == 1, sql.Messages);
                Assert.Equal(0, grid.Rows[0].Cells["colOperNumberBase"].Value);

                EdoOperatorsTests.OpenAndAccept(connector, out _);

                Assert.Equal(1, grid.Rows[0].Cells["colOperNumberBase"].Value);
                // The draft opened in the operations window, a page of the main window, with the UPD's lines.
                var purchase = MainWindowTests.Find<FOperations>(form);
                Assert.True(purchase != null, sql.Messages);
                var opened = (BindingSource)typeof(FOperations).GetField("bsCurrentOperation", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(purchase);
                Assert.Equal(new[] { "Молоко|40|55", "Кефир|24|83.25" }, opened.Cast<Operation>().Where(o => o.Good != null).Select(o => $"{o.Good.DisplayName}|{o.Quantity:0.##}|{o.PriceIn.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture)}"));
                // Accepted again (the UPD now at status 1): no second purchase and no goods added again (the queries below).
                EdoOperatorsTests.OpenAndAccept(connector, out _);
                CloseLeavingTheDraft(form);
            }

            var lines = Query("SELECT o.OperType, o.DocNumber, p.DisplayName, g.DisplayName, o.Quantity, o.PriceIn, o.Note FROM Operations o " +
                "JOIN Partners p ON p.ID = o.PartnerID JOIN Goods g ON g.ID = o.GoodID ORDER BY o.ID");
            Assert.Equal(new[] { "1|1|ООО Молокозавод|Молоко|40|55|ЭДО\\1\\91", "1|1|ООО Молокозавод|Кефир|24|83.25|ЭДО\\1\\91" }, lines);
            Assert.Equal(new[] { "Молоко", "Кефир" }, Query("SELECT DisplayName FROM Goods ORDER BY ID"));
        }

        /// <summary>Closes the main window with an accepted document's draft open: asked whether to leave it unsaved, Yes.</summary>
        internal static void CloseLeavingTheDraft(Form form)
        {
            using (var yes = new Timer { Interval = 50 })
            {
                yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).SelectMany(Buttons).FirstOrDefault(b => b.Text.Trim('&') == "Yes")?.PerformClick();
                yes.Start();
                form.Close();
            }
        }

        private static System.Collections.Generic.IEnumerable<Button> Buttons(Control parent)
            => parent.Controls.OfType<Button>().Concat(parent.Controls.Cast<Control>().SelectMany(Buttons));

        private static string[] Query(string sqlText)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new System.Data.SqlClient.SqlCommand(sqlText, connection))
            {
                connection.Open();
                using (var reader = command.ExecuteReader())
                {
                    var rows = new System.Collections.Generic.List<string>();
                    while (reader.Read())
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.GetValue(i) is decimal d ? Math.Round(d, 2).ToString("0.##", System.Globalization.CultureInfo.InvariantCulture) : reader.GetValue(i).ToString())));
                    return rows.ToArray();
                }
            }
        }
    }
}
