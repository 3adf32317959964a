/*
 * Main window of a SQL Server console. It builds a connection string from the connection panel,
 * tests it through ExecuteQuery, and on success fills the object tree and the editor keyword list.
 * Query tabs are fQuery forms hosted in Krypton pages of the kwcQuery cell. GetFctb finds or opens
 * the editor that the script generators (backup, restore, attach, repair, CRUD templates) write
 * into, and RunQuery sends the editor text to the server, adding one stacked grid per result table
 * and saving the text to a history folder listed under recent documents. Settings come from a JSON
 * file read at load, or from arguments another process passes through WM_COPYDATA, and isNoConfig
 * decides whether a successful connection writes them back. Closing only hides the window to the
 * tray unless an exit command has set isClose first.
 */
using FastColoredTextBoxNS;
using Krypton.Navigator;
using Krypton.Ribbon;
using Krypton.Toolkit;
using Krypton.Workspace;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ProgressBar = Krypton.Toolkit.KryptonProgressBar;
using TreeView = Krypton.Toolkit.KryptonTreeView;
using System.Security.Principal;
using System.Net.Sockets;
using System.Diagnostics;

namespace Console
{
    public partial class fConsole_v2 : Krypton.Toolkit.KryptonForm
    {
        #region Переменные
        /// <summary>
        /// Supplies the database-analysis script that krgbAnalizDB_Click puts in the editor before
        /// running it in analysis mode.
        /// </summary>
        private AutoRepairDB autoRepairDB = new AutoRepairDB();
        public static bool isBackUp;
        /// <summary>
        /// Static, so it is shared by all instances. It is refreshed on every successful
        /// ConnectionDB and also decides whether the auto-repair ribbon tab is visible.
        /// </summary>
        public static bool isMicroI;
        public Configuration config;
        /// <summary>
        /// Produces script text (backup, restore, attach, repair) that the ribbon buttons write
        /// into an editor without running it.
        /// </summary>
        private readonly TextQuery textQuery = new TextQuery();
        /// <summary>
        /// Runs every query, connection test and scalar lookup in this form against
        /// ConsoleOptions.ConnectionString, so that string must be set before any call.
        /// </summary>
        private readonly ExecuteQuery exq = new ExecuteQuery();
        /// <summary>
        /// History folder under CommonApplicationData. RunQuery saves each executed query here as a
        /// .midc file, and the constructor lists the ten most recently written files as recent
        /// documents.
        /// </summary>
        private string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TeltaRex\\LormeVan\\Console";
        /// <summary>
        /// First place the settings JSON is looked for. Load may switch it to the console folder,
        /// and WndProc rebuilds it when an "app" argument arrives. ConnectionDB writes to whatever
        /// path it holds at that moment.
        /// </summary>
        private string fileConfig = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\MiDays\\LormeVan\\" + ConsoleOptions.AppName;
        /// <summary>
        /// Checked by FormClosing. It stays false until an Exit menu command sets it, so a plain
        /// close only minimizes to the tray.
        /// </summary>
        private bool isClose = false;
        private string[] args = null;
        /// <summary>
        /// Path of a file whose text is loaded into an editor, either at Load or after WndProc
        /// receives it. It stays null when no file was given.
        /// </summary>
        public string openFile;
        #endregion

        #region Основные

        public fConsole_v2(string[] args)
        {
            // Set before the control texts are filled, so the constructor always starts with the
            // Russian captions and menus.
            ConsoleOptions.isLanguageBg = false;
            // GetControlText needs the designer-created controls, so it can only run after
            // InitializeComponent.
            InitializeComponent();
            GetControlText();

            // The folder is created on first run so that the GetFiles call below does not throw on
            // a missing directory.
            if (!System.IO.Directory.Exists(path))
            {
                System.IO.Directory.CreateDirectory(path);
            }

            // Starts at 1, so the loop stops after ten files have been added, the newest ones
            // because of the descending sort.
            int maxCount = 1;

            foreach (FileInfo f in new DirectoryInfo(path).GetFiles().OrderByDescending(f => f.LastWriteTime).ToList())
            {
                // Each history file becomes one recent-document entry; its displayed text is the
                // file name, which is the save timestamp.
                Krypton.Ribbon.KryptonRibbonRecentDoc kr = new KryptonRibbonRecentDoc();
                kr.Text = Path.GetFileName(f.Name);
                kr.Tag = f.FullName;
                // Every entry shares Krrd_Click, which loads the file named by Tag, so the Tag
                // must hold the full path.
                kr.Click += Krrd_Click;

                krbMain.RibbonAppButton.AppButtonRecentDocs.Add(kr);
                maxCount++;
                if (maxCount > 10)
                {
                    // Leaves the whole constructor, which acts as a loop break here only because
                    // nothing follows the loop.
                    return;
                }
            }
        }

        private void GetTextLang()
        {

        }

        /// <summary>
        /// Tag holds the full path of the saved query file set when the entry was created.
        /// </summary>
        private void Krrd_Click(object sender, EventArgs e)
        {

            // The file is read at click time, so an entry whose file was deleted after start-up
            // throws here.
            KryptonRibbonRecentDoc kr = (KryptonRibbonRecentDoc)sender;
            // GetFctb opens a fresh tab when the current editor already has text, so loading a
            // history file does not replace text already being edited.
            GetFctb().Text = File.ReadAllText(kr.Tag.ToString());

        }
        #region Обработка глобальных событий интерфейса.
        private void kgbBackUp_Click(object sender, EventArgs e)
        {

            // Builds a query tab the same way Addtab does, but the page gets no close button and
            // its number is PageCount + 1 instead of PageCount - 1.
            fQuery fquery = new fQuery()
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = string.Format("{0} {1}", Translate.QueryNumber, kwMain.PageCount + 1),
                Visible = true
            };
            KryptonPage page = new KryptonPage(fquery.Text);
            page.Controls.Add(fquery);
            // The options cell holds only the tree and connection pages, so the new query page is
            // moved to the query cell instead.
            if (kwMain.ActiveCell == kwcOptions)
            {
                kwMain.ActiveCell = kwcQuery;
            }
            kwMain.ActiveCell.Pages.Add(page);
            kwMain.ActiveCell.SelectedPage = page;
            fquery.Show();
        }

        /// <summary>
        /// Добавить данные в DataGridView.
        /// </summary>
        /// <param name="kwc">KryptonWorkspaceCell.</param>
        /// <param name="dt">Table.</param>
        /// <param name="isConfig">Is config.</param>
        private void AddGrid(KryptonWorkspaceCell kwc, System.Data.DataTable dt, bool isConfig = false)
        {
            // The result area of an fQuery holds two named pages, kpGrid for grids and kpMessage
            // for server messages; both are looked up by name, so renaming them in the designer
            // breaks this method.
            Krypton.Navigator.KryptonPage kryptonPage = kwc.Pages["kpGrid"];
            Krypton.Navigator.KryptonPage kpMessage = kwc.Pages["kpMessage"];
            var krtbMessage = (KryptonTextBox)kpMessage.Controls["krtbMessage"];
            krtbMessage.Clear();
            // Read from whichever page is selected when the method starts. RunQuery selects kpGrid
            // before it calls this, so the inner workspace is found there.
            KryptonWorkspace kryptonWorkspace2 = (KryptonWorkspace)kwc.SelectedPage.Controls["kryptonWorkspace2"];

            // A single-column table with this column name carries a server message rather than
            // data, so it goes to the message page instead of a grid.
            if (dt.Columns[0].ColumnName == "MessageInfoTeltaRexQueries")
            {
                // A message result switches the view to the message page and returns before any
                // grid is created.
                kwc.SelectedPage = kpMessage;
                var krtbM = (KryptonTextBox)kpMessage.Controls["krtbMessage"];

                // The message text is the first cell of the first row; the box was cleared a few
                // lines above, so the text added here is the only one shown.
                krtbM.Text += dt.Rows[0][0].ToString();
                return;
            }

            kwc.SelectedPage = kryptonPage;
            KryptonWorkspaceCell kryptonWorkspaceCell = new KryptonWorkspaceCell();
            // Panel mode shows the page content without a tab strip, so each result grid looks
            // like a plain pane.
            kryptonWorkspaceCell.NavigatorMode = NavigatorMode.Panel;

            // Each result set gets its own cell in the inner workspace, so a batch with several
            // SELECTs shows several stacked grids.
            kryptonWorkspace2.Root.Children.Add(kryptonWorkspaceCell);

            Krypton.Navigator.KryptonPage kryptonPage2 = new Krypton.Navigator.KryptonPage("1");

            // A new grid is created for every result table and bound straight to the DataTable, so
            // the columns come from the result set.
            KryptonDataGridView dv = new KryptonDataGridView();
            dv.PaletteMode = PaletteMode.ProfessionalSystemExplorerStyle;
            dv.DataSource = dt;
            dv.Dock = DockStyle.Fill;
            dv.DataError += dgv_DataError;
            dv.Click += dgv_Click;

            // The grid is only a viewer: no editing, no adding or deleting rows, and the user
            // cannot drag columns into another order.
            dv.ReadOnly = true;
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToOrderColumns = false;

            // The formatting handler is shared with the settings grid and tells the two apart by
            // the grid's Name.
            dv.CellFormatting += dgv_CellFormatting;
            dv.CellDoubleClick += Dgv_CellDoubleClick;


            // Alternate rows are shaded; dgv_CellFormatting can still replace the style of single
            // cells such as nulls and dates.
            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Wheat;
            // The name "dgvConfig" switches dgv_CellFormatting to section-heading styling and
            // turns off sorting.
            if (isConfig)
            {
                dv.Name = "dgvConfig";
            }
            kryptonPage2.Controls.Add(dv);


            kryptonWorkspaceCell.Pages.Add(kryptonPage2);
        }

        private void dgv_Click(object sender, EventArgs e)
        {

            try
            {
                // Shows the row count of the table bound to the clicked grid in the status strip.
                // Any failed cast is swallowed by the empty catch, which leaves the status text
                // unchanged.
                var casted = sender as DataGridView;

                DataTable tableData = ((DataTable)casted.DataSource);
                int row = tableData.Rows.Count;

                // The count is that of the whole bound table, not of the rows currently visible.
                tsslCurRow.Text = $"Строк в выбранной таблице : {row}";

            }
            catch { }

        }

