// Stands in for the Krypton suite (Krypton.Toolkit): button specs, the small extra buttons a text box,
// header, page or ribbon carries. Each is shown as a flat WinForms button that raises the spec's Click.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public class ButtonSpec : Component
    {
        private string text;
        private Image image;
        private bool visible = true;
        private ButtonEnabled enabled = ButtonEnabled.Container;
        private ButtonCheckState isChecked = ButtonCheckState.NotCheckButton;
        private PaletteButtonSpecStyle type;

        public string Text { get => text; set { text = value; OnChanged(); } }
        public string ExtraText { get; set; }
        public Image Image { get => image; set { image = value; OnChanged(); } }
        public Color ImageTransparentColor { get; set; }
        public CheckButtonImageStates ImageStates { get; } = new CheckButtonImageStates();
        public PaletteButtonSpecStyle Type { get => type; set { type = value; OnChanged(); } }
        public PaletteButtonStyle Style { get; set; }
        public PaletteRelativeEdgeAlign Edge { get; set; }
        public PaletteButtonOrientation Orientation { get; set; }
        public bool Visible { get => visible; set { visible = value; OnChanged(); } }
        public ButtonEnabled Enabled { get => enabled; set { enabled = value; OnChanged(); } }
        public ButtonCheckState Checked { get => isChecked; set { isChecked = value; OnChanged(); } }
        public string UniqueName { get; set; }
        public object Tag { get; set; }
        public string ToolTipTitle { get; set; }
        public string ToolTipBody { get; set; }
        public Image ToolTipImage { get; set; }
        public LabelStyle ToolTipStyle { get; set; }
        public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <summary>The control or page the spec belongs to.</summary>
        public object Owner { get; internal set; }

        public event EventHandler Click;

        internal event EventHandler Changed;

        private void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        /// <summary>Does what a click on the spec's button does: toggles a check spec, drops its menu, raises Click.</summary>
        internal void PerformClick()
        {
            if (Checked != ButtonCheckState.NotCheckButton)
                Checked = Checked == ButtonCheckState.Checked ? ButtonCheckState.Unchecked : ButtonCheckState.Checked;
            if (ContextMenuStrip != null)
                ContextMenuStrip.Show(Control.MousePosition);
            Click?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The caption shown on the button: its text, or a sign for its type.</summary>
        internal string Caption
        {
            get
            {
                if (!string.IsNullOrEmpty(Text) || Image != null)
                    return Text ?? "";
                switch (Type)
                {
                    case PaletteButtonSpecStyle.Close: return "×";
                    case PaletteButtonSpecStyle.FormDelete: return "×";
                    case PaletteButtonSpecStyle.ArrowLeft: return "◄";
                    case PaletteButtonSpecStyle.ArrowRight: return "►";
                    case PaletteButtonSpecStyle.ArrowUp: return "▲";
                    case PaletteButtonSpecStyle.ArrowDown: return "▼";
                    default: return "…";
                }
            }
        }
    }

    public class ButtonSpecAny : ButtonSpec { }

    public class ButtonSpecHeaderGroup : ButtonSpecAny
    {
        public HeaderLocation HeaderLocation { get; set; }
    }

    /// <summary>Button specs of one owner; lets the owner redraw when one is added, removed or changed.</summary>
    public class ButtonSpecCollection<T> : Collection<T> where T : ButtonSpec
    {
        private readonly object owner;

        internal event EventHandler Changed;

        internal ButtonSpecCollection(object owner) { this.owner = owner; }

        public T this[string uniqueName] => this.FirstOrDefault(s => s.UniqueName == uniqueName);

        public void AddRange(T[] specs)
        {
            foreach (var s in specs)
                Add(s);
        }

        internal void Raise() => Changed?.Invoke(this, EventArgs.Empty);

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            item.Owner = owner;
            item.Changed += Item_Changed;
            Raise();
        }

        protected override void SetItem(int index, T item)
        {
            this[index].Changed -= Item_Changed;
            base.SetItem(index, item);
            item.Owner = owner;
            item.Changed += Item_Changed;
            Raise();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Changed -= Item_Changed;
            base.RemoveItem(index);
            Raise();
        }

        protected override void ClearItems()
        {
            foreach (var s in this)
                s.Changed -= Item_Changed;
            base.ClearItems();
            Raise();
        }

        private void Item_Changed(object sender, EventArgs e) => Raise();
    }

    /// <summary>A strip of flat buttons, one for each visible spec, that raise the spec's Click.</summary>
    internal class ButtonSpecStrip : FlowLayoutPanel
    {
        private readonly ToolTip toolTip = new ToolTip();

        public ButtonSpecStrip()
        {
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            WrapContents = false;
            Margin = Padding.Empty;
            Padding = Padding.Empty;
        }

        public void Show(IEnumerable<ButtonSpec> specs)
        {
            SuspendLayout();
            var visible = specs.Where(s => s.Visible).ToList();
            // The buttons stay while they show the same specs: a spec can change while its own button is being
            // clicked (the click ends a grid's edit, which enables the spec), and that button must not be disposed.
            if (!visible.SequenceEqual(Controls.Cast<Control>().Select(c => c.Tag)))
            {
                foreach (Control c in Controls.Cast<Control>().ToList())
                    c.Dispose();
                Controls.Clear();
                foreach (var spec in visible)
                {
                    var b = new Button
                    {
                        TextImageRelation = TextImageRelation.ImageBeforeText,
                        FlatStyle = FlatStyle.Flat,
                        AutoSize = true,
                        AutoSizeMode = AutoSizeMode.GrowAndShrink,
                        MinimumSize = new Size(22, 22),
                        Margin = new Padding(1),
                        TabStop = false,
                        Tag = spec,
                    };
                    b.Click += (s, e) => ((ButtonSpec)((Control)s).Tag).PerformClick();
                    Controls.Add(b);
                }
            }
            foreach (Button b in Controls)
            {
                var spec = (ButtonSpec)b.Tag;
                b.Text = spec.Caption;
                b.Image = spec.Image;
                b.Enabled = spec.Enabled != ButtonEnabled.False;
                b.FlatAppearance.BorderSize = spec.Checked == ButtonCheckState.Checked ? 2 : 0;
                toolTip.SetToolTip(b, string.Join(Environment.NewLine, new[] { spec.ToolTipTitle, spec.ToolTipBody }.Where(t => !string.IsNullOrEmpty(t))));
            }
            ResumeLayout();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
