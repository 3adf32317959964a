// Stands in for the Krypton suite (Krypton.Toolkit): the form, manager and controls the project uses,
// each built on the WinForms control it resembles. Look settings only keep their values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Ribbon;

namespace Krypton.Toolkit
{
    public class KryptonForm : Form
    {
        public string TextExtra { get; set; }
        public System.Drawing.Rectangle CustomCaptionArea { get; set; }

        /// <summary>Lets ribbons on the form answer the shortcut keys of their buttons.</summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            foreach (var ribbon in Controls.OfType<KryptonRibbon>())
                if (ribbon.ProcessShortcut(keyData))
                    return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }

    /// <summary>Keeps the palette chosen for the whole program.</summary>
    public class KryptonManager : Component
    {
        public PaletteMode GlobalPaletteMode { get; set; }
    }

    /// <summary>Text, extra text and image of a button or label. The control shows the text and the
    /// extra text together; its Text reads what it shows.</summary>
    public class ContentValues
    {
        private readonly Control owner;
        private readonly string separator;
        private readonly Action<string> show;
        private string text = "";
        private string extraText;
        private Image image;

        internal ContentValues(Control owner, string separator, Action<string> show)
        {
            this.owner = owner;
            this.separator = separator;
            this.show = show;
        }

        public string Text { get => text; set { text = value ?? ""; Show(); } }
        public string ExtraText { get => extraText; set { extraText = value; Show(); } }

        private void Show() => show(string.IsNullOrEmpty(extraText) ? text : text + separator + extraText);

        public Image Image
        {
            get => image;
            set
            {
                image = value;
                if (owner is ButtonBase b)
                    b.Image = value;
                else if (owner is Label l)
                    l.Image = value;
            }
        }

        public Color? DropDownArrowColor { get; set; }
        public CheckButtonImageStates ImageStates { get; } = new CheckButtonImageStates();
    }

    public class KryptonButton : Button
    {
        public KryptonButton()
        {
            Values = new ContentValues(this, Environment.NewLine, s => base.Text = s);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                if (Values == null)
                    base.Text = value;
                else
                    Values.Text = value;
            }
        }

        public ButtonStyle ButtonStyle { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public ContentValues Values { get; }
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public PaletteTriple StateTracking { get; } = new PaletteTriple();
        public PaletteTriple StatePressed { get; } = new PaletteTriple();
        public PaletteTriple OverrideDefault { get; } = new PaletteTriple();
        public PaletteTriple OverrideFocus { get; } = new PaletteTriple();
        public ToolTipValues ToolTipValues { get; } = new ToolTipValues();
    }

    /// <summary>A button that drops its menu; with a splitter only its arrow part drops the menu.</summary>
    public class KryptonDropButton : KryptonButton
    {
        private const int ArrowWidth = 18;
        private int lastMouseX;

        public KryptonContextMenu KryptonContextMenu { get; set; }
        public bool Splitter { get; set; } = true;
        public VisualOrientation DropDownOrientation { get; set; } = VisualOrientation.Bottom;

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            lastMouseX = mevent.X;
            base.OnMouseUp(mevent);
        }

        protected override void OnClick(EventArgs e)
        {
            if (KryptonContextMenu != null && (!Splitter || lastMouseX > Width - ArrowWidth))
            {
                KryptonContextMenu.Show(PointToScreen(new Point(0, Height)));
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (KryptonContextMenu == null)
                return;
            int x = Width - ArrowWidth / 2 - 4, y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(Brushes.Black, new[] { new Point(x, y), new Point(x + 8, y), new Point(x + 4, y + 4) });
        }
    }

    public class KryptonCheckButton : CheckBox
    {
        public KryptonCheckButton()
        {
            Values = new ContentValues(this, Environment.NewLine, s => base.Text = s);
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public PaletteMode PaletteMode { get; set; }
        public ContentValues Values { get; }
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateCheckedNormal { get; } = new PaletteTriple();
        public PaletteTriple StateCheckedTracking { get; } = new PaletteTriple();
        public PaletteTriple OverrideDefault { get; } = new PaletteTriple();
    }

    public class ColorButtonStrings
    {
        public string MoreColors { get; set; }
        public string NoColor { get; set; }
        public string RecentColors { get; set; }
        public string StandardColors { get; set; }
        public string ThemeColors { get; set; }
    }

