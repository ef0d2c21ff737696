// Stands in for ScintillaNET 2.x: the document model of the Scintilla control (own code, written from the
// callers' needs): text, line table, edits with undo, caret and anchor.
using System;
using System.Collections.Generic;

namespace ScintillaNET
{
    public partial class Scintilla
    {
        private string doc = "";
        private int[] lineStarts;
        private int[] displayStarts;
        private int anchor;
        private int caret;
        private int batchDepth;
        private bool batchChanged;

        internal IndicatorStore IndicatorRanges { get; } = new IndicatorStore();

        internal string Doc
        {
            get { return doc; }
        }

        internal int SelAnchor
        {
            get { return anchor; }
        }

        internal int CaretPos
        {
            get { return caret; }
        }

        internal int SelStart
        {
            get { return Math.Min(anchor, caret); }
        }

        internal int SelEnd
        {
            get { return Math.Max(anchor, caret); }
        }

        #region Lines

        /// <summary>Line start positions; CRLF, CR and LF each end a line.</summary>
        private int[] LineTable
        {
            get
            {
                if (lineStarts == null)
                {
                    var starts = new List<int> { 0 };
                    var shown = new List<int> { 0 };
                    int crlf = 0;
                    for (int i = 0; i < doc.Length; i++)
                    {
                        char c = doc[i];
                        if (c == '\r' && i + 1 < doc.Length && doc[i + 1] == '\n')
                        {
                            i++;
                            crlf++;
                        }
                        if (c == '\r' || c == '\n')
                        {
                            starts.Add(i + 1);
                            shown.Add(i + 1 - crlf);
                        }
                    }
                    displayStarts = shown.ToArray();
                    lineStarts = starts.ToArray();
                }
                return lineStarts;
            }
        }

        /// <summary>Line start positions in the view, where every line ending is one "\n".</summary>
        private int[] DisplayTable
        {
            get
            {
                return LineTable != null ? displayStarts : null;
            }
        }

        internal int LineCount
        {
            get { return LineTable.Length; }
        }

        internal int ClampPosition(int position)
        {
            return Math.Max(0, Math.Min(doc.Length, position));
        }

        internal int LineStart(int line)
        {
            int[] t = LineTable;
            return line < 0 ? 0 : line < t.Length ? t[line] : doc.Length;
        }

        /// <summary>The position just before the line's end-of-line characters.</summary>
        internal int LineEnd(int line)
        {
            int[] t = LineTable;
            if (line < 0)
            {
                line = 0;
            }
            if (line >= t.Length - 1)
            {
                return doc.Length;
            }
            int next = t[line + 1];
            return next - EolLengthBefore(next, t[line]);
        }

        private int EolLengthBefore(int next, int lineStart)
        {
            return next - 2 >= lineStart && doc[next - 1] == '\n' && doc[next - 2] == '\r' ? 2 : 1;
        }

        internal int LineFromPosition(int position)
        {
            int[] t = LineTable;
            int i = Array.BinarySearch(t, ClampPosition(position));
            return i >= 0 ? i : ~i - 1;
        }

        #endregion

        #region Edits

        /// <summary>
        /// Replaces [start, end) with text, recording undo. False when the document is read-only.
        /// Caret, anchor and indicators move with the text.
        /// </summary>
        internal bool Edit(int start, int end, string text, bool typing = false)
        {
            if (readOnly)
            {
                return false;
            }
            start = ClampPosition(start);
            end = ClampPosition(end);
            if (end < start)
            {
                int t = start;
                start = end;
                end = t;
            }
            string removed = doc.Substring(start, end - start);
            if (removed.Length == 0 && text.Length == 0)
            {
                return true;
            }
            UndoRedo.Record(start, removed, text, typing);
            ApplyEdit(start, removed.Length, text);
            return true;
        }

        /// <summary>Changes the document without recording undo; raises TextChanged unless batched.</summary>
        internal void ApplyEdit(int start, int removeLength, string text)
        {
            doc = doc.Substring(0, start) + text + doc.Substring(start + removeLength);
            lineStarts = null;
            IndicatorRanges.Shift(start, removeLength, text.Length);
            anchor = MoveForEdit(anchor, start, removeLength, text.Length);
            caret = MoveForEdit(caret, start, removeLength, text.Length);
            Changed();
        }

        /// <summary>Replaces the whole document, moving positions with a mapping of old to new offsets.</summary>
        internal void ApplyMapped(string newDoc, Func<int, int> map)
        {
            doc = newDoc;
            lineStarts = null;
            IndicatorRanges.Map(map);
            anchor = map(anchor);
            caret = map(caret);
            Changed();
        }

        /// <summary>Replaces the whole document as one undoable edit, moving positions with the mapping.</summary>
        internal void EditMapped(string newDoc, Func<int, int> map)
        {
            if (!readOnly)
            {
                UndoRedo.Record(0, doc, newDoc, false);
                ApplyMapped(newDoc, map);
            }
        }

        private void Changed()
        {
            if (batchDepth > 0)
            {
                batchChanged = true;
                return;
            }
            UpdateView();
            OnTextChanged(EventArgs.Empty);
            RaiseSelectionChanged();
        }

        private static int MoveForEdit(int pos, int start, int removeLength, int insertLength)
        {
            if (pos <= start)
            {
                return pos;
            }
            pos = pos >= start + removeLength ? pos - removeLength : start;
            return pos > start ? pos + insertLength : pos;
        }

        /// <summary>Groups several edits: the view is refreshed and TextChanged raised once at the end.</summary>
        internal void BeginBatch()
        {
            batchDepth++;
        }

        internal void EndBatch()
        {
            if (--batchDepth == 0 && batchChanged)
            {
                batchChanged = false;
                Changed();
            }
        }

        #endregion

        #region Selection

        /// <summary>Sets anchor and caret (clamped), shows them and raises SelectionChanged when they moved.</summary>
        internal void SetSelection(int newAnchor, int newCaret, bool scroll)
        {
            newAnchor = ClampPosition(newAnchor);
            newCaret = ClampPosition(newCaret);
            bool moved = newAnchor != anchor || newCaret != caret;
            anchor = newAnchor;
            caret = newCaret;
            ShowSelection(scroll);
            if (moved)
            {
                RaiseSelectionChanged();
            }
        }

        /// <summary>Replaces the selection (or inserts at the caret) and leaves the caret after the new text.</summary>
        internal void ReplaceSelection(string text, bool typing = false)
        {
            int start = SelStart;
            if (Edit(start, SelEnd, text ?? "", typing))
            {
                SetSelection(start + (text ?? "").Length, start + (text ?? "").Length, true);
            }
        }

        #endregion
    }
}
