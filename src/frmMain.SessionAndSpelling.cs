/*
 * Drives the main editor window's menus, tabs, file loading and spell checking over a shared
 * Records dictionary and the currentRecord that points into it. Menu drop-downs enable or disable
 * their items depending on whether any record is open. Toolbar and context-menu handlers forward
 * to menu items with PerformClick, so each action is implemented in one place. Closing a tab marks
 * its record as not open instead of removing it, so open records are counted rather than taken
 * from the dictionary's size. The editor context menu is rebuilt on every opening, with spelling
 * suggestions ranked by edit distance.
 */
using System;
using System.IO;
using System.Text;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

using ScintillaNET;

namespace EMPU {
    public partial class frmMain : Form {

        #region Menu Related
        #region Edit Menu

        /// <summary>
        /// Refreshes the Edit items each time the menu opens, so their Enabled state is only as
        /// current as the last opening. currentRecord can still refer to a record whose tab was
        /// closed, so the open-record count is checked as well as null.
        /// </summary>
        private void editToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            if (currentRecord == null || OpenRecordCount() == 0) {
                this.undoToolStripMenuItem.Enabled = false;
                this.redoToolStripMenuItem.Enabled = false;
                this.cutToolStripMenuItem1.Enabled = false;
                this.copyToolStripMenuItem1.Enabled = false;
                this.pasteToolStripMenuItem.Enabled = false;
                this.deleteToolStripMenuItem1.Enabled = false;
                this.convertCaseToolStripMenuItem.Enabled = false;
                this.linesToolStripMenuItem.Enabled = false;
                this.commentUncommentToolStripMenuItem.Enabled = false;
                this.findToolStripMenuItem.Enabled = false;
                this.replaceToolStripMenuItem.Enabled = false;
                this.insertToolStripMenuItem.Enabled = false;
                this.restoreFileToolStripMenuItem.Enabled = false;
            } else {
                this.undoToolStripMenuItem.Enabled = true;
                this.redoToolStripMenuItem.Enabled = true;
                this.cutToolStripMenuItem1.Enabled = true;
                this.copyToolStripMenuItem1.Enabled = true;
                this.pasteToolStripMenuItem.Enabled = true;
                this.deleteToolStripMenuItem1.Enabled = true;
                this.convertCaseToolStripMenuItem.Enabled = true;
                this.linesToolStripMenuItem.Enabled = true;
                this.commentUncommentToolStripMenuItem.Enabled = true;
                this.findToolStripMenuItem.Enabled = true;
                this.replaceToolStripMenuItem.Enabled = true;
                this.insertToolStripMenuItem.Enabled = true;
                this.restoreFileToolStripMenuItem.Enabled = true;
            }
        }
        #endregion // Edit Menu

        #region Build Menu

