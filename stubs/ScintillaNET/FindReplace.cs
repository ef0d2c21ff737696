// Stands in for ScintillaNET 2.x FindReplace and its find/replace window (own code written from the callers).
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ScintillaNET
{
    /// <summary>
    /// The editor's modeless find and replace window.
    /// </summary>
    public class FindReplace
    {
        private readonly Scintilla owner;
        private FindReplaceForm window;

        internal FindReplace(Scintilla owner)
        {
            this.owner = owner;
            owner.Disposed += (sender, e) => window?.Dispose();
        }

        /// <summary>
        /// The window, one per editor.
        /// </summary>
        public Form Window
        {
            get { return window ?? (window = new FindReplaceForm(owner)); }
        }

        public void ShowFind()
        {
            ((FindReplaceForm)Window).ShowFor(false);
        }

        public void ShowReplace()
        {
            ((FindReplaceForm)Window).ShowFor(true);
        }
    }

    /// <summary>
    /// Find box, replace box, options, Find Next (wrapping), Replace and Replace All.
    /// </summary>
    internal class FindReplaceForm : Form
    {
        private readonly Scintilla editor;
        private readonly TextBox findBox = new TextBox { Location = new Point(100, 10), Width = 200 };
        private readonly TextBox replaceBox = new TextBox { Location = new Point(100, 38), Width = 200 };
        private readonly Label replaceLabel = new Label { Text = "Replace with:", Location = new Point(10, 41), AutoSize = true };
        private readonly CheckBox matchCase = new CheckBox { Text = "Match case", Location = new Point(10, 70), AutoSize = true };
        private readonly CheckBox wholeWord = new CheckBox { Text = "Whole word", Location = new Point(10, 92), AutoSize = true };
        private readonly CheckBox useRegex = new CheckBox { Text = "Regular expression", Location = new Point(10, 114), AutoSize = true };
        private readonly Button findNext = new Button { Text = "Find Next", Location = new Point(310, 8), Width = 85 };
        private readonly Button replace = new Button { Text = "Replace", Location = new Point(310, 36), Width = 85 };
        private readonly Button replaceAll = new Button { Text = "Replace All", Location = new Point(310, 64), Width = 85 };
        private readonly Label status = new Label { Location = new Point(10, 140), Size = new Size(385, 20) };

        public FindReplaceForm(Scintilla editor)
        {
            this.editor = editor;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            KeyPreview = true;
            ClientSize = new Size(405, 165);
            Controls.Add(new Label { Text = "Find what:", Location = new Point(10, 13), AutoSize = true });
            Controls.AddRange(new Control[] { findBox, replaceLabel, replaceBox, matchCase, wholeWord, useRegex, findNext, replace, replaceAll, status });
            AcceptButton = findNext;
            findNext.Click += (sender, e) => FindNextMatch();
            replace.Click += (sender, e) => ReplaceMatch();
            replaceAll.Click += (sender, e) => ReplaceAll();
        }

        /// <summary>
        /// Shows the window with or without the replace part, the find box pre-filled from a one-line selection.
        /// </summary>
        public void ShowFor(bool withReplace)
        {
            Text = withReplace ? "Replace" : "Find";
            replaceLabel.Visible = replaceBox.Visible = replace.Visible = replaceAll.Visible = withReplace;
            status.Text = "";
            string selected = editor.Selection.Text;
            if (selected.Length > 0 && selected.IndexOfAny(new[] { '\r', '\n' }) < 0)
            {
                findBox.Text = selected;
            }
            if (!Visible)
            {
                Form parent = editor.FindForm();
                // A modeless window ignores CenterParent, so it is centred here.
                if (StartPosition == FormStartPosition.CenterParent && parent != null)
                {
                    StartPosition = FormStartPosition.Manual;
                    Location = new Point(parent.Left + (parent.Width - Width) / 2, parent.Top + (parent.Height - Height) / 2);
                }
                Show(parent);
            }
            Activate();
            findBox.Focus();
            findBox.SelectAll();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing by the user only hides, so the window and its settings are kept.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Hide();
            }
            base.OnKeyDown(e);
        }

        /// <summary>
        /// The search as a regex from the options, or null (with a message) when the pattern is empty or invalid.
        /// </summary>
        private Regex BuildRegex()
        {
            if (findBox.Text.Length == 0)
            {
                return null;
            }
            string pattern = useRegex.Checked ? findBox.Text : Regex.Escape(findBox.Text);
            if (wholeWord.Checked)
            {
                pattern = @"(?<!\w)(?:" + pattern + @")(?!\w)";
            }
            try
            {
                return new Regex(pattern, RegexOptions.Multiline | (matchCase.Checked ? RegexOptions.None : RegexOptions.IgnoreCase));
            }
            catch (ArgumentException ex)
            {
                status.Text = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Selects the next match after the selection, continuing from the top at the end.
        /// </summary>
        private void FindNextMatch()
        {
            Regex regex = BuildRegex();
            if (regex == null)
            {
                return;
            }
            string text = editor.Text;
            int from = Math.Min(editor.Selection.End, text.Length);
            Match match = regex.Match(text, from);
            if (match.Success && match.Length == 0 && match.Index == editor.Selection.Start)
            {
                match = from < text.Length ? regex.Match(text, from + 1) : Match.Empty;
            }
            status.Text = "";
            if (!match.Success)
            {
                match = regex.Match(text, 0);
                status.Text = "Continued from the top.";
            }
            if (!match.Success)
            {
                status.Text = "\"" + findBox.Text + "\" was not found.";
                return;
            }
            editor.Selection.Start = match.Index;
            editor.Selection.End = match.Index + match.Length;
            editor.Scrolling.ScrollToCaret();
        }

        /// <summary>
        /// Replaces the selection when it is a match, then finds the next one.
        /// </summary>
        private void ReplaceMatch()
        {
            Regex regex = BuildRegex();
            if (regex == null)
            {
                return;
            }
            int start = editor.Selection.Start;
            Match match = regex.Match(editor.Text, start);
            if (match.Success && match.Index == start && match.Length == editor.Selection.Length)
            {
                editor.Selection.Text = useRegex.Checked ? match.Result(replaceBox.Text) : replaceBox.Text;
            }
            FindNextMatch();
        }

        /// <summary>
        /// Replaces every match in one edit, keeping the caret where it was.
        /// </summary>
        private void ReplaceAll()
        {
            Regex regex = BuildRegex();
            if (regex == null)
            {
                return;
            }
            string text = editor.Text;
            int count = regex.Matches(text).Count;
            if (count > 0)
            {
                int caret = editor.Caret.Position;
                editor.Text = regex.Replace(text, useRegex.Checked ? replaceBox.Text : replaceBox.Text.Replace("$", "$$"));
                editor.Selection.Start = Math.Min(caret, editor.TextLength);
                editor.Selection.End = editor.Selection.Start;
                editor.Scrolling.ScrollToCaret();
            }
            status.Text = count + " replaced.";
        }
    }
}
