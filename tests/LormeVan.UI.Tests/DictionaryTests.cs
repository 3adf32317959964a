using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Tests;
using Xunit;

namespace LormeVan.UI.Tests
{
    /// <summary>
    /// A catalogue as the main menu opens it (FDictionary, button "Партнёры"): a group typed into its tree and a
    /// record added into that group through the card the catalogue opens are written to the database; a user without
    /// the right to change partners adds none; the super user adds a table ("Столы").
    /// </summary>
    [Collection("SqlServer")]
    public class DictionaryTests
    {
        private readonly SqlServerFixture sql;

        public DictionaryTests(SqlServerFixture sql) => this.sql = sql;

        /// <summary>Types the name on the card as soon as it opens and presses its OK button.</summary>
        private static Timer FillCard<T>(string name) where T : Form => OnCard<T>(card =>
        {
            card.Controls.OfType<TableLayoutPanel>().Single().Controls.OfType<TextBox>().ElementAt(1).Text = name;
            card.AcceptButton.PerformClick();
        });

        /// <summary>Runs the user's steps on the card as soon as it opens, then closes it.</summary>
        private static Timer OnCard<T>(System.Action<T> steps) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var card = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (card == null) return;
                timer.Stop();
                steps(card);
                if (card.Visible) card.Close();
            };
            timer.Start();
            return timer;
        }

        [Fact]
        public void AddedPartner_IsSavedInItsGroup()
        {
            int groupID;
            using (var main = MainMenu.Open(sql))
            {
                var partners = MainMenu.Press<FDictionary>(main, "tsmiPartners", "tsmiDictionary_Click");
                Assert.True(partners != null, sql.Messages + MainMenu.Faults);

                // The user makes a group (its name typed in the tree) and adds into it.
                MainMenu.Handler(partners, "tsmiCreateGroup_Click");
                var tree = partners.Controls.Find("tvDictionary", true).OfType<TreeView>().Single();
                typeof(FDictionary).GetMethod("tvDictionary_AfterLabelEdit", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(partners, new object[] { tree, new NodeLabelEditEventArgs(tree.SelectedNode, "Поставщики") });
                groupID = (int)tree.SelectedNode.Tag;

                using (FillCard<FPartnersEdit>("ООО Молокозавод"))
                    MainMenu.Handler(partners, "tsbAdd_ButtonClick");

                main.Close();
            }

            Assert.Equal("Поставщики", MainMenu.Scalar("SELECT [Name] FROM [PartnersGroups] WHERE [ID] = @ID", ("@ID", groupID)));
            Assert.True(groupID.Equals(MainMenu.Scalar("SELECT [GroupID] FROM [Partners] WHERE [DisplayName] = @Name", ("@Name", "ООО Молокозавод"))),
                sql.Messages + MainMenu.Faults);
        }

        /// <summary>
        /// A group that holds a partner is kept when the user deletes it while hidden records are shown and a search that
        /// finds nothing is typed: the question "delete the group?" is answered Yes.
        /// </summary>
        [Fact]
        public void GroupWithAPartner_IsNotDeletedWhileASearchFindsNothing()
        {
            int groupID;
            string question = null;
            using (var main = MainMenu.Open(sql))
            {
                var partners = MainMenu.Press<FDictionary>(main, "tsmiPartners", "tsmiDictionary_Click");
                Assert.True(partners != null, sql.Messages + MainMenu.Faults);
                // "Создать группу" opens the new group's name for editing in the tree; the name is typed there and a click
                // into the tree ends the edit.
                MainMenu.Handler(partners, "tsmiCreateGroup_Click");
                var tree = partners.Controls.Find("tvDictionary", true).OfType<TreeView>().Single();
                tree.Controls.OfType<TextBox>().Single(box => box.Visible).Text = "Поставщики";
                tree.Focus();
                groupID = (int)tree.SelectedNode.Tag;
                using (FillCard<FPartnersEdit>("ООО Молокозавод"))
                    MainMenu.Handler(partners, "tsbAdd_ButtonClick");

                // "Скрытые" is clicked in the options menu, and a name no partner has is typed into the search box.
                partners.Controls.Find("tsDictionary", true).OfType<ToolStrip>().Single().Items.OfType<ToolStripDropDownItem>()
                    .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).Single(item => item.Text == "Скрытые").PerformClick();
                partners.Controls.Find("tbSearch", true).Single().Text = "Хлебозавод";
                var grid = partners.Controls.Find("dgwDictionary", true).OfType<DataGridView>().Single();
                // The search runs half a second after the last key.
                for (var until = System.DateTime.Now.AddSeconds(5); grid.Rows.Cast<DataGridViewRow>().Any(r => !r.IsNewRow) && System.DateTime.Now < until;)
                    Application.DoEvents();
                Assert.True(grid.Rows.Cast<DataGridViewRow>().All(r => r.IsNewRow), sql.Messages + MainMenu.Faults);

                var yes = new Timer { Interval = 50 };
                yes.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList().ForEach(box =>
                {
                    var buttons = box.Controls.OfType<Button>().ToList();
                    question += string.Join("|", buttons.Select(b => b.Text)) + ";";
                    var button = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Да");
                    if (button != null) button.PerformClick(); else box.Close();
                });
                yes.Start();
                using (yes)
                    MainMenu.Handler(partners, "tsmiRemoveGroup_Click");
                main.Close();
            }

            Assert.True("Поставщики".Equals(MainMenu.Scalar("SELECT [Name] FROM [PartnersGroups] WHERE [ID] = @ID", ("@ID", groupID))),
                question + sql.Messages + MainMenu.Faults);
        }

        [Fact]
        public void SuperUser_AddsATable()
        {
            using (var main = MainMenu.Open(sql))
            {
                var tables = MainMenu.Press<FDictionary>(main, "tsmiTables", "tsmiDictionary_Click");
                Assert.True(tables != null, sql.Messages + MainMenu.Faults);
                using (OnCard<FTablesEdit>(card =>
                {
                    // typed field by field, then the button pressed: each field left gives its text to the table
                    foreach (var (field, text) in new[] { ("tbDisplayName", "Стол у окна"), ("tbPrintName", "Стол 1"), ("btnSave", null) })
                    {
                        var control = card.Controls.Find(field, true).Single();
                        control.Focus();
                        if (text != null) control.Text = text;
                    }
                    card.Controls.Find("btnSave", true).OfType<Button>().Single().PerformClick();
                }))
                    MainMenu.Handler(tables, "tsbAdd_ButtonClick");
                main.Close();
            }

            Assert.True(MainMenu.Scalar("SELECT [ID] FROM [Tables] WHERE [DisplayName] = @Name", ("@Name", "Стол у окна")) != null,
                sql.Messages + MainMenu.Faults);
        }

        [Fact]
        public void UserWithoutPartnerRights_CannotAddAPartner()
        {
            using (var main = MainMenu.Open(sql))
            {
                // The user's "change partners" right is off; the settings are read again before and after, as FUserAccess does.
                Configuration_v2.GetAll();
                Configuration_v2.AddUpdate("ChangePartner", "False", CurrentSettings_v2.ActiveUser.ID);
                Configuration.GetAllRecords(CurrentSettings_v2.dsGlobalData);
                var partners = MainMenu.Press<FDictionary>(main, "tsmiPartners", "tsmiDictionary_Click");
                Assert.True(partners != null, sql.Messages + MainMenu.Faults);

                // The seeded group "Партнеры" is selected, so only the right stands between the user and the card.
                Assert.IsType<int>(partners.Controls.Find("tvDictionary", true).OfType<TreeView>().Single().SelectedNode?.Tag);
                using (FillCard<FPartnersEdit>("ООО Молокозавод"))
                    MainMenu.Handler(partners, "tsbAdd_ButtonClick");
                main.Close();
            }

            Assert.Null(MainMenu.Scalar("SELECT [ID] FROM [Partners] WHERE [DisplayName] = @Name", ("@Name", "ООО Молокозавод")));
        }
    }
}
