// Stands in for ScintillaNET 2.x: undo/redo and the indicator ranges of the Scintilla control (own code,
// written from the callers' needs).
using System;
using System.Collections.Generic;

namespace ScintillaNET
{
    /// <summary>
    /// Multi-level undo of every edit, the program's included. Edits between BeginUndoAction and
    /// EndUndoAction are one step; consecutive typed characters are one step.
    /// </summary>
    public class UndoRedo
    {
        private readonly Scintilla owner;
        private readonly List<Step> undo = new List<Step>();
        private readonly List<Step> redo = new List<Step>();
        private Step group;
        private int groupDepth;
        private bool replaying;

        internal UndoRedo(Scintilla owner)
        {
            this.owner = owner;
        }

        public bool CanUndo
        {
            get { return undo.Count > 0 || group != null && group.Edits.Count > 0; }
        }

        public bool CanRedo
        {
            get { return redo.Count > 0; }
        }

        public void Undo()
        {
            Replay(undo, redo, true);
        }

        public void Redo()
        {
            Replay(redo, undo, false);
        }

        public void EmptyUndoBuffer()
        {
            undo.Clear();
            redo.Clear();
            group = null;
            groupDepth = 0;
        }

        /// <summary>Every edit until the matching EndUndoAction becomes one undo step.</summary>
        public void BeginUndoAction()
        {
            if (groupDepth++ == 0)
            {
                group = NewStep(false);
                owner.BeginBatch();
            }
        }

        public void EndUndoAction()
        {
            if (groupDepth == 0 || --groupDepth > 0)
            {
                return;
            }
            if (group.Edits.Count > 0)
            {
                group.AnchorAfter = owner.SelAnchor;
                group.CaretAfter = owner.CaretPos;
                undo.Add(group);
            }
            group = null;
            owner.EndBatch();
        }

        /// <summary>Called for each edit before it is applied.</summary>
        internal void Record(int position, string removed, string inserted, bool typing)
        {
            if (replaying)
            {
                return;
            }
            redo.Clear();
            var edit = new Edit { Position = position, Removed = removed, Inserted = inserted };
            if (group != null)
            {
                group.Edits.Add(edit);
                return;
            }
            Step last = undo.Count > 0 ? undo[undo.Count - 1] : null;
            if (typing && removed.Length == 0 && last != null && last.Typing && last.CaretAfter == position)
            {
                last.Edits.Add(edit);
                last.CaretAfter = last.AnchorAfter = position + inserted.Length;
                return;
            }
            Step step = NewStep(typing && removed.Length == 0);
            step.Edits.Add(edit);
            step.CaretAfter = step.AnchorAfter = position + inserted.Length;
            undo.Add(step);
        }

        private Step NewStep(bool typing)
        {
            return new Step { Typing = typing, AnchorBefore = owner.SelAnchor, CaretBefore = owner.CaretPos };
        }

        /// <summary>Applies the last step of one list backwards (undo) or forwards (redo) and moves it over.</summary>
        private void Replay(List<Step> from, List<Step> to, bool backwards)
        {
            if (from.Count == 0 || owner.IsReadOnly || group != null)
            {
                return;
            }
            Step step = from[from.Count - 1];
            from.RemoveAt(from.Count - 1);
            // The step is moved over first: the TextChanged that EndBatch raises sees CanUndo/CanRedo after it.
            to.Add(step);
            step.Typing = false;
            replaying = true;
            owner.BeginBatch();
            try
            {
                for (int i = 0; i < step.Edits.Count; i++)
                {
                    Edit e = step.Edits[backwards ? step.Edits.Count - 1 - i : i];
                    string remove = backwards ? e.Inserted : e.Removed;
                    owner.ApplyEdit(e.Position, remove.Length, backwards ? e.Removed : e.Inserted);
                }
                if (backwards)
                {
                    // Undo restores the anchor and caret saved before the step, whereas
                    // Scintilla's own undo collapses the selection to the position of the undone
                    // change.
                    owner.SetSelection(step.AnchorBefore, step.CaretBefore, true);
                }
                else
                {
                    owner.SetSelection(step.AnchorAfter, step.CaretAfter, true);
                }
            }
            finally
            {
                replaying = false;
                owner.EndBatch();
            }
        }

        private class Edit
        {
            public int Position;
            public string Removed;
            public string Inserted;
        }

        private class Step
        {
            public readonly List<Edit> Edits = new List<Edit>();
            public bool Typing;
            public int AnchorBefore;
            public int CaretBefore;
            public int AnchorAfter;
            public int CaretAfter;
        }
    }

    /// <summary>Per indicator number, sorted disjoint ranges [start, end) that move with edits.</summary>
    internal class IndicatorStore
    {
        private readonly Dictionary<int, List<int[]>> ranges = new Dictionary<int, List<int[]>>();

        public void Fill(int indicator, int start, int end)
        {
            if (end <= start)
            {
                return;
            }
            List<int[]> list = Get(indicator);
            var kept = new List<int[]>();
            foreach (int[] r in list)
            {
                if (r[1] < start || r[0] > end)
                {
                    kept.Add(r);
                }
                else
                {
                    start = Math.Min(start, r[0]);
                    end = Math.Max(end, r[1]);
                }
            }
            kept.Add(new[] { start, end });
            kept.Sort((a, b) => a[0].CompareTo(b[0]));
            ranges[indicator] = kept;
        }

        public void Clear(int indicator, int start, int end)
        {
            if (end <= start)
            {
                return;
            }
            var kept = new List<int[]>();
            foreach (int[] r in Get(indicator))
            {
                if (r[1] <= start || r[0] >= end)
                {
                    kept.Add(r);
                    continue;
                }
                if (r[0] < start)
                {
                    kept.Add(new[] { r[0], start });
                }
                if (r[1] > end)
                {
                    kept.Add(new[] { end, r[1] });
                }
            }
            ranges[indicator] = kept;
        }

        public int ValueAt(int indicator, int position)
        {
            foreach (int[] r in Get(indicator))
            {
                if (position >= r[0] && position < r[1])
                {
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>All ranges of all indicators, for drawing.</summary>
        public IEnumerable<KeyValuePair<int, int[]>> All()
        {
            foreach (var pair in ranges)
            {
                foreach (int[] r in pair.Value)
                {
                    yield return new KeyValuePair<int, int[]>(pair.Key, r);
                }
            }
        }

        /// <summary>
        /// Moves the ranges for [start, start+removed) replaced by inserted characters: text inserted inside a
        /// range extends it, text inserted at its start or end does not.
        /// </summary>
        public void Shift(int start, int removed, int inserted)
        {
            Map((p, isStart) =>
            {
                if (p > start)
                {
                    p = p >= start + removed ? p - removed : start;
                }
                return p > start || isStart && p == start && removed == 0 ? p + inserted : p;
            });
        }

        public void Map(Func<int, int> map)
        {
            Map((p, isStart) => map(p));
        }

        private void Map(Func<int, bool, int> map)
        {
            foreach (int key in new List<int>(ranges.Keys))
            {
                var kept = new List<int[]>();
                foreach (int[] r in ranges[key])
                {
                    int s = map(r[0], true);
                    int e = map(r[1], false);
                    if (e > s)
                    {
                        kept.Add(new[] { s, e });
                    }
                }
                ranges[key] = kept;
            }
        }

        private List<int[]> Get(int indicator)
        {
            return ranges.TryGetValue(indicator, out List<int[]> list) ? list : new List<int[]>();
        }
    }
}
