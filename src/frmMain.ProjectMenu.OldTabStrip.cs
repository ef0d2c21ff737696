/*
 * Menu, toolbar and tree handlers that act on the active record and the current project. The tree
 * keeps a "docs" root first and an optional "project" root second. Drag-and-drop and Add to
 * Project move nodes between these roots, and every move into the project goes through
 * ProMan.AddFile, whose returned path may carry a new name. OpenDragDoc is the shared loader: it
 * detects the encoding, builds the editor, node and tab button, and registers a closed, saved
 * record. Creating or opening a project first settles unsaved project state with the user.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using ScintillaNET;
using System.IO;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Text;

namespace EMPU
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Starts a build of the active record. An unnamed or unsaved file is saved first. The
        /// build runs only if the language has a build command and the record then reports Saved;
        /// otherwise the no-build-command message is shown. isCompiling is set before Build starts,
        /// and while it stays true, further clicks only report that a compile is in progress.
        /// </summary>
        private void buildToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (!isCompiling)
            {
                listCompile.Items.Clear();
                if (string.IsNullOrWhiteSpace(currentRecord.File) || !currentRecord.Saved)
                {
                    currentRecord.Save();
                }
                if (!string.IsNullOrWhiteSpace(currentRecord.Language.Build) && currentRecord.Saved)
                {
                    foreach (Line l in currentRecord.Editor.Lines)
                    {
                        // Indicator 0 is cleared on every line so marks from an earlier build do
                        // not remain.
                        l.Range.ClearIndicator(0);
                    }
                    isCompiling = true;
                    Build(currentRecord);                    
                }
                else
                {
                    UpdateStatusWindow("File " + Path.GetFileName(currentRecord.File) + " has no build command." + nl, ErrorColor);
                }
            }
            else
            {
                UpdateCompileWindow("Compilation already in progress.", ErrorColor);
            }
        }

        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(currentRecord.Language.Execute))
            {
                try
                {
                    string batFile = "@echo off\n";
                    string location = Path.GetDirectoryName(currentRecord.File) + "\\empu_run.bat";
                    if (!currentRecord.Language.Execute.Contains("%f"))
                    {
                        batFile += currentRecord.Language.Execute.Replace("%e", Path.GetFileNameWithoutExtension(currentRecord.File)) + "\npause\ndel %0\n\npause\n";
                    }
                    else
                    {
                        batFile = currentRecord.Language.Execute.Replace("%f", Path.GetFileName(currentRecord.File));
                    }
                    File.WriteAllText(location, batFile);
                    Process run = new Process();
                    run.StartInfo.FileName = location;
                    run.StartInfo.WorkingDirectory = Path.GetDirectoryName(currentRecord.File);
                    
                    run.Start();
                }
                catch (Exception ex)
                {
                    UpdateCompileWindow(ex.Message, ErrorColor);
                    Log.Write(ex.Message);
                }
            }
            else
            {
                UpdateStatusWindow("The current file has no execute command." + nl, ErrorColor);
            }
        }

        /// <summary>
        /// Toggles word wrap: Word becomes None, and any other mode becomes Word.
        /// </summary>
        private void lineWrappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (currentRecord.Editor.LineWrapping.Mode == LineWrappingMode.Word)
            {
                currentRecord.Editor.LineWrapping.Mode = LineWrappingMode.None;
            }
            else
            {
                currentRecord.Editor.LineWrapping.Mode = LineWrappingMode.Word;
            }
        }

        /// <summary>
        /// With no selection, the counts cover the whole document; otherwise they cover only the
        /// selection. Words are runs of \w characters, so "don't stop" counts as 3. Characters is
        /// the string length, line breaks included.
        /// </summary>
        private void wordCountToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string range = "Range: \t\t";
            string lines = "Lines: \t\t";
            string words = "Words: \t\t";
            string chars = "Characters: \t";
            if (currentRecord.Editor.Selection.Length == 0)
            {
                range += "Whole Document" + nl;
                lines += currentRecord.Editor.Lines.Count + nl;
                words += Regex.Matches(currentRecord.Editor.Text, "[\\w]+").Count + nl;
                chars += currentRecord.Editor.Text.Length + nl;
            }
            else
            {
                range += "Selection(" + currentRecord.Editor.Selection.Start + ", " + currentRecord.Editor.Selection.End + ")" + nl;
                lines += (1 + (currentRecord.Editor.Selection.Range.EndingLine.Number - currentRecord.Editor.Selection.Range.StartingLine.Number)) + nl;
                words += Regex.Matches(currentRecord.Editor.Selection.Text, "[\\w]+").Count + nl;
                chars += currentRecord.Editor.Selection.Text.Length + nl;
            }
            MessageBox.Show(range + lines + words + chars, "Word Count", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Opens the command editor modally for the active language. The result is applied in
        /// cmd_FormClosing when the dialog closes.
        /// </summary>
        private void setCommandsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Commands cmd = new Commands();
            cmd.Language = currentRecord.Language;
            cmd.StartPosition = FormStartPosition.CenterParent;
            cmd.FormClosing += new FormClosingEventHandler(cmd_FormClosing);
            cmd.ShowDialog();
        }

        /// <summary>
        /// Applies edits only when the dialog reports Saved. The edited LanguageInfo replaces the
        /// active record's language and the first FileTypes entry with the same Name. If no entry
        /// matches, FileTypes is left as it was.
        /// </summary>
        void cmd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((Commands)sender).Saved)
            {
                currentRecord.Language = ((Commands)sender).Language;
                for (int i = 0; i < FileTypes.Count; i++)
                {
                    if (FileTypes[i].Name == currentRecord.Language.Name)
                    {
                        FileTypes[i] = currentRecord.Language;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The selected node's Tag gives the record. explorer.exe with /select opens the containing
        /// folder with the file highlighted, and the path is quoted so spaces in it survive.
        /// </summary>
        private void openLocationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Record r = Records[(int)treeProject.SelectedNode.Tag];
            if (File.Exists(r.File))
            {
                string argument = "/select, \"" + r.File + "\"";
                Process.Start("explorer.exe", argument);
            }
            else
            {
                UpdateStatusWindow("The specified file does not exist." + nl, ErrorColor);
            }
        }

        /// <summary>
        /// Same record lookup as above, then the shell properties dialog through
        /// ShowFileProperties.
        /// </summary>
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Record r = Records[(int)treeProject.SelectedNode.Tag];
            if (File.Exists(r.File))
            {
                ShowFileProperties(r.File);
            }
            else
            {
                UpdateStatusWindow("The specified file does not exist." + nl, ErrorColor);
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About ab = new About();
            ab.ShowDialog();
        }

        #region Node Drag Operations
        /// <summary>
        /// A dragged tree node gets Move only when a project root exists and the node is neither
        /// root. File drops from outside always get Copy. In every other case Effect is left
        /// unchanged.
        /// </summary>
        private void treeProject_DragEnter(object sender, DragEventArgs e)
        {

            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode n = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                if (n != treeProject.Nodes["docs"] && treeProject.Nodes["project"] != null && n != treeProject.Nodes["project"])
                {
                    e.Effect = DragDropEffects.Move;
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Starts a move drag with the TreeNode itself as data, which DragEnter and DragDrop read
        /// back under the TreeNode format name.
        /// </summary>
        private void treeProject_ItemDrag(object sender, ItemDragEventArgs e)
        {
            treeProject.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Handles both node moves and file drops, choosing the destination from the node under the
        /// pointer. The branches are ordered so the cases with no target node come before any
        /// branch reads targetNode.Parent. A target that matches no branch leaves everything
        /// unchanged.
        /// </summary>
        private void treeProject_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                // Drop coordinates arrive in screen space and are converted to the tree's client
                // space before GetNodeAt.
                Point p = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = ((TreeView)sender).GetNodeAt(p);
                TreeNode moveNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                Record r = Records[(int)moveNode.Tag];

                if (targetNode == null && treeProject.Nodes["project"] != null) //Dragged below nodes
                {
                    // Nodes[1] is the project root, because Load adds the Documents root first.
                    targetNode = treeProject.Nodes[1];
                    // A TreeNode cannot belong to two collections. So the record is pointed at a
                    // clone, the clone is added under the target, and only then is the original
                    // removed.
                    TreeNode clone = (TreeNode)moveNode.Clone();
                    r.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    moveNode.Remove();
                    // AddFile takes the record by reference and returns the path the project uses,
                    // whose name may differ to avoid a clash. old_name is read before r.File is
                    // updated, so the comparison sees the name the file had before the move.
                    string new_file = ProMan.AddFile(ref r);
                    string new_name = Path.GetFileName(new_file);
                    string old_name = Path.GetFileName(r.File);
                    if (old_name != new_name)
                    {
                        UpdateStatusWindow("File " + old_name + " renamed to " + new_name + " to prevent conflict." + nl, SuccessColor);
                    }
                    // The record, its tab button and its node all take the returned name so the
                    // three stay consistent.
                    r.File = new_file;
                    r.ToolButton.Text = new_name;
                    r.Node.Text = new_name;
                }
                else if (targetNode == null && treeProject.Nodes["project"] == null) //Dragged below nodes and no project
                {
                    targetNode = treeProject.Nodes[0];
                    TreeNode clone = (TreeNode)moveNode.Clone();
                    r.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    moveNode.Remove();
                }
                else if (treeProject.Nodes["project"] != null && targetNode == treeProject.Nodes["project"]) //Dragged onto project node
                {
                    TreeNode clone = (TreeNode)moveNode.Clone();
                    r.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    moveNode.Remove();
                    string new_file = ProMan.AddFile(ref r);
                    string new_name = Path.GetFileName(new_file);
                    string old_name = Path.GetFileName(r.File);
                    if (old_name != new_name)
                    {
                        UpdateStatusWindow("File " + old_name + " renamed to " + new_name + " to prevent conflict." + nl, SuccessColor);
                    }
                    r.File = new_file;
                    r.ToolButton.Text = new_name;
                    r.Node.Text = new_name;
                }
                else if (targetNode == treeProject.Nodes["docs"]) //Dragged onto documents node
                {
                    // A node leaving the project root is first dropped from the project's file
                    // list. A node moved within Documents is only re-parented.
                    if (treeProject.Nodes["project"] != null && moveNode.Parent == treeProject.Nodes["project"] && ProMan != null)
                    {
                        ProMan.RemoveFile(Records[(int)moveNode.Tag].File);
                    }
                    TreeNode clone = (TreeNode)moveNode.Clone();
                    r.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    moveNode.Remove();
                }
                else if (treeProject.Nodes["project"] != null && targetNode.Parent == treeProject.Nodes["project"]) //Dragged over project entry
                {
                    // Dropping onto a project entry adds the clone to that entry's parent, so the
                    // file goes to the end of the project list, not next to the entry.
                    TreeNode clone = (TreeNode)moveNode.Clone();
                    r.setNode(ref clone);
                    targetNode.Parent.Nodes.Add(clone);
                    targetNode.Parent.Expand();
                    moveNode.Remove();
                    string new_file = ProMan.AddFile(ref r);
                    string new_name = Path.GetFileName(new_file);
                    string old_name = Path.GetFileName(r.File);
                    if (old_name != new_name)
                    {
                        UpdateStatusWindow("File " + old_name + " renamed to " + new_name + " to prevent conflict." + nl, SuccessColor);
                    }
                    r.File = new_file;
                    r.ToolButton.Text = new_name;
                    r.Node.Text = new_name;
                }
                else if (targetNode.Parent == treeProject.Nodes["docs"]) //Dragged over document entry
                {
                    if (treeProject.Nodes["project"] != null && moveNode.Parent == treeProject.Nodes["project"] && ProMan != null)
                    {
                        ProMan.RemoveFile(Records[(int)moveNode.Tag].File);
                    }
                    TreeNode clone = (TreeNode)moveNode.Clone();
                    r.setNode(ref clone);
                    targetNode.Parent.Nodes.Add(clone);
                    targetNode.Parent.Expand();
                    moveNode.Remove();
                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Each dropped path becomes a new closed record through OpenDragDoc. Drops into
                // the project also go through AddFile and may be renamed, while drops into
                // Documents keep their paths.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                Point p = ((TreeView)sender).PointToClient(new Point(e.X, e.Y));
                TreeNode targetNode = ((TreeView)sender).GetNodeAt(p);
                TreeNode dropNode = new TreeNode();
                if (targetNode == null && treeProject.Nodes["project"] != null) //Dropped below nodes
                {
                    foreach (string file in files)
                    {
                        Record r = OpenDragDoc(file, treeProject.Nodes["project"]);
                        r.File = file;
                        string new_file = ProMan.AddFile(ref r);
                        string new_name = Path.GetFileName(new_file);
                        string old_name = Path.GetFileName(r.File);
                        if (old_name != new_name)
                        {
                            UpdateStatusWindow("File " + old_name + " renamed to " + new_name + " to prevent conflict." + nl, SuccessColor);
                        }
                        r.File = new_file;
                        r.ToolButton.Text = new_name;
                        r.Node.Text = new_name;
                    }
                }
                else if (targetNode == null && treeProject.Nodes["project"] == null) //Dropped below nodes and no project
                {
                    foreach (string file in files)
                    {
                        OpenDragDoc(file, treeProject.Nodes["docs"]);
                    }
                }
                else if (treeProject.Nodes["project"] != null && targetNode == treeProject.Nodes["project"]) //Dropped onto project node
                {
                    foreach (string file in files)
                    {
                        Record r = OpenDragDoc(file, treeProject.Nodes["project"]);
                        r.File = file;
                        string new_file = ProMan.AddFile(ref r);
                        string new_name = Path.GetFileName(new_file);
                        string old_name = Path.GetFileName(r.File);
                        if (old_name != new_name)
                        {
                            UpdateStatusWindow("File " + old_name + " renamed to " + new_name + " to prevent conflict." + nl, SuccessColor);
                        }
                        r.File = new_file;
                        r.ToolButton.Text = new_name;
                        r.Node.Text = new_name;
                    }
                }
                else if (targetNode == treeProject.Nodes["docs"]) //Dropped onto documents node
                {
                    foreach (string file in files)
                    {
                        OpenDragDoc(file, treeProject.Nodes["docs"]);
                    }
                }
                else if (treeProject.Nodes["project"] != null && targetNode.Parent == treeProject.Nodes["project"]) //Dropped over project entry
                {
                    foreach (string file in files)
                    {
                        Record r = OpenDragDoc(file, treeProject.Nodes["project"]);
                        r.File = file;
                        string new_file = ProMan.AddFile(ref r);
                        string new_name = Path.GetFileName(new_file);
                        string old_name = Path.GetFileName(r.File);
                        if (old_name != new_name)
                        {
                            UpdateStatusWindow("File " + old_name + " renamed to " + new_name + " to prevent conflict." + nl, SuccessColor);
                        }
                        r.File = new_file;
                        r.ToolButton.Text = new_name;
                        r.Node.Text = new_name;
                    }
                }
                else if (targetNode.Parent == treeProject.Nodes["docs"]) //Dropped over document entry
                {
                    foreach (string file in files)
                    {
                        OpenDragDoc(file, treeProject.Nodes["docs"]);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Loads a file into a new record without showing it. The record gets an editor, a tree
        /// node under parent and a tab button, is added to Records as closed and saved, and is
        /// returned for the caller to open or adjust. Load and the drop handlers use the returned
        /// record's File, Node and ToolButton.
        /// </summary>
        private Record OpenDragDoc(string file, TreeNode parent)
        {
            throwTextChanged = false; //Throw away future scintilla text changes to prevent record being marked as unsaved when created.
            Record r = new Record();
            Scintilla doc = new Scintilla();
            doc.Tag = r.ID;
            doc.Height = panelMain.Height;
            doc.Width = panelMain.Width;
            string file_name = Path.GetFileName(file);
            r.File = file;
            r.setLangFromExt();
            // Determines file encoding from the first few bytes
            // See http://www.UTF8-chartable.de/unicode-utf8-table.pl
            FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fs.CanSeek)
            {
                // Only the first four bytes are read. Bytes past the end of a shorter file stay 0,
                // so an empty file matches no mark and is read as UTF-8 without a BOM.
                byte[] bom = new byte[4];
                fs.Read(bom, 0, 4);

                // Analyze the BOM
                if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf) // UTF8 = EF BB BF
                {
                    r.Encoding = Encoding.UTF8;
                    doc.Encoding = Encoding.UTF8;
                }
                else if (bom[0] == 0xff && bom[1] == 0xfe) // UCS2Little Endian = FF FE
                {
                    r.Encoding = Encoding.Unicode;
                    doc.Encoding = Encoding.Unicode;
                }
                else if (bom[0] == 0xfe && bom[1] == 0xff) // UCS2Big Endian = FE FF
                {
                    r.Encoding = Encoding.BigEndianUnicode;
                    // For the big-endian forms, the editor's code page is set through
                    // NativeInterface with a code page number for that byte order, instead of by
                    // assigning doc.Encoding.
                    doc.NativeInterface.SetCodePage(1201);
                }
                else if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff) // UTF32 = 00 00 FE FF
                {
                    // Big-endian UTF-32 that also writes a byte order mark.
                    r.Encoding = new UTF32Encoding(true, true);
                    doc.NativeInterface.SetCodePage(12001);
                }
                else
                {
                    r.Encoding = new UTF8Encoding(false); // No BOM: read as UTF-8, written without a BOM
                    doc.Encoding = Encoding.UTF8;
                }
            }
            else
            {
                // A non-seekable stream skips detection and uses the default encoding from the
                // settings.
                r.Encoding = DefaultEncoding;
                doc.NativeInterface.SetCodePage(DefaultEncoding.CodePage);
            }
            
            fs.Close();
            // File.ReadAllText also recognises and drops a byte order mark, so the loaded text
            // starts with the file's first real character.
            doc.Text = File.ReadAllText(file, r.Encoding);
            // Snapshot of the text exactly as loaded.
            r.PreviousState = doc.Text;
            // Handlers are attached after the text is assigned, so loading the text does not run
            // them.
            doc.ZoomChanged += new EventHandler(txt_ZoomChanged);
            doc.TextChanged += new EventHandler(txt_TextChanged);
            doc.CharAdded += new EventHandler<CharAddedEventArgs>(txt_CharAdded);
            doc.StyleNeeded += new EventHandler<StyleNeededEventArgs>(txt_StyleNeeded);
            doc.KeyDown += new KeyEventHandler(txt_KeyDown);
            doc.SelectionChanged += new EventHandler(txt_SelectionChanged);
            doc.DragEnter += new DragEventHandler(txt_DragEnter);
            doc.DragDrop += new DragEventHandler(txt_DragDrop);
            r.setEditor(ref doc);
            r.ApplyEditorSettings();

            //Add new Node
            TreeNode node = new TreeNode(file_name, 1, 1);
            // The ID in Tag links the node back to its record. The image keys pick the icon stored
            // under this language's name, and menuNodes becomes the node's right-click menu.
            node.Tag = r.ID;
            node.ImageKey = r.Language.Name;
            node.SelectedImageKey = r.Language.Name;
            node.ContextMenuStrip = menuNodes;
            parent.Nodes.Add(node);
            r.setNode(ref node);

            // The tab button's drop-down holds seven items, and "-" becomes a separator at index
            // 4. Click handlers are therefore attached by index to items 0 to 3, 5 and 6, and
            // inserting an item shifts those indices.
            ToolStripSplitButton newBtn = new ToolStripSplitButton(file_name);
            newBtn.Tag = r.ID;
            newBtn.DropDownItems.Add("&Save");
            newBtn.DropDownItems[0].Image = Properties.Resources.save_16;
            newBtn.DropDownItems[0].Click += new EventHandler(Save_Click);
            newBtn.DropDownItems.Add("&Close");
            newBtn.DropDownItems[1].Click += new EventHandler(Close_Click);
            newBtn.DropDownItems.Add("Close &All Documents");
            newBtn.DropDownItems[2].Click += new EventHandler(CloseAll_Click);
            newBtn.DropDownItems.Add("Close All &But This");
            newBtn.DropDownItems[3].Click += new EventHandler(CloseAllBut_Click);
            newBtn.DropDownItems.Add("-");
            newBtn.DropDownItems.Add("Copy Full &Path");
            newBtn.DropDownItems[5].Click += new EventHandler(CopyPath_Click);
            newBtn.DropDownItems.Add("&Open Location");
            newBtn.DropDownItems[6].Click += new EventHandler(OpenLocation_Click);
            newBtn.MouseEnter += new EventHandler(btn_MouseEnter);
            newBtn.MouseLeave += new EventHandler(btn_MouseLeave);
            newBtn.DropDownClosed += new EventHandler(btn_DropDownClosed);
            r.setToolButton(ref newBtn);

            // Left closed: the tab button is built but not added to toolStripTabs, and the editor
            // is not placed in panelMain here.
            r.Open = false;
            r.Saved = true;

            Records.Add(r.ID, r);

            if (Properties.Settings.Default.LineNumbers)
            {
                // Margin width is the pixel width of the line count's digits plus (Zoom + 1) * 5.
                // With 120 lines at zoom 0, that is the width of "120" plus 5 pixels.
                int margWidth = TextRenderer.MeasureText(doc.Lines.Count.ToString(), doc.Font).Width + (doc.Zoom + 1) * 5;
                doc.Margins[0].Width = margWidth;
            }

            UpdateStatusWindow("File " + file + " added." + nl);
            parent.Expand();
            // Clears undo history so the initial load cannot be undone back to an empty editor.
            r.Editor.UndoRedo.EmptyUndoBuffer();
            // Only records placed under the project root are flagged as project records.
            // FormClosing uses this flag to split the session file lists.
            if (treeProject.Nodes["project"] != null && parent == treeProject.Nodes["project"]) { r.IsProjectRecord = true; }
            throwTextChanged = true;
            return r;
        }
        /// <summary>
        /// Add to Project is disabled for roots, for nodes whose parent sits at index 1 (the
        /// project root's position), and when there is no project root; otherwise it is enabled.
        /// With no node selected, the item keeps its previous state.
        /// </summary>
        private void menuNodes_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (treeProject.SelectedNode != null)
            {
                TreeNode selected = treeProject.SelectedNode;

                if (selected.Parent == null || selected.Parent.Index == 1 || treeProject.Nodes["project"] == null)
                {
                    addToProjectToolStripMenuItem.Enabled = false;
                }
                else { addToProjectToolStripMenuItem.Enabled = true; }
            }
        }

        /// <summary>
        /// Treats the search box text as a regular expression and matches it against the editor
        /// text starting at the caret. An invalid pattern is reported and the search stops. There
        /// is no wrap-around, so with no match after the caret nothing changes. The unfocused
        /// selection colour is set to the focused one so the match stays visible while the search
        /// box has focus.
        /// </summary>
        private void toolSearch_Click(object sender, EventArgs e)
        {
            string text = currentRecord.Editor.Text;
            Regex r;
            try
            {
                r = new Regex(toolSearchTxt.Text);
            }
            catch (ArgumentException ex)
            {
                UpdateStatusWindow(ex.Message + nl, ErrorColor);
                return;
            }
            Match match = r.Match(text, currentRecord.Editor.CurrentPos);
            if (match.Success)
            {
                currentRecord.Editor.Selection.Start = match.Index;
                currentRecord.Editor.Selection.End = match.Index + match.Length;
                currentRecord.Editor.Selection.BackColorUnfocused = currentRecord.Editor.Selection.BackColor;
            }
        }

        /// <summary>
        /// Enter runs the search, and marking the key handled keeps the text box from processing it
        /// further.
        /// </summary>
        private void toolSearchTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                toolSearch.PerformClick();
            }
        }

        /// <summary>
        /// New Project. With no project root, a new ProjectManager is created and a root is added
        /// only when CreateProject sets Create. With a saved project, the same manager is reused
        /// and its root is renamed and emptied. With unsaved changes the user chooses: Yes saves
        /// first, No discards, Cancel keeps everything. Yes and No both remove the old root before
        /// creating the new project. Create is reset after each use.
        /// </summary>
        private void projectToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (treeProject.Nodes["project"] == null)
            {
                ProMan = new ProjectManager();
                ProMan.CreateProject();
                if (ProMan.Create)
                {
                    TreeNode project = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                    project.Name = "project";
                    treeProject.Nodes.Add(project);
                    ProMan.Create = false;
                }
            }
            else
            {
                if (ProMan != null && ProMan.Saved)
                {
                    ProMan.CreateProject();
                    if (ProMan.Create)
                    {
                        treeProject.Nodes["project"].Text = "Project Files (" + ProMan.Name + ")";
                        treeProject.Nodes["project"].Nodes.Clear();
                        ProMan.Create = false;
                    }
                }
                else
                {
                    DialogResult saveDia = MessageBox.Show("Would you like to save your current project?", "Open New Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (saveDia == DialogResult.Yes)
                    {
                        ProMan.SaveProject();
                        treeProject.Nodes["project"].Nodes.Clear();
                        treeProject.Nodes["project"].Remove();
                        ProMan = new ProjectManager();
                        ProMan.CreateProject();
                        if (ProMan.Create)
                        {
                            TreeNode project = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                            project.Name = "project";
                            treeProject.Nodes.Add(project);
                            ProMan.Create = false;
                        }
                    }
                    else if (saveDia == DialogResult.No)
                    {
                        treeProject.Nodes["project"].Nodes.Clear();
                        treeProject.Nodes["project"].Remove();
                        ProMan = new ProjectManager();
                        ProMan.CreateProject();
                        if (ProMan.Create)
                        {
                            TreeNode project = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                            project.Name = "project";
                            treeProject.Nodes.Add(project);
                            ProMan.Create = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Open Project. ok becomes true when there is no project, when it is saved, or when the
        /// user answers Yes or No; Cancel stops here. After a file is chosen, each file of the old
        /// project is offered for saving, and open ones lose their tab and editor. The old root is
        /// then removed, and a successful OpenProject adds a new root with its files loaded closed.
        /// </summary>
        private void projectToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            bool ok = false;

            if (treeProject.Nodes["project"] == null)
            {
                ok = true;
            }
            else
            {
                if (ProMan != null && ProMan.Saved)
                {
                    ok = true;
                }
                else
                {
                    DialogResult saveDia = MessageBox.Show("Would you like to save your current project?", "Open New Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (saveDia == DialogResult.Yes)
                    {
                        ProMan.SaveProject();
                        ok = true;
                    }
                    else if (saveDia == DialogResult.No)
                    {
                        ok = true;
                    }
                }
            }
            if (ok)
            {
                OpenFileDialog getDoc = new OpenFileDialog();
                getDoc.InitialDirectory = Properties.Settings.Default.ProjectPath;
                getDoc.Title = "Open Project";
                getDoc.Filter = "EMPU Project|*.empu";
                if (getDoc.ShowDialog() == DialogResult.OK)
                {
                    //Close open project if any
                    if (treeProject.Nodes["project"] != null)
                    {
                        foreach (TreeNode n in treeProject.Nodes["project"].Nodes)
                        {
                            Record r = Records[(int)n.Tag];
                            if (!r.Saved)
                            {
                                DialogResult saveDia = MessageBox.Show("Save file " + Path.GetFileName(r.File) + "?", "Save File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (saveDia == DialogResult.Yes)
                                {
                                    r.Save();
                                }
                            }
                            if (r.Open && r == currentRecord)
                            {
                                // The index is read before removal. Closing the tab at index 2
                                // selects the one now at index 1, and closing index 0 selects the
                                // tab that moved into index 0.
                                int tabIndex = toolStripTabs.Items.IndexOf(r.ToolButton);
                                toolStripTabs.Items.Remove(r.ToolButton);
                                panelMain.Controls.Remove(r.Editor);
                                if (toolStripTabs.Items.Count > 0)
                                {
                                    if (tabIndex == 0)
                                    {
                                        setSelected((ToolStripSplitButton)toolStripTabs.Items[0]);
                                    }
                                    else { setSelected((ToolStripSplitButton)toolStripTabs.Items[tabIndex - 1]); }
                                }
                            }
                            else if (r.Open)
                            {
                                toolStripTabs.Items.Remove(r.ToolButton);
                                panelMain.Controls.Remove(r.Editor);
                            }
                            
                        }
                        treeProject.Nodes["project"].Nodes.Clear();
                        treeProject.Nodes["project"].Remove();
                    }
                    ProMan = new ProjectManager();
                    if (ProMan.OpenProject(getDoc.FileName))
                    {
                        UpdateStatusWindow("Project " + ProMan.Name + " opened." + nl, SuccessColor);
                        TreeNode project = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                        project.Name = "project";
                        treeProject.Nodes.Add(project);
                        foreach (string p in ProMan.Files)
                        {
                            OpenDragDoc(p, treeProject.Nodes["project"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the project properties dialog modally with the current manager. Changes are read
        /// back in prop_FormClosing.
        /// </summary>
        private void propertiesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ProjectProperties p = new ProjectProperties();
            p.FormClosing += new FormClosingEventHandler(prop_FormClosing);
            p.ProMan = ProMan;
            p.ShowDialog();            
        }

        /// <summary>
        /// Takes the manager back from the dialog and renames the project root. The root exists
        /// here because the Properties item is enabled only when it does (see
        /// projectToolStripMenuItem_DropDownOpening). The flag is reset after reporting, so each
        /// save is announced once.
        /// </summary>
        void prop_FormClosing(object sender, FormClosingEventArgs e)
        {
            ProMan = ((ProjectProperties)sender).ProMan;
            treeProject.Nodes["project"].Text = "Project Files (" + ProMan.Name + ")";
            if (ProMan.SavedInProperties)
            {
                ProMan.SavedInProperties = false;
                UpdateStatusWindow("Details of project " + ProMan.Name + " saved successfully." + nl, SuccessColor);
            }
        }

        /// <summary>
        /// Project actions are enabled exactly when a project root exists in the tree.
        /// </summary>
        private void projectToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (treeProject.Nodes["project"] == null)
            {
                compileProjectToolStripMenuItem.Enabled = false;
                buildProjectToolStripMenuItem.Enabled = false;
                executeProjectToolStripMenuItem.Enabled = false;
                buildSettingsToolStripMenuItem.Enabled = false;
                mergeProjectToolStripMenuItem.Enabled = false;
                propertiesToolStripMenuItem1.Enabled = false;
            }
            else
            {
                compileProjectToolStripMenuItem.Enabled = true;
                buildProjectToolStripMenuItem.Enabled = true;
                executeProjectToolStripMenuItem.Enabled = true;
                buildSettingsToolStripMenuItem.Enabled = true;
                mergeProjectToolStripMenuItem.Enabled = true;
                propertiesToolStripMenuItem1.Enabled = true;
            }
        }

        /// <summary>
        /// With SaveAllProFiles on, every file under the project root is saved before the project
        /// file itself. Results of those file saves are not reported here.
        /// </summary>
        private void saveProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ProMan != null && treeProject.Nodes["project"] != null)
            {
                if (Properties.Settings.Default.SaveAllProFiles)
                {
                    foreach (TreeNode n in treeProject.Nodes["project"].Nodes)
                    {
                        Record r = Records[(int)n.Tag];
                        r.Save();
                    }
                }
                if (ProMan.SaveProject())
                {
                    UpdateStatusWindow("Project " + ProMan.Name + " saved successfully." + nl, SuccessColor);
                }
                else
                {
                    UpdateStatusWindow("An error occurred  when saving project " + ProMan.Name + "." + nl, ErrorColor);
                }
            }
            else
            {
                UpdateStatusWindow("No active project." + nl, ErrorColor);
            }
        }

        /// <summary>
        /// Save Project and Close Project need both a manager and a project root.
        /// </summary>
        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if (ProMan == null || treeProject.Nodes["project"] == null)
            {
                saveProjectToolStripMenuItem.Enabled = false;
                closeProjectToolStripMenuItem.Enabled = false;
            }
            else
            {
                saveProjectToolStripMenuItem.Enabled = true;
                closeProjectToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// The recent item's text is the full path. If a record already has that exact path, the
        /// first such record's node is opened; otherwise the file is opened as a new document. A
        /// path that no longer exists is reported instead.
        /// </summary>
        private void recentItem_Click(object sender, EventArgs e)
        {
            string file = ((ToolStripMenuItem)sender).Text;
            if (File.Exists(file))
            {
                bool isOpen = false;
                foreach (Record r in Records.Values)
                {
                    if (r.File == file)
                    {
                        OpenRecord(r.Node);
                        isOpen = true;
                        break;
                    }
                }
                if (!isOpen)
                {
                    OpenDoc(file);
                }
            }
            else 
            {
                UpdateStatusWindow("File " + Path.GetFileName(file) + " no longer exists at the specified location." + nl, ErrorColor);
            }
        }

        /// <summary>
        /// Moves the selected node under the project root with the same clone, re-point and remove
        /// sequence as dragging. It then stores the path AddFile returns and renames the tab and
        /// node to match. Roots and entries already under the project root are skipped by the index
        /// check.
        /// </summary>
        private void addToProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ProMan != null && treeProject.SelectedNode != null)
            {
                TreeNode selected = treeProject.SelectedNode;
                if (selected.Parent != null && selected.Parent.Index != 1)
                {
                    TreeNode clone = (TreeNode)selected.Clone();
                    Record r = Records[(int)selected.Tag];
                    r.setNode(ref clone);
                    treeProject.Nodes["project"].Nodes.Add(clone);
                    selected.Remove();
                    r.File = ProMan.AddFile(ref r);
                    string renamed = Path.GetFileName(r.File);
                    r.ToolButton.Text = renamed;
                    r.Node.Text = renamed;
                    treeProject.Nodes["project"].Expand();
                }
            }
        }
    }
}
