// Stands in for ScintillaNET 2.x: how the Scintilla control shows its document (own code, written from the
// callers' needs). A RichTextBox shows the text with every line ending as one "\n"; positions are mapped
// between the document and that view line by line.
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ScintillaNET
{
    public partial class Scintilla
    {
        /// <summary>
        /// Unlike ScintillaNET, which draws and edits through the native Scintilla component, this
        /// stub keeps its own document string and mirrors it into a RichTextBox in both directions.
        /// Document edits reach the view through UpdateView, which replaces only the differing
        /// middle. Caret moves and typing in the view come back through PullSelectionFromView and
        /// OnViewTextChanged. The updatingView flag stops the stub's own writes from echoing back
        /// as user edits.
        /// </summary>
        private EditorView view;
        private string shownText = "";
        private bool updatingView;
        private int viewSelStart;
        private int viewSelLength;

        /// <summary>The RichTextBox that shows the document and takes the keyboard and mouse.</summary>
        internal RichTextBox View
        {
            get { return view; }
        }

        private void CreateView()
        {
            view = new EditorView
            {
                Owner = this,
                Dock = DockStyle.Fill,
                AcceptsTab = true,
                HideSelection = false,
                WordWrap = false,
                DetectUrls = false,
                ShortcutsEnabled = false,
                ScrollBars = RichTextBoxScrollBars.Both
            };
            Controls.Add(view);
            view.TextChanged += (s, e) => OnViewTextChanged();
            view.SelectionChanged += (s, e) => PullSelectionFromView();
            view.KeyDown += (s, e) => OnViewKeyDown(e);
            view.KeyPress += (s, e) => OnViewKeyPress(e);
            view.KeyUp += (s, e) => OnKeyUp(e);
            view.MouseDown += (s, e) => OnViewMouseDown(e);
            view.MouseWheel += (s, e) => OnViewMouseWheel(e);
            view.DragEnter += (s, e) => OnDragEnter(e);
            view.DragOver += (s, e) => OnDragOver(e);
            view.DragLeave += (s, e) => OnDragLeave(e);
            view.DragDrop += (s, e) => OnDragDrop(e);
            view.LostFocus += (s, e) => AutoComplete.LostFocus();
            CreateGutter();
            ApplyViewFont();
        }

        #region Position mapping

        private static string ToDisplay(string text)
        {
            return text.Replace("\r\n", "\n").Replace('\r', '\n');
        }

        /// <summary>The lengths of the common start and end of two texts (not overlapping).</summary>
        private static void Diff(string before, string now, out int prefix, out int suffix)
        {
            prefix = 0;
            int max = Math.Min(now.Length, before.Length);
            while (prefix < max && now[prefix] == before[prefix])
            {
                prefix++;
            }
            suffix = 0;
            while (suffix < max - prefix && now[now.Length - 1 - suffix] == before[before.Length - 1 - suffix])
            {
                suffix++;
            }
        }

        internal int DocToDisplay(int position)
        {
            position = ClampPosition(position);
            int line = LineFromPosition(position);
            int start = LineStart(line);
            return DisplayTable[line] + Math.Min(position - start, LineEnd(line) - start);
        }

        internal int DisplayToDoc(int position)
        {
            int[] shown = DisplayTable;
            int line = Array.BinarySearch(shown, Math.Max(0, position));
            line = line >= 0 ? line : ~line - 1;
            return ClampPosition(LineStart(line) + position - shown[line]);
        }

        #endregion

        #region Document to view

        /// <summary>Brings the view's text in line with the document, changing only the part that differs.</summary>
        private void UpdateView()
        {
            if (view == null)
            {
                return;
            }
            string now = ToDisplay(doc);
            if (now != shownText)
            {
                Diff(shownText, now, out int prefix, out int suffix);
                updatingView = true;
                try
                {
                    view.Select(prefix, shownText.Length - prefix - suffix);
                    view.SelectedText = now.Substring(prefix, now.Length - prefix - suffix);
                    shownText = now;
                    if (view.TextLength != now.Length)
                    {
                        view.Text = now;
                    }
                }
                finally
                {
                    updatingView = false;
                }
            }
            ShowSelection(false);
        }

        /// <summary>Shows anchor and caret in the view.</summary>
        private void ShowSelection(bool scroll)
        {
            if (view == null)
            {
                return;
            }
            updatingView = true;
            try
            {
                int s = DocToDisplay(SelStart);
                int e = DocToDisplay(SelEnd);
                if (view.SelectionStart != s || view.SelectionLength != e - s)
                {
                    // Selecting scrolls the view to the caret; only an explicit scroll may move it.
                    ScrollBar bar = VerticalBar;
                    int top = bar != null ? bar.Value : 0;
                    view.Select(s, e - s);
                    if (bar != null && !scroll && bar.Value != top)
                    {
                        bar.Value = Math.Min(top, bar.Maximum);
                    }
                }
                viewSelStart = view.SelectionStart;
                viewSelLength = view.SelectionLength;
                if (scroll)
                {
                    view.ScrollToCaret();
                }
            }
            finally
            {
                updatingView = false;
            }
        }

        internal void ApplyViewFont()
        {
            if (view == null)
            {
                return;
            }
            Font f = Font;
            view.Font = new Font(f.FontFamily, Math.Max(2f, f.SizeInPoints + zoom), f.Style, GraphicsUnit.Point);
            gutter?.Invalidate();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            ApplyViewFont();
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            view.ForeColor = ForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            view.BackColor = BackColor;
        }

        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            view.ContextMenuStrip = ContextMenuStrip;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            view.Focus();
        }

        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set
            {
                base.AllowDrop = value;
                view.AllowDrop = value;
            }
        }

        #endregion

        #region View to document

        /// <summary>Takes a caret or selection move made in the view (keyboard, mouse).</summary>
        internal void PullSelectionFromView()
        {
            if (updatingView || view == null)
            {
                return;
            }
            int s = view.SelectionStart;
            // Mono's SelectionLength counts a line break as two; the selected text counts it as one.
            int l = view.SelectedText.Length;
            if (s == viewSelStart && l == viewSelLength)
            {
                return;
            }
            viewSelStart = s;
            viewSelLength = l;
            int start = DisplayToDoc(s);
            int end = DisplayToDoc(s + l);
            int oldAnchor = anchor;
            int oldCaret = caret;
            if (l == 0)
            {
                anchor = caret = start;
            }
            else if (oldAnchor == end)
            {
                caret = start;
            }
            else
            {
                anchor = start;
                caret = end;
            }
            if (anchor != oldAnchor || caret != oldCaret)
            {
                RaiseSelectionChanged();
            }
        }

        /// <summary>
        /// An edit the view made on its own (one the key handling does not cover) is carried into the
        /// document, or undone in the view when the document is read-only.
        /// </summary>
        private void OnViewTextChanged()
        {
            if (updatingView)
            {
                return;
            }
            string now = view.Text;
            if (now == shownText)
            {
                return;
            }
            Diff(shownText, now, out int prefix, out int suffix);
            int start = DisplayToDoc(prefix);
            int end = DisplayToDoc(shownText.Length - suffix);
            string text = now.Substring(prefix, now.Length - prefix - suffix);
            int caretAfter = view.SelectionStart + view.SelectionLength;
            shownText = now;
            text = ToDisplay(text).Replace("\n", EndOfLine.EolString);
            if (Edit(start, end, text))
            {
                int p = DisplayToDoc(caretAfter);
                SetSelection(p, p, false);
            }
            else
            {
                UpdateView();
            }
        }

        #endregion

        #region Scrolling, margins, indicators

        internal int FirstVisiblePosition()
        {
            return DisplayToDoc(view.GetCharIndexFromPosition(new Point(1, 1)));
        }

        /// <summary>Scrolls the view so that the line so many lines below the first visible one is at the top.</summary>
        internal void ScrollLines(int lines)
        {
            int first = LineFromPosition(FirstVisiblePosition());
            int target = Math.Max(0, Math.Min(LineCount - 1, first + lines));
            int dy = view.GetPositionFromCharIndex(DisplayTable[target]).Y - view.GetPositionFromCharIndex(DisplayTable[first]).Y;
            ScrollBar bar = VerticalBar;
            if (bar != null && dy != 0)
            {
                bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum - bar.LargeChange + 1, bar.Value + dy));
            }
        }

        /// <summary>Mono's RichTextBox keeps its vertical scroll bar in a field; selecting text scrolls to it.</summary>
        private ScrollBar VerticalBar
        {
            get { return VerticalBarField?.GetValue(view) as ScrollBar; }
        }

        private static readonly FieldInfo VerticalBarField =
            typeof(TextBoxBase).GetField("vscroll", BindingFlags.NonPublic | BindingFlags.Instance);

        #endregion

        /// <summary>The RichTextBox inside the editor.</summary>
        private class EditorView : RichTextBox
        {
            private const int WmPaint = 0x000F;

            public Scintilla Owner { get; set; }

            protected override void WndProc(ref Message m)
            {
                base.WndProc(ref m);
                if (m.Msg == WmPaint && Owner != null)
                {
                    Owner.PaintIndicators();
                }
            }
        }
    }
}
