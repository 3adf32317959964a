/*
 * Runs a customer-facing window that mirrors the current sale and fills idle time with advertising
 * media. The caller passes a BindingSource of Operation rows and an OperationData object. The grid
 * binds to that source, and OperationData events push the total, the change and a payment image
 * into labels and the QR panel. One of three layouts is built from CurrentSettings_v2.MonitorType.
 * A five-second timer either shows a random picture beside the sale or, when no goods row is
 * current or input has been idle, shows full-screen images or videos from the media folder. Any
 * change of the current row stops video and brings the sale layout back, and column visibility
 * chosen through the header menu is saved to and restored from a JSON file named after the form.
 */
using AForge.Video;
using AForge.Video.DirectShow;
using LormeVan.BusinesLogic;
using LormeVan.Resources;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace LormeVan.TeltaRex.FrontOffice
{
    public class FDisplayClient : Form
    {
        /// <summary>
        /// Picks the random index into the media file list on each timer tick, in both the sale
        /// branch and the idle branch.
        /// </summary>
        private readonly Random rnd = new Random();

        /// <summary>
        /// Supplied and shared by the caller. On each tick its Current item decides whether a sale
        /// is in progress, and its CurrentItemChanged event ends any advertising video.
        /// </summary>
        private readonly BindingSource bsCurrentOperation;


        /// <summary>
        /// Created here but placed into whichever layout Constructor builds. Its columns come from
        /// the bound source and are styled in DesignDataGridView.
        /// </summary>
        private readonly DataGridView dgvCurrentOperation = new DataGridView();

        /// <summary>
        /// Raises the total, change and special-image events handled below; its TotalSum is also
        /// read once after the layout is built.
        /// </summary>
        private readonly OperationData opData;

        /// <summary>
        /// Value label reused by all three layouts; OpData_ChangeTotalSum rewrites its text.
        /// </summary>
        private readonly Label lblTotal = new Label();

        /// <summary>
        /// Shows the change amount sent by ChangeRestSum, formatted with two decimals.
        /// </summary>
        private readonly Label lblRest = new Label();

        /// <summary>
        /// Root of the sale layout, built by one of the Create...Design methods. The timer toggles
        /// its Visible against vspAdvertising to switch between the sale view and full-screen
        /// advertising.
        /// </summary>
        private TableLayoutPanel tlpMain;

        /// <summary>
        /// Created only by the standard and two-column layouts, so it stays null in the simple
        /// layout and the tick checks it before use.
        /// </summary>
        private PictureBox pbAdvertising;

        /// <summary>
        /// Lists only the columns that DesignDataGridView lets the user toggle. Each item's Name
        /// equals a column Name.
        /// </summary>
        private ContextMenuStrip cmsOperations;

        /// <summary>
        /// Owns tMain, so Dispose also disposes the timer through this container.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Fires every 5000 ms once Constructor enables it; each tick chooses the media to show.
        /// </summary>
        private System.Windows.Forms.Timer tMain;

        /// <summary>
        /// Full-screen player docked over the form. It plays videos through VideoSource and shows
        /// still images through BackgroundImage.
        /// </summary>
        private AForge.Controls.VideoSourcePlayer vspAdvertising;

        /// <summary>
        /// Panel holding a header, the QR picture and a caption. It is shown only while
        /// OpData_ChangeSpecialImage receives a non-null image.
        /// </summary>
        private Panel pSpecial;

        private Label lblBottom;

        private PictureBox pbQR;

        private Label lblHeader;

        /// <summary>
        /// Win32 call that fills the struct with the tick count of the last keyboard or mouse input
        /// in the session. The tick uses it for idle detection in FrontMode 3.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetLastInputInfo")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO plii);

        /// <summary>
        /// Index of the media file chosen on the latest tick, always from 0 to the file count minus
        /// one.
        /// </summary>
        private int CurrentMedia { get; set; }

        /// <summary>
        /// Media folder read on every tick. File names are appended to it with no separator, so it
        /// is expected to end with one.
        /// </summary>
        private string PathMedia { get; set; }

        private decimal RestSum { get; set; }

        /// <summary>
        /// The order here matters. InitializeComponent creates the timer, player and QR panel that
        /// Constructor and the handlers use, and Constructor builds the layout that hosts the grid.
        /// The grid is bound before DesignDataGridView and Deserializing walk its columns, and
        /// saved visibility is applied last so it overrides the defaults.
        /// </summary>
        public FDisplayClient (BindingSource bsCurrentOperation, OperationData opData)
        {
            this.bsCurrentOperation = bsCurrentOperation;
            // Any move to another sale row, or a change to the current one, ends a running
            // advertising video and restores the sale layout.
            this.bsCurrentOperation.CurrentItemChanged += bsCurrentOperation_CurrentItemChanged;

            this.opData = opData;
            PathMedia = Paths.GetPathMedia;

            InitializeComponent();
            opData.ChangeRestSum += OpData_ChangeRestSum;
            opData.ChangeTotalSum += OpData_ChangeTotalSum;
            opData.ChangeSpecialImage += OpData_ChangeSpecialImage;
            Constructor();
            dgvCurrentOperation.DataSource = bsCurrentOperation;
            DesignDataGridView();
            Deserializing();
        }

        private void OpData_ChangeSpecialImage (object sender, OperationEventArgs e)
        {
            // Visibility and image are set together, so the panel is shown exactly when an image
            // is present and a null image hides it.
            Action a = new Action (() =>
            {
                pSpecial.Visible = e.SpecialImage != null;
                pbQR.Image = e.SpecialImage;
            });
            // The event may arrive off the UI thread. In that case Invoke runs the update
            // synchronously on the panel's thread; otherwise it runs directly.
            if (pSpecial.InvokeRequired)
            {
                pSpecial.Invoke (a);
                return;
            }
            a ();
        }

        /// <summary>
        /// Builds the layout selected by MonitorType: 0 is standard, 1 is simple and 2 is
        /// two-column. For any other value no layout is built, tlpMain stays unset and the grid is
        /// not placed on the form.
        /// </summary>
        private void Constructor ()
        {
            switch (CurrentSettings_v2.MonitorType)
            {
            case 0:
                CreateStandartDesign ();
                break;
            case 1:
                CreateSimpleDesign ();
                break;
            case 2:
                CreateTwoColumnDesign ();
                break;
            }
            // The timer is started only after the switch, because its tick reads tlpMain and
            // pbAdvertising.
            tMain.Enabled = true;
            // Replaces the zero placeholder set by the layout with the current total; for example,
            // 152.5 is shown as 152.50.
            lblTotal.Text = string.Format ("{0:0.00}", opData.TotalSum);
        }

        /// <summary>
        /// Builds a grid-only layout: a dark top strip holding the total and change caption/value
        /// pairs, flowing left to right, with the grid below it. The strip is 40 pixels plus the
        /// measured font height, for example 60 pixels for a 20-pixel font. No advertising picture
        /// is created here.
        /// </summary>
        private void CreateSimpleDesign ()
        {
            Font font = ConvertString.GetFont (CurrentSettings_v2.MonitorGridFont);
            int sizeFontPixel = GlobalCommon.GetSizeFontPixel (dgvCurrentOperation, font);

            tlpMain = new TableLayoutPanel();
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100f));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add (new RowStyle (SizeType.Absolute, 40 + sizeFontPixel));
            tlpMain.RowStyles.Add (new RowStyle (SizeType.Percent, 100f));

            FlowLayoutPanel flpTopInfo = new FlowLayoutPanel();
            flpTopInfo.Dock = DockStyle.Fill;
            flpTopInfo.Margin = new Padding (0);
            flpTopInfo.BackColor = Color.FromArgb (64, 64, 64);

            Label lblTotalInfo = CreateLabelTotaInfo ();
            // Captions and values in this layout are 20 points larger than the grid font, so a 14
            // pt grid font gives 34 pt labels.
            lblTotalInfo.Font = new Font (font.FontFamily, font.Size + 20f);

            lblTotal.AutoSize = true;
            lblTotal.Dock = DockStyle.Fill;
            lblTotal.Font = font;
            lblTotal.Font = new Font (font.FontFamily, font.Size + 20f, FontStyle.Bold);
            lblTotal.ForeColor = Color.White;
            lblTotal.Margin = new Padding (0);
            lblTotal.Name = "lblTotal";
            lblTotal.Text = string.Format ("{0:F2}", 0);
            lblTotal.TextAlign = ContentAlignment.MiddleRight;

            Label lblRestInfo = CreateLabelRestInfo ();
            lblRestInfo.Font = new Font (font.FontFamily, font.Size + 20f);

            lblRest.AutoSize = true;
            lblRest.BackColor = Color.Transparent;
            lblRest.Dock = DockStyle.Fill;
            lblRest.Font = new Font (font.FontFamily, font.Size + 20f, FontStyle.Bold);
            lblRest.ForeColor = Color.White;
            lblRest.Margin = new Padding (0);
            lblRest.Name = "lblRest";
            lblRest.Text = string.Format ("{0:F2}", 0);
            lblRest.TextAlign = ContentAlignment.MiddleRight;

            Controls.Add (tlpMain);
            tlpMain.Controls.Add (flpTopInfo, 0, 0);
            tlpMain.Controls.Add (dgvCurrentOperation, 0, 1);
            flpTopInfo.Controls.Add (lblTotalInfo);
            flpTopInfo.Controls.Add (lblTotal);
            flpTopInfo.Controls.Add (lblRestInfo);
            flpTopInfo.Controls.Add (lblRest);
        }

        /// <summary>
        /// SizeMode is the MonitorImageSize setting cast straight to PictureBoxSizeMode: 0 is
        /// Normal, 1 StretchImage, 2 AutoSize, 3 CenterImage and 4 Zoom. Each call replaces the
        /// field with a new PictureBox.
        /// </summary>
        private void CreateImageAdvertising ()
        {
            pbAdvertising = new PictureBox()
            {
                SizeMode = (PictureBoxSizeMode)CurrentSettings_v2.MonitorImageSize,
                Dock = DockStyle.Fill,
                Margin = new Padding (0),
                Name = "pbAdvertising"
            };
        }

        /// <summary>
        /// Returns a fresh caption label for the total. Every layout then replaces the font set
        /// here with one derived from the grid font.
        /// </summary>
        private Label CreateLabelTotaInfo ()
        {
            return new Label()
            {
                AutoSize = true,
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill,
                Font = new Font ("Century Gothic", 9.75f, FontStyle.Bold, GraphicsUnit.Point,
                204),
                ForeColor = Color.DarkOrange,
                Location = new Point (0, 0),
                Margin = new Padding (0),
                Name = "lblTotalInfo",
                Size = new Size (196, 16),
                TabIndex = 0,
                Text = "ИТОГО",
                TextAlign = ContentAlignment.MiddleRight
            };
        }

        /// <summary>
        /// Same as the total caption but for the change amount. Its 3-pixel left margin separates
        /// it from the total value in the flow layout.
        /// </summary>
        private Label CreateLabelRestInfo ()
        {
            return new Label()
            {
                AutoSize = true,
                Dock = DockStyle.Fill,
                Font = new Font ("Century Gothic", 9.75f, FontStyle.Bold, GraphicsUnit.Point,
                204),
                ForeColor = Color.DarkOrange,
                Margin = new Padding (3, 0, 0, 0),
                Name = "lblRestInfo",
                Text = "СДАЧА",
                TextAlign = ContentAlignment.MiddleRight
            };
        }

        /// <summary>
        /// Builds the default layout. The top 30 percent is split into the advertising picture (75
        /// percent of the width) and a totals column (25 percent), and the grid fills the lower 70
        /// percent. The totals column stacks caption, total, caption and change in fixed-height
        /// rows sized from the grid font, and a fifth row takes the remaining space.
        /// </summary>
        private void CreateStandartDesign ()
        {
            Font font = ConvertString.GetFont (CurrentSettings_v2.MonitorGridFont);
            int sizeFontPixel = GlobalCommon.GetSizeFontPixel (dgvCurrentOperation, font);

            tlpMain = new TableLayoutPanel();
            tlpMain.ColumnCount = 1;
            tlpMain.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100f));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add (new RowStyle (SizeType.Percent, 30f));
            tlpMain.RowStyles.Add (new RowStyle (SizeType.Percent, 70f));

            TableLayoutPanel tlpTopInfo = new TableLayoutPanel();
            tlpTopInfo.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tlpTopInfo.ColumnCount = 2;
            tlpTopInfo.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 75f));
            tlpTopInfo.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 25f));
            tlpTopInfo.Dock = DockStyle.Fill;
            tlpTopInfo.Margin = new Padding (0);
            tlpTopInfo.Name = "tlpTopInfo";
            tlpTopInfo.RowCount = 1;
            tlpTopInfo.RowStyles.Add (new RowStyle (SizeType.Percent, 100f));

            TableLayoutPanel tlpInfoTotal = new TableLayoutPanel();
            tlpInfoTotal.BackColor = Color.FromArgb (64, 64, 64);
            tlpInfoTotal.ColumnCount = 1;
            tlpInfoTotal.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100f));
            tlpInfoTotal.Dock = DockStyle.Fill;
            tlpInfoTotal.Margin = new Padding (0);
            tlpInfoTotal.Name = "tlpInfoTotal";
            tlpInfoTotal.RowCount = 5;
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Absolute, sizeFontPixel));
            // Value rows get 15 more pixels than caption rows to fit their larger bold font.
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Absolute, 15 + sizeFontPixel));
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Absolute, sizeFontPixel));
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Absolute, 15 + sizeFontPixel));
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Percent, 100f));

            Label lblTotalInfo = CreateLabelTotaInfo ();
            // Captions keep the grid font size up to 20 pt and shrink by 10 points above that: 18
            // pt stays 18, while 26 pt becomes 16.
            lblTotalInfo.Font = new Font (font.FontFamily, font.Size <= 20f ? font.Size : font.Size - 10f);

            lblTotal.AutoSize = true;
            lblTotal.Dock = DockStyle.Fill;
            // Values are 10 points above the grid font, so 16 pt gives 26 pt.
            lblTotal.Font = new Font (font.FontFamily, font.Size + 10f, FontStyle.Bold);
            lblTotal.ForeColor = Color.White;
            lblTotal.Margin = new Padding (0);
            lblTotal.Name = "lblTotal";
            lblTotal.Text = string.Format ("{0:F2}", 0);
            lblTotal.TextAlign = ContentAlignment.MiddleRight;

            Label lblRestInfo = CreateLabelRestInfo ();
            lblRestInfo.Font = new Font (font.FontFamily, font.Size <= 20f ? font.Size : font.Size - 10f);

            lblRest.AutoSize = true;
            lblRest.BackColor = Color.Transparent;
            lblRest.Dock = DockStyle.Fill;
            lblRest.Font = new Font (font.FontFamily, font.Size + 10f, FontStyle.Bold);
            lblRest.ForeColor = Color.White;
            lblRest.Margin = new Padding (0);
            lblRest.Name = "lblRest";
            lblRest.Text = string.Format ("{0:F2}", 0);
            lblRest.TextAlign = ContentAlignment.MiddleRight;

            // Must run before pbAdvertising is placed into the top panel below.
            CreateImageAdvertising ();

            Controls.Add (tlpMain);
            tlpMain.Controls.Add (tlpTopInfo, 0, 0);
            tlpMain.Controls.Add (dgvCurrentOperation, 0, 1);

            tlpTopInfo.Controls.Add (pbAdvertising, 0, 0);
            tlpTopInfo.Controls.Add (tlpInfoTotal, 1, 0);

            tlpInfoTotal.Controls.Add (lblTotalInfo, 0, 0);
            tlpInfoTotal.Controls.Add (lblTotal, 0, 1);
            tlpInfoTotal.Controls.Add (lblRestInfo, 0, 2);
            tlpInfoTotal.Controls.Add (lblRest, 0, 3);
        }

        /// <summary>
        /// Builds a side-by-side layout. The advertising picture spans both rows of the left
        /// column, and the right column holds a 132-pixel totals strip above the grid.
        /// MonitorGridSize is the right column's width in percent, so 35 gives 65 percent to the
        /// picture and 35 percent to the grid.
        /// </summary>
        private void CreateTwoColumnDesign ()
        {
            Font font = ConvertString.GetFont (CurrentSettings_v2.MonitorGridFont);
            int sizeFontPixel = GlobalCommon.GetSizeFontPixel (dgvCurrentOperation, font);

            tlpMain = new TableLayoutPanel();
            tlpMain.ColumnCount = 2;
            tlpMain.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 100f - CurrentSettings_v2.MonitorGridSize));
            tlpMain.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, CurrentSettings_v2.MonitorGridSize));
            tlpMain.Dock = DockStyle.Fill;
            tlpMain.Name = "tlpMain";
            tlpMain.RowCount = 2;
            tlpMain.RowStyles.Add (new RowStyle (SizeType.Absolute, 132f));
            tlpMain.RowStyles.Add (new RowStyle (SizeType.Percent, 100f));

            TableLayoutPanel tlpInfoTotal = new TableLayoutPanel();
            tlpInfoTotal.BackColor = Color.FromArgb (64, 64, 64);
            tlpInfoTotal.ColumnCount = 2;
            tlpInfoTotal.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50f));
            tlpInfoTotal.ColumnStyles.Add (new ColumnStyle (SizeType.Percent, 50f));
            tlpInfoTotal.Dock = DockStyle.Fill;
            tlpInfoTotal.Margin = new Padding (0);
            // The 10-pixel top padding moves the caption row down inside the 132-pixel strip.
            tlpInfoTotal.Padding = new Padding (0, 10, 0, 0);
            tlpInfoTotal.Name = "tlpInfoTotal";
            tlpInfoTotal.RowCount = 2;
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Absolute, sizeFontPixel));
            tlpInfoTotal.RowStyles.Add (new RowStyle (SizeType.Percent, 100f));

            Label lblTotalInfo = CreateLabelTotaInfo ();
            // Captions are 5 points below the grid font and values 15 points above, so a 16 pt
            // font gives 11 pt captions and 31 pt values.
            lblTotalInfo.Font = new Font (font.FontFamily, font.Size - 5f);

            lblTotal.AutoSize = true;
            lblTotal.Dock = DockStyle.Fill;
            lblTotal.Font = new Font (font.FontFamily, font.Size + 15f, FontStyle.Bold);
            lblTotal.ForeColor = Color.White;
            lblTotal.Margin = new Padding (0);
            lblTotal.Name = "lblTotal";
            lblTotal.Text = string.Format ("{0:F2}", 0);
            lblTotal.TextAlign = ContentAlignment.MiddleRight;

            Label lblRestInfo = CreateLabelRestInfo ();
            lblRestInfo.Font = new Font (font.FontFamily, font.Size - 5f);

            lblRest.AutoSize = true;
            lblRest.BackColor = Color.Transparent;
            lblRest.Dock = DockStyle.Fill;
            lblRest.Font = new Font (font.FontFamily, font.Size + 15f, FontStyle.Bold);
            lblRest.ForeColor = Color.White;
            lblRest.Margin = new Padding (0);
            lblRest.Name = "lblRest";
            lblRest.Text = string.Format ("{0:F2}", 0);
            lblRest.TextAlign = ContentAlignment.MiddleRight;

            CreateImageAdvertising ();

            Controls.Add (tlpMain);
            tlpMain.Controls.Add (pbAdvertising, 0, 0);
            // Spanning both rows lets the picture run the full height of the form on the left.
            tlpMain.SetRowSpan (pbAdvertising, 2);
            tlpMain.Controls.Add (tlpInfoTotal, 1, 0);

            tlpInfoTotal.Controls.Add (lblTotalInfo, 0, 0);
            tlpInfoTotal.Controls.Add (lblTotal, 0, 1);
            tlpInfoTotal.Controls.Add (lblRestInfo, 1, 0);
            tlpInfoTotal.Controls.Add (lblRest, 1, 1);

            tlpMain.Controls.Add (dgvCurrentOperation, 1, 1);
        }

        /// <summary>
        /// Writes the change amount with two decimals using the current culture's separator; for
        /// example, 7.5 becomes 7.50.
        /// </summary>
        private void OpData_ChangeRestSum (object sender, OperationEventArgs e)
        {
            lblRest.Text = string.Format ("{0:0.00}", e.Sum);
        }

        /// <summary>
        /// Writes the sale total in the same two-decimal format as the change.
        /// </summary>
        private void OpData_ChangeTotalSum (object sender, OperationEventArgs e)
        {
            lblTotal.Text = string.Format ("{0:0.00}", (object)e.Sum);
        }

        /// <summary>
        /// Fires on every change of the current row or of its values, and each one returns the
        /// screen from full-screen media to the sale layout.
        /// </summary>
        private void bsCurrentOperation_CurrentItemChanged (object sender, EventArgs e)
        {
            CloseCurrentVideoSource ();
        }

        /// <summary>
        /// Saves one entry per grid column, holding its name and current visibility, as indented
        /// JSON. The file is named after the form's Name, so it is FDisplayClient.json in the
        /// common serialization folder. The whole file is rewritten each time, and any failure is
        /// logged while the on-screen state stays as it is.
        /// </summary>
        private void Serializing ()
        {
            try
            {
                string path = Paths.GetPathCommonSerialization + Name + ".json";
                SerializationData sd = new SerializationData()
                {
                    FormDisplayClient = new FormDisplayClient()
                    {
                        GridHeaderMenu = new List<DictMenu>()
                    }
                };
                foreach (DataGridViewColumn column in dgvCurrentOperation.Columns)
                    sd.FormDisplayClient.GridHeaderMenu.Add (new DictMenu() {
                        Name = column.Name,
                        Checked = column.Visible
                    });

                string script = JsonConvert.SerializeObject (sd, Formatting.Indented);
                File.WriteAllText (path, script);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка сериализации формы " + Text, ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Reads the file written by Serializing and applies the saved visibility to columns that
        /// still exist. A missing file or a null JSON result leaves the defaults from
        /// DesignDataGridView. Other failures, such as malformed JSON, are logged.
        /// </summary>
        private void Deserializing ()
        {
            try
            {
                string path = Paths.GetPathCommonSerialization + Name + ".json";
                FileInfo fiFile = new FileInfo (path);
                if (!fiFile.Exists)
                    return;

                SerializationData sd = JsonConvert.DeserializeObject<SerializationData> (File.ReadAllText (path));
                if (sd == null)
                    return;
                foreach (DictMenu dictMenu in sd.FormDisplayClient.GridHeaderMenu)
                {
                    // Lookup by name returns null for a saved column absent from the current data
                    // source, so stale entries are skipped.
                    if (dgvCurrentOperation.Columns[dictMenu.Name] != null)
                        dgvCurrentOperation.Columns[dictMenu.Name].Visible = dictMenu.Checked;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка десериализации формы в " + Text, ELogStatus.Error, false, true);
            }
        }

        /// <summary>
        /// Sets header text, order, format and default visibility for each column of the bound
        /// Operation rows, and builds the header context menu. In the switch, break falls through
        /// to menu creation while continue skips it. Only Code, AttributeValue, Quantity and
        /// Discount can therefore be toggled by the user, and columns not named in the switch are
        /// hidden. The grid-wide styling after the loop uses the same MonitorGridFont as the
        /// layouts.
        /// </summary>
        private void DesignDataGridView ()
        {
            cmsOperations = new ContextMenuStrip();
            cmsOperations.Opening += cmsVisibleColumnDataGridView_Opening;

            dgvCurrentOperation.ColumnHeaderMouseClick += dgvOperation_ColumnHeaderMouseClick;

            foreach (DataGridViewColumn dataGridViewColumn in dgvCurrentOperation.Columns)
            {
                // Header text is looked up by the key "str" plus the column name, for example
                // strQuantity. Some cases below replace it with the "_short" key.
                dataGridViewColumn.HeaderText = Translate.GetString (string.Format ("str{0}",
                    dataGridViewColumn.Name), COUNTRY.Россия);
                switch (dataGridViewColumn.Name)
                {
                case nameof (Operation.Code):
                    dataGridViewColumn.DisplayIndex = 0;
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Width = 70;
                    break;
                
                case nameof (Operation.DisplayName):
                    dataGridViewColumn.DisplayIndex = 1;
                    dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    continue;
                
                case nameof (Operation.AttributeValue):
                    dataGridViewColumn.DisplayIndex = 2;
                    dataGridViewColumn.HeaderText = Translate.GetString (string.Format ("str{0}_short",
                        dataGridViewColumn.Name), COUNTRY.Россия);
                    dataGridViewColumn.Visible = false;
                    dataGridViewColumn.Width = 100;
                    break;
                
                case nameof (Operation.Quantity):
                    dataGridViewColumn.DisplayIndex = 3;
                    dataGridViewColumn.HeaderText = Translate.GetString (string.Format ("str{0}_short",
                        dataGridViewColumn.Name), COUNTRY.Россия);
                    // N3 shows quantities with three decimals, so 1.5 appears as 1.500. With
                    // NullValue set to null, null cells display nothing.
                    dataGridViewColumn.DefaultCellStyle.Format = "N3";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    break;
                
                case nameof (Operation.VatIn):
                    dataGridViewColumn.DisplayIndex = 4;
                    dataGridViewColumn.DefaultCellStyle.Format = "N3";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.Visible = false;
                    continue;
                
                case nameof (Operation.VatOut):
                    dataGridViewColumn.DisplayIndex = 5;
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.Visible = false;
                    continue;
                
                case nameof (Operation.PriceIn):
                    dataGridViewColumn.DisplayIndex = 6;
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.Visible = false;
                    continue;
                
                case nameof (Operation.PriceInNotEdit):
                    dataGridViewColumn.DisplayIndex = 7;
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.Visible = false;
                    continue;
                
                case nameof (Operation.PriceOut):
                    dataGridViewColumn.DisplayIndex = 8;
                    dataGridViewColumn.HeaderText = Translate.GetString (string.Format ("str{0}_short",
                        dataGridViewColumn.Name), COUNTRY.Россия);
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    continue;
                
                case nameof (Operation.PriceOutNotEdit):
                    dataGridViewColumn.DisplayIndex = 9;
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.Visible = false;
                    continue;
                
                case nameof (Operation.Discount):
                    dataGridViewColumn.DisplayIndex = 10;
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewColumn.Visible = true;
                    dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    break;

                // GoodTotal gets formatting but no DisplayIndex, and because it ends in continue
                // it never appears in the menu.
                case nameof (Operation.GoodTotal):
                    dataGridViewColumn.DefaultCellStyle.Format = "N2";
                    dataGridViewColumn.DefaultCellStyle.NullValue = null;
                    dataGridViewColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    dataGridViewColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                    continue;
                
                default:
                    dataGridViewColumn.Visible = false;
                    continue;
                }
                // Items.Add(string) returns a ToolStripMenuItem. Naming it after the column lets
                // the click and opening handlers find the column by the item's Name.
                cmsOperations.Items.Add (dataGridViewColumn.Name).Name = dataGridViewColumn.Name;
                cmsOperations.Items[dataGridViewColumn.Name].Click += cmsVisibleColumnDataGridView_Click;
                // The shown text is the translated header, not the column name.
                cmsOperations.Items[dataGridViewColumn.Name].Text = dataGridViewColumn.HeaderText;
            }
            // The grid font's pixel height sets both header and row height at 14 plus that height,
            // for example 34 pixels for a 20-pixel font.
            int sizeFontPixel = GlobalCommon.GetSizeFontPixel (dgvCurrentOperation, ConvertString.GetFont (CurrentSettings_v2.MonitorGridFont));

            dgvCurrentOperation.Name = "dgvOperation";
            dgvCurrentOperation.AllowUserToAddRows = false;
            dgvCurrentOperation.AllowUserToDeleteRows = false;
            dgvCurrentOperation.AllowUserToResizeColumns = false;
            dgvCurrentOperation.AllowUserToResizeRows = false;
            dgvCurrentOperation.BorderStyle = BorderStyle.None;
            dgvCurrentOperation.RowHeadersWidth = 28;
            // The grid is display-only: the customer cannot edit, add, delete or resize anything.
            dgvCurrentOperation.ReadOnly = true;
            dgvCurrentOperation.Dock = DockStyle.Fill;
            dgvCurrentOperation.RowHeadersVisible = false;
            dgvCurrentOperation.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCurrentOperation.ScrollBars = ScrollBars.Vertical;
            dgvCurrentOperation.DefaultCellStyle.SelectionBackColor = Color.BurlyWood;
            dgvCurrentOperation.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgvCurrentOperation.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dgvCurrentOperation.ColumnHeadersDefaultCellStyle.Font = ConvertString.GetFont (CurrentSettings_v2.MonitorGridFont);
            dgvCurrentOperation.DefaultCellStyle.Font = dgvCurrentOperation.ColumnHeadersDefaultCellStyle.Font;
            dgvCurrentOperation.ColumnHeadersHeight = 14 + sizeFontPixel;
            dgvCurrentOperation.RowTemplate.Height = dgvCurrentOperation.ColumnHeadersHeight;
        }

        /// <summary>
        /// Flips the visibility of the column whose name matches the clicked item, then saves the
        /// whole column set at once so the choice is restored by Deserializing on the next start.
        /// </summary>
        private void cmsVisibleColumnDataGridView_Click (object sender, EventArgs e)
        {
            dgvCurrentOperation.Columns[(sender as ToolStripMenuItem).Name].Visible =
                !dgvCurrentOperation.Columns[(sender as ToolStripMenuItem).Name].Visible;
            Serializing ();
        }

        /// <summary>
        /// Refreshes each check mark from the grid before the menu opens, so the marks match
        /// visibility set elsewhere, for example by Deserializing.
        /// </summary>
        private void cmsVisibleColumnDataGridView_Opening (object sender, CancelEventArgs e)
        {
            foreach (ToolStripMenuItem columnName in cmsOperations.Items)
            {
                columnName.Checked = dgvCurrentOperation.Columns[columnName.Name].Visible;
            }
        }

        /// <summary>
        /// Only a right click on a column header opens the menu, at the cursor's screen position.
        /// </summary>
        private void dgvOperation_ColumnHeaderMouseClick (object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                cmsOperations.Show (MousePosition);
            }
        }

        /// <summary>
        /// Plays a file through AForge's FileVideoSource. If the player is already running the call
        /// does nothing, so the current video keeps playing and the new file is not started.
        /// </summary>
        private void OpenVideoSource (string source)
        {
            if (vspAdvertising.IsRunning)
                return;
            IVideoSource video = new FileVideoSource(source);
            vspAdvertising.VideoSource = video;
            vspAdvertising.Start ();
        }

        /// <summary>
        /// Returns to the sale layout and stops any video. The player is first signalled to stop,
        /// then polled every 100 ms up to 30 times, and forced to Stop if it is still running. The
        /// polling blocks the calling thread while it waits.
        /// </summary>
        private void CloseCurrentVideoSource ()
        {
            tlpMain.Visible = true;
            vspAdvertising.Visible = false;

            // With no video source there is nothing to stop, so only the visibility switch above
            // happens. A still image set as BackgroundImage stays assigned but hidden.
            if (vspAdvertising.VideoSource != null)
            {
                vspAdvertising.SignalToStop();
                // wait ~ 3 seconds
                for (int i = 0; i < 30; i++)
                {
                    if (!vspAdvertising.IsRunning)
                        break;
                    Thread.Sleep (100);
                }

                if (vspAdvertising.IsRunning)
                    vspAdvertising.Stop ();

                // Clearing the source makes later calls skip this stop block until a new video is
                // opened.
                tMain.Enabled = true;
                vspAdvertising.VideoSource = null;
            }
        }

        /// <summary>
        /// Every 5 seconds chooses between two modes. While a sale is active, meaning a current row
        /// with non-zero GoodID and, in FrontMode 3, input within the last minute, it hides any
        /// full-screen media and puts a random picture into pbAdvertising. Otherwise it picks a
        /// random image or video, excluding "small_" files, and shows it full-screen over the sale
        /// layout. Errors such as a missing media folder or an unreadable image are logged as
        /// warnings and end the tick.
        /// </summary>
        private void tMain_Tick (object sender, EventArgs e)
        {
            try
            {
                bool clntNoActivity = false;
                // Idle detection applies only when FrontMode is 3. In other modes a sale row alone
                // decides the branch.
                if (CurrentSettings_v2.FrontMode == 3)
                {
                    // Boot time is now minus the tick count, and adding dwTime, the tick count at
                    // the last input, gives that input's wall-clock time. For example, TickCount
                    // 1,000,000 and dwTime 930,000 put the last input 70,000 ms ago. That reaches
                    // the 60,000 ms limit and counts as no activity.
                    DateTime uptime = DateTime.UtcNow.AddMilliseconds(-Environment.TickCount);
                    LASTINPUTINFO lastInPut = new LASTINPUTINFO() { cbSize = (uint)Marshal.SizeOf(typeof(LASTINPUTINFO)) };
                    GetLastInputInfo(ref lastInPut);
                    DateTime lastInputTime = uptime.AddMilliseconds((double)lastInPut.dwTime);
                    TimeSpan tsFinish = DateTime.UtcNow.Subtract(lastInputTime);

                    if (tsFinish.TotalMilliseconds >= 60000)
                        clntNoActivity = true;
                }

                // Count is checked first so that Current can be cast safely. A current row with
                // GoodID 0 sends the screen to the full-screen branch.
                if (!clntNoActivity && bsCurrentOperation.Count >= 1 && ((Operation)bsCurrentOperation.Current).GoodID != 0)
                {
                    //1. Показываем картинку рядом с продажей
                    if (!tlpMain.Visible)
                        CloseCurrentVideoSource ();
                    // This list also includes small_ files, so a thumbnail can be picked directly.
                    // The prefix test below then uses its name as it is, with no second prefix
                    // added.
                    List<string> allMediaFiles = Directory.GetFiles(PathMedia)
                        .Where(f => f.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                                    f.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) ||
                                    f.EndsWith(".png", StringComparison.OrdinalIgnoreCase)
                        ).ToList(); //Только картинки


                    if (allMediaFiles.Count == 0)
                        return;

                    // Next(n) returns 0 to n-1, for example 0 to 4 for five files.
                    CurrentMedia = rnd.Next(allMediaFiles.Count);
                    if (CurrentMedia > allMediaFiles.Count)
                        return;

                    FileInfo fiFile = new FileInfo (allMediaFiles[CurrentMedia]);
                    if (!fiFile.Exists)
                        return;
                    // Проверяем есть ли маленькая картинка
                    string fileName = fiFile.Name;
                    // For a picked promo.jpg, the thumbnail looked for is small_promo.jpg in the
                    // same folder. If it is missing, the full-size file is loaded instead.
                    string smallFileName = fileName.StartsWith("small_") ? fileName : "small_" + fileName;
                    string pathSmallImage = PathMedia + smallFileName;
                    FileInfo fiSmallImage = new FileInfo(pathSmallImage);

                    // In the simple layout pbAdvertising is never created, so this branch only
                    // picks a file and shows nothing.
                    if (pbAdvertising != null)
                    {
                        // The previous bitmap is disposed before it is replaced, so each tick
                        // releases the old image and the file it was loaded from.
                        if (pbAdvertising.Image != null)
                        {
                            pbAdvertising.Image.Dispose();
                            pbAdvertising.Image = null;
                        }
                        // Маленькая картинка, если есть, иначе исходная
                        pbAdvertising.Image = fiSmallImage.Exists ? new Bitmap(pathSmallImage, true) :
                            new Bitmap(fiFile.FullName, true);
                    }
                        
                    
                }
                else
                {
                    //2. Отображение медиа материалов
                    List<string> allMediaFiles = Directory.GetFiles(PathMedia)
                        .Where(f => !f.Contains("small_") && (
                                        f.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                                        f.EndsWith(".jpeg", StringComparison.OrdinalIgnoreCase) ||
                                        f.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
                                        f.EndsWith(".avi", StringComparison.OrdinalIgnoreCase) ||
                                        f.EndsWith(".wmv", StringComparison.OrdinalIgnoreCase))
                        ).ToList();

                    // With no usable media the tick returns and whatever is on screen stays.
                    if (allMediaFiles.Count == 0)
                        return;

                    CurrentMedia = rnd.Next(allMediaFiles.Count);
                    if (CurrentMedia > allMediaFiles.Count)
                        return;

                    // Clears the previous still image first, so a video starts over the player's
                    // plain black background.
                    if (vspAdvertising.BackgroundImage != null)
                    {
                        vspAdvertising.BackgroundImage.Dispose();
                        vspAdvertising.BackgroundImage = null;
                    }

                    FileInfo fiFile = new FileInfo (allMediaFiles[CurrentMedia]);
                    // The extension picks the display path. ToLower makes .JPG or .Jpg match these
                    // lowercase cases, matching the case-insensitive filter above.
                    switch (fiFile.Extension.ToLower())
                    {
                    case ".avi":
                    case ".wmv":
                        // If a video is still running, OpenVideoSource keeps it playing and
                        // ignores this file, but the player is still brought to the front.
                        OpenVideoSource (allMediaFiles[CurrentMedia]);
                        tlpMain.Visible = false;
                        vspAdvertising.Visible = true;
                        break;
                    case ".jpg":
                    case ".png":
                    case ".jpeg":
                        if (vspAdvertising.BackgroundImage != null)
                        {
                            vspAdvertising.BackgroundImage.Dispose ();
                            vspAdvertising.BackgroundImage = null;
                        }

                        // Zoom fits the whole picture into the player while keeping its aspect
                        // ratio.
                        vspAdvertising.BackgroundImageLayout = ImageLayout.Zoom;
                        vspAdvertising.BackgroundImage = new Bitmap (allMediaFiles[CurrentMedia], true);

                        tlpMain.Visible = false;
                        vspAdvertising.Visible = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Ошибка при обработке медиа материалов на втором экране",
                    ELogStatus.Warning, false, false);
            }
        }

        /// <summary>
        /// Stops any running video and its background reading before the window closes.
        /// </summary>
        private void FDisplayClient_FormClosing (object sender, FormClosingEventArgs e)
        {
            CloseCurrentVideoSource ();
        }

        /// <summary>
        /// The window opens maximized on whichever screen it is placed.
        /// </summary>
        private void FDisplayClient_Load (object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// components holds the timer. The layouts and other child controls built at runtime are
        /// disposed through the form's control tree by base.Dispose.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            if (disposing && components != null)
                components.Dispose ();
            base.Dispose (disposing);
        }

        /// <summary>
        /// Creates the controls that every layout shares. pSpecial and vspAdvertising are added
        /// before Constructor adds tlpMain, which puts them ahead in the z-order. The QR panel
        /// therefore covers everything, and the player covers the sale layout when visible.
        /// </summary>
        private void InitializeComponent ()
        {
            components = new System.ComponentModel.Container ();
            ComponentResourceManager resources = new ComponentResourceManager (typeof (FDisplayClient));
            tMain = new System.Windows.Forms.Timer (components);
            vspAdvertising = new AForge.Controls.VideoSourcePlayer ();
            pSpecial = new System.Windows.Forms.Panel ();
            lblBottom = new System.Windows.Forms.Label ();
            pbQR = new System.Windows.Forms.PictureBox ();
            lblHeader = new System.Windows.Forms.Label ();
            pSpecial.SuspendLayout ();
            ((System.ComponentModel.ISupportInitialize)(pbQR)).BeginInit ();
            SuspendLayout ();
            // 
            // tMain
            // 
            tMain.Interval = 5000;
            // The timer is left disabled here; Constructor enables it once a layout exists.
            tMain.Tick += tMain_Tick;
            // 
            // vspAdvertising
            // 
            vspAdvertising.BackColor = Color.Black;
            vspAdvertising.Dock = DockStyle.Fill;
            vspAdvertising.Location = new Point (0, 0);
            vspAdvertising.Name = "vspAdvertising";
            vspAdvertising.Size = new Size (784, 541);
            vspAdvertising.TabIndex = 25;
            vspAdvertising.VideoSource = null;
            // Starts hidden; the tick shows it only in full-screen mode.
            vspAdvertising.Visible = false;
            // 
            // pSpecial
            // 
            pSpecial.Anchor = AnchorStyles.Top | AnchorStyles.Bottom;
            pSpecial.BackColor = Color.WhiteSmoke;
            pSpecial.Controls.Add (lblBottom);
            pSpecial.Controls.Add (pbQR);
            pSpecial.Controls.Add (lblHeader);
            pSpecial.Location = new Point (177, 0);
            pSpecial.Name = "pSpecial";
            pSpecial.Padding = new Padding (2);
            pSpecial.Size = new Size (416, 541);
            pSpecial.TabIndex = 26;
            // Stays hidden until a special image arrives through OpData_ChangeSpecialImage.
            pSpecial.Visible = false;
            // 
            // lblBottom
            // 
            lblBottom.BackColor = Color.Gray;
            lblBottom.BorderStyle = BorderStyle.FixedSingle;
            lblBottom.Dock = DockStyle.Bottom;
            lblBottom.Font = new Font ("Century Gothic", 15.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblBottom.ForeColor = Color.White;
            lblBottom.Location = new Point (2, 475);
            lblBottom.Name = "lblBottom";
            lblBottom.Size = new Size (412, 64);
            lblBottom.TabIndex = 2;
            lblBottom.Text = "Сканируйте QR в приложение вашего банка";
            lblBottom.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pbQR
            // 
            pbQR.Anchor = AnchorStyles.None;
            pbQR.BorderStyle = BorderStyle.FixedSingle;
            pbQR.Location = new Point (34, 94);
            pbQR.Name = "pbQR";
            pbQR.Size = new Size (353, 353);
            pbQR.SizeMode = PictureBoxSizeMode.Zoom;
            pbQR.TabIndex = 1;
            pbQR.TabStop = false;
            // 
            // lblHeader
            // 
            lblHeader.BackColor = Color.YellowGreen;
            lblHeader.Dock = DockStyle.Top;
            lblHeader.Font = new Font ("Century Gothic", 27.75F, FontStyle.Regular, GraphicsUnit.Point, 204);
            lblHeader.ForeColor = Color.White;
            lblHeader.Image = GlobalResources.sbp64_logo;
            lblHeader.ImageAlign = ContentAlignment.MiddleRight;
            lblHeader.Location = new Point (2, 2);
            lblHeader.Name = "lblHeader";
            lblHeader.Size = new Size (412, 64);
            lblHeader.TabIndex = 0;
            lblHeader.Text = "СБП";
            lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FDisplayClient
            // 
            AutoScaleDimensions = new SizeF (6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size (784, 541);
            Controls.Add (pSpecial);
            Controls.Add (vspAdvertising);
            Name = "FDisplayClient";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Дисплей покупателя";
            FormClosing += FDisplayClient_FormClosing;
            Load += FDisplayClient_Load;
            pSpecial.ResumeLayout (false);
            ((System.ComponentModel.ISupportInitialize)(pbQR)).EndInit ();
            ResumeLayout (false);

        }

        /// <summary>
        /// The tick fills cbSize with Marshal.SizeOf before each call. The default sequential
        /// layout of this struct lines up its two fields with the native structure.
        /// </summary>
        private struct LASTINPUTINFO
        {
            /// <summary>
            /// The size of the structure, in bytes.
            /// </summary>
            public uint cbSize;

            /// <summary>
            /// The tick count when the last input event was received.
            /// </summary>
            public int dwTime;
        }
    }
}
