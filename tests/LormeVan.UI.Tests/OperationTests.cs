using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// A stock document as the main menu opens it (FOperations, button "Приход"), posted with its own "save and apply" button.
    /// </summary>
    [Collection("SqlServer")]
    public class OperationTests
    {
        private readonly SqlServerFixture sql;

        public OperationTests(SqlServerFixture sql) => this.sql = sql;

        [Fact]
        public void Purchase_IsPostedWithItsGoodAndQuantity()
        {
            int goodID;
            using (var main = MainMenu.Open(sql))
            {
                // The supplier and the good are in the catalogues already.
                Assert.True(new Partner_v3 { Code = "1", DisplayName = "ООО Молокозавод", PrintName = "ООО Молокозавод" }.Add());
                var good = new Good_v2 { Code = "1", DisplayName = "Молоко 1л", PrintName = "Молоко 1л", Barcode = "4600000000015", VatGroupID = 1, Status = 1 };
                good.GoodProperty = new GoodProperty(good, good.Properties);
                Assert.NotNull(good.AddGood(true));
                goodID = good.ID;
                TeltaRexData.LoadGoods();

                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                Assert.True(purchase != null, sql.Messages + MainMenu.Faults);

                // The supplier is picked from the partner list that "..." opens (a double-click on its row), the good is
                // found by its barcode as the grid's Enter does.
                MainMenu.PickPartner(purchase, "ООО Молокозавод");
                Application.DoEvents();
                Assert.Equal("ООО Молокозавод", Field<Control>(purchase, "ktbPartner").Text);
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FProcessView && f.Visible);
                Assert.True((bool)Call(purchase, "SearchGood_v2", "4600000000015", null, false), sql.Messages + MainMenu.Faults);
                var rows = Field<BindingSource>(purchase, "bsCurrentOperation");
                ((Operation)rows.Current).Quantity = 3;
                // The receipt is not sent by e-mail/SMS (the user switches that button off).
                Field<Krypton.Toolkit.ButtonSpecAny>(purchase, "bshgReceiptEmailSMS").Checked = Krypton.Toolkit.ButtonCheckState.Unchecked;

                // The payment dialog opens filled with the whole sum in cash; the user confirms it, then declines
                // the question to create another document based on the saved one.
                using (Confirm<FPay>())
                using (Decline(Resources.Lang.СоздатьНаОсновании + "?"))
                    MainMenu.Handler(purchase, "tsbSaveApply_Click");
                Application.DoEvents();
                Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f is FProcessView && f.Visible);
            }

            object posted = MainMenu.Scalar("SELECT SUM([Quantity]) FROM [Operations] WHERE [GoodID] = @ID AND [OperType] = @Type",
                ("@ID", goodID), ("@Type", (int)ECodeOperationType.Purchase));
            Assert.True(!(posted is System.DBNull) && System.Convert.ToDecimal(posted) == 3m, posted + sql.Messages + MainMenu.Faults);
            // The posted purchase raises the stock of the good (the Store view counts posted operations only).
            Assert.Equal(3m, System.Convert.ToDecimal(MainMenu.Scalar("SELECT SUM([Quantity]) FROM [Store] WHERE [GoodID] = @ID", ("@ID", goodID))));
        }

        /// <summary>
        /// A new purchase's "Сохранить" is disabled until a good is on it; pressed then, it saves a draft, its page titled by
        /// the operation's name; posted on its page (Сохранить и провести), the purchase keeps only its posted line.
        /// </summary>
        [Fact]
        public void PurchaseSavedAsDraft_IsPostedWithoutItsDraftLines()
        {
            using (var main = MainMenu.Open(sql))
            {
                Assert.True(new Partner_v3 { Code = "1", DisplayName = "ООО Молокозавод", PrintName = "ООО Молокозавод" }.Add());
                var good = new Good_v2 { Code = "1", DisplayName = "Молоко 1л", PrintName = "Молоко 1л", Barcode = "4600000000015", VatGroupID = 1, Status = 1 };
                good.GoodProperty = new GoodProperty(good, good.Properties);
                Assert.NotNull(good.AddGood(true));
                TeltaRexData.LoadGoods();

                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                // the button that shows "Сохранить" (bshgSave) on the page's header
                var save = Field<Krypton.Toolkit.ButtonSpecHeaderGroup>(purchase, "bshgSave");
                Button SaveButton(Control parent) => parent.Controls.Cast<Control>().Select(c => c is Button b && b.Tag == save ? b : SaveButton(c)).FirstOrDefault(b => b != null);
                MainMenu.PickPartner(purchase, "ООО Молокозавод");
                Assert.False(SaveButton(purchase).Enabled);
                Assert.True((bool)Call(purchase, "SearchGood_v2", "4600000000015", null, false), sql.Messages + MainMenu.Faults);
                ((Operation)Field<BindingSource>(purchase, "bsCurrentOperation").Current).Quantity = 3;
                Field<Krypton.Toolkit.ButtonSpecAny>(purchase, "bshgReceiptEmailSMS").Checked = Krypton.Toolkit.ButtonCheckState.Unchecked;

                Assert.True(SaveButton(purchase).Enabled);
                SaveButton(purchase).PerformClick();
                Assert.True(2 == Convert.ToInt32(MainMenu.Scalar("SELECT MAX([Status]) FROM [Operations]")), sql.Messages + MainMenu.Faults);
                Assert.StartsWith("*Приход №", purchase.Text);
                using (Confirm<FPay>())
                using (Decline(Resources.Lang.СоздатьНаОсновании + "?"))
                    MainMenu.Handler(purchase, "tsbSaveApply_Click");
                Application.DoEvents();
            }

            Assert.Equal("1:3", $"{MainMenu.Scalar("SELECT COUNT(*) FROM [Operations]")}:{MainMenu.Scalar("SELECT SUM([Quantity]) FROM [Operations] WHERE [Status] = 1")}");
        }

        /// <summary>
        /// The goods picker a document opens on an empty search (FDictionary, TypeChange 5) lists the catalogue's goods; the
        /// good picked in it with a double click lands in the document.
        /// </summary>
        [Fact]
        public void GoodPickedInThePicker_IsAddedToTheDocument()
        {
            int listed = 0;
            using (var main = MainMenu.Open(sql))
            {
                var good = new Good_v2 { GroupID = 1, PriceGroupID = 2, Code = "1", DisplayName = "Молоко 1л", PrintName = "Молоко 1л", Barcode = "4600000000015" };
                good.GoodProperty = new GoodProperty(good, good.Properties);
                Assert.NotNull(good.AddGood(true));
                TeltaRexData.LoadGoods();
                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");

                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    var picker = Application.OpenForms.OfType<FDictionary>().FirstOrDefault(f => f.Visible);
                    if (picker == null) return;
                    timer.Stop();
                    var grid = (DataGridView)picker.Controls.Find("dgwDictionary", true).Single();
                    listed = grid.Rows.Count;
                    if (listed > 0) grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    typeof(FDictionary).GetMethod("dgwDictionary_CellMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(picker,
                        new object[] { grid, new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
                    if (picker.Visible) picker.Close();
                };
                timer.Start();
                Assert.True((bool)Call(purchase, "SearchGood_v2", "", null, false), sql.Messages + MainMenu.Faults);
                timer.Dispose();

                Assert.Equal(1, listed);
                Assert.Contains(Field<BindingSource>(purchase, "bsCurrentOperation").Cast<Operation>(), op => op.Good?.ID == good.ID);
                Assert.False(Application.OpenForms.OfType<FProcessView>().Any(f => f.Visible));
            }
        }

        /// <summary>Presses OK on the dialog of type T as soon as it opens; a dialog that OK left open is closed (cancelled).</summary>
        private static Timer Confirm<T>() where T : Form
        {
            var timer = new Timer { Interval = 50 };
            bool pressed = false;
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null) return;
                if (pressed) { timer.Stop(); dialog.Close(); return; }
                pressed = true;
                ((Button)dialog.AcceptButton).PerformClick();
            };
            timer.Start();
            return timer;
        }

        /// <summary>Closes the question window with the given caption as soon as it opens.</summary>
        private static Timer Decline(string caption)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var question = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Visible && f.Text == caption);
                if (question == null) return;
                timer.Stop();
                question.Close();
            };
            timer.Start();
            return timer;
        }

        private static T Field<T>(Form form, string name)
            => (T)typeof(FOperations).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        private static object Call(Form form, string method, params object[] args)
            => typeof(FOperations).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);

        [Fact]
        public void Purchase_WithoutSupplier_IsNotPosted()
        {
            using (var main = MainMenu.Open(sql))
            {
                var purchase = MainMenu.Press<FOperations>(main, "tsmiPurchase", "tsmiOperation_Click");
                Assert.True(purchase != null, sql.Messages + MainMenu.Faults);
                int seen = sql.Messages.Length;

                MainMenu.Handler(purchase, "tsbSaveApply_Click");

                Assert.Contains(Resources.Lang.НеВыбранПартнёрВОперации, sql.Messages.Substring(seen));
                main.Close();
            }

            Assert.Equal(0, MainMenu.Scalar("SELECT COUNT(*) FROM [Operations]"));
        }
    }
}
