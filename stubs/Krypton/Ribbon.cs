// Stands in for the Krypton suite (Krypton.Ribbon): the ribbon, its tabs, groups, triples, lines,
// buttons and gallery. The ribbon is a strip docked at the top: an application button and the tabs
// above, the groups of the selected tab below as flat WinForms buttons that raise the items' events.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Toolkit;

namespace Krypton.Ribbon
{
    public enum GroupButtonType { Push, Check, DropDown }

    public enum QATLocation { Hidden }

    /// <summary>A part of the ribbon tree; a change anywhere asks the ribbon to show itself again.</summary>
    public abstract class KryptonRibbonNode : Component
    {
        private bool visible = true;

        internal KryptonRibbonNode ParentNode { get; set; }

        public object Tag { get; set; }
        public bool Visible { get => visible; set { visible = value; Changed(); } }

        public void Show() => Visible = true;

        internal void Changed()
        {
            var node = this;
            while (node.ParentNode != null)
                node = node.ParentNode;
            (node as KryptonRibbonRoot)?.Ribbon.RequestRebuild();
        }
    }

    /// <summary>The top of the ribbon tree, owned by the ribbon control.</summary>
    internal sealed class KryptonRibbonRoot : KryptonRibbonNode
    {
        public KryptonRibbonRoot(KryptonRibbon ribbon) { Ribbon = ribbon; }

        public KryptonRibbon Ribbon { get; }
    }

    /// <summary>Children of a ribbon node; adding or removing one refreshes the ribbon.</summary>
    public class KryptonRibbonCollection<T> : Collection<T> where T : KryptonRibbonNode
    {
        private readonly KryptonRibbonNode owner;

        internal KryptonRibbonCollection(KryptonRibbonNode owner) { this.owner = owner; }

        public void AddRange(T[] items)
        {
            foreach (var i in items)
                Add(i);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.ParentNode = owner;
            owner.Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            item.ParentNode = owner;
            owner.Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].ParentNode = null;
            base.RemoveItem(index);
            owner.Changed();
        }

