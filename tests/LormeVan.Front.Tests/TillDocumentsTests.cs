using System;
using System.Linq;
using System.Windows.Forms;
using LormeVan.TeltaRex.FrontOffice;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;
using static LormeVan.Front.Tests.Till;

namespace LormeVan.Front.Tests
{
    /// <summary>
    /// The till's documents (Ctrl+M) and customer picker (Ctrl+P) as Program.RunShop opens them on a new install: today's
    /// sale listed and opened into the till, a customer made with the picker's "Создать" picked into the sale.
    /// </summary>
    [Collection("SqlServer")]
    public class TillDocumentsTests
    {
        private readonly SqlServerFixture sql;

        public TillDocumentsTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        [Fact]
        public void Documents_ListTodaysSaleWhichOpensIntoTheTill()
        {
            Start(sql, () =>
            {
                AddFakeRegister();
                AddGoodOnCard("1", "Молоко 1л", "Молоко 1л", "4600000000015", 60m, 89.90m);
            });
            FDocumentsBig documents = null;
            int listed = 0, lines = 0;
            string thrown = Run(new Func<FShopStatic, bool>[]
            {
                Scan("4600000000015"),
                Click(till => (Control)Field(till, "btnPayCash")),
                Pay(100),
                till => Scalar("SELECT COUNT(*) FROM Payments") == 100,
                Key(Keys.Control | Keys.M),
                till => (documents = Open<FDocumentsBig>()) != null,
                // the sale's row chosen, then the window's OK
                till =>
                {
                    var grid = documents.Controls.OfType<DataGridView>().Single();
                    listed = grid.Rows.Count;
                    var ok = documents.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "OK");
                    documents.BeginInvoke(new Action(ok.PerformClick));
                    return true;
                },
                till => Open<FDocumentsBig>() == null,
                till => { lines = ((BindingSource)Field(till, "bsCurrentOperation")).Count; return true; },
            }.Concat(Close).ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Equal(1, listed);
            Assert.Equal(1, lines);
        }

        [Fact]
        public void Customer_MadeInThePicker_IsPickedIntoTheSale()
        {
            Start(sql);
            FDictionary partners = null;
            string client = null;
            string thrown = Run(new Func<FShopStatic, bool>[]
            {
                Key(Keys.Control | Keys.P),
                till => (partners = Open<FDictionary>()) != null,
                till => { partners.BeginInvoke(new Action(() => Press(partners, "tsbAdd_ButtonClick", partners, EventArgs.Empty))); return true; },
                // the card "Контрагент": the name typed, then OK
                till =>
                {
                    var card = Open<FPartnersEdit>();
                    if (card == null) return false;
                    card.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ElementAt(1).Text = "Smirnova";
                    card.AcceptButton.PerformClick();
                    return true;
                },
                // the new customer's row double-clicked in the picker
                till =>
                {
                    if (Open<FPartnersEdit>() != null) return false;
                    var grid = (DataGridView)Field(partners, "dgwDictionary");
                    var row = grid.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells["DisplayName"].Value, "Smirnova"));
                    grid.CurrentCell = row.Cells["DisplayName"];
                    Press(partners, "dgwDictionary_CellMouseDoubleClick", grid, new DataGridViewCellMouseEventArgs(grid.CurrentCell.ColumnIndex, row.Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
                    return true;
                },
                till => Open<FDictionary>() == null,
                till => { client = ((Control)Field(till, "lblClient")).Text; return true; },
            }.Concat(Close).ToArray());

            Assert.True(thrown == "", thrown + sql.Messages);
            Assert.Contains("Smirnova", client);
        }
    }
}
