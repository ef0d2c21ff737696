// Stands in for ScintillaNET 2.x: the Lines collection, Line and Range of the Scintilla control (own code,
// written from the callers' needs).
using System;
using System.Collections;
using System.Collections.Generic;

namespace ScintillaNET
{
    /// <summary>The document's lines, 0-based; Count is the number of line endings + 1.</summary>
    public class LinesCollection : IEnumerable<Line>
    {
        private readonly Scintilla owner;

        internal LinesCollection(Scintilla owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return owner.LineCount; }
        }

        /// <summary>Never throws: a line number out of range gives a line whose members stay harmless.</summary>
        public Line this[int index]
        {
            get { return new Line(owner, index); }
        }

        public Line Current
        {
            get { return FromPosition(owner.CaretPos); }
        }

        public Line FirstVisible
        {
            get { return FromPosition(owner.FirstVisiblePosition()); }
        }

        public Line FromPosition(int position)
        {
            return new Line(owner, owner.LineFromPosition(position));
        }

        public IEnumerator<Line> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return new Line(owner, i);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>One line of the document, by number.</summary>
    public class Line
    {
        private readonly Scintilla owner;

        internal Line(Scintilla owner, int number)
        {
            this.owner = owner;
            Number = number;
        }

        public int Number { get; }

        private bool Exists
        {
            get { return Number >= 0 && Number < owner.LineCount; }
        }

        /// <summary>The first position; -1 past the end, the document end for the line after the last.</summary>
        public int StartPosition
        {
            get { return Number > owner.LineCount ? -1 : owner.LineStart(Number); }
        }

        /// <summary>The position just before the line's end-of-line characters.</summary>
        public int EndPosition
        {
            get { return Exists ? owner.LineEnd(Number) : owner.TextLength; }
        }

        /// <summary>The line's text with its end-of-line characters; setting it keeps them.</summary>
        public string Text
        {
            get
            {
                if (!Exists)
                {
                    return "";
                }
                int start = owner.LineStart(Number);
                return owner.Doc.Substring(start, owner.LineStart(Number + 1) - start);
            }
            set
            {
                if (Exists)
                {
                    owner.Edit(owner.LineStart(Number), owner.LineEnd(Number), value ?? "");
                }
            }
        }

        public Range Range
        {
            get { return new Range(owner, StartPosition, EndPosition); }
        }

        public bool IsFoldPoint
        {
            get { return Exists && owner.Folding.IsFoldPoint(Number); }
        }

        public bool FoldExpanded
        {
            get { return !owner.Folding.IsCollapsed(Number); }
        }

        public void ToggleFoldExpanded()
        {
            if (IsFoldPoint)
            {
                owner.Folding.Toggle(Number);
            }
        }
    }

    /// <summary>A span [Start, End) of the document; start and end are swapped when given reversed.</summary>
    public class Range
    {
        private readonly Scintilla owner;

        internal Range(Scintilla owner, int start, int end)
        {
            this.owner = owner;
            Start = Math.Min(start, end);
            End = Math.Max(start, end);
        }

        public int Start { get; set; }

        public int End { get; }

        public string Text
        {
            get
            {
                int s = owner.ClampPosition(Start);
                int e = owner.ClampPosition(End);
                return e > s ? owner.Doc.Substring(s, e - s) : "";
            }
        }

        public Line StartingLine
        {
            get { return owner.Lines.FromPosition(Start); }
        }

        public Line EndingLine
        {
            get { return owner.Lines.FromPosition(End); }
        }

        /// <summary>Fills an indicator over the range (clamped to the document).</summary>
        public void SetIndicator(int indicator)
        {
            owner.IndicatorRanges.Fill(indicator, owner.ClampPosition(Start), owner.ClampPosition(End));
            owner.IndicatorsChanged();
        }

        public void ClearIndicator(int indicator)
        {
            owner.IndicatorRanges.Clear(indicator, owner.ClampPosition(Start), owner.ClampPosition(End));
            owner.IndicatorsChanged();
        }
    }
}
