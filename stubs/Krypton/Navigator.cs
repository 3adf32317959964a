// Stands in for the Krypton suite (Krypton.Navigator): the navigator and its pages. A navigator is a bar
// of page buttons (like the tabs of a TabControl) beside a KryptonGroupPanel that holds the pages, the
// selected one in front; the bar also carries the close button and the button specs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Krypton.Navigator.ButtonSpecs;
using Krypton.Toolkit;

namespace Krypton.Navigator
{
    public enum NavigatorMode { BarTabGroup, BarTabOnly, BarRibbonTabGroup, BarCheckButtonGroupInside, BarCheckButtonOnly, HeaderBarCheckButtonGroup, Panel }
    public enum ButtonDisplay { Logic, Hide }
    public enum ButtonDisplayLogic { None, NextPrevious, CloseAndContextMenu }
    public enum MapKryptonPageText { None, TextTitle }
    public enum MapKryptonPageImage { Small }
    public enum DirectionButtonAction { Inherit, ModeAppropriateAction }
    public enum CloseButtonAction { None, RemovePageAndDispose }
    public enum ContextButtonAction { SelectPage, Menu }
    public enum BarMultiline { Singleline }
    public enum BarItemSizing { SameHeight, SameWidthAndHeight }

    public class KryptonPageEventArgs : EventArgs
    {
        public KryptonPageEventArgs(KryptonPage page) { Item = page; }

        public KryptonPage Item { get; }
    }

    public class KryptonPageCancelEventArgs : KryptonPageEventArgs
    {
        public KryptonPageCancelEventArgs(KryptonPage page) : base(page) { }

        public bool Cancel { get; set; }
    }

    public class CloseActionEventArgs : KryptonPageEventArgs
    {
        public CloseActionEventArgs(KryptonPage page, CloseButtonAction action) : base(page) { Action = action; }

        public CloseButtonAction Action { get; set; }
    }

    public class ButtonSpecNavigator : ButtonSpec
    {
        public bool AllowInheritExtraText { get; set; }
        public bool AllowInheritImage { get; set; }
        public bool AllowInheritText { get; set; }
        public bool AllowInheritToolTipTitle { get; set; }
    }

    /// <summary>How the bar of page buttons looks.</summary>
    public class NavigatorBar
    {
        private readonly Action changed;
        private VisualOrientation barOrientation;
        private Size itemMinimumSize;

        internal NavigatorBar(Action changed) { this.changed = changed; }

        public MapKryptonPageText BarMapExtraText { get; set; }
        public MapKryptonPageImage BarMapImage { get; set; }
        public MapKryptonPageText BarMapText { get; set; }
        public BarMultiline BarMultiline { get; set; }
        public VisualOrientation BarOrientation { get => barOrientation; set { barOrientation = value; changed(); } }
        public ButtonStyle CheckButtonStyle { get; set; }
        public RelativePositionAlign ItemAlignment { get; set; }
        public Size ItemMaximumSize { get; set; }
        public Size ItemMinimumSize { get => itemMinimumSize; set { itemMinimumSize = value; changed(); } }
        public ButtonOrientation ItemOrientation { get; set; }
        public BarItemSizing ItemSizing { get; set; }
        public TabBorderStyle TabBorderStyle { get; set; }
        public TabStyle TabStyle { get; set; }
    }

    public class PaletteNavigatorStates
    {
        public PaletteTriple CheckButton { get; } = new PaletteTriple();
        public PaletteTriple Tab { get; } = new PaletteTriple();
        public PaletteDouble HeaderGroup { get; } = new PaletteDouble();
        public PaletteBack Page { get; } = new PaletteBack();
        public PaletteBack Panel { get; } = new PaletteBack();
    }

    public class KryptonPageCollection : Collection<KryptonPage>
    {
        private readonly KryptonNavigator owner;

        internal KryptonPageCollection(KryptonNavigator owner) { this.owner = owner; }

        /// <summary>The page with this unique name, or else this name.</summary>
        public KryptonPage this[string name] => this.FirstOrDefault(p => p.UniqueName == name) ?? this.FirstOrDefault(p => p.Name == name);

        public void AddRange(KryptonPage[] pages)
        {
            foreach (var p in pages)
                Add(p);
        }

        protected override void InsertItem(int index, KryptonPage item)
        {
            base.InsertItem(index, item);
            owner.PageAdded(item);
        }

        protected override void RemoveItem(int index)
        {
            var page = this[index];
            base.RemoveItem(index);
            owner.PageRemoved(page);
        }

        protected override void ClearItems()
        {
            var pages = this.ToList();
            base.ClearItems();
            foreach (var p in pages)
                owner.PageRemoved(p);
        }
    }

    /// <summary>A page of a navigator or workspace cell; its controls are what the page shows.</summary>
    public class KryptonPage : Panel, ISupportInitialize
    {
        private bool pageVisible = true;
        private Image imageSmall;

        public KryptonPage()
        {
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecAny>(this);
            ButtonSpecs.Changed += (s, e) => Navigator?.RefreshBar();
            Dock = DockStyle.Fill;
            UniqueName = Guid.NewGuid().ToString("N");
        }