    /// <summary>A button that lets the user pick a colour.</summary>
    public class KryptonColorButton : KryptonButton
    {
        public Color SelectedColor { get; set; }
        public ColorButtonStrings Strings { get; } = new ColorButtonStrings();

        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = SelectedColor })
            {
                if (dialog.ShowDialog(FindForm()) != DialogResult.OK)
                    return;
                SelectedColor = dialog.Color;
            }
            SelectedColorChanged?.Invoke(this, new ColorEventArgs());
        }
    }

    public class CueHint
    {
        public string CueHintText { get; set; }
        public Color Color1 { get; set; }
        public Font Font { get; set; }
        public Padding Padding { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
    }

    /// <summary>A text box that carries its button specs as small buttons at its right edge.</summary>
    public class KryptonTextBox : TextBox
    {
        private readonly ButtonSpecStrip strip = new ButtonSpecStrip { Dock = DockStyle.Right, Cursor = Cursors.Default };

        public KryptonTextBox()
        {
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(this);
            ButtonSpecs.Changed += (s, e) =>
            {
                strip.Show(ButtonSpecs);
                if (strip.Controls.Count > 0 && strip.Parent == null)
                    Controls.Add(strip);
            };
        }

        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; }
        public bool AllowButtonSpecToolTips { get; set; }
        public bool AlwaysActive { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public CueHint CueHint { get; } = new CueHint();
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public ToolTipValues ToolTipValues { get; } = new ToolTipValues();
    }

    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        public PaletteMode PaletteMode { get; set; }
        public PaletteComboBoxStates StateCommon { get; } = new PaletteComboBoxStates();

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            Values = new ContentValues(this, " ", s => base.Text = s);
            AutoSize = true;
        }

        public override string Text
        {
            get => base.Text;
            set
            {
                if (Values == null)
                    base.Text = value;
                else
                    Values.Text = value;
            }
        }

        public LabelStyle LabelStyle { get; set; }
        public ContentValues Values { get; }
        public PaletteContent StateCommon { get; } = new PaletteContent();
        public ToolTipValues ToolTipValues { get; } = new ToolTipValues();

        private readonly ToolTip toolTip = new ToolTip();

        /// <summary>The tooltip shows the description set last, read when the pointer comes in.</summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            toolTip.SetToolTip(this, ToolTipValues.Description);
            base.OnMouseEnter(e);
        }
    }

    /// <summary>A label that looks like a link; the caller handles its Click.</summary>
    public class KryptonLinkLabel : KryptonLabel
    {
        public KryptonLinkLabel()
        {
            ForeColor = Color.Blue;
            Cursor = Cursors.Hand;
            Font = new Font(Font, FontStyle.Underline);
        }
    }

    /// <summary>The client panel of a group, group box, header group or navigator.</summary>
    public class KryptonGroupPanel : Panel, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }
    }

    public class GroupBoxValues
    {
        private readonly Control owner;

        internal GroupBoxValues(Control owner) { this.owner = owner; }

        public string Heading { get => owner.Text; set => owner.Text = value; }
        public string Description { get; set; }
    }

    /// <summary>A captioned frame whose controls go on its Panel.</summary>
    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Values = new GroupBoxValues(this);
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
        }

        public KryptonGroupPanel Panel { get; }
        public GroupBoxValues Values { get; }
        public LabelStyle CaptionStyle { get; set; }
        public PaletteBackStyle GroupBackStyle { get; set; }
        public PaletteBorderStyle GroupBorderStyle { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteTriple StateCommon { get; } = new PaletteTriple();

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A plain frame whose controls go on its Panel.</summary>
    public class KryptonGroup : Panel, ISupportInitialize
    {
        public KryptonGroup()
        {
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel);
        }

        public KryptonGroupPanel Panel { get; }
        public PaletteDouble StateCommon { get; } = new PaletteDouble();
        public PaletteDouble StateNormal { get; } = new PaletteDouble();

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class HeaderValues
    {
        private readonly Action changed;
        private string heading;
        private string description;
        private Image image;

        internal HeaderValues(Action changed) { this.changed = changed; }

        public string Heading { get => heading; set { heading = value; changed(); } }
        public string Description { get => description; set { description = value; changed(); } }
        public Image Image { get => image; set { image = value; changed(); } }
    }

    /// <summary>A header bar: image, heading and description, and its button specs at both edges.</summary>
    public class KryptonHeader : Panel
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
        private readonly PictureBox picture = new PictureBox { Dock = DockStyle.Left, SizeMode = PictureBoxSizeMode.CenterImage, Visible = false };
        private readonly ButtonSpecStrip nearStrip = new ButtonSpecStrip { Dock = DockStyle.Left };
        private readonly ButtonSpecStrip farStrip = new ButtonSpecStrip { Dock = DockStyle.Right };
        private IEnumerable<ButtonSpec> specs = Enumerable.Empty<ButtonSpec>();

        public KryptonHeader()
        {
            Values = new HeaderValues(UpdateText);
            Dock = DockStyle.Top;
            Height = 30;
            BackColor = SystemColors.GradientInactiveCaption;
            label.Font = new Font(Control.DefaultFont, FontStyle.Bold);
            Controls.Add(label);
            Controls.Add(picture);
            Controls.Add(nearStrip);
            Controls.Add(farStrip);
            label.Click += (s, e) => OnClick(e);
            label.DoubleClick += (s, e) => OnDoubleClick(e);
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(this);
            ButtonSpecs.Changed += (s, e) => ShowSpecs(ButtonSpecs);
        }

        public HeaderValues Values { get; }

        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; }

        private void UpdateText()
        {
            label.Text = string.IsNullOrEmpty(Values.Description) ? Values.Heading : Values.Heading + "  " + Values.Description;
            picture.Image = Values.Image;
            picture.Visible = Values.Image != null;
            if (Values.Image != null)
                picture.Width = Values.Image.Width + 6;
        }

        internal void ShowSpecs(IEnumerable<ButtonSpec> list)
        {
            specs = list.ToList();
            nearStrip.Show(specs.Where(s => s.Edge == PaletteRelativeEdgeAlign.Near));
            farStrip.Show(specs.Where(s => s.Edge != PaletteRelativeEdgeAlign.Near));
        }
    }

    /// <summary>A panel with a primary header above (or beside) it and a secondary header below it;
    /// collapsing leaves only the headers.</summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private readonly KryptonHeader primary = new KryptonHeader();
        private readonly KryptonHeader secondary = new KryptonHeader { Dock = DockStyle.Bottom, Height = 24 };
        private bool collapsed;
        private Size expandedSize;
        private VisualOrientation headerPositionPrimary = VisualOrientation.Top;
        private VisualOrientation headerPositionSecondary = VisualOrientation.Bottom;

        public KryptonHeaderGroup()
        {
            ValuesPrimary = primary.Values;
            ValuesSecondary = secondary.Values;
            secondary.Font = Control.DefaultFont;
            Panel = new KryptonGroupPanel { Dock = DockStyle.Fill };
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecHeaderGroup>(this);
            ButtonSpecs.Changed += (s, e) =>
            {
                primary.ShowSpecs(ButtonSpecs.Where(b => b.HeaderLocation == HeaderLocation.PrimaryHeader));
                secondary.ShowSpecs(ButtonSpecs.Where(b => b.HeaderLocation == HeaderLocation.SecondaryHeader));
            };
            Controls.Add(Panel);
            Controls.Add(primary);
            Controls.Add(secondary);
            primary.Click += (s, e) => OnClick(e);
            primary.DoubleClick += (s, e) => OnDoubleClick(e);
        }

        public KryptonGroupPanel Panel { get; }
        public HeaderValues ValuesPrimary { get; }
        public HeaderValues ValuesSecondary { get; }
        public ButtonSpecCollection<ButtonSpecHeaderGroup> ButtonSpecs { get; }
        public bool AutoCollapseArrow { get; set; }
        public bool AllowButtonSpecToolTips { get; set; }
        public bool AllowButtonSpecToolTipPriority { get; set; }
        public HeaderStyle HeaderStyleSecondary { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteHeaderGroupStates StateCommon { get; } = new PaletteHeaderGroupStates();
        public PaletteHeaderGroupStates StateNormal { get; } = new PaletteHeaderGroupStates();

        public bool HeaderVisiblePrimary { get => primary.Visible; set => primary.Visible = value; }
        public bool HeaderVisibleSecondary { get => secondary.Visible; set => secondary.Visible = value; }

        public VisualOrientation HeaderPositionPrimary
        {
            get => headerPositionPrimary;
            set
            {
                headerPositionPrimary = value;
                primary.Dock = DockFor(value);
                if (value == VisualOrientation.Left || value == VisualOrientation.Right)
                    primary.Width = 30;
                else
                    primary.Height = 30;
            }
        }

        public VisualOrientation HeaderPositionSecondary
        {
            get => headerPositionSecondary;
            set
            {
                headerPositionSecondary = value;
                secondary.Dock = DockFor(value);
                if (value == VisualOrientation.Left || value == VisualOrientation.Right)
                    secondary.Width = 30;
                else
                    secondary.Height = 24;
            }
        }

        private static DockStyle DockFor(VisualOrientation orientation)
        {
            switch (orientation)
            {
                case VisualOrientation.Left: return DockStyle.Left;
                case VisualOrientation.Right: return DockStyle.Right;
                case VisualOrientation.Bottom: return DockStyle.Bottom;
                default: return DockStyle.Top;
            }
        }

        public bool Collapsed
        {
            get => collapsed;
            set
            {
                if (collapsed == value)
                    return;
                collapsed = value;
                bool side = primary.Dock == DockStyle.Left || primary.Dock == DockStyle.Right;
                if (collapsed)
                {
                    expandedSize = Size;
                    Panel.Visible = false;
                    if (side)
                        Width = primary.Width;
                    else
                        Height = (primary.Visible ? primary.Height : 0) + (secondary.Visible ? secondary.Height : 0);
                }
                else
                {
                    Panel.Visible = true;
                    if (side)
                        Width = expandedSize.Width;
                    else
                        Height = expandedSize.Height;
                }
                OnCollapsedChanged(EventArgs.Empty);
            }
        }

        public event EventHandler CollapsedChanged;

        protected virtual void OnCollapsedChanged(EventArgs e) => CollapsedChanged?.Invoke(this, e);

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>A thin dividing line.</summary>
    public class KryptonSeparator : Control
    {
        public KryptonSeparator() { Height = 6; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, Height / 2, Width, Height / 2);
        }
    }

    public class KryptonProgressBar : ProgressBar { }

    public class KryptonToolStrip : ToolStrip { }

    public class KryptonStatusStrip : StatusStrip
    {
        public ToolStripProgressBar[] ProgressBars { get; set; }
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
    }

    public class KryptonDataGridView : DataGridView
    {
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonTreeView : TreeView { }

    public class KryptonDateTimePicker : DateTimePicker
    {
        public DateTime CalendarTodayDate { get; set; } = DateTime.Today;
        public string CalendarTodayText { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
    }

    public class KryptonBreadCrumbItem
    {
        public KryptonBreadCrumbItem()
        {
            Items = new BreadCrumbItems(this);
        }

        public string ShortText { get; set; }
        public object Tag { get; set; }
        public BreadCrumbItems Items { get; }

        internal KryptonBreadCrumbItem Parent { get; set; }
    }

    public class BreadCrumbItems : Collection<KryptonBreadCrumbItem>
    {
        private readonly KryptonBreadCrumbItem owner;

        internal BreadCrumbItems(KryptonBreadCrumbItem owner) { this.owner = owner; }

        protected override void InsertItem(int index, KryptonBreadCrumbItem item)
        {
            item.Parent = owner;
            base.InsertItem(index, item);
        }
    }

    /// <summary>A path of items from the root to the selected one; clicking an item selects it,
    /// the arrow after it drops its children.</summary>
    public class KryptonBreadCrumb : FlowLayoutPanel, ISupportInitialize
    {
        private KryptonBreadCrumbItem selectedItem;

        public KryptonBreadCrumb()
        {
            WrapContents = false;
            RootItem = new KryptonBreadCrumbItem();
        }

        public KryptonBreadCrumbItem RootItem { get; }
        public PaletteBackStyle ControlBackStyle { get; set; }

        public KryptonBreadCrumbItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (selectedItem == value)
                    return;
                selectedItem = value;
                ShowPath();
                SelectedItemChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedItemChanged;

        public void BeginInit() { }

        public void EndInit() { }

        private void ShowPath()
        {
            SuspendLayout();
            foreach (Control c in Controls.Cast<Control>().ToList())
                c.Dispose();
            Controls.Clear();
            var path = new List<KryptonBreadCrumbItem>();
            for (var item = selectedItem; item != null; item = item.Parent)
                path.Insert(0, item);
            foreach (var item in path)
            {
                var b = new Button { Text = item.ShortText, AutoSize = true, FlatStyle = FlatStyle.Flat, Tag = item, Margin = new Padding(0) };
                b.FlatAppearance.BorderSize = 0;
                b.Click += (s, e) => SelectedItem = (KryptonBreadCrumbItem)((Control)s).Tag;
                Controls.Add(b);
                if (item.Items.Count == 0)
                    continue;
                var arrow = new Button { Text = "►", Width = 20, FlatStyle = FlatStyle.Flat, Tag = item, Margin = new Padding(0) };
                arrow.FlatAppearance.BorderSize = 0;
                arrow.Click += (s, e) =>
                {
                    var menu = new ContextMenuStrip();
                    foreach (var child in ((KryptonBreadCrumbItem)((Control)s).Tag).Items)
                        menu.Items.Add(child.ShortText, null, (o, a) => SelectedItem = (KryptonBreadCrumbItem)((ToolStripItem)o).Tag).Tag = child;
                    menu.Show((Control)s, new Point(0, ((Control)s).Height));
                };
                Controls.Add(arrow);
            }
            ResumeLayout();
        }
    }
}
