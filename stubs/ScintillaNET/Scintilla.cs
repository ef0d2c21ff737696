// Stands in for ScintillaNET 2.x: the Scintilla editor control (own code, written from the callers' needs).
// The document is kept here as a .NET string with its real line endings; a RichTextBox inside shows it.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// The editor control: document, selection, undo, indicators and the helper objects the program reaches.
    /// Positions are UTF-16 offsets into <see cref="Text"/>; CRLF, CR and LF each end a line.
    /// </summary>
    public partial class Scintilla : Control
    {
        private int zoom;
        private bool readOnly;

        public Scintilla()
        {
            Lines = new LinesCollection(this);
            Selection = new Selection(this);
            Caret = new CaretInfo(this);
            EndOfLine = new EndOfLine(this);
            Scrolling = new Scrolling(this);
            Indentation = new Indentation(this);
            Folding = new Folding(this);
            LongLines = new LongLines();
            Margins = new MarginCollection(this);
            LineWrapping = new LineWrapping(this);
            Indicators = new IndicatorCollection();
            AutoComplete = new AutoComplete(this);
            NativeInterface = new NativeInterface(this);
            UndoRedo = new UndoRedo(this);
            Clipboard = new ClipboardCommands(this);
            Whitespace = new Whitespace();
            Encoding = Encoding.UTF8;
            CreateView();
            BackColor = SystemColors.Window;
            Lexing = new Lexing(this);
            ConfigurationManager = new ConfigurationManager(this);
            Styles = new StyleCollection(this);
            Printing = new Printing(this);
            FindReplace = new FindReplace(this);
            MarginsChanged();
        }

        #region Helper objects

        public LinesCollection Lines { get; }

        public Selection Selection { get; }

        public CaretInfo Caret { get; }

        public EndOfLine EndOfLine { get; }

        public Scrolling Scrolling { get; }

        public Indentation Indentation { get; }

        public Folding Folding { get; }

        public LongLines LongLines { get; }

        public MarginCollection Margins { get; }

        public LineWrapping LineWrapping { get; }

        public IndicatorCollection Indicators { get; }

        public AutoComplete AutoComplete { get; }

        public NativeInterface NativeInterface { get; }

        public UndoRedo UndoRedo { get; }

        public ClipboardCommands Clipboard { get; }

        public Whitespace Whitespace { get; }

        public Lexing Lexing { get; }

        public ConfigurationManager ConfigurationManager { get; }

        public StyleCollection Styles { get; }

        public Printing Printing { get; }

        public FindReplace FindReplace { get; }

        #endregion

        #region Events

        /// <summary>Raised after a character typed by the user was inserted.</summary>
        public event EventHandler<CharAddedEventArgs> CharAdded;

        public event EventHandler ZoomChanged;

        /// <summary>Raised whenever the caret or the selection moves.</summary>
        public event EventHandler SelectionChanged;

        #endregion

        #region Properties

        /// <summary>The whole document with its own line endings; setting it replaces it (undoable).</summary>
        public override string Text
        {
            get { return doc ?? ""; }
            set
            {
                if (view == null)
                {
                    return;
                }
                if (Edit(0, doc.Length, value ?? ""))
                {
                    SetSelection(0, 0, true);
                }
            }
        }

        public int TextLength
        {
            get { return doc.Length; }
        }

        public bool IsBraceMatching { get; set; }

        /// <summary>Blocks every edit, the user's and the program's.</summary>
        public bool IsReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; }
        }

        /// <summary>Toggled by the Insert key; a typed character then replaces the next one.</summary>
        public bool OverType { get; private set; }

        /// <summary>Points added to the font size, -10 to +20.</summary>
        public int Zoom
        {
            get { return zoom; }
            set
            {
                int z = Math.Max(-10, Math.Min(20, value));
                if (z == zoom)
                {
                    return;
                }
                zoom = z;
                ApplyViewFont();
                ZoomChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>The caret position; setting it moves the caret there and scrolls it into view.</summary>
        public int CurrentPos
        {
            get
            {
                PullSelectionFromView();
                return caret;
            }
            set { SetSelection(value, value, true); }
        }

        /// <summary>Stored only; the document is a .NET string and is never re-decoded.</summary>
        public Encoding Encoding { get; set; }

        public BorderStyle BorderStyle
        {
            get { return view.BorderStyle; }
            set { view.BorderStyle = value; }
        }

        /// <summary>True while the editing surface has the keyboard focus.</summary>
        public new bool Focused
        {
            get { return ContainsFocus || (view != null && view.Focused); }
        }

        #endregion

        #region Methods

        public new bool Focus()
        {
            return view.Focus();
        }

        /// <summary>Appends at the end without moving the caret.</summary>
        public Range AppendText(string text)
        {
            int start = doc.Length;
            Edit(start, start, text ?? "");
            return new Range(this, start, doc.Length);
        }

        /// <summary>Inserts at a position; a caret after it shifts.</summary>
        public Range InsertText(int position, string text)
        {
            position = ClampPosition(position);
            Edit(position, position, text ?? "");
            return new Range(this, position, position + (text ?? "").Length);
        }

        /// <summary>The 0-based display column of a position, tabs expanded to Indentation.TabWidth.</summary>
        public int GetColumn(int position)
        {
            position = ClampPosition(position);
            int tab = Math.Max(1, Indentation.TabWidth);
            int col = 0;
            for (int i = LineStart(LineFromPosition(position)); i < position; i++)
            {
                col = doc[i] == '\t' ? (col / tab + 1) * tab : col + 1;
            }
            return col;
        }

        /// <summary>The caret line's text, with its line ending.</summary>
        public string GetCurrentLine()
        {
            return Lines.Current.Text;
        }

        public Range GetRange()
        {
            return new Range(this, 0, doc.Length);
        }

        public Range GetRange(int position)
        {
            return new Range(this, position, position + 1);
        }

        /// <summary>A range of the document; start and end are swapped when start is greater.</summary>
        public Range GetRange(int startPosition, int endPosition)
        {
            return new Range(this, startPosition, endPosition);
        }

        /// <summary>The position nearest to a point of the client area.</summary>
        public int PositionFromPoint(int x, int y)
        {
            Point p = view.PointToClient(PointToScreen(new Point(x, y)));
            return DisplayToDoc(view.GetCharIndexFromPosition(p));
        }

        #endregion

        internal void RaiseSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseCharAdded(char c)
        {
            CharAdded?.Invoke(this, new CharAddedEventArgs(c));
        }
    }
}
