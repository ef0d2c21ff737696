// Stands in for ScintillaNET 2.x: the smaller helper objects of the Scintilla control (own code, written
// from the callers' needs): EndOfLine, Scrolling, Indentation, Folding, LongLines, Margins, LineWrapping,
// Indicators, Whitespace, NativeInterface and the clipboard commands.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>The line ending Enter inserts, and conversion of the document's line endings.</summary>
    public class EndOfLine
    {
        private readonly Scintilla owner;

        internal EndOfLine(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>Setting it does not convert the text.</summary>
        public EndOfLineMode Mode { get; set; } = EndOfLineMode.Crlf;

        public string EolString
        {
            get { return Mode == EndOfLineMode.CR ? "\r" : Mode == EndOfLineMode.LF ? "\n" : "\r\n"; }
        }

        /// <summary>Rewrites every CR, LF and CRLF of the document to the given mode (one undo step).</summary>
        public void ConvertAllLines(EndOfLineMode mode)
        {
            string eol = mode == EndOfLineMode.CR ? "\r" : mode == EndOfLineMode.LF ? "\n" : "\r\n";
            string text = owner.Doc;
            var sb = new StringBuilder(text.Length);
            var oldAt = new List<int>();
            var newAt = new List<int>();
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c != '\r' && c != '\n')
                {
                    sb.Append(c);
                    continue;
                }
                int len = c == '\r' && i + 1 < text.Length && text[i + 1] == '\n' ? 2 : 1;
                oldAt.Add(i + len);
                sb.Append(eol);
                newAt.Add(sb.Length);
                i += len - 1;
            }
            string converted = sb.ToString();
            if (converted != text)
            {
                owner.EditMapped(converted, p => MapPosition(p, oldAt, newAt));
            }
        }

        /// <summary>An old position in the new text: after the same line ending, at the same distance.</summary>
        private static int MapPosition(int p, List<int> oldAt, List<int> newAt)
        {
            int i = oldAt.BinarySearch(p);
            i = i >= 0 ? i : ~i - 1;
            return i < 0 ? p : newAt[i] + p - oldAt[i];
        }
    }

    public class Scrolling
    {
        private readonly Scintilla owner;

        internal Scrolling(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>Scrolls the view by lines (best effort; columns are not scrolled).</summary>
        public void ScrollBy(int columns, int lines)
        {
            owner.ScrollLines(lines);
        }

        public void ScrollToCaret()
        {
            owner.View.ScrollToCaret();
        }
    }

    public class Indentation
    {
        private readonly Scintilla owner;
        private int tabWidth = 8;

        internal Indentation(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>The indent step; 0 means TabWidth.</summary>
        public int IndentWidth { get; set; }

        public int TabWidth
        {
            get { return tabWidth; }
            set { tabWidth = Math.Max(1, value); }
        }

        public bool UseTabs { get; set; } = true;

        public SmartIndent SmartIndentType { get; set; }

        public bool ShowGuides { get; set; }

        public bool BackspaceUnindents { get; set; }

        internal int Step
        {
            get { return IndentWidth > 0 ? IndentWidth : TabWidth; }
        }

        /// <summary>Whitespace reaching the given column, with tabs when UseTabs.</summary>
        internal string IndentText(int column)
        {
            column = Math.Max(0, column);
            return UseTabs ? new string('\t', column / TabWidth) + new string(' ', column % TabWidth) : new string(' ', column);
        }
    }

    /// <summary>Fold points: a line opening more braces than it closes, or followed by deeper indentation.</summary>
    public class Folding
    {
        private readonly Scintilla owner;
        private readonly HashSet<int> collapsed = new HashSet<int>();

        internal Folding(Scintilla owner)
        {
            this.owner = owner;
        }

        public bool IsEnabled { get; set; }

        public FoldMarkerScheme MarkerScheme { get; set; }

        internal bool IsFoldPoint(int line)
        {
            if (!IsEnabled)
            {
                return false;
            }
            string text = owner.Lines[line].Text;
            int depth = 0;
            foreach (char c in text)
            {
                depth += c == '{' ? 1 : c == '}' ? -1 : 0;
            }
            if (depth > 0)
            {
                return true;
            }
            string next = owner.Lines[line + 1].Text;
            return text.Trim().Length > 0 && next.Trim().Length > 0 && Indent(next) > Indent(text);
        }

        private static int Indent(string text)
        {
            return text.Length - text.TrimStart(' ', '\t').Length;
        }

        internal bool IsCollapsed(int line)
        {
            return collapsed.Contains(line);
        }

        /// <summary>Records the header as collapsed or expanded (the view shows every line).</summary>
        internal void Toggle(int line)
        {
            if (!collapsed.Remove(line))
            {
                collapsed.Add(line);
            }
        }
    }

    public class LongLines
    {
        public EdgeMode EdgeMode { get; set; }

        public Color EdgeColor { get; set; }

        public int EdgeColumn { get; set; }
    }

    public class MarginCollection
    {
        private readonly Margin[] margins = new Margin[5];

        internal MarginCollection(Scintilla owner)
        {
            for (int i = 0; i < margins.Length; i++)
            {
                margins[i] = new Margin(owner, i);
            }
        }

        public Margin this[int index]
        {
            get { return margins[index]; }
        }
    }

    /// <summary>A gutter; margin 0 shows line numbers.</summary>
    public class Margin
    {
        private readonly Scintilla owner;
        private readonly int index;
        private int width;

        internal Margin(Scintilla owner, int index)
        {
            this.owner = owner;
            this.index = index;
            width = index == 1 ? 16 : 0;
        }

        public int Width
        {
            get { return width; }
            set
            {
                width = Math.Max(0, value);
                owner.MarginsChanged();
            }
        }

        public MarginType Type { get; set; }
    }

    public class LineWrapping
    {
        private readonly Scintilla owner;

        internal LineWrapping(Scintilla owner)
        {
            this.owner = owner;
        }

        public LineWrappingMode Mode
        {
            get { return owner.View.WordWrap ? LineWrappingMode.Word : LineWrappingMode.None; }
            set { owner.View.WordWrap = value != LineWrappingMode.None; }
        }
    }

    public class IndicatorCollection
    {
        private readonly Dictionary<int, Indicator> items = new Dictionary<int, Indicator>();

        /// <summary>Indicator 0 starts as a green squiggle, 1 as a blue line, the others as red lines.</summary>
        public Indicator this[int index]
        {
            get
            {
                if (!items.TryGetValue(index, out Indicator i))
                {
                    i = new Indicator
                    {
                        Color = index == 0 ? Color.Green : index == 1 ? Color.Blue : Color.Red,
                        Style = index == 0 ? IndicatorStyle.Squiggle : index == 1 ? IndicatorStyle.TT : IndicatorStyle.Plain
                    };
                    items[index] = i;
                }
                return i;
            }
        }
    }

    /// <summary>How an indicator's marks look.</summary>
    public class Indicator
    {
        public Color Color { get; set; }

        public IndicatorStyle Style { get; set; }
    }

    public class Whitespace
    {
        public WhitespaceMode Mode { get; set; }

        public Color ForeColor { get; set; }
    }

    /// <summary>The few direct editor messages the program sends.</summary>
    public class NativeInterface
    {
        private readonly Scintilla owner;

        internal NativeInterface(Scintilla owner)
        {
            this.owner = owner;
        }

        /// <summary>Stored only; it does not change Scintilla.Encoding.</summary>
        public int CodePage { get; private set; } = 65001;

        public void SetCodePage(int codePage)
        {
            CodePage = codePage;
        }

        public int GetLength()
        {
            return owner.TextLength;
        }

        /// <summary>The character at a position, '\0' outside the document.</summary>
        public char GetCharAt(int position)
        {
            return position >= 0 && position < owner.TextLength ? owner.Doc[position] : '\0';
        }

        public int IndicatorValueAt(int indicator, int position)
        {
            return owner.IndicatorRanges.ValueAt(indicator, position);
        }
    }

    /// <summary>Cut, copy and paste between the selection and the system clipboard.</summary>
    public class ClipboardCommands
    {
        private readonly Scintilla owner;

        internal ClipboardCommands(Scintilla owner)
        {
            this.owner = owner;
        }

        public bool CanPaste
        {
            get { return !owner.IsReadOnly && System.Windows.Forms.Clipboard.ContainsText(); }
        }

        public void Copy()
        {
            Copy(owner.Selection.Start, owner.Selection.End);
        }

        public void Copy(int start, int end)
        {
            string text = owner.GetRange(start, end).Text;
            if (text.Length > 0)
            {
                System.Windows.Forms.Clipboard.SetText(text);
            }
        }

        public void Cut()
        {
            if (!owner.IsReadOnly && owner.Selection.Length > 0)
            {
                Copy();
                owner.ReplaceSelection("");
            }
        }

        /// <summary>Replaces the selection with the clipboard text, its line endings made the editor's.</summary>
        public void Paste()
        {
            if (CanPaste)
            {
                string text = System.Windows.Forms.Clipboard.GetText();
                owner.ReplaceSelection(text.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\n", owner.EndOfLine.EolString));
            }
        }
    }
}
