/*
 * The main window's handlers create, open, switch and save documents, apply user settings at
 * startup and persist session state at shutdown. Each document is a Record kept in the Records
 * dictionary under its ID. That same ID is stored in the Tag of its Scintilla editor and its
 * project tree node, while the tab button's Tag holds the int passed to Tabs.SelectTab. AddDoc and
 * OpenDoc build a record with its editor, node and tab, OpenRecord brings one back from a tree
 * node, and currentRecord tracks the active document whose details DisplayStats shows in the
 * status bar. Each record's PreviousState hash is the baseline that OpenRecord compares with
 * CalculateHash to decide whether the document is unsaved. ApplySettings reads
 * Properties.Settings.Default and frmMain_FormClosing writes it back, so both must agree on
 * setting names and index meanings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ScintillaNET;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System.Drawing.Printing;
using System.Collections.Specialized;
using System.ComponentModel;

namespace EMPU
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Runs while the window closes: it asks about unsaved documents, then about the project,
        /// then stores layout, recent files and session lists before writing settings.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result;
            // Documents that are open and unsaved are asked about; project files only when the
            // project prompt further down will not save them (it asks only for an unsaved project,
            // and saves its files only with SaveAllProFiles set).
            bool projectSavesFiles = (ProMan != null) && (treeProject.Nodes["project"] != null) && (ProMan.Saved == false) && Properties.Settings.Default.SaveAllProFiles;
            foreach (Record rec in Records.Values)
            {
                if ((rec.Open == true) && (rec.Saved == false) && (rec.IsProjectRecord == false || !projectSavesFiles))
                {
                    // The tab is selected first so the user can see which document the prompt
                    // refers to.
                    Tabs.SelectTab((int)rec.TabButton.Tag);
                    result = MessageBox.Show("Save file " + Path.GetFileName(rec.File) + "?", "Save File", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        if (rec.Save())
                        {
                            UpdateStatusWindow("File " + rec.File + " saved successfully." + nl, SuccessColor);
                            DisplayStats(rec);

                        }
                        else
                        {
                            // The record reports "Save Canceled" when the user backs out of its
                            // save dialog, and that case is not logged as an error.
                            if (rec.ErrorMessage != "Save Canceled")
                                UpdateStatusWindow("Error Saving " + rec.File + " : " + rec.ErrorMessage + nl, ErrorColor);
                            // The edits are not on disk, so the window stays open as on Cancel.
                            e.Cancel = true;
                            return;
                        }
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        // Cancel keeps the window open and stops asking about the remaining
                        // documents, the project and the session.
                        e.Cancel = true;
                        return;
                    }
                }
            }

            // The project prompt offers only Yes or No, so it cannot stop the close.
            if ((ProMan != null) && (treeProject.Nodes["project"] != null)) // Save project prompt
            {
                if (ProMan.Saved == false)
                {
                    DialogResult pResult;
                    pResult = MessageBox.Show("Save project " + ProMan.Name + "?", "Save Project", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (pResult == DialogResult.Yes)
                    {
                        // With SaveAllProFiles set, every project record is saved before the
                        // project file itself, whether or not it is open or changed; the
                        // individual results are not reported.
                        if (Properties.Settings.Default.SaveAllProFiles)
                        {
                            foreach (Record r in Records.Values)
                            {
                                if (r.IsProjectRecord)
                                {
                                    r.Save();
                                }
                            }
                        }

                        // The project file is written after its member files, and the outcome is
                        // logged either way.
                        if (ProMan.SaveProject())
                        {
                            UpdateStatusWindow("Project " + ProMan.Name + " saved successfully." + nl, SuccessColor);
                        }
                        else
                        {
                            UpdateStatusWindow("An error occurred when saving project " + ProMan.Name + "." + nl, ErrorColor);
                        }
                    }
                }
            }

            // The previous project is remembered only when session loading is on and the project
            // file still exists; otherwise the setting is cleared to an empty string.
            if ((ProMan != null) && (treeProject.Nodes["project"] != null) && Properties.Settings.Default.LoadPrevSession && File.Exists(ProMan.Location))
            {
                Properties.Settings.Default.PreviousProject = ProMan.Location;
            }
            else
            {
                Properties.Settings.Default.PreviousProject = "";
            }

            // A minimized window reports an off-screen place and a tiny size (Windows puts it at
            // -32000, -32000), so its restored bounds are kept instead.
            if (Properties.Settings.Default.PreserveWinPos) // Save win pos and size
            {
                Properties.Settings.Default.WinPosition = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds.Location : this.Location;
            }

            if (Properties.Settings.Default.PreserveWinSize)
            {
                Properties.Settings.Default.WinSize = (this.WindowState == FormWindowState.Minimized) ? this.RestoreBounds.Size : this.Size;
                // The maximized state is stored next to the size so that ApplySettings can restore
                // both.
                Properties.Settings.Default.IsMax = (this.WindowState == FormWindowState.Maximized) ? true : false;
            }

            // recentFiles is the collection ApplySettings took from these same settings, so this
            // writes back any additions made during the session.
            Properties.Settings.Default.RecentFiles = recentFiles; // save the recent files list

            StringCollection previousFiles;
            StringCollection prevProOpenFiles;
            // The session lists are rebuilt only when session loading is on; otherwise the lists
            // from the last saved session stay as they were.
            if (Properties.Settings.Default.LoadPrevSession)
            {
                previousFiles = new StringCollection();
                prevProOpenFiles = new StringCollection();
                foreach (Record r in Records.Values)
                {
                    // Records whose path is not an existing file are skipped, and so are closed
                    // records; open files are split into plain documents and project documents.
                    if (File.Exists(r.File))
                    {
                        if (r.Open && !r.IsProjectRecord)
                        {
                            previousFiles.Add(r.File);
                        }
                        else if (r.Open && r.IsProjectRecord)
                        {
                            prevProOpenFiles.Add(r.File);
                        }
                    }
                }
                Properties.Settings.Default.PreviousFiles = previousFiles;
                Properties.Settings.Default.PrevProOpenFiles = prevProOpenFiles;
            }
            // Every setting changed above is persisted by this single call.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Pushes stored settings into the window, the two default encodings, the toolbar, the tab
        /// strip, the panel layout and the recent files menu.
        /// </summary>
        private void ApplySettings()
        {
            // The stored integer is cast straight to the TabPlacement enum, so it has to be a
            // defined member.
            Tabs.NewTabPlacement = (TabPlacement)Properties.Settings.Default.NewTabPlace;

            if (Properties.Settings.Default.PreserveWinPos) // Restore window position if desired
            {
                this.Location = Properties.Settings.Default.WinPosition;

            }

            if (Properties.Settings.Default.PreserveWinSize) // restore window size if desired
            {
                this.Size = Properties.Settings.Default.WinSize;
                if (Properties.Settings.Default.IsMax)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }

            // Indices 0 to 7 choose the encoding for opened files, and any other value leaves
            // DefaultEncoding unchanged. Index 1 is code page 1252, index 3 is UTF-8 that writes a
            // byte order mark and index 4 is UTF-8 without one.
            switch (Properties.Settings.Default.DefaultEncoding)
            {
                case 0:
                    DefaultEncoding = Encoding.ASCII;
                    break;
                case 1:
                    DefaultEncoding = Encoding.GetEncoding(1252);
                    break;
                case 2:
                    DefaultEncoding = Encoding.UTF7;
                    break;
                case 3:
                    DefaultEncoding = Encoding.UTF8;
                    break;
                case 4:
                    DefaultEncoding = new UTF8Encoding(false);
                    break;
                case 5:
                    DefaultEncoding = Encoding.BigEndianUnicode;
                    break;
                case 6:
                    DefaultEncoding = Encoding.Unicode;
                    break;
                case 7:
                    DefaultEncoding = Encoding.UTF32;
                    break;
                default:
                    break;
            }

            // The same index table as above, applied to the encoding used for new documents.
            switch (Properties.Settings.Default.NewDocEnc)
            {
                case 0:
                    DefaultNewEncoding = Encoding.ASCII;
                    break;
                case 1:
                    DefaultNewEncoding = Encoding.GetEncoding(1252);
                    break;
                case 2:
                    DefaultNewEncoding = Encoding.UTF7;
                    break;
                case 3:
                    DefaultNewEncoding = Encoding.UTF8;
                    break;
                case 4:
                    DefaultNewEncoding = new UTF8Encoding(false);
                    break;
                case 5:
                    DefaultNewEncoding = Encoding.BigEndianUnicode;
                    break;
                case 6:
                    DefaultNewEncoding = Encoding.Unicode;
                    break;
                case 7:
                    DefaultNewEncoding = Encoding.UTF32;
                    break;
                default:
                    break;
            }

            toolStrip.Visible = Properties.Settings.Default.ToolbarVisible;
            // Sizes 0, 1 and 2 give 20, 24 and 28 pixel buttons. The exact type test means only
            // plain ToolStripButton items are resized, not separators or other kinds of item.
            switch (Properties.Settings.Default.ToolbarIconSize)
            {
                case 0:
                    foreach (ToolStripItem t in toolStrip.Items)
                    {
                        if (t.GetType() == typeof(ToolStripButton))
                            t.Size = new Size(20, 20);
                    }
                    toolStrip.Refresh();
                    break;
                case 1:
                    foreach (ToolStripItem t in toolStrip.Items)
                    {
                        if (t.GetType() == typeof(ToolStripButton))
                            t.Size = new Size(24, 24);
                    }
                    toolStrip.Refresh();
                    break;
                case 2:
                    foreach (ToolStripItem t in toolStrip.Items)
                    {
                        if (t.GetType() == typeof(ToolStripButton))
                            t.Size = new Size(28, 28);
                    }
                    toolStrip.Refresh();
                    break;
                default:
                    break;
            }

            if (Properties.Settings.Default.ShowTabs == true)
            { // show tabs
                // While the button strip is hidden the pages sit at the top, so they are moved
                // down by the strip's height before it is shown again; otherwise the buttons would
                // cover them.
                if (Tabs.ButtonPanel.Visible == false)
                {
                    foreach (Panel p in Tabs.TabPages)
                    {
                        p.Location = new Point(0, Tabs.ButtonPanel.Height);
                    }
                }
                Tabs.ButtonPanel.Visible = true;
            }
            else if (Properties.Settings.Default.ShowTabs == false)
            {// hide tabs
                Point up1 = Tabs.ButtonPanel.Location;
                Point up2 = new Point(up1.X, Tabs.ButtonPanel.Location.Y + Tabs.ButtonPanel.Height);
                if (PointToClient(up2) != PointToClient(Tabs.ButtonPanel.Location))
                {
                    foreach (Panel p in Tabs.TabPages)
                    {
                        // Pages move back to the top to fill the space the hidden strip leaves.
                        p.Location = new Point(0, 0);
                    }
                }
                Tabs.ButtonPanel.Visible = false;
            }

            // SwitchLayout toggles layoutSwitched, so it is called only when the current layout
            // differs from the saved one; an unconditional call would flip a layout that already
            // matches.
            if (layoutSwitched != Properties.Settings.Default.SwapMainLayout)
            {
                SwitchLayout();
            }

            // The document manager sits in Panel1 when the layout is swapped and in Panel2
            // otherwise, so the matching panel is collapsed.
            if (Properties.Settings.Default.SwapMainLayout)
            {
                splitContainerVert.Panel1Collapsed = !Properties.Settings.Default.ShowDocMan;
            }
            else
            {
                splitContainerVert.Panel2Collapsed = !Properties.Settings.Default.ShowDocMan;
            }

            splitContainerMain.Panel2Collapsed = !Properties.Settings.Default.ShowMsgWin;

            if (Properties.Settings.Default.RecentFiles != null)
            {
                // Each stored path goes through AddToRecent, and then the field takes the settings
                // collection itself, which FormClosing saves back. A copy is walked, because on a
                // later call the field is that same collection and AddToRecent reorders it.
                string[] stored = new string[Properties.Settings.Default.RecentFiles.Count];
                Properties.Settings.Default.RecentFiles.CopyTo(stored, 0);
                for (int i = 0; i < stored.Length; i++)
                {
                    AddToRecent(stored[i]);
                }
                recentFiles = Properties.Settings.Default.RecentFiles;
            }
        }

        /// <summary>
        /// Handles the custom WM_SHOWME message on top of normal window processing.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Special message sent from new instance of process
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                string[] sessions;
                // roamSession holds one path per line. Each path that exists is handed to
                // LoadParamDocs through paramDoc, and missing ones are ignored.
                if (File.Exists(roamSession))
                {
                    sessions = File.ReadAllLines(roamSession);
                    foreach (string s in sessions)
                    {
                        if (File.Exists(s))
                        {
                            paramDoc = s;
                            LoadParamDocs();
                        }
                    }
                    // The file is emptied afterwards so the same paths are not opened again on the
                    // next message.
                    File.WriteAllText(roamSession, "");
                }

                if (WindowState == FormWindowState.Minimized)
                {
                    WindowState = FormWindowState.Normal;
                }

                // Setting TopMost to true and back raises the window above others while keeping
                // the user's TopMost choice.
                bool top = TopMost;
                TopMost = true;
                TopMost = top;
            }
            // The base call runs for every message, WM_SHOWME included, so default handling is
            // kept.
            base.WndProc(ref m);
            // WM_ACTIVATE (0x0006) with a non-zero low word: the window became active. Mono moves
            // the focus off the editor then (after Shown, and when a modal dialog closes) and may
            // raise no Activated, so the selected tab is passed back here.
            if (m.Msg == 0x0006 && ((int)m.WParam & 0xFFFF) != 0 && Tabs.TabCount > 0)
            {
                Tabs.SelectTab(Tabs.SelectedTab);
            }
        }

        /// <summary>
        /// Creates a new empty untitled document with its own record, editor, tree node and tab,
        /// and makes it current.
        /// </summary>
        private void AddDoc()
        {
            Record rec = new Record();
            Scintilla txt = new Scintilla();
            LanguageInfo lang = new LanguageInfo();
            TreeNode node = new TreeNode("untitled", 1, 1);

            // The record ID in both Tags is how handlers and OpenRecord find the record again from
            // an editor or a tree node.
            txt.Tag = rec.ID;
            node.Tag = rec.ID;
            txt.Height = Tabs.ContentHeight;
            txt.Width = Tabs.Width;
            txt.ZoomChanged += new EventHandler(txt_ZoomChanged);
            txt.TextChanged += new EventHandler(txt_TextChanged);
            txt.CharAdded += new EventHandler<ScintillaNET.CharAddedEventArgs>(txt_CharAdded);
            txt.KeyDown += new KeyEventHandler(txt_KeyDown);
            txt.SelectionChanged += new EventHandler(txt_SelectionChanged);
            txt.DragEnter += new DragEventHandler(txt_DragEnter);
            txt.DragDrop += new DragEventHandler(txt_DragDrop);
            // NewDocEOL values 0, 1 and 2 choose CRLF, CR and LF line endings; other values keep
            // the editor default.
            switch (Properties.Settings.Default.NewDocEOL)
            {
                case 0:
                    txt.EndOfLine.Mode = ScintillaNET.EndOfLineMode.Crlf;
                    break;
                case 1:
                    txt.EndOfLine.Mode = ScintillaNET.EndOfLineMode.CR;
                    break;
                case 2:
                    txt.EndOfLine.Mode = ScintillaNET.EndOfLineMode.LF;
                    break;
                default:
                    break;
            }
            // The editor code page and the record encoding both follow the new-document encoding
            // chosen in ApplySettings.
            txt.NativeInterface.SetCodePage(DefaultNewEncoding.CodePage);
            rec.Encoding = DefaultNewEncoding;

            rec.setEditor(ref txt);
            rec.ApplyEditorSettings();
            // The hash of the still empty document becomes the baseline for deciding later whether
            // it has changed.
            rec.PreviousState = rec.CalculateHash();

            rec.Editor.ContextMenuStrip = this.contextMenuEditor;
            node.ContextMenuStrip = this.menuNodes;
            // New documents are attached under the first root node of the project tree.
            treeProject.Nodes[0].Nodes.Add(node);
            rec.File = "untitled";
            rec.setNode(ref node);
            lang.SetLanguageByName(Properties.Settings.Default.NewDocLangName);
            // An empty name means the configured language was not found, so the document falls
            // back to a plain-text language named None.
            if (lang.Name == "")
            {
                lang.Name = "None";
                lang.Extension = ".txt;";
                lang.Type = "Miscellaneous";
            }
            rec.Language = lang;
            // Tree icons are looked up by language name, so each language name needs a matching
            // image key.
            node.SelectedImageKey = lang.Name;
            node.ImageKey = lang.Name;

            Button tabButton = Tabs.AddTab("untitled", txt, buttonContextMenu);
            rec.setTabButton(ref tabButton);
            rec.Open = true;
            // A fresh document starts as saved because its content matches the baseline hash.
            rec.Saved = true;
            Records.Add(rec.ID, rec);

            Tabs.SelectTab((int)rec.TabButton.Tag);
            DisplayStats(rec);
            currentRecord = rec;
            txt.Focus();
            // The docs branch is expanded so the new node can be seen.
            if (treeProject.Nodes["docs"].IsExpanded == false)
            {
                treeProject.Nodes["docs"].Expand();
            }

        }

        /// <summary>
        /// Opens a file in one of three ways: it focuses the tab that already holds the file, loads
        /// the file into a blank current document, or creates a new document for it.
        /// </summary>
        private void OpenDoc(string file)
        {
            // throwTextChanged is held false while file text is loaded and set back to true when
            // either loading path finishes.
            throwTextChanged = false;
            bool found = false;
            foreach (Record a in Records.Values)
            {
                // When the exact path string is already open, its tab is brought forward and no
                // loading takes place.
                if (a.File == file)
                {
                    found = true;
                    // A closed record's button keeps a stale index, so its tab is re-created
                    // through OpenRecord; the text gate is opened again as on the other paths.
                    if (a.Open)
                        Tabs.SelectTab((int)a.TabButton.Tag);
                    else
                        OpenRecord(a.Node);
                    throwTextChanged = true;
                    break;
                }
            }

            if (currentRecord != null && currentRecord.Editor != null)
            {
                // A current document that is untitled, empty, saved and open is reused for the
                // file instead of leaving a blank tab behind; this path is skipped when the file
                // was found open.
                if (string.IsNullOrEmpty(currentRecord.Editor.Text) && currentRecord.File == "untitled" && currentRecord.Saved && !found && currentRecord.Open)
                {
                    Record rec = currentRecord;
                    Scintilla txt = rec.Editor;
                    txt.Tag = rec.ID;
                    string node = Path.GetFileName(file);

                    rec.File = file;
                    // The language comes from the file extension, and SetFileEncoding is given the
                    // file with DefaultEncoding, before the editor settings are applied.
                    rec.setLangFromExt();
                    rec.SetFileEncoding(file, DefaultEncoding);
                    rec.ApplyEditorSettings();

                    rec.Editor.ContextMenuStrip = contextMenuEditor;
                    // The file is decoded with the editor's Encoding property and read only after
                    // the encoding and editor settings are in place.
                    txt.Text = File.ReadAllText(file, txt.Encoding);
                    // The loaded text becomes the saved baseline, and emptying the undo buffer
                    // stops an undo from going back to the blank document.
                    rec.PreviousState = rec.CalculateHash();
                    rec.Editor.UndoRedo.EmptyUndoBuffer();

                    // The existing node and tab button are relabelled with the file name instead
                    // of being replaced.
                    rec.Node.Text = node;
                    rec.Node.Tag = rec.ID;
                    rec.Node.ImageKey = rec.Language.Name;
                    rec.Node.SelectedImageKey = rec.Language.Name;
                    rec.Node.ContextMenuStrip = menuNodes;
                    rec.TabButton.Text = node;

                    rec.Open = true;
                    rec.Saved = true;

                    DisplayStats(rec);

                    rec.Editor.Focus();
                    // The line-number margin is sized to the line count. For 1234 lines the width
                    // is that of "1234" in the editor font plus (Zoom + 1) * 5 pixels, so 5 extra
                    // pixels at zoom 0 and 15 at zoom 2.
                    if (Properties.Settings.Default.LineNumbers)
                    {
                        int rowscount = txt.Lines.Count;
                        Size fsize = TextRenderer.MeasureText(rowscount.ToString(), txt.Font);
                        int width = fsize.Width + (txt.Zoom + 1) * 5;
                        txt.Margins[0].Width = width;
                    }

                    // Names are compared in lower case, and only ALGOL and COBOL documents pass
                    // the lexer's stream comment prefix and suffix to findComments.
                    switch (rec.Language.Name.ToLower())
                    {
                        case "algol":
                        case "cobol":
                            findComments(rec.Editor.Lexing.StreamCommentPrefix, rec.Editor.Lexing.StreamCommentSufix, rec);
                            break;
                        default:
                            break;
                    }
                    UpdateStatusWindow("File " + file + " opened." + nl);
                    throwTextChanged = true;
                    if (treeProject.Nodes["docs"].IsExpanded == false)
                    {
                        treeProject.Nodes["docs"].Expand();
                    }
                    // Returning here skips the new-document path below.
                    return;
                }
            }

            if (!found)
            {
                // A new document gets the same editor handlers as AddDoc, but only after its text
                // is loaded, so setting Text does not raise this document's handlers during
                // loading.
                Record rec = new Record();
                Scintilla txt = new Scintilla();
                txt.Tag = rec.ID;
                txt.Height = Tabs.ContentHeight;
                txt.Width = Tabs.Width;

                string node = Path.GetFileName(file);

                rec.File = file;
                rec.setLangFromExt();
                // setEditor comes before the encoding and editor settings calls, in the same order
                // as AddDoc.
                rec.setEditor(ref txt);
                rec.SetFileEncoding(file, DefaultEncoding);
                rec.ApplyEditorSettings();

                rec.Editor.ContextMenuStrip = this.contextMenuEditor;
                txt.Text = File.ReadAllText(file, txt.Encoding);
                rec.PreviousState = rec.CalculateHash();
                rec.Editor.UndoRedo.EmptyUndoBuffer();

                txt.ZoomChanged += new EventHandler(txt_ZoomChanged);
                txt.TextChanged += new EventHandler(txt_TextChanged);
                txt.CharAdded += new EventHandler<ScintillaNET.CharAddedEventArgs>(txt_CharAdded);
                txt.KeyDown += new KeyEventHandler(txt_KeyDown);
                txt.SelectionChanged += new EventHandler(txt_SelectionChanged);
                txt.DragEnter += new DragEventHandler(txt_DragEnter);
                txt.DragDrop += new DragEventHandler(txt_DragDrop);

                TreeNode subnode = new TreeNode(node);
                subnode.Tag = rec.ID;
                subnode.ImageKey = rec.Language.Name;
                subnode.SelectedImageKey = rec.Language.Name;
                subnode.ContextMenuStrip = menuNodes;
                treeProject.Nodes[0].Nodes.Add(subnode);
                rec.setNode(ref subnode);

                // Tabs.AddTab returns the new button, which the record keeps so it can select its
                // tab later.
                Button tabButton = Tabs.AddTab(node, txt, buttonContextMenu);
                rec.setTabButton(ref tabButton);
                rec.Open = true;
                rec.Saved = true;
                // Adding the record to Records under its ID is what lets OpenRecord resolve the
                // node's Tag later.
                Records.Add(rec.ID, rec);

                Tabs.SelectTab((int)rec.TabButton.Tag);
                currentRecord = rec;
                DisplayStats(rec);
                rec.Editor.Focus();
                if (Properties.Settings.Default.LineNumbers)
                {
                    int rowscount = txt.Lines.Count;
                    Size fsize = TextRenderer.MeasureText(rowscount.ToString(), txt.Font);
                    int width = fsize.Width + (txt.Zoom + 1) * 5;
                    txt.Margins[0].Width = width;
                }

                switch (rec.Language.Name.ToLower())
                {
                    case "algol":
                    case "cobol":
                        findComments(rec.Editor.Lexing.StreamCommentPrefix, rec.Editor.Lexing.StreamCommentSufix, rec);
                        break;
                    default:
                        break;
                }
                UpdateStatusWindow("File " + file + " opened." + nl);
                throwTextChanged = true;
                if (treeProject.Nodes["docs"].IsExpanded == false)
                {
                    treeProject.Nodes["docs"].Expand();
                }
            }
        }

        /// <summary>
        /// Saves the current document and logs the result; currentRecord has to be set.
        /// </summary>
        private void Save_Click(object sender, EventArgs e)
        {
            if (currentRecord.Save())
            {
                UpdateStatusWindow("File " + currentRecord.File + " saved successfully." + nl, SuccessColor);
                // After a successful save the status labels are refreshed from the record.
                DisplayStats(currentRecord);
            }
            else
            {
                if (currentRecord.ErrorMessage != "Save Canceled")
                    UpdateStatusWindow("Error Saving " + currentRecord.File + " : " + currentRecord.ErrorMessage + nl, ErrorColor);
            }
        }

        /// <summary>
        /// Fills the status bar labels from a record's editor and its encoding and language.
        /// </summary>
        private void DisplayStats(Record rec)
        {
            lblColumn.Text = "Column: " + rec.Editor.GetColumn(rec.Editor.CurrentPos).ToString();
            // Scintilla line numbers start at 0, so 1 is added: the caret on the first of 40 lines
            // shows "Line: 1/40".
            lblLine.Text = "Line: " + (rec.Editor.Lines.Current.Number + 1) + "/" + rec.Editor.Lines.Count;
            lblSel.Text = "Sel: " + rec.Editor.Selection.Length.ToString();
            lblEncode.Text = "Encoding: " + rec.Encoding.EncodingName;
            lblFType.Text = "Filetype: " + rec.Language.Name;
            // Read-only takes priority over overtype when the mode label is chosen.
            if (rec.Editor.IsReadOnly)
            {
                lblMode.Text = "RO";
            }
            else if (rec.Editor.OverType)
            {
                lblMode.Text = "OVR";
            }
            else
            {
                lblMode.Text = "INS";
            }
        }

        /// <summary>
        /// Swaps the tabs and the project pane between the two sides of the vertical split and
        /// toggles layoutSwitched.
        /// </summary>
        private void SwitchLayout()
        {
            // Each side's collapsed flag goes with its pane. Both panes show while the splitter
            // is mirrored, so each control keeps its width on its new side: with a width of 1000
            // and the splitter at 250, it moves to 750.
            bool panel1Collapsed = splitContainerVert.Panel1Collapsed;
            bool panel2Collapsed = splitContainerVert.Panel2Collapsed;
            splitContainerVert.Panel1Collapsed = splitContainerVert.Panel2Collapsed = false;
            splitContainerVert.SplitterDistance = (splitContainerVert.Width - splitContainerVert.SplitterDistance);
            splitContainerVert.Panel1Collapsed = panel2Collapsed;
            splitContainerVert.Panel2Collapsed = panel1Collapsed;
            // move controls to correct panels
            if (layoutSwitched) // if they are switched, switch them back
            {
                // Adding a control to another panel takes it out of its current parent, so these
                // calls move the controls rather than copy them.
                splitContainerVert.Panel1.Controls.Add(Tabs);
                Tabs.Width = splitContainerVert.Panel1.Width;
                splitContainerVert.Panel2.Controls.Add(splitContainerProject);

                // The project window menu check follows whether the panel now holding the project
                // pane is collapsed.
                if (splitContainerVert.Panel2Collapsed)
                {
                    projectWindowToolStripMenuItem.Checked = false;
                }
                else
                {
                    projectWindowToolStripMenuItem.Checked = true;
                }
            }
            else // .. otherwise switch them
            {
                splitContainerVert.Panel1.Controls.Add(splitContainerProject);
                splitContainerVert.Panel2.Controls.Add(Tabs);
                Tabs.Width = splitContainerVert.Panel2.Width;

                if (splitContainerVert.Panel1Collapsed)
                {
                    projectWindowToolStripMenuItem.Checked = false;
                }
                else
                {
                    projectWindowToolStripMenuItem.Checked = true;
                }
            }

            // Every editor is recolorized after the controls move between panels.
            foreach (Record rec in Records.Values)
            {
                rec.Editor.Lexing.Colorize();
            }

            layoutSwitched = !layoutSwitched; // update marker
            Properties.Settings.Default.SwapMainLayout = layoutSwitched; // update settings
            // The project pane's inner splitter is reset to 24 pixels on every switch.
            splitContainerProject.SplitterDistance = 24;

            if (currentRecord != null)
            {
                currentRecord.Editor.Focus();
            }
        }

        /// <summary>
        /// Brings a document to the front from its tree node, and re-creates its tab first if the
        /// document was closed.
        /// </summary>
        private void OpenRecord(TreeNode node)
        {
            // The node Tag has to be a record ID present in Records; for any other node this
            // lookup throws.
            Record current = Records[(int)node.Tag];

            if (!current.Open)
            {
                // A closed record keeps its editor, so only a tab is re-created. The label comes
                // from the node text when the record has no button yet.
                Button tabButton;
                if (current.TabButton == null)
                {
                    tabButton = Tabs.AddTab(current.Node.Text, current.Editor, buttonContextMenu);
                }
                else
                {
                    tabButton = Tabs.AddTab(current.TabButton.Text, current.Editor, buttonContextMenu);
                }
                // AddTab returns the new button, wherever NewTabPlacement put it.
                current.setTabButton(ref tabButton);
                // The count is taken before this record is marked open, so zero means no document
                // was open, and the document menus are enabled again.
                if (OpenRecordCount() == 0)
                {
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

                current.Open = true;
                // The reopened editor is recolorized as its tab comes back.
                current.Editor.Lexing.Colorize();
                Tabs.SelectTab((int)current.TabButton.Tag);
            }
            else
            {
                // With tabs shown, clicking the button runs its own click handling; with them
                // hidden, the tab is selected directly.
                if (Properties.Settings.Default.ShowTabs)
                {
                    current.TabButton.PerformClick();
                }
                else
                {
                    Tabs.SelectTab((int)current.TabButton.Tag);
                }
            }
            currentRecord = current;
            DisplayStats(current);
            current.Editor.Focus();

            // If the text no longer matches the baseline hash, the record is flagged unsaved even
            // if Saved was still true.
            if (current.PreviousState != current.CalculateHash())
            {
                currentRecord.Saved = false;
            }
        }

        /// <summary>
        /// Appends coloured text to the status log, switching to its tab first when
        /// AutoSwitchMsgWin is on.
        /// </summary>
        public void UpdateStatusWindow(string text, Color color)
        {
            if (Properties.Settings.Default.AutoSwitchMsgWin && tabControlStat.SelectedIndex != 0)
            {
                tabControlStat.SelectedIndex = 0;
            }
            // The caret is moved to the end with no selection so the colour applies only to the
            // added text; afterwards the colour is reset to the box's ForeColor.
            txtStatus.SelectionStart = txtStatus.TextLength;
            txtStatus.SelectionLength = 0;

            txtStatus.SelectionColor = color;
            txtStatus.AppendText(text);
            txtStatus.SelectionColor = txtStatus.ForeColor;
            txtStatus.SelectionStart = txtStatus.Text.Length;
            txtStatus.ScrollToCaret();
        }

        /// <summary>
        /// Same as the coloured overload but without setting any colour.
        /// </summary>
        public void UpdateStatusWindow(string text)
        {

            if (Properties.Settings.Default.AutoSwitchMsgWin && tabControlStat.SelectedIndex != 0)
            {
                tabControlStat.SelectedIndex = 0;
            }

            txtStatus.AppendText(text);
            txtStatus.SelectionStart = txtStatus.Text.Length;
            txtStatus.ScrollToCaret();
        }

        /// <summary>
        /// Adds a coloured compiler message with a source location; unlike the two-argument
        /// overload, it never switches tabs.
        /// </summary>
        public void UpdateCompileWindow(string text, Color color, int line, Record rec)
        {
            ListViewItem node = new ListViewItem(text);
            if (line != 0)
            {
                node.Tag = line + "^" + rec.GetHashCode();
            }
            node.ForeColor = color;
            listCompile.Items.Add(node);
            // EnsureVisible scrolls the list to the newest message.
            listCompile.Items[listCompile.Items.Count - 1].EnsureVisible();
        }

        public void UpdateCompileWindow(string text, Color color)
        {
            if (Properties.Settings.Default.AutoSwitchMsgWin && tabControlStat.SelectedIndex != 1)
            {
                tabControlStat.SelectedIndex = 1;
            }
            ListViewItem node = new ListViewItem(text);
            node.ForeColor = color;
            listCompile.Items.Add(node);
            listCompile.Items[listCompile.Items.Count - 1].EnsureVisible();
        }

        /// <summary>
        /// Adds an uncoloured message without switching tabs.
        /// </summary>
        public void UpdateCompileWindow(string text)
        {
            ListViewItem node = new ListViewItem(text);
            listCompile.Items.Add(node);
            listCompile.Items[listCompile.Items.Count - 1].EnsureVisible();
        }

        /// <summary>
        /// Beeps when a key is typed into a read-only editor, and sets the insert or overtype label
        /// when Insert is pressed.
        /// </summary>
        private void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (((Scintilla)sender).IsReadOnly)
            {
                // Only keys pressed without Alt, Ctrl or Shift can beep, and navigation keys,
                // NumLock and the left Windows key never do; Next and Prior are Page Down and Page
                // Up.
                if (!e.Alt && !e.Control && !e.Shift)
                {
                    if (e.KeyCode != Keys.NumLock && e.KeyCode != Keys.Next && e.KeyCode != Keys.Prior && e.KeyCode != Keys.Home && e.KeyCode != Keys.End && e.KeyCode != Keys.LWin && e.KeyCode != Keys.Left && e.KeyCode != Keys.Right && e.KeyCode != Keys.Up && e.KeyCode != Keys.Down)
                    {
                        System.Media.SystemSounds.Asterisk.Play();
                    }
                }
            }

            if (e.KeyCode == Keys.Insert)
            {
                // The label is set to the opposite of the current OverType value, which is the
                // mode the Insert key switches to.
                if (((Scintilla)sender).OverType)
                {
                    lblMode.Text = "INS";
                }
                else
                {
                    lblMode.Text = "OVR";
                }

            }
        }

        /// <summary>
        /// Refreshes the caret and selection labels. It reads from currentRecord rather than from
        /// the sender and leaves encoding, filetype and mode to DisplayStats.
        /// </summary>
        private void txt_SelectionChanged(object sender, EventArgs e)
        {
            lblColumn.Text = "Column: " + currentRecord.Editor.GetColumn(currentRecord.Editor.CurrentPos).ToString();
            lblLine.Text = "Line: " + (currentRecord.Editor.Lines.Current.Number + 1) + "/" + currentRecord.Editor.Lines.Count;
            lblSel.Text = "Sel: " + currentRecord.Editor.Selection.Length.ToString();
        }
    }
}