        /// <summary>
        /// Uses the same rule as the Edit menu: compile, build, execute, terminal and command items
        /// need a current record and at least one open record.
        /// </summary>
        private void buildToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            if (currentRecord == null || OpenRecordCount() == 0) {
                this.compileToolStripMenuItem.Enabled = false;
                this.buildToolStripMenuItem1.Enabled = false;
                this.executeToolStripMenuItem.Enabled = false;
                this.openCurrentDirTerminalToolStripMenuItem.Enabled = false;
                this.setCommandsToolStripMenuItem.Enabled = false;
            } else {
                this.compileToolStripMenuItem.Enabled = true;
                this.buildToolStripMenuItem1.Enabled = true;
                this.executeToolStripMenuItem.Enabled = true;
                this.openCurrentDirTerminalToolStripMenuItem.Enabled = true;
                this.setCommandsToolStripMenuItem.Enabled = true;
            }
        }
        #endregion // Build Menu

        /// <summary>
        /// Counts the records that are currently open.
        /// </summary>
        private int OpenRecordCount() {
            // Records keeps closed records with Open set to false, so only those still flagged
            // Open are counted; an empty dictionary gives 0.
            int count = 0;
            foreach (Record rec in Records.Values) {
                if (rec.Open) {
                    count++;
                }
            }
            return count;
        }

        #region Tools

        /// <summary>
        /// Opens a new instance of the FindCompiler Form.
        /// </summary>
        private void findCompilersToolStripMenuItem_Click(object sender, EventArgs e) {
            // ShowDialog blocks this form until the compiler search window is closed.
            FindCompiler fc = new FindCompiler();
            fc.ShowDialog();
            fc.Dispose();
        }

        /// <summary>
        /// Clears the toolSearchTxt ToolStripTextBox, if it contains the default string.
        /// </summary>
        private void toolSearchTxt_Enter(object sender, EventArgs e) {
            // Clears the box only when it still holds the exact placeholder text, so anything the
            // user has typed is kept on re-entry.
            if (toolSearchTxt.Text == "Search...") {
                toolSearchTxt.Clear();
            }
        }
        #endregion
        #region Export

        private void exportToRTFToolStripMenuItem_Click(object sender, EventArgs e) {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "RTF File|*.rtf";
            // Suggests the current file's name with an .rtf extension, so "main.c" becomes
            // "main.rtf".
            sfd.FileName = Path.GetFileNameWithoutExtension(currentRecord.File) + ".rtf";
            if (sfd.ShowDialog() == DialogResult.OK) {
		        // The formatted box is built only after the user confirms a path, so cancelling
		        // does no work.
		        RichTextBox rtf = ExportToRTF(currentRecord);
                rtf.SaveFile(sfd.FileName);
            }
        }

        private void copyRTFToClipboardToolStripMenuItem_Click(object sender, EventArgs e) {
            // Selecting everything and calling Copy puts the coloured text on the clipboard as
            // rich text, so it pastes with its colours.
            RichTextBox rtb = ExportToRTF(currentRecord);
            rtb.Select(0, rtb.TextLength);
            rtb.Copy();
        }

        /// <summary>
        /// Rebuilds the editor text in an off-screen RichTextBox as runs of same-styled characters.
        /// Each run gets the foreground and background colours of its Scintilla style.
        /// </summary>
        RichTextBox ExportToRTF(Record rec) {
            RichTextBox rtb = new RichTextBox();
            Scintilla editor = rec.Editor;

            int length = editor.Text.Length;

            // Every run shares the editor's font; only colours are carried per style.
            rtb.Font = editor.Font;

            // A prevStyle of -1 marks that no run has started, so the first character opens a run
            // without flushing anything.
            int prevStyle = -1;
            int prevStart = 0;
            for (int i = 0; i <= length; i++) {
                // Style changed?
                int style = editor.Styles.GetStyleAt(i);
                // A run is flushed when the style changes or the loop reaches the end of the text. For
                // example, if "int" has style 5 and " x" style 0, then at i = 3 the text [0, 3),
                // "int", is appended in style 5's colours.
                if (style != prevStyle || i == length) {
                    if (prevStyle != -1) {
                        Style oldStyle = editor.Styles[prevStyle];
                        string StyleText = editor.Text.Substring(prevStart, i - prevStart);
                        // Placing a zero-length selection at the end and setting its colours
                        // before AppendText makes the appended text take those colours without
                        // recolouring earlier runs.
                        rtb.SelectionStart = rtb.TextLength;
                        rtb.SelectionLength = 0;
                        rtb.SelectionColor = oldStyle.ForeColor;
                        rtb.SelectionBackColor = oldStyle.BackColor;
                        rtb.AppendText(StyleText);
                    }

                    // The new run starts at the character whose style differed.
                    prevStart = i;
                    prevStyle = style;
                }
            }

            UpdateStatusWindow("Export to RTF successful." + nl, SuccessColor);

            return rtb;
        }
        #endregion

        /// <summary>
        /// Asks to save an unsaved open record before its tab goes. Yes saves, No discards, and
        /// Cancel or a failed save cancels the removal through e.Cancel.
        /// </summary>
        private void Tabs_TabRemoved(object sender, TabRemovedEventArgs e) {
            // RemovedTag is the key the tab was registered under in Records.
            Record rec = Records[e.RemovedTag];
            bool removeTab = true;
            if (rec.Saved == false && rec.Open) {
                string mb = "Save file " + Path.GetFileName(rec.File) + "?";
                string mbText = "Save File";
                DialogResult saveResult = MessageBox.Show(mb, mbText, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (saveResult == DialogResult.Yes) {
                    if (!rec.Save()) {
                        removeTab = false;
                    }
                } else if (saveResult == DialogResult.Cancel) {
                    removeTab = false;
                }
            }
            if (removeTab) {
                // The record stays in Records with Open cleared, so it can be found again and
                // OpenRecordCount skips it.
                rec.Open = false;
            } else {
                e.Cancel = true;
            }
            // When the last open record has gone, focus moves to the menu strip so it does not
            // stay on a closed editor.
            if (!e.Cancel) {
                bool tabsRemain = false;
                foreach (Record r in Records.Values) {
                    if (r.Open)  {
                        tabsRemain = true;
                        break;
                    }
                }
                if (!tabsRemain) {
                    menuStrip.Focus();
                }
            }

        }

        /// <summary>
        /// Only tabs whose tag is a Records key change the current record. The editor then gets
        /// focus and its statistics are shown.
        /// </summary>
        private void Tabs_SelectionChanged(object sender, TabSelectedEventArgs e) {
            if (Records.ContainsKey(e.AssociatedTag)) {
                this.currentRecord = Records[e.AssociatedTag];
                this.currentRecord.Editor.Focus();
                DisplayStats(currentRecord);
            }
        }

        private void colorCodeToolStripMenuItem_Click(object sender, EventArgs e) {
            ColorDialog cd = new ColorDialog();
            // FullOpen shows the custom-colour section straight away.
            cd.FullOpen= true;
            if (cd.ShowDialog() == DialogResult.OK) {
                // Builds an uppercase "#RRGGBB" code from the colour's channels; R = 255, G = 128,
                // B = 0 gives "#FF8000".
                string ColorCode = "#" + cd.Color.R.ToString("X2") + cd.Color.G.ToString("X2") + cd.Color.B.ToString("X2");
                // Assigning Selection.Text replaces any selected text, or inserts at the caret
                // when nothing is selected.
                this.currentRecord.Editor.Selection.Text = ColorCode;
            }
        }

        private void dateToolStripMenuItem_Click(object sender, EventArgs e) {
            // The format string comes from the DateTimeFormat setting, and the result replaces the
            // selection.
            this.currentRecord.Editor.Selection.Text = DateTime.Now.ToString(Properties.Settings.Default.DateTimeFormat);
        }

        /// <summary>
        /// Collects variable names for auto-completion by matching regEx against the current editor
        /// text and taking the given capture group. Names of two characters or fewer, and names
        /// already present, are skipped. Any exception, including an invalid pattern, leaves
        /// varAutoList as it was at that point.
        /// </summary>
        private void FindVariables(string regEx, int groupIndex) {
            string var;
            try {
                Regex varRegEx = new Regex(regEx);
                // Starts with an empty collection so matches is assigned before the Invoke block
                // replaces it.
                MatchCollection matches = varRegEx.Matches("");

                // The editor and currentRecord are read inside Invoke, which runs the block on the
                // form's UI thread. varAutoList is rebuilt from the record's base auto-completion
                // list there before new names are added.
                this.Invoke(new Action(() => {
                    varAutoList = currentRecord.baseAutoCom.ToList();
                    matches = varRegEx.Matches(this.currentRecord.Editor.Text);
                }));

                if (matches.Count > 0) {
                    foreach (Match m in matches) {
                        var = m.Groups[groupIndex].Value;
                        if (var.Length > 2 && !varAutoList.Contains(var)) {
                            varAutoList.Add(var);
                        }
                    }
                    // Sorted only when something matched; otherwise the list keeps the base list's
                    // order.
                    varAutoList.Sort();
                }
            } catch { }
        }

        private void toolRestore_Click(object sender, EventArgs e) {
            // Follows the Enabled state last set when the Edit menu opened.
            if (restoreFileToolStripMenuItem.Enabled) {
                restoreFileToolStripMenuItem.PerformClick();
            }
        }

        private void restoreFileToolStripMenuItem_Click(object sender, EventArgs e) {
            // Reloading requires the file to still exist on disk; otherwise only an error is
            // reported.
            if (currentRecord != null && File.Exists(currentRecord.File)) {
                string mb = "Are you sure you want to reload " + Path.GetFileName(currentRecord.File) + "?" + nl + "Any unsaved changes will be lost.";
                string mbText = "Reload File";
                // The bare file name is taken before the prompt and is used later to reset the tab
                // and tree captions.
                string temp = Path.GetFileName(currentRecord.File);
                if (MessageBox.Show(mb, mbText, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    // Reads the file using the record's own encoding, so text written in that
                    // encoding reads back the same.
                    this.currentRecord.Editor.Text = File.ReadAllText(currentRecord.File, currentRecord.Encoding);
                    // Resetting PreviousState to the hash of the reloaded text makes this content
                    // the saved baseline.
                    this.currentRecord.PreviousState = currentRecord.CalculateHash();
                    // Emptying the undo buffer stops undo from stepping back into the text that
                    // was discarded.
                    this.currentRecord.Editor.UndoRedo.EmptyUndoBuffer();
                    this.currentRecord.Saved = true;
                    // Both captions are set back to the bare file name only when they differ from
                    // it.
                    if (currentRecord.TabButton.Text != temp) { currentRecord.TabButton.Text = temp; }
                    if (currentRecord.Node.Text != temp) { currentRecord.Node.Text = temp; }
                }
            } else {
                UpdateStatusWindow("The file could not be found." + nl, ErrorColor);
            }
        }

        private void showIndentationGuidesToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                // Toggles indentation guides for the current editor only; other open records keep
                // their own setting.
                this.currentRecord.Editor.Indentation.ShowGuides = !this.currentRecord.Editor.Indentation.ShowGuides;
            }
        }

        private void toolColor_Click(object sender, EventArgs e) {
            // Forwards to the Insert menu's colour item only when it is enabled and a record is
            // current.
            if (currentRecord != null && colorCodeToolStripMenuItem.Enabled) {
                colorCodeToolStripMenuItem.PerformClick();
            }
        }

        private void backspaceUnindentToolStripMenuItem_Click(object sender, EventArgs e) {
            if (currentRecord != null && OpenRecordCount() > 0) {
                // Flips whether Backspace removes a whole indentation level in the current editor.
                this.currentRecord.Editor.Indentation.BackspaceUnindents = !this.currentRecord.Editor.Indentation.BackspaceUnindents;
            }
        }

        private void toolTerminal_Click(object sender, EventArgs e) {
            openCurrentDirTerminalToolStripMenuItem.PerformClick();
        }

        private void toolCommands_Click(object sender, EventArgs e) {
            setCommandsToolStripMenuItem.PerformClick();
        }
        #endregion // Menu Related

        #region Load Files

        /// <summary>
        /// Restores the last session's documents and project from user settings. If no files were
        /// saved and LoadNewDoc is set, a blank document is added, but only when paramDoc is empty
        /// or names no existing file. Paths that no longer exist are reported rather than opened.
        /// </summary>
        private void LoadPreviousSession() {
            // Load the previous open files, if any
            StringCollection prevFiles = Properties.Settings.Default.PreviousFiles;
            StringCollection prevProFiles = Properties.Settings.Default.PrevProOpenFiles;
            if (prevFiles.Count == 0 && Properties.Settings.Default.LoadNewDoc) {
                if (String.IsNullOrWhiteSpace(paramDoc) || !File.Exists(paramDoc)) { AddDoc(); }
            } else {
                foreach (string filePath in prevFiles) {
                    if (File.Exists(filePath)) {
                        OpenDoc(filePath);
                    } else {
                        UpdateStatusWindow("File " + filePath + " from previous session no longer exists." + nl, ErrorColor);
                    }
                }
            }
            // Load the previous project, if any
            if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.PreviousProject)) {
                // A fresh ProjectManager is created, and the tree node is added only when
                // OpenProject succeeds.
                ProMan = new ProjectManager();
                if (ProMan.OpenProject(Properties.Settings.Default.PreviousProject)) {
                    UpdateStatusWindow("Project " + ProMan.Name + " opened." + nl, SuccessColor);
                    TreeNode node = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                    // The node's Name is "project", which later lookups such as
                    // treeProject.Nodes["project"] rely on.
                    node.Name = "project";
                    treeProject.Nodes.Add(node);

                    // Open the project files
                    foreach (string file in ProMan.Files) {
                        // Every project file is added under the project node, but only files
                        // listed in PrevProOpenFiles are opened in tabs. The match is an exact
                        // string comparison against rec.File.
                        Record rec = OpenDragDoc(file, treeProject.Nodes["project"]);
                        if (prevProFiles.Count > 0 && prevProFiles.Contains(rec.File)) { // Opens the project file that was open previously
                            OpenRecord(rec.Node);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens paramDoc as a plain document unless its extension is exactly ".empu"; a ".empu"
        /// file is loaded as a project and replaces any current one.
        /// </summary>
        private void LoadParamDocs() {
            if (Path.GetExtension(paramDoc) != ".empu") {
                OpenDoc(paramDoc);
                AddToRecent(paramDoc);
            } else {
                bool loadProject = false;
                // A project loads without asking when there is no project node, or when the
                // current ProjectManager reports Saved.
                if (treeProject.Nodes["project"] == null || ((ProMan != null) && ProMan.Saved)) {
                    loadProject = true;
                } else {
                    DialogResult result = 
                        MessageBox.Show("Would you like to save your current project?", "Open New Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes) {
                        ProMan.SaveProject();
                        if (Properties.Settings.Default.SaveAllProFiles) {
                            foreach (TreeNode node in treeProject.Nodes["project"].Nodes) {
                                Record temp = Records[(int)node.Tag];
                                if (!temp.Saved) {
                                    DialogResult dr = 
                                        MessageBox.Show("Save file " + Path.GetFileName(temp.File) + "?", "Save File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (dr == DialogResult.Yes) {
                                        temp.Save();
                                    }
                                }
                                if (temp.Open && temp == currentRecord) {
                                    // The index is taken before removal so a neighbouring tab can
                                    // be selected afterwards; closing the tab at index 2 selects
                                    // index 1, and closing index 0 selects the new first tab.
                                    int index = Tabs.TabButtons.IndexOf(temp.TabButton);
                                    Tabs.RemoveAt(Tabs.TabButtons.IndexOf(temp.TabButton));
                                    if (Tabs.TabCount > 0) {
                                        if (index == 0) {
                                            Tabs.SelectTab(0);
                                        } else {
                                            Tabs.SelectTab(index - 1);
                                        }
                                    }
                                } else if (temp.Open) {
                                    // Tabs that are open but not current are removed without
                                    // changing the selection.
                                    Tabs.RemoveAt(Tabs.TabButtons.IndexOf(temp.TabButton));
                                }
                            }
                        }
                        loadProject = true;
                    } else if (result == DialogResult.No) { loadProject = true; }
                }
                if (loadProject) {
                    // Before the new project loads, each old project file gets a save prompt and
                    // its tab is closed. The project node and its children are then removed, so
                    // only one "project" node exists.
                    if (treeProject.Nodes["project"] != null) {
                        CloseProjectFiles();
                        treeProject.Nodes["project"].Nodes.Clear();
                        treeProject.Nodes["project"].Remove();
                    }

                    ProMan = new ProjectManager();
                    if (ProMan.OpenProject(paramDoc)) {
                        UpdateStatusWindow("Project " + ProMan.Name + " opened." + nl, SuccessColor);
                        TreeNode node = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                        node.Name = "project";
                        treeProject.Nodes.Add(node);

                        // Open the project files
                        foreach (string file in ProMan.Files) {
                            // Missing project files are reported instead of opened, so one renamed
                            // file does not stop the others from loading.
                            if (File.Exists(file)) {
                                OpenDragDoc(file, treeProject.Nodes["project"]);
                            } else {
                                UpdateStatusWindow("Error opening " + file + "." + nl + "File may have been removed or renamed." + nl, ErrorColor);
                            }
                        }
                    }
                }
            }
        }
        #endregion // Load Files

        #region ContextMenuStrip Methods
        #region Edit
        /// <summary>
        /// The context-menu edit items below forward to their Edit menu counterparts, so both menus
        /// share one implementation.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e) {
            this.cutToolStripMenuItem1.PerformClick();
        }

        private void copyToolStripMenuItem3_Click(object sender, EventArgs e) {
            this.copyToolStripMenuItem1.PerformClick();
        }

        private void pasteToolStripMenuItem1_Click(object sender, EventArgs e) {
            this.pasteToolStripMenuItem.PerformClick();
        }

        private void deleteToolStripMenuItem2_Click(object sender, EventArgs e) {
            this.deleteToolStripMenuItem1.PerformClick();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e) {
            // Select All needs only a current record, not an open-record count.
            if (currentRecord != null) {
                this.currentRecord.Editor.Selection.SelectAll();
            }
        }
        #endregion // Edit

        #region Export
        private void copyHTMLToolStripMenuItem_Click(object sender, EventArgs e) {
            this.copyHTMLToClipboardToolStripMenuItem.PerformClick();
        }

        private void copyRTFToClipboardToolStripMenuItem1_Click(object sender, EventArgs e) {
            this.copyRTFToClipboardToolStripMenuItem.PerformClick();
        }
        #endregion // Export

        #region Spelling
        /// <summary>
        /// Rebuilds the editor context menu each time it opens. Cut and copy need a non-empty
        /// selection, and paste needs clipboard content the editor can paste. For a word flagged
        /// misspelled, up to five suggestions, an Ignore item and an Add to Dictionary item are
        /// placed above the fixed items.
        /// </summary>
        private void contextMenuEditor_Opening(object sender, System.ComponentModel.CancelEventArgs e) {
            if (currentRecord != null) {
                if (currentRecord.Editor.Selection.Length == 0) {
                    cutToolStripMenuItem.Enabled = false;
                } else {
                    cutToolStripMenuItem.Enabled = true;
                }

                if (currentRecord.Editor.Selection.Length == 0) {
                    copyToolStripMenuItem3.Enabled = false;
                } else {
                    copyToolStripMenuItem3.Enabled = true;
                }

                if (currentRecord.Editor.Clipboard.CanPaste) {
                    pasteToolStripMenuItem1.Enabled = true;
                } else {
                    pasteToolStripMenuItem1.Enabled = false;
                }

                // Items added here always carry a Tag, so tagged items are stripped from the top
                // until the first untagged item. The fixed items must keep a null Tag or they
                // would be removed too.
                while (contextMenuEditor.Items[0].Tag != null) {
                    contextMenuEditor.Items.RemoveAt(0);
                }

                int start, end;
                // With no selection, the word is grown outward from the caret over letters, digits
                // and hyphens. In "int fooo;" with the caret at 6, pos walks back to the space at
                // 3 and end walks forward to the ';' at 8, giving [4, 8), "fooo".
                if (currentRecord.Editor.Selection.Length == 0) {
                    int pos = currentRecord.Editor.Caret.Position;

                    end = pos;
                    while (pos >= 0 && Regex.IsMatch(currentRecord.Editor.NativeInterface.GetCharAt(pos).ToString(), @"[A-Za-z0-9-]")) {
                        pos--;
                    }

                    while (Regex.IsMatch(currentRecord.Editor.NativeInterface.GetCharAt(end).ToString(), @"[A-Za-z0-9-]") && end <= currentRecord.Editor.Text.Length) {
                        end++;
                    }
                    start = pos + 1;
                } else {
                    start = currentRecord.Editor.Selection.Start;
                    end = currentRecord.Editor.Selection.End;
                }

                Pair word = new Pair(start, end);
                // Indicator 1 at the caret is the misspelling mark; value 1 means flagged, and
                // anything else skips the spelling items.
                int misspelled = currentRecord.Editor.NativeInterface.IndicatorValueAt(1, currentRecord.Editor.Caret.Position);
                if (misspelled == 1) {
                    // Selecting the word makes it the target that a suggestion's click replaces.
                    currentRecord.Editor.Selection.Start = start;
                    currentRecord.Editor.Selection.End = end;
                    string selection = currentRecord.Editor.Selection.Text;

                    List<KeyValuePair<int, string>> scores = new List<KeyValuePair<int, string>>();
                    foreach (String s in wordsList) {
                        // Dictionary words are compared against the lowercased word. Only words at
                        // a distance of at least 1 and no more than 35% of its length are kept;
                        // for "fooo", 4 × 0.35 = 1.4, so only distance-1 words qualify.
                        int val = Compute(s, selection.ToLower());
                        if (val > 0 && val <= (selection.Length * 0.35)) {
                            scores.Add(new KeyValuePair<int, string>(val, s));
                        }
                        if (scores.Count > 70) { break; } // Arbitrary cutoff after a certain number of words have been found with a Levenshtein distance greater than 0.
                    }

                    int pos = 0;
                    if (scores.Count > 0) {
                        // Closest matches come first, because entries are ordered by ascending
                        // distance.
                        scores.Sort((x, y) => x.Key.CompareTo(y.Key));
                        for (int i = 0; i < scores.Count; i++) {
                            KeyValuePair<int, string> cur = scores[i];
                            string word1 = "";
                            // If the misspelled word starts with a capital, each suggestion's
                            // first letter is capitalised to match.
                            if (Char.IsUpper(selection[0])) { // Make Sentence Case
                                word1 = cur.Value.ToUpper()[0] + cur.Value.Substring(1);
                            } else {
                                word1 = cur.Value;
                            }

                            ToolStripMenuItem tsmi1 = new ToolStripMenuItem(word1);
                            // The Tag holds the replacement text, which spellItem_Click writes
                            // over the selection.
                            tsmi1.Tag = word1;
                            tsmi1.Click += new EventHandler(spellItem_Click);
                            contextMenuEditor.Items.Insert(pos, tsmi1);
                            pos++;
                            // pos counts inserted suggestions, so the loop stops after five.
                            if (pos > 4) { break; }
                        }
                    } else {
                        ToolStripMenuItem tsmi1 = new ToolStripMenuItem("No suggestions found");
                        // The placeholder is tagged so the next opening strips it with the other
                        // generated items.
                        tsmi1.Tag = selection;
                        tsmi1.Enabled = false;
                        contextMenuEditor.Items.Insert(0, tsmi1);
                        pos = 1;
                    }

                    // Each insert goes at the same index, pushing earlier ones down. The final
                    // order is suggestions, separator, Ignore, Add, separator, then the fixed
                    // items.
                    ToolStripSeparator tssep1 = new ToolStripSeparator();
                    tssep1.Tag = "sep1";
                    contextMenuEditor.Items.Insert(pos, tssep1);

                    ToolStripMenuItem tsmi2 = new ToolStripMenuItem("Ignore \"" + selection + "\"");
                    tsmi2.Tag = selection;
                    tsmi2.Click += new EventHandler(ignoreItem_Click);
                    ToolStripMenuItem tsmi3 = new ToolStripMenuItem("Add \"" + selection + "\" to Dictionary");
                    tsmi3.Tag = selection;
                    tsmi3.Click += new EventHandler(addItem_Click);
                    contextMenuEditor.Items.Insert(pos, tsmi3);
                    contextMenuEditor.Items.Insert(pos, tsmi2);
                    ToolStripSeparator tssep2 = new ToolStripSeparator();
                    tssep2.Tag = "sep2";
                    contextMenuEditor.Items.Insert(pos, tssep2);
                }
            }
        }

        /// <summary>
        /// Adds the word to the in-memory list, sorts it and rewrites the whole file at wordsLoc,
        /// replacing its previous contents. spellSearch is set so the text is checked again.
        /// </summary>
        private void addItem_Click(object sender, EventArgs e) {
            wordsList.Add(((ToolStripItem)sender).Tag.ToString());
            wordsList.Sort();
            spellSearch = true;
            File.WriteAllLines(wordsLoc, wordsList);
            UpdateStatusWindow("\"" + ((ToolStripItem)sender).Tag.ToString() + "\" has been added to " + " the dictionary." + nl, SuccessColor);
        }

        private void ignoreItem_Click(object sender, EventArgs e) {
            // The ignore list belongs to the current record and is kept only in memory; nothing
            // here writes it to disk.
            this.currentRecord.IgnoreList.Add(((ToolStripItem)sender).Tag.ToString());
            spellSearch = true;
            UpdateStatusWindow("\"" + ((ToolStripItem)sender).Tag.ToString() + "\" will be ignored for this session." + nl, SuccessColor);
        }

        private void spellItem_Click(object sender, EventArgs e) {
            // Replaces the word selected when the menu opened with the suggestion stored in the
            // item's Tag.
            currentRecord.Editor.Selection.Text = ((ToolStripItem)sender).Tag.ToString();
        }

        /// <summary>
        /// Returns the Levenshtein distance: the least number of single-character inserts, deletes
        /// and substitutions that turns s into t. For "teh" and "the" it returns 2, because a swap
        /// of two letters counts as two substitutions. If either string is empty, the result is the
        /// other string's length.
        /// </summary>
        public static int Compute(string s, string t) {
            int n = s.Length;
            int m = t.Length;
            int[,] d = new int[n + 1, m + 1];

            // Step 1
            if (n == 0) {
                return m;
            }
            if (m == 0) {
                return n;
            }

            // Step 2
            for (int i = 0; i <= n; d[i, 0] = i++){}
            // Row 0 and column 0 hold the cost of building a prefix from nothing, so d[i, 0] = i
            // and d[0, j] = j.
            for (int j = 0; j <= m; d[0, j] = j++) {}

            // Step 3
            for (int i = 1; i <= n; i++) {
                //Step 4
                for (int j = 1; j <= m; j++) {

                    // Step 5
                    int cost = (t[j - 1] == s[i - 1]) ? 0 : 1;

                    // Step 6
                    d[i, j] = Math.Min(
                        Math.Min(d[i - 1, j] + 1, d[i, j - 1] + 1),
                        d[i - 1, j - 1] + cost);
                }
            }
            // Step 7
            return d[n, m];
        }

        private void spellCheckToolStripMenuItem_Click(object sender, EventArgs e) {
            // Toggles checking for the current record only and sets spellSearch, the same flag the
            // add and ignore handlers set.
            currentRecord.shouldSpellCheck = !currentRecord.shouldSpellCheck;
            this.spellSearch = true;
            // Manually clear indicators on selected text.
            if (!currentRecord.shouldSpellCheck) {
                // Turning checking off clears indicator 1 over the whole document, which removes
                // the marks the context menu reads as misspellings.
                this.currentRecord.Editor.GetRange().ClearIndicator(1);
            }
        }
        #endregion // Spelling
        #endregion // ContextMenu Strip

        /// <summary>
        /// Disposes the designer's components container when disposing is true, then lets the base
        /// Form release the rest.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
