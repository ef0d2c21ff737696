/*
 * Event handlers for the main editor form, tying each Scintilla editor and the menus to the open
 * records. Every text change resizes the line-number margin and starts a background regex scan for
 * declared variable names. It also arms changeTimer, which holds back that work until the timer
 * ticks, so a burst of typing triggers it once. searchTimer starts a background spell check of
 * string literals; that check reaches the editor only through Invoke and marks unknown words with
 * indicator 1. The other handlers cover drag and drop, autocomplete, closing tabs with save
 * prompts, jump-to-line, project-tree renaming, clipboard, printing, find/replace, panel toggles,
 * opening files and HTML export, all working on currentRecord or the Records dictionary keyed by
 * record ID.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ScintillaNET;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Text.RegularExpressions;
using System.Linq;

namespace EMPU {
    /// <summary>
    /// A derived form that implements empu's events 
    /// </summary>
    public partial class frmMain : Form {

        #region eventMethods

        #region textEvents

        /// <summary>
        /// Find Automatic Variables For Syntax
        /// </summary>
        private void txt_TextChanged(object sender, EventArgs e) {
            // throwTextChanged is a gate: the heavy work below runs only while it is true. It is
            // cleared at the end of this block and set again by changeTimer_Tick, so it runs at
            // most once per timer interval. The unsaved-marker update at the bottom runs on every
            // change.
            if (throwTextChanged) {
                Scintilla textBox = ((Scintilla)sender);
                #region Line Number Margin
                if (Properties.Settings.Default.LineNumbers) {
                    // Margin width is the pixel width of the line count drawn in the editor font,
                    // plus 5 pixels per zoom step above -1. For example, 120 lines at zoom 0 gives
                    // the width of "120" plus 5, and at zoom 2 plus 15.
                    int margin = TextRenderer.MeasureText(textBox.Lines.Count.ToString(), textBox.Font).Width + (textBox.Zoom + 1) * 5;
                    textBox.Margins[0].Width = margin;
                }
                #endregion
                #region Store Variables For Auto-Complete
                // An empty pattern means the language has no variable scan, and the thread start
                // below is skipped. group is the index of the capture group that holds the
                // variable name.
                string regEx = "";
                int group = 0;
                switch (currentRecord.Language.Name.ToLower()) {
                    case "c#":
                        // Group 1 is the type keyword and group 2 an optional [], [,] or [][]
                        // suffix (the empty alternative lets it match nothing). Group 3 is the
                        // alternation inside group 2, and group 4 is the name. The name must be
                        // followed by one of ; ( space = ) or a comma, so "int[] counts = ..."
                        // yields "counts".
                        regEx = @"(float|int|bool|double|string|char|var)((\[\]||\[,\]|\[\]\[\])?) ([\w0-9_]+)[;( =)=,]";
                        group = 4;
                        break;
                    case "c++":
                        // A keyword, one space and the name must be followed by at least one
                        // whitespace character and then ;, =, a comma or [. So "int x = 5" yields
                        // "x" in group 2.
                        regEx = @"(float|int|bool|double|string|char) ([\w0-9_]+)\s+[;=,\[]";
                        group = 2;
                        break;
                    // C and Objective-C share the C++ pattern and group index.
                    case "c":
                        regEx = @"(float|int|bool|double|string|char) ([\w0-9_]+)\s+[;=,\[]";
                        group = 2;
                        break;
                    case "objective-c":
                        regEx = @"(float|int|bool|double|string|char) ([\w0-9_]+)\s+[;=,\[]";
                        group = 2;
                        break;
                    case "java":
                        // Java uses the same pattern and group 4 as C#.
                        regEx = @"(float|int|bool|double|string|char)((\[\]||\[,\]|\[\]\[\])?) ([\w0-9_]+)[;( =)=,]";
                        group = 4;
                        break;
                    case "javascript":
                        // Group 2 takes the whitespace and '=' after the name, so "var total = 0"
                        // yields "total" from group 1.
                        regEx = @"var ([\w0-9_]+)(\s+[=])";
                        group = 1;
                        break;
                    case "php":
                        // Any $name followed by a space matches, uses as well as declarations. The
                        // '$' is outside the group, so "$count = 1" stores "count".
                        regEx = @"\$([\w0-9_]+) ";
                        group = 1;
                        break;

                }
                if (!string.IsNullOrWhiteSpace(regEx)) {
                    //start to search
                    Thread findVariables = new Thread(() => FindVariables(regEx, group));
                    findVariables.Start();
                }
                #endregion
                //attach the word list to the auto compleate
                if (varAutoList.Count > 0)
                    currentRecord.Editor.AutoComplete.List = varAutoList;
                //check for Comments
                switch (currentRecord.Language.Name.ToLower()) {
                    // For these two languages, comment blocks are found by hand from the lexer's
                    // stream comment prefix and suffix. They are highlighted with indicator 2.
                    case "algol":
                    case "cobol":
                        findComments(currentRecord.Editor.Lexing.StreamCommentPrefix, currentRecord.Editor.Lexing.StreamCommentSufix, currentRecord);
                        break;
                }
                //prepare timers
                spellSearch = true;
                throwTextChanged = false;
                // spellSearch = true asks searchTimer for a new spell check and also makes a
                // running SpellCheck stop at its next match. Closing the gate and starting
                // changeTimer holds off further scans until the tick.
                changeTimer.Start();
            }
            //update saved icon if needed
            if (currentRecord != null && sender == currentRecord.Editor && currentRecord.Editor.UndoRedo.CanUndo && currentRecord.TabButton.Text[currentRecord.TabButton.Text.Length - 1] != '*') {
                currentRecord.TabButton.Text += "*";
                currentRecord.Saved = false;
            }
        }

        /// <summary>
        /// Set's variable to say text can change
        /// </summary>
        private void changeTimer_Tick(object sender, EventArgs e) {
            // Stopping here makes each arming of changeTimer fire once; txt_TextChanged starts it
            // again on the next gated change.
            throwTextChanged = true;
            changeTimer.Stop();
        }

        /// <summary>
        /// Check for spelling errors
        /// </summary>
        private void searchTimer_Tick(object sender, EventArgs e) {
            // A check starts only when a change is pending, no check is still running, and the
            // record allows spell checking. The ID is copied so the thread keeps working on the
            // record that was current at launch, even if the user switches tabs.
            if (spellSearch && !alreadySearching && currentRecord.shouldSpellCheck) {
                //prepare
                spellSearch = false;
                //copy the record id (#thread safe)
                int rec = currentRecord.ID;
                //search
                Thread m = new Thread(() => SpellCheck(rec));
                m.Start();
            }
        }

        /// <summary>
        /// Spell Check The Current Record
        /// </summary>
        private void SpellCheck(int rec) {
            //vars
            string eol = "";
            // The line ending and text length are read on the UI thread through Invoke, because
            // the editor control belongs to that thread. length is later used to bound every
            // marked range.
            int length = 0;
            this.Invoke(new Action(() => {
                eol = Records[rec].LineEnding;
                length = Records[rec].Editor.TextLength;
            }));
            try {
                // While alreadySearching is true, searchTimer_Tick will not launch a second check.
                // Every exit path below, including the catch, sets it back to false.
                alreadySearching = true;
                //use regex to find strings
                Regex reg = new Regex("(\"([^\"" + eol + "])*\")|('([^'" + eol + "])*')");
                // An empty collection is assigned first so the variable is definitely assigned
                // before the lambda replaces it. The real matching runs against the editor text
                // inside Invoke on the next line.
                MatchCollection matches = reg.Matches("");
                this.Invoke(new Action(() => matches = reg.Matches(Records[rec].Editor.Text)));
                // clearStart and clearEnd bound the stretch between the last flagged word and the
                // next one. Before each word is flagged that stretch is cleared of indicator 1, so marks
                // left by earlier runs disappear. For example, a word marked at 10–15 sets
                // clearStart to 16, and a next word at 30 sets clearEnd to 29.
                int clearStart = 0;
                int clearEnd = 0;
                foreach (Match m in matches) {
                    // A newer text change has made this scan stale. The flag is reset and the
                    // method returns so the next timer tick can start over.
                    if (spellSearch) {
                        alreadySearching = false;
                        return;
                    }
                    if (m.Value.Length > 1) {
                        // The split treats every run of characters other than ASCII letters,
                        // digits and '-' as a separator. So "\"helo wrld\"" becomes "", "helo",
                        // "wrld" and "". Empty and one-character pieces are dropped by the length
                        // test.
                        int at = 0;
                        foreach (string s in Regex.Split(m.Value, @"[^A-Za-z0-9-]+")) {
                            // Each piece is looked for after the one before it, so a repeated word
                            // gets its own place.
                            at = m.Value.IndexOf(s, at);
                            // A word is flagged only if it is in neither the global wordsList nor
                            // the record's IgnoreList, both compared case-insensitively with a
                            // linear scan.
                            if (s.Length > 1 && !wordsList.Contains(s, StringComparer.OrdinalIgnoreCase) && !Records[rec].IgnoreList.Contains(s, StringComparer.OrdinalIgnoreCase)) {
                                int start = m.Index + at;
                                int end = start + s.Length;
                                if (s[0] == '"' || s[0] == '\'')
                                    start++;
                                if (s[s.Length - 1] == '"' || s[s.Length - 1] == '\'')
                                    end--;
                                // The length read at the start bounds the range, so a mark never
                                // runs past the text as it was when the check began.
                                if (start != -1 && end <= length) {
                                    clearEnd = start - 1;
                                    this.Invoke(new Action(() => {
                                        // Indicator 1 underlines the unknown word. The clear
                                        // stretch then restarts just past its end.
                                        Records[rec].Editor.GetRange(clearStart, clearEnd).ClearIndicator(1);
                                        Records[rec].Editor.GetRange(start, end).SetIndicator(1);
                                    }));
                                    clearStart = end + 1;
                                }
                            }
                            at += s.Length;
                        }
                    }
                }
                // After the last match, the stretch left over is cleared, unless either bound
                // equals the text length.
                if (clearEnd != length && clearStart != length)
                    this.Invoke(new Action(() => Records[rec].Editor.GetRange(clearStart, length).ClearIndicator(1)));
                alreadySearching = false;
            }
            catch {
                try {
                    alreadySearching = false;
                }
                catch {
                }
            }
        }

        /// <summary>
        /// Find Comment Blocks That Have a Start And an End
        /// </summary>
        private void findComments(string prefix, string suffix, Record rec) {
            //vars
            IList<int> commentsStarts = new List<int>();
            // Runs on the UI thread from txt_TextChanged and reads the whole text once. All
            // positions below are offsets into this snapshot.
            string text = rec.Editor.Text;
            // The prefix is searched case-insensitively, so "COMMENT" and "comment" both count for
            // a word-style prefix.
            int startPos = text.IndexOf(prefix, StringComparison.OrdinalIgnoreCase);
            int indicator = 2;
            bool noSuffixes = string.IsNullOrWhiteSpace(suffix);
            //find where the comment prefix occurs
            rec.Editor.GetRange(0, text.Length).ClearIndicator(indicator);
            // Every prefix position is collected. Each next search starts just after the prefix,
            // so overlapping hits are not counted: a two-character prefix found at 4 resumes the
            // search at 6.
            while (startPos != -1) {
                commentsStarts.Add(startPos);
                startPos = text.IndexOf(prefix, startPos + prefix.Length, StringComparison.OrdinalIgnoreCase);
            }
            //starting and ending pos's for comment, highlight comments
            for (int i = 0; i < commentsStarts.Count; i++) {
                // With a suffix, the comment ends at the first suffix at or after the comment's
                // start. Without one, it ends at the end of the line where the comment starts.
                if (!noSuffixes) {
                    startPos = text.IndexOf(suffix, commentsStarts[i]);
                }
                else
                    startPos = rec.Editor.GetRange(commentsStarts[i]).StartingLine.EndPosition;
                //highlight the comment
                if (startPos == -1)
                    return;
                // The +1 stretches the highlight one character past the found end position.
                rec.Editor.GetRange(commentsStarts[i], (startPos + 1)).SetIndicator(indicator);
            }
        }

        /// <summary>
        /// Drag Text Into Envir
        /// </summary>
        private void txt_DragDrop(object sender, DragEventArgs e) {
            Scintilla txt = ((Scintilla)sender);
            // The drop point arrives in screen coordinates, so it is converted to client
            // coordinates before it becomes a text position, read before any text moves.
            int position = txt.PositionFromPoint(txt.PointToClient(new Point(e.X, e.Y)).X, txt.PointToClient(new Point(e.X, e.Y)).Y);
            // KeyState 8 is the Ctrl key alone. When the dropped text is the editor's own
            // selection, in any other state the selection is removed first, so the drop acts as a
            // move; with only Ctrl held it acts as a copy. Text from elsewhere leaves the selection
            // alone. For example, a selection at Start 10 with Length 5 removes characters 10 to
            // 14, and a drop point past them moves back by 5.
            if (e.KeyState != 8 && txt.Selection.Length > 0 && e.Data.GetData(DataFormats.Text).ToString() == txt.Selection.Text) {
                if (position > txt.Selection.Start)
                    position = Math.Max(txt.Selection.Start, position - txt.Selection.Length);
                txt.Text = txt.Text.Remove(txt.Selection.Start, txt.Selection.Length);
            }
            txt.InsertText(position, e.Data.GetData(DataFormats.Text).ToString());
        }

        /// <summary>
        /// Check For Drag Drop
        /// </summary>
        private void txt_DragEnter(object sender, DragEventArgs e) {
            // Only plain-text data is accepted. The Copy effect shows the copy cursor, even though
            // txt_DragDrop may move the text.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Find if a variable will be autocompleated
        /// </summary>
        private void txt_CharAdded(object sender, CharAddedEventArgs e) {
            //gets the last word if possible
            if (currentRecord.Editor.AutoComplete.List.Count > 0) {
                // These characters are stripped from both ends of the last token so brackets and
                // line breaks do not block a match. For PHP, '$' is added so "$cou" becomes "cou",
                // matching names that the PHP pattern stored without '$'.
                List<char> trimChars = new List<char> { ' ', '\t', '\r', '\n', '{', '}', '[', ']' };
                if (currentRecord.Language.Name.ToLower() == "php") {
                    trimChars.Add('$');
                }
                // The last space-separated token of the current line is the word being typed: "
                // total = cou" gives "cou".
                string lastWord = currentRecord.Editor.GetCurrentLine().Split(' ').Last().Trim(trimChars.ToArray());
                // Suggestions appear only after three or more characters, to avoid popping up on
                // short prefixes.
                if (lastWord.Length > 2) {
                    // The first list entry that starts with the word, ignoring case, wins, so the
                    // order of the list decides between candidates.
                    string found = currentRecord.Editor.AutoComplete.List.FirstOrDefault(s => s.StartsWith(lastWord, StringComparison.CurrentCultureIgnoreCase));
                    if (found != null) {
                        currentRecord.Editor.AutoComplete.SelectedText = found;
                        currentRecord.Editor.AutoComplete.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Handles style requests from the editor
        /// </summary>
        private void txt_StyleNeeded(object sender, StyleNeededEventArgs e) {
        }

        /// <summary>
        /// Should fix any zoomChangeErrors
        /// </summary>
        private void txt_ZoomChanged(object sender, EventArgs e) {
            // Same margin formula as txt_TextChanged, so the line-number margin follows zoom
            // changes too.
            if (Properties.Settings.Default.LineNumbers) {
                Scintilla textBox = ((Scintilla)sender);
                int margin = TextRenderer.MeasureText(textBox.Lines.Count.ToString(), textBox.Font).Width + (textBox.Zoom + 1) * 5;
                textBox.Margins[0].Width = margin;
            }
        }

        #endregion

        #region menu/toolStrip
        /// <summary>
        /// Closes all tabs
        /// </summary>
        private void CloseAll_Click(object sender, EventArgs e) {
            // For each open record: if unsaved, Yes closes only when the save succeeds, No closes
            // without saving, and Cancel keeps just that tab while the loop moves on. Records that
            // are already closed keep success false and are skipped.
            foreach (Record r in Records.Values) {
                bool success = false;
                if (!r.Saved && r.Open) {
                    string title = "Save file " + r.TabButton.Text + "?";
                    string caption = "Save File";
                    DialogResult dialogResult = MessageBox.Show(title, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                    if (dialogResult == DialogResult.Yes) {
                        //they said yes
                        if (r.Save()) {
                            success = true;
                        }
                    }
                    else if (dialogResult == DialogResult.No) {
                        success = true;
                    }
                }
                else if (r.Open) {
                    success = true;
                }
                if (success) {
                    //close their tab
                    r.Open = false;
                    // The tab to remove is found by locating the record's button among the tab
                    // buttons.
                    Tabs.RemoveAt(Tabs.TabButtons.IndexOf(r.TabButton));
                }
            }
        }
        /// <summary>
        /// Close all tabs except the current one
        /// </summary>
        private void CloseAllBut_Click(object sender, EventArgs e) {
            foreach (Record r in Records.Values) {
                // Same prompt rules as CloseAll_Click, except that the current record is never
                // touched.
                if (r != currentRecord && r.Open) {
                    bool success = false;
                    if (!r.Saved) {
                        string title = "Save file " + r.TabButton.Text + "?";
                        string caption = "Save File";
                        DialogResult dialogResult = MessageBox.Show(title, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        if (dialogResult == DialogResult.Yes) {
                            //they said yes
                            if (r.Save()) {
                                success = true;
                            }
                        }
                        else if (dialogResult == DialogResult.No) {
                            success = true;
                        }
                    }
                    else {
                        success = true;
                    }
                    if (success) {
                        //close their tab
                        r.Open = false;
                        Tabs.RemoveAt(Tabs.TabButtons.IndexOf(r.TabButton));
                    }
                }
            }
        }
        /// <summary>
        /// Copies the path of the current file
        /// </summary>
        private void CopyPath_Click(object sender, EventArgs e) {
            Clipboard.SetText(currentRecord.File);
        }
        /// <summary>
        /// Opens the directory that the specified file is located in
        /// </summary>
        private void OpenLocation_Click(object sender, EventArgs e) {
            if (File.Exists(currentRecord.File)) {
                // The "/select," switch opens the folder with the file highlighted. The path is
                // quoted so spaces in it survive.
                string path = "/select, \"" + currentRecord.File + "\"";
                System.Diagnostics.Process.Start("explorer.exe", path);
            }
            else {
                UpdateStatusWindow("The specified file does not exist." + nl, ErrorColor);
            }
        }

        /// <summary>
        /// Closes the current File
        /// </summary>
        private void Close_Click(object sender, EventArgs e) {
            // The index is taken before the tab is removed so a neighbour can be selected
            // afterwards. success stays true when the file is saved or the user answers No.
            bool success = true;
            int index = Tabs.TabButtons.IndexOf(currentRecord.TabButton);
            if (!currentRecord.Saved) {
                string title = "Save file " + currentRecord.TabButton.Text + "?";
                string caption = "Save File";
                DialogResult dialogResult = MessageBox.Show(title, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Yes closes only if the save succeeds. Cancel keeps the tab, and No closes it
                // without saving.
                if (dialogResult == DialogResult.Yes) {
                    //they said yes
                    //save the document
                    if (!currentRecord.Save()) {
                        success = false;
                    }
                }
                else if (dialogResult == DialogResult.Cancel) {
                    success = false;
                }

            }
            if (success) {
                //close their tab
                currentRecord.Open = false;
                Tabs.RemoveAt(index);
                // The tab to the left of the closed one is selected, or the new first tab when the
                // first one was closed. Closing index 3 of 5 selects index 2.
                if (Tabs.TabCount > 0) {
                    if (index == 0) {
                        Tabs.SelectTab(0);
                    }
                    else {
                        Tabs.SelectTab(index - 1);
                    }
                }
            }
        }
        /// <summary>
        /// Swap Layouts
        /// </summary>
        private void switchLayoutToolStripMenuItem_Click(object sender, EventArgs e) {
            SwitchLayout();
        }
        /// <summary>
        /// Perform click on new project menu
        /// </summary>
        private void toolNewProj_Click(object sender, EventArgs e) {
            // Toolbar buttons pass on to the matching menu items with PerformClick, so each action
            // has a single handler.
            this.projectToolStripMenuItem1.PerformClick();
        }
        /// <summary>
        /// Adds a new document
        /// </summary>
        private void toolNewDoc_Click(object sender, EventArgs e) {
            AddDoc();
        }
        /// <summary>
        /// Perform a click on open file
        /// </summary>
        private void toolOpenFile_Click(object sender, EventArgs e) {
            this.documentToolStripMenuItem2.PerformClick();
        }
        /// <summary>
        /// Perform a click on save
        /// </summary>
        private void toolSave_Click(object sender, EventArgs e) {
            this.saveToolStripMenuItem.PerformClick();
        }
        /// <summary>
        /// Perform a click on save all
        /// </summary>
        private void toolSaveAll_Click(object sender, EventArgs e) {
            this.saveAllToolStripMenuItem.PerformClick();
        }
        /// <summary>
        /// Perform a click on undo
        /// </summary>
        private void toolUndo_Click(object sender, EventArgs e) {
            this.undoToolStripMenuItem.PerformClick();
        }
        /// <summary>
        /// Perform a click on Redo
        /// </summary>
        private void toolRedo_Click(object sender, EventArgs e) {
            this.redoToolStripMenuItem.PerformClick();
        }
        /// <summary>
        /// Perform a click on Compile
        /// </summary>
        private void toolCompile_Click(object sender, EventArgs e) {
            this.compileToolStripMenuItem.PerformClick();
        }
        /// <summary>
        /// Perform a click on Build Solution
        /// </summary>
        private void toolBuildSol_Click(object sender, EventArgs e) {
            this.buildToolStripMenuItem1.PerformClick();
        }
        /// <summary>
        /// Perform a click on execute
        /// </summary>
        private void toolExecute_Click(object sender, EventArgs e) {
            this.executeToolStripMenuItem.PerformClick();
        }
        /// <summary>
        /// Once they press the go button
        /// </summary>
        private void toolJump_Click(object sender, EventArgs e) {
            if (toolJumpTxt.Text != "") {
                int lineNum = Convert.ToInt32(toolJumpTxt.Text);
                // Line numbers typed by the user start at 1 and editor lines at 0. Valid input is
                // 1 to Lines.Count: with 10 lines, 10 goes to Lines[9] and 11 is reported as out
                // of range.
                if (lineNum < currentRecord.Editor.Lines.Count + 1 && lineNum != 0) {
                    currentRecord.Editor.CurrentPos = currentRecord.Editor.Lines[lineNum - 1].StartPosition;
                    currentRecord.Editor.Focus();
                }
                else {
                    UpdateStatusWindow("Line out of range." + nl, ErrorColor);
                }
            }
        }
        /// <summary>
        /// Make sure they only input integers
        /// </summary>
        private void toolJumpTxt_KeyPress(object sender, KeyPressEventArgs e) {
            // 8 is the backspace character. Every other non-digit key is swallowed.
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8) {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Press the go button if they hit enter
        /// </summary>
        private void toolJumpTxt_KeyDown(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) {
                // Enter acts like the go button.
                toolJump.PerformClick();
            }
        }
        /// <summary>
        /// Open the document that was double clicked
        /// </summary>
        private void treeProject_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (treeProject.SelectedNode != null) {
                // Nodes.IndexOf searches only the top-level nodes, so child nodes give -1 and
                // open. Only the first two top-level nodes are skipped.
                int nodeId = treeProject.Nodes.IndexOf(treeProject.SelectedNode);
                if (nodeId != 0 && nodeId != 1)
                    OpenRecord(treeProject.SelectedNode);
            }
        }
        /// <summary>
        /// Rename the file appropriately
        /// </summary>
        private void treeProject_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            // Edits on the first top-level node are ignored and left as typed.
            if (treeProject.Nodes.IndexOf(e.Node) != 0) {
                if (!string.IsNullOrWhiteSpace(e.Label)) {
                    // The node's Tag holds the record ID used as the Records key.
                    Record r = Records[(int)e.Node.Tag];
                    string oldName = r.File;
                    r.UpdateFileName(e.Label);
                    DisplayStats(r);
                    UpdateStatusWindow("File " + Path.GetFileName(oldName) + " renamed to " + Path.GetFileName(r.File) + nl, SuccessColor);
                    if (treeProject.Nodes["project"] != null && e.Node.Parent == treeProject.Nodes["project"]) {
                        // The project's entry for the old path is replaced by the same directory
                        // plus the new file name. ProMan is marked unsaved so the change is
                        // written later.
                        ProMan.Files[ProMan.Files.IndexOf(oldName)] = Path.Combine(Path.GetDirectoryName(oldName), Path.GetFileName(r.File));
                        ProMan.Saved = false;
                    }
                    e.Node.Text = Path.GetFileName(r.File);
                    // The typed label is cancelled because the node text was set from the record's
                    // actual file name just above.
                    e.CancelEdit = true;
                }
                else {
                    // A blank label is rejected and the old name stays.
                    e.CancelEdit = true;
                }
            }
        }
        /// <summary>
        /// Begin renaming the selected node
        /// </summary>
        private void removeToolStripMenuItem_Click(object sender, EventArgs e) {
            // Starts editing the node label; treeProject_AfterLabelEdit does the renaming once
            // editing ends. With nothing selected there is nothing to rename.
            if (treeProject.SelectedNode != null)
                treeProject.SelectedNode.BeginEdit();
        }
        /// <summary>
        /// Set the selected node once they right click on the tree
        /// </summary>
        private void treeProject_MouseClick(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                // The right-clicked node becomes the selection before the context menu acts on it;
                // clicking empty space leaves it null.
                treeProject.SelectedNode = treeProject.GetNodeAt(e.X, e.Y);
            }
        }
        /// <summary>
        /// Save Document
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                // A save runs when there are unsaved changes or when the file is not yet on disk.
                if (!currentRecord.Saved || !File.Exists(currentRecord.File)) {
                    if (currentRecord.Save()) {
                        UpdateStatusWindow("File " + currentRecord.File + " saved successfully." + nl, SuccessColor);
                        AddToRecent(currentRecord.File);
                        DisplayStats(currentRecord);
                    }
                    else {
                        // "Save Canceled" marks a save the user backed out of, and no error is
                        // shown for it.
                        if (currentRecord.ErrorMessage != "Save Canceled")
                            UpdateStatusWindow("Error Saving " + currentRecord.File + " : " + currentRecord.ErrorMessage + nl, ErrorColor);
                    }
                }
            }
        }

        /// <summary>
        /// Allows the user to save the specified file in a specified location (including filename)
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e) {
            // SaveAs is called only when a record exists and at least one record is open, because
            // && stops at the first false test.
            if (currentRecord != null && OpenRecordCount() > 0 && currentRecord.SaveAs()) {

                if (currentRecord.ErrorMessage != "Save Canceled") {
                    UpdateStatusWindow("File " + currentRecord.File + " saved successfully." + nl, SuccessColor);
                    DisplayStats(currentRecord);
                }
            }
            else if (currentRecord.ErrorMessage != "Save Canceled")
                UpdateStatusWindow("Error Saving " + currentRecord.File + " : " + currentRecord.ErrorMessage + nl, ErrorColor);
        }

        /// <summary>
        /// Exits the program
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e) {
            Application.Exit();
        }

        /// <summary>
        /// Prints a Print Preview for the current file
        /// </summary>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                // The document name becomes the title of the preview and of the print job.
                currentRecord.Editor.Printing.PrintDocument.DocumentName = Path.GetFileName(currentRecord.File) + " - E.M.P.U.";
                currentRecord.Editor.Printing.PrintPreview();
            }
        }

        /// <summary>
        /// Shows the page setup menu
        /// </summary>
        private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                currentRecord.Editor.Printing.ShowPageSetupDialog();
            }
        }

        /// <summary>
        /// Undo most resent action performed on the editor
        /// </summary>
        private void undoToolStripMenuItem_Click(object sender, EventArgs e) {

            if (currentRecord != null && OpenRecordCount() > 0) {

                if (currentRecord.Editor.UndoRedo.CanUndo)
                    currentRecord.Editor.UndoRedo.Undo();

                //update the text if they did not make any real changes
                if (currentRecord.PreviousState == currentRecord.CalculateHash()) {
                    string fileName = Path.GetFileName(currentRecord.File);
                    if (currentRecord.TabButton.Text != fileName) {
                        currentRecord.TabButton.Text = fileName;
                    }
                    currentRecord.Saved = true;
                }
            }
        }
        /// <summary>
        /// Redo most recent undo
        /// </summary>
        private void redoToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                if (currentRecord.Editor.UndoRedo.CanRedo)
                    currentRecord.Editor.UndoRedo.Redo();
                //update the text if they did not make any real changes
                if (currentRecord.PreviousState == currentRecord.CalculateHash()) {
                    string fileName = Path.GetFileName(currentRecord.File);
                    if (currentRecord.TabButton.Text != fileName) {
                        currentRecord.TabButton.Text = fileName;
                    }
                    currentRecord.Saved = true;
                }
            }
        }
        /// <summary>
        /// Copy selection & delete it
        /// </summary>
        private void cutToolStripMenuItem1_Click(object sender, EventArgs e) {
            // Clipboard actions run only while the editor has focus, so the shortcuts do not take
            // over other text boxes.
            if (currentRecord != null && OpenRecordCount() > 0 && currentRecord.Editor.Focused) {
                currentRecord.Editor.Clipboard.Cut();
            }
        }
        /// <summary>
        /// Copy selection to clipboard
        /// </summary>
        private void copyToolStripMenuItem1_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0 && currentRecord.Editor.Focused) {
                if (currentRecord.Editor.Selection.Length > 0) {
                    currentRecord.Editor.Clipboard.Copy();
                }
                else if (Properties.Settings.Default.LineCopy) {
                    // With no selection and the LineCopy setting on, the current line is copied
                    // from its first non-whitespace character. For "    return x;" the start moves
                    // forward by 4.
                    Range cR = currentRecord.Editor.Lines.Current.Range;
                    cR.Start = cR.Start + (cR.Text.Length - cR.Text.TrimStart().Length);
                    currentRecord.Editor.Clipboard.Copy(cR.Start, cR.End);
                }
            }
        }
        /// <summary>
        /// Paste The Clipboard Into The Current Selection
        /// </summary>
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0 && currentRecord.Editor.Focused) {
                currentRecord.Editor.Clipboard.Paste();
            }
        }
        
        /// <summary>
        /// Deletes the current selection
        /// </summary>
        private void deleteToolStripMenuItem1_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                // Deletes the selection, or the next character, as the Delete key does.
                currentRecord.Editor.Selection.Clear();
            }
        }

        /// <summary>
        /// Opens the find dialog
        /// </summary>
        private void findToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                // Centring is set each time, before the find window opens, so it appears over the
                // main form.
                currentRecord.Editor.FindReplace.Window.StartPosition = FormStartPosition.CenterParent;
                currentRecord.Editor.FindReplace.ShowFind();
            }
        }

        /// <summary>
        /// Opens the replace dialog
        /// </summary>
        private void replaceToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                currentRecord.Editor.FindReplace.Window.StartPosition = FormStartPosition.CenterParent;
                currentRecord.Editor.FindReplace.ShowReplace();
            }
        }

        /// <summary>
        /// Toggles the project window's visibility
        /// </summary>
        private void projectWindowToolStripMenuItem_Click(object sender, EventArgs e) {
            // Which panel holds the project window depends on SwapMainLayout: Panel1 when swapped,
            // Panel2 otherwise. The matching setting is flipped so the choice is remembered.
            if (Properties.Settings.Default.SwapMainLayout) {
                splitContainerVert.Panel1Collapsed = !(splitContainerVert.Panel1Collapsed);
            }
            else
                splitContainerVert.Panel2Collapsed = !(splitContainerVert.Panel2Collapsed);
            Properties.Settings.Default.ShowDocMan = !Properties.Settings.Default.ShowDocMan;
        }

        /// <summary>
        /// Toggles the message window's visibility
        /// </summary>
        private void showMessageWindowToolStripMenuItem_Click(object sender, EventArgs e) {
            // The message window lives in Panel2 of splitContainerMain. The setting is flipped to
            // match.
            splitContainerMain.Panel2Collapsed = !(splitContainerMain.Panel2Collapsed);
            Properties.Settings.Default.ShowMsgWin = !Properties.Settings.Default.ShowMsgWin;
        }

        /// <summary>
        /// Start Document
        /// </summary>
        private void documentToolStripMenuItem1_Click(object sender, EventArgs e) {
            //open a new document
            AddDoc();
            //allow menu options to be used
            saveToolStripMenuItem.Enabled = true;
            // These items need an open document. The same set is enabled in
            // documentToolStripMenuItem2_Click, so both lists must change together.
            saveAsToolStripMenuItem.Enabled = true;
            saveAllToolStripMenuItem.Enabled = true;
            printPreviewToolStripMenuItem.Enabled = true;
            pageSetupToolStripMenuItem.Enabled = true;
            printToolStripMenuItem.Enabled = true;

            undoToolStripMenuItem.Enabled = true;
            redoToolStripMenuItem.Enabled = true;

            cutToolStripMenuItem1.Enabled = true;
            copyToolStripMenuItem1.Enabled = true;
            pasteToolStripMenuItem.Enabled = true;
            deleteToolStripMenuItem1.Enabled = true;
            convertCaseToolStripMenuItem.Enabled = true;
            linesToolStripMenuItem.Enabled = true;
            commentUncommentToolStripMenuItem.Enabled = true;
            findToolStripMenuItem.Enabled = true;
            replaceToolStripMenuItem.Enabled = true;
            zoomToolStripMenuItem.Enabled = true;
            wordCountToolStripMenuItem1.Enabled = true;

            lineWrappingToolStripMenuItem.Enabled = true;
            showWhitespaceToolStripMenuItem.Enabled = true;
            readOnlyToolStripMenuItem.Enabled = true;
            lineEndingsToolStripMenuItem.Enabled = true;
            encodingToolStripMenuItem.Enabled = true;

            exportToolStripMenuItem.Enabled = true;

            foldAllToolStripMenuItem.Enabled = true;
            unfoldAllToolStripMenuItem.Enabled = true;

            stripTrailingSpacesToolStripMenuItem.Enabled = true;
            replaceSpacesByTabsToolStripMenuItem.Enabled = true;
            replaceTabsBySpacesToolStripMenuItem.Enabled = true;
            clearErrorIndicatorsToolStripMenuItem.Enabled = true;

            programmingToolStripMenuItem.Enabled = true;
            scriptingToolStripMenuItem.Enabled = true;
            markupToolStripMenuItem.Enabled = true;
            miscellaneousToolStripMenuItem.Enabled = true;

            compileToolStripMenuItem.Enabled = true;
            buildToolStripMenuItem1.Enabled = true;
            executeToolStripMenuItem.Enabled = true;
            openCurrentDirTerminalToolStripMenuItem.Enabled = true;
            setCommandsToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Start Document
        /// </summary>
        private void documentToolStripMenuItem2_Click(object sender, EventArgs e) {
            //check if the file is there
            OpenFileDialog f = new OpenFileDialog();
            f.Title = "Open Document";
            if (f.ShowDialog() == DialogResult.OK) {
                //if they already have it opened then skip
                bool opened = false;
                // A file already in Records, compared by exact path string, is brought back
                // through its node instead of being loaded twice.
                foreach (Record r in Records.Values) {
                    if (r.File == f.FileName) {
                        OpenRecord(r.Node);
                        opened = true;
                        break;
                    }
                }
                if (!opened) {
                    //add to recent
                    AddToRecent(f.FileName);
                    //open with record
                    OpenDoc(f.FileName);
                }
                //enable the various options
                saveToolStripMenuItem.Enabled = true;
                saveAsToolStripMenuItem.Enabled = true;
                saveAllToolStripMenuItem.Enabled = true;
                printPreviewToolStripMenuItem.Enabled = true;
                pageSetupToolStripMenuItem.Enabled = true;
                printToolStripMenuItem.Enabled = true;

                undoToolStripMenuItem.Enabled = true;
                redoToolStripMenuItem.Enabled = true;

                cutToolStripMenuItem1.Enabled = true;
                copyToolStripMenuItem1.Enabled = true;
                pasteToolStripMenuItem.Enabled = true;
                deleteToolStripMenuItem1.Enabled = true;
                convertCaseToolStripMenuItem.Enabled = true;
                linesToolStripMenuItem.Enabled = true;
                commentUncommentToolStripMenuItem.Enabled = true;
                findToolStripMenuItem.Enabled = true;
                replaceToolStripMenuItem.Enabled = true;
                zoomToolStripMenuItem.Enabled = true;
                wordCountToolStripMenuItem1.Enabled = true;

                lineWrappingToolStripMenuItem.Enabled = true;
                showWhitespaceToolStripMenuItem.Enabled = true;
                readOnlyToolStripMenuItem.Enabled = true;
                lineEndingsToolStripMenuItem.Enabled = true;
                encodingToolStripMenuItem.Enabled = true;

                exportToolStripMenuItem.Enabled = true;

                foldAllToolStripMenuItem.Enabled = true;
                unfoldAllToolStripMenuItem.Enabled = true;

                stripTrailingSpacesToolStripMenuItem.Enabled = true;
                replaceSpacesByTabsToolStripMenuItem.Enabled = true;
                replaceTabsBySpacesToolStripMenuItem.Enabled = true;
                clearErrorIndicatorsToolStripMenuItem.Enabled = true;

                programmingToolStripMenuItem.Enabled = true;
                scriptingToolStripMenuItem.Enabled = true;
                markupToolStripMenuItem.Enabled = true;
                miscellaneousToolStripMenuItem.Enabled = true;

                compileToolStripMenuItem.Enabled = true;
                buildToolStripMenuItem1.Enabled = true;
                executeToolStripMenuItem.Enabled = true;
                openCurrentDirTerminalToolStripMenuItem.Enabled = true;
                setCommandsToolStripMenuItem.Enabled = true;
            }
        }
        /// <summary>
        /// Exports the current File as an HTML page
        /// </summary>
        private void exportToHTMLToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog f = new SaveFileDialog();
            f.Filter = "HTML File|*.html";
            // The suggested name is the current file's base name with ".html".
            f.FileName = Path.GetFileNameWithoutExtension(currentRecord.File) + ".html";
            if (f.ShowDialog() == DialogResult.OK) {
                string title = "Exported " + Path.GetFileName(currentRecord.File);

                // FileMode.Create overwrites an existing file of that name.
                FileStream newFile = new FileStream(f.FileName, FileMode.Create);
                // The writer uses the editor's encoding so the exported text keeps the same
                // character encoding.
                ExportToHTML(currentRecord.Editor, new StreamWriter(newFile, currentRecord.Editor.Encoding), title, true);
            }

        }

        #endregion

        #endregion

    }
}
