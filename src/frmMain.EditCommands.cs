/*
 * Event handlers for the editor's main window, acting on the open records, the project tree, the
 * tab strip and the status panel. Each record pairs a file with a Scintilla editor and, while
 * open, a tab button; Records is keyed by record ID, and tree nodes under "project" carry that ID
 * in their Tag. Most editing handlers work on currentRecord. Many of them change the editor's
 * whole Text and then restore the old caret offset and first visible line. Compile results hold a
 * "line^hash" Tag, which listCompile_DoubleClick uses to find the record and line again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace EMPU
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Clears the compile results list, then compiles each project file in the order of
        /// ProMan.Files by scanning every record for one whose File equals that name. The work
        /// grows with the number of files times the number of records. A record listed twice in
        /// Files is compiled twice.
        /// </summary>
        private void compileProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listCompile.Items.Clear();
            foreach (string filename in ProMan.Files)
            {
                foreach (Record record in Records.Values)
                {
                    if (record.File == filename)
                    {
                        // Unsaved editor contents are written first, so the file on disk matches
                        // the editor when Compile runs.
                        if (string.IsNullOrWhiteSpace(record.File) || !record.Saved)
                            record.Save();

                        if (!string.IsNullOrWhiteSpace(record.Language.Compile))
                        {
                            while (isCompiling) Application.DoEvents();
                            Compile(record);
                        }
                        else
                            UpdateStatusWindow("File " + Path.GetFileName(record.File) + " has no compile command." + nl, ErrorColor);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing unless a "project" node exists. If the project has unsaved changes the user
        /// picks Yes, No or Cancel. Yes saves the project and, if the setting is on, asks about
        /// each unsaved file. No closes without saving. Cancel leaves proceed false, so nothing is
        /// closed.
        /// </summary>
        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Check if project exists.
            if (treeProject.Nodes["project"] != null)
            {
                bool proceed = false;

                // Check if project is up to date.
                if (ProMan != null && !ProMan.Saved)
                {
                    // YesNoCancel is needed here: any result other than Yes or No, including
                    // Cancel and closing the box, keeps proceed false.
                    DialogResult proResult = MessageBox.Show("Save project " + ProMan.Name + "?", "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (proResult == DialogResult.Yes)
                    {
                        ProMan.SaveProject();

                        // Per-file prompts appear only when the SaveAllProFiles setting is on;
                        // otherwise only each open tab's own prompt asks as it closes.
                        if (Properties.Settings.Default.SaveAllProFiles)
                        {
                            foreach (TreeNode node in treeProject.Nodes["project"].Nodes)
                            {
                                // Each project child node's Tag holds the record ID as a boxed
                                // int, which is the key into Records.
                                Record record = Records[(int)node.Tag];

                                if (!record.Saved)
                                {
                                    DialogResult fileResult = MessageBox.Show("Save file " + Path.GetFileName(record.File) + "?", "Save File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                                    if (fileResult == DialogResult.Yes)
                                        record.Save();
                                    else
                                        record.Saved = true; // edits dropped; the tab does not ask again
                                }
                            }
                        }

                        proceed = true;
                    }
                    else if (proResult == DialogResult.No)
                        proceed = true;
                }
                else
                    proceed = true;

                // Close project
                if (proceed)
                {
                    // Close associated files.
                    foreach (TreeNode node in treeProject.Nodes["project"].Nodes)
                    {
                        // The loop runs over tree nodes, not over Records, so removing entries
                        // from Records inside it does not disturb the enumeration.
                        Record record = Records[(int)node.Tag];

                        // Only open records own a tab; its index is found through the tab button
                        // before it is removed.
                        if (record.Open)
                            Tabs.RemoveAt(Tabs.TabButtons.IndexOf(record.TabButton));

                        // A tab whose removal was cancelled stays open and keeps its record.
                        if (!record.Open)
                            Records.Remove(record.ID);
                    }

                    // The children are cleared first, and then the project node itself is taken
                    // out of the tree.
                    treeProject.Nodes["project"].Nodes.Clear();
                    treeProject.Nodes["project"].Remove();

                    // ProMan.Name is read for the message before ProMan is set to null; reversing
                    // these two lines would dereference null.
                    UpdateStatusWindow("Project " + ProMan.Name + " closed." + nl, SuccessColor);
                    ProMan = null;

                    // Disable different items
                    saveProjectToolStripMenuItem.Enabled = false;
                    closeProjectToolStripMenuItem.Enabled = false;
                    compileProjectToolStripMenuItem.Enabled = false;
                    buildProjectToolStripMenuItem.Enabled = false;
                    executeProjectToolStripMenuItem.Enabled = false;
                    buildSettingsToolStripMenuItem.Enabled = false;
                    mergeProjectToolStripMenuItem.Enabled = false;
                    propertiesToolStripMenuItem1.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Copies the path of the record behind the selected tree node. The node's Tag must hold a
        /// record ID present in Records.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Record record = Records[(int)treeProject.SelectedNode.Tag];
            
            // A path to a file that exists is also passed to SetFileDropList, so it can be pasted
            // as a file. A path not on disk only goes in as text.
            if (File.Exists(record.File))
            {
                DataObject data = new DataObject();
                data.SetText(record.File);
                data.SetFileDropList(new System.Collections.Specialized.StringCollection() { record.File });
                Clipboard.SetDataObject(data, true);
            }
            else
                Clipboard.SetText(record.File);
        }

        /// <summary>
        /// Opens the support page with the system's default handler for the address.
        /// </summary>
        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://vendor.example/support");
        }

        /// <summary>
        /// Ctrl+1 to Ctrl+9, on the top row or the keypad, select tabs 1 to 9. Ctrl+0 and
        /// Ctrl+PageUp move to the next tab, wrapping to the first. Ctrl+PageDown moves to the
        /// previous tab, wrapping to the last. Escape leaves full screen. Ctrl+M is only marked
        /// handled. The digit test is a separate if, while the rest form one else-if chain.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Select tab by number.
                if (
                    (e.KeyCode >= Keys.D0 && e.KeyCode <=  Keys.D9)
                    ||
                    (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                    )
                {
                    // Example: Ctrl+3 gives KeyCode 51, GetKeyValue returns 3, and iValue 2
                    // selects the third tab. A digit past TabCount is ignored.
                    int value = GetKeyValue((int)e.KeyCode);

                    if (value == 0)
                    {
                        // If there is no current record or its tab button is not in TabButtons,
                        // the index is -1 and nextTab becomes 0, the first tab.
                        int nextTab = (currentRecord != null ? Tabs.TabButtons.IndexOf(currentRecord.TabButton) : -1) + 1;
                        if (nextTab < Tabs.TabCount && Tabs.TabButtons[nextTab] != null)
                            Tabs.SelectTab(nextTab);
                        else if (0 < Tabs.TabCount && Tabs.TabButtons[0] != null)
                            Tabs.SelectTab(0);
                    }
                    else if (value > 0 && value < 10)
                    {
                        int iValue = value - 1;
                    
                        if (iValue < Tabs.TabCount && Tabs.TabButtons[iValue] != null)
                            Tabs.SelectTab(iValue);
                    }
                }
            }

            // Select next tab
            if (e.Control && e.KeyCode == Keys.PageUp)
            {
                // Same wrap rule as Ctrl+0: from the last tab, nextTab equals TabCount and
                // selection returns to index 0.
                int nextTab = (currentRecord != null ? Tabs.TabButtons.IndexOf(currentRecord.TabButton) : -1) + 1;
                if (nextTab < Tabs.TabCount && Tabs.TabButtons[nextTab] != null)
                    Tabs.SelectTab(nextTab);
                else if (0 < Tabs.TabCount && Tabs.TabButtons[0] != null)
                    Tabs.SelectTab(0);
            }
            // Select previous tab
            else if (e.Control && e.KeyCode == Keys.PageDown)
            {
                // From the first tab, prevTab is -1, so the else branch wraps to TabCount - 1.
                int prevTab = (currentRecord != null ? Tabs.TabButtons.IndexOf(currentRecord.TabButton) : -1) - 1;
                if (prevTab >= 0 && Tabs.TabButtons[prevTab] != null)
                    Tabs.SelectTab(prevTab);
                else if (0 < Tabs.TabCount && Tabs.TabButtons[Tabs.TabCount - 1] != null)
                    Tabs.SelectTab(Tabs.TabCount - 1);
            }  
            
            // Exits fullscreen mode
            else if (fullScreenToolStripMenuItem.Checked && e.KeyCode == Keys.Escape)
                fullScreenToolStripMenuItem.PerformClick();

            else if (e.Control && e.KeyCode == Keys.M)
                e.Handled = true;
        }

        /// <summary>
        /// Maps a key value to its digit: 48–57 (Keys.D0–D9) and 96–105 (Keys.NumPad0–NumPad9) both
        /// give 0–9, and anything else gives -1. Example: 101 minus 96 gives 5.
        /// </summary>
        private int GetKeyValue(int keyValue)
        {
            if (keyValue >= 48 && keyValue <= 57)
                return keyValue - 48;
            else if (keyValue >= 96 && keyValue <= 105)
                return keyValue - 96;
            else
                return -1;
        }

        /// <summary>
        /// Clears indicator number 0 over each line's range in the current editor; other indicators
        /// stay.
        /// </summary>
        private void clearErrorIndicatorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ScintillaNET.Line line in currentRecord.Editor.Lines)
            {
                line.Range.ClearIndicator(0);
            }
        }

        /// <summary>
        /// Keeps the single column 5 pixels narrower than the list. The check skips the assignment
        /// when the width already matches.
        /// </summary>
        private void listView1_Resize(object sender, EventArgs e)
        {
            // Resize the first column to fit the width of the ListView control.
            if (listCompile.Columns[0].Width != listCompile.Width - 5)
                listCompile.Columns[0].Width = listCompile.Width - 5;
        }

        /// <summary>
        /// A result's Tag is "line^hash": a one-based line number, and the record's GetHashCode()
        /// as text. Example: a Tag of "12^5839" moves the caret to the start of Lines[11] in the
        /// record whose hash string is "5839". A Tag without '^', or with a non-numeric first part,
        /// makes the Split index or Convert.ToInt32 throw.
        /// </summary>
        private void listCompile_DoubleClick(object sender, EventArgs e)
        {
            if (listCompile.SelectedItems.Count > 0)
            {
                ListViewItem item = listCompile.SelectedItems[0];

                if (item.Tag != null)
                {
                    string[] temp = item.Tag.ToString().Split('^');

                    int line = Convert.ToInt32(temp[0]);

                    foreach (Record record in Records.Values)
                    {
                        if (record.GetHashCode().ToString() == temp[1])
                        {
                            if (line < record.Editor.Lines.Count + 1 && line != 0)
                            {
                                // The caret is placed first, and then the editor is focused and
                                // its tab brought to front.
                                record.Editor.CurrentPos = record.Editor.Lines[line - 1].StartPosition;
                                record.Editor.Focus();
                                Tabs.SelectTab(Tabs.TabButtons.IndexOf(record.TabButton));
                            }
                            else
                                UpdateStatusWindow("Line out of range." + nl, ErrorColor);

                            // Stops at the first matching record, whether or not the line was in
                            // range, so at most one jump or one error happens.
                            break;
                        }
                    }
                }
            }
        }

        #region Message Context Copy Items

        /// <summary>
        /// On the Messages tab the selected text is copied; on the Compile Results tab it is the
        /// first selected item. Other tab indices do nothing.
        /// </summary>
        private void copyToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (tabControlStat.SelectedIndex == 0) // Messages tab
            {
                if (!string.IsNullOrWhiteSpace(txtStatus.SelectedText))
                    Clipboard.SetText(txtStatus.SelectedText);
            }
            else if (tabControlStat.SelectedIndex == 1) // Compile Results tab
            {
                if (listCompile.SelectedItems.Count > 0)
                    Clipboard.SetText(listCompile.SelectedItems[0].Text);
            }
        }

        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlStat.SelectedIndex == 0) // Messages tab
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(txtStatus.Text);

                // Clipboard.SetText throws on an empty string, so blank content is skipped rather
                // than copied.
                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    Clipboard.SetText(sb.ToString());
            }
            else if (tabControlStat.SelectedIndex == 1) // Compile Results tab
            {
                StringBuilder sb = new StringBuilder();

                foreach (ListViewItem item in listCompile.Items)
                {
                    // Each result line is followed by nl, so the copy holds one result per line.
                    sb.Append(item.Text + nl);
                }

                if (!string.IsNullOrWhiteSpace(sb.ToString()))
                    Clipboard.SetText(sb.ToString());
            }
        }

        /// <summary>
        /// Clears only the list shown on the currently selected status tab.
        /// </summary>
        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlStat.SelectedIndex == 0) // Messages tab
            {
                txtStatus.Clear();
            }
            else if (tabControlStat.SelectedIndex == 1) // Compile Results tab
            {
                listCompile.Items.Clear();
            }
        }

        #endregion

        /// <summary>
        /// Collapses only fold points that are expanded now; already collapsed ones are not toggled
        /// back open.
        /// </summary>
        private void foldAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ScintillaNET.Line line in currentRecord.Editor.Lines)
                if (line.IsFoldPoint)
                    if (line.FoldExpanded)
                        line.ToggleFoldExpanded();
        }

        /// <summary>
        /// Mirror of fold all: expands only fold points that are currently collapsed.
        /// </summary>
        private void unfoldAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ScintillaNET.Line line in currentRecord.Editor.Lines)
                if (line.IsFoldPoint)
                    if (!line.FoldExpanded)
                        line.ToggleFoldExpanded();
        }

        /// <summary>
        /// Rebuilds the whole document: each line is trimmed of trailing spaces, tabs, CR and LF
        /// and then ends with the editor's EolString. A final trim removes blank lines at the end.
        /// This also turns every line ending into EolString.
        /// </summary>
        private void stripTrailingSpacesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int position = currentRecord.Editor.Caret.Position;
            int scroll = currentRecord.Editor.Lines.FirstVisible.Number;

            string newText = "";

            // CR and LF are in the trim set because Line.Text includes the line ending; otherwise
            // the spaces before it would not be trimmed.
            char[] trimChars = { ' ', '\t', '\r', '\n' };
            string eol = currentRecord.Editor.EndOfLine.EolString;

            for (int i = 0; i < currentRecord.Editor.Lines.Count; i++)
            {
                string line = currentRecord.Editor.Lines[i].Text;
                newText += line.TrimEnd(trimChars) + eol;
            }
            // Example with EolString "\r\n": "a  \r\n\r\nb\t\r\n" is built as "a\r\n\r\nb\r\n" and
            // ends as "a\r\n\r\nb".
            newText = newText.TrimEnd(trimChars);
            
            currentRecord.Editor.Text = newText;
            // The old caret offset is reapplied as-is. After trimming, the same offset can fall on
            // a different character than before.
            currentRecord.Editor.Selection.Start = position;
            currentRecord.Editor.Selection.Length = 0;
            // ScrollBy takes the former first visible line number as a line count, to bring back
            // the earlier view after Text is replaced.
            currentRecord.Editor.Scrolling.ScrollBy(0, scroll);
        }

        /// <summary>
        /// Replaces every tab in the document, including ones inside strings or mid-line, with
        /// IndentWidth spaces, whatever column it sits in. Example: with IndentWidth 4, "\tx"
        /// becomes "    x"; an IndentWidth of 0 means the editor's TabWidth, as in Scintilla.
        /// </summary>
        private void replaceTabsBySpacesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int position = currentRecord.Editor.Caret.Position;
            int scroll = currentRecord.Editor.Lines.FirstVisible.Number;

            string spaces = "";
            for (int i = 0; i < (currentRecord.Editor.Indentation.IndentWidth > 0 ? currentRecord.Editor.Indentation.IndentWidth : currentRecord.Editor.Indentation.TabWidth); i++)
                spaces += " ";

            currentRecord.Editor.Text = currentRecord.Editor.Text.Replace("\t", spaces);
            currentRecord.Editor.Selection.Start = position;
            currentRecord.Editor.Selection.Length = 0;
            currentRecord.Editor.Scrolling.ScrollBy(0, scroll);
        }

        /// <summary>
        /// Turns each run of IndentWidth spaces into a tab, scanning left to right. Example: with
        /// IndentWidth 4, six spaces become a tab and two spaces.
        /// </summary>
        private void replaceSpacesByTabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int position = currentRecord.Editor.Caret.Position;
            int scroll = currentRecord.Editor.Lines.FirstVisible.Number;

            string spaces = "";
            for (int i = 0; i < (currentRecord.Editor.Indentation.IndentWidth > 0 ? currentRecord.Editor.Indentation.IndentWidth : currentRecord.Editor.Indentation.TabWidth); i++)
                spaces += " ";

            // An IndentWidth of 0 means TabWidth, so the search string is never empty (String.Replace
            // rejects an empty one with an ArgumentException).
            currentRecord.Editor.Text = currentRecord.Editor.Text.Replace(spaces, "\t");
            currentRecord.Editor.Selection.Start = position;
            currentRecord.Editor.Selection.Length = 0;
            currentRecord.Editor.Scrolling.ScrollBy(0, scroll);
        }

        /// <summary>
        /// The menu item's Checked state is the only record of full-screen mode; frmMain_KeyDown
        /// reads it to let Escape leave.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!fullScreenToolStripMenuItem.Checked)
            {
                // The border is removed before maximizing, so the maximized window has no frame.
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                fullScreenToolStripMenuItem.Checked = true;
            }
            else
            {
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.WindowState = FormWindowState.Normal;
                fullScreenToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Works in three cases. With no selection and a line-comment prefix, it calls
        /// ToggleLineComment and moves the caret with the text. If the start and end lines hold the
        /// stream markers, it removes them. Otherwise each selected line is commented if the
        /// selection has no prefix, or uncommented if it does.
        /// </summary>
        private void toggleCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                string commentStreamPre = currentRecord.Editor.Lexing.StreamCommentPrefix;
                string commentStreamSuf = currentRecord.Editor.Lexing.StreamCommentSufix;
                string commentLine = currentRecord.Editor.Lexing.LineCommentPrefix;

                if (!string.IsNullOrWhiteSpace(commentLine)
                    && currentRecord.Editor.Selection.Length == 0)
                {
                    int position = 0;

                    // Keeps the caret on the same character. Example: with prefix "// " and
                    // Selection.Start 10, a commented line moves it to 7 and an uncommented line
                    // to 13. The test looks for the prefix anywhere on the line, not only at its
                    // start.
                    if (currentRecord.Editor.Lines.Current.Text.Contains(commentLine))
                        position = currentRecord.Editor.Selection.Start - currentRecord.Editor.Lexing.LineCommentPrefix.Length;
                    else
                        position = currentRecord.Editor.Selection.Start + currentRecord.Editor.Lexing.LineCommentPrefix.Length;

                    currentRecord.Editor.Lexing.ToggleLineComment();
                    currentRecord.Editor.Selection.Start = position;
                    currentRecord.Editor.Selection.Length = 0;
                }
                else
                {
                    // Requires both markers to be non-blank. The trimmed prefix must appear on the
                    // line of Selection.Start and the trimmed suffix on the line of Selection.End.
                    if (!string.IsNullOrWhiteSpace(commentStreamPre)
                    && !string.IsNullOrWhiteSpace(commentStreamSuf)
                    && currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Text.Contains(commentStreamPre.Trim())
                    && currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Text.Contains(commentStreamSuf.Trim()))
                    {
                        // The span is widened to whole lines, so markers outside the selected
                        // characters on those lines are still found.
                        int startPos = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).StartPosition;
                        int endPos = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).EndPosition;

                        int length = (endPos - startPos - currentRecord.Editor.Lexing.StreamCommentPrefix.Trim().Length - currentRecord.Editor.Lexing.StreamCommentSufix.Trim().Length);

                        currentRecord.Editor.Selection.Start = startPos;
                        currentRecord.Editor.Selection.End = endPos;
                        // Every occurrence of the trimmed prefix in the span is removed. The span
                        // is then selected again, and every occurrence of the trimmed suffix is
                        // removed.
                        currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.Replace(currentRecord.Editor.Lexing.StreamCommentPrefix.Trim(), "");
                        currentRecord.Editor.Selection.Start = startPos;
                        currentRecord.Editor.Selection.End = endPos;
                        currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.Replace(currentRecord.Editor.Lexing.StreamCommentSufix.Trim(), "");

                        currentRecord.Editor.Selection.Start = startPos;
                        currentRecord.Editor.Selection.Length = length;
                    }
                    else
                    {
                        if (!string.IsNullOrWhiteSpace(commentLine)
                            && currentRecord.Editor.Selection.Text.Contains(commentLine.Trim()))
                        {
                            // Line numbers are zero-based indices, and the loop covers the first
                            // and last selected lines inclusive.
                            int line_start = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Number;
                            int line_end = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Number;

                            // Only a prefix that leads the line, after its indentation, is removed,
                            // so the same characters later on (in a string, say) stay. The read text
                            // includes the line ending, which is cut from the new value so the break
                            // is not doubled.
                            for (int i = line_start; i <= line_end; i++)
                                currentRecord.Editor.Lines[i].Text = Regex.Replace(currentRecord.Editor.Lines[i].Text, "^([ \t]*)" + Regex.Escape(commentLine), "$1").TrimEnd('\r', '\n');

                            // The result is reselected from the start of the first line to the end
                            // of the last, so running the command again acts on the same lines.
                            currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[line_start].StartPosition;
                            currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[line_end].EndPosition;
                        }
                        else if (!string.IsNullOrWhiteSpace(commentLine))
                        {
                            int line_start = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Number;
                            int line_end = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Number;

                            // Prepends the prefix to every line in the range, including blank
                            // lines.
                            for (int i = line_start; i <= line_end; i++)
                                currentRecord.Editor.Lines[i].Text = commentLine + currentRecord.Editor.Lines[i].Text.TrimEnd('\r', '\n');

                            currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[line_start].StartPosition;
                            currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[line_end].EndPosition;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always prepends the prefix, even to lines that are already commented. Example: with "//
        /// ", "x" becomes "// x", and running it again gives "// // x". It does nothing when the
        /// lexer has no line-comment prefix.
        /// </summary>
        private void blockCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                string commentLine = currentRecord.Editor.Lexing.LineCommentPrefix;

                if (!string.IsNullOrWhiteSpace(commentLine))
                {
                    int line_start = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Number;
                    int line_end = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Number;

                    for (int i = line_start; i <= line_end; i++)
                        currentRecord.Editor.Lines[i].Text = commentLine + currentRecord.Editor.Lines[i].Text.TrimEnd('\r', '\n');

                    currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[line_start].StartPosition;
                    currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[line_end].EndPosition;
                }
            }
        }

        /// <summary>
        /// Removes the line-comment prefix that leads each line touched by the selection, after
        /// its indentation. The whole lines stay selected afterwards.
        /// </summary>
        private void blockUncommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                string commentLine = currentRecord.Editor.Lexing.LineCommentPrefix;

                if (!string.IsNullOrWhiteSpace(commentLine))
                {
                    int line_start = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Number;
                    int line_end = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Number;

                    for (int i = line_start; i <= line_end; i++)
                        currentRecord.Editor.Lines[i].Text = Regex.Replace(currentRecord.Editor.Lines[i].Text, "^([ \t]*)" + Regex.Escape(commentLine), "$1").TrimEnd('\r', '\n');

                    currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[line_start].StartPosition;
                    currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[line_end].EndPosition;
                }
            }
        }

        /// <summary>
        /// Left to the editor's own lexer: wraps the selection in the stream-comment markers.
        /// </summary>
        private void streamCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
                currentRecord.Editor.Lexing.StreamComment();
        }

        /// <summary>
        /// Same removal as the stream branch of toggleComment. It acts only when the start and end
        /// lines hold the trimmed markers, and affects every marker on those lines and the ones
        /// between.
        /// </summary>
        private void streamUncommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                string commentStreamPre = currentRecord.Editor.Lexing.StreamCommentPrefix;
                string commentStreamSuf = currentRecord.Editor.Lexing.StreamCommentSufix;

                if (!string.IsNullOrWhiteSpace(commentStreamPre)
                && !string.IsNullOrWhiteSpace(commentStreamSuf)
                && currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Text.Contains(commentStreamPre.Trim())
                && currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Text.Contains(commentStreamSuf.Trim()))
                {
                    int startPos = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).StartPosition;
                    int endPos = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).EndPosition;

                    int length = (endPos - startPos - currentRecord.Editor.Lexing.StreamCommentPrefix.Trim().Length - currentRecord.Editor.Lexing.StreamCommentSufix.Trim().Length);

                    currentRecord.Editor.Selection.Start = startPos;
                    currentRecord.Editor.Selection.End = endPos;
                    currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.Replace(currentRecord.Editor.Lexing.StreamCommentPrefix.Trim(), "");
                    currentRecord.Editor.Selection.Start = startPos;
                    currentRecord.Editor.Selection.End = endPos;
                    currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.Replace(currentRecord.Editor.Lexing.StreamCommentSufix.Trim(), "");

                    currentRecord.Editor.Selection.Start = startPos;
                    currentRecord.Editor.Selection.Length = length;
                }
            }
        }

        /// <summary>
        /// Replaces the selection with its upper-case form and returns the caret to its earlier
        /// offset with nothing selected. With no selection nothing changes.
        /// </summary>
        private void toUpperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                int position = currentRecord.Editor.Caret.Position;

                currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.ToUpper();
                currentRecord.Editor.Selection.Start = position;
                currentRecord.Editor.Selection.Length = 0;
            }
        }

        /// <summary>
        /// Lower-case counterpart of toUpper, with the same caret handling.
        /// </summary>
        private void toLowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                int position = currentRecord.Editor.Caret.Position;

                currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.ToLower();
                currentRecord.Editor.Selection.Start = position;
                currentRecord.Editor.Selection.Length = 0;
            }
        }

        /// <summary>
        /// With no selection, the current line's text is written twice, an end-of-line apart (the line
        /// keeps its own ending), so the copy appears on the next line. With a selection, the selected text is doubled in
        /// place and the first copy is selected again.
        /// </summary>
        private void duplicateLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                if (currentRecord.Editor.Selection.Length == 0)
                {
                    string line = currentRecord.Editor.Lines.Current.Text.TrimEnd('\r', '\n');
                    int selection = currentRecord.Editor.Caret.Position;
                    // The caret offset is unchanged by the insert because the copy goes after the
                    // original.
                    currentRecord.Editor.Lines.Current.Text = line + currentRecord.Editor.EndOfLine.EolString + line;
                    currentRecord.Editor.Selection.Start = selection;
                    currentRecord.Editor.Selection.Length = 0;
                }
                else
                {
                    int pos = currentRecord.Editor.Caret.Position;
                    int start = currentRecord.Editor.Selection.Start;
                    int end = currentRecord.Editor.Selection.End;
                    currentRecord.Editor.Selection.Text += currentRecord.Editor.Selection.Text;
                    currentRecord.Editor.Caret.Position = pos;
                    currentRecord.Editor.Selection.Start = start;
                    // Uses the saved start and end, so the selection covers the first copy and not
                    // the inserted one.
                    currentRecord.Editor.Selection.Length = end - start;
                }
            }
        }

        private void moveLineUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                if (currentRecord.Editor.Selection.Length == 0)
                {
                    string line1 = currentRecord.Editor.Lines.Current.Text.TrimEnd('\r', '\n');
                    string line2 = "";
                    int linenumber = currentRecord.Editor.Lines.Current.Number;
                    int position = 0;
                    if (linenumber != 0)
                    {
                        // Both line texts are read without their line endings before either line
                        // is written, so the swap moves only content.
                        position = currentRecord.Editor.Lines[linenumber - 1].StartPosition;
                        line2 = currentRecord.Editor.Lines[linenumber - 1].Text.TrimEnd('\r', '\n');
                        currentRecord.Editor.Lines[linenumber - 1].Text = line1;
                        currentRecord.Editor.Lines[linenumber].Text = line2;
                        currentRecord.Editor.Caret.Position = position;
                        currentRecord.Editor.Selection.Length = 0;
                    }
                }
                else
                {
                    int start = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Number;
                    int end = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Number;
                    int position = 0;
                    if (start != 0)
                    {
                        position = currentRecord.Editor.Lines[start - 1].StartPosition;
                        for (int i = start; i <= end; i++)
                        {
                            string line1 = currentRecord.Editor.Lines[i].Text.TrimEnd('\r', '\n');
                            string line2 = "";

                            line2 = currentRecord.Editor.Lines[(i - 1)].Text.TrimEnd('\r', '\n');

                            currentRecord.Editor.Lines[(i - 1)].Text = line1;
                            currentRecord.Editor.Lines[i].Text = line2;
                        }
                        // The selection is moved to cover the block at its new place, from line
                        // start-1 to end-1.
                        currentRecord.Editor.Selection.Start = position;
                        currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[(end - 1)].EndPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of moving up. With no selection the current line swaps with the next one and the
        /// caret goes to the start of the lower line. With a selection the block moves down by one.
        /// Nothing happens on the last line.
        /// </summary>
        private void moveLineDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                if (currentRecord.Editor.Selection.Length == 0)
                {
                    string line1 = currentRecord.Editor.Lines.Current.Text.TrimEnd('\r', '\n');
                    string line2 = "";
                    int linenumber = currentRecord.Editor.Lines.Current.Number;
                    int position = 0;
                    if (linenumber != (currentRecord.Editor.Lines.Count - 1))
                    {
                        line2 = currentRecord.Editor.Lines[linenumber + 1].Text.TrimEnd('\r', '\n');
                        currentRecord.Editor.Lines[linenumber + 1].Text = line1;
                        currentRecord.Editor.Lines[linenumber].Text = line2;
                        position = currentRecord.Editor.Lines[(linenumber + 1)].StartPosition;
                        currentRecord.Editor.Caret.Position = position;
                        currentRecord.Editor.Selection.Start = position;
                        currentRecord.Editor.Selection.Length = 0;
                    }
                }
                else
                {
                    int start = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.Start).Number;
                    int end = currentRecord.Editor.Lines.FromPosition(currentRecord.Editor.Selection.End).Number;

                    if (end != (currentRecord.Editor.Lines.Count - 1))
                    {
                        for (int i = end; i >= start; i--)
                        {
                            string line1 = currentRecord.Editor.Lines[i].Text.TrimEnd('\r', '\n');
                            string line2 = "";

                            line2 = currentRecord.Editor.Lines[(i + 1)].Text.TrimEnd('\r', '\n');

                            currentRecord.Editor.Lines[(i + 1)].Text = line1;
                            currentRecord.Editor.Lines[i].Text = line2;
                        }
                        // The selection follows the block to lines start+1 through end+1.
                        currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[start + 1].StartPosition;
                        currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[end + 1].EndPosition;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps only lines with a non-whitespace character, so lines of just spaces or tabs also
        /// go. Each kept Line.Text brings its own line ending. Example: "a\r\n  \r\nb" becomes
        /// "a\r\nb".
        /// </summary>
        private void removeEmptyLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string newText = "";
            int position = currentRecord.Editor.Lines.Current.Number;
            for (int i = 0; i < currentRecord.Editor.Lines.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(currentRecord.Editor.Lines[i].Text))
                {
                    newText += currentRecord.Editor.Lines[i].Text;
                }
            }
            currentRecord.Editor.Text = newText;
            // The caret goes to the start of the line with the old line number, which after
            // removals may hold different text.
            currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[position].StartPosition;
            currentRecord.Editor.Selection.Length = 0;
        }

        /// <summary>
        /// Starts the program named in the Terminal setting. It runs in the folder of the current
        /// file when that file exists on disk, and otherwise in the default working directory.
        /// </summary>
        private void openCurrentDirTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord != null && OpenRecordCount() > 0)
            {
                try
                {
                    ProcessStartInfo psi = new ProcessStartInfo();
                    psi.FileName = Properties.Settings.Default.Terminal;

                    if (File.Exists(currentRecord.File))
                        psi.WorkingDirectory = Path.GetDirectoryName(currentRecord.File);

                    Process.Start(psi);
                }
                catch
                {
                    UpdateStatusWindow("An error occurred when attempting to open the terminal." + nl +
                    "Please ensure the terminal path is valid and try again." + nl, ErrorColor);
                }
            }
        }

        /// <summary>
        /// Each convert handler only picks the target Encoding and calls ConvertEncoding.
        /// </summary>
        private void convertToASCIIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertEncoding(Encoding.ASCII);
        }

        private void convertToANSIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes a code page number to Encoding.GetEncoding to build the target.
            ConvertEncoding(Encoding.GetEncoding(1252));
        }

        private void convertToUTF7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertEncoding(Encoding.UTF7);
        }

        private void convertToUTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertEncoding(Encoding.UTF8);
        }

        private void convertToUTF8WithoutBOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A UTF8Encoding made with false does not emit a byte order mark.
            ConvertEncoding(new UTF8Encoding(false));
        }

        private void convertToUTF16BigEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes a code page number to Encoding.GetEncoding to build the target.
            ConvertEncoding(Encoding.GetEncoding(1201));
        }

        private void convertToUTF16LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertEncoding(Encoding.Unicode);
        }

        private void convertToUTF32LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConvertEncoding(Encoding.UTF32);
        }

        /// <summary>
        /// Encodes the editor text with its current encoding and converts the bytes to the target.
        /// The editor's code page and the record's Encoding are then switched, and the bytes are
        /// decoded back into the editor. Characters the target cannot hold become its fallback
        /// character. Example: "café" converted to ASCII comes back as "caf?".
        /// </summary>
        private void ConvertEncoding(Encoding to)
        {
            Encoding from = currentRecord.Editor.Encoding;

            byte[] cvt = from.GetBytes(currentRecord.Editor.Text);

            cvt = Encoding.Convert(from, to, cvt);

            int caret = currentRecord.Editor.Caret.Position;

            // The code page is set before Text is assigned, so the new text loads under the
            // target's code page.
            currentRecord.Editor.NativeInterface.SetCodePage(to.CodePage);
            currentRecord.Encoding = to;
            currentRecord.Editor.Text = to.GetString(cvt);

            // The old caret offset is reused. It can point elsewhere if the round trip changed the
            // text length.
            currentRecord.Editor.Selection.Start = caret;
            currentRecord.Editor.Selection.Length = 0;

            lblEncode.Text = "Encoding: " + to.EncodingName;
        }

        /// <summary>
        /// Toggles between VisibleAlways and Invisible. Any other current mode counts as hidden and
        /// switches to VisibleAlways, and the whitespace colour is set again each time it is shown.
        /// </summary>
        private void showWhitespaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord.Editor.Whitespace.Mode == ScintillaNET.WhitespaceMode.VisibleAlways)
                currentRecord.Editor.Whitespace.Mode = ScintillaNET.WhitespaceMode.Invisible;
            else
            {
                currentRecord.Editor.Whitespace.Mode = ScintillaNET.WhitespaceMode.VisibleAlways;
                currentRecord.Editor.Whitespace.ForeColor = Color.FromArgb(0, 122, 204);
            }
        }

        /// <summary>
        /// Flips IsReadOnly and then refreshes the mode label. Read-only shows "RO" whatever the
        /// overtype state; otherwise it shows "OVR" or "INS".
        /// </summary>
        private void readOnlyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord.Editor.IsReadOnly)
                currentRecord.Editor.IsReadOnly = false;
            else
                currentRecord.Editor.IsReadOnly = true;

            if (currentRecord.Editor.IsReadOnly)
                lblMode.Text = "RO";
            else if (currentRecord.Editor.OverType)
                lblMode.Text = "OVR";
            else
                lblMode.Text = "INS";
        }
    }
}
