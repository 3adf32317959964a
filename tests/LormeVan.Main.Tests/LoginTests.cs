using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using LormeVan.Tests;
using LormeVan.UI;
using Xunit;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// The login of the start (FAuthorization) and the query provider, on a fresh database made as the database wizard makes it.
    /// </summary>
    [Collection("SqlServer")]
    public class LoginTests
    {
        private readonly SqlServerFixture sql;

        public LoginTests(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        private void NewDatabase() => NewDatabase(sql);

        /// <summary>A fresh database made as the database wizard makes it, set as the program's connection, with no user logged in.</summary>
        internal static void NewDatabase(SqlServerFixture sql)
        {
            string name = "Main" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var manager = new DatabaseManager();
            Assert.True(manager.CreateDataBase(sql.ConnectionString("master"), name));
            DatabaseManager.GetConnectionString(out string cs, false, false, "sa", sql.Password, sql.Server, name);
            Assert.True(manager.CreateTables(cs, name));
            Assert.True(manager.VerifyingObjectsDB(cs));
            CurrentSettings_v2.ConnectionString = cs;
            CurrentSettings_v2.ActiveUser = null;
            TeltaRexData.Users.Clear();
        }

        /// <summary>Shows the login, types the password and presses its OK button.</summary>
        internal static DialogResult Login(FAuthorization form, string password)
        {
            form.Show();
            form.Controls.OfType<TextBox>().Single().Text = password;
            form.AcceptButton.PerformClick();
            return form.DialogResult;
        }

        [Fact]
        public void Login_SetsTheActiveUser()
        {
            NewDatabase();

            using (var form = new FAuthorization(false))
            {
                // The seeded user's stored password does not decrypt with this build's keys, which reads as an empty password.
                Assert.Equal(DialogResult.OK, Login(form, string.Empty));
                Assert.Equal(1, form.AccessUserID);
            }

            Assert.Equal(1, CurrentSettings_v2.ActiveUser.ID);
            Assert.Equal(1, CurrentSettings_v2.ActiveUserID);
        }

        [Fact]
        public void Login_WithAWrongPassword_IsRefused()
        {
            NewDatabase();

            using (var form = new FAuthorization(false))
            {
                Assert.NotEqual(DialogResult.OK, Login(form, "wrong"));
            }

            Assert.Null(CurrentSettings_v2.ActiveUser);
            Assert.Contains("Неверный пароль.", sql.Messages);
        }

        [Fact]
        public void RequestAccess_GivesTheRoleWithoutChangingTheActiveUser()
        {
            NewDatabase();

            using (var form = new FAuthorization(true))
            {
                Assert.Equal(DialogResult.OK, Login(form, string.Empty));
                Assert.Equal(1, form.AccessRoleID);
            }

            Assert.Null(CurrentSettings_v2.ActiveUser);
        }

        [Fact]
        public void QueryProvider_FillsATableThroughAParameter()
        {
            NewDatabase();
            var table = new DataTable();

            using (var provider = new QueryProvider())
            using (IDbCommand command = provider.CreateCommand("SELECT [DisplayName] FROM [Users] WHERE [ID] = @ID", CommandType.Text))
            {
                command.AddParameter("ID", 1);
                command.Fill(table);
            }

            Assert.Equal("Супер пользователь", table.Rows.Cast<DataRow>().Single()[0]);
        }
    }
}
