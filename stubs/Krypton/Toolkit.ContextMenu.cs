// Stands in for the Krypton suite (Krypton.Toolkit): the context menu and its items. The menu is shown
// as a WinForms ContextMenuStrip built from the items each time it opens; the items raise their own events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public class KryptonContextMenuCollection : Collection<KryptonContextMenuItemBase>
    {
        public void AddRange(KryptonContextMenuItemBase[] items)
        {
            foreach (var i in items)
                Add(i);
        }

        /// <summary>The strip items of every visible entry, in order.</summary>
        internal IEnumerable<ToolStripItem> Build(Action close) => this.Where(i => i.Visible).SelectMany(i => i.Build(close));
    }

    public abstract class KryptonContextMenuItemBase : Component
    {
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }

        internal abstract IEnumerable<ToolStripItem> Build(Action close);
    }

    /// <summary>A group of items shown one after the other.</summary>
    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();

        internal override IEnumerable<ToolStripItem> Build(Action close) => Items.Build(close);
    }

    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        private bool isChecked;

        public string Text { get; set; }
        public Image Image { get; set; }
        public bool CheckOnClick { get; set; }
        public bool AutoClose { get; set; } = true;
        public Keys ShortcutKeys { get; set; }
        public bool ShowShortcutKeys { get; set; } = true;
        public bool SplitSubMenu { get; set; }
        public PaletteContextMenuItemState StateNormal { get; } = new PaletteContextMenuItemState();
        public PaletteContextMenuItemState StateDisabled { get; } = new PaletteContextMenuItemState();
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
                CheckStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value != CheckState.Unchecked; }

        public event EventHandler Click;
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        internal bool Enabled { get; set; } = true;

        internal void PerformClick()
        {
            if (CheckOnClick)
                Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            var item = new ToolStripMenuItem(Text, Image) { Enabled = Enabled, Checked = Checked, ShortcutKeys = ShortcutKeys, ShowShortcutKeys = ShowShortcutKeys, Tag = this };
            var children = Items.Build(close).ToArray();
            if (children.Length > 0)
                item.DropDownItems.AddRange(children);
            else
                item.Click += (s, e) => PerformClick();
            yield return item;
        }
    }

    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public string Text { get; set; }
        public string ExtraText { get; set; }

        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            yield return new ToolStripLabel(Text) { Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        }
    }

    public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
    {
        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            yield return new ToolStripSeparator();
        }
    }

    /// <summary>A link inside a menu; the project gives it no text, so it shows nothing.</summary>
    public class KryptonContextMenuLinkLabel : KryptonContextMenuItemBase
    {
        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            yield break;
        }
    }

    /// <summary>A check box, check button or radio button inside a menu.</summary>
    public abstract class KryptonContextMenuCheckBase : KryptonContextMenuItemBase
    {
        private bool isChecked;

        public string Text { get; set; }
        public string ExtraText { get; set; }
        public bool AutoClose { get; set; }
        public LabelStyle LabelStyle { get; set; }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value != CheckState.Unchecked; }

        public event EventHandler CheckedChanged;

        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            var item = new ToolStripMenuItem(Text) { Checked = Checked };
            item.Click += (s, e) => Toggle();
            yield return item;
        }

        protected virtual void Toggle() => Checked = !Checked;
    }

    public class KryptonContextMenuCheckBox : KryptonContextMenuCheckBase { }

    public class KryptonContextMenuCheckButton : KryptonContextMenuCheckBase
    {
        public ButtonStyle ButtonStyle { get; set; }
    }

    public class KryptonContextMenuRadioButton : KryptonContextMenuCheckBase
    {
        protected override void Toggle() => Checked = true;
    }

    /// <summary>Rows of colour swatches; clicking one selects it.</summary>
    public class KryptonContextMenuColorColumns : KryptonContextMenuItemBase
    {
        private static readonly Color[] Swatches =
        {
            Color.White, Color.Black, Color.Gray, Color.Silver, Color.Red, Color.Orange, Color.Yellow, Color.YellowGreen,
            Color.Green, Color.Teal, Color.Cyan, Color.Blue, Color.Navy, Color.Purple, Color.Magenta, Color.Brown,
        };

        public Color SelectedColor { get; set; }

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            var panel = new FlowLayoutPanel { Width = 8 * 22, Height = 2 * 22, Padding = Padding.Empty, BackColor = SystemColors.Menu };
            foreach (var color in Swatches)
            {
                var b = new Button { BackColor = color, Size = new Size(20, 20), Margin = new Padding(1), FlatStyle = FlatStyle.Flat, Tag = color };
                b.FlatAppearance.BorderSize = color == SelectedColor ? 2 : 1;
                b.Click += (s, e) =>
                {
                    SelectedColor = (Color)((Control)s).Tag;
                    close();
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs());
                };
                panel.Controls.Add(b);
            }
            yield return new ToolStripControlHost(panel);
        }
    }

    /// <summary>A month calendar inside a menu.</summary>
    public class KryptonContextMenuMonthCalendar : KryptonContextMenuItemBase
    {
        public DateTime SelectionStart { get; set; } = DateTime.Today;
        public DateTime SelectionEnd { get; set; } = DateTime.Today;
        public DateTime TodayDate { get; set; } = DateTime.Today;
        public ButtonStyle DayStyle { get; set; }
        public ButtonStyle DayOfWeekStyle { get; set; }
        public HeaderStyle HeaderStyle { get; set; }

        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            var calendar = new MonthCalendar { TodayDate = TodayDate, MaxSelectionCount = 366 };
            calendar.SetSelectionRange(SelectionStart, SelectionEnd);
            calendar.DateChanged += (s, e) =>
            {
                SelectionStart = e.Start;
                SelectionEnd = e.End;
            };
            yield return new ToolStripControlHost(calendar);
        }
    }

    /// <summary>A strip of images to choose from inside a menu; the project gives it no images.</summary>
    public class KryptonContextMenuImageSelect : KryptonContextMenuItemBase
    {
        public ButtonStyle ButtonStyle { get; set; }

        internal override IEnumerable<ToolStripItem> Build(Action close)
        {
            yield break;
        }
    }

    /// <summary>A drop-down menu built from Krypton menu items.</summary>
    public class KryptonContextMenu : Component
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
        public PaletteMode PaletteMode { get; set; }
        public PaletteContextMenuStates StateCommon { get; } = new PaletteContextMenuStates();

        public event CancelEventHandler Opening;
        public event ToolStripDropDownClosedEventHandler Closed;

        public bool Show(Point screenPt)
        {
            var args = new CancelEventArgs();
            Opening?.Invoke(this, args);
            if (args.Cancel)
                return false;
            var strip = new ContextMenuStrip();
            strip.Items.AddRange(Items.Build(() => strip.Close()).ToArray());
            strip.Closed += (s, e) =>
            {
                Closed?.Invoke(this, e);
                strip.BeginInvoke(new Action(strip.Dispose));
            };
            strip.Show(screenPt);
            return true;
        }
    }
}