        public KryptonPage(string text) : this() { Text = text; }

        public ButtonSpecCollection<ButtonSpecAny> ButtonSpecs { get; }
        public int Flags { get; set; }
        public string UniqueName { get; set; }
        public string ToolTipTitle { get; set; }
        public Size AutoHiddenSlideSize { get; set; }
        public bool LastVisibleSet { get; set; }
        public Image ImageSmall { get => imageSmall; set { imageSmall = value; Navigator?.RefreshBar(); } }

        /// <summary>Whether the page has a button on its navigator's bar.</summary>
        public new bool Visible
        {
            get => pageVisible;
            set
            {
                pageVisible = value;
                base.Visible = value;
                Navigator?.RefreshBar();
            }
        }

        internal KryptonNavigator Navigator { get; set; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Navigator?.RefreshBar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Navigator?.Pages.Remove(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>Pages with a bar of buttons to choose between them.</summary>
    public class KryptonNavigator : Control, ISupportInitialize
    {
        private readonly KryptonGroupPanel groupPanel = new KryptonGroupPanel { Dock = DockStyle.Fill };
        private readonly Panel bar = new Panel { Dock = DockStyle.Top, Height = 30 };
        private readonly FlowLayoutPanel tabs = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
        private readonly ButtonSpecStrip specStrip = new ButtonSpecStrip { Dock = DockStyle.Right };
        private readonly ButtonSpecAny closeSpec = new ButtonSpecAny { Type = PaletteButtonSpecStyle.Close };
        private KryptonPage selectedPage;
        private NavigatorMode navigatorMode;

        public KryptonNavigator()
        {
            Pages = new KryptonPageCollection(this);
            Bar = new NavigatorBar(ApplyMode);
            Button = new NavigatorButton(RefreshBar);
            closeSpec.Click += (s, e) => CloseSelectedPage();
            bar.Controls.Add(tabs);
            bar.Controls.Add(specStrip);
            Controls.Add(groupPanel);
            Controls.Add(bar);
            Size = new Size(250, 150);
        }

        public KryptonPageCollection Pages { get; }
        public NavigatorBar Bar { get; }
        public NavigatorButton Button { get; }
        public PaletteNavigatorStates StateCommon { get; } = new PaletteNavigatorStates();
        public PaletteNavigatorStates StateSelected { get; } = new PaletteNavigatorStates();
        public PaletteNavigatorStates StateTracking { get; } = new PaletteNavigatorStates();
        public PaletteBackStyle PageBackStyle { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public bool AllowPageReorder { get; set; }
        public bool ControlKryptonFormFeatures { get; set; }
        public Form Owner { get; set; }

        public NavigatorMode NavigatorMode
        {
            get => navigatorMode;
            set
            {
                navigatorMode = value;
                ApplyMode();
            }
        }

        public KryptonPage SelectedPage
        {
            get => selectedPage;
            set
            {
                if (value == selectedPage || (value != null && !Pages.Contains(value)))
                    return;
                if (value != null && selectedPage != null && Selecting != null)
                {
                    var args = new KryptonPageCancelEventArgs(value);
                    Selecting(this, args);
                    if (args.Cancel)
                        return;
                }
                selectedPage = value;
                if (value != null)
                {
                    value.BringToFront();
                    Selected?.Invoke(this, new KryptonPageEventArgs(value));
                }
                RefreshBar();
            }
        }

        public int SelectedIndex
        {
            get => selectedPage == null ? -1 : Pages.IndexOf(selectedPage);
            set => SelectedPage = value >= 0 && value < Pages.Count ? Pages[value] : null;
        }

        public event EventHandler<KryptonPageEventArgs> Selected;
        public event EventHandler<KryptonPageCancelEventArgs> Selecting;
        public event EventHandler<KryptonPageEventArgs> TabClicked;
        public event EventHandler<CloseActionEventArgs> CloseAction;

        public void BeginInit() { }

        public void EndInit() { }

        internal void PageAdded(KryptonPage page)
        {
            page.Navigator = this;
            page.Dock = DockStyle.Fill;
            groupPanel.Controls.Add(page);
            if (selectedPage == null)
                SelectedPage = page;
            else
                selectedPage.BringToFront();
            RefreshBar();
        }

        internal void PageRemoved(KryptonPage page)
        {
            page.Navigator = null;
            groupPanel.Controls.Remove(page);
            if (page == selectedPage)
            {
                selectedPage = null;
                SelectedPage = Pages.LastOrDefault(p => p.Visible);
            }
            RefreshBar();
        }

        /// <summary>Asks the owner through CloseAction, then does the action it leaves.</summary>
        private void CloseSelectedPage()
        {
            var page = selectedPage;
            if (page == null)
                return;
            var args = new CloseActionEventArgs(page, Button.CloseButtonAction);
            CloseAction?.Invoke(this, args);
            if (args.Action == CloseButtonAction.RemovePageAndDispose && !page.IsDisposed)
            {
                Pages.Remove(page);
                page.Dispose();
            }
        }

        private bool BarOnly => navigatorMode == NavigatorMode.BarTabOnly || navigatorMode == NavigatorMode.BarCheckButtonOnly;

        private bool Vertical => Bar.BarOrientation == VisualOrientation.Left || Bar.BarOrientation == VisualOrientation.Right;

        private void ApplyMode()
        {
            bar.Visible = navigatorMode != NavigatorMode.Panel;
            groupPanel.Visible = !BarOnly;
            if (BarOnly)
                bar.Dock = DockStyle.Fill;
            else
                switch (Bar.BarOrientation)
                {
                    case VisualOrientation.Left: bar.Dock = DockStyle.Left; break;
                    case VisualOrientation.Right: bar.Dock = DockStyle.Right; break;
                    case VisualOrientation.Bottom: bar.Dock = DockStyle.Bottom; break;
                    default: bar.Dock = DockStyle.Top; break;
                }
            tabs.FlowDirection = Vertical ? FlowDirection.TopDown : FlowDirection.LeftToRight;
            specStrip.Dock = Vertical ? DockStyle.Bottom : DockStyle.Right;
            RefreshBar();
        }

        internal void RefreshBar()
        {
            if (IsDisposed)
                return;
            tabs.SuspendLayout();
            foreach (Control c in tabs.Controls.Cast<Control>().ToList())
                c.Dispose();
            tabs.Controls.Clear();
            var min = Bar.ItemMinimumSize;
            int widest = min.Width;
            foreach (var page in Pages.Where(p => p.Visible))
            {
                var b = new CheckBox
                {
                    Appearance = Appearance.Button,
                    Text = page.Text,
                    Image = page.ImageSmall,
                    TextImageRelation = TextImageRelation.ImageBeforeText,
                    TextAlign = ContentAlignment.MiddleCenter,
                    AutoSize = true,
                    MinimumSize = new Size(min.Width, Math.Max(min.Height, 24)),
                    Margin = new Padding(1),
                    Checked = page == selectedPage,
                    BackColor = page == selectedPage ? SystemColors.Window : SystemColors.Control,
                    AutoCheck = false,
                    Tag = page,
                };
                b.Click += (s, e) =>
                {
                    var p = (KryptonPage)((Control)s).Tag;
                    TabClicked?.Invoke(this, new KryptonPageEventArgs(p));
                    SelectedPage = p;
                };
                tabs.Controls.Add(b);
                widest = Math.Max(widest, b.PreferredSize.Width);
            }
            if (Vertical)
            {
                foreach (Control b in tabs.Controls)
                {
                    b.AutoSize = false;
                    b.Size = new Size(widest, Math.Max(b.PreferredSize.Height, b.MinimumSize.Height));
                }
                if (!BarOnly)
                    bar.Width = widest + 6;
            }
            else if (!BarOnly)
                bar.Height = Math.Max(30, min.Height + 6);
            tabs.ResumeLayout();
            var specs = new List<ButtonSpec>(Button.ButtonSpecs);
            if (selectedPage != null)
            {
                specs.AddRange(selectedPage.ButtonSpecs);
                if (Button.CloseButtonDisplay != ButtonDisplay.Hide && !BarOnly)
                    specs.Add(closeSpec);
            }
            specStrip.Show(specs);
        }
    }
}

namespace Krypton.Navigator.ButtonSpecs
{
    /// <summary>Which buttons a navigator shows on its bar and what they do.</summary>
    public class NavigatorButton
    {
        private ButtonDisplay closeButtonDisplay;

        internal NavigatorButton(Action changed)
        {
            ButtonSpecs = new ButtonSpecCollection<ButtonSpecNavigator>(this);
            ButtonSpecs.Changed += (s, e) => changed();
            CloseButtonDisplayChanged = changed;
        }

        private Action CloseButtonDisplayChanged { get; }

        public ButtonSpecCollection<ButtonSpecNavigator> ButtonSpecs { get; }
        public ButtonSpecNavigator CloseButton { get; } = new ButtonSpecNavigator();
        public ButtonDisplayLogic ButtonDisplayLogic { get; set; }
        public CloseButtonAction CloseButtonAction { get; set; } = CloseButtonAction.RemovePageAndDispose;
        public ButtonDisplay CloseButtonDisplay { get => closeButtonDisplay; set { closeButtonDisplay = value; CloseButtonDisplayChanged(); } }
        public ContextButtonAction ContextButtonAction { get; set; }
        public ButtonDisplay ContextButtonDisplay { get; set; }
        public MapKryptonPageImage ContextMenuMapImage { get; set; }
        public MapKryptonPageText ContextMenuMapText { get; set; }
        public DirectionButtonAction NextButtonAction { get; set; }
        public ButtonDisplay NextButtonDisplay { get; set; }
        public DirectionButtonAction PreviousButtonAction { get; set; }
        public ButtonDisplay PreviousButtonDisplay { get; set; }
        public Keys CloseButtonShortcut { get; set; }
        public Keys ContextButtonShortcut { get; set; }
        public Keys NextButtonShortcut { get; set; }
        public Keys PreviousButtonShortcut { get; set; }
    }
}
