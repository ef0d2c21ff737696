// Stands in for ScintillaNET 2.x: the keyboard and mouse behaviour of the Scintilla control (own code,
// written from the callers' needs). Keys reach the program's KeyDown handlers first, then act on the document.
using System;
using System.Windows.Forms;

namespace ScintillaNET
{
    public partial class Scintilla
    {
        private void OnViewKeyDown(KeyEventArgs e)
        {
            PullSelectionFromView();
            OnKeyDown(e);
            if (e.Handled)
            {
                return;
            }
            if (AutoComplete.HandleKey(e.KeyData))
            {
                e.Handled = e.SuppressKeyPress = true;
                return;
            }
            if (HandleKey(e.KeyData))
            {
                e.Handled = e.SuppressKeyPress = true;
            }
        }

        /// <summary>Acts on an editing key; false leaves it to the view (caret movement).</summary>
        private bool HandleKey(Keys keys)
        {
            switch (keys)
            {
                case Keys.Insert:
                    OverType = !OverType;
                    return true;
                case Keys.Enter:
                case Keys.Shift | Keys.Enter:
                    NewLine();
                    return true;
                case Keys.Tab:
                    // With a selection spanning several lines, Tab here replaces the whole
                    // selection with one indent, unlike Scintilla, which indents every selected
                    // line instead.
                    ReplaceSelection(Indentation.UseTabs ? "\t" : new string(' ', Indentation.Step - GetColumn(SelStart) % Indentation.Step));
                    return true;
                case Keys.Shift | Keys.Tab:
                    Unindent();
                    return true;
                case Keys.Back:
                    DeleteBack();
                    return true;
                case Keys.Delete:
                    DeleteForward();
                    return true;
                case Keys.Control | Keys.Z:
                    UndoRedo.Undo();
                    return true;
                case Keys.Control | Keys.Y:
                case Keys.Control | Keys.Shift | Keys.Z:
                    UndoRedo.Redo();
                    return true;
                case Keys.Control | Keys.X:
                    Clipboard.Cut();
                    return true;
                case Keys.Control | Keys.C:
                    Clipboard.Copy();
                    return true;
                case Keys.Control | Keys.V:
                    Clipboard.Paste();
                    return true;
                case Keys.Control | Keys.A:
                    Selection.SelectAll();
                    return true;
                case Keys.Control | Keys.D:
                    DuplicateLine();
                    return true;
                case Keys.Control | Keys.Add:
                case Keys.Control | Keys.Oemplus:
                    Zoom++;
                    return true;
                case Keys.Control | Keys.Subtract:
                case Keys.Control | Keys.OemMinus:
                    Zoom--;
                    return true;
            }
            // Other editing keys with Ctrl would let the view edit on its own: only movement passes.
            return (keys & Keys.Control) != 0 && (keys & Keys.Alt) == 0 && IsEditingKey(keys & Keys.KeyCode);
        }

        /// <summary>Ctrl+D: the current line again below it; the caret stays where it is.</summary>
        private void DuplicateLine()
        {
            int line = LineFromPosition(caret);
            int start = LineStart(line), end = LineEnd(line);
            Edit(end, end, EndOfLine.EolString + doc.Substring(start, end - start));
        }

        private static bool IsEditingKey(Keys code)
        {
            return code == Keys.Back || code == Keys.Delete || code == Keys.Enter || code == Keys.Tab
                || code == Keys.Insert || code >= Keys.A && code <= Keys.Z;
        }

        private void OnViewKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
            char c = e.KeyChar;
            bool handled = e.Handled;
            e.Handled = true;
            if (handled || c < ' ' || c == (char)127 || readOnly)
            {
                return;
            }
            if (AutoComplete.IsFillUp(c))
            {
                AutoComplete.Accept();
            }
            if (OverType && SelStart == SelEnd && caret < LineEnd(LineFromPosition(caret)))
            {
                anchor = caret + 1;
            }
            ReplaceSelection(c.ToString(), true);
            RaiseCharAdded(c);
            AutoComplete.AfterTyping();
        }

