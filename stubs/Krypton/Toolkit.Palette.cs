// Stands in for the Krypton suite (Krypton.Toolkit): the look enums and palette state objects the
// project's forms set. They only keep their values; drawing is left to the WinForms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public enum PaletteMode
    {
        Global, ProfessionalSystem, ProfessionalSystemExplorerStyle, ProfessionalSunkenOffice2007, ProfessionalOffice2016White,
        Office2010Black, Office2010BlueMouseOver, Office2010White, Office2013DarkMode, Office2013LightMode,
        Microsoft365Blue, Microsoft365White, SparkleBlue, SparkleBiscay
    }

    public enum InheritBool { True, False }

    [Flags]
    public enum PaletteDrawBorders
    {
        None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, TopLeftRight = Top | Left | Right,
        All = Top | Bottom | Left | Right, TopBottomLeftRight = All, Inherit = 16
    }

    public enum PaletteRelativeAlign { Near, Center, Far }
    public enum PaletteRelativeEdgeAlign { Inherit, Near, Far }
    public enum PaletteImageStyle { Inherit, CenterMiddle, CenterRight, TileFlipXY }
    public enum PaletteImageEffect { Normal, Disabled, Light, Dark, DarkDark }
    public enum PaletteTextTrim { Inherit }
    public enum PaletteTextHint { AntiAlias }
    public enum PaletteGraphicsHint { None, AntiAlias }
    public enum PaletteColorStyle { Solid }
    public enum PaletteRectangleAlign { Control, Form }
    public enum PaletteButtonStyle { Inherit, Standalone, Alternate, ButtonSpec, ButtonListItem, StackH }
    public enum PaletteButtonSpecStyle { Generic, Close, ArrowLeft, ArrowRight, ArrowUp, ArrowDown, FormDelete }
    public enum PaletteButtonOrientation { FixedTop, FixedLeft }
    public enum PaletteBackStyle { ControlClient, ControlGroupBox, FormMain, GridBackgroundList, PanelClient }
    public enum PaletteBorderStyle { ControlClient, ControlGroupBox, GridBackgroundList }
    public enum ButtonStyle { Standalone, Alternate, LowProfile, Command, Custom2 }
    public enum LabelStyle { NormalControl, BoldControl, TitleControl, AlternateControl, GroupBoxCaption, NormalPanel, RibbonStyle, SuperTip, ToolTip }
    public enum HeaderStyle { Form, Calendar }
    public enum HeaderLocation { PrimaryHeader, SecondaryHeader, Secondary = SecondaryHeader }
    public enum ButtonCheckState { NotCheckButton, Unchecked, Checked }
    public enum ButtonEnabled { Container, True, False }
    public enum VisualOrientation { Top, Bottom, Left, Right }
    public enum TabStyle { HighProfile, OneNote }
    public enum TabBorderStyle { DockEqual, OneNote, RoundedEqualMedium, RoundedOutsizeMedium }
    public enum RelativePositionAlign { Near }
    public enum ButtonOrientation { Auto, FixedTop }
    public enum SeparatorStyle { LowProfile }

    /// <summary>A list that also takes an array at once, as the designer writes it.</summary>
    public class KryptonList<T> : System.Collections.ObjectModel.Collection<T>
    {
        public void AddRange(T[] items)
        {
            foreach (var i in items)
                Add(i);
        }
    }

    /// <summary>Background of a state: colours, image and how it is drawn.</summary>
    public class PaletteBack
    {
        public InheritBool Draw { get; set; }
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public PaletteColorStyle ColorStyle { get; set; }
        public float ColorAngle { get; set; }
        public Image Image { get; set; }
        public PaletteRectangleAlign ImageAlign { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        public PaletteGraphicsHint GraphicsHint { get; set; }
    }

    /// <summary>Border of a state.</summary>
    public class PaletteBorder : PaletteBack
    {
        public PaletteDrawBorders DrawBorders { get; set; }
        public float Rounding { get; set; }
        public int Width { get; set; }
    }

    public class PaletteContentText
    {
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
        public Font Font { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
        public PaletteRelativeAlign TextV { get; set; }
        public PaletteTextHint Hint { get; set; }
        public PaletteImageStyle ImageStyle { get; set; }
        public InheritBool MultiLine { get; set; }
        public PaletteRelativeAlign MultiLineH { get; set; }
        public PaletteTextTrim Trim { get; set; }
    }

    public class PaletteContentImage
    {
        public PaletteRelativeAlign ImageH { get; set; }
        public PaletteRelativeAlign ImageV { get; set; }
        public PaletteImageEffect Effect { get; set; }
    }

    /// <summary>Content of a state: its two texts and image, or the text of an input control.</summary>
    public class PaletteContent
    {
        public PaletteContentText ShortText { get; } = new PaletteContentText();
        public PaletteContentText LongText { get; } = new PaletteContentText();
        public PaletteContentImage Image { get; } = new PaletteContentImage();
        public Padding Padding { get; set; }
        public Color Color1 { get; set; }
        public Font Font { get; set; }
        public PaletteRelativeAlign TextH { get; set; }
    }

    public class PaletteDouble
    {
        public PaletteBack Back { get; } = new PaletteBack();
        public PaletteBorder Border { get; } = new PaletteBorder();
    }

    public class PaletteTriple : PaletteDouble
    {
        public PaletteContent Content { get; } = new PaletteContent();
    }

    public class PaletteHeader : PaletteTriple
    {
        public Padding ButtonPadding { get; set; }
        public Padding HeaderPadding { get; set; }
    }

    public class PaletteComboBoxStates
    {
        public PaletteTriple ComboBox { get; } = new PaletteTriple();
    }

    public class PaletteHeaderGroupStates : PaletteDouble
    {
        public PaletteHeader HeaderPrimary { get; } = new PaletteHeader();
        public PaletteHeader HeaderSecondary { get; } = new PaletteHeader();
        public InheritBool OverlayHeaders { get; set; }
    }

    public class PaletteContextMenuStates
    {
        public PaletteDouble ControlInner { get; } = new PaletteDouble();
        public PaletteDouble ControlOuter { get; } = new PaletteDouble();
        public PaletteDouble ItemImageColumn { get; } = new PaletteDouble();
        public PaletteContent ItemTextStandard { get; } = new PaletteContent();
    }

    public class PaletteContextMenuItemState
    {
        public PaletteContent ItemShortcutText { get; } = new PaletteContent();
    }

    /// <summary>Images a check button shows in its checked states.</summary>
    public class CheckButtonImageStates
    {
        public Image ImageCheckedNormal { get; set; }
        public Image ImageCheckedTracking { get; set; }
    }

    /// <summary>Tool tip texts of a control.</summary>
    public class ToolTipValues
    {
        public bool EnableToolTips { get; set; }
        public string Heading { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public LabelStyle ToolTipStyle { get; set; }
        public int ShowIntervalDelay { get; set; }
    }

    /// <summary>A colour chosen in a colour menu or button.</summary>
    public class ColorEventArgs : EventArgs { }
}
