using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CylaRen;
using CylaRen.Methods;
using EdoOperators;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The EDO menu of the main window: the connector (037) with the EDO device it reads (Devices_v2, group EDO),
    /// against the operators' stand-in (stubs/EdoOperators).
    /// </summary>
    [Collection("SqlServer")]
    public class EdoConnectorTests : EdoOperatorsStandIn
    {
        public EdoConnectorTests(SqlServerFixture sql) : base(sql)
        {
            urlEdo.PlatformaUrl = edo.Url + "platforma/";
            urlEdo.CttByUrl = edo.Url + "cttby/";
            edo.Accounts.Add(new Account { Operator = "platforma", Certificate = "AA11", Box = "box-seller", Name = "ООО Продавец", Inn = "7701000001" });
            edo.Accounts.Add(new Account { Operator = "platforma", Certificate = "BB22", Box = "box-buyer", Name = "ООО Покупатель", Inn = "7702000002" });
            edo.Accounts.Add(new Account { Operator = "cttby", Login = "seller", Password = "right", Box = "BY100", OrgId = 100, Name = "ООО Бел", UserName = "Иван" });
        }

        /// <summary>The device list holds one EDO device (or none) of the first store, as the device editor saves it.</summary>
        internal static void EdoDevice(EDOProvider provider, string certificate = null, string box = null, string login = null, string password = null)
        {
            Devices_v2.AllDevices.Clear();
            if (provider != EDOProvider.None)
                Devices_v2.AllDevices.Add(new Devices_v2
                {
                    Name = "ЭДО " + provider,
                    GroupID = EDeviceType.EDO,
                    Status = true,
                    EDOProvider = ((int)provider).ToString(),
                    EDOSert = certificate,
                    EDOGuid = box,
                    EDOLogin = login,
                    EDOPassword = password,
                    ObjectID = 1,
                });
            Devices_v2.Save();
            CurrentSettings_v2.UsedEDO = string.Empty;
            CurrentSettings_v2.EDOCertificate = string.Empty;
        }

        internal static Timer When<T>(Action<T> action) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault();
                if (form == null || !form.Visible) return;
                timer.Stop();
                action(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>
        /// Answers the question of the outgoing-document window ("Выберите действие") with No (save the UPD only); any other dialog is
        /// closed with Cancel (for "Загрузить марки из файла?" that is its button "Открыть справочник товаров."), its caption kept.
        /// </summary>
        private static Timer AnswerDialogs(System.Text.StringBuilder seen)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !(f is fCreateOutDoc) && !(f is FCheckPrice) && !(f is FDictionary)).ToList())
                {
                    seen.AppendLine(dialog.Text);
                    dialog.DialogResult = dialog.Text == "Выберите действие" ? DialogResult.No : DialogResult.Cancel;
                }
            };
            timer.Start();
            return timer;
        }

        internal static object Call(object target, string method, params object[] args)
            => target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);


        internal static void SetText(Form form, string control, string text)
            => ((Control)form.GetType().GetField(control, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).Text = text;

        private static FMain_v2 OpenConnector(SqlServerFixture sql, out fEDOConnectorMain connector)
        {
            MainWindowTests.StartProgram(sql);
            CurrentSettings_v2.Country = 0;
            var form = new FMain_v2();
            Assert.Equal("", MainWindowTests.ThrownWhile(form.Show));
            Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));
            connector = MainWindowTests.Find<fEDOConnectorMain>(form);
            Assert.NotNull(connector);
            return form;
        }

        /// <summary>
        /// The seller makes a UPD for one good in the connector's outgoing-document window, signs and sends it to the
        /// buyer's box at Platforma; the buyer's connector lists it among its incoming formal documents, and its content
        /// is the UPD that was made.
        /// </summary>
        [Fact]
        public void OutgoingUpd_SentToPlatforma_IsInTheBuyersIncomingList()
        {
            EdoDevice(EDOProvider.Platform, "AA11", "box-seller");
            using (var form = OpenConnector(sql, out var connector))
            {
                Execute("INSERT INTO [Goods] ([Code], [DisplayName], [PrintName], [GroupID], [Status]) VALUES ('100', N'Вода питьевая', N'Вода', 1, 1)");
                var fill = When<fCreateOutDoc>(upd =>
                {
                    var buyer = TeltaRexData.Partners.First(p => p.ID == 1);
                    upd.GetType().GetField("BuyerOrg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(upd, buyer);
                    Call(upd, "SelectBuyer");
                    upd.GetType().GetField("ConsigneOrg", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(upd, buyer);
                    Call(upd, "SelectConsigne");
                    foreach (var field in new[] { ("tbSenderINN", "7701000001"), ("tbSenderAddress", "Москва, ул. Первая, 1"), ("tbBuyerINN", "7702000002"),
                        ("tbBuyerAddress", "Москва, ул. Вторая, 2"), ("tbConsigneINN", "7702000002"), ("tbConsigneAddress", "Москва, ул. Вторая, 2"),
                        ("tbSenderEDO", "box-seller"), ("tbBuyerEDO", "box-buyer"), ("tbSignerFooting", "Устав"), ("mdtbhSenderFam", "Петров"), ("mdtbhSenderName", "Пётр"),
                        ("mdtbhBuyerFam", "Иванов"), ("mdtbhBuyerName", "Иван"), ("mdtbhConsigneFam", "Иванов"), ("mdtbhConsigneName", "Иван") })
                        SetText(upd, field.Item1, field.Item2);
                    using (When<FCheckPrice>(quantity => { quantity.NewValue = 2; quantity.DialogResult = DialogResult.OK; }))
                    {
                        Call(upd, "SelectGood_v2", new Item { Good = TeltaRexData.Goods.First(g => g.Code == "100") }, "", false);
                        for (int i = 0; i < 40 && upd.Visible && !((System.Collections.IList)((DataGridView)upd.Controls.Find("dgvGoods", true)[0]).DataSource ?? new object[0]).Cast<object>().Any(); i++)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(50);
                        }
                    }
                    Call(upd, "DocComplete");
                    if (upd.Visible) upd.Close();
                });
                var dialogs = new System.Text.StringBuilder();
                string thrown;
                using (AnswerDialogs(dialogs))
                    thrown = MainWindowTests.ThrownWhile(() => Call(connector, "btnCreateDoc_Click", connector, EventArgs.Empty));
                fill.Dispose();
                Assert.True(thrown == "", thrown + sql.Messages);
                Assert.Equal("Выберите действие", dialogs.ToString().Trim());

                var outgoing = BaseOutDoc.GetDataFromDatabase().Single();
                Assert.Equal((int)StatusOutDoc.Создан, outgoing.Status);
                Assert.True((bool)Call(connector, "SignOutDoc", outgoing), sql.Messages);
                Assert.Equal("Отправлен", BaseOutDoc.GetDataFromDatabase().Single().StatusText);
                form.Close();
            }

            var sent = edo.Documents.Single();
            Assert.Equal(("box-seller", "box-buyer", "UTD"), (sent.Sender, sent.Recipient, sent.Type));

            // The buyer's connector: its box's formal documents.
            CurrentSettings_v2.EDOProvider = (int)EDOProvider.Platform;
            CurrentSettings_v2.EDOCertificate = "BB22";
            CurrentSettings_v2.EDOGuid = "box-buyer";
            var buyerMethods = new MethodsEDO();
            Assert.True(buyerMethods.GetMethods());
            buyerMethods.GetDocuments("UTD, NEW_UTD, COR_UTD, NEW_COR_UTD, TRADE");
            var incoming = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<CylaRen.Models.ModelsPlatforma.ItemDocumentsPlatforma>>(buyerMethods.documentsJson).Single();
            Assert.Equal("box-seller", incoming.sender.id);
            Assert.Equal("ООО Продавец", incoming.invoice_seller_name);

            buyerMethods.GetContentDoc(incoming.id);
            var open = new fOpenDoc(Xml(buyerMethods.documentContent), 0, incoming.type, 0, incoming.id, incoming.invoice_num, null, "", null);
            Assert.True(open.SerializeDoc());
            Assert.Equal(incoming.invoice_num, open.Upd.Документ.СвСчФакт.НомерДок);
            var line = open.Upd.Документ.ТаблСчФакт.СведТов.Single();
            Assert.Equal(("Вода питьевая", 2m), (line.НаимТов, line.КолТов));
        }

        /// <summary>A good as its catalogue card saves it (FGoodsEdit's OK: Good_v2.AddGood with its properties), in a VAT group of a new install.</summary>
        private static void MakeGood(string code, string name, int vatGroupId)
        {
            var good = new Good_v2 { Code = code, DisplayName = name, PrintName = name, GroupID = 1, VatGroupID = vatGroupId, Status = 1, PriceOut = 50 };
            good.GoodProperty = new GoodProperty(good, good.Properties);
            Assert.NotNull(good.AddGood(true));
        }

        /// <summary>Double-clicks the row with the given name in the list a "..." of the document opens.</summary>
        private static Timer PickInList(string name) => When<FDictionary>(list =>
        {
            var grid = (DataGridView)list.Controls.Find("dgwDictionary", true)[0];
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => name.Equals(r.Cells["DisplayName"].Value));
            grid.CurrentCell = row.Cells["DisplayName"];
            Call(list, "dgwDictionary_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(0, row.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
        });

        /// <summary>
        /// The outgoing-document window as the connector's "Создать" opens it on the outgoing tab: the UPD's number typed, the
        /// seller's INN and address, the signer's footing, buyer and consignee chosen with their "..." in the partners list and their
        /// boxes filled, one good added on the goods page with Enter in its search box (asked "Загрузить марки из файла?", answered
        /// "Открыть справочник товаров.", the good double-clicked in the goods list, quantity 2), and "Далее" pressed to the end
        /// (asked "Выберите действие", answered "No": the UPD saved without an operation).
        /// </summary>
        private static void MakeUpd(fEDOConnectorMain connector, string number, string good)
        {
            var tabs = (TabControl)connector.Controls.Find("tcMain", true)[0];
            tabs.SelectedTab = tabs.TabPages["tpOutDoc"];
            using (When<fCreateOutDoc>(upd =>
            {
                foreach (var field in new[] { ("ktbDocNumber", number), ("tbSenderINN", "7701000001"), ("tbSenderAddress", "Москва, ул. Первая, 1"), ("tbSenderEDO", "box-seller"), ("tbSignerFooting", "Устав") })
                    SetText(upd, field.Item1, field.Item2);
                using (PickInList("Служебный партнер"))
                    Call(upd, "bsaBuyerSelect_Click", upd, EventArgs.Empty);
                using (PickInList("Служебный партнер"))
                    Call(upd, "bsaConsigneSelect_Click", upd, EventArgs.Empty);
                foreach (var field in new[] { ("tbBuyerINN", "7702000002"), ("tbBuyerAddress", "Москва, ул. Вторая, 2"), ("tbBuyerEDO", "box-buyer"),
                    ("tbConsigneINN", "7702000002"), ("tbConsigneAddress", "Москва, ул. Вторая, 2") })
                    SetText(upd, field.Item1, field.Item2);
                for (int page = 0; page < 4; page++)
                    Call(upd, "btnNext_Click", upd, EventArgs.Empty);
                using (PickInList(good))
                using (When<FCheckPrice>(quantity => { quantity.Controls.OfType<NumericUpDown>().Single().Value = 2; ((Button)quantity.AcceptButton).PerformClick(); }))
                    Call(upd, "mdtbhSearchGood_KeyDown", upd.Controls.Find("mdtbhSearchGood", true)[0], new KeyEventArgs(Keys.Return));
                Call(upd, "btnNext_Click", upd, EventArgs.Empty);
                if (upd.Visible) upd.Close();
            }))
                Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(connector, "btnCreateDoc_Click", connector, EventArgs.Empty)));
        }

        /// <summary>
        /// A UPD made in the connector's outgoing-document window, then listed again from the database ("Загрузить документы"),
        /// opened by a double-click on its row and saved again with "Далее": it keeps the number it was made with, and its Note holds
        /// the document's fields once.
        /// </summary>
        [Fact]
        public void OutgoingDoc_SavedAgain_KeepsItsXmlNumber()
        {
            EdoDevice(EDOProvider.Platform, "AA11", "box-seller");
            var dialogs = new System.Text.StringBuilder();
            // The shop's Windows is Russian: the reopened UPD's date (dd.MM.yyyy) is read in its culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("ru-RU");
            try
            {
                using (var form = OpenConnector(sql, out var connector))
                using (AnswerDialogs(dialogs))
                {
                    MakeGood("100", "Вода питьевая", 1);
                    MakeUpd(connector, "15", "Вода питьевая");

                    // "Загрузить документы", its row double-clicked, "Далее" through the pages of the window it opens.
                    Call(connector, "btnEditDoc_Click", connector, EventArgs.Empty);
                    var grid = (DataGridView)connector.Controls.Find("dgvOutDocs", true)[0];
                    grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single().Cells[0];
                    string thrown;
                    using (When<fCreateOutDoc>(upd =>
                    {
                        for (int page = 0; page < 5 && upd.Visible; page++)
                            Call(upd, "btnNext_Click", upd, EventArgs.Empty);
                        if (upd.Visible) upd.Close();
                    }))
                        thrown = MainWindowTests.ThrownWhile(() => Call(connector, "tsmiOpenDoc_Click", grid, EventArgs.Empty));
                    Assert.True(thrown == "", thrown);
                    form.Close();
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.True(dialogs.ToString().Replace("\r", "") == "Загрузить марки из файла?\nВыберите действие\nВыберите действие\n", dialogs.ToString() + sql.Messages);

            var saved = BaseOutDoc.GetDataFromDatabase().Single();
            Assert.Equal("15", saved.DocNumberXML);
            Assert.DoesNotContain("Note", saved.Note);
        }

        /// <summary>
        /// A good of the new install's 0% VAT group ("Налоговая группа для экспортируемых товаров", not "НДС не облагается") in a
        /// UPD made in the connector's outgoing-document window: the saved UPD's line has the tax amount 0.
        /// </summary>
        [Fact]
        public void ZeroRateGood_InOutgoingUpd_HasTaxAmountZero()
        {
            EdoDevice(EDOProvider.Platform, "AA11", "box-seller");
            var dialogs = new System.Text.StringBuilder();
            using (var form = OpenConnector(sql, out var connector))
            using (AnswerDialogs(dialogs))
            {
                Assert.True(VAT.GetAll());
                Assert.Equal((3, 0m), TeltaRexData.VATs.Where(v => v.DisplayName == "Налоговая группа для экспортируемых товаров").Select(v => (v.ID, v.VatValue)).Single());
                MakeGood("100", "Хлеб", 3);
                MakeUpd(connector, "16", "Хлеб");
                form.Close();
            }
            Assert.True(dialogs.ToString().Replace("\r", "") == "Загрузить марки из файла?\nВыберите действие\n", dialogs.ToString() + sql.Messages);

            var saved = BaseOutDoc.GetDataFromDatabase().Single();
            var upd = (CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.Файл)new System.Xml.Serialization.XmlSerializer(typeof(CylaRen.Models.ru_SchemsDoc.UPD.ON_NSCHFDOPPR.Файл))
                .Deserialize(new System.IO.StringReader(System.Text.Encoding.GetEncoding(1251).GetString(saved.UPDDocByte)));
            var line = upd.Документ.ТаблСчФакт.СведТов.Single();
            Assert.Equal(("Хлеб", 2m), (line.НаимТов, line.КолТов));
            Assert.Equal(0m, line.СумНал.Item);
        }

        private static void Execute(string sqlText)
        {
            using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
            using (var command = new System.Data.SqlClient.SqlCommand(sqlText, connection))
            {
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        private static System.Xml.XmlDocument Xml(string text)
        {
            var xml = new System.Xml.XmlDocument();
            xml.LoadXml(text);
            return xml;
        }

        /// <summary>An operator that refuses the login (wrong password at CTT.by): no session, so no organisation and no documents.</summary>
        [Fact]
        public void OperatorRefusingTheLogin_GivesNoOrganisationAndNoDocuments()
        {
            CurrentSettings_v2.EDOProvider = (int)EDOProvider.Contour;
            CurrentSettings_v2.EDOLogin = "seller";
            CurrentSettings_v2.EDOPassword = "wrong";
            var methods = new MethodsEDO();
            Assert.True(methods.GetMethods());
            Assert.True(string.IsNullOrEmpty(methods.idUserEdo));
            methods.GetDocuments("EWAYBILL");
            Assert.True(string.IsNullOrEmpty(methods.documentsJson));

            CurrentSettings_v2.EDOPassword = "right";
            methods = new MethodsEDO();
            methods.GetMethods();
            Assert.Equal("BY100", methods.idUserEdo);
        }

        /// <summary>The shop's certificate (CN=ООО Магазин у дома) with its key, a fixed PKCS#12 under "shop" made as EdoOperatorsTests.Molzavod is.</summary>
        const string Shop = "MIIFwQIBAzCCBYcGCSqGSIb3DQEHAaCCBXgEggV0MIIFcDCCAm8GCSqGSIb3DQEHBqCCAmAwggJcAgEAMIICVQYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIMTsvoamB2hsCAggAgIICKKcTaGj00eqqD4a4np/r0UbeWc+NKiT+WYXRrIhfb8OVfqqk0c4OS9lheThKp+fb8Y3BBHkm0qjNiZ+MiUuM6kM61rnAUkD/nLQ++IpiAMtUE36P+51bJzWvT55NaNRhMpEPg3UhUywEB/XKAgBv1ZKnxQi8ftf1sKBkbZfw7ARMl/qTcuqaO7rgCG4RYMelSU03EkMXmbdcpW3CVIlRYharPC3xXZzJTnI+WITy+RYFPG9Q+CgFIBq0kXES9vRPCKY8d9G2TqOBCAeg+6xPOmbOZ/HL83z5oEjuVA1UbQ9kviARiQKdoPrQKQJIxKPt7JOkmk4FHe2hgTG/KLuF55/1PXc0qqs+NA2IQDISZXjSwFrhinYyWDctETL8SEh/gzza2g4anj03Ny8ftDbKyG6ep4lRk4mv0/RpC/jFhUoLwolPPBYuujtlN8+VlDfgh0MyNHBUO9lg2qxeqVYQbMgRiUQB5FC+LsfFCmCsPjQ4Dm4TUlrnVQcETVEPRSRJrwbHFqDZVVA8UxWMrbxi0up9cjCYdigL9xDJtsefrxVjoz8jHCsXsI+jCGHMDFaT/K8daHEEYpXotXtopMW8kc98Wf17RsV381aPY48/XyDeU5E3I8GUyUbXN5681wc8Wj1Co6FMYxKJT3qb7C2WPAWHLcTbXjRnWTr8+Yyd2fzbHgMD+RDqU8A+V/lvcSEh2+UuwKQ97z9GcabudwA2t75geteWdnzbhTCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYKKoZIhvcNAQwBAzAOBAhkH2boIyQDrQICCAAEggKAw4Uz7HlJQunZzQspqDYP3KKA5EkDm/qnbZ4L8F1uRlfnAqXK74HYT1TA6opvQmONZGnN7LBLDACQytjRqV2P8pCdV8S5mMAGDLwICUl3tKtvI2+pk1AexLhePhit3rL4rQ9yHzBel+ppsrgkgvgRiu7ocMA7DBpVCSykv54ee9WdFgOF/X3x0bNj+ZBJByM25Yqc6Jb2AYaLU0ml0goLH5yMCbqv+YBe4dRDAxyNLEu1kdqg8g8xnLY7Q1UG5IZZB78N2S19mDcIuc2nFP0LQBTIGrcPcik7HF1GmeSiHDlp+XvreaGNeRxuiHWAzejHhefGKrbk2l95HoWIu8eU/VUuXywGfsity1ihVWeoDwTFjZh9A0xfrWgDcW6ZY3wyLe9lWWTiwLtiJ1o6qkcdwMURNC+CtGT3k7rDTqQFqIrn5yB7kIGR5MMlm2GEFI9QvTnGd7RPDu+Z3Sh9ArEF+k1h2waWY07UMOdqpdsdOje5QBX5JRJ0Q9Mgp3PLH6gAz2x5hM25Y8xsU+umKmbUsxPKe7F4NvKU4iYMO02ipt7Da8e+W9pASm4dalA2GCtv9+yVQC2ZWEAcvXM1a//vf9X4M6PtUTpzDK25OHlEKzeySYP0fZ/ZvU3KFCr5wdwzQ76urJ+Nze/0zMtJRtiTK9t6L2zRwv25Fv2uLr+jPA06C1vjYs1iSO9atSURHjLPL8c3IrA4eeFQDsaHq3PIFRtTZwBp7MlfNT/ELOJ/5cJGYPAFQGqj4tnjAnOV5K5frtWD7se61FCpm5us2/OoqSQafZfkt0nEGSIYb6OfG08eHdTfCNSjswzsugfnmn/KoD3k7Bz6mCjjloQI5FziFzElMCMGCSqGSIb3DQEJFTEWBBQ7gpC6Uh1K6xEeTxXYFMdW4BD9NjAxMCEwCQYFKw4DAhoFAAQU6pV3hbezBfBO/y9Tg6Mfi8z6h1MECBlYdebiB/TAAgIIAA==";

        /// <summary>
        /// The shop's certificate in the user's store (Mono's: the key kept under the name the store looks it up by), as its
        /// owner installs it; removed again when the test is over.
        /// </summary>
        internal static System.Security.Cryptography.X509Certificates.X509Certificate2 InstalledCertificate(out System.Security.Cryptography.X509Certificates.X509Store store)
        {
            var shop = new Mono.Security.X509.PKCS12(Convert.FromBase64String(Shop), "shop");
            var kept = new System.Security.Cryptography.RSACryptoServiceProvider(new System.Security.Cryptography.CspParameters
                { KeyContainerName = BitConverter.ToString(shop.Certificates[0].Hash).Replace("-", "") });
            kept.ImportParameters(((System.Security.Cryptography.RSA)shop.Keys[0]).ExportParameters(true));
            kept.PersistKeyInCsp = true;
            var certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2(shop.Certificates[0].RawData);
            store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
            store.Add(certificate);
            return certificate;
        }

        /// <summary>Potok chosen in the device editor (opened from the device list as the service menu opens it): the EDO menu's connector logs in to Potok with the device's certificate.</summary>
        [Fact]
        public void PotokChosenInTheDeviceEditor_IsTheOperatorTheConnectorLogsInTo()
        {
            var certificate = InstalledCertificate(out var store);
            try
            {
                urlEdo.PotokUrl = edo.Url + "potok/";
                edo.Accounts.Add(new Account { Operator = "potok", Certificate = certificate.Thumbprint, Box = "box-potok", Name = "ООО Магазин у дома" });
                MainWindowTests.StartProgram(sql);
                CurrentSettings_v2.Country = 0;
                EdoDevice(EDOProvider.None);
                using (var form = new FMain_v2())
                {
                    form.Show();
                    using (When<FDictionaryDevices>(list =>
                    {
                        ((RadioButton)list.Controls.Find("rbEDI", true)[0]).Checked = true;
                        using (When<FEDOEdit>(editor =>
                        {
                            ((ComboBox)editor.Controls.Find("cbProvider", true)[0]).SelectedValue = (int)EDOProvider.Potok;
                            ((ComboBox)editor.Controls.Find("cbObjects", true)[0]).SelectedIndex = 0;
                            editor.Controls.Find("tbSert", true)[0].Text = certificate.Thumbprint;
                            Call(editor, "btnSave_Click", editor, EventArgs.Empty);
                        }))
                            Call(list, "bshgAdd_Click", list, EventArgs.Empty);
                        list.Close();
                    }))
                        Call(form, "OpenDevices");
                    Assert.Equal("3", Devices_v2.AllDevices.Single().EDOProvider);

                    string thrown = MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty));
                    Assert.True(thrown == "", thrown);
                    var connector = MainWindowTests.Find<fEDOConnectorMain>(form);
                    Assert.Equal(("ЭДО Поток", "box-potok"), (((Label)connector.Controls.Find("lblSelectedEDO", true)[0]).Text, ((Label)connector.Controls.Find("lblIDClients", true)[0]).Text));
                    form.Close();
                }
            }
            finally
            {
                store.Remove(certificate);
                store.Close();
            }
        }

        [Fact]
        public void EdoMenu_OpensTheConnectorWithAnEdoDevice_AndRefusesWithoutOne()
        {
            MainWindowTests.StartProgram(sql);
            CurrentSettings_v2.Country = 0;
            using (var form = new FMain_v2())
            {
                Assert.Equal("", MainWindowTests.ThrownWhile(form.Show));

                EdoDevice(EDOProvider.None);
                int seen = sql.Messages.Length;
                using (When<FDictionaryDevices>(list => list.Close()))
                    Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));
                Assert.Null(MainWindowTests.Find<fEDOConnectorMain>(form));
                Assert.Contains("не настроена работа с ЭДО", sql.Messages.Substring(seen));

                EdoDevice(EDOProvider.Platform, "AA11", "box-seller");
                Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));
                var connector = MainWindowTests.Find<fEDOConnectorMain>(form);
                Assert.NotNull(connector);
                Assert.Equal("ЭДО Platform", ((Label)connector.Controls.Find("lblSelectedEDO", true)[0]).Text);
                Assert.Equal("box-seller", ((Label)connector.Controls.Find("lblIDClients", true)[0]).Text);
                form.Close();
            }
        }

        /// <summary>With two EDO devices the EDO menu asks which one to use: the list offers the two, and the one picked is the connector's.</summary>
        [Fact]
        public void EdoMenu_WithTwoEdoDevices_OffersThemAndOpensThePickedOne()
        {
            MainWindowTests.StartProgram(sql);
            CurrentSettings_v2.Country = 0;
            EdoDevice(EDOProvider.Platform, "AA11", "box-seller");
            Devices_v2.AllDevices.Add(new Devices_v2 { Name = "ЭДО " + EDOProvider.Bidmart, GroupID = EDeviceType.EDO, Status = true, EDOProvider = ((int)EDOProvider.Bidmart).ToString(), EDOGuid = "BY100", EDOLogin = "seller", EDOPassword = "right", ObjectID = 1 });
            Devices_v2.Save();
            using (var form = new FMain_v2())
            {
                Assert.Equal("", MainWindowTests.ThrownWhile(form.Show));
                string[] offered = null;
                using (When<FDictionaryDevices>(list =>
                {
                    var grid = (DataGridView)list.Controls.Find("dgvDevices", true)[0];
                    offered = grid.Rows.Cast<DataGridViewRow>().Select(r => ((Devices_v2)r.DataBoundItem).Name).ToArray();
                    var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ((Devices_v2)r.DataBoundItem).Name == "ЭДО Platform");
                    if (row == null) { list.Close(); return; }
                    int select = grid.Columns["colSelect"].Index;
                    grid.CurrentCell = row.Cells[select];
                    Call(list, "dgvDevices_CellContentClick", grid, new DataGridViewCellEventArgs(select, row.Index));
                }))
                    Assert.Equal("", MainWindowTests.ThrownWhile(() => Call(form, "tsmiEDO_Click", form, EventArgs.Empty)));

                Assert.Equal(new[] { "ЭДО Platform", "ЭДО Bidmart" }, offered);
                var connector = MainWindowTests.Find<fEDOConnectorMain>(form);
                Assert.NotNull(connector);
                Assert.Equal("box-seller", ((Label)connector.Controls.Find("lblIDClients", true)[0]).Text);
                form.Close();
            }
        }
    }
}
