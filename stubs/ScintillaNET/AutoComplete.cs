// Stands in for ScintillaNET 2.x: the autocompletion list of the Scintilla control (own code, written from
// the callers' needs). The list is a ListBox shown near the caret inside the editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// Shows List near the caret, filtered by the word before the caret. Enter, Tab or a fill-up character
    /// replaces that word with the chosen entry; Esc, a click or moving away cancels.
    /// </summary>
    public class AutoComplete
    {
        private readonly Scintilla owner;
        private ListBox box;
        private int wordStart = -1;
        private string preselect;

        internal AutoComplete(Scintilla owner)
        {
            this.owner = owner;
        }

        public List<string> List { get; set; } = new List<string>();

        public string FillUpCharacters { get; set; } = "";

        public bool AutoHide { get; set; } = true;

        public bool IsCaseSensitive { get; set; } = true;

        /// <summary>The entry the next shown list preselects.</summary>
        public string SelectedText
        {
            get { return box != null && box.SelectedItem != null ? (string)box.SelectedItem : preselect; }
            set { preselect = value; }
        }

        internal bool IsActive
        {
            get { return wordStart >= 0; }
        }

        /// <summary>Shows the list at the caret for the word before it.</summary>
        public void Show()
        {
            int caret = owner.CaretPos;
            int start = caret;
            while (start > 0 && IsWordChar(owner.Doc[start - 1]))
            {
                start--;
            }
            wordStart = start;
            Filter();
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }

        /// <summary>Fills the list with the entries that start with the typed word; hides it when none do.</summary>
        private void Filter()
        {
            int caret = owner.CaretPos;
            if (wordStart < 0 || caret < wordStart || List == null)
            {
                Cancel();
                return;
            }
            string word = owner.Doc.Substring(wordStart, caret - wordStart);
            StringComparison cmp = IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var items = List.FindAll(s => s != null && s.StartsWith(word, cmp));
            if (items.Count == 0 && AutoHide || word.Length > 0 && !IsWordChar(word[word.Length - 1]))
            {
                Cancel();
                return;
            }
            if (box == null)
            {
                box = new ListBox { TabStop = false, IntegralHeight = false, Visible = false };
                box.DoubleClick += (s, e) => Accept();
                owner.Controls.Add(box);
            }
            box.BeginUpdate();
            box.Items.Clear();
            box.Items.AddRange(items.ToArray());
            box.EndUpdate();
            int pick = preselect == null ? -1 : items.FindIndex(s => s.StartsWith(preselect, cmp));
            box.SelectedIndex = items.Count == 0 ? -1 : Math.Max(0, pick);
            Place();
        }

        /// <summary>Puts the list below the caret, inside the editor.</summary>
        private void Place()
        {
            RichTextBox view = owner.View;
            Point p = view.GetPositionFromCharIndex(owner.DocToDisplay(owner.CaretPos));
            p = owner.PointToClient(view.PointToScreen(p));
            int rowHeight = box.ItemHeight;
            box.Size = new Size(Math.Min(250, Math.Max(120, owner.Width / 3)), rowHeight * Math.Min(8, box.Items.Count) + 4);
            int y = p.Y + view.Font.Height + 2;
            if (y + box.Height > owner.ClientSize.Height)
            {
                y = Math.Max(0, p.Y - box.Height);
            }
            box.Location = new Point(Math.Max(0, Math.Min(p.X, owner.ClientSize.Width - box.Width)), y);
            box.Visible = true;
            box.BringToFront();
        }

        /// <summary>Replaces the typed word with the chosen entry.</summary>
        internal void Accept()
        {
            if (!IsActive)
            {
                return;
            }
            string entry = box.SelectedItem as string;
            int start = wordStart;
            Cancel();
            if (entry != null)
            {
                owner.SetSelection(start, owner.CaretPos, false);
                owner.ReplaceSelection(entry);
            }
            owner.View.Focus();
        }

        internal void Cancel()
        {
            wordStart = -1;
            preselect = null;
            if (box != null)
            {
                box.Visible = false;
            }
        }

        internal bool IsFillUp(char c)
        {
            return IsActive && !string.IsNullOrEmpty(FillUpCharacters) && FillUpCharacters.IndexOf(c) >= 0;
        }

        /// <summary>Refilters after a typed character.</summary>
        internal void AfterTyping()
        {
            if (IsActive)
            {
                Filter();
            }
        }

        internal void LostFocus()
        {
            if (box != null && !box.Focused)
            {
                Cancel();
            }
        }

        /// <summary>Keys for the open list: moving in it, accepting, cancelling. True when used up.</summary>
        internal bool HandleKey(Keys keys)
        {
            if (!IsActive)
            {
                return false;
            }
            switch (keys)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.PageUp:
                case Keys.PageDown:
                    int step = keys == Keys.Up ? -1 : keys == Keys.Down ? 1 : keys == Keys.PageUp ? -8 : 8;
                    box.SelectedIndex = Math.Max(0, Math.Min(box.Items.Count - 1, box.SelectedIndex + step));
                    return true;
                case Keys.Enter:
                case Keys.Tab:
                    Accept();
                    return true;
                case Keys.Escape:
                    Cancel();
                    return true;
            }
            if ((keys & Keys.KeyCode) == Keys.Left || (keys & Keys.KeyCode) == Keys.Right
                || (keys & Keys.KeyCode) == Keys.Home || (keys & Keys.KeyCode) == Keys.End)
            {
                Cancel();
            }
            return false;
        }
    }
}