        protected override void ClearItems()
        {
            foreach (var i in this)
                i.ParentNode = null;
            base.ClearItems();
            owner.Changed();
        }
    }

    public class KryptonRibbonTab : KryptonRibbonNode
    {
        private string text;

        public KryptonRibbonTab() { Groups = new KryptonRibbonCollection<KryptonRibbonGroup>(this); }

        public string Text { get => text; set { text = value; Changed(); } }
        public string KeyTip { get; set; }
        public KryptonRibbonCollection<KryptonRibbonGroup> Groups { get; }
    }

    public class KryptonRibbonGroup : KryptonRibbonNode
    {
        private string textLine1;
        private string textLine2;

        public KryptonRibbonGroup() { Items = new KryptonRibbonCollection<KryptonRibbonGroupContainer>(this); }

        public string TextLine1 { get => textLine1; set { textLine1 = value; Changed(); } }
        public string TextLine2 { get => textLine2; set { textLine2 = value; Changed(); } }
        public Image Image { get; set; }
        public bool AllowCollapsed { get; set; }
        public bool DialogBoxLauncher { get; set; }
        public KryptonRibbonCollection<KryptonRibbonGroupContainer> Items { get; }

        internal Control CreateView(KryptonRibbon ribbon)
        {
            var box = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.TopDown, WrapContents = false, Margin = new Padding(2, 0, 2, 0), BorderStyle = BorderStyle.FixedSingle };
            var items = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty };
            foreach (var c in Items.Where(i => i.Visible))
                items.Controls.Add(c.CreateView(ribbon));
            var caption = new Label { Text = (TextLine1 + " " + TextLine2).Trim(), AutoSize = true, ForeColor = SystemColors.GrayText, Margin = new Padding(3, 0, 3, 1) };
            box.Controls.Add(items);
            box.Controls.Add(caption);
            return box;
        }
    }

    /// <summary>An item that sits in a group (a triple, lines, a separator or a gallery).</summary>
    public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem { }

    /// <summary>An item a ribbon group shows.</summary>
    public abstract class KryptonRibbonGroupItem : KryptonRibbonNode
    {
        public ToolTipValues ToolTipValues { get; } = new ToolTipValues();

        internal abstract Control CreateView(KryptonRibbon ribbon);
    }

    /// <summary>Up to three items stacked one over another.</summary>
    public class KryptonRibbonGroupTriple : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupTriple() { Items = new KryptonRibbonCollection<KryptonRibbonGroupItem>(this); }

        public KryptonRibbonCollection<KryptonRibbonGroupItem> Items { get; }

        internal override Control CreateView(KryptonRibbon ribbon)
        {
            var column = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, FlowDirection = FlowDirection.TopDown, WrapContents = false, Margin = Padding.Empty };
            foreach (var i in Items.Where(i => i.Visible))
                column.Controls.Add(i.CreateView(ribbon));
            return column;
        }
    }

    /// <summary>Items set out in lines.</summary>
    public class KryptonRibbonGroupLines : KryptonRibbonGroupTriple { }

    public class KryptonRibbonGroupSeparator : KryptonRibbonGroupContainer
    {
        internal override Control CreateView(KryptonRibbon ribbon) =>
            new Label { AutoSize = false, Width = 2, Height = 66, BorderStyle = BorderStyle.Fixed3D, Margin = new Padding(3, 2, 3, 2) };
    }

    public class KryptonRibbonGroupButton : KryptonRibbonGroupItem, INotifyPropertyChanged
    {
        private string textLine1;
        private string textLine2;
        private Image imageSmall;
        private Image imageLarge;
        private bool isChecked;

        public string TextLine1 { get => textLine1; set { textLine1 = value; OnPropertyChanged(nameof(TextLine1)); } }
        public string TextLine2 { get => textLine2; set { textLine2 = value; OnPropertyChanged(nameof(TextLine2)); } }
        public Image ImageSmall { get => imageSmall; set { imageSmall = value; OnPropertyChanged(nameof(ImageSmall)); } }
        public Image ImageLarge { get => imageLarge; set { imageLarge = value; OnPropertyChanged(nameof(ImageLarge)); } }
        public bool Checked { get => isChecked; set { isChecked = value; OnPropertyChanged(nameof(Checked)); } }
        public GroupButtonType ButtonType { get; set; }
        public KryptonContextMenu KryptonContextMenu { get; set; }
        public string KeyTip { get; set; }
        public Keys ShortcutKeys { get; set; }

        public event EventHandler Click;
        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            Changed();
        }

        /// <summary>Does what a click on the button does: drops the menu, or toggles and raises Click.</summary>
        internal void PerformClick(Control view = null)
        {
            if (KryptonContextMenu != null && ButtonType == GroupButtonType.DropDown)
            {
                KryptonContextMenu.Show(view != null ? view.PointToScreen(new Point(0, view.Height)) : Control.MousePosition);
                return;
            }
            if (ButtonType == GroupButtonType.Check)
                Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
        }

        internal override Control CreateView(KryptonRibbon ribbon)
        {
            var image = ImageSmall ?? (ImageLarge == null ? null : new Bitmap(ImageLarge, 16, 16));
            bool dropArrow = KryptonContextMenu != null && ButtonType == GroupButtonType.DropDown;
            var b = new Button
            {
                Text = (TextLine1 + " " + TextLine2).Trim() + (dropArrow ? " ▾" : ""),
                Image = image,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                TextAlign = ContentAlignment.MiddleLeft,
                ImageAlign = ContentAlignment.MiddleLeft,
                FlatStyle = FlatStyle.Flat,
                AutoSize = true,
                AutoSizeMode = AutoSizeMode.GrowAndShrink,
                MinimumSize = new Size(0, 22),
                Margin = new Padding(1),
                TabStop = false,
                BackColor = Checked ? SystemColors.GradientActiveCaption : SystemColors.Control,
            };
            b.FlatAppearance.BorderSize = 0;
            b.Click += (s, e) => PerformClick(b);
            return b;
        }
    }

    public class KryptonRibbonGroupCheckBox : KryptonRibbonGroupItem
    {
        public string TextLine1 { get; set; }
        public string TextLine2 { get; set; }

        internal override Control CreateView(KryptonRibbon ribbon) =>
            new CheckBox { Text = (TextLine1 + " " + TextLine2).Trim(), AutoSize = true, Margin = new Padding(3, 2, 3, 2) };
    }

    /// <summary>A combo box in a ribbon group; it keeps one WinForms combo box across redraws.</summary>
    public class KryptonRibbonGroupComboBox : KryptonRibbonGroupItem
    {
        private readonly ComboBox comboBox = new ComboBox { Width = 150, Margin = new Padding(3, 2, 3, 2) };

        public string Text { get => comboBox.Text; set => comboBox.Text = value; }
        public int DropDownWidth { get => comboBox.DropDownWidth; set => comboBox.DropDownWidth = value; }
        public bool FormattingEnabled { get => comboBox.FormattingEnabled; set => comboBox.FormattingEnabled = value; }
        public int ItemHeight { get => comboBox.ItemHeight; set => comboBox.ItemHeight = value; }

        internal override Control CreateView(KryptonRibbon ribbon)
        {
            comboBox.Parent?.Controls.Remove(comboBox);
            return comboBox;
        }
    }

    public class KryptonGalleryRange : Component { }

    /// <summary>A row of the images of its image list.</summary>
    public class KryptonRibbonGroupGallery : KryptonRibbonGroupContainer
    {
        public ImageList ImageList { get; set; }
        public KryptonList<KryptonGalleryRange> DropButtonRanges { get; } = new KryptonList<KryptonGalleryRange>();

        internal override Control CreateView(KryptonRibbon ribbon)
        {
            var row = new FlowLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Margin = Padding.Empty };
            if (ImageList != null)
                foreach (Image image in ImageList.Images)
                    row.Controls.Add(new PictureBox { Image = image, Size = ImageList.ImageSize, Margin = new Padding(1) });
            return row;
        }
    }

    public class KryptonRibbonRecentDoc : Component
    {
        public string Text { get; set; }
        public object Tag { get; set; }

        public event EventHandler Click;

        internal void PerformClick() => Click?.Invoke(this, EventArgs.Empty);
    }

    public class ButtonSpecAppMenu : ButtonSpec { }

    /// <summary>What the application button shows: its caption and image, its menu, the buttons under
    /// the menu and the recent documents.</summary>
    public class RibbonAppButton
    {
        public Image AppButtonImage { get; set; }
        public string AppButtonText { get; set; }
        public Color AppButtonTextColor { get; set; }
        public LabelStyle AppButtonToolTipStyle { get; set; }
        public bool AppButtonShowRecentDocs { get; set; } = true;
        public bool FormCloseBoxVisible { get; set; }
        public bool IgnoreDoubleClickClose { get; set; }
        public KryptonContextMenuCollection AppButtonMenuItems { get; } = new KryptonContextMenuCollection();
        public KryptonList<ButtonSpecAppMenu> AppButtonSpecs { get; } = new KryptonList<ButtonSpecAppMenu>();
        public KryptonList<KryptonRibbonRecentDoc> AppButtonRecentDocs { get; } = new KryptonList<KryptonRibbonRecentDoc>();
    }

    public class RibbonFileAppTab
    {
        public string FileAppTabText { get; set; }
    }

    public class RibbonShortcuts
    {
        public Keys ToggleKeyboardAccess1 { get; set; }
        public Keys ToggleKeyboardAccess2 { get; set; }
        public Keys ToggleMinimizeMode { get; set; }
    }

    public class RibbonStyles
    {
        public PaletteBackStyle BackStyle { get; set; }
    }

    public class PaletteRibbonFileAppTab
    {
        public Color RibbonFileAppTabBottomColor { get; set; }
        public Color RibbonFileAppTabTopColor { get; set; }
    }

    public class PaletteRibbonStates
    {
        public PaletteRibbonFileAppTab RibbonFileAppTab { get; } = new PaletteRibbonFileAppTab();
    }

    /// <summary>The ribbon: application button and tabs on top, the selected tab's groups below.</summary>
    public class KryptonRibbon : Control, ISupportInitialize
    {
        private readonly KryptonRibbonRoot root;
        private readonly FlowLayoutPanel tabStrip = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        private readonly ButtonSpecStrip specStrip = new ButtonSpecStrip { Dock = DockStyle.Right };
        private readonly FlowLayoutPanel groupArea = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, AutoScroll = true, Padding = new Padding(2) };
        private KryptonRibbonTab selectedTab;
        private bool rebuildPending;

        public KryptonRibbon()
        {
            root = new KryptonRibbonRoot(this);
            RibbonTabs = new KryptonRibbonCollection<KryptonRibbonTab>(root);
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(this);
            ButtonSpecs.Changed += (s, e) => specStrip.Show(ButtonSpecs);
            RibbonFileAppButton = RibbonAppButton;
            Dock = DockStyle.Top;
            var top = new Panel { Dock = DockStyle.Top, Height = 28, BackColor = SystemColors.ControlLight };
            top.Controls.Add(tabStrip);
            top.Controls.Add(specStrip);
            Controls.Add(groupArea);
            Controls.Add(top);
        }

        public KryptonRibbonCollection<KryptonRibbonTab> RibbonTabs { get; }
        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; }
        public RibbonAppButton RibbonAppButton { get; } = new RibbonAppButton();
        public RibbonAppButton RibbonFileAppButton { get; }
        public RibbonFileAppTab RibbonFileAppTab { get; } = new RibbonFileAppTab();
        public RibbonShortcuts RibbonShortcuts { get; } = new RibbonShortcuts();
        public RibbonStyles RibbonStyles { get; } = new RibbonStyles();
        public PaletteRibbonStates StateCommon { get; } = new PaletteRibbonStates();
        public PaletteMode PaletteMode { get; set; }
        public QATLocation QATLocation { get; set; }
        public bool QATUserChange { get; set; }
        public bool ShowMinimizeButton { get; set; }
        public bool InDesignHelperMode { get; set; }
        public bool AllowButtonSpecToolTips { get; set; }
        public bool AllowButtonSpecToolTipPriority { get; set; }
        public string SelectedContext { get; set; }

        public KryptonRibbonTab SelectedTab
        {
            get => selectedTab ?? RibbonTabs.FirstOrDefault(t => t.Visible);
            set
            {
                if (selectedTab == value)
                    return;
                selectedTab = value;
                RequestRebuild();
                SelectedTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler SelectedTabChanged;

        /// <summary>The ribbon keeps its own height, whatever size the form gives it.</summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) =>
            base.SetBoundsCore(x, y, width, 132, specified);

        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>Clicks the visible, enabled button whose shortcut is the given keys.</summary>
        internal bool ProcessShortcut(Keys keys)
        {
            if (keys == Keys.None)
                return false;
            var button = Buttons().FirstOrDefault(b => b.ShortcutKeys == keys);
            if (button == null)
                return false;
            button.PerformClick();
            return true;
        }

        private IEnumerable<KryptonRibbonGroupButton> Buttons() =>
            from tab in RibbonTabs
            where tab.Visible
            from g in tab.Groups
            where g.Visible
            from c in g.Items.OfType<KryptonRibbonGroupTriple>()
            where c.Visible
            from b in c.Items.OfType<KryptonRibbonGroupButton>()
            where b.Visible
            select b;

        internal void RequestRebuild()
        {
            if (rebuildPending || !IsHandleCreated)
                return;
            rebuildPending = true;
            BeginInvoke(new Action(Rebuild));
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void Rebuild()
        {
            rebuildPending = false;
            if (IsDisposed)
                return;
            SuspendLayout();
            Clear(tabStrip);
            var app = new Button
            {
                Text = RibbonFileAppTab.FileAppTabText ?? RibbonAppButton.AppButtonText ?? "≡",
                Image = RibbonAppButton.AppButtonImage == null ? null : new Bitmap(RibbonAppButton.AppButtonImage, 16, 16),
                TextImageRelation = TextImageRelation.ImageBeforeText,
                AutoSize = true,
                FlatStyle = FlatStyle.Flat,
                Margin = new Padding(2),
                BackColor = SystemColors.Highlight,
                ForeColor = SystemColors.HighlightText,
            };
            app.Click += (s, e) => ShowAppMenu(app);
            tabStrip.Controls.Add(app);
            var current = SelectedTab;
            foreach (var tab in RibbonTabs.Where(t => t.Visible))
            {
                var b = new Button
                {
                    Text = tab.Text,
                    AutoSize = true,
                    FlatStyle = FlatStyle.Flat,
                    Margin = new Padding(2),
                    Tag = tab,
                    BackColor = tab == current ? SystemColors.Window : SystemColors.ControlLight,
                };
                b.FlatAppearance.BorderSize = tab == current ? 1 : 0;
                b.Click += (s, e) => SelectedTab = (KryptonRibbonTab)((Control)s).Tag;
                tabStrip.Controls.Add(b);
            }
            Clear(groupArea);
            if (current != null)
                foreach (var g in current.Groups.Where(g => g.Visible))
                    groupArea.Controls.Add(g.CreateView(this));
            ResumeLayout();
        }

        /// <summary>Drops the old views; the combo boxes of combo box items are kept for the next view.</summary>
        private static void Clear(Control parent)
        {
            foreach (var combo in Descendants(parent).OfType<ComboBox>().ToList())
                combo.Parent.Controls.Remove(combo);
            var old = parent.Controls.Cast<Control>().ToList();
            parent.Controls.Clear();
            foreach (var c in old)
                c.Dispose();
        }

        private static IEnumerable<Control> Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));

        private void ShowAppMenu(Control app)
        {
            var menu = new KryptonContextMenu();
            menu.Items.AddRange(RibbonAppButton.AppButtonMenuItems.ToArray());
            if (RibbonAppButton.AppButtonShowRecentDocs && RibbonAppButton.AppButtonRecentDocs.Count > 0)
            {
                menu.Items.Add(new KryptonContextMenuSeparator());
                foreach (var doc in RibbonAppButton.AppButtonRecentDocs)
                {
                    var item = new KryptonContextMenuItem { Text = doc.Text };
                    item.Click += (s, e) => doc.PerformClick();
                    menu.Items.Add(item);
                }
            }
            var specs = RibbonAppButton.AppButtonSpecs.Where(s => s.Visible).ToList();
            if (specs.Count > 0)
            {
                menu.Items.Add(new KryptonContextMenuSeparator());
                foreach (var spec in specs)
                {
                    var item = new KryptonContextMenuItem { Text = spec.Text, Image = spec.Image, Enabled = spec.Enabled != ButtonEnabled.False };
                    item.Click += (s, e) => spec.PerformClick();
                    menu.Items.Add(item);
                }
            }
            menu.Show(app.PointToScreen(new Point(0, app.Height)));
        }
    }
}
