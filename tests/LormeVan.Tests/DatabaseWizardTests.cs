using System;
using System.Reflection;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Tests
{
    /// <summary>
    /// The database wizard's "create" button: it makes the database and its tables, then loads the new database's
    /// users, partners, organizations and stores and names the first of each on its buttons.
    /// </summary>
    [Collection("SqlServer")]
    public class DatabaseWizardTests
    {
        private readonly SqlServerFixture sql;

        public DatabaseWizardTests(SqlServerFixture sql) => this.sql = sql;

        private static T Field<T>(FMasterDatabase form, string name)
            => (T)typeof(FMasterDatabase).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);

        [Fact]
        public void CreateButton_MakesTheDatabaseAndShowsItsFirstStore()
        {
            using (var form = new FMasterDatabase())
            {
                form.CreateControl();
                Field<TextBox>(form, "tbServer").Text = sql.Server;
                Field<TextBox>(form, "tbUser").Text = "sa";
                Field<TextBox>(form, "tbPassword").Text = sql.Password;
                Field<TextBox>(form, "tbNameBase").Text = "Shop" + Guid.NewGuid().ToString("N").Substring(0, 8);

                typeof(FMasterDatabase).GetMethod("btnCreate_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { form, EventArgs.Empty });

                Assert.Equal(1, Assert.Single(TeltaRexData.Objects).ID);
                Assert.Equal(TeltaRexData.Objects[0].DisplayName, Field<Krypton.Toolkit.KryptonButton>(form, "krbObjects").Values.ExtraText);
            }
        }
    }
}
