/*
 * Builds the filter input controls of the report preview form, keeps linked date fields in step,
 * and hosts the finished report. Each Create method makes one kind of control, places it in
 * tlpFilters at the given row and, when it completes, appends rows to bsVariables pairing a
 * control name with the filter Index, so control names and variable names must match. The quarter
 * filter gets its own nested panel, and its handlers find sibling controls through the sender's
 * Parent instead of through fields. Combo lists come from filter data, business lists or a SQL
 * query. The remaining members pass preview commands to a hosted FPreviewFastReport, toggle the
 * collapsed filter pane and rebuild the report on Apply.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using System.Linq;
using FastReport.Preview;
using System.Linq.Dynamic.Core;
using System.Drawing;

namespace LormeVan.UI.Reports
{
    /// <summary>
    /// Класс по формированию отчетов в программе
    /// </summary>
    public partial class FReportPreview_v2 : Form
    {
        #region CreateFilter

        /// <summary>
        /// Создает фильтр типа год-квартал
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="row"></param>
        /// <param name="Index"></param>
        private void CreateKvartalBox(TemplateFilters filter, int row, int Index)
        {
            // Four equal columns and four equal rows hold, from top: the label and year combo, the
            // four quarter buttons, the start picker row and the end picker row.
            var tlpDates                           = new TableLayoutPanel();
            tlpDates.Name                          = filter.Name;
            tlpDates.Dock                          = DockStyle.Fill;
            tlpDates.Margin                        = new Padding(0);
            tlpDates.Padding                       = new Padding(0);
            tlpDates.ColumnCount                   = 4;
            tlpDates.RowCount                      = 4;
            tlpDates.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpDates.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpDates.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpDates.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tlpDates.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tlpDates.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tlpDates.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));
            tlpDates.RowStyles.Add(new RowStyle(SizeType.Percent, 25F));

            Label label                            = new Label();
            label.Text                             = "Год и квартал";

            tlpDates.Controls.Add(label, 0, 0);
            tlpDates.SetColumnSpan(label, 2);

            // The year combo is bound to a plain list of ints, so SelectedItem is an int, which
            // both year handlers cast directly.
            cbFilterValue                          = new ComboBox();
            cbFilterValue.DropDownStyle            = ComboBoxStyle.DropDownList;
            cbFilterValue.Dock                     = DockStyle.Fill;
            cbFilterValue.Name                     = filter.Name;
            cbFilterValue.DisplayMember            = "Name";
            cbFilterValue.ValueMember              = "Value";
            var bsYear                             = new BindingSource();
            // Offers only the current year and the two before it, newest first.
            List<int> lsYear                       = new List<int>();
            lsYear.Add(DateTime.Now.Year);
            lsYear.Add(DateTime.Now.Year - 1);
            lsYear.Add(DateTime.Now.Year - 2);
            bsYear.DataSource                      = lsYear;
            cbFilterValue.DataSource               = bsYear;
            cbFilterValue.Margin                   = new Padding(0);
            // Changing the year moves both pickers in this panel to the chosen year while keeping
            // their month and day.
            cbFilterValue.DropDownClosed          += CbFilterYearValue_DropDownClosed;
            tlpDates.Controls.Add(cbFilterValue, 1, 0);
            tlpDates.SetColumnSpan(cbFilterValue, 2);

            Button btn1                            = new Button();
            btn1.FlatStyle                         = FlatStyle.Flat;
            btn1.Dock                              = DockStyle.Fill;
            // The Tag holds the quarter number 1 to 4 that Btn_Click switches on.
            btn1.Tag                               = 1;
            btn1.Text                              = "1 кв";
            btn1.Margin                            = new Padding(0);
            btn1.Padding                           = new Padding(0);
            btn1.Click                            += Btn_Click;
            tlpDates.Controls.Add(btn1, 0, 1);

            Button btn2                            = new Button();
            btn2.FlatStyle                         = FlatStyle.Flat;
            btn2.Dock                              = DockStyle.Fill;
            btn2.Tag                               = 2;
            btn2.Text                              = "2 кв";
            btn2.Click                            += Btn_Click;
            btn2.Margin                            = new Padding(0);
            btn2.Padding                           = new Padding(0);
            tlpDates.Controls.Add(btn2, 1, 1);

            Button btn3                            = new Button();
            btn3.FlatStyle                         = FlatStyle.Flat;
            btn3.Dock                              = DockStyle.Fill;
            btn3.Tag                               = 3;
            btn3.Text                              = "3 кв";
            btn3.Click                            += Btn_Click;
            btn3.Margin                            = new Padding(0);
            btn3.Padding                           = new Padding(0);
            tlpDates.Controls.Add(btn3, 2, 1);

            Button btn4                            = new Button();
            btn4.FlatStyle                         = FlatStyle.Flat;
            btn4.Dock                              = DockStyle.Fill;
            btn4.Tag                               = 4;
            btn4.Text                              = "4 кв";
            btn4.Click                            += Btn_Click;
            btn4.Margin                            = new Padding(0);
            btn4.Padding                           = new Padding(0);
            tlpDates.Controls.Add(btn4, 3, 1);

            label                                  = new Label();
            label.Text                             = "Дата от";
            tlpDates.Controls.Add(label, 0, 2);

            dtpFilterValue                         = new DateTimePicker();
            dtpFilterValue.Dock                    = DockStyle.Fill;
            // The picker names carry a StartDate_ or EndDate_ prefix; the handlers tell the two
            // pickers apart only by whether the name contains "StartDate".
            dtpFilterValue.Name                    = "StartDate_"+ filter.Name;
            dtpFilterValue.Margin                  = new Padding(0);
            tlpDates.Controls.Add(dtpFilterValue, 1, 2);
            tlpDates.SetColumnSpan(dtpFilterValue, 3);
            // AddNew makes the new row Current, so the two field writes that follow land on it,
            // and EndEdit commits it; this order is repeated in every Create method.
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = "StartDate_" + filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();

            label                                  = new Label();
            label.Text                             = "Дата до";
            tlpDates.Controls.Add(label, 0, 3);

            dtpFilterValue                         = new DateTimePicker();
            dtpFilterValue.Dock                    = DockStyle.Fill;
            dtpFilterValue.Name                    = "EndDate_" + filter.Name;
            dtpFilterValue.Margin                  = new Padding(0);
            tlpDates.Controls.Add(dtpFilterValue, 1, 3);
            tlpDates.SetColumnSpan(dtpFilterValue, 3);

            // All four rows are Percent styles with the same value, so they keep equal shares of
            // the panel height.
            tlpDates.RowStyles[0].Height           = 30;
            tlpDates.RowStyles[1].Height           = 30;
            tlpDates.RowStyles[2].Height           = 30;
            tlpDates.RowStyles[3].Height           = 30;
            // The quarter filter adds two variable rows, both with the same Index, one per picker.
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = "EndDate_" + filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();

            // The nested panel goes one row below row and spans two columns and four rows, so it
            // covers rows row+1 through row+4 of tlpFilters.
            tlpFilters.Controls.Add(tlpDates, 0, row + 1);
            tlpFilters.SetColumnSpan(tlpDates, 2);
            tlpFilters.SetColumn(tlpDates, 0);
            tlpFilters.SetRowSpan(tlpDates, 4);
        }

        /// <summary>
        /// Обработка нажатия кнопок выбора кварталов
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Btn_Click(object sender, EventArgs e)
        {
            // Unlike the other buttons in this file, the quarter buttons must have an int Tag,
            // which CreateKvartalBox sets.
            int typeKvartal     = (int)((Button)sender).Tag;
            TableLayoutPanel tlp= (TableLayoutPanel)((Button)sender).Parent;
            // The current year is used if no ComboBox is found in the panel; when one is found,
            // its selected year replaces it.
            int year            = DateTime.Now.Year;
            foreach (Control ctrl in tlp.Controls)
            {
                if (ctrl is ComboBox)
                    year        = (int)((ComboBox)ctrl).SelectedItem;
            }
            // Both start out as fresh, unattached pickers, so if the panel lacks one of them the
            // assignment below still succeeds but changes nothing visible.
            var dtpStartDate    = new DateTimePicker();
            var dtpEndDate      = new DateTimePicker();
            foreach (Control ctrl in tlp.Controls)
            {
                if(ctrl is DateTimePicker)
                {
                    // Any picker whose name lacks "StartDate" is treated as the end picker.
                    if (((DateTimePicker)ctrl).Name.Contains("StartDate"))
                        dtpStartDate= (DateTimePicker)ctrl;
                    else
                        dtpEndDate  = (DateTimePicker)ctrl;
                }
            }
            // Example: Tag 2 with year Y sets the start to 1 April Y at 00:00:00 and the end to 30
            // June Y at 23:59:59; a Tag outside 1 to 4 leaves both pickers unchanged.
            switch (typeKvartal)
            {
                case 1:
                    dtpStartDate.Value = new DateTime(year, 1, 1, 0, 0, 0);
                    dtpEndDate.Value = new DateTime(year, 3, 31, 23, 59, 59);
                    break;
                case 2:
                    dtpStartDate.Value = new DateTime(year, 4, 1, 0, 0, 0);
                    dtpEndDate.Value = new DateTime(year, 6, 30, 23, 59, 59);
                    break;
                case 3:
                    dtpStartDate.Value = new DateTime(year, 7, 1, 0, 0, 0);
                    dtpEndDate.Value = new DateTime(year, 9, 30, 23, 59, 59);
                    break;
                case 4:
                    dtpStartDate.Value = new DateTime(year, 10, 1, 0, 0, 0);
                    dtpEndDate.Value = new DateTime(year, 12, 31, 23, 59, 59);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Обработка события закрытия дропдауна - выбор значения
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbFilterYearValue_DropDownClosed(object sender, EventArgs e)
        {
            // Works on the panel that holds the combo, so several quarter filters on one form stay
            // independent.
            TableLayoutPanel tlp   = (TableLayoutPanel)((ComboBox)sender).Parent;
            object year            = ((ComboBox)sender).SelectedItem;

            foreach (Control ctrl in tlp.Controls)
            {
                if (ctrl is DateTimePicker)
                {
                    DateTime dt = new DateTime();
                    DateTimePicker dtp = (DateTimePicker)ctrl;
                    // The day is clamped to the length of the same month in the new year; for
                    // example, 29 February moved to a non-leap year becomes 28 February instead of
                    // throwing.
                    int day = Math.Min(dtp.Value.Day, DateTime.DaysInMonth((int)year, dtp.Value.Month));
                    // Start pickers are set to the start of the day and end pickers to its last
                    // second, so the range covers whole days.
                    if (dtp.Name.Contains("StartDate"))
                        dt = new DateTime((int)year, dtp.Value.Month, day, 00, 00, 00);
                    else
                        dt = new DateTime((int)year, dtp.Value.Month, day, 23, 59, 59);

                    dtp.Value = dt;
                }
            }
        }

        /// <summary>
        /// Обработка события закрытия комбо бокса "Все года"
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbFilterAllYearValue_DropDownClosed(object sender, EventArgs e)
        {
            TableLayoutPanel tlp = (TableLayoutPanel)((ComboBox)sender).Parent;
            object year = ((ComboBox)sender).SelectedItem;

            foreach (Control ctrl in tlp.Controls)
            {
                if (ctrl is DateTimePicker)
                {
                    DateTime dt = new DateTime();
                    DateTimePicker dtp = (DateTimePicker)ctrl;
                    // Ignores the pickers' current values and spans the whole chosen year, from 1
                    // January at 00:00:00 to 31 December at 23:59:59.
                    if (dtp.Name.Contains("StartDate"))
                        dt = new DateTime((int)year, 1, 1, 00, 00, 00);
                    else
                        dt = new DateTime((int)year, 12, 31, 23, 59, 59);

                    dtp.Value = dt;
                }
            }
        }

        /// <summary>
        /// Создает фильтр "Время"
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="row"></param>
        /// <param name="Index"></param>
        private void CreateTimeBox(TemplateFilters filter, int row, int Index)
        {
            dtpFilterValue                          = new DateTimePicker();
            dtpFilterValue.Dock                     = DockStyle.Fill;
            dtpFilterValue.Format                   = DateTimePickerFormat.Time;
            // The time format with an up-down spinner edits only the time of day; no calendar
            // drops down.
            dtpFilterValue.ShowUpDown               = true;
            dtpFilterValue.Name                     = filter.Name;
            // Only the value column of the row is filled here; the variable row uses filter.Name
            // directly as its name.
            tlpFilters.Controls.Add(dtpFilterValue, 1, row);
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// Создает выпадающий список с разделителями
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="row"></param>
        /// <param name="Index"></param>
        private void CreateComboBoxType(TemplateFilters filter, int row, int Index)
        {
            cbFilterValue                           = new ComboBox();
            cbFilterValue.DropDownStyle             = ComboBoxStyle.DropDownList;
            cbFilterValue.Dock                      = DockStyle.Fill;
            cbFilterValue.Name                      = filter.Name;
            cbFilterValue.DisplayMember             = "Name";
            cbFilterValue.ValueMember               = "Value";
            // Items come from filter.ComboFilter, which must expose Name and Value members for
            // DisplayMember and ValueMember to bind.
            cbFilterValue.DataSource                = filter.ComboFilter;
            cbFilterValue.DrawMode                  = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawMode                  = DrawMode.OwnerDrawFixed;
            // Owner drawing is needed so CbFilterValue_DrawItem can show the full text of the
            // highlighted item in a tooltip; DropDownClosed hides that tooltip again.
            cbFilterValue.DrawItem                 += CbFilterValue_DrawItem;
            cbFilterValue.DropDownClosed           += CbFilterValue_DropDownClosed;
            tlpFilters.Controls.Add(cbFilterValue, 1, row);
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// Создает фильтр "Год"
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="row"></param>
        /// <param name="Index"></param>
        private void CreateDateBoxYear(TemplateFilters filter, int row, int Index)
        {
            // The custom "yyyy" format shows only the year, and the check box lets the user leave
            // the filter unchecked.
            dtpFilterValue = new DateTimePicker()
            {
                Format = DateTimePickerFormat.Custom,
                CustomFormat = "yyyy",
                Dock = DockStyle.Fill,
                Name = filter.Name,
                ShowCheckBox = true
            };

            // The month calendar handle is read on DropDown because the calendar child is created
            // only while the drop-down is open; MCM_SETCURRENTVIEW is then sent to that calendar
            // to change the view it opens in.
            dtpFilterValue.DropDown += new System.EventHandler((sender, e) =>
            {
                IntPtr result = SendMessage(dtpFilterValue.Handle, DTM_GETMONTHCAL, IntPtr.Zero, IntPtr.Zero);
                SendMessage(result, MCM_SETCURRENTVIEW, IntPtr.Zero, (IntPtr)1);
            });

            tlpFilters.Controls.Add(dtpFilterValue, 1, row);
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// Создает выпадающий список датасорса
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="row"></param>
        /// <param name="Index"></param>
        private void CreateComboBoxTypeData(TemplateFilters filter, int row, int Index)
        {
            cbFilterValue                           = new ComboBox();
            cbFilterValue.DropDownStyle             = ComboBoxStyle.DropDownList;
            cbFilterValue.Dock                      = DockStyle.Fill;
            cbFilterValue.Name                      = filter.Name;
            cbFilterValue.DisplayMember             = "Name";
            // These lists bind their value to the ID member, not to Value as in the other combos.
            cbFilterValue.ValueMember               = "ID";
            BindingSource bs                        = new BindingSource();

            // filter.Type is compared with ParamTypes values; any other type returns at once, so
            // no combo and no variable row are added for it.
            switch (filter.Type)
            {
                case (int)ParamTypes.PriceGroup:
                    {
                        // Only price groups with a nonzero Status are listed.
                        bs.DataSource = TeltaRexData.PriceGroups.Where(p => (int)p.Status != 0).ToList();
                        break;
                    }
                case (int)ParamTypes.OperationType:
                    {
                        // Operation types whose ID is in this list are left out, and an entry with
                        // ID 0 labeled Все is put first.
                        int[] notOperTypes = { 101, 4, 77, 88, 102, 103, 104 };
                        var operTypes = OperationType.All.Where(o =>
                        !notOperTypes.Any(n => n == o.ID)
                        ).ToList();
                        operTypes.Insert(0, new ZalvaLio.Models.ItemSimple(0, Resources.Lang.Все));
                        bs.DataSource = operTypes;
                        break;
                    }
                case (int)ParamTypes.PaymentsType:
                    {
                        // GetAll is called before AllTypes is read; the entries are then copied
                        // into a new list, so inserting the Все entry with ID 0 leaves AllTypes
                        // itself unchanged.
                        PaymentsTypes.GetAll(false);
                        List<PaymentsTypes> payment = new List<PaymentsTypes>();
                        payment.AddRange(PaymentsTypes.AllTypes);
                        PaymentsTypes paymentsTypes = new PaymentsTypes() { ID = 0, Name = Resources.Lang.Все };
                        payment.Insert(0, paymentsTypes);
                        bs.DataSource = payment;
                        break;
                    }
                default:
                    {
                        return;
                    }
            }

            // Returns without adding the combo or a variable row if no data source was set.
            if (bs.DataSource == null)
                return;

            cbFilterValue.DataSource                = bs;
            cbFilterValue.DrawMode                  = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawMode                  = DrawMode.OwnerDrawFixed;
            cbFilterValue.DrawItem                 += CbFilterValue_DrawItem;
            cbFilterValue.DropDownClosed           += CbFilterValue_DropDownClosed;
            tlpFilters.Controls.Add(cbFilterValue, 1, row);
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// Попап плюс скрол
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbFilterValue_DropDownClosed(object sender, EventArgs e)
        {
            // Hides the tooltip that CbFilterValue_DrawItem shows while the list is open, so it
            // does not stay on screen after a choice.
            ttComboText.Hide(sender as ComboBox);
        }

        /// <summary>
        /// Скроллим по выпадающему списку
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CbFilterValue_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 means there is no item to draw, such as when the list is empty or
            // nothing is selected in the edit area.
            if (e.Index == -1)
                return;

            string itemText = (sender as ComboBox).GetItemText((sender as ComboBox).Items[e.Index]);
            e.DrawBackground();

            using (SolidBrush br = new SolidBrush(e.ForeColor))
            {
                // The text is drawn inside e.Bounds, so long entries are cut off; the tooltip
                // below shows them in full.
                e.Graphics.DrawString(itemText, e.Font, br, e.Bounds);
            }

            // The tooltip follows the highlighted item only while the list is dropped down, at the
            // item's lower right corner.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected && (sender as ComboBox).DroppedDown)
            {
                ttComboText.Show(itemText, sender as ComboBox, e.Bounds.Right, e.Bounds.Bottom);
            }

            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Создает выпадающий список SQL-запроса
        /// </summary>
        /// <param name="filter"></param>
        /// <param name="row"></param>
        /// <param name="Index"></param>
        private void CreateComboBoxTypeQuery(TemplateFilters filter, int row, int Index)
        {
            cbFilterValue                           = new ComboBox();
            cbFilterValue.DropDownStyle             = ComboBoxStyle.DropDownList;
            cbFilterValue.Dock                      = DockStyle.Fill;
            cbFilterValue.Name                      = filter.Name;
            cbFilterValue.DisplayMember             = "Name";
            cbFilterValue.ValueMember               = "Value";
            // A filter without a query logs an error and returns, adding neither the combo nor its
            // variable row.
            if (filter.Query == null)
            {
                AppLogs.MessageLog("Обнаружен недействительный фильтр. Формирование отчёта невозможно.", ELogStatus.Error, true);
                return;
            }

            // The query must return Name and Value columns to match the members set above; if
            // ComboBoxSource returns null after an SQL error, the combo is still added but stays
            // empty.
            cbFilterValue.DataSource                = ComboBoxSource(filter.Query);
            tlpFilters.Controls.Add(cbFilterValue, 1, row);
            bsVariables.AddNew();
            ((DataRowView)bsVariables.Current)["Name"] = filter.Name;
            ((DataRowView)bsVariables.Current)["Index"] = Index;
            bsVariables.EndEdit();
        }

        /// <summary>
        /// Формирует источник данных комбо бокса
        /// </summary>
        /// <param name="Query"></param>
        /// <returns></returns>
        static public DataTable ComboBoxSource(string Query)
        {
            // Opens a new connection from the current settings for each call, and the using block
            // closes it after Fill.
            DataTable dt                            = new DataTable();
            string connectionString                 = CurrentSettings_v2.ConnectionString;
            SqlConnection cW_SQL                    = new SqlConnection(connectionString);
            try
            {
                using (cW_SQL                       = new SqlConnection(connectionString))
                {
                    cW_SQL.Open();
                    SqlDataAdapter da               = new SqlDataAdapter(Query, cW_SQL);
                    da.Fill(dt);
                }
                return dt;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Critical, false, true);
                return null;
            }
        }
        # endregion

        /// <summary>
        /// Обработка выбора файла в тулбаре
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Cms_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Every item is cast to ToolStripMenuItem, so the strip must hold only menu items;
            // items are matched by Text, which keeps exactly one checked when texts are unique.
            foreach (ToolStripMenuItem item in ((ContextMenuStrip)sender).Items)
            {
                if (item.Text != e.ClickedItem.Text)
                    item.Checked                    = false;
                else
                {
                    item.Checked                    = true;
                    // The strip's Tag holds the Krypton button it belongs to; the button takes the
                    // chosen item's text as its caption and the item's Tag as its value.
                    Krypton.Toolkit.ButtonSpecAny btn=(Krypton.Toolkit.ButtonSpecAny)((ContextMenuStrip)sender).Tag;
                    btn.Text                        = e.ClickedItem.Text;
                    btn.Tag                         = item.Tag;
                }
            }
        }

        /// <summary>
        /// Limits a Krypton text box to digits, control keys and a single decimal separator.
        /// </summary>
        private void tbFilterValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                // Both '.' and ',' become the current culture's decimal separator; for example, in
                // a culture that uses a comma, typing '.' enters ','.
                e.KeyChar                           = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
                // The key is rejected when the text already has a separator, so a second one
                // cannot be typed.
                e.Handled                           = (((sender as Krypton.Toolkit.KryptonTextBox).Text.Contains(e.KeyChar)));
            }
            else
                e.Handled = (!char.IsControl(e.KeyChar)
                    && !char.IsDigit(e.KeyChar));
        }

        /// <summary>
        /// Включает композитную отрисовку окна формы
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams handleParam        = base.CreateParams;
                // The style bit is OR-ed in, so the styles from base.CreateParams are kept.
                handleParam.ExStyle             |= 0x02000000;
                return handleParam;
            }
        }

        /// <summary>
        /// Passes the close request to the first FPreviewFastReport found in the report panel and
        /// returns its answer; with none hosted, closing is allowed and the result is true.
        /// </summary>
        public bool CloseTab()
        {
            foreach (Control container in khgReport.Panel.Controls)
                if (container is FPreviewFastReport prevRep)
                    return ((FPreviewFastReport)container).CloseTab();

            return true;
        }

        /// <summary>
        /// Обработка команды меню, относящейся к предварительному просмотру отчетов - сохранить отчет
        /// </summary>
        public bool SaveRep()
        {
            // Returns true once the save is passed on to a hosted FPreviewFastReport, and false
            // when the panel holds none, such as when a plain PreviewControl is shown.
            foreach (Control container in khgReport.Panel.Controls)
                if (container is FPreviewFastReport prev)
                {
                    ((FPreviewFastReport)container).SaveRep();
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Обработка команды меню, относящейся к предварительному просмотру отчетов - показать отчет
        /// </summary>
        public bool ShowRep()
        {
            // Same lookup as SaveRep: true after passing the show request to the first
            // FPreviewFastReport, false when none is found.
            foreach (Control container in khgReport.Panel.Controls)
                if (container is FPreviewFastReport prev)
                {
                    ((FPreviewFastReport)container).ShowRep();
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Обработка команды меню, относящейся к предварительному просмотру отчетов - печать отчета (не поддерживается)
        /// </summary>
        public bool PrintRep()
        {
            // Returns false every time, reporting that nothing was printed.
            return false;
        }

        /// <summary>
        /// Layout is suspended while the column width, header and buttons change, so the form
        /// redraws only once.
        /// </summary>
        private void khgFilter_CollapsedChanged(object sender, EventArgs e)
        {
            this.tlpMain.SuspendLayout();
            if (khgFilter.Collapsed)
            {
                // Collapsed: the filter column shrinks to a narrow strip with the header on the
                // right, Apply turns into a refresh button, the report type button is disabled and
                // a double-click on the header is wired to expand it again.
                tlpMain.ColumnStyles[0].Width = 40;
                khgFilter.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Right;
                btnShow.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowRight;
                btnShow.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Near;
                btnApply.Text = LormeVan.Resources.Lang.Обновить;
                btnApply.Image = LormeVan.Resources.GlobalResources.Refresh32;
                bshgTypeReport.Enabled = Krypton.Toolkit.ButtonEnabled.False;
                khgFilter.Text = LormeVan.Resources.Lang.ФильтрыРазвернуть;
                khgFilter.DoubleClick += KhgFilter_Click;
            }
            else
            {
                // Expanded: restores the wide column, the top header and the Сформировать caption,
                // and unwires the double-click added when collapsing.
                tlpMain.ColumnStyles[0].Width = 308;
                khgFilter.HeaderPositionPrimary = Krypton.Toolkit.VisualOrientation.Top;
                btnShow.Edge = Krypton.Toolkit.PaletteRelativeEdgeAlign.Far;
                btnShow.Type = Krypton.Toolkit.PaletteButtonSpecStyle.ArrowLeft;
                btnApply.Text = LormeVan.Resources.Lang.Сформировать;
                btnApply.Image = LormeVan.Resources.GlobalResources.Report32;
                bshgTypeReport.Enabled = Krypton.Toolkit.ButtonEnabled.True;
                khgFilter.Text = string.Empty;
                khgFilter.DoubleClick -= KhgFilter_Click;
            }
            this.tlpMain.ResumeLayout();
        }

        private void KhgFilter_Click(object sender, EventArgs e)
        {
            // Flips the collapsed state; it is wired only while the pane is collapsed, so in
            // practice a double-click expands it.
            khgFilter.Collapsed = !khgFilter.Collapsed;
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // The summary table, designer flag, totals panel and objName are reset before
            // ExecuteReport, so nothing from the last run carries over into the new one.
            dtSumColumn = new DataTable();
            IsDesigner = false;
            pTotal.Controls.Clear();
            objName = string.Empty;
            ExecuteReport();
            LoadImage();
        }

        private void bsReport_PositionChanged(object sender, EventArgs e)
        {
            // Reloads the image each time the current report in bsReport changes.
            LoadImage();
        }

        private void CreateFastReport(FastReport.Report rpt, bool isDesigner = false)
        {
            // The branch is chosen by the IsDesigner field, which btnApply_Click sets to false
            // before building.
            if (IsDesigner)
            {
                // TopLevel must be false because WinForms does not let a top-level form be added
                // to another control's Controls collection.
                Control fr = new FPreviewFastReport(rpt, IsDesigner)
                {
                    TopLevel = false,
                    FormBorderStyle = FormBorderStyle.None,
                    Dock = DockStyle.Fill,
                    Visible = true
                };
                khgReport.Panel.Controls.Add(fr);
            }
            else
            {
                PreviewControl pc = new PreviewControl();
                // Print, save, email, page setup and navigation are the only toolbar buttons
                // enabled on the preview.
                pc.Buttons = FastReport.PreviewButtons.Print | FastReport.PreviewButtons.Save | FastReport.PreviewButtons.Email |
                    FastReport.PreviewButtons.PageSetup | FastReport.PreviewButtons.Navigator;
                pc.Dock = DockStyle.Fill;
                pc.AutoScroll = false;
                pc.FastScrolling = true;
                // The preview control is attached before ShowPrepared, so the prepared pages
                // appear in it and not in a separate window; the commands above find no
                // FPreviewFastReport in this branch.
                rpt.Preview = pc;
                rpt.ShowPrepared();
                khgReport.Panel.Controls.Add(pc);
            }
        }
    }
}
