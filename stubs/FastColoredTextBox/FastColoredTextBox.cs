// Stand-in for the FastColoredTextBox library (namespace FastColoredTextBoxNS): the code editor box,
// built here on RichTextBox, with the members that the program's forms use: text, selection, ranges
// found by regular expression, and text styles painted as RichTextBox selection colours and fonts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    public enum Language { Custom, CSharp, VB, HTML, XML, SQL, PHP, JS, Lua, JSON }

    public enum BracketsHighlightStrategy { Strategy1, Strategy2 }

    /// <summary>Colours of the editor's service marks (read from the form resources).</summary>
    [Serializable]
    public class ServiceColors
    {
    }

    /// <summary>A position in the text: char index in the line and line index, both 0-based.</summary>
    public struct Place
    {
        public int iChar;
        public int iLine;

        public Place(int iChar, int iLine)
        {
            this.iChar = iChar;
            this.iLine = iLine;
        }
    }

    public abstract class Style
    {
        internal abstract void Apply(FastColoredTextBox tb);
    }

    public class TextStyle : Style
    {
        public Brush ForeBrush { get; set; }
        public Brush BackgroundBrush { get; set; }
        public FontStyle FontStyle { get; set; }

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }

        internal override void Apply(FastColoredTextBox tb)
        {
            if (ForeBrush is SolidBrush fore)
                tb.SetSelectionForeColor(fore.Color);
            if (BackgroundBrush is SolidBrush back)
                tb.SelectionBackColor = back.Color;
            tb.SelectionFont = new Font(tb.Font, FontStyle);
        }
    }

    /// <summary>A piece of the text between two places.</summary>
    public class Range
    {
        private readonly FastColoredTextBox tb;

        public Place Start { get; set; }
        public Place End { get; set; }

        public Range(FastColoredTextBox tb, Place start, Place end)
        {
            this.tb = tb;
            Start = start;
            End = end;
        }

        public Range(FastColoredTextBox tb, int iStartChar, int iStartLine, int iEndChar, int iEndLine)
            : this(tb, new Place(iStartChar, iStartLine), new Place(iEndChar, iEndLine))
        {
        }

        public int Length => tb.PlaceToPosition(End) - tb.PlaceToPosition(Start);

        public Range Clone() => new Range(tb, Start, End);

        /// <summary>Matches of the pattern, searched line by line inside the range.</summary>
        public IEnumerable<Range> GetRangesByLines(string regexPattern, RegexOptions options)
        {
            var regex = new Regex(regexPattern, options);
            string[] lines = tb.Lines;
            for (int i = Math.Max(0, Start.iLine); i <= End.iLine && i < lines.Length; i++)
            {
                string line = lines[i];
                int from = i == Start.iLine ? Math.Min(Start.iChar, line.Length) : 0;
                int to = i == End.iLine ? Math.Min(End.iChar, line.Length) : line.Length;
                if (to < from)
                    continue;
                foreach (Match m in regex.Matches(line.Substring(from, to - from)))
                    yield return new Range(tb, from + m.Index, i, from + m.Index + m.Length, i);
            }
        }

        public void SetStyle(Style style)
        {
            tb.PaintRange(this, style.Apply);
        }

        public void ClearStyle(params Style[] styles)
        {
            tb.PaintRange(this, t =>
            {
                t.SetSelectionForeColor(t.ForeColor);
                t.SelectionBackColor = t.BackColor;
                t.SelectionFont = t.Font;
            });
        }
    }

    /// <summary>The code editor box.</summary>
    public class FastColoredTextBox : RichTextBox, ISupportInitialize
    {
        private int zoom = 100;

        public FastColoredTextBox()
        {
            AcceptsTab = true;
            DetectUrls = false;
        }

        public Language Language { get; set; }
        public BracketsHighlightStrategy BracketsHighlightStrategy { get; set; }
        public ServiceColors ServiceColors { get; set; } = new ServiceColors();
        public char[] AutoCompleteBracketsList { get; set; } = new char[0];
        public string AutoIndentCharsPatterns { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Brush BackBrush { get; set; }
        public int CharHeight { get; set; }
        public int CharWidth { get; set; }
        public string CommentPrefix { get; set; }
        public Color DisabledColor { get; set; }
        public bool IsReplaceMode { get; set; }
        public char LeftBracket { get; set; }
        public char LeftBracket2 { get; set; }
        public char RightBracket { get; set; }
        public char RightBracket2 { get; set; }
        public Padding Paddings { get; set; }

        /// <summary>Colour of the selection mark (not of the selected text).</summary>
        public new Color SelectionColor { get; set; }

        public int Zoom
        {
            get { return zoom; }
            set
            {
                zoom = value;
                if (value > 0)
                    ZoomFactor = value / 100f;
            }
        }

        /// <summary>The whole text.</summary>
        public Range Range
        {
            get
            {
                string[] lines = Lines;
                int last = Math.Max(0, lines.Length - 1);
                return new Range(this, 0, 0, lines.Length == 0 ? 0 : lines[last].Length, last);
            }
        }

        public Range Selection
        {
            get
            {
                int start = SelectionStart;
                return new Range(this, PositionToPlace(start), PositionToPlace(start + SelectionLength));
            }
            set
            {
                int start = PlaceToPosition(value.Start);
                int end = PlaceToPosition(value.End);
                Select(Math.Min(start, end), Math.Abs(end - start));
            }
        }

        public void DoSelectionVisible()
        {
            ScrollToCaret();
        }

        public void InsertText(string text)
        {
            SelectedText = text;
        }

        public void OpenFile(string fileName, Encoding enc)
        {
            Text = File.ReadAllText(fileName, enc);
        }

        public int PlaceToPosition(Place place)
        {
            string[] lines = Lines;
            if (lines.Length == 0 || place.iLine < 0)
                return 0;
            if (place.iLine >= lines.Length)
                return TextLength;
            int first = GetFirstCharIndexFromLine(place.iLine);
            return first + Math.Max(0, Math.Min(place.iChar, lines[place.iLine].Length));
        }

        public Place PositionToPlace(int pos)
        {
            int line = GetLineFromCharIndex(pos);
            return new Place(pos - GetFirstCharIndexFromLine(line), line);
        }

        internal void SetSelectionForeColor(Color color)
        {
            base.SelectionColor = color;
        }

        /// <summary>Runs the paint action over the range, keeping the user's selection.</summary>
        internal void PaintRange(Range range, Action<FastColoredTextBox> paint)
        {
            int keepStart = SelectionStart, keepLength = SelectionLength;
            int start = PlaceToPosition(range.Start);
            int end = PlaceToPosition(range.End);
            if (end <= start)
                return;
            Select(start, end - start);
            paint(this);
            Select(keepStart, keepLength);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
