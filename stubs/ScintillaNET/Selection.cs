// Stands in for ScintillaNET 2.x: the Selection and Caret objects of the Scintilla control (own code,
// written from the callers' needs).
using System;
using System.Drawing;

namespace ScintillaNET
{
    /// <summary>
    /// The selection, Start &lt;= End. Setting Start moves the anchor, setting End moves the caret; every
    /// setter clamps to the document.
    /// </summary>
    public class Selection
    {
        private readonly Scintilla owner;

        internal Selection(Scintilla owner)
        {
            this.owner = owner;
        }

        public int Start
        {
            get { return Sync().SelStart; }
            set { Sync().SetSelection(value, Math.Max(owner.CaretPos, value), false); }
        }

        public int End
        {
            get { return Sync().SelEnd; }
            set { Sync().SetSelection(Math.Min(owner.SelAnchor, value), value, false); }
        }

        public int Length
        {
            get { return End - Start; }
            set { End = Start + value; }
        }

        /// <summary>The selected text; setting it replaces the selection and leaves the caret after it.</summary>
        public string Text
        {
            get
            {
                int s = Start;
                return owner.Doc.Substring(s, End - s);
            }
            set { Sync().ReplaceSelection(value); }
        }

        public Range Range
        {
            get { return new Range(owner, Start, End); }
        }

        public Color BackColor
        {
            get { return SystemColors.Highlight; }
        }

        /// <summary>The selection stays shown while the editor has no focus.</summary>
        public Color BackColorUnfocused { get; set; }

        public void SelectAll()
        {
            owner.SetSelection(0, owner.TextLength, false);
        }

        /// <summary>Deletes the selection, or with none the character after the caret, as the Delete key does.</summary>
        public void Clear()
        {
            Sync().DeleteForward();
        }

        private Scintilla Sync()
        {
            owner.PullSelectionFromView();
            return owner;
        }
    }

    /// <summary>The caret; setting Position moves it there, collapses the selection and scrolls to it.</summary>
    public class CaretInfo
    {
        private readonly Scintilla owner;

        internal CaretInfo(Scintilla owner)
        {
            this.owner = owner;
        }

        public int Position
        {
            get
            {
                owner.PullSelectionFromView();
                return owner.CaretPos;
            }
            set { owner.SetSelection(value, value, true); }
        }

        public int Width { get; set; }

        public int BlinkRate { get; set; }

        public bool HighlightCurrentLine { get; set; }

        public Color CurrentLineBackgroundColor { get; set; }

        public int CurrentLineBackgroundAlpha { get; set; }
    }
}
