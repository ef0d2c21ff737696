/*
 * Manages the main form's editor documents. It creates blank or file-backed documents, tracks
 * unsaved state, switches and closes tabs, and writes to the status and compile panes. Each
 * document is a Record stored in Records under its ID. That ID goes into the Tag of its Scintilla
 * editor, its tab split button and its project tree node, so handlers find the Record through a
 * Tag. currentRecord holds the active document; setSelected sets it and DisplayStats shows it in
 * the status labels. Unsaved state comes from comparing the editor text with PreviousState, and
 * throwTextChanged turns that comparison off while a file loads.
 */
namespace EMPU
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Media;
    using System.Text;
    using System.Windows.Forms;
    using System.Threading;
    using System.Drawing;
    using System.Drawing.Text;

    public partial class frmMain : Form
    {
        /// <summary>
        /// Builds an untitled document with the configured new-document line ending, encoding and
        /// language, wires its editor and tab, and makes it the active document.
        /// </summary>
        private void AddDoc()
        {
            Record r = new Record();
            ScintillaNET.Scintilla txtContent = new ScintillaNET.Scintilla();
            LanguageInfo fileInfo = new LanguageInfo();
            ToolStripSplitButton toolButton = new ToolStripSplitButton("untitled");
            TreeNode treeNode = new TreeNode("untitled", 1, 1);

            // The shared ID in all three Tags is how later handlers map an editor, a tab or a tree
            // node back to its Record in Records.
            txtContent.Tag = r.ID;
            toolButton.Tag = r.ID;
            treeNode.Tag = r.ID;

            // Document Settings
            txtContent.Height = panelMain.Height;
            txtContent.Width = panelMain.Width;
            // OpenDoc attaches the same set of handlers, so a handler added only here would work
            // for new documents but not for opened files.
            txtContent.ZoomChanged += new EventHandler(txt_ZoomChanged);
            txtContent.TextChanged += new EventHandler(txt_TextChanged);
            txtContent.StyleNeeded += new EventHandler<ScintillaNET.StyleNeededEventArgs>(txt_StyleNeeded);
            txtContent.CharAdded += new EventHandler<ScintillaNET.CharAddedEventArgs>(txt_CharAdded);
            txtContent.KeyDown += new KeyEventHandler(txt_KeyDown);
            txtContent.SelectionChanged += new EventHandler(txt_SelectionChanged);
            txtContent.DragEnter += new DragEventHandler(txt_DragEnter);
            txtContent.DragDrop += new DragEventHandler(txt_DragDrop);

            // Apply New Document Options
            switch (Properties.Settings.Default.NewDocEOL)
            {
                // NewDocEOL values 0, 1 and 2 pick CRLF, CR and LF. Any other value matches no
                // case and leaves the editor's own default line ending.
                case 0:
                    txtContent.EndOfLine.Mode = ScintillaNET.EndOfLineMode.Crlf;
                    break;

                case 1:
                    txtContent.EndOfLine.Mode = ScintillaNET.EndOfLineMode.CR;

                    break;

                case 2:
                    txtContent.EndOfLine.Mode = ScintillaNET.EndOfLineMode.LF;
                    break;
            }
            // The editor code page and the Record encoding both come from DefaultNewEncoding, so
            // the new document starts with one consistent encoding.
            txtContent.NativeInterface.SetCodePage(DefaultNewEncoding.CodePage);
            r.Encoding = DefaultNewEncoding;
            r.setEditor(ref txtContent);
            r.ApplyEditorSettings();
            treeNode.ContextMenuStrip = menuNodes;
            // Every document node is added under the tree's first top-level node.
            treeProject.Nodes[0].Nodes.Add(treeNode);
            r.File = "untitled";
            r.setNode(ref treeNode);

            fileInfo.SetLanguageByName(Properties.Settings.Default.NewDocLangName);
            // An empty Name after the lookup is treated as no match, and the document falls back
            // to a plain-text language of type Miscellaneous.
            if (fileInfo.Name == "")
            {
                fileInfo.Name = "None";
                fileInfo.Extension = ".txt;";
                fileInfo.Type = "Miscellaneous";
            }

            r.Language = fileInfo;
            treeNode.SelectedImageKey = fileInfo.Name;
            treeNode.ImageKey = fileInfo.Name;

            // CLOSE BUTTON DROPDOWN SETTINGS
            toolButton.DropDownItems.Add("&Save");
            // Handlers are wired by fixed index, so the items must keep this order: 0 Save, 1
            // Close, 2 Close All, 3 Close All But This, 4 the "-" entry with no handler, 5 Copy
            // Full Path, 6 Open Location. Inserting an item shifts every later index.
            toolButton.DropDownItems[0].Image = Properties.Resources.save_16;
            toolButton.DropDownItems[0].Click += new EventHandler(Save_Click);
            toolButton.DropDownItems.Add("&Close");
            toolButton.DropDownItems[1].Click += new EventHandler(Close_Click);
            toolButton.DropDownItems.Add("Close &All Documents");
            toolButton.DropDownItems[2].Click += new EventHandler(CloseAll_Click);
            toolButton.DropDownItems.Add("Close All &But This");
            toolButton.DropDownItems[3].Click += new EventHandler(CloseAllBut_Click);
            toolButton.DropDownItems.Add("-");
            toolButton.DropDownItems.Add("Copy Full &Path");
            toolButton.DropDownItems[5].Click += new EventHandler(CopyPath_Click);
            toolButton.DropDownItems.Add("&Open Location");
            toolButton.DropDownItems[6].Click += new EventHandler(OpenLocation_Click);
            toolButton.MouseEnter += new EventHandler(btn_MouseEnter);
            toolButton.MouseLeave += new EventHandler(btn_MouseLeave);
            toolButton.DropDownClosed += new EventHandler(btn_DropDownClosed);

            // NewTabPlace 1 puts the tab first, and 2 puts it right after the active tab, or at
            // the end when no document is active. Any other value appends it. For example, with
            // the active tab at index 2, case 2 inserts the new tab at index 3.
            switch (Properties.Settings.Default.NewTabPlace)
            {
                default:
                    toolStripTabs.Items.Add(toolButton);
                    break;

                case 1:
                    toolStripTabs.Items.Insert(0, toolButton);
                    break;

                case 2:
                    int index = currentRecord == null ? this.toolStripTabs.Items.Count : this.toolStripTabs.Items.IndexOf(currentRecord.ToolButton) + 1;
                    this.toolStripTabs.Items.Insert(index, toolButton);
                    break;
            }

            r.setToolButton(ref toolButton);
            panelMain.Controls.Add(txtContent);
            txtContent.BringToFront();
            r.Open = true;
            r.Saved = true;
            // Records.Add must come before setSelected, which looks the Record up by the button's
            // Tag. A duplicate ID would throw here.
            Records.Add(r.ID, r);

            // setSelected first clears the previous active tab's highlight through the old
            // currentRecord, then reassigns currentRecord itself, so the assignment below repeats
            // that value.
            setSelected(r.ToolButton);
            DisplayStats(r);
            currentRecord = r;
            txtContent.Focus();
        }
        /// <summary>
        /// Loads a file into a new document, choosing the encoding from its byte order mark, and
        /// makes that document the active one.
        /// </summary>
        private void OpenDoc(string file)
        {
            // Turned off so that filling the editor is not counted as an edit; it is turned back
            // on at the end.
            throwTextChanged = false;
            Record r = new Record();
            ScintillaNET.Scintilla txtContent = new ScintillaNET.Scintilla();

            // Document Settings
            txtContent.Tag = r.ID;
            txtContent.Height = panelMain.Height;
            txtContent.Width = panelMain.Width;
            string filename = Path.GetFileName(file);
            r.File = file;

            // The language comes from the file extension and supplies the tree node's image key
            // below.
            r.setLangFromExt();
            // Only the first four bytes are read, to look for a byte order mark. The stream is
            // closed before File.ReadAllText reads the whole file.
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            byte[] bomChecker;

            if (fs.CanSeek)
            {
                bomChecker = new byte[4];
                fs.Read(bomChecker, 0, 4);
                // The marks are tested in this order: EF BB BF gives UTF-8, FF FE little-endian
                // UTF-16, FE FF big-endian UTF-16, and 00 00 FE FF big-endian UTF-32. Anything
                // else is treated as UTF-8.
                if (bomChecker[0] == 0xef && bomChecker[1] == 0xbb && bomChecker[2] == 0xbf)
                {
                    r.Encoding = Encoding.UTF8;
                    txtContent.Encoding = Encoding.UTF8;
                }
                else if (bomChecker[0] == 0xff && bomChecker[1] == 0xfe)
                {
                    r.Encoding = Encoding.Unicode;
                    txtContent.Encoding = Encoding.Unicode;
                }
                else if (bomChecker[0] == 0xfe && bomChecker[1] == 0xff)
                {
                    r.Encoding = Encoding.BigEndianUnicode;
                    // For big-endian UTF-16 and UTF-32, the editor's code page is set directly to
                    // match, whereas the UTF-8 and little-endian branches set the editor's
                    // Encoding property.
                    txtContent.NativeInterface.SetCodePage(1201);
                }
                else if (bomChecker[0] == 0x00 && bomChecker[1] == 0x00 && bomChecker[2] == 0xfe && bomChecker[3] == 0xff)
                {
                    r.Encoding = new UTF32Encoding(true, true);
                    txtContent.NativeInterface.SetCodePage(12001);
                }
                else
                {
                    // Without a mark, the Record keeps a UTF-8 encoding that emits no preamble,
                    // while the editor uses the standard UTF-8 object.
                    r.Encoding = new UTF8Encoding(false);
                    txtContent.Encoding = Encoding.UTF8;
                }
            }
            else
            {
                // A stream that cannot seek skips the mark check and uses DefaultEncoding for both
                // the Record and the editor code page.
                r.Encoding = DefaultEncoding;
                txtContent.NativeInterface.SetCodePage(DefaultEncoding.CodePage);
            }

            fs.Close();

            // The text is decoded with the encoding chosen above, and PreviousState keeps it as
            // the baseline for the modified checks.
            txtContent.Text = File.ReadAllText(file, r.Encoding);
            r.PreviousState = txtContent.Text;

            // The handlers are attached only after the text is loaded, so the load raises none of
            // them.
            txtContent.ZoomChanged += new EventHandler(txt_ZoomChanged);
            txtContent.TextChanged += new EventHandler(txt_TextChanged);
            txtContent.CharAdded += new EventHandler<ScintillaNET.CharAddedEventArgs>(txt_CharAdded);
            txtContent.StyleNeeded += new EventHandler<ScintillaNET.StyleNeededEventArgs>(txt_StyleNeeded);
            txtContent.KeyDown += new KeyEventHandler(txt_KeyDown);
            txtContent.SelectionChanged += new EventHandler(txt_SelectionChanged);
            txtContent.DragEnter += new DragEventHandler(txt_DragEnter);
            txtContent.DragDrop += new DragEventHandler(txt_DragDrop);

            r.setEditor(ref txtContent);
            r.ApplyEditorSettings();

            // The node and the tab show only the file name, while Record.File keeps the full path.
            TreeNode f = new TreeNode(filename);
            f.Tag = r.ID;
            f.ImageKey = r.Language.Name;
            f.SelectedImageKey = r.Language.Name;
            f.ContextMenuStrip = menuNodes;

            treeProject.Nodes[0].Nodes.Add(f);
            r.setNode(ref f);

            // Uses the same item order and index-based wiring as AddDoc.
            ToolStripSplitButton btn = new ToolStripSplitButton(filename);
            btn.Tag = r.ID;
            btn.DropDownItems.Add("&Save");
            btn.DropDownItems[0].Image = Properties.Resources.save_16;
            btn.DropDownItems[0].Click += new EventHandler(Save_Click);
            btn.DropDownItems.Add("&Close");
            btn.DropDownItems[1].Click += new EventHandler(Close_Click);
            btn.DropDownItems.Add("Close &All Documents");
            btn.DropDownItems[2].Click += new EventHandler(CloseAll_Click);
            btn.DropDownItems.Add("Close All &But This");
            btn.DropDownItems[3].Click += new EventHandler(CloseAllBut_Click);
            btn.DropDownItems.Add("-");
            btn.DropDownItems.Add("Copy Full &Path");
            btn.DropDownItems[5].Click += new EventHandler(CopyPath_Click);
            btn.DropDownItems.Add("&Open Location");
            btn.DropDownItems[6].Click += new EventHandler(OpenLocation_Click);
            btn.MouseEnter += new EventHandler(btn_MouseEnter);
            btn.MouseLeave += new EventHandler(btn_MouseLeave);
            btn.DropDownClosed += new EventHandler(btn_DropDownClosed);

            // Uses the same placement rules as AddDoc.
            switch (Properties.Settings.Default.NewTabPlace)
            {
                default:
                    toolStripTabs.Items.Add(btn);
                    break;

                case 1:
                    toolStripTabs.Items.Insert(0, btn);
                    break;

                case 2:
                    int index = currentRecord == null ? this.toolStripTabs.Items.Count : this.toolStripTabs.Items.IndexOf(currentRecord.ToolButton) + 1;
                    this.toolStripTabs.Items.Insert(index, btn);
                    break;
            }

            r.setToolButton(ref btn);
            panelMain.Controls.Add(txtContent);
            txtContent.BringToFront();
            r.Open = true;
            r.Saved = true;
            Records.Add(r.ID, r);
            setSelected(r.ToolButton);
            currentRecord = r;
            DisplayStats(r);
            r.Editor.Focus();
            // TextChanged did not run for the loaded text, so the line-number margin is sized
            // here. The width is the rendered width of the line count's digits plus (Zoom + 1) * 5
            // pixels; for 120 lines at zoom 2, that is the width of "120" plus 15.
            if (Properties.Settings.Default.LineNumbers)
            {
                int width = TextRenderer.MeasureText(txtContent.Lines.Count.ToString(), txtContent.Font).Width + ((txtContent.Zoom + 1) * 5);
                txtContent.Margins[0].Width = width;
            }
            UpdateStatusWindow("File " + file + " opened." + nl);
            throwTextChanged = true;
            // Clearing the undo buffer keeps the user from undoing the load back to an empty
            // editor.
            currentRecord.Editor.UndoRedo.EmptyUndoBuffer();
        }

        // -- SAVING -- //
        void Save_Click(object sender, EventArgs e)
        {
            // The sender is a dropdown item; its OwnerItem is the tab's split button, whose Tag
            // holds the Record ID.
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            Record r = Records[(int)item.OwnerItem.Tag];
            if (r.Save())
            {
                UpdateStatusWindow("File " + r.File + " saved successfully." + nl, SuccessColor);
                DisplayStats(currentRecord);
            }
            else
            {
                // A failed save whose ErrorMessage is "Save Canceled" is treated as the user
                // backing out and is not reported.
                if (r.ErrorMessage != "Save Canceled")
                {
                    UpdateStatusWindow("Error Saving " + r.File + " : " + r.ErrorMessage + nl, ErrorColor);
                }
            }
        }
        /// <summary>
        /// Fills the status bar from a Record: caret column, current line out of the total,
        /// selection length, encoding, language and edit mode.
        /// </summary>
        private void DisplayStats(Record rec)
        {
            lblColumn.Text = "Column: " + rec.Editor.GetColumn(rec.Editor.CurrentPos);
            // The editor numbers lines from 0, so a caret on the first of 40 lines reads "Line:
            // 1/40".
            lblLine.Text = "Line: " + (rec.Editor.Lines.Current.Number + 1) + "/" + rec.Editor.Lines.Count;
            lblSel.Text = "Sel: " + rec.Editor.Selection.Length;
            lblEncode.Text = "Encoding: " + rec.Encoding.EncodingName;
            lblFType.Text = "Filetype: " + rec.Language.Name;
            // Read-only takes precedence over overtype, so a read-only editor shows RO whatever
            // its OverType value.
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

        // -- LAYOUT -- //
        void SwitchLayout()
        {
            // layoutSwitched being true means the project pane sits in the left panel. This branch
            // moves the editor and tabs back to the left and the project pane to the right; the
            // other branch does the reverse.
            if (layoutSwitched)
            {
                splitContainerVert.Panel1.Controls.Add(panelMain);
                splitContainerVert.Panel1.Controls.Add(toolStripTabs);
                panelMain.Width = splitContainerVert.Panel1.Width;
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
            else
            {
                splitContainerVert.Panel1.Controls.Add(splitContainerProject);
                splitContainerVert.Panel2.Controls.Add(panelMain);
                panelMain.Width = splitContainerVert.Panel2.Width;
                splitContainerVert.Panel2.Controls.Add(toolStripTabs);
                if (splitContainerVert.Panel1Collapsed)
                {
                    projectWindowToolStripMenuItem.Checked = false;
                }
                else
                {
                    projectWindowToolStripMenuItem.Checked = true;
                }
            }

            // Re-Draw the editors.
            foreach (Record r in Records.Values)
            {
                r.Editor.Lexing.Colorize();
            }

            // The flipped flag is stored in the SwapMainLayout setting.
            layoutSwitched = !layoutSwitched;
            Properties.Settings.Default.SwapMainLayout = layoutSwitched;
            // Mirroring the splitter keeps each pane's width after the swap. In a container 1000
            // pixels wide with the splitter at 250, the splitter moves to 750.
            splitContainerVert.SplitterDistance = splitContainerVert.Width - splitContainerVert.SplitterDistance;
            splitContainerProject.SplitterDistance = 18;

            if (currentRecord != null)
            {
                currentRecord.Editor.Focus();
            }
        }

        // -- RECORD -- //
        void OpenRecord(TreeNode n)
        {
            // Activates the document of a project tree node. A closed document gets its editor and
            // tab added back; an open one has its tab clicked.
            Record r = Records[(int)n.Tag];

            if (!r.Open)
            {
                panelMain.Controls.Add(r.Editor);
                // Follows the same NewTabPlace rules as a new document, except that case 2 reads
                // the active tab's position directly.
                switch (Properties.Settings.Default.NewTabPlace)
                {
                    default:
                        toolStripTabs.Items.Add(r.ToolButton);
                        break;

                    case 1:
                        toolStripTabs.Items.Insert(0, r.ToolButton);
                        break;
    
                    case 2:
                        int index = this.toolStripTabs.Items.IndexOf(currentRecord.ToolButton) + 1;
                        this.toolStripTabs.Items.Insert(index, r.ToolButton);
                        break;
                }
                r.Editor.BringToFront();
                r.Open = true;
                // The editor is restyled after being added back to the panel.
                r.Editor.Lexing.Colorize();
            }
            else
            {
                r.ToolButton.PerformClick();
            }
            setSelected(r.ToolButton);
            currentRecord = r;
            DisplayStats(r);
            r.Editor.Focus();
            // Edits made before the document was closed remain in its editor. Comparing with
            // PreviousState restores the unsaved flag and the trailing asterisk, which is added
            // only if not already there.
            if (r.PreviousState != r.Editor.Text)
            {
                currentRecord.Saved = false;
                if (r.ToolButton.Text[currentRecord.ToolButton.Text.Length - 1] != '*')
                {
                    r.ToolButton.Text += "*";
                }
            }
        }

        // -- TOOL STRIP BUTTONS -- //
        private void setSelected(ToolStripSplitButton btn)
        {
            // The old active tab is unhighlighted before currentRecord changes below.
            if (currentRecord != null)
            {
                currentRecord.ToolButton.BackgroundImage = null;
                currentRecord.ToolButton.ForeColor = darkFont;
            }
            // The active tab gets a blue background. Its text is white unless its dropdown is
            // open, in which case it uses the dark font.
            btn.BackgroundImage = Properties.Resources.pixel;
            btn.BackgroundImageLayout = ImageLayout.None;
            btn.BackColor = Color.FromArgb(0, 122, 204);

            if (btn.DropDownButtonPressed)
            {
                btn.ForeColor = darkFont;
            }
            else
            {
                btn.ForeColor = Color.White;
            }
            // currentRecord is taken from the button's Tag, so the button's Record must already be
            // in Records.
            currentRecord = Records[(int)btn.Tag];

            currentRecord.Editor.BringToFront();
            currentRecord.Editor.Focus();

            // A tab on the overflow menu is moved back onto the visible strip. The overflow count
            // includes the tab itself: with 10 tabs of which 3 overflow, the tab is removed and
            // reinserted at index 9 - 3 = 6, ahead of the last three remaining tabs.
            if (currentRecord.ToolButton != null && currentRecord.ToolButton.IsOnOverflow)
            {
                int of = 0;
                for (int i = 0; i < toolStripTabs.Items.Count; i++)
                {
                    if (toolStripTabs.Items[i].IsOnOverflow)
                    {
                        of++;
                    }
                }
                this.toolStripTabs.Items.Remove(currentRecord.ToolButton);
                this.toolStripTabs.Items.Insert(toolStripTabs.Items.Count - of, currentRecord.ToolButton);

                // The overflow dropdown is closed because the chosen tab has left it.
                this.toolStripTabs.OverflowButton.DropDown.Close();

                currentRecord.ToolButton.Enabled = false;
                currentRecord.ToolButton.Enabled = true;
                currentRecord.ToolButton.ForeColor = Color.White;
            }

            DisplayStats(currentRecord);
        }

        // -- INTERFACE UPDATES -- //
        public void UpdateStatusWindow(string text, Color color)
        {
            // With AutoSwitchMsgWin on, the first status tab is brought to the front before the
            // message is written.
            if (Properties.Settings.Default.AutoSwitchMsgWin && tabControlStat.SelectedIndex != 0)
            {
                tabControlStat.SelectedIndex = 0;
            }
            // The caret moves to the end with an empty selection, so the color applies only to the
            // appended text. The color is then reset to the box's ForeColor so later plain appends
            // are not tinted.
            txtStatus.SelectionStart = txtStatus.TextLength;
            txtStatus.SelectionLength = 0;
            txtStatus.SelectionColor = color;
            txtStatus.AppendText(text);
            txtStatus.SelectionColor = txtStatus.ForeColor;
            txtStatus.SelectionStart = txtStatus.Text.Length;
            txtStatus.ScrollToCaret();
        }
        public void UpdateStatusWindow(string text)
        {
            if (Properties.Settings.Default.AutoSwitchMsgWin && tabControlStat.SelectedIndex != 0)
            {
                tabControlStat.SelectedIndex = 0;
            }
            txtStatus.AppendText(text);
            // Scrolling to the new end keeps the latest message in view.
            txtStatus.SelectionStart = txtStatus.Text.Length;
            txtStatus.ScrollToCaret();
        }
        public void UpdateCompileWindow(string text, Color color, int line, Record rec)
        {
            ListViewItem item = new ListViewItem(text);
            if(line != 0) {
                item.Tag = line + "^" + rec.GetHashCode();
            }
            item.ForeColor = color;
            listCompile.Items.Add(item);
            // The newest item is scrolled into view.
            listCompile.Items[listCompile.Items.Count - 1].EnsureVisible();
        }
        public void UpdateCompileWindow(string text, Color color)
        {
            ListViewItem item = new ListViewItem(text);
            item.ForeColor = color;
            listCompile.Items.Add(item);
            listCompile.Items[listCompile.Items.Count - 1].EnsureVisible();
        }
        public void UpdateCompileWindow(string text)
        {
            ListViewItem item = new ListViewItem(text);
            listCompile.Items.Add(item);
            listCompile.Items[listCompile.Items.Count - 1].EnsureVisible();
        }
        // -- EDITOR EVENTS -- //
        // == TextArea Events == //
        void txt_KeyDown(object sender, KeyEventArgs e)
        {
            if (((ScintillaNET.Scintilla)sender).IsReadOnly)
            {
                // In a read-only editor, a key pressed without Alt, Ctrl or Shift plays the
                // asterisk system sound. The exceptions are NumLock, the left Windows key, Page
                // Up/Down, Home/End and the arrows.
                if (!(e.Alt || e.Control
                 || e.Shift || e.KeyCode == Keys.NumLock
                 || e.KeyCode == Keys.Next
                 || e.KeyCode == Keys.Prior
                 || e.KeyCode == Keys.Home
                 || e.KeyCode == Keys.End
                 || e.KeyCode == Keys.LWin
                 || e.KeyCode == Keys.Left
                 || e.KeyCode == Keys.Right
                 || e.KeyCode == Keys.Up
                 || e.KeyCode == Keys.Down))
                    SystemSounds.Asterisk.Play();
            }

            // The label shows the opposite of the current OverType value, which is the mode the
            // Insert key switches to.
            if (e.KeyCode == Keys.Insert)
            {
                if (((ScintillaNET.Scintilla)sender).OverType)
                {
                    lblMode.Text = "INS";
                }
                else
                {
                    lblMode.Text = "OVR";
                }
            }
        }
        void txt_SelectionChanged(object sender, EventArgs e)
        {
            // Only the selection label is refreshed here; DisplayStats updates the other labels.
            lblSel.Text = "Sel: " + currentRecord.Editor.Selection.Length;
        }
        void txt_TextChanged(object sender, EventArgs e)
        {
            // throwTextChanged is false while OpenDoc loads a file, so the load never marks the
            // document as modified.
            if (throwTextChanged)
            {
                ScintillaNET.Scintilla editor = (ScintillaNET.Scintilla)sender;
                if (Properties.Settings.Default.LineNumbers)
                {
                    // The margin width uses the same formula as in OpenDoc: the rendered digit
                    // width of the line count plus (Zoom + 1) * 5.
                    int width = TextRenderer.MeasureText(editor.Lines.Count.ToString(), editor.Font).Width + ((editor.Zoom + 1) * 5);
                    editor.Margins[0].Width = width;
                }
                // The whole text is compared with PreviousState. Nothing here clears the asterisk
                // or sets Saved back to true, so typing and then undoing to the original text
                // leaves both in place.
                if (currentRecord.Editor.Text != currentRecord.PreviousState && currentRecord.ToolButton.Text[currentRecord.ToolButton.Text.Length - 1] != '*')
                {
                    currentRecord.ToolButton.Text += "*";
                }
                if (currentRecord.Editor.Text != currentRecord.PreviousState && currentRecord.Saved)
                {
                    currentRecord.Saved = false;
                }
            }
        }
        void txt_DragDrop(object sender, DragEventArgs e)
        {
            ScintillaNET.Scintilla txtContent = (ScintillaNET.Scintilla)sender;
            // The drop point arrives in screen coordinates; it is converted to client coordinates
            // and then to a text position.
            int position = txtContent.PositionFromPoint(txtContent.PointToClient(new Point(e.X, e.Y)).X, txtContent.PointToClient(new Point(e.X, e.Y)).Y);
            // Dropping the editor's own selection counts as a move, which deletes the selection
            // first. The exception is a KeyState of exactly 8 (Ctrl alone), which copies instead.
            if (e.KeyState != 8 && txtContent.Selection.Length > 0 && e.Data.GetData(DataFormats.Text).ToString() == txtContent.Selection.Text)
            {
                // Deleting the selection shifts later positions left by its length, clamped to the
                // selection start. With a selection at 10 of length 5, a drop at 20 becomes 15 and
                // a drop at 12 becomes 10.
                if (position > txtContent.Selection.Start)
                    position = Math.Max(txtContent.Selection.Start, position - txtContent.Selection.Length);
                txtContent.Text = txtContent.Text.Remove(txtContent.Selection.Start, txtContent.Selection.Length);
            }
            // Text from elsewhere, or a copy, is inserted at the drop position without removing
            // anything.
            txtContent.InsertText(position, e.Data.GetData(DataFormats.Text).ToString());
        }
        void txt_DragEnter(object sender, DragEventArgs e)
        {
            // Only text drops are accepted, and they are always shown as a copy.
            if (e.Data.GetDataPresent(DataFormats.Text))
                e.Effect = DragDropEffects.Copy;
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Shows the autocompletion list when the word ending at the caret has at least three
        /// characters and appears inside a longer list entry.
        /// </summary>
        void txt_CharAdded(object sender, ScintillaNET.CharAddedEventArgs e)
        {
            // Find the word start
            string currentWord = "";
            List<string> breakChars = new List<string>() { " ", "\t", currentRecord.Editor.EndOfLine.EolString };
            // Walks backwards from the character before the caret until it meets a space, a tab or
            // the end-of-line string, so the word is collected reversed; after "print" it holds
            // "tnirp".
            for (int i = currentRecord.Editor.CurrentPos - 1; i >= 0; i--)
            {
                if (breakChars.Contains(currentRecord.Editor.Text[i].ToString()))
                    break;
                else
                    currentWord += currentRecord.Editor.Text[i];
            }

            // Display the autocompletion list
            if (currentWord.Length > 2)
            {
                // Reversing again gives the word in reading order.
                char[] word_arr = currentWord.ToCharArray();
                Array.Reverse(word_arr);
                currentWord = new string(word_arr);

                // A match is an entry that contains the word without equaling it: "pri" matches
                // "printf" and also "sprintf". The list is shown on the first match and the loop
                // stops.
                for (int i = 0; i < currentRecord.Editor.AutoComplete.List.Count; i++)
                {
                    string word = currentRecord.Editor.AutoComplete.List[i];
                    if (!word.Equals(currentWord) && word.Contains(currentWord))
                    {
                        currentRecord.Editor.AutoComplete.Show();
                        return;
                    }
                }
            }
        }
        private void txt_StyleNeeded(object sender, ScintillaNET.StyleNeededEventArgs e)
        {
            StyleNeededContext context = new StyleNeededContext();
            context.StyleArgs = e;
            context.Owner = this;
            ScintillaNET.Scintilla s = (ScintillaNET.Scintilla)sender;

            // Only a Container lexer leaves styling to this code; with any other lexer the event
            // does nothing here.
            if (s.Lexing.Lexer == ScintillaNET.Lexer.Container)
            {
                // The scan state carries the comment prefix and suffix, the full editor text, and
                // whether the range starts inside a comment.
                CommentScanState state = new CommentScanState();
                state.prefix = s.Lexing.StreamCommentPrefix;
                state.suffix = s.Lexing.StreamCommentSufix;
                state.text = currentRecord.Editor.Text;

                // Hard code values for ease of use.
                state.STYLE_COMMENT = 14;

                state.start = 0;
                state.end = 0;
                // prevComment is judged by whether the style already at the range start equals the
                // comment style number set above.
                state.prevComment = currentRecord.Editor.NativeInterface.GetStyleAt(context.StyleArgs.Range.Start) == state.STYLE_COMMENT;

                ThreadStart ts = null;
                CommentStyler styler = new CommentStyler();
                styler.State = state;
                styler.Context = context;

                // Every position in the requested range is scanned in order by one shared styler,
                // whose Index the loop advances. The ThreadStart is created once and invoked
                // directly, so Scan runs synchronously on the UI thread and no thread is started.
                for (styler.Index = context.StyleArgs.Range.Start; styler.Index < context.StyleArgs.Range.End; styler.Index++)
                {
                    if (ts == null)
                    {
                        ts = new ThreadStart(styler.Scan);
                    }
                    ts();
                }
            }
        }
        void txt_ZoomChanged(object sender, EventArgs e)
        {
            // Zoom changes the rendered digit width, so the line-number margin is recomputed with
            // the same formula as in TextChanged.
            if (Properties.Settings.Default.LineNumbers)
            {
                ScintillaNET.Scintilla editor = (ScintillaNET.Scintilla)sender;
                int width = TextRenderer.MeasureText(editor.Lines.Count.ToString(), editor.Font).Width + ((editor.Zoom + 1) * 5);
                editor.Margins[0].Width = width;
            }
        }

        // == Toolbar Button Events == //
        void CloseAll_Click(object sender, EventArgs e)
        {
            // Each unsaved document gets a prompt. Yes saves and closes only if the save succeeds;
            // No closes without saving; Cancel keeps that document and moves on to the next.
            // Closed Records stay in Records with Open false.
            bool success;
            foreach (Record r in Records.Values)
            {
                success = false;
                if (!r.Saved)
                {
                    string text = "Save file " + r.ToolButton.Text + "?";
                    string caption = "Save File";
                    DialogResult dialogResult = MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.Yes)
                    {
                        if (r.Save())
                        {
                            success = true;
                        }
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        success = true;
                    }
                }
                else
                {
                    success = true;
                }
                if (success)
                {
                    r.Open = false;
                    this.toolStripTabs.Items.Remove(r.ToolButton);
                    panelMain.Controls.Remove(r.Editor);
                }
            }
        }
        void CloseAllBut_Click(object sender, EventArgs e)
        {
            // The kept tab is the owner of the clicked menu item; it is compared by reference with
            // each Record's tab.
            ToolStripSplitButton keep = (ToolStripSplitButton)((ToolStripMenuItem)sender).OwnerItem;

            bool success;
            foreach (Record r in Records.Values)
            {
                if (r.ToolButton != keep)
                {
                    success = false;
                    if (!r.Saved)
                    {
                        string text = "Save file " + r.ToolButton.Text + "?";
                        string caption = "Save File";
                        DialogResult dialogResult = MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.Yes)
                        {
                            if (r.Save())
                            {
                                success = true;
                            }
                        }
                        else if (dialogResult == DialogResult.No)
                        {
                            success = true;
                        }
                    }
                    else
                    {
                        success = true;
                    }
                    if (success)
                    {
                        r.Open = false;
                        this.toolStripTabs.Items.Remove(r.ToolButton);
                        panelMain.Controls.Remove(r.Editor);
                    }
                }
            }
        }
        void CopyPath_Click(object sender, EventArgs e)
        {
            // Copies the active document's full path to the clipboard.
            Clipboard.SetText(currentRecord.File);
        }
        void OpenLocation_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ToolStripSplitButton button = (ToolStripSplitButton)item.OwnerItem;
            int tabIndex = this.toolStripTabs.Items.IndexOf(button);
            Record r = Records[(int)button.Tag];

            if (File.Exists(r.File))
            {

                // Explorer's /select argument opens the containing folder with the file
                // highlighted. The path is quoted so that spaces in it survive.
                string argument = "/select, \"" + r.File + "\"";
                Process.Start("explorer.exe", argument);
            }
            else
            {
                UpdateStatusWindow("The specified file does not exist." + nl, ErrorColor);
            }
        }
        void Close_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            ToolStripSplitButton button = (ToolStripSplitButton)item.OwnerItem;
            // The index is taken before the tab is removed, so a neighbor can be picked
            // afterwards.
            int tabIndex = this.toolStripTabs.Items.IndexOf(button);
            Record r = Records[(int)button.Tag];
            bool success = true;

            // Cancel, or a failed save after Yes, keeps the document open; No closes it without
            // saving.
            if (!r.Saved)
            {
                string text = "Save file " + r.ToolButton.Text + "?";
                string caption = "Save File";
                DialogResult dialogResult = MessageBox.Show(text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dialogResult == DialogResult.Yes)
                {
                    if (!r.Save())
                    {
                        success = false;
                    }
                }
                else if (dialogResult == DialogResult.Cancel)
                {
                    success = false;
                }
            }

            if (success)
            {
                // Closing hides the editor and the tab but keeps the Record and its tree node, so
                // OpenRecord can bring the document back.
                r.Open = false;
                panelMain.Controls.Remove(r.Editor);
                toolStripTabs.Items.Remove(button);

                // The previous tab is selected, or the new first tab when the closed tab was
                // first. Closing index 3 selects index 2; closing index 0 selects the tab that was
                // at index 1. If no tab is left, nothing is selected.
                if (toolStripTabs.Items.Count > 0)
                {
                    if (tabIndex == 0)
                    {
                        setSelected((ToolStripSplitButton)toolStripTabs.Items[0]);
                    }
                    else
                    {
                        setSelected((ToolStripSplitButton)toolStripTabs.Items[(tabIndex - 1)]);
                    }
                }
            }
        }
        void btn_DropDownClosed(object sender, EventArgs e)
        {
            // After the dropdown closes, the active tab's text turns white, or dark if the pointer
            // is still over it.
            ToolStripSplitButton btn = ((ToolStripSplitButton)sender);
            if (currentRecord.ToolButton == btn)
            {
                btn.ForeColor = Color.White;
                if (btn.Selected)
                {
                    btn.ForeColor = darkFont;
                }
            }
        }
        void btn_MouseLeave(object sender, EventArgs e)
        {
            // On leave, the active tab returns to white text unless its dropdown is open; every
            // other tab gets the dark font.
            ToolStripSplitButton btn = ((ToolStripSplitButton)sender);
            if (currentRecord.ToolButton == btn && !btn.DropDownButtonPressed)
            {
                btn.ForeColor = Color.White;
            }
            else
            {
                btn.ForeColor = darkFont;
            }
        }
        void btn_MouseEnter(object sender, EventArgs e)
        {
            // Hovering switches any tab's text to the dark font; MouseLeave then chooses the color
            // again.
            ToolStripItem btn = ((ToolStripItem)sender);
            if (btn.ForeColor != darkFont)
            {
                btn.ForeColor = darkFont;
            }
        }
    }
}
