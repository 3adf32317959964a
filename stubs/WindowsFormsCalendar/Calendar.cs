// Stand-in for the WindowsFormsCalendar library: a day-view calendar control (one column per day
// of its view range, half-hour rows) that keeps its items, draws them plainly, and raises the item
// events: click, double-click, create (select a slot and type), rename (F2), delete (Delete),
// move (drag), and LoadItems when the view range changes; plus the month view used to pick the range.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace WindowsFormsCalendar
{
    public enum CalendarTimeFormat { TwelveHour, TwentyFourHour }

    [Flags]
    public enum CalendarScrollBars { None = 0, Horizontal = 1, Vertical = 2, Both = 3 }

    public class CalendarItemEventArgs : EventArgs
    {
        public CalendarItemEventArgs(CalendarItem item)
        {
            Item = item;
        }

        public CalendarItem Item { get; }
    }

    public class CalendarItemCancelEventArgs : CancelEventArgs
    {
        public CalendarItemCancelEventArgs(CalendarItem item)
        {
            Item = item;
        }

        public CalendarItem Item { get; }
    }

    public class CalendarLoadEventArgs : EventArgs
    {
        public CalendarLoadEventArgs(Calendar calendar, DateTime dateStart, DateTime dateEnd)
        {
            Calendar = calendar;
            DateStart = dateStart;
            DateEnd = dateEnd;
        }

        public Calendar Calendar { get; }
        public DateTime DateStart { get; }
        public DateTime DateEnd { get; }
    }

    public class CalendarItem
    {
        private string text;

        public CalendarItem(Calendar calendar, DateTime startDate, DateTime endDate, string text)
        {
            Calendar = calendar;
            StartDate = startDate;
            EndDate = endDate;
            this.text = text;
        }

        public Calendar Calendar { get; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public object Tag { get; set; }
        public bool Selected { get; set; }
        public Color BackgroundColor { get; set; } = Color.Empty;
        public Color BorderColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public HatchStyle Pattern { get; set; } = HatchStyle.BackwardDiagonal;
        public Color PatternColor { get; set; } = Color.Transparent;

        public string Text
        {
            get { return text; }
            set
            {
                text = value;
                Calendar?.Invalidate();
            }
        }

        /// <summary>Sets the background colour and a darker border to match.</summary>
        public void ApplyColor(Color color)
        {
            BackgroundColor = color;
            BorderColor = ControlPaint.Dark(color);
            Calendar?.Invalidate();
        }

        public bool IntersectsWith(DateTime start, DateTime end) => StartDate < end && EndDate > start;
    }

    public class CalendarItemCollection : IEnumerable<CalendarItem>
    {
        private readonly Calendar calendar;
        private readonly List<CalendarItem> items = new List<CalendarItem>();

        internal CalendarItemCollection(Calendar calendar)
        {
            this.calendar = calendar;
        }

        public int Count => items.Count;

        public void Add(CalendarItem item)
        {
            if (!items.Contains(item))
                items.Add(item);
            calendar.Invalidate();
        }

        public bool Remove(CalendarItem item)
        {
            bool removed = items.Remove(item);
            calendar.Invalidate();
            return removed;
        }

        public void Clear()
        {
            items.Clear();
            calendar.Invalidate();
        }

        public IEnumerator<CalendarItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    public class Calendar : ScrollableControl
    {
        public delegate void CalendarLoadEventHandler(object sender, CalendarLoadEventArgs e);
        public delegate void CalendarItemEventHandler(object sender, CalendarItemEventArgs e);
        public delegate void CalendarItemCancelEventHandler(object sender, CalendarItemCancelEventArgs e);

        private const int HeaderHeight = 24;
        private const int TimeWidth = 50;
        private const int RowHeight = 20;
        private const int SlotMinutes = 30;
        private const int Rows = 24 * 60 / SlotMinutes;

        private DateTime viewStart = DateTime.Today;
        private DateTime viewEnd = DateTime.Today;
        private DateTime? selectedSlot;
        private CalendarItem dragItem;
        private DateTime dragFrom;
        private bool dragMoved;
        private TextBox editor;

        public Calendar()
        {
            Items = new CalendarItemCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.Selectable | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            AutoScrollMinSize = new Size(0, HeaderHeight + Rows * RowHeight);
        }

        public event CalendarLoadEventHandler LoadItems;
        public event CalendarItemCancelEventHandler ItemCreated;
        public event CalendarItemCancelEventHandler ItemDeleting;
        public event CalendarItemCancelEventHandler ItemTextEdited;
        public event CalendarItemEventHandler ItemDatesChanged;
        public event CalendarItemEventHandler ItemClick;
        public event CalendarItemEventHandler ItemDoubleClick;

        public CalendarItemCollection Items { get; }
        public CalendarTimeFormat CalendarTimeFormat { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
        public Color ItemsBackgroundColor { get; set; } = Color.RoyalBlue;
        public Font ItemsFont { get; set; }
        public Color ItemsForeColor { get; set; } = Color.Black;
        public string ItemsTimeFormat { get; set; } = "HH:mm";
        public CalendarScrollBars Scrollbars { get; set; } = CalendarScrollBars.Vertical;

        public DateTime ViewStart => viewStart;
        public DateTime ViewEnd => viewEnd;

        private int DayCount => Math.Max(1, (int)(viewEnd.Date - viewStart.Date).TotalDays + 1);

        /// <summary>Shows the days from start to end, clears the items and asks for the view's items.</summary>
        public void SetViewRange(DateTime dateStart, DateTime dateEnd)
        {
            if (dateEnd < dateStart)
                dateEnd = dateStart;
            viewStart = dateStart.Date;
            viewEnd = dateEnd.Date;
            CloseEditor(false);
            Items.Clear();
            OnLoadItems(new CalendarLoadEventArgs(this, viewStart, viewEnd));
            Invalidate();
        }

        public bool ViewIntersects(CalendarItem item) => item.IntersectsWith(viewStart, viewEnd.AddDays(1));

        public IEnumerable<CalendarItem> GetSelectedItems() => Items.Where(i => i.Selected).ToList();

        protected virtual void OnLoadItems(CalendarLoadEventArgs e) => LoadItems?.Invoke(this, e);

        // ---- geometry ----

        private float DayWidth => Math.Max(1f, (ClientSize.Width - TimeWidth) / (float)DayCount);

        private DateTime? SlotAt(Point p)
        {
            int y = p.Y - AutoScrollPosition.Y - HeaderHeight;
            if (p.X < TimeWidth || y < 0)
                return null;
            int day = Math.Min(DayCount - 1, (int)((p.X - TimeWidth) / DayWidth));
            int row = Math.Min(Rows - 1, y / RowHeight);
            return viewStart.AddDays(day).AddMinutes(row * SlotMinutes);
        }

        /// <summary>The rectangles of an item, one for each visible day it covers.</summary>
        private IEnumerable<RectangleF> ItemBounds(CalendarItem item)
        {
            for (int d = 0; d < DayCount; d++)
            {
                DateTime dayStart = viewStart.AddDays(d), dayEnd = dayStart.AddDays(1);
                if (!item.IntersectsWith(dayStart, dayEnd) && !(item.StartDate == item.EndDate && item.StartDate >= dayStart && item.StartDate < dayEnd))
                    continue;
                DateTime from = item.StartDate < dayStart ? dayStart : item.StartDate;
                DateTime to = item.EndDate > dayEnd ? dayEnd : item.EndDate;
                float top = HeaderHeight + AutoScrollPosition.Y + (float)(from - dayStart).TotalMinutes / SlotMinutes * RowHeight;
                float height = Math.Max(RowHeight, (float)(to - from).TotalMinutes / SlotMinutes * RowHeight);
                yield return new RectangleF(TimeWidth + d * DayWidth + 2, top, DayWidth - 6, height);
            }
        }

        private CalendarItem ItemAt(Point p) => Items.Reverse().FirstOrDefault(i => ItemBounds(i).Any(r => r.Contains(p)));

        // ---- drawing ----

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int scroll = AutoScrollPosition.Y;
            using (var grid = new Pen(Color.Gainsboro))
            using (var selection = new SolidBrush(Color.FromArgb(80, SystemColors.Highlight)))
            {
                for (int r = 0; r < Rows; r++)
                {
                    int y = HeaderHeight + scroll + r * RowHeight;
                    g.DrawLine(grid, TimeWidth, y, ClientSize.Width, y);
                    if (r % 2 == 0)
                    {
                        DateTime t = DateTime.Today.AddMinutes(r * SlotMinutes);
                        string label = t.ToString(CalendarTimeFormat == CalendarTimeFormat.TwentyFourHour ? "HH:mm" : "h tt");
                        TextRenderer.DrawText(g, label, Font, new Point(2, y + 2), ForeColor);
                    }
                }
                for (int d = 0; d < DayCount; d++)
                {
                    float x = TimeWidth + d * DayWidth;
                    g.DrawLine(grid, x, 0, x, ClientSize.Height);
                }
                if (selectedSlot.HasValue)
                {
                    RectangleF slot = ItemBounds(new CalendarItem(this, selectedSlot.Value, selectedSlot.Value.AddMinutes(SlotMinutes), null)).FirstOrDefault();
                    g.FillRectangle(selection, slot);
                }
            }

            foreach (CalendarItem item in Items)
                foreach (RectangleF r in ItemBounds(item))
                    DrawItem(g, item, r);

            g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, HeaderHeight);
            for (int d = 0; d < DayCount; d++)
            {
                var header = new Rectangle(TimeWidth + (int)(d * DayWidth), 0, (int)DayWidth, HeaderHeight);
                TextRenderer.DrawText(g, viewStart.AddDays(d).ToString("ddd dd.MM"), Font, header, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
            base.OnPaint(e);
        }

        private void DrawItem(Graphics g, CalendarItem item, RectangleF r)
        {
            Color back = item.BackgroundColor.IsEmpty ? ItemsBackgroundColor : item.BackgroundColor;
            using (var brush = new SolidBrush(back))
                g.FillRectangle(brush, r);
            if (item.PatternColor.A != 0)
                using (var hatch = new HatchBrush(item.Pattern, item.PatternColor, Color.Transparent))
                    g.FillRectangle(hatch, r);
            using (var pen = new Pen(item.Selected ? Color.Black : (item.BorderColor.IsEmpty ? ControlPaint.Dark(back) : item.BorderColor), item.Selected ? 2 : 1))
                g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
            string text = item.StartDate.ToString(ItemsTimeFormat) + " " + item.Text;
            TextRenderer.DrawText(g, text, ItemsFont ?? Font, Rectangle.Round(r), item.ForeColor.IsEmpty ? ItemsForeColor : item.ForeColor,
                TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
        }

        // ---- mouse ----

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            CloseEditor(true);
            CalendarItem item = ItemAt(e.Location);
            foreach (CalendarItem i in Items)
                i.Selected = i == item;
            selectedSlot = item == null ? SlotAt(e.Location) : null;
            if (item != null && e.Button == MouseButtons.Left)
            {
                dragItem = item;
                dragFrom = SlotAt(e.Location) ?? item.StartDate;
                dragMoved = false;
            }
            Invalidate();
            base.OnMouseDown(e);
            if (item != null)
                ItemClick?.Invoke(this, new CalendarItemEventArgs(item));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragItem != null && e.Button == MouseButtons.Left)
            {
                DateTime? slot = SlotAt(e.Location);
                if (slot.HasValue && slot.Value != dragFrom)
                {
                    TimeSpan delta = slot.Value - dragFrom;
                    dragItem.StartDate += delta;
                    dragItem.EndDate += delta;
                    dragFrom = slot.Value;
                    dragMoved = true;
                    Invalidate();
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            CalendarItem moved = dragMoved ? dragItem : null;
            dragItem = null;
            dragMoved = false;
            base.OnMouseUp(e);
            if (moved != null)
                ItemDatesChanged?.Invoke(this, new CalendarItemEventArgs(moved));
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            CalendarItem item = ItemAt(e.Location);
            if (item != null)
                ItemDoubleClick?.Invoke(this, new CalendarItemEventArgs(item));
        }

        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
            CloseEditor(true);
            Invalidate();
        }

        // ---- keyboard: type on a selected slot to create, F2 to rename, Delete to delete ----

        protected override bool IsInputKey(Keys keyData)
        {
            return keyData == Keys.Delete || keyData == Keys.F2 || base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            CalendarItem item = GetSelectedItems().FirstOrDefault();
            if (item == null)
                return;
            if (e.KeyCode == Keys.Delete)
            {
                var args = new CalendarItemCancelEventArgs(item);
                ItemDeleting?.Invoke(this, args);
                if (!args.Cancel)
                    Items.Remove(item);
            }
            else if (e.KeyCode == Keys.F2)
            {
                OpenEditor(item, false, item.Text);
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!selectedSlot.HasValue || char.IsControl(e.KeyChar) || editor != null)
                return;
            var item = new CalendarItem(this, selectedSlot.Value, selectedSlot.Value.AddMinutes(SlotMinutes), string.Empty);
            Items.Add(item);
            selectedSlot = null;
            OpenEditor(item, true, e.KeyChar.ToString());
            e.Handled = true;
        }

        /// <summary>Opens a text box over the item. The item is unselected while it is edited, so
        /// that a form that holds back keys while an item is selected lets the typing through.</summary>
        private void OpenEditor(CalendarItem item, bool creating, string text)
        {
            item.Selected = false;
            RectangleF r = ItemBounds(item).FirstOrDefault();
            editor = new TextBox
            {
                Text = text,
                Bounds = new Rectangle((int)r.X + 1, (int)r.Y + 1, Math.Max(40, (int)r.Width - 2), RowHeight),
                Font = ItemsFont ?? Font,
                Tag = new object[] { item, creating, item.Text }
            };
            editor.KeyDown += (s, a) =>
            {
                if (a.KeyCode == Keys.Enter) { a.SuppressKeyPress = true; CloseEditor(true); }
                else if (a.KeyCode == Keys.Escape) { a.SuppressKeyPress = true; CloseEditor(false); }
            };
            editor.LostFocus += (s, a) => BeginInvoke((Action)(() => CloseEditor(true)));
            Controls.Add(editor);
            editor.Focus();
            editor.SelectionStart = editor.TextLength;
        }

        /// <summary>Ends the text edit: on accept the text is kept and the event raised; a cancelled event undoes it.</summary>
        private void CloseEditor(bool accept)
        {
            TextBox box = editor;
            if (box == null)
                return;
            editor = null;
            var state = (object[])box.Tag;
            var item = (CalendarItem)state[0];
            bool creating = (bool)state[1];
            string oldText = (string)state[2];
            string newText = box.Text;
            Controls.Remove(box);
            box.Dispose();

            if (!accept)
            {
                if (creating)
                    Items.Remove(item);
                else
                    item.Selected = true;
                return;
            }
            item.Text = newText;
            var args = new CalendarItemCancelEventArgs(item);
            if (creating)
            {
                ItemCreated?.Invoke(this, args);
                if (args.Cancel)
                    Items.Remove(item);
            }
            else
            {
                item.Selected = true;
                ItemTextEdited?.Invoke(this, args);
                if (args.Cancel)
                    item.Text = oldText;
            }
            Focus();
        }
    }

    /// <summary>The month view that picks the date range: a month calendar with range selection.</summary>
    public class MonthView : UserControl
    {
        private readonly MonthCalendar month = new MonthCalendar();
        private DateTime selectionStart = DateTime.Today;
        private DateTime selectionEnd = DateTime.Today;
        private bool syncing;

        public MonthView()
        {
            month.Dock = DockStyle.Fill;
            month.MaxSelectionCount = 366;
            month.DateChanged += (s, e) =>
            {
                if (syncing)
                    return;
                selectionStart = e.Start.Date;
                selectionEnd = e.End.Date;
                OnSelectionChanged(EventArgs.Empty);
            };
            Controls.Add(month);
        }

        public event EventHandler SelectionChanged;

        public Color ArrowsColor { get; set; }
        public Color ArrowsSelectedColor { get; set; }
        public Color DayBackgroundColor { get; set; }
        public Color DayGrayedText { get; set; }
        public Color DaySelectedBackgroundColor { get; set; }
        public Color DaySelectedColor { get; set; }
        public Color DaySelectedTextColor { get; set; }
        public Padding ItemPadding { get; set; }
        public Color MonthTitleColor { get; set; }
        public Color MonthTitleColorInactive { get; set; }
        public Color MonthTitleTextColor { get; set; }
        public Color MonthTitleTextColorInactive { get; set; }
        public Color TodayBorderColor { get; set; }

        public DayOfWeek FirstDayOfWeek
        {
            get { return (DayOfWeek)(((int)month.FirstDayOfWeek + 1) % 7); }
            set { month.FirstDayOfWeek = (Day)(((int)value + 6) % 7); }
        }

        public DateTime SelectionStart
        {
            get { return selectionStart; }
            set
            {
                selectionStart = value;
                if (selectionEnd < selectionStart)
                    selectionEnd = selectionStart;
                Sync();
            }
        }

        public DateTime SelectionEnd
        {
            get { return selectionEnd; }
            set
            {
                selectionEnd = value;
                if (selectionEnd < selectionStart)
                    selectionStart = selectionEnd;
                Sync();
            }
        }

        private void Sync()
        {
            syncing = true;
            try
            {
                month.SelectionRange = new SelectionRange(selectionStart.Date, selectionEnd.Date);
            }
            catch (ArgumentException)
            {
            }
            finally
            {
                syncing = false;
            }
            OnSelectionChanged(EventArgs.Empty);
        }

        protected virtual void OnSelectionChanged(EventArgs e) => SelectionChanged?.Invoke(this, e);
    }
}
