/*
 * Handles the main form's project, edit, status-pane and document menu commands, plus its keyboard
 * shortcuts, all acting on shared form state. That state is the project manager ProMan, the
 * Records table keyed by record ID, the tab strip toolStripTabs and the record shown in the active
 * tab, currentRecord. Project commands find each project file's record by comparing paths, then
 * run, compile or close it. Editor commands rewrite the ScintillaNET text of currentRecord and
 * then put back the caret or selection. Status-pane commands act on txtStatus or listCompile,
 * chosen by the selected tab.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ScintillaNET;

namespace EMPU
{
    public partial class frmMain : Form
    {
        #region ProjectToolStrip

        /// <summary>
        /// Runs the project's primary file, which is the first entry in ProMan.Files, by writing a
        /// batch script beside it and starting that script; does nothing if the project has no
        /// files.
        /// </summary>
        private void executeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ProMan.Files.Count > 0)
            {
                String file = this.ProMan.Files[0];
                Record r;
                // Every record whose path equals the primary file is run, so two records sharing
                // that path would each start a run.
                foreach (Record rec in this.Records.Values)
                {
                    if (rec.File == file)
                    {
                        // A new Record gets the matched record's File, Encoding and Language, and
                        // the per-file project commands are then set on r.Language.
                        r = new Record();
                        r.File = rec.File;
                        r.Encoding = rec.Encoding;
                        r.Language = rec.Language;

                        // The project's command entry for a file sits at the same index as the
                        // file in ProMan.Files and holds "compile^build^execute"; it must split
                        // into at least three parts or the indexing below throws.
                        String[] cmds = ProMan.FileCommands[ProMan.Files.IndexOf(file)].Split('^');
                        r.Language.Compile = cmds[0];
                        r.Language.Build = cmds[1];
                        r.Language.Execute = cmds[2];

                        if (!string.IsNullOrWhiteSpace(r.Language.Execute))
                        {
                            try
                            {
                                // Without %f in the command the script opens with "@echo off";
                                // with %f the command replaces the whole script, so that header is
                                // not added.
                                String run = "@echo off\n";
                                // The script is always named empu_run.bat in the file's own
                                // folder, so each run overwrites the previous one.
                                String batPath = Path.GetDirectoryName(r.File) + "\\empu_run.bat";
                                if (!r.Language.Execute.Contains("%f"))
                                {
                                    // %e becomes the file name without extension, e.g. "%e.exe"
                                    // for C:\p\main.c gives "main.exe". The script then pauses,
                                    // and "del %0" makes cmd delete the batch file itself, since
                                    // %0 is the script's own path.
                                    run += r.Language.Execute.Replace("%e", Path.GetFileNameWithoutExtension(r.File)) + "\npause\ndel %0\n\npause\n";
                                }
                                else
                                {
                                    // %f becomes the file name with its extension, e.g. "python
                                    // %f" for C:\p\run.py gives "python run.py".
                                    run = r.Language.Execute.Replace("%f", Path.GetFileName(r.File));
                                }

                                File.WriteAllText(batPath, run);

                                Process p = new Process();
                                p.StartInfo.FileName = batPath;
                                // The working directory is the file's folder, so the bare file
                                // names put in by %e and %f resolve there.
                                p.StartInfo.WorkingDirectory = Path.GetDirectoryName(r.File);
                                p.Start();
                            }
                            catch (Exception ex)
                            {
                                // Failures while writing or starting the script are shown in the
                                // compile pane and also logged.
                                UpdateCompileWindow(ex.Message, ErrorColor);
                                Log.Write(ex.Message);
                            }
                        }
                        else
                            UpdateStatusWindow("The primary project file has no execute command." + nl, ErrorColor);
                    }
                }
            }
        }

        /// <summary>
        /// Compiles every project file in project order, clearing old compile output first. The
        /// compile command comes from each record's own Language, not from ProMan.FileCommands.
        /// </summary>
        private void compileProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listCompile.Items.Clear();
            foreach (String file in ProMan.Files)
            {
                foreach (Record r in this.Records.Values)
                {
                    if (r.File == file)
                    {
                        // Records with no path or with unsaved edits are saved first, so the file
                        // on disk matches the editor before Compile runs.
                        if(string.IsNullOrWhiteSpace(r.File) || !r.Saved)
                            r.Save();

                        if (!string.IsNullOrWhiteSpace(r.Language.Compile))
                            Compile(r);
                        else
                            UpdateStatusWindow("File " + Path.GetFileName(r.File) + " has no compile command." + nl, ErrorColor);
                    }
                }
            }
        }

        /// <summary>
        /// Closes the open project, if there is one, after asking whether to save it. Cancel in
        /// that prompt leaves close false, so nothing is removed.
        /// </summary>
        private void closeProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.treeProject.Nodes["project"] != null)
            {
                Boolean close = false;
                if (this.ProMan != null && !this.ProMan.Saved)
                {
                    DialogResult r = MessageBox.Show("Save project " + this.ProMan.Name + "?", "Save Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        this.ProMan.SaveProject();
                        // With the SaveAllProFiles setting on, each unsaved file under the project
                        // node gets its own Yes/No prompt; answering No skips only that file.
                        if (Properties.Settings.Default.SaveAllProFiles)
                        {
                            foreach (TreeNode node in this.treeProject.Nodes["project"].Nodes)
                            {
                                // Each project tree node's Tag holds the integer key of its record
                                // in Records.
                                Record rec = this.Records[(int)node.Tag];
                                if (!rec.Saved)
                                {
                                    DialogResult r2 = MessageBox.Show("Save file " + Path.GetFileName(rec.File) + "?", "Save File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (r2 == DialogResult.Yes)
                                        rec.Save();
                                }
                            }
                        }
                        close = true;
                    }
                    else if (r == DialogResult.No)
                        close = true;
                }
                else
                    close = true;

                if (close)
                {
                    // Open files lose both their tab button and their editor control; every file
                    // under the project node, open or not, is then removed from Records by its ID.
                    foreach (TreeNode node in this.treeProject.Nodes["project"].Nodes)
                    {
                        Record rec = this.Records[(int)node.Tag];
                        if (rec.Open)
                        {
                            this.toolStripTabs.Items.Remove(rec.ToolButton);
                            this.panelMain.Controls.Remove(rec.Editor);
                        }
                        this.Records.Remove(rec.ID);
                    }

                    this.treeProject.Nodes["project"].Nodes.Clear();
                    this.treeProject.Nodes["project"].Remove();
                    // The message reads ProMan.Name, so it must run before ProMan is set to null
                    // on the next line.
                    UpdateStatusWindow("Project " + ProMan.Name + " closed." + nl, SuccessColor);
                    this.ProMan = null;
                }
            }
        }

        /// <summary>
        /// Copies the record of the selected project tree node to the clipboard.
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Record r = Records[(int)treeProject.SelectedNode.Tag];
            // A file that exists on disk is also put on the clipboard as a one-item file drop
            // list, so it can be pasted as a file. A path not on disk is copied only as text.
            if (File.Exists(r.File))
            {
                Clipboard.SetText(r.File);
                StringCollection fileCollection = new StringCollection();
                fileCollection.Add(r.File);
                Clipboard.SetFileDropList(fileCollection);
            }
            else
            {
                Clipboard.SetText(r.File);
            }
        }

        #endregion ProjectToolStrip

        #region HelpToolStrip

        private void supportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process.Start("http://support.example/support/");
        }

        #endregion HelpToolStrip

        #region ShortcutKeys

        /// <summary>
        /// Form-level shortcuts. Ctrl+1 to Ctrl+9 select tabs 1 to 9, Ctrl+0 and Ctrl+PageUp go to
        /// the next tab, and Ctrl+PageDown goes to the previous tab, each wrapping at the ends.
        /// Ctrl+M is marked handled.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                if ((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                {
                    // Top-row and number-pad digits both map to 0 to 9 here, so Ctrl+NumPad3 acts
                    // like Ctrl+3.
                    int index = GetKeyValue(e.KeyValue);
                    switch (index)
                    {
                        // Ctrl+0 moves to the tab after the current one and wraps to the first
                        // when the current tab is last; e.g. with 3 tabs and tab index 2 current,
                        // i1 is 3, which fails the count check, so tab 0 is chosen.
                        case 0:
                            int i1 = toolStripTabs.Items.IndexOf(currentRecord.ToolButton) + 1;
                            if (i1 < toolStripTabs.Items.Count && toolStripTabs.Items[i1] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[i1]);
                            else if (0 < toolStripTabs.Items.Count && toolStripTabs.Items[0] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[0]);
                            break;
                        // Digits 1 to 9 select the tab at index digit minus one; a digit past the
                        // number of open tabs does nothing.
                        case 1:
                            if (0 < toolStripTabs.Items.Count && toolStripTabs.Items[0] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[0]);
                            break;
                        case 2:
                            if (1 < toolStripTabs.Items.Count && toolStripTabs.Items[1] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[1]);
                            break;
                        case 3:
                            if (2 < toolStripTabs.Items.Count && toolStripTabs.Items[2] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[2]);
                            break;
                        case 4:
                            if (3 < toolStripTabs.Items.Count && toolStripTabs.Items[3] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[3]);
                            break;
                        case 5:
                            if (4 < toolStripTabs.Items.Count && toolStripTabs.Items[4] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[4]);
                            break;
                        case 6:
                            if (5 < toolStripTabs.Items.Count && toolStripTabs.Items[5] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[5]);
                            break;
                        case 7:
                            if (6 < toolStripTabs.Items.Count && toolStripTabs.Items[6] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[6]);
                            break;
                        case 8:
                            if (7 < toolStripTabs.Items.Count && toolStripTabs.Items[7] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[7]);
                            break;
                        case 9:
                            if (8 < toolStripTabs.Items.Count && toolStripTabs.Items[8] != null)
                                setSelected((ToolStripSplitButton)this.toolStripTabs.Items[8]);
                            break;
                    }
                }
            }

            if (e.Control && e.KeyCode == Keys.PageUp)
            {
                // Same next-tab rule as Ctrl+0: the index after the current tab, or the first tab
                // when past the end.
                int i = toolStripTabs.Items.IndexOf(currentRecord.ToolButton) + 1;
                if (i < toolStripTabs.Items.Count && toolStripTabs.Items[i] != null)
                    setSelected((ToolStripSplitButton)this.toolStripTabs.Items[i]);
                else if (0 < toolStripTabs.Items.Count && toolStripTabs.Items[0] != null)
                    setSelected((ToolStripSplitButton)this.toolStripTabs.Items[0]);
            }
            else if (e.Control && e.KeyCode == Keys.PageDown)
            {
                // Previous tab; from the first tab (i becomes -1) it wraps to the last tab.
                int i = toolStripTabs.Items.IndexOf(currentRecord.ToolButton) - 1;
                if (i >= 0 && toolStripTabs.Items[i] != null)
                    setSelected((ToolStripSplitButton)this.toolStripTabs.Items[i]);
                else if (toolStripTabs.Items[toolStripTabs.Items.Count - 1] != null)
                    setSelected((ToolStripSplitButton)this.toolStripTabs.Items[toolStripTabs.Items.Count - 1]);
            }
            else if (e.Control && e.KeyCode == Keys.M)
                e.Handled = true;
        }

        /// <summary>
        /// Gets a key value from the number pad or top row numbers.
        /// </summary>
        private int GetKeyValue(int keyValue)
        {
            // 48 to 57 are the key codes of the top-row digits and 96 to 105 those of NumPad0 to
            // NumPad9, so e.g. 51 gives 3 and 99 gives 3. Any other code gives -1, which no switch
            // case matches.
            if (keyValue >= 48 && keyValue <= 57)
                return keyValue - 48;
            else if (keyValue >= 96 && keyValue <= 105)
                return keyValue - 96;
            return -1;
        }

        #endregion

        #region EditToolStrip

        /// <summary>
        /// Clears indicator number 0 over the range of every line, so the whole document is
        /// covered, not just the visible part.
        /// </summary>
        private void clearErrorIndicatorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Line line in currentRecord.Editor.Lines)
            {
                line.Range.ClearIndicator(0);
            }
        }

        #endregion EditToolStrip

        #region StatusTab

        //make the list view columns resize with the control when resized
        private void listView1_Resize(object sender, EventArgs e)
        {
            // Keeps the single column 5 pixels narrower than the list itself. The check avoids
            // setting the width when it already matches.
            if (this.listCompile.Columns[0].Width != this.listCompile.Width - 5)
            {
                this.listCompile.Columns[0].Width = this.listCompile.Width - 5;
            }
        }

        /// <summary>
        /// Jumps to the source line of a double-clicked compile message. The item's Tag holds
        /// "line^record", and the second part is matched against each record's GetHashCode() as
        /// text.
        /// </summary>
        private void listCompile_DoubleClick(object sender, EventArgs e)
        {
            if (this.listCompile.SelectedItems.Count == 0)
                return;
            ListViewItem item = this.listCompile.SelectedItems[0];
            if (item.Tag != null)
            {
                String[] items = item.Tag.ToString().Split('^');
                int line = Convert.ToInt32(items[0]); //line to select
                foreach (Record r in this.Records.Values)
                {
                    if (r.GetHashCode().ToString() == items[1])
                    {
                        if (line < r.Editor.Lines.Count + 1 && line != 0)
                        {
                            r.Editor.CurrentPos = r.Editor.Lines[line - 1].StartPosition; //set the cursor pos to the beginning of the line
                            r.Editor.Focus(); //focus on this editor
                            this.setSelected(r.ToolButton);
                        }
                        else
                            UpdateStatusWindow("Line out of range." + nl, ErrorColor);
                        // Stops at the first record whose hash text matches, whether or not the
                        // line was in range.
                        break;
                    }
                }
            }
        }

        #endregion StatusTab

        #region EditorContextMenu

        /// <summary>
        /// Copies from whichever status tab is showing. Index 0 is the txtStatus text box and index
        /// 1 is the compile list, of which only the first selected item is copied.
        /// </summary>
        private void copyToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (tabControlStat.SelectedIndex == 0)
            {
                if (!string.IsNullOrWhiteSpace(this.txtStatus.SelectedText))
                    Clipboard.SetText(this.txtStatus.SelectedText);
            }
            else if (tabControlStat.SelectedIndex == 1)
            {
                if (this.listCompile.SelectedItems.Count > 0)
                    Clipboard.SetText(this.listCompile.SelectedItems[0].Text);
            }
        }

        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlStat.SelectedIndex == 0)
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(this.txtStatus.Text);
                // Whitespace-only content is not put on the clipboard.
                if (!string.IsNullOrWhiteSpace(builder.ToString()))
                    Clipboard.SetText(builder.ToString());
            }
            else if (tabControlStat.SelectedIndex == 1)
            {
                StringBuilder builder = new StringBuilder();
                // Each compile item's text is followed by nl, so the copy has one message per
                // line.
                foreach (ListViewItem item in this.listCompile.Items)
                {
                    builder.Append(item.Text + nl);
                }
                if (!string.IsNullOrWhiteSpace(builder.ToString()))
                    Clipboard.SetText(builder.ToString());
            }
        }

        private void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (tabControlStat.SelectedIndex == 0)
                this.txtStatus.Clear();
            else if (tabControlStat.SelectedIndex == 1)
                this.listCompile.Items.Clear();
        }

        /// <summary>
        /// Only fold points that are currently expanded are toggled, so running it twice leaves
        /// everything collapsed.
        /// </summary>
        private void foldAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Line l in currentRecord.Editor.Lines)
            {
                if (l.IsFoldPoint && l.FoldExpanded)
                    l.ToggleFoldExpanded();
            }
        }

        /// <summary>
        /// Only collapsed fold points are toggled, the mirror of fold all.
        /// </summary>
        private void unfoldAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Line l in currentRecord.Editor.Lines)
            {
                if (l.IsFoldPoint && !l.FoldExpanded)
                    l.ToggleFoldExpanded();
            }
        }

        /// <summary>
        /// Rebuilds the whole document with spaces, tabs, CR and LF trimmed from the end of every
        /// line. Each line, the last included, is then followed by the editor's EOL string.
        /// </summary>
        private void stripTrailingSpacesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos = currentRecord.Editor.Caret.Position;
            String code = "";
            char[] del = new char[] { ' ', '\t', '\r', '\n' };
            String eol = currentRecord.Editor.EndOfLine.EolString;

            for (int i = 0; i < currentRecord.Editor.Lines.Count; i++)
            {
                String s = currentRecord.Editor.Lines[i].Text;
                code += s.TrimEnd(del) + eol;
            }

            // Setting Text replaces the whole document. The caret offset saved above is then put
            // back as a number, so when characters were removed before it, it lands further along
            // in the text.
            currentRecord.Editor.Text = code;

            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
        }

        private void replaceTabsBySpacesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos = currentRecord.Editor.Caret.Position;
            String s = "";
            // The width of one tab is IndentWidth when above zero, else TabWidth; e.g. IndentWidth
            // 0 and TabWidth 4 gives four spaces.
            for (int i = 0; i < (currentRecord.Editor.Indentation.IndentWidth > 0 ? currentRecord.Editor.Indentation.IndentWidth : currentRecord.Editor.Indentation.TabWidth); i++)
            {
                s += " ";
            }
            // Every tab in the document is replaced, including tabs inside strings and in the
            // middle of lines.
            currentRecord.Editor.Text = currentRecord.Editor.Text.Replace("\t", s);

            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
        }

        private void replaceSpacesByTabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos = currentRecord.Editor.Caret.Position;
            String s = "";
            // Same width rule as the tab-to-space command.
            for (int i = 0; i < (currentRecord.Editor.Indentation.IndentWidth > 0 ? currentRecord.Editor.Indentation.IndentWidth : currentRecord.Editor.Indentation.TabWidth); i++)
            {
                s += " ";
            }
            // Runs of exactly that many spaces are replaced left to right anywhere in the text;
            // e.g. 10 spaces at width 4 become two tabs and two spaces.
            currentRecord.Editor.Text = currentRecord.Editor.Text.Replace(s, "\t");

            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
        }

        /// <summary>
        /// The menu item's Checked state records whether full screen is on. Turning it on removes
        /// the border and maximizes; turning it off restores a sizable border and the normal window
        /// state.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!this.fullScreenToolStripMenuItem.Checked)
            {
                this.FormBorderStyle = FormBorderStyle.None;
                this.WindowState = FormWindowState.Maximized;
                this.fullScreenToolStripMenuItem.Checked = true;
            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Normal;
                this.fullScreenToolStripMenuItem.Checked = false;
            }
        }

        /// <summary>
        /// Comments or uncomments based on the selection, with the branches tried in order. No
        /// selection toggles a line comment on the current line. A selection whose first line holds
        /// the stream prefix and last line the stream suffix is stream-uncommented. A selection
        /// containing the line prefix is line-uncommented. Any other selection is line-commented.
        /// </summary>
        private void toggleCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String streamComPre = this.currentRecord.Editor.Lexing.StreamCommentPrefix;
            String streamComSuf = this.currentRecord.Editor.Lexing.StreamCommentSufix;
            String lineComPre = this.currentRecord.Editor.Lexing.LineCommentPrefix;

            if (!string.IsNullOrWhiteSpace(lineComPre) && this.currentRecord.Editor.Selection.Length == 0)
            {
                // The new caret offset is worked out before toggling, from whether the line
                // already has the prefix; e.g. prefix "//" and caret at 10 gives 12 when
                // commenting and 8 when uncommenting.
                int offset = 0;
                if (currentRecord.Editor.Lines.Current.Text.Contains(lineComPre))
                {
                    offset = currentRecord.Editor.Selection.Start - this.currentRecord.Editor.Lexing.LineCommentPrefix.Length;
                }
                else
                {
                    offset = currentRecord.Editor.Selection.Start + this.currentRecord.Editor.Lexing.LineCommentPrefix.Length;
                }
                this.currentRecord.Editor.Lexing.ToggleLineComment();
                currentRecord.Editor.Selection.Start = offset;
                currentRecord.Editor.Selection.Length = 0;
            }
            else if (!string.IsNullOrWhiteSpace(streamComPre) && !string.IsNullOrWhiteSpace(streamComSuf) && 
                    this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Text.Contains(streamComPre.Trim()) &&
                    this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Text.Contains(streamComSuf.Trim()))
            { 
                // The range is widened to whole lines, from the first selected line's start to the
                // last one's end.
                int offsetS = this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).StartPosition;
                int offsetE = this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).EndPosition;
                int length = offsetE - offsetS - this.currentRecord.Editor.Lexing.StreamCommentPrefix.Trim().Length - this.currentRecord.Editor.Lexing.StreamCommentSufix.Trim().Length;
                this.currentRecord.Editor.Selection.Start = offsetS;
                this.currentRecord.Editor.Selection.End = offsetE;
                // Every occurrence of the trimmed prefix in the range is removed, not only the
                // first; the suffix is then removed the same way.
                this.currentRecord.Editor.Selection.Text = this.currentRecord.Editor.Selection.Text.Replace(this.currentRecord.Editor.Lexing.StreamCommentPrefix.Trim(), "");
                this.currentRecord.Editor.Selection.Start = offsetS;
                this.currentRecord.Editor.Selection.End = offsetE;
                this.currentRecord.Editor.Selection.Text = this.currentRecord.Editor.Selection.Text.Replace(this.currentRecord.Editor.Lexing.StreamCommentSufix.Trim(), "");
                this.currentRecord.Editor.Selection.Start = offsetS;
                this.currentRecord.Editor.Selection.Length = length;
            }
            else if (!string.IsNullOrWhiteSpace(lineComPre) && this.currentRecord.Editor.Selection.Text.Contains(lineComPre.Trim()))
            {
                int posS = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Number;
                int posE = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Number;
                for (int j = posS; j <= posE; j++)
                {
                    // The regex keeps leading spaces and tabs through $1 and drops one prefix
                    // after them, so "    // x" becomes "    x" and "//// x" becomes "// x".
                    this.currentRecord.Editor.Lines[j].Text = Regex.Replace(this.currentRecord.Editor.Lines[j].Text, "^([ \t]*)" + Regex.Escape(lineComPre), "$1").Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                }
                // The selection is set again to cover the edited lines whole.
                this.currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[posS].StartPosition;
                this.currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[posE].EndPosition;
            }
            else if (!string.IsNullOrWhiteSpace(lineComPre))
            {
                int posS = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Number;
                int posE = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Number;
                for (int j = posS; j <= posE; j++)
                {
                    // The prefix is put at column 0, before any indentation, on every line from
                    // the first selected line to the last.
                    this.currentRecord.Editor.Lines[j].Text = lineComPre + this.currentRecord.Editor.Lines[j].Text.Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                }
                this.currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[posS].StartPosition;
                this.currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[posE].EndPosition;
            }
        }

        /// <summary>
        /// Always comments each selected line with the line prefix, the same as the last branch of
        /// the toggle, and does nothing for languages without a line prefix.
        /// </summary>
        private void blockCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String lineComPre = this.currentRecord.Editor.Lexing.LineCommentPrefix;
            if (!string.IsNullOrWhiteSpace(lineComPre))
            {
                int posS = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Number;
                int posE = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Number;
                for (int j = posS; j <= posE; j++)
                {
                    this.currentRecord.Editor.Lines[j].Text = lineComPre + this.currentRecord.Editor.Lines[j].Text.Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                }
                this.currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[posS].StartPosition;
                this.currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[posE].EndPosition;
            }
        }

        /// <summary>
        /// Removes one line prefix after the indentation on each selected line. Lines without the
        /// prefix are left unchanged because the regex does not match them.
        /// </summary>
        private void blockUncommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String lineComPre = this.currentRecord.Editor.Lexing.LineCommentPrefix;
            if (!string.IsNullOrWhiteSpace(lineComPre))
            {
                int posS = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Number;
                int posE = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Number;
                for (int j = posS; j <= posE; j++)
                {
                    this.currentRecord.Editor.Lines[j].Text = Regex.Replace(this.currentRecord.Editor.Lines[j].Text, "^([ \t]*)" + Regex.Escape(lineComPre), "$1").Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                }
                this.currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[posS].StartPosition;
                this.currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[posE].EndPosition;
            }
        }

        private void streamCommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Editor.Lexing.StreamComment();
        }

        private void streamUncommentToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same rule as the stream branch of the toggle: only acts when the first selected line
            // holds the trimmed prefix and the last selected line holds the trimmed suffix.
            String streamComPre = this.currentRecord.Editor.Lexing.StreamCommentPrefix;
            String streamComSuf = this.currentRecord.Editor.Lexing.StreamCommentSufix;
            if (!string.IsNullOrWhiteSpace(streamComPre) && !string.IsNullOrWhiteSpace(streamComSuf) &&
                    this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Text.Contains(streamComPre.Trim()) &&
                    this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Text.Contains(streamComSuf.Trim()))
            {
                int offsetS = this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).StartPosition;
                int offsetE = this.currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).EndPosition;
                int length = offsetE - offsetS - this.currentRecord.Editor.Lexing.StreamCommentPrefix.Trim().Length - this.currentRecord.Editor.Lexing.StreamCommentSufix.Trim().Length;
                this.currentRecord.Editor.Selection.Start = offsetS;
                this.currentRecord.Editor.Selection.End = offsetE;
                this.currentRecord.Editor.Selection.Text = this.currentRecord.Editor.Selection.Text.Replace(this.currentRecord.Editor.Lexing.StreamCommentPrefix.Trim(), "");
                this.currentRecord.Editor.Selection.Start = offsetS;
                this.currentRecord.Editor.Selection.End = offsetE;
                this.currentRecord.Editor.Selection.Text = this.currentRecord.Editor.Selection.Text.Replace(this.currentRecord.Editor.Lexing.StreamCommentSufix.Trim(), "");
                this.currentRecord.Editor.Selection.Start = offsetS;
                this.currentRecord.Editor.Selection.Length = length;
            }
        }

        /// <summary>
        /// The selected text is replaced in place and the caret is put back at its old offset with
        /// no selection; uppercasing can change the text length for some characters.
        /// </summary>
        private void toUpperToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.ToUpper();
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
        }

        private void toLowerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            int pos = currentRecord.Editor.Caret.Position;
            currentRecord.Editor.Selection.Text = currentRecord.Editor.Selection.Text.ToLower();
            currentRecord.Editor.Selection.Start = pos;
            currentRecord.Editor.Selection.Length = 0;
        }

        /// <summary>
        /// With no selection the current line is doubled, so "abc" becomes "abc", EOL, "abc", and
        /// the caret stays on the first copy. With a selection the selected text is doubled and the
        /// original range is selected again, which covers the first copy.
        /// </summary>
        private void duplicateLineToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord.Editor.Selection.Length == 0)
            {
                // CR and LF are trimmed first so only one line ending, the editor's EOL string,
                // separates the two copies.
                String text = currentRecord.Editor.Lines.Current.Text.TrimEnd('\r', '\n');
                int pos = currentRecord.Editor.Caret.Position;
                currentRecord.Editor.Lines.Current.Text = text + currentRecord.Editor.EndOfLine.EolString + text;
                currentRecord.Editor.Selection.Start = pos;
                currentRecord.Editor.Selection.Length = 0;
            }
            else
            {
                int pos = currentRecord.Editor.Caret.Position;
                int posS = currentRecord.Editor.Selection.Start;
                int posE = currentRecord.Editor.Selection.End;
                currentRecord.Editor.Selection.Text += currentRecord.Editor.Selection.Text;
                currentRecord.Editor.Caret.Position = pos;
                currentRecord.Editor.Selection.Start = posS;
                currentRecord.Editor.Selection.End = posE;
            }
        }

        private void moveLineUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord.Editor.Selection.Length == 0)
            {
                String currT = currentRecord.Editor.Lines.Current.Text.Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                String prevT = "";

                int current = currentRecord.Editor.Lines.Current.Number;
                int curPos = 0;

                // The current and previous lines swap texts, and the caret goes to the start of
                // the previous line, where the moved text now is.
                if (current != 0)
                {
                    curPos = currentRecord.Editor.Lines[current-1].StartPosition;
                    prevT = currentRecord.Editor.Lines[current - 1].Text.Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                    
                    currentRecord.Editor.Lines[current - 1].Text = currT;
                    currentRecord.Editor.Lines[current].Text = prevT;

                    currentRecord.Editor.Caret.Position = curPos;
                    currentRecord.Editor.Selection.Length = 0;
                }
            }
            else
            {

                int posS = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Number;
                int posE = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Number;

                int curPos = 0;

                if (posS != 0)
                {
                    curPos = currentRecord.Editor.Lines[posS - 1].StartPosition;

                    // Each pass swaps line i with i-1, which carries the line above the block down
                    // past it; e.g. A,B,C with B and C selected goes to B,A,C and then B,C,A.
                    for (int i = posS; i <= posE; i++)
                    {
                        String c = currentRecord.Editor.Lines[i].Text.Replace(currentRecord.Editor.EndOfLine.EolString, "");
                        String p = "";

                        p = currentRecord.Editor.Lines[i - 1].Text.Replace(currentRecord.Editor.EndOfLine.EolString, "");
                       
                        currentRecord.Editor.Lines[i - 1].Text = c;
                        currentRecord.Editor.Lines[i].Text = p;
                    }

                    currentRecord.Editor.Selection.Start = curPos;
                    // The new selection runs from the line above the old block to line posE-1,
                    // which now holds the block's last line.
                    currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[posE - 1].EndPosition;
                }
            }
        }

        /// <summary>
        /// Moves the current line or the selected lines down one line, the mirror of move up.
        /// Nothing happens when the last line is involved.
        /// </summary>
        private void moveLineDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord.Editor.Selection.Length == 0)
            {
                String currT = currentRecord.Editor.Lines.Current.Text.Replace(this.currentRecord.Editor.EndOfLine.EolString, "");
                String postT = "";

                int current = currentRecord.Editor.Lines.Current.Number;
                int curPos = 0;

                if (current != currentRecord.Editor.Lines.Count-1)
                {
                    postT = currentRecord.Editor.Lines[current + 1].Text.Replace(this.currentRecord.Editor.EndOfLine.EolString, "");

                    currentRecord.Editor.Lines[current + 1].Text = currT;
                    currentRecord.Editor.Lines[current].Text = postT;

                    // Line current+1 now holds the moved text, and the caret goes to its start.
                    curPos = currentRecord.Editor.Lines[current+1].StartPosition;

                    currentRecord.Editor.Caret.Position = curPos;
                    currentRecord.Editor.Selection.Start = curPos;
                    currentRecord.Editor.Selection.Length = 0;
                }
            }
            else
            {

                int posS = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.Start).Number;
                int posE = currentRecord.Editor.Lines.FromPosition(this.currentRecord.Editor.Selection.End).Number;

                if (posE != currentRecord.Editor.Lines.Count - 1)
                {
                    // Swaps run from the bottom of the block upward, carrying the line below the
                    // block up past it; e.g. A,B,C with A and B selected goes to A,C,B and then
                    // C,A,B.
                    for (int i = posE; i >= posS; i--)
                    {
                        String c = currentRecord.Editor.Lines[i].Text.Replace(currentRecord.Editor.EndOfLine.EolString, "");
                        String p = "";

                        p = currentRecord.Editor.Lines[i + 1].Text.Replace(currentRecord.Editor.EndOfLine.EolString, "");

                        currentRecord.Editor.Lines[i + 1].Text = c;
                        currentRecord.Editor.Lines[i].Text = p;
                    }

                    currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[posS + 1].StartPosition;
                    currentRecord.Editor.Selection.End = currentRecord.Editor.Lines[posE + 1].EndPosition;
                }
            }
        }
        #endregion EditorContextMenu

        #region DocumentContextMenu

        /// <summary>
        /// Drops every line whose text is empty or only whitespace, then puts the caret at the
        /// start of the same line number, clamped to the new line count.
        /// </summary>
        private void removeEmptyLinesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            String text = "";
            int pos = currentRecord.Editor.Lines.Current.Number;

            for (int i = 0; i < currentRecord.Editor.Lines.Count; i++)
            {
                if (!string.IsNullOrWhiteSpace(currentRecord.Editor.Lines[i].Text))
                {
                    // Kept lines are appended exactly as Lines[i].Text returns them, with no
                    // separator added, so the line breaks come from the text each line carries.
                    text += currentRecord.Editor.Lines[i].Text;
                }
            }

            currentRecord.Editor.Text = text;
            pos = Math.Max(0, Math.Min(pos, currentRecord.Editor.Lines.Count - 1));
            currentRecord.Editor.Selection.Start = currentRecord.Editor.Lines[pos].StartPosition;
            currentRecord.Editor.Selection.Length = 0;
        }

        /// <summary>
        /// Starts the program named by the Terminal setting, in the current file's folder when the
        /// file exists on disk and otherwise in the default directory. Any failure, such as a bad
        /// path, is reported in the status pane.
        /// </summary>
        private void openCurrentDirTerminalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo start = new ProcessStartInfo();
                start.FileName = Properties.Settings.Default.Terminal;
                if (File.Exists(currentRecord.File))
                    start.WorkingDirectory = Path.GetDirectoryName(currentRecord.File);
                Process.Start(start);
            }
            catch
            {
                UpdateStatusWindow("An error occurred when attempting to open the terminal." + nl + "Please ensure the terminal path is valid and try again.", ErrorColor);
            }
        }

        #endregion DocumentContextMenu
    }
}
