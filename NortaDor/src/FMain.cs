/*
 * Drives a step-by-step conversion wizard whose four tab pages are switched only from code: pick
 * the conversion kind, enter both connections, choose options, then run. The button Tag sets
 * isMidMid, which decides the route. When it is false, StartConvert_v2Mic copies named reference
 * and document sets through TextQuery selects into the target. When it is true, StartConvert_v2Mid
 * copies every source table generically and can add opening stock rows. Every database step reads
 * the connection strings that GetConnectionString rebuilds from the controls, so it must run
 * first. btnStart_Click on the connection page stores the database-qualified strings in
 * connectMDIn and connectMDOut for the generic run.
 */
using System;
using LormeVan.BusinesLogic;
using LormeVan.Database;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace NortaDor
{
    public partial class FMain : Form
    {
        /// <summary>
        /// Supplies TestConnection and the clear-tables SQL for both conversion routes.
        /// </summary>
        DatabaseManager databaseManager;

        public FMain()
        {
            databaseManager = new DatabaseManager();
            InitializeComponent();
        }

        /// <summary>
        /// Connection string for the source side (the upper group box). It is rebuilt by
        /// GetConnectionString and is the default target of QueryAll.
        /// </summary>
        public string connectMI = "";
        /// <summary>
        /// Connection string for the target side. It is rebuilt by GetConnectionString from the
        /// lower group box and cbMdDbName.
        /// </summary>
        public string ConnectMD = "";

        public string GoodsOptions = "";

        /// <summary>
        /// Set in btnStart_Click from connectMI after the database name was added, so it names the
        /// source database for StartConvert_v2Mid.
        /// </summary>
        public string connectMDIn = "";
        /// <summary>
        /// Set in btnStart_Click from ConnectMD with the database name included; StartConvert_v2Mid
        /// clears and fills this database.
        /// </summary>
        public string connectMDOut = "";
        
        /// <summary>
        /// Parsed from the Tag ("true" or "false") of the button pressed on the first page. It
        /// chooses the options page and the conversion routine.
        /// </summary>
        public bool isMidMid = false;

        /// <summary>
        /// Runs one select and returns its rows as a DataSet table named "Query". A blank
        /// connection string falls back to connectMI. If the connection test fails, it shows a
        /// message and returns a DataSet with no tables. Callers that index Tables[0] then raise an
        /// exception, which the conversion routines catch and show.
        /// </summary>
        DataSet QueryAll(string Query, string ConnectionString = "")
        {
            if (string.IsNullOrWhiteSpace(ConnectionString))
                ConnectionString = connectMI;

            var ds = new DataSet();
            if (!databaseManager.TestConnection(ConnectionString))
            {
                MessageBox.Show("Нет соединения с базой данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return ds;
            }

            using (var adapter = new SqlDataAdapter(Query, ConnectionString))
            {
                var result = adapter.SelectCommand.ExecuteReaderAsync();
                // Zero means no command time limit, so long selects over large tables are not cut
                // off; Fill opens and closes the connection by itself.
                adapter.SelectCommand.CommandTimeout = 0;
                adapter.Fill(ds, "Query");
            }

            return ds;
        }

        /// <summary>
        /// Tests the source server without a database name, then loads its user databases into
        /// cbMiDbName. With "one server" checked, it also copies the LocalDB and Windows-auth flags
        /// to the target side and runs the target test, so both lists are filled from one click.
        /// </summary>
        private void bTestMi_Click(object sender, EventArgs e)
        {
            GetConnectionString(false);
            if (!databaseManager.TestConnection(connectMI))
            {
                MessageBox.Show("Нет соединения с базой данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var ds = new DataSet();
            var dt = new System.Data.DataTable();

            // The leading row of empty strings makes the list start with a blank entry. System
            // databases and the two catalog databases are left out.
            string query = @"
                SELECT '' AS [dbid], '' AS [name] 
                UNION ALL 
                SELECT [dbid], [name] 
                FROM [sysdatabases] 
                WHERE [name] NOT IN ('master','tempdb','model','msdb', 'MicroinvestDatabasesCatalog', 'distribution')
            ";

            // No connection string is passed, so QueryAll uses connectMI, which was built without
            // a database name just above.
            ds = QueryAll(query);

            dt = ds.Tables[0];
            if (chbOneSrv.Checked)
            {
                cbMiDbName.Enabled = true;
                cbMiDbName.DataSource = dt;
                cbMiDbName.ValueMember = "dbid";
                cbMiDbName.DisplayMember = "name";

                // The flags must be copied before the target test runs, because
                // GetConnectionString builds ConnectMD from the "In" checkboxes.
                chbIsLocalDbIn.Checked = chbIsLocalDbOut.Checked;
                chbIsWinAuthIn.Checked = chbIsWinAuthOut.Checked;
                bTestMd.Enabled = true;
                // PerformClick raises Click only on an enabled button, which is why bTestMd is
                // enabled for this call and disabled again afterwards while the server is shared.
                bTestMd.PerformClick();
                bTestMd.Enabled = false;
            }
            else
            {
                cbMiDbName.Enabled = true;
                cbMiDbName.DataSource = dt;
                cbMiDbName.ValueMember = "dbid";
                cbMiDbName.DisplayMember = "name";
            }
        }

        /// <summary>
        /// While checked, the target server, user and password fields are locked and copied once
        /// from the source side. The TextChanged handlers below then keep them in step. Unchecking
        /// unlocks the fields but leaves the copied values in place.
        /// </summary>
        private void chbOneSrv_CheckedChanged(object sender, EventArgs e)
        {
            if (chbOneSrv.Checked)
            {
                tbPswMd.Enabled = false;
                tbSrvMdName.Enabled = false;
                tbUsrMdName.Enabled = false;
                bTestMd.Enabled = false;
                // If all three source fields are empty, the target fields keep their current text
                // instead of being blanked.
                if (tbPswMi.Text != "" || tbSrvMiName.Text != "" || tbUsrMiName.Text != "")
                {
                    tbPswMd.Text = tbPswMi.Text;
                    tbSrvMdName.Text = tbSrvMiName.Text;
                    tbUsrMdName.Text = tbUsrMiName.Text;
                }
            }
            else
            {
                tbPswMd.Enabled = true;
                tbSrvMdName.Enabled = true;
                tbUsrMdName.Enabled = true;
                bTestMd.Enabled = true;
            }
        }

        /// <summary>
        /// Mirrors each edit of the source server name to the target field while the shared-server
        /// option is on; the two handlers below do the same for user and password.
        /// </summary>
        private void tbSrvMiName_TextChanged(object sender, EventArgs e)
        {
            if (chbOneSrv.Checked)
                tbSrvMdName.Text = tbSrvMiName.Text;
        }

        private void tbUsrMiName_TextChanged(object sender, EventArgs e)
        {
            if (chbOneSrv.Checked)
                tbUsrMdName.Text = tbUsrMiName.Text;
        }

        private void tbPswMi_TextChanged(object sender, EventArgs e)
        {
            if (chbOneSrv.Checked)
                tbPswMd.Text = tbPswMi.Text;
        }

        /// <summary>
        /// Tests the target server without a database name and fills cbMdDbName with its user
        /// databases. cbMdDbName keeps the editable combo style, so a new name can also be typed
        /// there for btnCreateDatabase.
        /// </summary>
        private void bTestMd_Click(object sender, EventArgs e)
        {
            GetConnectionString(false);
            if (!databaseManager.TestConnection(ConnectMD))
            {
                MessageBox.Show("Нет соединения с базой данных",  "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            var ds = new DataSet();
            var dt = new System.Data.DataTable();

            string query = @"
                select '' as dbid, '' as name 
                union all 
                SELECT dbid, name 
                from sysdatabases 
                where name not in ('master','tempdb','model','msdb', 'MicroinvestDatabasesCatalog', 'distribution')
            ";

            ds = QueryAll(query, ConnectMD);

            dt = ds.Tables[0];
            cbMdDbName.Enabled = true;
            cbMdDbName.DataSource = dt;
            cbMdDbName.ValueMember = "dbid";
            cbMdDbName.DisplayMember = "name";
        }

        /// <summary>
        /// chbAllGoods has AutoCheck off, so its state changes only through code such as this line,
        /// always as the inverse of chbAllInOp.
        /// </summary>
        private void chbAllInOp_CheckedChanged(object sender, EventArgs e)
        {
            chbAllGoods.Checked = !chbAllInOp.Checked;
        }

        /// <summary>
        /// Rebuilds both connectMI and ConnectMD from the current control values. isDbName adds
        /// each side's database from its combo text, and isMaster replaces both names with master.
        /// With LocalDB checked, the server name and login fields are ignored and integrated
        /// security is used. Example: Windows auth off, LocalDB off, isDbName true, server "srv",
        /// database "Shop", user "u", password "p" gives "Data Source = srv; Initial Catalog =
        /// Shop; User Id = u; Password = p".
        /// </summary>
        private void GetConnectionString(bool isDbName, bool isMaster = false)
        {
            // Both names come from combo Text, so an empty selection yields an empty catalog name
            // when isDbName is true.
            string iDB = isMaster ? "master": cbMiDbName.Text;
            string idB = isMaster ? "master" : cbMdDbName.Text;
            // ПОДКЛЮЧЕНИЕ ДЛЯ MICROINVEST
            if (chbIsWinAuthOut.Checked)
            {
                if (isDbName)
                {
                    connectMI = chbIsLocalDbOut.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Database =  {iDB}; Integrated Security = true" : $"Data Source = {tbSrvMiName.Text}; Initial Catalog = {iDB};   Integrated Security = true";
                }
                else
                    connectMI = chbIsLocalDbOut.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Integrated Security = true" : $"Data Source = {tbSrvMiName.Text}; Integrated Security = true";
            }
            else
            {
                if (isDbName)
                {
                    // Even with Windows auth off, the LocalDB branch uses integrated security and
                    // drops the user and password.
                    connectMI = chbIsLocalDbOut.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Database =  {iDB}; Integrated Security = true" : $"Data Source = {tbSrvMiName.Text}; Initial Catalog = {iDB}; User Id = {tbUsrMiName.Text}; Password = {tbPswMi.Text}";
                }
                else
                    connectMI = chbIsLocalDbOut.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Integrated Security = true" : $"Data Source = {tbSrvMiName.Text}; User Id = {tbUsrMiName.Text}; Password = {tbPswMi.Text}";
            }

            // ПОДКЛЮЧЕНИЕ ДЛЯ MIDAYS
            if (chbIsWinAuthIn.Checked)
            {
                if (isDbName)
                {
                    ConnectMD = chbIsLocalDbIn.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Database =  {idB}; Integrated Security = true" : $"Data Source = {tbSrvMdName.Text}; Initial Catalog = {idB};   Integrated Security = true";
                }
                else
                    ConnectMD = chbIsLocalDbIn.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Integrated Security = true" : $"Data Source = {tbSrvMdName.Text}; Integrated Security = true";
            }
            else
            {
                if (isDbName)
                {
                    ConnectMD = chbIsLocalDbIn.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Database =  {idB}; Integrated Security = true" : $"Data Source = {tbSrvMdName.Text}; Initial Catalog = {idB}; User Id = {tbUsrMdName.Text}; Password = {tbPswMd.Text}";
                }
                else
                    ConnectMD = chbIsLocalDbIn.Checked ? $"Server = (localdb)\\MSSQLLocalDB; Integrated Security = true" : $"Data Source = {tbSrvMdName.Text}; User Id = {tbUsrMdName.Text}; Password = {tbPswMd.Text}";
            }
        }

        /// <summary>
        /// Fills the target in a fixed order. It clears the target tables, copies groups before
        /// their members and users before password encryption, adds operations only when a filter
        /// clause is given, and adds goods data, recipes and production. It then stamps document
        /// prefixes and prunes unused price groups and property types. Each step commits
        /// separately, so an exception leaves earlier tables filled and is shown in a message box.
        /// </summary>
        private void StartConvert_v2Mic(string OperType, bool Recipes, bool Production)
        {
            try
            {
                // часть общая
                GetConnectionString(true);

                var dt = new System.Data.DataTable();
                #region CLEAR 
                SetMessageProgress("Очистка данных в таблице-приемнике");

                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();
                    var cmdClear = new SqlCommand(databaseManager.QueryClearTables(false), connect);
                    cmdClear.CommandTimeout = 0;
                    cmdClear.ExecuteNonQuery();
                }
                #endregion
                #region DataTables
                // If the source stops answering after the clear, the run ends here with the target
                // already emptied.
                if (!databaseManager.TestConnection(connectMI)) return;

                var ds = new DataSet();
                SetMessageProgress("Выборка данных. Группы объектов");
                dt = QueryAll(TextQuery.ObjectsGroups).Tables[0];

                string sql = "ObjectsGroups";
                BulkIns(dt, "ObjectsGroups", ConnectMD);

                SetMessageProgress("Выборка данных. Объекты");
                dt = QueryAll(TextQuery.Objects).Tables[0];

                sql = "Objects";
                // Every object except ID 1 gets a new prefix numbered from 2 in row order.
                // Example: objects 1, 5 and 7 get their own prefix, "K02" and "K03". The fixed "0"
                // before the number makes the ninth renamed object "K010".
                int dbprefix = 2;
                foreach (DataRow r in dt.Rows)
                {
                    if (Convert.ToInt32(r["ID"]) == 1)
                    {

                    }
                    else
                    {
                        r["DocPrefix"] = $"K0{dbprefix}";
                        dbprefix++;
                    }
                }
                // BulkIns keeps source identities, so ObjectID values in operations and payments
                // copied later still point at the same objects.
                BulkIns(dt, "Objects", ConnectMD);

                SetMessageProgress("Выборка данных. Группы партнеров");
                dt = QueryAll(TextQuery.PartnersGroups).Tables[0];

                sql = "PartnersGroups";
                BulkIns(dt, "PartnersGroups", ConnectMD);

                SetMessageProgress("Выборка данных. Партнеры");
                dt = QueryAll(TextQuery.Partners).Tables[0];

                sql = "Partners";
                BulkIns(dt, "Partners", ConnectMD);

                SetMessageProgress("Выборка данных. Группы пользователей");
                dt = QueryAll(TextQuery.UsersGroups).Tables[0];

                sql = "UsersGroups";
                BulkIns(dt, "UsersGroups", ConnectMD);

                SetMessageProgress("Выборка данных. Пользователи");
                dt = QueryAll(TextQuery.Users).Tables[0];

                sql = "Users";
                BulkIns(dt, "Users", ConnectMD);

                SetMessageProgress("Криптование паролей пользователей");
                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();
                    // Reads back the users just copied into the target, skipping ID 1, so the
                    // passwords are rewritten in place there.
                    var dtPass = QueryAll("Select ID, Password From Users Where ID <> 1", ConnectMD).Tables[0];
                    int i = 1;
                    foreach (DataRow r in dtPass.Rows)
                    {
                        // A blank password is replaced by the row counter written four times: the
                        // first user gets "1111" and the tenth gets "10101010".
                        var defaultPass = $"{i}{i}{i}{i}";
                        int id = 0;
                        string passCrypt = "";
                        id = (int)r["ID"];
                        var password = (!string.IsNullOrWhiteSpace(r["Password"].ToString()) ? r["Password"].ToString() : defaultPass) ?? "";
                        passCrypt = Crypto.Encrypt(password, "<ENCRYPTION_PASSWORD>", "<ENCRYPTION_SALT>", "SHA1",
                            2, "<ENCRYPTION_VECTOR>", 256);
                        // Each user is updated by its own parameterised command on the connection
                        // opened above.
                        var cmdUpd = new SqlCommand("Update Users Set Password = @Password Where ID = @ID", connect);
                        cmdUpd.Parameters.AddWithValue("@Password", passCrypt);
                        cmdUpd.Parameters.AddWithValue("@ID", id);
                        cmdUpd.CommandTimeout = 0;
                        cmdUpd.ExecuteNonQuery();
                        i += 1;
                    }
                }

                SetMessageProgress("Выборка данных. Организации");
                dt = QueryAll(TextQuery.Organizations).Tables[0];

                sql = "Organizations";
                BulkIns(dt, "Organizations", ConnectMD);

                // An empty filter means operations, payments and receipts are not copied at all.
                // btnStart_Click passes an "and opertype in (...)" clause, which GetStringOperType
                // combines with each base query.
                if (!string.IsNullOrWhiteSpace(OperType))
                {
                    SetMessageProgress("Выборка данных. Операции");
                    dt = QueryAll(TextQuery.GetStringOperType(TextQuery.Operations, OperType)).Tables[0];

                    sql = "Operations";
                    // BulkInsNoID lets the target assign new identity values for these rows,
                    // unlike the reference tables above.
                    BulkInsNoID(dt, "Operations", ConnectMD);

                    SetMessageProgress("Выборка данных. Оплаты");
                    dt = QueryAll(TextQuery.GetStringOperType(TextQuery.Payments, OperType)).Tables[0];

                    sql = "Payments";
                    BulkInsNoID(dt, "Payments", ConnectMD);

                    SetMessageProgress("Выборка данных. Чеки");
                    dt = QueryAll(TextQuery.GetStringOperType(TextQuery.Receipts, OperType)).Tables[0];

                    sql = "Receipts";
                    BulkInsNoID(dt, "Receipts", ConnectMD);
                }


                SetMessageProgress("Выборка свойств, ценовых групп товаров");
                dt = QueryAll(TextQuery.PropertiesTypes).Tables[0];

                sql = "PropertiesTypes";
                BulkIns(dt, "PropertiesTypes", ConnectMD);

                dt = QueryAll(TextQuery.PricesGroups).Tables[0];

                sql = "PricesGroups";
                BulkIns(dt, "PricesGroups", ConnectMD);

                SetMessageProgress("Выборка данных. Группы товаров");
                dt = QueryAll(TextQuery.GoodsGroups).Tables[0];

                sql = "GoodsGroups";
                BulkIns(dt, "GoodsGroups", ConnectMD);

                SetMessageProgress("Выборка данных. Товары");
                dt = QueryAll(TextQuery.Goods).Tables[0];

                sql = "Goods";
                BulkIns(dt, "Goods", ConnectMD);

                SetMessageProgress("Выборка данных. Дополнительные штрихкода товаров");
                // The source returns each good's extra barcodes as one comma-separated string. The
                // string is split into one target row per barcode. Example: ID 7 with "111,,222"
                // gives rows (7, "111") and (7, "222"), and the empty piece is skipped.
                System.Data.DataTable dtGB = QueryAll(TextQuery.Barcodes).Tables[0]; 
                dt = new System.Data.DataTable();
                dt.Columns.Add("GoodID", typeof(int));
                dt.Columns.Add("Barcode");

                foreach (DataRow r in dtGB.Rows)
                {
                    string[] barcodes = r["Barcode"].ToString().Split(',');
                    foreach (var item in barcodes)
                    {
                        if (!string.IsNullOrWhiteSpace(item))
                        {
                            dt.Rows.Add(new object[] {
                                Convert.ToInt32(r["ID"]), item
                            });
                        }
                    }
                }
                sql = "GoodsBarocdes";
                BulkInsNoID(dt, "GoodsBarcodes", ConnectMD);

                SetMessageProgress("Выборка данных. Свойства товаров");
                dt = QueryAll(TextQuery.GoodsProperties).Tables[0];

                sql = "GoodsProperties";
                BulkInsNoID(dt, "GoodsProperties", ConnectMD);

                SetMessageProgress("Выборка данных. Цены товаров");
                dt = QueryAll(TextQuery.GoodsPrices).Tables[0];
                sql = "GoodsPrices";
                BulkInsNoID(dt, "GoodsPrices", ConnectMD);


                // QueryAll returns a DataSet without tables when its connection test fails, so
                // this step checks the count and skips the insert instead of indexing Tables[0].
                var dsExcise = QueryAll(TextQuery.EgaisExcise);
                dt = dsExcise.Tables.Count > 0 ? dsExcise.Tables[0] : null;

                sql = "Egaisexcise";
                if (dt != null)
                    BulkInsNoID(dt, "EgaisExcise", ConnectMD);

                if (Recipes)
                {
                    SetMessageProgress("Выборка данных. Рецепты");
                    dt = QueryAll(TextQuery.Recipes).Tables[0];

                    sql = "Recipes";
                    BulkInsNoID(dt, "Recipes", ConnectMD);

                    using (var connect = new SqlConnection(ConnectMD))
                    {
                        connect.Open();
                        // Goods that appear as a recipeid in the copied recipes are switched to
                        // type 4.
                        var cmdClear = new SqlCommand("Update goods set TypeId = 4 where id in (select recipeid from recipes)", connect);
                        cmdClear.CommandTimeout = 0;
                        cmdClear.ExecuteNonQuery();
                    }
                }

                if (Production)
                {
                    SetMessageProgress("Выборка данных. Производство");
                    dt = QueryAll(TextQuery.Production).Tables[0];

                    // Production rows go into the same Operations table, after any filtered
                    // operations.
                    BulkInsNoID(dt, "Operations", ConnectMD);
                }


                // Runs after every Operations and Payments insert, including production. Each
                // object's DocPrefix, as set in the Objects loop above, is copied onto all of its
                // operations and payments.
                SetMessageProgress("Добавление префикса к операциям");
                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();
                    var dtPrefix = QueryAll("Select ID, DocPrefix From Objects", ConnectMD).Tables[0];
                    int i = 1;
                    foreach (DataRow r in dtPrefix.Rows)
                    {
                        int objectID = (int)r["ID"];
                        string docPrefix = r["DocPrefix"].ToString();
                        var cmdUpd = new SqlCommand("Update Operations  Set DocPrefix = @DocPrefix Where ObjectID = @ObjectID", connect);
                        cmdUpd.Parameters.AddWithValue("@DocPrefix", docPrefix);
                        cmdUpd.Parameters.AddWithValue("@ObjectID", objectID);
                        cmdUpd.CommandTimeout = 0;
                        cmdUpd.ExecuteNonQuery();
                        cmdUpd = new SqlCommand("Update Payments  Set DocPrefix = @DocPrefix Where ObjectID = @ObjectID", connect);
                        cmdUpd.Parameters.AddWithValue("@DocPrefix", docPrefix);
                        cmdUpd.Parameters.AddWithValue("@ObjectID", objectID);
                        cmdUpd.CommandTimeout = 0;
                        cmdUpd.ExecuteNonQuery();
                        i += 1;
                    }
                }
                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();
                    SetMessageProgress("Очистка неиспользуемых ценовых групп и свойств");
                    // One batch with two deletes. It removes price groups that no copied price
                    // uses, except IDs 1 and 2. It also removes property types above ID 99 that no
                    // copied goods property uses.
                    var cmdUpd = new SqlCommand("Delete from pricesgroups where id not in(select distinct pricegroupid from goodsprices) and id not in (1,2) Delete from propertiestypes where id not in (select distinct typeid from goodsproperties) and id> 99", connect);
                    cmdUpd.CommandTimeout = 0;
                    cmdUpd.ExecuteNonQuery();
                }
                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();
                    SetMessageProgress("Обновление талицы Configuration");
                    var cmdUpd = new SqlCommand("Update Configuration set AppName = 'LormeVan'", connect);
                    cmdUpd.CommandTimeout = 0;
                    cmdUpd.ExecuteNonQuery();
                }
                #endregion

                MessageBox.Show("Готово", "Всё получилось!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies a DataTable into TableName with KeepIdentity, so source identity values are
        /// written as they are. Every column is mapped to a target column of the same name. A
        /// column name missing from the target makes WriteToServer fail, and target columns not in
        /// the table get their defaults.
        /// </summary>
        private void BulkIns(System.Data.DataTable DT, string TableName, string Connect)
        {
            using (SqlBulkCopy bulk = new SqlBulkCopy(Connect, SqlBulkCopyOptions.KeepIdentity) { BulkCopyTimeout = 0, DestinationTableName = TableName })
            {
                foreach (DataColumn col in DT.Columns)
                    bulk.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                bulk.WriteToServer(DT);

            }
        }

        /// <summary>
        /// Same name-to-name copy without KeepIdentity, so the target generates identity values.
        /// Rows are sent in batches of 100000, and the timeout of 0 removes the time limit.
        /// </summary>
        private void BulkInsNoID(System.Data.DataTable DT, string TableName, string Connect)
        {
            using (SqlBulkCopy bulk = new SqlBulkCopy(Connect) { BulkCopyTimeout = 0, DestinationTableName = TableName, BatchSize = 100000 })
            {
                foreach (DataColumn col in DT.Columns)
                    bulk.ColumnMappings.Add(col.ColumnName, col.ColumnName);
                bulk.WriteToServer(DT);
            }
        }

        /// <summary>
        /// The conversion runs on the UI thread between blocking database calls, so the strip is
        /// repainted explicitly instead of waiting for the message loop.
        /// </summary>
        private void SetMessageProgress(string Message = "")
        {
            ssInfo.Refresh();
            tsslProgress.Text = Message;
        }

        /// <summary>
        /// Clears the designer's default server text. It checks "one server", whose handler locks
        /// the target fields, and "no selection", whose handler disables the option groups and
        /// checks every operation type. Start stays disabled until a conversion kind is picked.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            tbSrvMiName.Text = string.Empty;
            tbUsrMiName.Text = string.Empty;
            tbPswMi.Text = string.Empty;

            // Setting this raises chbOneSrv_CheckedChanged. The source fields are blank at this
            // point, so nothing is copied to the target side.
            chbOneSrv.Checked = true;
            chbAllIn.Checked = true;

            btnStart.Enabled = false;
        }

        /// <summary>
        /// Checking it disables both option groups, checks chbAllGoods and sets chbOpTypeALL. That
        /// in turn checks every box in the operations group, including production and recipes.
        /// Unchecking only re-enables the groups and keeps their current checks.
        /// </summary>
        private void chbAllIn_CheckedChanged(object sender, EventArgs e)
        {
            if (chbAllIn.Checked)
            {
                gbGoods.Enabled = false;
                gbOperations.Enabled = false;
                chbAllGoods.Checked = true;
                GoodsOptions = "";
                chbOpTypeALL.Checked = true;
            }
            else
            {
                gbGoods.Enabled = true;
                gbOperations.Enabled = true;
            }
        }

        /// <summary>
        /// The tab headers are shrunk to almost nothing, so pages change only through code. Setting
        /// SelectedTab still raises Selecting, which relabels the two bottom buttons for the page
        /// being entered.
        /// </summary>
        private void tcMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (e.TabPage == tpSelectTypeconvert)
            {
                btnCancel.Text = "Выход";
                btnStart.Text = "Далее";
            }
            else if (e.TabPage == tpConnection)
            {
                btnCancel.Text = "Назад";
                btnStart.Text = "Далее";
            }
            else
            {
                btnCancel.Text = "Назад";
                btnStart.Text = "Начать";
            }
        }

        /// <summary>
        /// Acts as Back on later pages and as Exit on the first. Start is disabled on the first
        /// page until a conversion kind is chosen, and enabled on the connection page.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tpSelectTypeconvert)
            {
                Application.Exit();
            }
            else if (tcMain.SelectedTab == tpConnection)
            {
                tcMain.SelectedTab = tpSelectTypeconvert;
                btnStart.Enabled = false;
            }
            else
            {
                tcMain.SelectedTab = tpConnection;
                btnStart.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the SupportVersionDB value from the configuration table of the given database. Any
        /// failure, including a missing row whose null scalar throws on ToString, returns an empty
        /// string.
        /// </summary>
        private string suppVersion(string Connection)
        {
            string query = "select keyvalue from configuration where keyname = 'SupportVersionDB'";
            try
            {
                using (var connect = new SqlConnection(Connection))
                {
                    connect.Open();
                    var cmd = new SqlCommand(query, connect) { CommandTimeout = 0 };
                    return query = cmd.ExecuteScalar().ToString();
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Does a different job depending on the current page. On the connection page, it checks
        /// both sides, stores the database-qualified strings and moves to the options page for the
        /// chosen route. On either options page, it asks for confirmation and starts the
        /// conversion.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            if (tcMain.SelectedTab == tpConnection)
            {
                // Only the target name is required here; a blank source name still passes this
                // check.
                if (string.IsNullOrWhiteSpace(cbMdDbName.Text))
                {
                    MessageBox.Show("Не выбрано имя базы данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else
                {
                    // Servers are tested first without a database name. The strings are then
                    // rebuilt with names and stored, so connectMDIn and connectMDOut always
                    // include their catalogs.
                    GetConnectionString(false);

                    if (!databaseManager.TestConnection(connectMI))
                    {
                        MessageBox.Show("Нет соединения с базой данных: "+cbMiDbName.Text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    GetConnectionString(true);
                    connectMDIn = connectMI;
                    // Versions are read only for the same-schema route; the other route leaves
                    // both empty, so the comparison below is skipped.
                    var verIn = isMidMid ? suppVersion(connectMDIn) : string.Empty;

                    GetConnectionString(false);
                    if (!databaseManager.TestConnection(ConnectMD))
                    {
                        MessageBox.Show("Нет соединения с базой данных: " + cbMdDbName.Text, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    GetConnectionString(true);
                    connectMDOut = ConnectMD;

                    var verOut = isMidMid ? suppVersion(connectMDOut) : string.Empty;

                    if (isMidMid)
                    {
                        // The versions must match exactly as strings before the generic
                        // table-by-table copy is allowed.
                        if (verIn != verOut)
                        {
                            MessageBox.Show("Версии выбранных баз данных отличаются, продолжение невозможно.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        tcMain.SelectedTab = tpOptionsMid;
                    }
                    else
                    {
                        tcMain.SelectedTab = tpOptionsMic;
                    }
                }
            }
            else if (tcMain.SelectedTab == tpOptionsMic)
            {
                // The optional pre-check runs TextQuery.CheckDB on the source and aborts if it
                // finds any row.
                if (chbIsCheckDB.Checked)
                {
                    if (!CheckDB()) {
                        MessageBox.Show("При проверке данных выявлены проблемы в базе-источнике. Подробности в лог файле.", "Внимание!", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        return;
                    }
                }
                if (MessageBox.Show("Начать процесс конвертирования базы данных?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

                List<string> lt = new List<string>();

                string typ = string.Empty;
                // Builds the operation filter. With "Все" checked, the fixed list is used and the
                // loop breaks on its first pass. Otherwise the Tag of each checked box is
                // collected. Production and recipes are skipped because they have no Tag and are
                // passed as separate flags.
                foreach (var r in gbOperations.Controls)
                {
                    if (chbOpTypeALL.Checked)
                    {
                        // This fixed list covers the tagged checkboxes; the "7,8" box maps to two
                        // types.
                        typ = "and opertype in (1,2,3,4, 7,8,11, 12, 13, 19, 34, 38)";
                        break;
                    }
                    if (r is CheckBox)
                    {
                        if (!((CheckBox)r).Checked) continue;
                        if (((CheckBox)r).Name == "chbOpTypeALL") continue;
                        if (((CheckBox)r).Name == "chbOpType56") continue;
                        if (((CheckBox)r).Name == "chbOpType2021") continue;
                        lt.Add(((CheckBox)r).Tag.ToString());
                    }
                }
                // Tags are joined in the group's Controls order. Example: with "Перемещения" (Tag
                // "7,8") and "Приходы" (Tag "1") checked, the result is "and opertype in (7,8,1)".
                // If nothing is checked, the filter stays empty and no operations are copied.
                if (string.IsNullOrWhiteSpace(typ) && lt.Count > 0) typ = "and opertype in (" + string.Join(",", lt.ToArray()) + ")";

                var chbRecipes = chbOpType2021.Checked;
                var chbProduction = chbOpType56.Checked;

                StartConvert_v2Mic(typ, chbRecipes, chbProduction);
            }
            else if (tcMain.SelectedTab == tpOptionsMid)
            {
                // With "no selection" checked, both option flags are forced to false whatever
                // their boxes show.
                if (MessageBox.Show("Начать процесс конвертирования базы данных?", "Внимание", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
                var isAllIn = chbAllInMid.Checked;
                var isNumenc = false;
                var isStore = false;

                if (!isAllIn)
                {
                    isNumenc = chbNomenclMid.Checked;
                    isStore = chbStore.Checked;
                }

                StartConvert_v2Mid(isAllIn, isNumenc, isStore);


            }
        }

        /// <summary>
        /// Each row returned by the check query is a problem. Its first three columns are written
        /// to the log as an error. The method returns true only when the query returns no rows.
        /// </summary>
        private bool CheckDB()
        {
            SetMessageProgress("Запуск процедуры проверки соответствия данных");
            var dt = QueryAll(TextQuery.CheckDB, connectMI).Tables[0];
            if(dt.Rows.Count > 0)
            {
                foreach (DataRow r in dt.Rows)
                {
                    AppLogs.MessageLog($"{r[0]} {r[1]} {r[2]}", ELogStatus.Error);
                }
                return false;
            }
            else
                return true ;

        }

        /// <summary>
        /// Clears the target and reads the source's table list from sys.tables. For each table, it
        /// builds a select with null replacements and bulk-copies the rows into the same-named
        /// target table, keeping identities. Optionally, it adds opening-stock operations per
        /// object. Finally, it updates the configuration and price group status in the target.
        /// </summary>
        private void StartConvert_v2Mid(bool isAllIn, bool isNumenc, bool isStore)
        {
            try
            {
                // часть общая
                GetConnectionString(true);


                var dt = new System.Data.DataTable();
                SetMessageProgress("Очистка данных в таблице-приемнике");


                #region CLEAR 
                using (var connect = new SqlConnection(connectMDOut))
                {
                    connect.Open();
                    var cmdClear = new SqlCommand(databaseManager.QueryClearTables(true), connect);
                    cmdClear.CommandTimeout = 0;
                    cmdClear.ExecuteNonQuery();
                }
                #endregion
                #region DataTables
                var dsTables = new DataSet();
                var query = "select object_id, name from sys.tables";

                using (var adapter = new SqlDataAdapter(query, connectMDIn))
                {
                    var result = adapter.SelectCommand.ExecuteReaderAsync();
                    adapter.SelectCommand.CommandTimeout = 0;
                    adapter.Fill(dsTables, "Tables");
                }

                // Without a result table there is nothing to copy, so the run reports done.
                if (dsTables.Tables.Count < 1)
                {
                    MessageBox.Show("Готово", "MiDays Converter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                var dtTable = new System.Data.DataTable();
                dtTable = dsTables.Tables[0];


                foreach (DataRow r in dtTable.Rows)
                {
                    // These two tables are never copied, whatever options are set.
                    if (r["name"].ToString() == "GoodsMeasure") continue;
                    if (r["name"].ToString() == "OperationsTypes") continue;

                    // Without "no selection", the listed tables are left empty in the target.
                    // Operations and payments are among them.
                    if (!isAllIn)
                    {
                        if (r["name"].ToString() == "Orders") continue;
                        if (r["name"].ToString() == "OrdersDetails") continue;
                        if (r["name"].ToString() == "AlcoDeclObjects") continue;
                        if (r["name"].ToString() == "AlcoDeclPartners") continue;
                        if (r["name"].ToString() == "ApplicationLog") continue;
                        if (r["name"].ToString() == "Bonuses") continue;
                        if (r["name"].ToString() == "CashBook") continue;
                        if (r["name"].ToString() == "CashTypes") continue;
                        if (r["name"].ToString() == "DocumentsFiles") continue;
                        if (r["name"].ToString() == "EDODocs") continue;
                        if (r["name"].ToString() == "EGAISEditDoc") continue;
                        if (r["name"].ToString() == "EGAISExcise") continue;
                        if (r["name"].ToString() == "EGAISHistoryDoc") continue;
                        if (r["name"].ToString() == "EgaisOperations") continue;
                        if (r["name"].ToString() == "EGAISSendUTM") continue;
                        if (r["name"].ToString() == "EGAISTickets") continue;
                        if (r["name"].ToString() == "EGAISUTMDoc") continue;
                        if (r["name"].ToString() == "GoodsQuantityControl") continue;
                        if (r["name"].ToString() == "Operations") continue;
                        if (r["name"].ToString() == "Payments") continue;
                        if (r["name"].ToString() == "PricesRules") continue;
                        if (r["name"].ToString() == "Scheduler") continue;

                    }
                    // Dynamic SQL that builds the select list in column_id order. XML and file
                    // columns default to 0x0, display columns pass through unchanged, decimal and
                    // float default to '0', and the rest default to ''. Example: columns ID int
                    // and Name nvarchar give "Select ISNULL([ID],'') as [ID], ISNULL([Name],'') as
                    // [Name]", and SQL Server converts '' to 0 for the int.
                    String queryText = string.Format(@"DECLARE @TextProduct NVARCHAR(MAX) SELECT @TextProduct = ISNULL(@TextProduct + ', ', '') +  
                    case when c.Name in ('WaybillXML', 'Form2RegInfoXML', 'EditDoc', 'TicketXML', 'OtherXML',  'FileData') then 'ISNULL(' + Quotename(c.Name) + ','+'0x0'+') as '+ Quotename(c.Name) 
                    when c.Name in ('Color', 'Font', 'FontColor', 'ImageData') then Quotename(c.Name) + ' as '+ Quotename(c.Name) 
       
                    when t.name = 'decimal' or t.name = 'float' 
                    then 'ISNULL(' + Quotename(c.Name) + ',''0'') as ' + Quotename(c.Name) 
                    else 'ISNULL(' + Quotename(c.Name) + ','''') as ' + Quotename(c.Name) 
                    end 
                     from sys.columns c left join sys.types t on c.system_type_id = t.system_type_id and 
                     c.user_type_id = t.user_type_id where object_id = {0} order by column_id 

                    SELECT 'Select ' + @TextProduct"
                    , r["object_id"]);
                    var select = "";
                    using (var connect = new SqlConnection(connectMDIn))
                    {
                        connect.Open();
                        var cmd = new SqlCommand(queryText, connect);
                        cmd.CommandTimeout = 0;
                        // The batch ends with a single select, so ExecuteScalar returns the whole
                        // generated "Select ..." text.
                        select = cmd.ExecuteScalar().ToString();
                    }
                    select += string.Format(@" FROM [{0}].dbo.[{1}]", cbMiDbName.Text.Replace("]", "]]"), r["name"].ToString().Replace("]", "]]"));

                    var dsNomencl = new DataSet();

                    using (var adapter = new SqlDataAdapter(select, connectMDIn))
                    {
                        var result2 = adapter.SelectCommand.ExecuteReaderAsync();
                        adapter.SelectCommand.CommandTimeout = 0;
                        adapter.Fill(dsNomencl, "Tables");
                    }

                    var dt2 = new System.Data.DataTable();
                    dt2 = dsNomencl.Tables[0];
                    var tbl = r["name"].ToString();
                    // Rows are written with their source identities into the target table of the
                    // same name.
                    BulkIns(dt2, tbl, connectMDOut);
                }

                // For each object with stock, two type-4 rows are written per good and attribute:
                // a zero-quantity row with Sign -1, then a row with the stock quantity and Sign 1.
                // PriceOut comes from the object's price group, PriceIn from price group 1, and
                // missing prices become 0.
                if (isStore)
                {
                    var store = new DataSet();

                    using (var adapter = new SqlDataAdapter("select distinct objectid as ObjectID from store where objectid <> 0", connectMDIn))
                    {
                        var result2 = adapter.SelectCommand.ExecuteReaderAsync();
                        adapter.SelectCommand.CommandTimeout = 0;
                        adapter.Fill(store, "Tables");
                    }

                    var dtObject = new System.Data.DataTable();
                    dtObject = store.Tables[0];

                    if (dtObject.Rows.Count > 0)
                    {
                        // One timestamp is shared by every generated row, so all balances of a run
                        // carry the same dates.
                        var dateOper = DateTime.Now;
                        foreach (DataRow r in dtObject.Rows)
                        {
                            var dtopers = new System.Data.DataTable();
                            CreateDToperations(out dtopers);
                            var objid = Convert.ToInt32(r["ObjectID"]);
                            var dsStore = new DataSet();
                            var dtStore = new System.Data.DataTable();
                            // The quantity is cast to three decimals before the positive filter,
                            // so zero and negative balances, and amounts that round to 0.000, are
                            // dropped.
                            using (var adapter = new SqlDataAdapter($@"select s.goodid, s.attributeid, cast(quantity as decimal(18,3)) as quantity, ob.PriceGroupID, DocPrefix, isnull(gp.price, 0) as PriceOut, isnull(gp1.price, 0) as PriceIn, vg.vatvalue 

                        from store s 
                        left join objects ob on ob.id = s.objectid 
                        left join goodsprices gp on gp.PriceGroupID = ob.PriceGroupID and s.GoodID = gp.GoodID
                        left join goodsprices gp1 on gp1.PriceGroupID = 1 and s.GoodID = gp1.GoodID
                        left join vatsgroups vg on vg.id = (select vatgroupid from goods where id = s.goodid)

                        where objectid = {objid} and cast(quantity as decimal(18,3))>0", connectMDIn))
                            {
                                var result2 = adapter.SelectCommand.ExecuteReaderAsync();
                                adapter.SelectCommand.CommandTimeout = 0;
                                adapter.Fill(dsStore, "Tables");
                            }

                            dtStore = dsStore.Tables[0];

                            foreach (DataRow rs in dtStore.Rows)
                            {
                                DataRow dr = dtopers.NewRow();
                                dr["OperType"] = 4;
                                dr["ParentDoc"] = string.Empty;
                                dr["DocPrefix"] = rs["DocPrefix"];
                                dr["DocNumber"] = 1;
                                dr["PartnerID"] = 0;
                                dr["ObjectID"] = objid;
                                dr["GoodID"] = rs["GoodID"];
                                dr["AttributeID"] = rs["AttributeID"];
                                dr["Quantity"] = 0;
                                dr["Sign"] = -1;
                                dr["PriceIn"] = rs["PriceIn"];
                                dr["PriceOut"] = rs["PriceOut"];
                                dr["PriceOutNotEdit"] = 0;
                                dr["Discount"] = 0;
                                // Removes VAT from the price: 100 × price / (100 + rate). Example:
                                // a price of 120 with a rate of 20 gives 100 × 120 / 120 = 100.
                                dr["VatIn"] = 100 * Convert.ToDecimal(rs["PriceIn"]) / (100 + Convert.ToDecimal(rs["Vatvalue"]));
                                dr["VatOut"] = 100 * Convert.ToDecimal(rs["PriceOut"]) / (100 + Convert.ToDecimal(rs["Vatvalue"]));
                                dr["RoundSum"] = 0;
                                dr["CurrencyID"] = 0;
                                dr["CurrencyValue"] = 0;
                                dr["CreatedUserID"] = 1;
                                dr["CreatedDateTime"] = dateOper;
                                dr["EditedUserID"] = 1;
                                dr["EditedDateTime"] = dateOper;
                                dr["EmployeeID"] = 0;
                                dr["DocInNote"] = string.Empty;
                                dr["DocInDate"] = dateOper;
                                dr["Note"] = "MiDays. Перенесение остатков";
                                dr["MachineName"] = Environment.MachineName;
                                dr["Status"] = 1;
                                dr["GUID"] = string.Empty;
                                dtopers.Rows.Add(dr);

                                dr = dtopers.NewRow();
                                dr["OperType"] = 4;
                                dr["ParentDoc"] = string.Empty;
                                dr["DocPrefix"] = rs["DocPrefix"];
                                dr["DocNumber"] = 1;
                                dr["PartnerID"] = 0;
                                dr["ObjectID"] = objid;
                                dr["GoodID"] = rs["GoodID"];
                                dr["AttributeID"] = rs["AttributeID"];
                                dr["Quantity"] = rs["Quantity"];
                                dr["Sign"] = 1;
                                dr["PriceIn"] = rs["PriceIn"];
                                dr["PriceOut"] = rs["PriceOut"];
                                dr["PriceOutNotEdit"] = 0;
                                dr["Discount"] = 0;
                                dr["VatIn"] = 100 * Convert.ToDecimal(rs["PriceIn"]) / (100 + Convert.ToDecimal(rs["Vatvalue"]));
                                dr["VatOut"] = 100 * Convert.ToDecimal(rs["PriceOut"]) / (100 + Convert.ToDecimal(rs["Vatvalue"]));
                                dr["RoundSum"] = 0;
                                dr["CurrencyID"] = 0;
                                dr["CurrencyValue"] = 0;
                                dr["CreatedUserID"] = 1;
                                dr["CreatedDateTime"] = dateOper;
                                dr["EditedUserID"] = 1;
                                dr["EditedDateTime"] = dateOper;
                                dr["EmployeeID"] = 0;
                                dr["DocInNote"] = string.Empty;
                                dr["DocInDate"] = dateOper;
                                dr["Note"] = "MiDays. Перенесение остатков";
                                dr["MachineName"] = Environment.MachineName;
                                dr["Status"] = 1;
                                dr["GUID"] = string.Empty;
                                dtopers.Rows.Add(dr);
                            }
                            // One bulk insert per object, and the target assigns new operation
                            // IDs.
                            BulkInsNoID(dtopers, "OPerations", connectMDOut);
                        }
                    }
                }

                // ConnectMD was rebuilt with the target database name at the start of this
                // routine.
                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();

                    SetMessageProgress("Обновление талицы Configuration");
                    var cmdUpd = new SqlCommand("Update Configuration set AppName = 'LormeVan'", connect);
                    cmdUpd.CommandTimeout = 0;
                    cmdUpd.ExecuteNonQuery();
                }

                using (var connect = new SqlConnection(ConnectMD))
                {
                    connect.Open();

                    SetMessageProgress("Обновление статуса ценовых групп");
                    // Marks every price group copied above with status 1.
                    var cmdUpd = new SqlCommand("Update PricesGroups Set status = 1", connect);
                    cmdUpd.CommandTimeout = 0;
                    cmdUpd.ExecuteNonQuery();
                }
                #endregion


                MessageBox.Show("Готово", "MiDays Converter", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

            }
            finally
            {
            }
        }

        /// <summary>
        /// Builds an empty table whose column names match the target Operations columns used by
        /// BulkInsNoID's name mapping. ReferenceID is never set by the stock loop, so it is sent as
        /// DBNull.
        /// </summary>
        void CreateDToperations(out System.Data.DataTable dtOperations)
        {
            dtOperations = new System.Data.DataTable("Operations");

            dtOperations.Columns.Add("OperType", typeof(Int32));
            dtOperations.Columns.Add("ParentDoc", typeof(String));
            dtOperations.Columns.Add("DocPrefix", typeof(String));
            dtOperations.Columns.Add("DocNumber", typeof(Int32));
            dtOperations.Columns.Add("PartnerID", typeof(Int32));
            dtOperations.Columns.Add("GoodID", typeof(Int32));
            dtOperations.Columns.Add("AttributeID", typeof(Int32));
            dtOperations.Columns.Add("ObjectID", typeof(Int32));
            dtOperations.Columns.Add("Quantity", typeof(Double));
            dtOperations.Columns.Add("Sign", typeof(Int32));
            dtOperations.Columns.Add("PriceIn", typeof(Double));
            dtOperations.Columns.Add("PriceOut", typeof(Double));
            dtOperations.Columns.Add("PriceOutNotEdit", typeof(Double));
            dtOperations.Columns.Add("Discount", typeof(Double));
            dtOperations.Columns.Add("VatIn", typeof(Double));
            dtOperations.Columns.Add("VatOut", typeof(Double));
            dtOperations.Columns.Add("RoundSum", typeof(Double));
            dtOperations.Columns.Add("CurrencyID", typeof(Int32));
            dtOperations.Columns.Add("CurrencyValue", typeof(Double));
            dtOperations.Columns.Add("CreatedUserID", typeof(Int32));
            dtOperations.Columns.Add("CreatedDateTime", typeof(DateTime));
            dtOperations.Columns.Add("EditedUserID", typeof(Int32));
            dtOperations.Columns.Add("EditedDateTime", typeof(DateTime));
            dtOperations.Columns.Add("EmployeeID", typeof(Int32));
            dtOperations.Columns.Add("DocInNote", typeof(String));
            dtOperations.Columns.Add("DocInDate", typeof(String));
            dtOperations.Columns.Add("Note", typeof(String));
            dtOperations.Columns.Add("MachineName", typeof(String));
            dtOperations.Columns.Add("Status", typeof(Int32));
            dtOperations.Columns.Add("GUID", typeof(String));
            dtOperations.Columns.Add("ReferenceID", typeof(Int32));
        }

        /// <summary>
        /// Sets every checkbox in the operations group, including production and recipes, to the
        /// state of "Все". Because unchecking a wired box clears "Все" and this handler then runs,
        /// unchecking a single box while "Все" is on unchecks every box in the group.
        /// </summary>
        private void chbOpTypeALL_CheckedChanged(object sender, EventArgs e)
        {
            foreach (var r in gbOperations.Controls)
            {
                if (r is CheckBox)
                {
                    ((CheckBox)r).Checked = chbOpTypeALL.Checked;
                }
            }
        }

        /// <summary>
        /// Only the boxes wired to this handler (types 1, 2, 3, 11, 34, 38, production and recipes)
        /// clear "Все" when unchecked; checking a box never sets it.
        /// </summary>
        private void chbOpType_CheckedChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).Name == "chbOpTypeALL") return;
            if (!((CheckBox)sender).Checked)
            {
                chbOpTypeALL.Checked = false;
            }
        }

        private void btn_Click(object sender, EventArgs e)
        {
            // Convert.ToBoolean parses the Tag text "true" or "false" set in the designer.
            isMidMid = Convert.ToBoolean(((System.Windows.Forms.Button)sender).Tag);
            tcMain.SelectedTab = tpConnection;
            btnStart.Enabled = true;
            // The upper group box holds the source connection in both routes, so only its caption
            // changes.
            gbMicroinvestDatabase.Text = isMidMid ? "Данные для связи с БД MiDays" : "Данные для связи с БД Microinvest";
        }

        /// <summary>
        /// The two options are editable only while "no selection" is off.
        /// </summary>
        private void chbAllInMid_CheckedChanged(object sender, EventArgs e)
        {
            chbNomenclMid.Enabled = !chbAllInMid.Checked;
            chbStore.Enabled = !chbAllInMid.Checked;
        }

        /// <summary>
        /// Choosing stock balances forces the nomenclature option on as well.
        /// </summary>
        private void chbStore_CheckedChanged(object sender, EventArgs e)
        {
            if (chbStore.Checked) chbNomenclMid.Checked = true;
        }

        /// <summary>
        /// Connects to master on the target server and creates the database named in cbMdDbName. It
        /// then reconnects with that database name to create the tables and verify the database
        /// objects. Each step stops with a message on failure. The name must be typed or picked in
        /// the editable combo first.
        /// </summary>
        private void btnCreateDatabase_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(cbMdDbName.Text))
            {
                MessageBox.Show("Не введено имя базы данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // With isMaster true, both strings point at master. This also overwrites connectMI
            // until the next rebuild.
            GetConnectionString(true, true);
            string conn = ConnectMD;

            var midCommerce = new LormeVan.Database.DatabaseManager();
            if (!midCommerce.TestConnection(conn, false, true))
            {
                MessageBox.Show("Нет соединения с базой данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (!midCommerce.CreateDataBase(conn, cbMdDbName.Text))
            {
                MessageBox.Show("Не удалось создать базу данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The database now exists, so the string is rebuilt with its name for table creation.
            GetConnectionString(true);
            conn = ConnectMD;
            if (!midCommerce.CreateTables(conn, cbMdDbName.Text))
            {
                MessageBox.Show("Не удалось создать базу данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            GetConnectionString(true);
            conn = ConnectMD;
            if (!midCommerce.VerifyingObjectsDB(conn))
            {
                MessageBox.Show("Не удалось создать базу данных", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }


            MessageBox.Show($"База данных [{cbMdDbName.Text}] успешно создана", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

        }
    }

}