        /// <summary>Enter: the end-of-line string, then with smart indentation the previous line's indent.</summary>
        private void NewLine()
        {
            if (readOnly)
            {
                return;
            }
            string indent = "";
            if (Indentation.SmartIndentType != SmartIndent.None)
            {
                int line = LineFromPosition(SelStart);
                string before = doc.Substring(LineStart(line), SelStart - LineStart(line));
                indent = before.Substring(0, before.Length - before.TrimStart(' ', '\t').Length);
                if (before.TrimEnd().EndsWith("{"))
                {
                    indent = Indentation.IndentText(GetColumn(LineStart(line) + indent.Length) + Indentation.Step);
                }
            }
            ReplaceSelection(EndOfLine.EolString + indent, false);
            RaiseCharAdded('\n');
        }

        /// <summary>Backspace: the selection, or one indent level inside the indentation, or one character.</summary>
        private void DeleteBack()
        {
            if (readOnly)
            {
                return;
            }
            int start = LineStart(LineFromPosition(caret));
            if (SelStart != SelEnd || caret == 0)
            {
                ReplaceSelection("");
            }
            else if (Indentation.BackspaceUnindents && caret > start && doc.Substring(start, caret - start).Trim(' ', '\t').Length == 0)
            {
                int col = GetColumn(caret);
                anchor = start;
                ReplaceSelection(Indentation.IndentText((col - 1) / Indentation.Step * Indentation.Step));
            }
            else
            {
                anchor = caret - CharLengthBefore(caret);
                ReplaceSelection("");
            }
            AutoComplete.AfterTyping();
        }

        internal void DeleteForward()
        {
            if (readOnly)
            {
                return;
            }
            if (SelStart == SelEnd && caret < doc.Length)
            {
                anchor = caret + (caret + 2 <= doc.Length && IsPair(caret + 2) ? 2 : 1);
            }
            ReplaceSelection("");
        }

        /// <summary>How many characters one step back from position removes: CRLF and surrogate pairs are one.</summary>
        private int CharLengthBefore(int position)
        {
            return position >= 2 && IsPair(position) ? 2 : 1;
        }

        private bool IsPair(int position)
        {
            return doc[position - 2] == '\r' && doc[position - 1] == '\n'
                || char.IsHighSurrogate(doc[position - 2]) && char.IsLowSurrogate(doc[position - 1]);
        }

        /// <summary>Shift+Tab: removes one indent level from the lines of the selection.</summary>
        private void Unindent()
        {
            if (readOnly)
            {
                return;
            }
            UndoRedo.BeginUndoAction();
            for (int line = LineFromPosition(SelEnd); line >= LineFromPosition(SelStart); line--)
            {
                int start = LineStart(line);
                int end = start;
                while (end < LineEnd(line) && (doc[end] == ' ' || doc[end] == '\t'))
                {
                    end++;
                }
                int col = GetColumn(end);
                if (col > 0)
                {
                    Edit(start, end, Indentation.IndentText((col - 1) / Indentation.Step * Indentation.Step));
                }
            }
            UndoRedo.EndUndoAction();
        }

        /// <summary>A right click outside the selection moves the caret there first.</summary>
        private void OnViewMouseDown(MouseEventArgs e)
        {
            PullSelectionFromView();
            if (e.Button == MouseButtons.Right)
            {
                int p = DisplayToDoc(view.GetCharIndexFromPosition(e.Location));
                if (p < SelStart || p > SelEnd)
                {
                    SetSelection(p, p, false);
                }
            }
            AutoComplete.Cancel();
        }

        private void OnViewMouseWheel(MouseEventArgs e)
        {
            if ((ModifierKeys & Keys.Control) != 0)
            {
                Zoom += Math.Sign(e.Delta);
            }
        }
    }
}