        private void Dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // -1 means a header was double-clicked, not a cell.
                if (e.ColumnIndex == -1 || e.RowIndex == -1)
                {
                    return;
                }
                // CurrentCell is the double-clicked cell at this point, so its value is read
                // instead of indexing by e.RowIndex and e.ColumnIndex.
                if (((DataGridView)sender).CurrentCell.Value.GetType() == typeof(byte[]))
                {
                    byte[] binary = (byte[])((DataGridView)sender).CurrentCell.Value;
                    if (binary == null)
                    {
                        return;
                    }


                    // Binary values starting with byte 255 are opened as an image; anything else
                    // is decoded as text with the system code page.
                    if (binary[0].ToString() == "255")
                    {
                        // A value starting with 255 that is not a readable image throws here, and
                        // the outer catch ends the handler with nothing shown.
                        Bitmap img = new Bitmap(new MemoryStream(binary));

                        Form frm = new Form();
                        PictureBox pb = new PictureBox();
                        // The picture box keeps its default size mode, so a larger image is drawn
                        // from the top-left corner and clipped at the window edge.
                        pb.Dock = DockStyle.Fill;
                        // The window shrinks to the image only up to 800×600; larger images keep
                        // the default form size.
                        if (img.Width <= 800)
                        {
                            // Width and Height are the outer size of the form, borders and caption
                            // included.
                            frm.Width = img.Width;
                        }

                        if (img.Height <= 600)
                        {
                            frm.Height = img.Height;
                        }

                        // The viewer is a plain modal form; ShowDialog blocks until it is closed.
                        frm.StartPosition = FormStartPosition.CenterParent;

                        pb.Image = img;
                        frm.Controls.Add(pb);
                        frm.ShowDialog();
                    }
                    else
                    {
                        GetFctb().Text = Encoding.Default.GetString((byte[])((DataGridView)sender).CurrentCell.Value);
                    }
                }
                else
                {
                    // Other values, including dates and numbers, are copied as their ToString
                    // text; a DBNull value gives an empty editor.
                    GetFctb().Text = ((DataGridView)sender).CurrentCell.Value.ToString();
                }
            }
            catch { }
        }

        /// <summary>
        /// Раскраска данных в DataGridView.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">DataGridViewCellFormattingEventArgs.</param>
        private void dgv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            try
            {
                // Runs for every cell each time it is painted, so all work here is repeated on
                // scrolling and redraw.
                object cellValue = e.Value;
                // Sorting is turned off for the settings grid because sorting would pull section
                // headings away from their rows.
                if (((DataGridView)sender).Name == "dgvConfig")
                {
                    ((DataGridView)sender).Columns[e.ColumnIndex].SortMode = DataGridViewColumnSortMode.NotSortable;
                    // Only the event for the first column styles the row, so each row is styled
                    // once per pass and not once per cell.
                    if (e.ColumnIndex != 0)
                    {
                        return;
                    }
                    // In the settings grid a row with an empty first column is a section heading,
                    // as added by GetConfg, and is drawn bold on orange.
                    if (string.IsNullOrWhiteSpace(((DataGridView)sender).Rows[e.RowIndex].Cells[0].Value.ToString()))
                    {
                        ((DataGridView)sender).Rows[e.RowIndex].Cells[1].Style.Font = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);
                        ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Orange;
                    }
                    else
                    {
                        ((DataGridView)sender).Rows[e.RowIndex].Cells[1].Style.Font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
                        ((DataGridView)sender).Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                    }
                    // The settings grid skips the null and date styling below.
                    return;
                }
                // Database nulls are shown as the text "NULL" on orange, so they differ from empty
                // strings.
                if (cellValue != null && cellValue.Equals(e.CellStyle.DataSourceNullValue))
                {
                    // DataSourceNullValue defaults to DBNull.Value, so this branch catches
                    // database nulls from the bound DataTable.
                    DataGridViewCellStyle nullStyle = new DataGridViewCellStyle();
                    // The grid shows a style's NullValue for a DBNull cell, which is how the text
                    // "NULL" appears without changing the data.
                    nullStyle.NullValue = "NULL";
                    nullStyle.BackColor = Color.DarkOrange;
                    nullStyle.Font = new Font("Verdana", 8, FontStyle.Italic);

                    // Replacing the whole CellStyle drops the alternate-row color for that cell,
                    // so nulls stand out on every row.
                    e.CellStyle = nullStyle;
                }
                else
                {
                    // Any value that parses as a date, including some strings, is given the
                    // general date/time format.
                    if (cellValue != null && DateTime.TryParse(cellValue.ToString(), out _))
                    {
                        // The "G" format only affects values that are DateTime; a string that
                        // merely parses as a date keeps its text but still gets the date colors.
                        DataGridViewCellStyle dateStyle = new DataGridViewCellStyle();
                        dateStyle.Format = "G";
                        dateStyle.BackColor = Color.White;
                        dateStyle.Font = new Font("Verdana", 8, FontStyle.Regular);
                        // The later BackColor wins, so date cells end up on Wheat, the same shade
                        // as alternate rows.
                        dateStyle.BackColor = Color.Wheat;
                        e.CellStyle = dateStyle;

                    }

                }
            }
            catch (Exception error)
            {
                // Any formatting failure is shown with its full exception text instead of stopping
                // the paint.
                MessageBox.Show(error.ToString());
            }
        }

        /// <summary>
        /// Обработка ошибок parsing при данных DataGridView.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">DataGridViewDataErrorEventArgs.</param>
        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Only errors caused by DBNull are suppressed; other conversion errors still reach the
            // grid's default handling.
            if (((DataGridView)sender).Rows[e.RowIndex].Cells[e.ColumnIndex].Value == DBNull.Value)
            {
                // Setting Cancel marks the DBNull conversion error as handled, so the cell simply
                // stays empty.
                e.Cancel = true;
            }
        }

        #endregion


        /// <summary>
        /// Выполнения запроса.
        /// </summary>
        /// <param name="isAnaliz">bool isAnaliz = false.</param>
        private void RunQuery(bool isAnaliz = false)
        {
            // The text to run is the selection or, when nothing is selected, the whole editor. It
            // goes through exq.QueryAll, and on success the text is saved to history, the elapsed
            // time is shown, and each result table gets its own grid; in analysis mode only the
            // failing checks are shown in one table.
            try
            {
                // isRunQuery makes GetFctb return the editor already in front, even when it holds
                // text, instead of opening a new empty tab.
                FastColoredTextBox fctb = GetFctb(true);
                if (fctb == null)
                {
                    return;
                }

                // Whitespace-only selections count as no selection, so the whole editor text is
                // run instead.
                string query = (string.IsNullOrWhiteSpace(fctb.SelectedText)) ? fctb.Text : fctb.SelectedText;
                if (string.IsNullOrWhiteSpace(query))
                {
                    return;
                }
                // When the tree or connection page has focus, the query cell's selected page is
                // brought forward so the results go to the current query tab.
                if (kwMain.ActivePage == kpTreeBase || kwMain.ActivePage == kpConnection)
                {
                    kwMain.ActivePage = kwcQuery.SelectedPage;
                }

                // Repair forms are Forms too, so the second test is what limits running to query
                // tabs.
                if (!(kwMain.ActivePage.Controls[0] is Form))
                {
                    return;
                }
                if (!(kwMain.ActivePage.Controls[0] is fQuery))
                {
                    return;
                }
                // The result cell is found by control names inside fQuery, unlike GetFctb, which
                // walks the controls by child index.
                KryptonWorkspaceCell kwc = (KryptonWorkspaceCell)((KryptonWorkspace)((fQuery)kwMain.ActivePage.Controls[0]).Controls["kryptonWorkspace1"]).Controls["kryptonWorkspaceCell2"];
                Krypton.Navigator.KryptonPage kryptonPage = kwc.Pages["kpGrid"];

                // Messages from an earlier run are cleared before the new run starts.
                KryptonTextBox krtbMessage = (KryptonTextBox)kwc.Pages["kpMessage"].Controls["krtbMessage"];
                krtbMessage.Clear();
                kwc.SelectedPage = kryptonPage;
                KryptonWorkspace kryptonWorkspace2 = (KryptonWorkspace)kwc.SelectedPage.Controls["kryptonWorkspace2"];
                // Old result grids are removed before the run, so each run shows only its own
                // results.
                kryptonWorkspace2.Root.Children.Clear();

                // QueryAll gives null when the query fails, and time is a display string shown in
                // the status strip.
                BindingSource bindingSource = exq.QueryAll(query, out string time, true);
                if (bindingSource == null)
                {
                    // A failed query returns before the history save, so it is not recorded, and
                    // the grids cleared above stay empty.
                    return;
                }
                // The row count from an earlier grid click is cleared because it belongs to old
                // results.
                tsslCurRow.Text = string.Empty;

                // Colons and the slashes of some cultures' dates are replaced because they are not
                // allowed in file names; the name then sorts as recent history by write time.
                string pathfile = path + "\\" + DateTime.Now.ToString().Replace(":", "_").Replace("/", ".") + ".midc";
                // DateTime.Now.ToString() has whole-second resolution, so two runs in the same
                // second write the same file; the second overwrites the first but still adds its
                // own recent-document entry.
                File.WriteAllText(pathfile, query);
                Krypton.Ribbon.KryptonRibbonRecentDoc k = new KryptonRibbonRecentDoc();
                k.Text = Path.GetFileName(pathfile);
                k.Tag = pathfile;
                // The new entry uses the same click handler as those created in the constructor,
                // so both kinds load their file from Tag.
                k.Click += Krrd_Click;
                // The newest query goes first and the list is cut back to ten entries.
                krbMain.RibbonAppButton.AppButtonRecentDocs.Insert(0, k);

                if (krbMain.RibbonAppButton.AppButtonRecentDocs.Count > 10)
                {
                    // Removing index 10 keeps exactly ten entries, because only one entry is
                    // inserted per run.
                    krbMain.RibbonAppButton.AppButtonRecentDocs.RemoveAt(10);
                }

                // The time value from QueryAll goes to the status strip.
                tsslAllRow.Text = time;

                // Normal runs show every result table in the order the batch returned them.
                if (!isAnaliz)
                {
                    for (int i = 0; i < ((System.Data.DataSet)bindingSource.DataSource).Tables.Count; i++)
                    {
                        AddGrid(kwc, ((System.Data.DataSet)bindingSource.DataSource).Tables[i]);
                    }
                }
                else
                {
                    // The analysis table is built with two text columns, check and result,
                    // independent of the column names in the script.
                    System.Data.DataTable dtA = new System.Data.DataTable();
                    dtA.Columns.Add("Проверка");
                    dtA.Columns.Add("Результат");
                    // Only the first result table of the analysis script is read: column 0 is the
                    // check name and column 1 its count. For rows ("A", 0) and ("B", 3) only "B"
                    // is kept; a DBNull or non-numeric count makes Convert.ToInt32 throw, and the
                    // outer catch shows it.
                    foreach (DataRow r in ((System.Data.DataSet)bindingSource.DataSource).Tables[0].Rows)
                    {
                        // In analysis mode only checks with a non-zero count in the second column
                        // are kept; if none remain, a single "all clear" row is shown.
                        if (Convert.ToInt32(r[1]) != 0)
                        {
                            DataRow ro = dtA.NewRow();
                            ro[0] = r[0];
                            ro[1] = r[1];
                            dtA.Rows.Add(ro);
                        }
                    }
                    // The fallback row is added only when every check returned zero.
                    if (dtA.Rows.Count == 0)
                    {
                        dtA.Rows.Add("Анализ базы данных показал: ", "База данных в идеальном состоянии");
                    }

                    // The filtered table goes through the same AddGrid path as normal results.
                    AddGrid(kwc, dtA);
                }
                // Set after all grids are added, so the cells of this run are stacked top to
                // bottom.
                kryptonWorkspace2.Root.Orientation = Orientation.Vertical;
            }
            catch (Exception ert)
            {
                // Every failure, including ones inside AddGrid, ends in one message box with the
                // full exception text.
                MessageBox.Show(ert.ToString());
            }
        }

        private void fConsole_v2_Load(object sender, EventArgs e)
        {
            // The first button spec of both fixed cells is hidden so that only the buttons on the
            // pages themselves remain.
            kwcOptions.Button.ButtonSpecs[0].Visible = false;
            kwcQuery.Button.ButtonSpecs[0].Visible = false;

            // The config is looked up first in the shared folder and then in the console folder.
            // Only when neither exists are default connection values shown and the config actions
            // hidden.
            if (File.Exists(fileConfig))
            {
                // LoadSetApp also connects quietly through ConnectionDB(false), so the tree is
                // filled at start-up when the settings are valid.
                LoadSetApp(fileConfig);
                // isNoConfig makes a successful connection write the entered values to the console
                // config file.
                ConsoleOptions.isNoConfig = false;
            }
            else
            {
                // Fallback location in the console folder; isNoConfig is set before this file is
                // read, so a successful connection writes the values back to it.
                fileConfig = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TeltaRex\\LormeVan\\Console\\" + ConsoleOptions.AppName;
                ConsoleOptions.isNoConfig = true;
                if (File.Exists(fileConfig))
                {
                    LoadSetApp(fileConfig);
                }
                else
                {
                    // With no settings file at all, default server and login values are placed in
                    // the boxes, and the settings actions are hidden because there is nothing to
                    // read.
                    btnSettApp.Visible = false;
                    tbSrv.Text = "localhost";
                    tbUsr.Text = "sa";
                    tbPass.Text = "YOUR_SA_PASSWORD";
                    kcmiReadConfig.Visible = false;
                    kryptonContextMenuHeading3.Visible = false;
                }
            }

            // In the Bulgarian edition, or when running on the console's own file, the settings
            // actions are hidden even if a file was found.
            if (ConsoleOptions.isLanguageBg || ConsoleOptions.isNoConfig)
            {
                btnSettApp.Visible = false;
                kcmiReadConfig.Visible = false;
                kryptonContextMenuHeading3.Visible = false;
            }

            // One empty query tab is always opened at start, so GetFctb has an editor to work
            // with.
            Addtab();
            // Copies the initial state of the ribbon toggle into the static flag before the user
            // clicks it.
            isBackUp = krgbBackUp.Checked;

            if (string.IsNullOrWhiteSpace(openFile))
            {
                return;
            }
            // The empty tab opened just above is in front, so GetFctb returns it and the file text
            // goes into it.
            GetFctb().Text = File.ReadAllText(openFile);


        }

        /// <summary>
        /// Прочиать настройки из файла конфигурации.
        /// </summary>
        /// <param name="file">Путь до файла конфигурации.</param>
        private void LoadSetApp(string file)
        {
            // Every one of the six names below must be present; a missing name makes .Value throw,
            // and the exception leaves the method before ConnectionDB runs.
            List<Settings> l = JsonConvert.DeserializeObject<List<Settings>>(System.IO.File.ReadAllText(file));
            tbSrv.Text = l.FirstOrDefault(x => x.Name == "ServerName").Value;
            cbDatabaseName.Text = l.FirstOrDefault(x => x.Name == "DatabaseName").Value;
            tbUsr.Text = l.FirstOrDefault(x => x.Name == "DataBaseLogin").Value;
            tbPass.Text = l.FirstOrDefault(x => x.Name == "DataBasePassword").Value;
            // Flags are stored as "0"/"1" strings, so they go through an integer before becoming a
            // bool.
            chbIsLocalDB.Checked = Convert.ToBoolean(Convert.ToInt32(l.FirstOrDefault(x => x.Name == "UseLocalDB").Value));
            chbIsWinUser.Checked = Convert.ToBoolean(Convert.ToInt32(l.FirstOrDefault(x => x.Name == "IsAuthWindowUser").Value));
            // Connecting without messages fills the tree and title, and a failure only resets the
            // title.
            ConnectionDB(false);
        }
        #region Обработка событий меню и вызова других форм.

        private void kcmiShowConnect_CheckedChanged(object sender, EventArgs e)
        {
            // The cell is shown first so the page can be made visible, then hidden again below if
            // both of its pages end up hidden.
            kwcOptions.Show();
            kwcOptions.Button.ButtonSpecs[0].Visible = false;
            // The page follows the checked state of the menu item, so unchecking it hides the
            // connection page.
            kpConnection.Visible = kcmiShowConnect.Checked;
            if (kpConnection.Visible)
            {
                kwcOptions.SelectedPage = kpConnection;
            }
            if (!kpTreeBase.Visible && !kpConnection.Visible)
            {
                kwcOptions.Hide();
            }
        }

        private void kcmiShowBDTree_Click(object sender, EventArgs e)
        {
            // Same logic as the connection toggle, but for the tree page and driven by a Click
            // event that reads the Checked state.
            kwcOptions.Show();
            kwcOptions.Button.ButtonSpecs[0].Visible = false;
            kpTreeBase.Visible = kcmiShowBDTree.Checked;
            if (kpTreeBase.Visible)
            {
                kwcOptions.SelectedPage = kpTreeBase;
            }
            if (!kpTreeBase.Visible && !kpConnection.Visible)
            {
                kwcOptions.Hide();
            }
        }

        #endregion


        private void buttonSpecNavigator1_Click(object sender, EventArgs e)
        {
            Addtab();
        }

        public void Addtab()
        {
            // DelTab hides the query cell when its last page is closed, so the cell is shown again
            // before a tab is added.
            kwcQuery.Show();
            fQuery fquery = new fQuery()
            {
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Text = string.Format("{0} {1}", Translate.QueryNumber, kwMain.PageCount - 1),
                Visible = true
            };
            KryptonPage page = new KryptonPage(fquery.Text);
            // The close button on the page header calls BtnClose_Click, which finds the page
            // through the button's Owner.
            ButtonSpecAny btnClose = new ButtonSpecAny
            {
                Type = PaletteButtonSpecStyle.Close,
                Image = Console.Properties.Resources.Minus16
            };
            btnClose.Click += BtnClose_Click;
            page.ButtonSpecs.Add(btnClose);

            page.Controls.Add(fquery);
            // The palette is set on every call, so the cell keeps the same look no matter which
            // path created the tab.
            kwcQuery.PaletteMode = PaletteMode.ProfessionalSunkenOffice2007;
            if (kwMain.ActiveCell == kwcOptions)
            {
                kwMain.ActiveCell = kwcQuery;
            }
            // The page goes into the active cell, which the lines above have made the query cell
            // if the options cell was active.
            kwMain.ActiveCell.Pages.Add(page);
            kwMain.ActiveCell.SelectedPage = page;
            fquery.Show();
        }
        private void BtnClose_Click(object sender, EventArgs e)
        {
            ButtonSpecAny btn = (ButtonSpecAny)sender;

            // The button spec was added to the page's ButtonSpecs, so its Owner is that page.
            KryptonPage page = (KryptonPage)btn.Owner;

            if (DelTab(page))
            {
                // The handler is detached only when the page was actually removed, so a cancelled
                // close keeps the button working.
                btn.Click -= BtnClose_Click;
            }
        }
        #region Обработка запросов.
        /// <summary>
        /// Запустить запрос
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void krgbStart_Click(object sender, EventArgs e)
        {
            // Runs from the ribbon may happen while the tree has focus, so the query cell is made
            // active first.
            if (kwMain.ActiveCell == kwcOptions)
            {
                kwMain.ActiveCell = kwcQuery;
            }

            // ActivePage is null when every tab has been closed, and then there is nothing to run.
            if (kwMain.ActivePage == null)
            {
                return;
            }
            if (!(kwMain.ActivePage.Controls[0] is Form))
            {
                return;
            }
            // Only query tabs run; repair pages in the same cell are ignored.
            if (kwMain.ActivePage.Controls[0] is fQuery)
            {
                RunQuery();
            }
        }

        private void krgbAddTab_Click(object sender, EventArgs e)
        {
            Addtab();
        }

        private bool DelTab(KryptonPage kryptonPage)
        {
            // A page without a hosted control is left in place, and false is returned.
            if (kryptonPage.Controls.Count == 0)
            {
                return false;
            }
            Control con = kryptonPage.Controls[0];
            if (con is Form)
            {
                ((Form)con).Close();
                // For non-query forms, such as repair pages, close stays true, so their page is
                // always removed.
                bool close = true;
                if (con is fQuery)
                {
                    // A query form can cancel its own close; the page is removed only if fQuery
                    // reports isClose.
                    close = ((fQuery)con).isClose;
                }
                if (close)
                {
                    var res = (KryptonGroupPanel)kryptonPage.Parent;
                    // The owning cell is looked up before the page is disposed, while the page
                    // still belongs to it.
                    var krwc = kwMain.CellForPage(kryptonPage);
                    // The cell is hidden when its last page is removed, so no empty panel is left.
                    if (krwc.Pages.Count == 1)
                    {
                        krwc.Hide();
                    }
                    // Disposing the page also disposes the form hosted in it, since it is a child
                    // control.
                    kryptonPage.Dispose();

                    return true;
                }
            }

            return false;
        }

        private void krgbDelTab_Click(object sender, EventArgs e)
        {
            // Closes the selected page of the query cell, whichever cell is active, and does
            // nothing when the cell has no pages.
            if (kwcQuery.SelectedPage == null)
            {
                return;
            }

            DelTab(kwcQuery.SelectedPage);
        }
        #endregion


        /// <summary>
        /// Подключится к БД
        /// </summary>
        /// <param name="isMessageShow">Показать сообщение.</param>
        /// <returns>Bool.</returns>
        public bool ConnectionDB(bool isMessageShow)
        {

            // Builds the connection string from the panel, tests it, and on success optionally
            // saves the settings, updates the window title, rebuilds the object tree and editor
            // keywords, and shows the server version. It returns false only when the connection
            // test fails; errors after that are not caught here.
            if (chbIsWinUser.Checked)
            {
                // With LocalDB the server box, login and password are ignored, and Windows
                // authentication is always used.
                ConsoleOptions.ConnectionString = chbIsLocalDB.Checked ? "Server = (localdb)\\MSSQLLocalDB; Database =  " + cbDatabaseName.Text + "; Integrated Security = true"
               : "Data Source = " + tbSrv.Text + "; Initial Catalog = " + cbDatabaseName.Text + ";  Integrated Security = true";
            }
            else
            {
                // SQL authentication puts the login and password from the text boxes straight into
                // the connection string.
                ConsoleOptions.ConnectionString = chbIsLocalDB.Checked ? "Server = (localdb)\\MSSQLLocalDB; Database =  " + cbDatabaseName.Text + "; Integrated Security = true"
               : "Data Source = " + tbSrv.Text + "; Initial Catalog = " + cbDatabaseName.Text + "; User Id = " + tbUsr.Text + "; Password = " + tbPass.Text;
            }


            // On failure the title is reset to empty server and database names, so the window no
            // longer shows the previous connection.
            if (!exq.TestConnection(ConsoleOptions.ConnectionString))
            {
                if (ConsoleOptions.isLanguageBg)
                {
                    Text = string.Format("SQL Console. Speсial Edition For Telbebex Варна. Сървър: {0}, Базата: {1}", string.Empty, string.Empty);
                }
                else
                {
                    this.Text = string.Format("Сервер: {0}, База данных: {1}", string.Empty, string.Empty);
                }

                if (isMessageShow)
                {
                    string msg = ConsoleOptions.isLanguageBg ? "Връзката не е осъществена. Проверете въведените данни" : "Подключение не выполнено. Проверьте введенные данные";
                    // The failure message is shown only on user-started connects; start-up
                    // connects fail without a message.
                    exq.InfoMessage(msg);
                }
                return false;
            }
            // The settings are saved only after the connection test has passed, so a failing
            // server is never written to the file.
            if (ConsoleOptions.isNoConfig)
            {
                // The six names match those read by LoadSetApp, and flags are written as "0"/"1"
                // so LoadSetApp can turn them back into booleans.
                List<Settings> l = new List<Settings>
                {
                    new Settings()
                    {
                        Name  = "ServerName",
                        Value = tbSrv.Text
                    },
                    new Settings()
                    {
                        Name  = "DatabaseName",
                        Value = cbDatabaseName.Text
                    },
                    new Settings()
                    {
                        Name  = "DataBaseLogin",
                        Value = tbUsr.Text
                    },
                    new Settings()
                    {
                        Name  = "DataBasePassword",
                        Value = tbPass.Text
                    },

                    new Settings()
                    {
                        Name  = "UseLocalDB",
                        Value =  Convert.ToInt32(chbIsLocalDB.Checked).ToString()
                    },
                    new Settings()
                    {
                        Name  = "IsAuthWindowUser",
                        Value = Convert.ToInt32(chbIsWinUser.Checked).ToString()
                    }
                };
                var json = JsonConvert.SerializeObject(l, Formatting.Indented);
                // The whole file is replaced by these six entries, at whatever path fileConfig
                // holds now.
                File.WriteAllText(fileConfig, json);
            }
            // Stored for other parts of the program, only after the test has passed.
            ConsoleOptions.DataBaseName = cbDatabaseName.Text;
            if (ConsoleOptions.isLanguageBg)
            {
                this.Text = string.Format("SQL Console. Special Edition For Telbebex Варна. Сървър: {0}, Базата: {1}", tbSrv.Text, cbDatabaseName.Text);
            }
            else
            {
                this.Text = string.Format("Сервер: {0}, База данных: {1}", tbSrv.Text, cbDatabaseName.Text);
            }
            if (isMessageShow)
            {

                if (ConsoleOptions.isLanguageBg)
                {
                    MessageBox.Show("Свързване успешно", "Console", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    MessageBox.Show("Подключение успешно", "Консоль", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            // Seven result sets in one batch, read back by position: 0 tables, 1 columns, 2
            // triggers, 3 views, 4 procedures, 5 table functions, 6 scalar functions. Reordering
            // or inserting a SELECT shifts every index read below.
            string query = "select object_id as [ID], case when ss.name = 'dbo' then '' else ss.name + '.' end + st.name as [Name] from sys.tables st left join  sys.schemas ss on st.schema_id = ss.schema_id  where is_ms_shipped = 0 order by st.schema_id, st.name "
                + "SELECT C.name AS [Name], T.object_id as [ID], case when DataType.name = 'nvarchar' AND C.max_length/2 <> 0 then DataType.name +' ('+ cast(C.max_length/2 as nvarchar) + ')' else DataType.name end AS[DataType], CASE WHEN C.is_nullable = 0 THEN 'not null' ELSE 'null' END AS[NULLable] FROM sys.tables T  LEFT JOIN sys.columns C ON T.object_id = C.object_id LEFT JOIN sys.types DataType ON C.user_type_id = DataType.user_type_id where is_ms_shipped = 0  order by column_id "
                + "select Name, parent_obj from sysobjects where xtype='TR' and name not like 'MSMerge%' and name not like 'sysmerge%'  order by 1 "
                + "select Name, parent_obj from sysobjects where xtype='V'  and name not like 'MSMerge%' and name not like 'sysmerge%'  order by 1 "
                + "select Name, parent_obj from sysobjects where xtype='P'  and name not like 'MSMerge%' and name not like 'sysmerge%'  order by 1 "
                + "select Name, parent_obj from sysobjects where xtype='TF'  and name not like 'MSMerge%' and name not like 'sysmerge%'  order by 1 "
                + "select Name, parent_obj from sysobjects where xtype='FN'  and name not like 'MSMerge%' and name not like 'sysmerge%'  order by 1";


            // The seven result tables are read by position, so the indexes below must follow the
            // order of the SELECTs in the batch.
            DataSet ds = exq.QueryDataSet(query);
            System.Data.DataTable dtTable = ds.Tables[0];
            System.Data.DataTable dtCol = ds.Tables[1];
            System.Data.DataTable dtTrriger = ds.Tables[2];

            System.Data.DataTable dtView = ds.Tables[3];
            System.Data.DataTable dtProc = ds.Tables[4];
            // The batch returns triggers, views, procedures, table functions and scalar functions
            // in that order, so index 6 holds the scalar (FN) list and index 5 the table-function
            // (TF) list; the two lines look swapped but match the query.
            System.Data.DataTable dtScalar = ds.Tables[6];
            System.Data.DataTable dtTableFunction = ds.Tables[5];

            // The service tab is shown only when the connected database has a user table named
            // ECRReceipts.
            isMicroI = (exq.QueryScalar(" select name as [Name] from sys.tables where is_ms_shipped = 0 and name = 'ECRReceipts'")) != null;

            // The auto-repair ribbon tab follows the ECRReceipts check, so it appears and
            // disappears with each reconnect.
            krtbAutoRepairDB.Visible = isMicroI;
            int countTable = dtTable.Rows.Count;
            int countColumn = dtCol.Rows.Count;
            int countTrigger = dtTrriger.Rows.Count;

            // The tree is rebuilt from scratch on each connect, so a reconnect to another database
            // replaces the old nodes.
            tvTables.Nodes.Clear();

            // The group node's Text "Tables" is what QueryT and tvTables_NodeMouseClick compare
            // against, so the text must not change.
            TreeNode nodesTable = new TreeNode();
            nodesTable.Name = "Tables";
            nodesTable.Text = "Tables";
            tvTables.Nodes.Add(nodesTable);

            // Keywords are reset before table and column names are added, so names from an earlier
            // database do not stay in the list.
            ConsoleOptions.ResetKeywords();

            List<string> keywordList = new List<string>();
            // The list starts from the reset base keywords, then gets table and column names;
            // routine names are not added.
            keywordList.AddRange(ConsoleOptions.keywords);
            foreach (System.Data.DataRow row in dtTable.Rows)
            {
                TreeNode nodesRowTable = new TreeNode();
                // dbo tables arrive without a schema prefix and others as "schema.name", because
                // the first SELECT builds the name that way.
                string textTable = row["Name"].ToString();
                string idTable = row["ID"].ToString();
                keywordList.Add(textTable);
                nodesRowTable.Text = textTable;

                nodesTable.Nodes.Add(nodesRowTable);

                // Columns and triggers are matched to their table by object id, the ID column and
                // parent_obj.
                System.Data.DataRow[] rows = dtCol.Select("ID = " + idTable);
                // Triggers are matched to tables through parent_obj, which holds the object id of
                // the table the trigger belongs to.
                System.Data.DataRow[] trih = dtTrriger.Select("parent_obj = " + idTable);

                // The sub-node's Name "Columns" is the key QueryT uses with Nodes["Columns"],
                // while its Text is only the caption.
                TreeNode nodesColumn = new TreeNode();
                nodesColumn.Name = "Columns";
                nodesColumn.Text = "Столбцы";
                nodesRowTable.Nodes.Add(nodesColumn);

                foreach (System.Data.DataRow r in rows)
                {
                    TreeNode nodesRowColumn = new TreeNode();
                    // The data type text comes from the column query: an nvarchar column with
                    // max_length 100 shows as "nvarchar (50)", and nvarchar(max), whose max_length
                    // is -1, shows as plain "nvarchar" because -1/2 is 0 in integer division.
                    nodesRowColumn.Text = r["Name"].ToString() + " (" + r["DataType"].ToString() + ", " + r["NULLable"].ToString() + ")";
                    // Name holds the bare column name and Tag the type text; QueryT uses both to
                    // build the INSERT and UPDATE placeholders.
                    nodesRowColumn.Name = r["Name"].ToString();
                    nodesRowColumn.Tag = r["DataType"].ToString();
                    nodesColumn.Nodes.Add(nodesRowColumn);
                    // Column names repeat across tables, so each name is added to the keyword list
                    // only once.
                    if (!keywordList.Contains(r["Name"].ToString()))
                    {
                        keywordList.Add(r["Name"].ToString());
                    }
                }
                // The "Triggers" node is added only for tables that have triggers; its Text is one
                // of the parent names TypeNode accepts.
                if (trih.Length > 0)
                {
                    TreeNode nodesTrigger = new TreeNode();
                    nodesTrigger.Text = "Triggers";
                    nodesRowTable.Nodes.Add(nodesTrigger);
                    // Tables that have triggers are highlighted in the tree.
                    nodesRowTable.BackColor = Color.Wheat;
                    foreach (System.Data.DataRow r in trih)
                    {
                        TreeNode nodesRowColumn = new TreeNode();
                        nodesRowColumn.Text = r["Name"].ToString();
                        nodesRowColumn.Name = r["Name"].ToString();
                        nodesRowColumn.Tag = r["Name"].ToString();
                        nodesTrigger.Nodes.Add(nodesRowColumn);
                    }
                }
            }

            // Published after the table loop, so the editor completion sees exactly the base
            // keywords plus this database's tables and columns.
            ConsoleOptions.keywords = keywordList.ToArray();

            TreeNode nodesProc = new TreeNode();
            // These group Text values ("Procedurs", "Views", "ScalarFunction", "TableFunction")
            // are matched exactly by TypeNode, so they must stay as written.
            nodesProc.Name = "Procedurs";
            nodesProc.Text = "Procedurs";
            tvTables.Nodes.Add(nodesProc);

            foreach (System.Data.DataRow r in dtProc.Rows)
            {
                TreeNode nodesRowColumn = new TreeNode();
                nodesRowColumn.Text = r["Name"].ToString();
                nodesRowColumn.Name = r["Name"].ToString();
                nodesRowColumn.Tag = r["Name"].ToString();
                nodesProc.Nodes.Add(nodesRowColumn);
            }

            TreeNode nodesView = new TreeNode();
            nodesView.Name = "Views";
            nodesView.Text = "Views";
            tvTables.Nodes.Add(nodesView);
            foreach (System.Data.DataRow r in dtView.Rows)
            {
                TreeNode nodesRowColumn = new TreeNode();
                nodesRowColumn.Text = r["Name"].ToString();
                nodesRowColumn.Name = r["Name"].ToString();
                nodesRowColumn.Tag = r["Name"].ToString();
                nodesView.Nodes.Add(nodesRowColumn);
            }

            TreeNode nodesScalar = new TreeNode();
            nodesScalar.Name = "ScalarFunction";
            nodesScalar.Text = "ScalarFunction";
            tvTables.Nodes.Add(nodesScalar);
            foreach (System.Data.DataRow r in dtScalar.Rows)
            {
                TreeNode nodesRowColumn = new TreeNode();
                nodesRowColumn.Text = r["Name"].ToString();
                nodesRowColumn.Name = r["Name"].ToString();
                nodesRowColumn.Tag = r["Name"].ToString();
                nodesScalar.Nodes.Add(nodesRowColumn);
            }

            TreeNode nodesTableFunction = new TreeNode();
            nodesTableFunction.Name = "TableFunction";
            nodesTableFunction.Text = "TableFunction";
            tvTables.Nodes.Add(nodesTableFunction);
            foreach (System.Data.DataRow r in dtTableFunction.Rows)
            {
                TreeNode nodesRowColumn = new TreeNode();
                nodesRowColumn.Text = r["Name"].ToString();
                nodesRowColumn.Name = r["Name"].ToString();
                nodesRowColumn.Tag = r["Name"].ToString();
                nodesTableFunction.Nodes.Add(nodesRowColumn);
            }

            // ToString on the scalar results means a null result would throw here, after the tree
            // has already been rebuilt.
            string version = exq.QueryScalar("select @@version").ToString();
            string lan = exq.QueryScalar("select @@language").ToString();

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Версия SQL:");
            sb.AppendLine(@"");
            sb.AppendLine(version);

            sb.AppendLine(@"");
            sb.AppendLine("Локализация SQL:");
            sb.AppendLine(@"");
            sb.AppendLine(lan);

            // The version and language text go on the connection panel, with blank lines between
            // the headings and values.
            tbSQLVersText.Text = sb.ToString();
            return true;
        }

        /// <summary>
        /// Прочитать настройку из файла Config.
        /// </summary>
        /// <param name="File">Путь до файла.</param>
        /// <param name="key">Ключ настройки.</param>
        /// <returns>string.</returns>
        public static string ReadAppSettings(string File, string key)
        {
            // LormeVan keeps its settings as a JSON list of Name/Value pairs (App.json); other programs in their .config
            if (Path.GetExtension(File) == ".json")
                return ReadJsonSettings(File)?.FirstOrDefault(x => x.Name == key)?.Value;
            // Any other extension is opened as a .NET config file, and the value is read from its
            // appSettings section.
            Configuration executeableConfig = ConfigurationManager.OpenMappedExeConfiguration
                                              (new ExeConfigurationFileMap { ExeConfigFilename = File }, ConfigurationUserLevel.None);
            try
            {
                KeyValueConfigurationCollection confCollection = executeableConfig.AppSettings.Settings;
                // A missing key gives null, and so do read errors through the catch below.
                if (confCollection[key] == null)
                {
                    return null;
                }

                // The indexer is used twice on the same key, once to test for null and once to
                // read the value.
                return confCollection[key].Value;

            }
            catch
            {
                return null;
            }

        }
        /// <summary>
        /// Получить список БД.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void cbDatabaseName_DropDown(object sender, EventArgs e)
        {
            // The same two authentication branches as ConnectionDB, but fixed to master so the
            // database can still be empty when listing starts.
            if (chbIsWinUser.Checked)
            {
                // Databases are listed through master, so the list works before a database is
                // chosen.
                ConsoleOptions.ConnectionString = chbIsLocalDB.Checked ? "Server = (localdb)\\MSSQLLocalDB; Database =  master; Integrated Security = true"
              : "Data Source = " + tbSrv.Text + "; Initial Catalog = master;  Integrated Security = true";
            }
            else
            {
                ConsoleOptions.ConnectionString = chbIsLocalDB.Checked ? "Server = (localdb)\\MSSQLLocalDB; Database =  master; Integrated Security = true"
              : "Data Source = " + tbSrv.Text + "; Initial Catalog = master; User Id = " + tbUsr.Text + "; Password = " + tbPass.Text;
            }

            // The list is left as it was when the server cannot be reached, and only a warning is
            // shown.
            if (!exq.TestConnection(ConsoleOptions.ConnectionString))
            {
                if (ConsoleOptions.isLanguageBg)
                {
                    MessageBox.Show("Няма връзка със сървъра MSSQL.", "Внимание", MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Нет соединения с сервером MSSQL.", "Внимание", MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
                }
                // No connection string is restored after a failure, so
                // ConsoleOptions.ConnectionString keeps the master connection that was just tried.
                return;
            }
            // System and distribution databases and those not ONLINE are left out of the list.
            var dt = ((DataSet)exq.QueryAll("SELECT [database_id], [name] FROM [sys].[databases] WHERE [name] NOT IN ('master', 'tempdb', 'model', 'msdb', 'distribution') AND [state_desc] = 'ONLINE' Order by name", out _, false).DataSource).Tables[0];

            if (dt == null)
            {
                return;
            }

            (sender as System.Windows.Forms.ComboBox).Items.Clear();

            // The list was cleared first, so opening the drop-down several times does not
            // duplicate names.
            foreach (DataRow row in dt.Rows)
            {
                (sender as System.Windows.Forms.ComboBox).Items.Add(row["name"].ToString());
            }
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // Passing true makes ConnectionDB show both the failure and the success message box.
            ConnectionDB(true);
        }

        private void btnBackUp_Click(object sender, EventArgs e)
        {
            // GetFctb may open a new tab when the current editor has text, so the backup script
            // does not replace the user's work.
            FastColoredTextBox fctb = GetFctb();
            if (fctb == null)
            {
                return;
            }

            // The script is only written into the editor; it runs when the user starts it.
            fctb.Text = textQuery.TxtBackupDB();
        }

        public void InsertTextIntoTextBox(string text)
        {
            // Reads openFile rather than the argument; a null or missing path makes ReadAllText
            // throw, which WndProc's catch swallows.
            FastColoredTextBox fctb = GetFctb();
            if (fctb == null)
            {
                return;
            }
            fctb.Text = File.ReadAllText(openFile);
        }
        /// <summary>
        /// Managed copy of the Win32 COPYDATASTRUCT; sequential layout makes PtrToStructure read
        /// the three fields in the native order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            /// <summary>
            /// Pointer-sized, matching the native ULONG_PTR field; it is not read by WndProc.
            /// </summary>
            public IntPtr dwData;
            /// <summary>
            /// Size of the payload in bytes, not characters.
            /// </summary>
            public int cbData;
            /// <summary>
            /// Points to the payload in the sender's copied memory, valid only while the message is
            /// being handled.
            /// </summary>
            public IntPtr lpData;
        }

        protected override void WndProc(ref Message m)
        {
            // WM_COPYDATA lets another process hand its command line to this running window.
            if (m.Msg == 0x4A) //WM_COPYDATA
            {
                // Any failure while reading or applying the arguments is swallowed, and the
                // message still reaches base.WndProc below.
                try
                {
                    COPYDATASTRUCT mystr = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
                    // cbData is a byte count and the payload is UTF-16, so it is halved to get
                    // characters; a 20-byte payload gives 10 characters.
                    int cbData = mystr.cbData / sizeof(char);
                    // Reading with an explicit length means the payload needs no terminating null
                    // character.
                    string mbData = Marshal.PtrToStringUni(mystr.lpData, cbData);
                    // The sender packs several arguments into one string separated by ';'.
                    string[] items = mbData.Split(';');
                    foreach (var item in items)
                    {
                        // Dashes and slashes are stripped only for the "app" test, so "-App1" and
                        // "/app1" both become "app1"; file paths are checked below in their raw
                        // form.
                        string app = item.ToString().Replace("-", "").Replace("/", "").Replace(@"\", "");
                        // Lower-casing makes "App1", "APP1" and "app1" all give the same config
                        // name.
                        app = app.ToLower();
                        if (app.StartsWith("app"))
                        {
                            // The config file name is the lower-cased argument plus ".json";
                            // "-App1" gives "app1.json".
                            ConsoleOptions.AppName = app + ".json";
                            // Only the path is changed here; the settings are not reloaded and no
                            // reconnect happens until a later action reads fileConfig.
                            fileConfig = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\MiDays\\LormeVan\\" + ConsoleOptions.AppName;
                        }
                        else
                        {
                            // An item that is neither an "app" argument nor an existing file is
                            // ignored.
                            if (File.Exists(item.ToString()))
                            {
                                openFile = item.ToString();
                            }
                        }

                    }
                    // Runs after all items are read, so a later file argument wins over an earlier
                    // one.
                    InsertTextIntoTextBox(openFile);
                }
                catch { }
            }
            // Every message, WM_COPYDATA included, is still passed to the base window procedure.
            base.WndProc(ref m);
        }


        public FastColoredTextBox GetFctb(bool isRunQuery = false)
        {
            // Returns the editor of the query tab in front, opening a tab when none is usable. Any
            // failure gives null, which callers that use the result directly do not check.
            try
            {
                FastColoredTextBox fctb = new FastColoredTextBox();
                // The options cell cannot host an editor, so the query cell is made active first.
                if (kwMain.ActiveCell == kwcOptions)
                {
                    kwMain.ActiveCell = kwcQuery;
                }
                // With no query tab, or a non-query page in front, a new tab is added first so the
                // cast below has an fQuery to work on.
                if (kwcQuery.SelectedPage == null)
                {
                    Addtab();
                    GetFctb();
                }
                if (!(kwMain.ActivePage.Controls[0] is fQuery))
                {
                    Addtab();
                    GetFctb();
                }

                // Walks the fixed control tree fQuery → workspace → cell → group panel → page →
                // editor by child index; changing the layout of fQuery breaks this cast chain.
                fctb = (FastColoredTextBox)((KryptonPage)((KryptonGroupPanel)((KryptonWorkspaceCell)((KryptonWorkspace)((fQuery)kwMain.ActivePage.Controls[0]).Controls[0]).Controls[0]).Controls[0]).Controls[0]).Controls[0];


                // A non-empty editor is kept, and a fresh tab is opened for the new text. Query
                // execution passes isRunQuery so it reads the current tab instead.
                if (!isRunQuery && !string.IsNullOrWhiteSpace(fctb.Text))
                {
                    Addtab();
                    // The new tab from Addtab is empty, so this second call reaches the final
                    // return instead of recursing again.
                    return GetFctb();
                }

                return fctb;
            }
            catch { return null; }

        }

        private void btnRestoreBD_Click(object sender, EventArgs e)
        {
            // The script goes into an empty editor, opened by GetFctb if needed, before the file
            // dialog appears.
            FastColoredTextBox fctb = GetFctb();
            if (fctb == null)
            {
                return;
            }

            System.Data.DataTable dtFilePath = new System.Data.DataTable();
            System.Data.DataTable dtServerPath = new System.Data.DataTable();

            // ofdFileName is shared with the attach button, which switches Multiselect on; here
            // only FileName, the first chosen file, is used.
            ofdFileName.Filter = "Файл бекапа БД|*.bak|Все файлы|*.*";

            string filePath = string.Empty;

            if (ofdFileName.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            filePath = ofdFileName.FileName;

            // Single quotes are doubled so a path containing an apostrophe stays inside the N'...'
            // literal.
            var q = exq.QueryAll("RESTORE HEADERONLY FROM  DISK = N'" + filePath.Replace("'", "''") + "' WITH  NOUNLOAD", out _, false);
            // A backup file can hold several backup sets; the highest Position is the most recent
            // one, and that one is used for the file list and the restore.
            dynamic position = (((System.Data.DataSet)q.DataSource).Tables[0].AsEnumerable().Select(x => x.Field<object>("Position")).Distinct().ToList()).Max(x => x);
            // The backup position chosen above is passed as FILE, so the file list belongs to the
            // same backup set that will be restored.
            string query = string.Format("RESTORE FILELISTONLY FROM DISK = N'{0}' WITH NOUNLOAD, FILE = {1}", filePath.Replace("'", "''"), position);
            dtFilePath = ((System.Data.DataSet)exq.QueryAll(query, out _, false).DataSource).Tables[0];


            // The instance's default data folder becomes the target folder for the restored files.
            query = "select SERVERPROPERTY('instancedefaultdatapath')";
            dtServerPath = ((System.Data.DataSet)exq.QueryAll(query, out _, false).DataSource).Tables[0];

            // A script is produced only for a backup with exactly two files; the first row is
            // passed as the last name argument and the second as the one before it.
            if (dtFilePath.Rows.Count == 2)
            {
                // DataRow lookup by column name ignores case, so "Logicalname" finds the
                // LogicalName column of the file list.
                string name1 = dtFilePath.Rows[0]["Logicalname"].ToString();
                string name2 = dtFilePath.Rows[1]["Logicalname"].ToString();
                string path = dtServerPath.Rows[0][0].ToString();
                // With any count other than two files no script is written, and the editor opened
                // above stays empty.
                string res = textQuery.TxtRestoreDB(path, filePath, name2, name1, position);
                fctb.Text = res.ToString();

            }

        }

        /// <summary>
        /// Прочитать настройки из файла.
        /// </summary>
        /// <param name="sender">Panel.</param>
        /// <param name="e">EventArgs.</param>
        private void btnSettApp_Click(object sender, EventArgs e)
        {
            // Always reads from the shared settings folder, even when Load fell back to the
            // console folder.
            string file = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\MiDays\\LormeVan\\" + ConsoleOptions.AppName;
            if (!File.Exists(file))
            {
                return;
            }
            // LoadSetApp also reconnects, so the tree and title are refreshed from the file.
            LoadSetApp(file);
        }

        private void btnAttachBD_Click(object sender, EventArgs e)
        {
            bool isAdmin;
            using (WindowsIdentity user = WindowsIdentity.GetCurrent())
            {
                WindowsPrincipal principal = new WindowsPrincipal(user);
                // The check uses the process token, so a member of the Administrators group that
                // is not elevated still counts as non-admin.
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }

            if (!isAdmin)
            {
                // Attaching may need elevated rights, so a non-admin run offers to restart through
                // the "runas" verb. A refused UAC prompt throws, and the handler returns without
                // changes.
                if (MessageBox.Show((ConsoleOptions.isLanguageBg) ? "Програмата не се изпълнява от името на Администратора на системата. Тази функция може да изисква повишени права. Искате ли да рестартирате приложението от името на администратора?" : "Программа запущена не от имени Администратора системы. Для выполнение данной функции могут потребоваться повышенные права. Попробовать перезапустить приложение от имени администратора", "Консоль", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) != DialogResult.OK)
                {
                    return;
                }

                ProcessStartInfo proc = new ProcessStartInfo();
                proc.Verb = "runas";
                // Starts the same executable with no arguments, so any file or "app" argument of
                // this run is not passed on.
                proc.FileName = Application.ExecutablePath;
                try
                {
                    Process.Start(proc);
                }
                catch
                {
                    // The user refused the elevation.
                    return;
                }
                this.Close();

                return;

            }
            // Several data files can be attached at once, and this setting stays on for later uses
            // of the shared dialog.
            ofdFileName.Multiselect = true;
            ofdFileName.Filter = "Файлы базы данных|*.mdf|Все файлы|*.*";

            if (ofdFileName.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Each selected .mdf gets its own attach script.
            foreach (string filePath in ofdFileName.FileNames)
            {
                string mdfFile = filePath;
                // The log file is assumed to sit next to the data file as name_log.ldf; "Shop.mdf"
                // gives "Shop_log.ldf" and the database name "Shop".
                string logFile = filePath.Replace(".mdf", "_log.ldf");
                string nameDB = new FileInfo(filePath).Name.Replace(".mdf", "");


                // After the first script the editor holds text, so each later GetFctb call opens a
                // new tab; every selected file thus gets its own script tab.
                GetFctb().Text += textQuery.TxtAttachDB(nameDB, mdfFile, logFile);
            }

        }

        #region Обработка событий контекстного меню в дереве таблиц.

        private void stmiSelect_Click(object sender, EventArgs e)
        {

            // The editor is fetched before QueryT reads the tree selection; any editor that
            // already has text is replaced by a new tab.
            FastColoredTextBox fctb = GetFctb();

            QueryT(out string table, out string columnsSelect, out string columnsUpdate, out string columnsInsert);


            // For a dbo table "Orders" with columns ID and Name the editor gets "SELECT [ID]
            // ,\n[Name]  FROM Orders"; each column keeps its trailing space.
            fctb.Text = $"SELECT {columnsSelect} FROM {table}";

        }


        private void QueryT(out string table, out string columnselect, out string columnsupdate, out string columnsinsert)
        {
            // All outputs start empty, so the callers still build a template, with blanks, when
            // the selection is not a table.
            table = "";
            columnselect = "";
            columnsinsert = "";
            columnsupdate = "";
            // Only leaf nodes directly under "Tables" produce templates; any other selection
            // leaves all outputs empty.
            if (tvTables.SelectedNode.Parent == null)
            {
                return;
            }
            if (tvTables.SelectedNode.Parent.Text != "Tables")
            {
                return;
            }

            // The node text is the name built by the table query: bare for dbo, "schema.name" for
            // others.
            string nodeName = tvTables.SelectedNode.Text;
            table = nodeName;
            if (nodeName.Split('.').Length > 1)
            {
                // A schema-qualified name from the tree such as "sales.Orders" becomes
                // "sales.[Orders]"; dbo tables have no prefix because the tree query drops it.
                table = nodeName.Split('.')[0] + ".[" + nodeName.Split('.')[1] + "]";
            }
            // columns feeds SELECT, columns2 the INSERT lists and columns3 the UPDATE SET list.
            List<string> columns = new List<string>();
            List<string> columns2 = new List<string>();
            List<string> columns3 = new List<string>();
            // Nodes["Columns"] finds the sub-node by its Name, which ConnectionDB sets to
            // "Columns" for every table.
            foreach (TreeNode node in tvTables.SelectedNode.Nodes["Columns"].Nodes)
            {
                columns.Add($"[{node.Name}] ");
                // A column named exactly "ID" goes into SELECT but is left out of the INSERT and
                // UPDATE templates.
                if (node.Name != "ID")
                {
                    // For a column Price whose Tag is "money" the SET line becomes "[Price] =
                    // <Price, money> ".
                    columns3.Add($"[{node.Name}] = <{node.Name}, {node.Tag}> ");
                    columns2.Add($"[{node.Name}]");
                }
            }

            // columns2 is reused: it first holds the INSERT column list, then is cleared and
            // refilled with the VALUES placeholders.
            columnsinsert = string.Join(",\n", columns2);

            columns2.Clear();

            foreach (TreeNode node in tvTables.SelectedNode.Nodes["Columns"].Nodes)
            {
                if (node.Name != "ID")
                {
                    columns2.Add($"<{node.Name}, {node.Tag}>");
                }
            }

            columnselect = string.Join(",\n", columns);
            // For columns Name and Price the result is "([Name],\n[Price]) \n VALUES \n (<Name,
            // …>,\n<Price, …>)", with each placeholder holding the column's type text.
            columnsinsert = $"({columnsinsert}) \n VALUES \n ({string.Join(",\n", columns2)})";
            columnsupdate = string.Join(",\n", columns3);
        }

        private void tsmiUpdate_Click(object sender, EventArgs e)
        {

            // Uses the same editor and table lookup as SELECT; the WHERE clause is a placeholder
            // to fill in.
            FastColoredTextBox fctb = GetFctb();


            QueryT(out string table, out string columnsSelect, out string columnsUpdate, out string columnsInsert);


            if (ConsoleOptions.isLanguageBg)
            {
                // The placeholder text follows the interface language.
                fctb.Text = "UPDATE " + table + "\n SET \n" + columnsUpdate + "\n WHERE < условия за търсене,, >";
            }
            else
            {
                fctb.Text = "UPDATE " + table + "\n SET \n" + columnsUpdate + "\n WHERE < Условия поиска,,>";
            }
        }

        private void tsmiInsert_Click(object sender, EventArgs e)
        {

            FastColoredTextBox fctb = GetFctb();


            QueryT(out string table, out string columnsSelect, out string columnsUpdate, out string columnsInsert);

            // columnsInsert already holds both the column list and the VALUES placeholders.
            fctb.Text = "INSERT INTO " + table + "\n " + columnsInsert;
        }

        private void tsmiDelete_Click(object sender, EventArgs e)
        {

            // The DELETE template takes only the table name from QueryT; the column outputs are
            // unused.
            FastColoredTextBox fctb = GetFctb();

            QueryT(out string table, out string columnsSelect, out string columnsUpdate, out string columnsInsert);


            if (ConsoleOptions.isLanguageBg)
            {
                fctb.Text = "DELETE FROM " + table + "\n WHERE < Условия за търсене,,>";
            }
            else
            {
                fctb.Text = "DELETE FROM " + table + "\n WHERE < Условия поиска,,>";
            }
        }


        #endregion
        #region Основная обработка событий интерфейса.
        private void tvTables_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {

            // Left clicks keep the tree's normal selection handling and never open the menu.
            if (e.Button == MouseButtons.Left)
            {
                return;
            }
            if (e.Button == MouseButtons.Right)
            {
                // A right click moves the selection to the node under the cursor, so the menu acts
                // on that node.
                tvTables.SelectedNode = e.Node;
            }


            // Non-left clicks select the node under the cursor first, so the menu acts on the
            // clicked node and not the earlier selection.
            tvTables.SelectedNode = ((KryptonTreeView)sender).SelectedNode;
            // Group nodes and every node not directly under "Tables" get no menu, matching the
            // nodes QueryT accepts.
            if (((KryptonTreeView)sender).SelectedNode.Parent == null)
            {
                return;
            }
            if (((KryptonTreeView)sender).SelectedNode.Parent.Text != "Tables")
            {
                return;
            }
            // The menu opens at the click point, relative to the tree control.
            cmsDBTables.Show(sender as Control, e.Location);
        }

        /// <summary>
        /// Tells whether a node is a routine, view or trigger whose source can be loaded. The
        /// caller has already ensured Parent is not null.
        /// </summary>
        private bool TypeNode(TreeNode Tr)
        {
            bool result = false;

            // The accepted parent texts match the group nodes built in ConnectionDB and the
            // per-table "Triggers" node, compared exactly.
            if (Tr.Parent.Text == "Views")
            {
                return true;
            }

            if (Tr.Parent.Text == "Procedurs")
            {
                return true;
            }

            if (Tr.Parent.Text == "Triggers")
            {
                return true;

            }

            if (Tr.Parent.Text == "ScalarFunction")
            {
                return true;
            }

            if (Tr.Parent.Text == "TableFunction")
            {
                return true;
            }

            return result;

        }

        private void tvTables_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // On a double click the first click has already selected the node, so SelectedNode is
            // the clicked node.
            if (((KryptonTreeView)sender).SelectedNode.Parent == null)
            {
                return;
            }
            // Tables, columns and group nodes have no stored definition, so the double click does
            // nothing for them.
            if (!TypeNode(((KryptonTreeView)sender).SelectedNode))
            {
                return;
            }
            StringBuilder definitionText = new StringBuilder();

            // Closing brackets and quotes are doubled so the name stays inside both the
            // [dbo].[...] identifier and the N'...' literal.
            string objectName = ((KryptonTreeView)sender).SelectedNode.Text.Replace("]", "]]").Replace("'", "''");
            // syscomments can split a long definition over several rows, so all rows are appended
            // in colid order, as they are, since a row may end in the middle of a word.
            foreach (System.Data.DataRow r in ((System.Data.DataSet)exq.QueryAll("select text from syscomments where id = object_id(N'[dbo].[" + objectName + "]') order by colid", out _, false).DataSource).Tables[0].Rows)
            {
                definitionText.Append(r[0].ToString());
            }
            // The definition goes into an empty editor; an object outside the dbo schema finds no
            // rows and gives an empty text.
            GetFctb().Text = definitionText.ToString();

        }



        private void fConsole_v2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing only minimizes to the tray; the form really closes only when an Exit command
            // has set isClose.
            if (!isClose)
            {
                // Minimizing and leaving the taskbar keeps the process running with only the tray
                // icon visible.
                WindowState = FormWindowState.Minimized;
                ShowInTaskbar = false;
                e.Cancel = true;
            }
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            // isClose must be set before Close, or FormClosing cancels the close again.
            isClose = true;
            Close();
        }

        private void fConsole_v2_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Tray clicks restore the window only when it is minimized; a left click shows it again in
        /// the taskbar.
        /// </summary>
        private void nfiTrayCons_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true;
                }
            }
        }

        private void nfiTrayCons_MouseClick(object sender, MouseEventArgs e)
        {
            // A single left click restores the window the same way a double click does.
            if (e.Button == MouseButtons.Left)
            {
                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                    ShowInTaskbar = true;
                }
            }
        }

        private void bsamExit_Click(object sender, EventArgs e)
        {
            // Same exit path as the tray menu: set the flag, then close.
            isClose = true;
            Close();
        }
        #endregion


        private void btnRepairDB_Click(object sender, EventArgs e)
        {
            FastColoredTextBox fctb = GetFctb();

            // The repair script is only written into the editor; it runs when the user starts it.
            fctb.Text = textQuery.RepairDB();

        }

        private void btnServerReplName_Click(object sender, EventArgs e)
        {
            FastColoredTextBox fctb = GetFctb();

            // The script compares @@servername with SERVERPROPERTY('servername') and reports
            // whether they differ.
            fctb.Text = @"select @@servername as oldservername, serverproperty('servername') as newservername, case when @@servername<> serverproperty('servername') then '*** Error - Server name changed, replication will not work' else 'Replication friendly' end as cMessage";
        }

        private void btnRenameServer_Click(object sender, EventArgs e)
        {
            FastColoredTextBox fctb = GetFctb();
            // The message is placed inside a T-SQL string literal in the script below, so it must
            // contain no single quote.
            string messageText = (!ConsoleOptions.isLanguageBg) ? "Изменение имени не требуется" : "Не се изисква промяна на името";
            // The script drops the old server name and adds the current one as the local server,
            // and only when the two names differ.
            string text = "Use Master\nIF(select SERVERPROPERTY('ServerName')) <> (SELECT @@Servername )\nbegin\nDECLARE @SQL VARCHAR(256), @oldsvrname varchar(128), @newsvrname varchar(128)\nselect @oldsvrname = cast(@@servername as varchar(128)), @newsvrname = cast(SERVERPROPERTY('ServerName') as varchar(128))\nset @SQL = 'Sp_DropServer @server = ''' + @oldsvrname + ''', @droplogins =''droplogins'''\nexec(@SQL)\nSET @SQL = 'Sp_Addserver @server =''' + @newsvrname + ''', @local= ''LOCAL'' , @duplicate_ok = ''duplicate_OK'' '\nexec(@SQL)\nend\nelse\nSelect '" + messageText + "'";
            fctb.Text = text;
        }

        private void btnUpdSysMerge_Click(object sender, EventArgs e)
        {
            FastColoredTextBox fctb = GetFctb();

            // The script sets new range values on every merge article whose threshold is not null.
            fctb.Text = @"UPDATE SysMergeArticles SET [pub_range] = 1000000, [range] = 1000000, [threshold] = 95 WHERE [threshold] IS NOT NULL";
        }

        private void krgbAnalizDB_Click(object sender, EventArgs e)
        {
            FastColoredTextBox fctb = GetFctb();

            // RunQuery calls GetFctb(true), which returns the editor in front, the one that just
            // received the analysis script.
            fctb.Text = autoRepairDB.AnalizDB();
            // Runs the analysis script in analysis mode, so only failing checks are listed.
            RunQuery(true);
        }

        private void cmsRepairFixDB_Click(object sender, EventArgs e)
        {
            // DelTab hides the query cell when its last page closes, so it is shown again before a
            // repair page is added.
            kwcQuery.Show();


            // The menu item's Tag names the repair to open; each item in the designer has its own
            // Tag string.
            fRepairDatabase fRepair = new fRepairDatabase(((KryptonContextMenuItem)sender).Tag.ToString())
            {
                // The Tag is passed both to the constructor and to the form's Tag, so the repair
                // form can read it either way.
                Tag = ((KryptonContextMenuItem)sender).Tag,
                Text = ((KryptonContextMenuItem)sender).Text,
                TopLevel = false,
                FormBorderStyle = FormBorderStyle.None,
                Dock = DockStyle.Fill,
                Visible = true
            };
            // Repair pages get the same close button as query tabs; DelTab removes them without
            // asking, since they are not fQuery.
            KryptonPage page = new KryptonPage(fRepair.Text);
            ButtonSpecAny btnClose = new ButtonSpecAny
            {
                Type = PaletteButtonSpecStyle.Close,
                Image = Console.Properties.Resources.Minus16
            };
            btnClose.Click += BtnClose_Click;
            page.ButtonSpecs.Add(btnClose);
            // Repair pages are Forms but not fQuery, so RunQuery and krgbStart_Click skip them,
            // and GetFctb opens a new query tab while one is in front.
            page.Controls.Add(fRepair);
            kwcQuery.PaletteMode = PaletteMode.ProfessionalSunkenOffice2007;
            if (kwMain.ActiveCell == kwcOptions)
            {
                kwMain.ActiveCell = kwcQuery;
            }
            kwMain.ActiveCell.Pages.Add(page);
            kwMain.ActiveCell.SelectedPage = page;
            fRepair.Show();
        }

        /// <summary>
        /// isBackUp is static so other forms can read the ribbon toggle; it is first set from the
        /// checkbox in Load.
        /// </summary>
        private void krgbBackUp_Click(object sender, EventArgs e)
        {
            var but = (KryptonRibbonGroupButton)sender;
            // The toggle's own Checked state is copied, so the static flag follows each click.
            isBackUp = but.Checked;
        }

        private void krgbBackUp_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {

        }


        private static string[] GetAllKeys(string file)
        {
            // For JSON files the keys are the Name entries, and a file that cannot be read gives
            // null.
            if (Path.GetExtension(file) == ".json")
                return ReadJsonSettings(file)?.Select(x => x.Name).ToArray();
            var map = new ExeConfigurationFileMap();

            try
            {
                map.ExeConfigFilename = file;
                // The file is opened through a file map, so any path is read as a config file
                // without being the running program's own config.
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                return configuration.AppSettings.Settings.AllKeys;
            }
            catch
            {
                // A file that cannot be opened as a config gives null instead of an exception.
                return null;
            }
        }

        /// <summary>The Name/Value list of a LormeVan settings file; null when it cannot be read.</summary>
        private static List<Settings> ReadJsonSettings(string file)
        {
            try { return JsonConvert.DeserializeObject<List<Settings>>(File.ReadAllText(file)); }
            catch { return null; }
        }

        /// <summary>
        /// Считать текущие настройки конфигурационного файла
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void kcmiReadConfig_Click(object sender, EventArgs e)
        {
            string[] keys = GetAllKeys(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\MiDays\\LormeVan\\" + ConsoleOptions.AppName);
            // The settings grid is placed in the result area of a query tab, so a query tab is
            // brought forward first.
            if (kwMain.ActiveCell == kwcOptions)
            {
                kwMain.ActiveCell = kwcQuery;
            }
            // Makes sure a query tab is in front before its results area is reached by control
            // names.
            if (kwcQuery.SelectedPage == null || !(kwMain.ActivePage.Controls[0] is fQuery))
            {
                Addtab();
            }
            // Same name-based lookup as RunQuery; the names must match the fQuery designer.
            KryptonWorkspaceCell kwc = (KryptonWorkspaceCell)((KryptonWorkspace)((fQuery)kwMain.ActivePage.Controls[0]).Controls["kryptonWorkspace1"]).Controls["kryptonWorkspaceCell2"];
            Krypton.Navigator.KryptonPage kryptonPage = kwc.Pages["kpGrid"];



            System.Windows.Forms.Control contrmes = kwc.Pages["kpMessage"];
            var krtbMessage = (KryptonTextBox)contrmes.Controls["krtbMessage"];
            krtbMessage.Clear();

            kwc.SelectedPage = kryptonPage;

            var krtbMes = (KryptonTextBox)contrmes.Controls["krtbMessage"];
            krtbMes.Clear();

            // The old result grids are not cleared here, so the settings grid is added as a
            // further cell next to any existing results.
            KryptonWorkspace kryptonWorkspace2 = (KryptonWorkspace)kwc.SelectedPage.Controls["kryptonWorkspace2"];

            kwc.SelectedPage = kryptonPage;
            // Panel mode, like AddGrid, so the settings grid shows without a tab strip.
            KryptonWorkspaceCell kryptonWorkspaceCell = new KryptonWorkspaceCell();
            kryptonWorkspaceCell.NavigatorMode = NavigatorMode.Panel;

            kryptonWorkspace2.Root.Children.Add(kryptonWorkspaceCell);

            Krypton.Navigator.KryptonPage kryptonPage2 = new Krypton.Navigator.KryptonPage("1");

            // A plain DataGridView with no double-click handler, so values here cannot be copied
            // to an editor by double clicking.
            var dv = new DataGridView();
            // GetConfg runs database lookups for some values, so it needs a working connection
            // when it builds the table.
            dv.DataSource = GetConfg();
            dv.Dock = DockStyle.Fill;
            dv.DataError += dgv_DataError;
            dv.Click += dgv_Click;

            dv.ReadOnly = true;
            dv.AllowUserToAddRows = false;
            dv.AllowUserToDeleteRows = false;
            dv.AllowUserToOrderColumns = false;

            dv.CellFormatting += dgv_CellFormatting;

            // The name makes dgv_CellFormatting draw section headings and turn sorting off.
            dv.Name = "dgvConfig";


            dv.AlternatingRowsDefaultCellStyle.BackColor = Color.Wheat;
            kryptonPage2.Controls.Add(dv);

            kryptonWorkspaceCell.Pages.Add(kryptonPage2);

            // Rows auto-size so multi-line values such as the logging levels are shown in full.
            dv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            // Fill mode splits the width between the two columns, and the row auto-size above lets
            // long values wrap to full height.
            dv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dv.Refresh();




        }
        /// <summary>
        /// Builds the name/value table for the settings grid. Rows with an empty name are section
        /// headings, and flag settings are shown as words instead of 0/1.
        /// </summary>
        private DataTable GetConfg()
        {
            // Always reads the file in the shared settings folder under the current AppName.
            string app = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\MiDays\\LormeVan\\" + ConsoleOptions.AppName;
            // Two text columns, name and value; each value is already turned into display text
            // here.
            DataTable dt = new DataTable();
            dt.Columns.Add("Имя параметра");
            dt.Columns.Add("Значение");
            // A row with an empty first column is a section heading; dgv_CellFormatting draws it
            // bold on orange.
            dt.Rows.Add("", "Основные");
            // A missing key reads as null, which fails the "1" test, so a missing flag shows the
            // 'off' wording.
            dt.Rows.Add("Работа с количествами в минус", (ReadAppSettings(app, "QuantityMinus") == "1") ? "Разрешена" : "Запрещена");
            dt.Rows.Add("Работа в минус с алкоголем", (ReadAppSettings(app, "AlcoholMinus") == "1") ? "Разрешена" : "Запрещена");
            // Plain values are shown as stored, and a missing key gives an empty cell.
            dt.Rows.Add("Весовой префикс для создаваемых ШК", ReadAppSettings(app, "PrefixWeight"));
            dt.Rows.Add("Группировка товаров на экране", (ReadAppSettings(app, "RowGroupByDisplay") == "1") ? "Включена" : "Отключена");
            dt.Rows.Add("Продажа алкоголя без УТМ", (ReadAppSettings(app, "AlcoholeSaleNotUTM") == "1") ? "Разрешена" : "Запрещена");
            dt.Rows.Add("Метод округления", (ReadAppSettings(app, "MethodRound") == "1") ? "1.00" : "Без округления");
            dt.Rows.Add("Топ цены (Melnerex)", ReadAppSettings(app, "TopPrices"));
            // This flag tests for "0", so a missing value shows the second wording.
            dt.Rows.Add("Цена при переучете", (ReadAppSettings(app, "InventoryPrice") == "0") ? "Приходная цена" : "Продажная цена");
            dt.Rows.Add("Обновление быстрых отчетов (мин)", ReadAppSettings(app, "RefreshQuickReports"));
            dt.Rows.Add("Удаление документов в резерве (ч)", ReadAppSettings(app, "IntervalRemoveReserved"));
            dt.Rows.Add("Работа с бонусами", (ReadAppSettings(app, "UseBonuses") == "1") ? "Разрешена" : "Запрещена");
            dt.Rows.Add("Автосохранение операций (мин)", ReadAppSettings(app, "IntervalAutoSave"));
            dt.Rows.Add("Работа с системой лояльности", (ReadAppSettings(app, "UsePricesRules") == "1") ? "Включена" : "Отключена");
            dt.Rows.Add("Если товар не найден", (ReadAppSettings(app, "MessageNotFindGood") == "1") ? "Вывести сообщение" : "Открывать справочник");
            dt.Rows.Add("Запрещенное время продажи алкоголя", ReadAppSettings(app, "AlcoholeSaleTime"));
            dt.Rows.Add("Префикс нового штучного ШК", ReadAppSettings(app, "PrefixBarcode"));
            dt.Rows.Add("Поиск/выбор товара по первым буквам", (ReadAppSettings(app, "FastSearchGood") == "1") ? "Разрешена" : "Запрещена");
            dt.Rows.Add("", "Фронт");
            dt.Rows.Add("Колонки товаров", ReadAppSettings(app, "GroupColumnsCount"));
            dt.Rows.Add("Банкноты", ReadAppSettings(app, "Banknotes"));
            dt.Rows.Add("Интерфейс на весь экран", (ReadAppSettings(app, "WindowStateShop") == "1") ? "Включен" : "Отключен");
            dt.Rows.Add("Выбор товара при совпадении", (ReadAppSettings(app, "FirstSelectGood") == "1") ? "Выбирается первый" : "Открывается справочник");
            dt.Rows.Add("Количество по умолчанию", ReadAppSettings(app, "DefaultQuantity"));
            // A three-way setting: "0" image and text, "1" text only, any other value image only.
            dt.Rows.Add("Изобраажение на товарах и группах", ReadAppSettings(app, "ShowImageButtonGoodsAndGroups") == "0" ? "Изображение и текст" : ReadAppSettings(app, "ShowImageButtonGoodsAndGroups") == "1" ? "Только текст" : "Только изображение");
            dt.Rows.Add("Товары меньше 0 на объекте", (ReadAppSettings(app, "HideGoodsZeroInObject") == "1") ? "Показывать" : "Скрывать");
            dt.Rows.Add("Сумма от клиента", (ReadAppSettings(app, "PaySumClient") == "1") ? "Ручной ввод" : "Автоматический ввод");
            dt.Rows.Add("Причина изменения цены/скидки", (ReadAppSettings(app, "NoteAtChangePrice") == "1") ? "Указывать" : "Пропускать");
            dt.Rows.Add("Причина удаления строки", (ReadAppSettings(app, "NoteAtDeletePosition") == "1") ? "Указывать" : "Пропускать");
            dt.Rows.Add("Товарный чек", (ReadAppSettings(app, "GoodPrint") == "1") ? "Обычный принтер" : "Печать на ФР");
            // Three-way setting: "0" and "1" have their own wording, and any other value, missing
            // included, shows the third.
            dt.Rows.Add("Цена маркируемого товара", (ReadAppSettings(app, "MethodSelectPrice") == "0") ? "По выбору" : (ReadAppSettings(app, "MethodSelectPrice") == "1") ? "Цена всегда из МРЦ" : "Цена всегда из товара");
            dt.Rows.Add("Печать сверки перед Z отчетом", (ReadAppSettings(app, "TerminalZPrint") == "1") ? "Включена" : "Отключена");
            dt.Rows.Add("Опрос покупателя при оплате", (ReadAppSettings(app, "PollClient") == "1") ? "Доступен" : "Скрыт");
            dt.Rows.Add("Добавлять товар в начало списка", (ReadAppSettings(app, "AddFirstRow") == "1") ? "Включено" : "Отключено");
            dt.Rows.Add("ПОдтверждение клиента по СМС", (ReadAppSettings(app, "AuthClient") == "1") ? "Включено" : "Отключено");
            dt.Rows.Add("Допустимое количество для ввода", ReadAppSettings(app, "MaximumAllowedQuantity"));
            dt.Rows.Add("Оплата на автономный терминал", (ReadAppSettings(app, "StateOfflinePOS") == "1") ? "Запоминать опцию" : "Сбрасывать опцию");
            dt.Rows.Add("Метод расчёта суммовой скидки", (ReadAppSettings(app, "MethodDiscountReceipt") == "0") ? "Изменение цены товара" : (ReadAppSettings(app, "MethodDiscountReceipt") == "1") ? "Изменение процента скидки" : "Изменение цены на процент скидки от суммы");
            dt.Rows.Add("Защита от дурака", (ReadAppSettings(app, "Foolproof") == "1") ? "Включено" : "Отключено");
            dt.Rows.Add("", "База данных");
            // The database block shows the stored login details, password included, as plain text
            // in the grid.
            dt.Rows.Add("Сервер", ReadAppSettings(app, "ServerName"));
            dt.Rows.Add("Имя базы данных", ReadAppSettings(app, "DatabaseName"));
            dt.Rows.Add("Пользователь", ReadAppSettings(app, "DataBaseLogin"));
            dt.Rows.Add("Пароль", ReadAppSettings(app, "DataBasePassword"));
            dt.Rows.Add("", "SMTP");
            dt.Rows.Add("SMTP сервер", ReadAppSettings(app, "SmtpHost"));
            dt.Rows.Add("SMTP порт", ReadAppSettings(app, "SmtpPort"));
            dt.Rows.Add("SMTP Логин", ReadAppSettings(app, "SmtpLogin"));
            dt.Rows.Add("SMTP пароль", ReadAppSettings(app, "SmtpPassword"));
            dt.Rows.Add("SMTP Защита соединения SSL", (ReadAppSettings(app, "SmtpEnableSSL") == "1") ? "Да" : "Нет");
            dt.Rows.Add("", "ЭДО");
            // Only "0" shows as not chosen; any other value, missing included, shows the single
            // provider name.
            dt.Rows.Add("ЭДО провайдер", (ReadAppSettings(app, "EDOProvider") == "0") ? "Не выбран" : "Платформа ЭДО");
            dt.Rows.Add("ЭДО сертификат", ReadAppSettings(app, "EDOCertificate"));
            // The stored id goes through Convert.ToInt32, so only a number reaches the SQL text.
            string gr = exq.QueryScalar("Select DisplayName from VatsGroups where id = " + Convert.ToInt32(ReadAppSettings(app, "EDOVatGroup")).ToString())?.ToString();
            // A null scalar result gives a null value and an empty cell.
            dt.Rows.Add("ЭДО группа НДС создаваемых товаров", gr);

            string tx = string.Empty;
            // Convert.ToInt32 on a null string gives 0, so a missing value goes to the switch as
            // 0, which matches no case here and leaves tx empty; non-numeric text throws instead.
            int mg = Convert.ToInt32(ReadAppSettings(app, "EDOTaxSystem"));
            switch (mg)
            {
                case 1:
                    tx = "ОСН";
                    break;
                case 2:
                    tx = "УСН доход";
                    break;
                case 3:
                    tx = "УСН доход-расход";
                    break;
                case 4:
                    tx = "ЕНВД";
                    break;
                case 5:
                    tx = "ЕСН";
                    break;
                case 6:
                    tx = "Патент";
                    break;
            }
            dt.Rows.Add("ЭДО группа СНО создаваемых товаров", tx);
            dt.Rows.Add("", "Дисплей");
            dt.Rows.Add("Второй экран для покупателя", (ReadAppSettings(app, "SecondMonitor") == "1") ? "Включен" : "Отключен");
            dt.Rows.Add("Второй экран на мониторе №", ReadAppSettings(app, "MonitorIndex"));
            dt.Rows.Add("Вид монитора", (ReadAppSettings(app, "MonitorType") == "1") ? "Без рекламы" : "Стандартный");
            dt.Rows.Add("", "Другие");
            dt.Rows.Add("Язык", (ReadAppSettings(app, "Language") == "0") ? "Русский" : "Другой");
            tx = string.Empty;
            // Here a missing value also becomes 0, which matches the first case, so the first
            // country name is shown.
            mg = Convert.ToInt32(ReadAppSettings(app, "Country"));
            switch (mg)
            {
                case 0:
                    tx = "Россия";
                    break;
                case 1:
                    tx = "Беларусь";
                    break;
                case 2:
                    tx = "Казахстан";
                    break;
            }
            // tx is reset before each switch so a value that matches no case shows empty, not the
            // text of the previous setting.
            dt.Rows.Add("Страна", tx);
            dt.Rows.Add("Тема", (ReadAppSettings(app, "Theme") == "0") ? "Официальный" : "Ананас");
            dt.Rows.Add("Каталог для оффлайн работы", ReadAppSettings(app, "PathOffline"));
            tx = string.Empty;
            // A missing value becomes 0 and shows the first start module.
            mg = Convert.ToInt32(ReadAppSettings(app, "StartModule"));
            switch (mg)
            {
                case 0:
                    tx = "Стартовый экран";
                    break;
                case 1:
                    tx = "Магазин";
                    break;
                case 2:
                    tx = "ЕГАИС";
                    break;
            }
            dt.Rows.Add("Стартовый модуль", tx);
            // LevelLogging holds four comma-separated 0/1 flags; "1,0,1,1" turns on all but the
            // second. A missing one is shown all off, as the other missing flags are.
            string[] str = (ReadAppSettings(app, "LevelLogging") ?? "0,0,0,0").Split(new char[] { ',' });
            // Builds one multi-line cell value, one line per flag, shown in full by the auto-sized
            // rows.
            string st = string.Empty;
            string z = string.Empty;
            // The stored value must have at least four comma-separated parts; with fewer, indexing
            // str[3] throws.
            z = (str[0] == "1") ? "Включено" : "Отключено";
            st = st + "Special: " + z + "\n";
            z = (str[1] == "1") ? "Включено" : "Отключено";
            st = st + "Information: " + z + "\n";
            z = (str[2] == "1") ? "Включено" : "Отключено";
            st = st + "Special: " + z + "\n";
            z = (str[3] == "1") ? "Включено" : "Отключено";
            st = st + "Critical: " + z;
            dt.Rows.Add("Уровни логирования", st);
            dt.Rows.Add("Упрощенный вход", (ReadAppSettings(app, "SimpleLogOn") == "1") ? "Включен" : "Отключен");
            dt.Rows.Add("Отправка данных об ошибках", (ReadAppSettings(app, "SendMailErrorLog") == "1") ? "Включен" : "Отключен");
            dt.Rows.Add("Использовать доп. звуки", (ReadAppSettings(app, "UseOtherSounds") == "1") ? "Включен" : "Отключен");

            dt.Rows.Add("Телеграм ChatID", ReadAppSettings(app, "TelegramChatID"));
            dt.Rows.Add("Путь до программы удаленного доступа", ReadAppSettings(app, "HelpMePath"));
            dt.Rows.Add("Принтер для печати этикеток", ReadAppSettings(app, "DefaultLabelPrinter"));
            tx = string.Empty;
            // Values 0 to 4 have wording, a missing value becomes 0, and any other number leaves
            // the cell empty.
            mg = Convert.ToInt32(ReadAppSettings(app, "CheckDateTimeFP"));
            switch (mg)
            {
                case 0:
                    tx = "Проверка выключена";
                    break;
                case 1:
                    tx = "Запрещены операции";
                    break;
                case 2:
                    tx = "Только уведомление";
                    break;
                case 3:
                    tx = "Уведомление с вопросом";
                    break;
                case 4:
                    tx = "Автоматическая смена даты времени";
                    break;
            }
            dt.Rows.Add("Сверка даты/времени кассы с компьютером ", tx);
            dt.Rows.Add("", "Настройки, доступные только в файле");
            dt.Rows.Add("Текст на SplashScreen", ReadAppSettings(app, "AppNameSplashScreen"));
            dt.Rows.Add("Путь до изображения на SplashScreen", ReadAppSettings(app, "PathMiniLogoSplashScreen"));
            dt.Rows.Add("", "Настройки, заполняемые из свойств групп товаров");
            // "0" means all groups; any other value is shown as stored, and a missing one gives an
            // empty cell.
            dt.Rows.Add("Группы, отображаемые в магазине", ReadAppSettings(app, "GoodsGroupsVisible") == "0" ? "Все группы" : ReadAppSettings(app, "GoodsGroupsVisible"));
            dt.Rows.Add("Группы, для которых разрешен поиск в магазине", ReadAppSettings(app, "GoodsGroupsSearch") == "0" ? "Все группы" : ReadAppSettings(app, "GoodsGroupsSearch"));
            dt.Rows.Add("Группы, для которых разрешено изменение цены в магазине", ReadAppSettings(app, "GoodsGroupsChangePrice") == "0" ? "Все группы" : ReadAppSettings(app, "GoodsGroupsChangePrice"));
            dt.Rows.Add("Группы, для которых запрещена продажа в минус", ReadAppSettings(app, "GoodsGroupsNotQuantity") == "0" ? "Все группы" : ReadAppSettings(app, "GoodsGroupsNotQuantity"));
            dt.Rows.Add("Группы, которым запрещена проадажа по нулевой цене", ReadAppSettings(app, "GoodsGroupsPriceNotZero") == "0" ? "Все группы" : ReadAppSettings(app, "GoodsGroupsPriceNotZero"));
            dt.Rows.Add("", "Настройки, заполняемые из оборудования");
            dt.Rows.Add("УТМ для продажи (значение из устройств)", ReadAppSettings(app, "UsedUTM"));
            dt.Rows.Add("", "Служебные настройки");
            // Same Convert.ToInt32 rule as the VAT group: a missing id looks up id 0.
            string objs = exq.QueryScalar("Select DisplayName from objects where id = " + Convert.ToInt32(ReadAppSettings(app, "ObjectFrontDefault")).ToString())?.ToString();
            dt.Rows.Add("Объект по умолчанию в магазине", objs);
            string users = exq.QueryScalar("Select DisplayName from Users where id = " + Convert.ToInt32(ReadAppSettings(app, "ActiveUserID")).ToString())?.ToString();
            dt.Rows.Add("Пользователь под которым выполнен последний вход на этом ПК", users);
            // The rows are returned in a fixed order, which is the order shown in the grid.
            return dt;
        }

        private void bsamHelp_Click(object sender, EventArgs e)
        {


            fAboutApp f = new fAboutApp();
            f.ShowDialog();
        }

        private void chbIsWinUser_CheckedChanged(object sender, EventArgs e)
        {
            // The outer choice follows the checkbox state, the inner one the interface language.
            chbIsWinUser.Text = chbIsWinUser.Checked ? !ConsoleOptions.isLanguageBg ? "Проверка подлинности Windows" : " Проверка на автентичността Windows" : !ConsoleOptions.isLanguageBg ? "Проверка подлинности SQL" : " Проверка на автентичността SQL";
            // With Windows authentication ConnectionDB ignores login and password, so their boxes
            // are disabled to match.
            tbPass.Enabled = !chbIsWinUser.Checked;
            tbUsr.Enabled = !chbIsWinUser.Checked;
        }

        private void GetControlText()
        {
            // Every caption comes from Translate, so the whole interface language is set in one
            // place right after InitializeComponent.
            kpConnection.Text = Translate.kpConnection;
            chbIsWinUser.Text = Translate.chbIsWinUser;
            btnSettApp.Text = Translate.btnSettApp;
            lblServer.Text = Translate.lblServer;
            lblBase.Text = Translate.lblBase;
            lblUser.Text = Translate.lblUser;
            lblPassword.Text = Translate.lblPassword;
            bSave.Text = Translate.bSave;

            kpTreeBase.Text = Translate.kpTreeBase;

            //Верхнее меню
            btnsnAddTab.ToolTipTitle = Translate.krgbAddTabLine1 + Translate.krgbAddTabLine2;

            // Menu headings, items and ribbon texts are all overwritten here, replacing whatever
            // the designer set.
            kryptonContextMenuHeading2.Text = Translate.kryptonContextMenuHeading2;

            kcmiShowConnect.Text = Translate.kcmiShowConnect;
            kcmiShowBDTree.Text = Translate.kcmiShowBDTree;

            kryptonContextMenuHeading3.Text = Translate.kryptonContextMenuHeading3;

            kcmiReadConfig.Text = Translate.kcmiReadConfig;

            bsamHelp.Text = Translate.bsamHelp;
            bsamExit.Text = Translate.bsamExit;

            //Главный экран
            krtAction.Text = Translate.krtAction;
            kryptonRibbonGroup1.TextLine1 = Translate.kryptonRibbonGroup1;

            krgbStart.TextLine1 = Translate.krgbStart;
            krgbAddTab.TextLine1 = Translate.krgbAddTabLine1;
            krgbAddTab.TextLine2 = Translate.krgbAddTabLine2;
            krgbDelTab.TextLine1 = Translate.krgbDelTabTabLine1;
            krgbDelTab.TextLine2 = Translate.krgbDelTabTabLine2;

            krbQueries.Text = Translate.krbQueries;

            kryptonRibbonGroup2.TextLine1 = Translate.kryptonRibbonGroup2Line1;
            kryptonRibbonGroup2.TextLine2 = Translate.kryptonRibbonGroup2Line2;

            btnBackUp.TextLine1 = Translate.btnBackUp;
            btnRestoreDB.TextLine1 = Translate.btnRestoreDBLine1;
            btnRestoreDB.TextLine2 = Translate.btnRestoreDBLine2;
            btnAttachDB.TextLine1 = Translate.btnAttachDBLine1;
            btnAttachDB.TextLine2 = Translate.btnAttachDBLine2;
            btnRepairBD.TextLine1 = Translate.btnRepairBDLine1;
            btnRepairBD.TextLine2 = Translate.btnRepairBDLine2;

            kryptonRibbonGroup3.TextLine1 = Translate.kryptonRibbonGroup3Line1;
            kryptonRibbonGroup3.TextLine2 = Translate.kryptonRibbonGroup3Line2;

            btnServerReplName.TextLine1 = Translate.btnServerReplNameLine1;
            btnServerReplName.TextLine2 = Translate.btnServerReplNameLine2;
            btnRenameServer.TextLine1 = Translate.btnRenameServerLine1;
            btnRenameServer.TextLine2 = Translate.btnRenameServerLine2;
            btnUpdSysMerge.TextLine1 = Translate.btnUpdSysMergeLine1;
            btnUpdSysMerge.TextLine2 = Translate.btnUpdSysMergeLine2;

            krtbAutoRepairDB.Text = Translate.krtbAutoRepairDB;

            krgbAnalizDB.TextLine1 = Translate.krgbAnalizDBLine1;
            krgbAnalizDB.TextLine2 = Translate.krgbAnalizDBLine2;
            krgbNomenclature.TextLine1 = Translate.krgbNomenclature;

            cmsGoodsCode.Text = Translate.cmsGoodsCode;
            cmsPartnersCode.Text = Translate.cmsPartnersCode;
            cmsGoodWeightBarcode.Text = Translate.cmsGoodWeightBarcode;
            cmsGoodNoGroup.Text = Translate.cmsGoodNoGroup;
            cmsGoodNoOperation.Text = Translate.cmsGoodNoOperation;
            cmsGoodStatus.Text = Translate.cmsGoodStatus;
            cmsGoodVatGroup.Text = Translate.cmsGoodVatGroup;
            cmsGoodMeasure.Text = Translate.cmsGoodMeasure;
            cmsDoubleGoods.Text = Translate.cmsDoubleGoods;
            cmsDoublePartners.Text = Translate.cmsDoublePartners;
            cmsDoubleRecipes.Text = Translate.cmsDoubleRecipes;
            cmsRecipesNoIngredients.Text = Translate.cmsRecipesNoIngredients;
            cmsGoodOtherFix.Text = Translate.cmsGoodOtherFix;

            krgbOperation.TextLine1 = Translate.krgbOperation;
            kryptonContextMenuItem6.Text = Translate.kryptonContextMenuItem6;
            kryptonContextMenuItem7.Text = Translate.kryptonContextMenuItem7;

            krgbSystem.TextLine1 = Translate.krgbSystem;
            kryptonContextMenuItem8.Text = Translate.kryptonContextMenuItem8;
            kryptonContextMenuItem9.Text = Translate.kryptonContextMenuItem9;
            kryptonContextMenuItem10.Text = Translate.kryptonContextMenuItem10;

            krgbDataBase.TextLine1 = Translate.krgbDataBase;
            kryptonContextMenuItem11.Text = Translate.kryptonContextMenuItem11;
            kryptonContextMenuItem12.Text = Translate.kryptonContextMenuItem12;
            kryptonContextMenuItem13.Text = Translate.kryptonContextMenuItem13;
            kryptonContextMenuItem14.Text = Translate.kryptonContextMenuItem14;
            krgbBackUp.TextLine1 = Translate.krgbBackUp;

            tsmiExit.Text = Translate.bsamExit;

            kryptonRibbonGroupComboBox2.Text = Translate.kryptonRibbonGroupComboBox2;
            kryptonRibbonGroupComboBox3.Text = Translate.kryptonRibbonGroupComboBox3;

            kryptonRibbonGroupCheckBox1.TextLine1 = Translate.kryptonRibbonGroupCheckBox1Line1;
            kryptonRibbonGroupCheckBox1.TextLine2 = Translate.kryptonRibbonGroupCheckBox1Line2;
        }
        #endregion
    }
}
