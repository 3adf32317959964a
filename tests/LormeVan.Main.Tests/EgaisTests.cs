using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using EgaisUtm;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.TeltaRex.Modules.EGAIS;
using LormeVan.TeltaRex.Modules.EGAIS.Forms.ListGrid;
using LormeVan.Tests;
using Xunit;
using Documents = LormeVan.TeltaRex.Modules.EGAIS.Documents;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The EGAIS module against the UTM stand-in (stubs/EgaisUtm): the UTM is the device of type УТМ.
    /// </summary>
    [Collection("SqlServer")]
    public class EgaisTests
    {
        private const string Fsrar = "030000111111";
        // EnumerationStatus.StatusTTN: the accept act sent, the act refused by the UTM, the purchase made
        private const int SendAccept = 2, FormBError = 11, Imported = 13;
        private readonly SqlServerFixture sql;

        public EgaisTests(SqlServerFixture sql)
        {
            this.sql = sql;
            // as LormeVan.exe.config sets it for the program (the test host does not read that file)
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void SetUtmDevice(int port)
        {
            DevicesRegistry.AllDevices.Clear();
            DevicesRegistry.Upsert(new UtmDevice { FsrarId = Fsrar, ObjectID = 1, Connection = new ConnectionSettings { IP = "127.0.0.1", Port = port } });
        }

        /// <summary>
        /// The shop as the user sets it up: the FSRAR id typed as the unique code on the object's card (Справочники /
        /// Объекты), the UTM added in its editor from the device list on that object.
        /// </summary>
        private static void SetUpShopAndUtm(FMain_v2 form, int port)
        {
            object objectsButton = typeof(FMain_v2).GetField("tsmiObjects", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            ModuleWindowsTests.Press(form, "tsmiDictionary_Click", objectsButton);
            using (ModuleWindowsTests.When<UI.FObjectsEdit>(card =>
            {
                // on the card's second tab, "Расширенная"
                ((TabControl)ModuleWindowsTests.Field(card, "tcMain")).SelectedIndex = 1;
                card.Controls.Find("tbUniqueCode", true).Single().Text = Fsrar;
                ModuleWindowsTests.Press(card, "btnSave_Click");
            }))
                ModuleWindowsTests.Press(MainWindowTests.Find<UI.FDictionary>(form), "tsbEdit_Click");

            DevicesRegistry.AllDevices.Clear();
            Devices_v2.AllDevices.Clear();
            using (var list = new UI.FDictionaryDevices())
            using (ModuleWindowsTests.When<UI.FUTMEdit>(editor =>
            {
                EdoConnectorTests.SetText(editor, "tbIPPort", "127.0.0.1:" + port);
                ModuleWindowsTests.Press(editor, "btnSave_Click");
            }))
            {
                list.Show();
                ((Control)ModuleWindowsTests.Field(list, "khgDevices")).Tag = ((int)EDeviceType.Utm).ToString();
                ModuleWindowsTests.Press(list, "bshgAdd_Click");
                list.Close();
            }
        }

        /// <summary>The main window's EGAIS menu, as the user clicks it; the module's window on its page, or null.</summary>
        private static FEgais ClickEgaisMenu(FMain_v2 form)
        {
            object button = typeof(FMain_v2).GetField("tsmiEGAIS", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            string thrown = MainWindowTests.ThrownWhile(() =>
                typeof(FMain_v2).GetMethod("tsmiEGAIS_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new[] { button, EventArgs.Empty }));
            Assert.True(thrown == "", thrown);
            return MainWindowTests.Find<FEgais>(form);
        }

        /// <summary>A supplier's waybill (WayBill_v4) for this shop, written with the module's own document classes.</summary>
        private static string Waybill(string number)
        {
            var doc = new Documents
            {
                Owner = new SenderInfo { FSRAR_ID = "020000222222" },
                Document = new DocBody
                {
                    ItemElementName = ItemChoiceType.WayBill_v4,
                    Item = new WayBillType_v4
                    {
                        Identity = Guid.NewGuid().ToString(),
                        Header = new WayBillType_v4Header
                        {
                            NUMBER = number, Date = DateTime.Today, ShippingDate = DateTime.Today, Type = WbType4.WBInvoiceToMe,
                            Shipper = new OrgInfoRus_v2 { Item = new ULType { ClientRegId = "020000222222", FullName = "ООО Поставщик", ShortName = "Поставщик", INN = "7700000001", KPP = "770001001", address = new OrgAddressTypeULFL { Country = "643", RegionCode = "77", description = "Москва" } } },
                            Consignee = new OrgInfo_v2 { Item = new ULType { ClientRegId = Fsrar, FullName = "ООО Магазин", ShortName = "Магазин", INN = "7700000002", KPP = "770001001", address = new OrgAddressTypeULFL { Country = "643", RegionCode = "77", description = "Москва" } } },
                        },
                        Content = new[]
                        {
                            new PositionType18
                            {
                                Identity = "1", Quantity = 6, Price = 450, FARegId = "FA-000000001", EAN13 = "4600000000017",
                                InformF2 = new InformF2TypeItemBC { F2RegId = "FB-SUPPLIER-1" },
                                Product = new ProductInfo_v2
                                {
                                    FullName = "Водка Тестовая 0,5", ShortName = "Водка Тестовая", AlcCode = "0300000000000000001", Capacity = 0.5m, CapacitySpecified = true,
                                    AlcVolume = 40, AlcVolumeSpecified = true, ProductVCode = "200", UnitType = WbUnitType1.Packed, Type = ProductType1.АП, TypeSpecified = true,
                                    Producer = new OrgInfo_v2 { Item = new ULType { ClientRegId = "010000333333", FullName = "АО Завод", ShortName = "Завод", INN = "7700000003", KPP = "770001001", address = new OrgAddressTypeULFL { Country = "643", RegionCode = "77", description = "Москва" } } },
                                },
                            },
                        },
                    },
                },
            };
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(Documents)).Serialize(writer, doc);
                return writer.ToString();
            }
        }

        /// <summary>The program started, a UTM device at the stand-in, the EGAIS menu clicked, a waybill received and accepted.</summary>
        private static Purchases ReceiveAndAccept(UtmServer utm, FEgais egais)
        {
            utm.Arrive("WayBill_v4", Waybill("T-15"), null);
            Assert.Equal(1, egais.ReceiveTTN());
            var ttn = FEgais.BsTTN_List.Single(t => t.Number == "T-15");
            egais.SendAct(ttn, SendAccept);
            return ttn;
        }

        [Fact]
        public void EgaisMenu_OpensTheModuleWindow_OnlyWithAUtmAddress()
        {
            MainWindowTests.StartProgram(sql);
            DevicesRegistry.AllDevices.Clear();
            using (var form = new FMain_v2())
            {
                form.Show();
                int seen = sql.Messages.Length;
                Assert.Null(ClickEgaisMenu(form));
                Assert.Contains("Не указан адрес УТМ", sql.Messages.Substring(seen));

                int port = FreePort();
                SetUtmDevice(port);
                var egais = ClickEgaisMenu(form);
                Assert.NotNull(egais);
                Assert.Equal($"http://127.0.0.1:{port}", CurrentSettings_v2.Egais_UTM);
                Assert.Equal(Fsrar, CurrentSettings_v2.Egais_FsrarID);
                form.Close();
            }
        }

        [Fact]
        public void WaybillInTheUtm_IsReceivedShownAndAccepted_TheActReachesTheUtm_ThePurchaseIsPosted()
        {
            int port = FreePort();
            using (var utm = new UtmServer("127.0.0.1:" + port, Fsrar))
            {
                MainWindowTests.StartProgram(sql);
                using (var form = new FMain_v2())
                {
                    form.Show();
                    SetUpShopAndUtm(form, port);
                    var egais = ClickEgaisMenu(form);

                    var ttn = ReceiveAndAccept(utm, egais);

                    Assert.StartsWith("TTN-", ttn.TTNReg);
                    Assert.Equal(1, egais.dgvPositions.Rows.Count);
                    Assert.False(string.IsNullOrEmpty(ttn.Signatura), sql.Messages);
                    var act = utm.Documents.Single(d => d.Direction == "in" && d.Type == "WaybillAct_v4");
                    Assert.Contains($"<WBRegId>{ttn.TTNReg}</WBRegId>", act.Xml.Replace("wb:", "").Replace(" xmlns=\"http://fsrar.ru/WEGAIS/ActTTNSingle_v4\"", ""));
                    Assert.Contains(">Accepted<", act.Xml);
                    // The stand-in's ticket for the act is read back by the waybill's polling: the act passed the check.
                    // Then the operation's result: the purchase from the shipper is made and posted, its goods in stock.
                    var deadline = DateTime.Now.AddSeconds(20);
                    while (ttn.StatusInt != Imported && DateTime.Now < deadline)
                        System.Threading.Thread.Sleep(200);
                    Assert.True(ttn.StatusInt == Imported, ttn.Status + "\n" + sql.Messages);
                    foreach (var t in FEgais.BsTTN_List) t.StopGetTicket();
                    var shipper = TeltaRexData.Partners.Single(p => p.UniqueCode == "020000222222");
                    using (var connection = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                    using (var command = new System.Data.SqlClient.SqlCommand("SELECT [PartnerID], [GoodID] FROM [Operations] WHERE [OperType] = 1 AND [DocInNote] = 'T-15'", connection))
                    {
                        connection.Open();
                        using (var row = command.ExecuteReader())
                        {
                            Assert.True(row.Read());
                            Assert.Equal((shipper.ID, 2), (row.GetInt32(0), shipper.TypeID));
                            Assert.Equal(6m, GoodStore.GetQuantity(GoodStore.GetQuantities(1), row.GetInt32(1), 0));
                        }
                    }
                    form.Close();
                }
            }
        }

        [Fact]
        public void ActRejectedByTheUtm_LeavesTheWaybillAtTheCheckError()
        {
            int port = FreePort();
            // The UTM belongs to another FSRAR id: its ticket rejects the shop's act.
            using (var utm = new UtmServer("127.0.0.1:" + port, "030000999999"))
            {
                MainWindowTests.StartProgram(sql);
                SetUtmDevice(port);
                using (var form = new FMain_v2())
                {
                    form.Show();
                    var ttn = ReceiveAndAccept(utm, ClickEgaisMenu(form));

                    var deadline = DateTime.Now.AddSeconds(20);
                    while (ttn.StatusInt != FormBError && DateTime.Now < deadline)
                        System.Threading.Thread.Sleep(200);
                    Assert.True(ttn.StatusInt == FormBError, ttn.Status + "\n" + sql.Messages);
                    Assert.Contains("не принадлежит этому УТМ", ttn.Ticket);
                    foreach (var t in FEgais.BsTTN_List) t.StopGetTicket();
                    form.Close();
                }
            }
        }

        [Fact]
        public void BalanceQuery_IsSentAndItsReplyRead()
        {
            int port = FreePort();
            using (var utm = new UtmServer("127.0.0.1:" + port, Fsrar))
            {
                MainWindowTests.StartProgram(sql);
                SetUtmDevice(port);
                using (var form = new FMain_v2())
                {
                    form.Show();
                    var egais = ClickEgaisMenu(form);
                    var ttn = ReceiveAndAccept(utm, egais);
                    foreach (var t in FEgais.BsTTN_List) t.StopGetTicket();

                    string sign = egais.SendQueryRests(EnumInfoTypeDocs.InfoTypeDocs.R1);

                    Assert.False(string.IsNullOrEmpty(sign), sql.Messages);
                    Assert.Contains(utm.Documents, d => d.Direction == "in" && d.Type == "QueryRests_v3");
                    Assert.Equal(1, egais.ReadRests(EnumInfoTypeDocs.InfoTypeDocs.R1));
                    var row = ((TeltaRexBindingList<QuantityR1>)FEgais.bsQuantityR1Good.DataSource).Single();
                    Assert.Equal(6m, row.St1.Quantity);
                    Assert.Equal("0300000000000000001", row.St1.Product.AlcCode);
                    Assert.StartsWith("FB-", row.St1.InformF2RegId);
                    Assert.Equal(1, egais.dgvR1.Rows.Count);
                    form.Close();
                }
            }
        }

        [Fact]
        public void UtmNotAnswering_NothingIsReceivedOrSent_AndTheUserIsTold()
        {
            MainWindowTests.StartProgram(sql);
            SetUtmDevice(FreePort());
            using (var form = new FMain_v2())
            {
                form.Show();
                var egais = ClickEgaisMenu(form);
                int seen = sql.Messages.Length;

                Assert.Equal(0, egais.ReceiveTTN());
                Assert.Contains("не отвечает: накладные не получены", sql.Messages.Substring(seen));
                Assert.Null(egais.SendQueryRests(EnumInfoTypeDocs.InfoTypeDocs.R1));
                Assert.Contains("Запрос остатков не отправлен", sql.Messages.Substring(seen));
                form.Close();
            }
        }

        /// <summary>
        /// A waybill resend query (QueryResendDoc) whose first send the UTM leaves unanswered (the connection closed, the reply
        /// empty) is sent again on the next pass once the UTM answers, and its ticket read.
        /// </summary>
        [Fact]
        public void ResendQueryUnansweredAtFirst_IsSentAgainWhenTheUtmAnswers()
        {
            int port = FreePort();
            MainWindowTests.StartProgram(sql);
            SetUtmDevice(port);
            using (var form = new FMain_v2())
            {
                form.Show();
                ClickEgaisMenu(form);
                var silent = new TcpListener(IPAddress.Loopback, port);
                silent.Start();
                new LormeVan.TeltaRex.Modules.EGAIS.Forms.Actions.CreateDoc().AddRequestTTN("TTN-0000000001");
                var query = FEgais.BsQueryOneTTN_List.Single();
                // The pipeline's first send comes after its 40 s of waits.
                var first = silent.AcceptTcpClientAsync();
                Assert.True(first.Wait(90000), "not sent");
                first.Result.Close();
                silent.Stop();

                using (var utm = new UtmServer("127.0.0.1:" + port, Fsrar))
                {
                    var deadline = DateTime.Now.AddSeconds(90);
                    while (query.StatusInt != 4 && DateTime.Now < deadline)
                        System.Threading.Thread.Sleep(500);
                    Assert.True(query.StatusInt == 4, query.Status + "\n" + sql.Messages);
                    Assert.Contains(utm.Documents, d => d.Direction == "in" && d.Type == "QueryResendDoc");
                }
                form.Close();
            }
        }
    }
}
