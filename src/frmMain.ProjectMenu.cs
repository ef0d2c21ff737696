/*
 * Handles the project explorer tree and the project and file menus of the main editor form. It
 * covers dragging tree nodes or shell files between the loose documents root and the project root,
 * loading dropped files into editors, regex search, and creating, opening, editing and saving
 * projects through a ProjectManager. Every loaded file is a Record kept in Records under its ID,
 * and each tree node's Tag holds that ID, which is how handlers get from a node back to its
 * record. The tree has a root named docs and, only while a project is loaded, a second root named
 * project; several branches expect docs at index 0 and project at index 1. Moving a record into
 * the project always goes through ProMan.AddFile, whose returned path becomes the record's file
 * and the caption of its tab and node.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using ScintillaNET;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;

namespace EMPU
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Chooses the drag feedback for the tree. A tree node may be moved only while a project
        /// root exists and the node is not itself one of the two roots. Files dragged from the
        /// shell are shown as a copy. In every other case e.Effect is left as it came in.
        /// </summary>
        private void treeProject_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                TreeNode droppedNode = (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");
                // Both roots are refused as drag sources, so dragging a root node never shows a
                // move effect.
                if (droppedNode != treeProject.Nodes["docs"] && treeProject.Nodes["project"] != null && droppedNode != treeProject.Nodes["project"])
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
        /// Starts a move drag carrying the TreeNode itself, which is the data treeProject_DragEnter
        /// and treeProject_DragDrop look for under the TreeNode format name.
        /// </summary>
        private void treeProject_ItemDrag(object sender, ItemDragEventArgs e)
        {
            treeProject.DoDragDrop(e.Item, DragDropEffects.Move);
        }

        /// <summary>
        /// Handles a drop on the tree. A dropped TreeNode is moved to the docs or project root,
        /// chosen by where it lands. Dropped file paths are loaded through OpenDragDoc unless a
        /// record already has that exact path. Landing on empty space, on a root, or on a child of
        /// a root all resolve to one of the two roots; anything moved or loaded into the project
        /// gets a new path from ProMan.AddFile.
        /// </summary>
        private void treeProject_DragDrop(object sender, DragEventArgs e)
        {
            //Check for a tree node
            if (e.Data.GetDataPresent("System.Windows.Forms.TreeNode", false))
            {
                // Determine the node.

                Point targetPoint =
                    ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

                // Retrieve the node at the drop location.
                TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);

                // Retrieve the node that was dragged.
                TreeNode draggedNode =
                    (TreeNode)e.Data.GetData("System.Windows.Forms.TreeNode");

                // The dragged node's Tag is the record ID, so this fetches the record whose
                // editor, tab and node belong to the dragged item.
                Record doc = Records[(int)draggedNode.Tag];

                //Project view is inactive.
                if (targetNode == null && treeProject.Nodes["project"] == null)
                {
                    // With no project root, the docs root is the only root and sits at index 0, so
                    // an empty-space drop puts the document back under docs.
                    targetNode = treeProject.Nodes[0];

                    // Remove the node from its current
                    // location and add it to the node at the drop location.
                    TreeNode clone = (TreeNode)draggedNode.Clone();
                    // Every move clones the node, points the record at the clone with setNode,
                    // adds the clone and only then removes the original. Afterwards the record's
                    // Node is the new node, which is why later code renames doc.Node rather than
                    // draggedNode.
                    doc.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    draggedNode.Remove();
                }
                else if (targetNode == null && treeProject.Nodes["project"] != null)
                {
                    // With a project loaded, the project root is expected at index 1, so a drop on
                    // empty space sends the document into the project.
                    targetNode = treeProject.Nodes[1];
                    TreeNode clone = (TreeNode)draggedNode.Clone();
                    doc.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    draggedNode.Remove();

                    // Get the new empty file name the project form computed using
                    // the path determined by the open project.
                    string NEW_FILE = ProMan.AddFile(ref doc);

                    string TEMP_NEW = Path.GetFileName(NEW_FILE);

                    string CURRENT_FILE = Path.GetFileName(doc.File);

                    // Inform the user of the file rename as the result of moving the
                    // document to the project directory
                    if (CURRENT_FILE != TEMP_NEW)
                    {
                        UpdateStatusWindow("File " + CURRENT_FILE + " renamed to " + TEMP_NEW +
                            " to prevent conflict." + nl, SuccessColor);
                    }

                    // Update the doc file path and the user interface.
                    doc.File = NEW_FILE;
                    // Both captions show only the file name, while doc.File keeps the full path
                    // returned by AddFile; doc.Node here is the clone added above.
                    if (doc.TabButton != null)
                        doc.TabButton.Text = TEMP_NEW;
                    doc.Node.Text = TEMP_NEW;
                }
                //Project exists and the node is in the project directory.
                else if (treeProject.Nodes["project"] != null && targetNode == treeProject.Nodes["project"])
                {

                    // Same steps as the empty-space case, for a drop directly on the project root
                    // node.
                    TreeNode clone = (TreeNode)draggedNode.Clone();
                    doc.setNode(ref clone);
                    targetNode.Nodes.Add(clone);
                    targetNode.Expand();
                    draggedNode.Remove();

                    // Get the new empty file name the project form computed using
                    // the path determined by the open project.
                    string NEW_FILE = ProMan.AddFile(ref doc);

                    string TEMP_NEW = Path.GetFileName(NEW_FILE);

                    string CURRENT_FILE = Path.GetFileName(doc.File);

                    // Inform the user of the file rename as the result of moving the
                    // document to the project directory
                    if (CURRENT_FILE != TEMP_NEW)
                    {
                        UpdateStatusWindow("File " + CURRENT_FILE + " renamed to " + TEMP_NEW +
                            " to prevent conflict." + nl, SuccessColor);
                    }

                    // Update the doc file path and the user interface.
                    doc.File = NEW_FILE;
                    if (doc.TabButton != null)
                        doc.TabButton.Text = TEMP_NEW;
                    doc.Node.Text = TEMP_NEW;
                }
                //Move code files back into or re-sort docs.
                else if (targetNode == treeProject.Nodes["docs"])
                {

                    // Stays true unless the user declines to take the file out of the project, in
                    // which case the node stays where it was.
                    bool continu = true;

                    //Remove code files from project list.
                    if (treeProject.Nodes["project"] != null && draggedNode.Parent == treeProject.Nodes["project"] && ProMan != null)
                    {
                        // Only a node whose parent is the project root triggers this prompt; a
                        // node already under docs is simply re-sorted.
                        string message = "Remove file " + Path.GetFileName(doc.File) + " from project?" + nl + "Note: This will delete the file from the project directory.";
                        string caption = "Remove File From Project";
                        DialogResult result;

                        result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            // Confirming removes the entry from the project, deletes the file on
                            // disk if it still exists, marks the project unsaved and then calls
                            // SaveProject straight away.
                            ProMan.RemoveFile(doc.File);

                            // Delete the file.
                            if (File.Exists(doc.File))
                            {
                                File.Delete(doc.File);
                            }

                            // Saving in project
                            ProMan.Saved = false;

                            // Remove it from the xml file
                            ProMan.SaveProject();
                        }
                        else
                        {
                            continu = false;
                        }
                    }

                    if (continu)
                    {
                        // The record keeps its current File path here; only the project entry and
                        // the disk file were touched above.
                        TreeNode clone = (TreeNode)draggedNode.Clone();
                        doc.setNode(ref clone);
                        targetNode.Nodes.Add(clone);
                        targetNode.Expand();
                        draggedNode.Remove();
                    }

                    return;

                }
                else if (treeProject.Nodes["project"] != null && targetNode.Parent == treeProject.Nodes["project"])
                {
                    // Remove the node from its current
                    // location and add it to the node at the drop location.
                    TreeNode clone = (TreeNode)draggedNode.Clone();
                    // A drop on a file node inside the project adds the clone to that node's
                    // parent, the project root. This also runs when the dragged node already
                    // belongs to the project, so AddFile is called for it once more.
                    doc.setNode(ref clone);
                    targetNode.Parent.Nodes.Add(clone);
                    targetNode.Parent.Expand();
                    draggedNode.Remove();

                    // Get the new empty file name the project form computed using
                    // the path determined by the open project.
                    string NEW_FILE = ProMan.AddFile(ref doc);

                    string TEMP_NEW = Path.GetFileName(NEW_FILE);

                    string CURRENT_FILE = Path.GetFileName(doc.File);

                    // Inform the user of the file rename as the result of moving the
                    // document to the project directory
                    if (CURRENT_FILE != TEMP_NEW)
                    {
                        UpdateStatusWindow("File " + CURRENT_FILE + " renamed to " + TEMP_NEW +
                            " to prevent conflict." + nl, SuccessColor);
                    }

                    // Update the doc file path and the user interface.
                    doc.File = NEW_FILE;
                    if (doc.TabButton != null)
                        doc.TabButton.Text = TEMP_NEW;
                    doc.Node.Text = TEMP_NEW;
                }
                else if (targetNode.Parent == treeProject.Nodes["docs"])
                {
                    // Drop on a file under docs: the same confirmation and move as dropping on the
                    // docs root, with the clone added to the target's parent.
                    bool continu = true;

                    //Remove code files from project list.
                    if (treeProject.Nodes["project"] != null && draggedNode.Parent == treeProject.Nodes["project"] && ProMan != null)
                    {
                        string message = "Remove file " + Path.GetFileName(doc.File) + " from project?" + nl + "Note: This will delete the file from the project directory.";
                        string caption = "Remove File From Project";
                        DialogResult result;

                        result = MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            ProMan.RemoveFile(doc.File);

                            // Delete the file.
                            if (File.Exists(doc.File))
                            {
                                File.Delete(doc.File);
                            }

                            // Saving in project
                            ProMan.Saved = false;

                            // Remove it from the xml file
                            ProMan.SaveProject();
                        }
                        else
                        {
                            continu = false;
                        }
                    }

                    if (continu)
                    {

                        // Remove the node from its current
                        // location and add it to the node at the drop location.
                        TreeNode clone = (TreeNode)draggedNode.Clone();
                        doc.setNode(ref clone);
                        targetNode.Parent.Nodes.Add(clone);
                        targetNode.Parent.Expand();
                        draggedNode.Remove();
                    }

                }
            }
            else if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // FileDrop data is an array of full paths, one per file dragged from the shell;
                // each path is handled on its own, so one drop may load several files.
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
                //Store the target node.
                Point targetPoint =
                    ((TreeView)sender).PointToClient(new Point(e.X, e.Y));

                // Retrieve the node at the drop location.
                TreeNode targetNode = ((TreeView)sender).GetNodeAt(targetPoint);

                //Project explorer is not in use.
                if (targetNode == null && treeProject.Nodes["project"] == null)
                {
                    // A path is skipped when any record already has exactly that File string. The
                    // comparison is case-sensitive, so the same file spelled with different letter
                    // case is loaded again.
                    foreach (string file in files)
                    {
                        bool cont = false;

                        foreach (Record rec in Records.Values)
                        {
                            if (rec.File == file)
                            {
                                cont = true;
                                break;
                            }
                        }

                        if (!cont)
                        {
                            // Loaded under docs with no project call, so the record keeps the
                            // dropped path.
                            Record record = OpenDragDoc(file, treeProject.Nodes["docs"]);
                        }
                    }
                }
                //Project explorer exists, and the dragged nodes should be imported into the project.
                else if (targetNode == null && treeProject.Nodes["project"] != null)
                {
                    // With a project loaded, empty space means the project: each new file is
                    // loaded and then given a project path.
                    foreach (string file in files)
                    {
                        bool cont = false;

                        foreach (Record rec in Records.Values)
                        {
                            if (rec.File == file)
                            {
                                cont = true;
                                break;
                            }
                        }

                        if (!cont)
                        {
                            // The target is set to the project root for each file, so every
                            // dropped file is attached there.
                            targetNode = treeProject.Nodes["project"];

                            // OpenDragDoc adds the node under the project root and flags the
                            // record as a project record before AddFile assigns the project path.
                            Record record = OpenDragDoc(file, targetNode);

                            // Associated with a file move the file to the location
                            record.File = file;

                            // Get the new empty file name the project form computed using
                            // the path determined by the open project.
                            string NEW_FILE = ProMan.AddFile(ref record);

                            string TEMP_NEW = Path.GetFileName(NEW_FILE);

                            string CURRENT_FILE = Path.GetFileName(record.File);

                            // Inform the user of the file rename as the result of moving the
                            // document to the project directory
                            if (CURRENT_FILE != TEMP_NEW)
                            {
                                UpdateStatusWindow("File " + CURRENT_FILE + " renamed to " + TEMP_NEW +
                                    " to prevent conflict." + nl, SuccessColor);
                            }

                            // Update the doc file path and the user interface.
                            record.File = NEW_FILE;
                            // From here the tab and node show only the new file name.
                            record.TabButton.Text = TEMP_NEW;
                            record.Node.Text = TEMP_NEW;
                        }
                    }
                }
                else if (targetNode == treeProject.Nodes["project"])
                {
                    // A drop directly on the project root behaves like an empty-space drop while a
                    // project is loaded.
                    foreach (string file in files)
                    {
                        bool cont = false;

                        foreach (Record rec in Records.Values)
                        {
                            if (rec.File == file)
                            {
                                cont = true;
                                break;
                            }
                        }

                        if (!cont)
                        {
                            Record record = OpenDragDoc(file, treeProject.Nodes["project"]);

                            // Associated with a file move the file to the location
                            record.File = file;

                            // Get the new empty file name the project form computed using
                            // the path determined by the open project.
                            string NEW_FILE = ProMan.AddFile(ref record);

                            string TEMP_NEW = Path.GetFileName(NEW_FILE);

                            string CURRENT_FILE = Path.GetFileName(record.File);

                            // Inform the user of the file rename as the result of moving the
                            // document to the project directory
                            if (CURRENT_FILE != TEMP_NEW)
                            {
                                UpdateStatusWindow("File " + CURRENT_FILE + " renamed to " + TEMP_NEW +
                                    " to prevent conflict." + nl, SuccessColor);
                            }

                            // Update the doc file path and the user interface.
                            record.File = NEW_FILE;
                            record.TabButton.Text = TEMP_NEW;
                            record.Node.Text = TEMP_NEW;
                        }
                    }
                }
                else if (targetNode == treeProject.Nodes["docs"])
                {
                    // Dropping on the docs root loads the files as loose documents even while a
                    // project exists.
                    foreach (string file in files)
                    {
                        bool cont = false;

                        foreach (Record rec in Records.Values)
                        {
                            if (rec.File == file)
                            {
                                cont = true;
                                break;
                            }
                        }

                        if (!cont)
                        {
                            Record record = OpenDragDoc(file, treeProject.Nodes["docs"]);
                        }
                    }
                }
                else if (treeProject.Nodes["project"] != null && targetNode.Parent == treeProject.Nodes["project"])
                {
                    // A drop on any file under the project root also adds to the project, using
                    // the root as parent rather than the file node.
                    foreach (string file in files)
                    {
                        bool cont = false;

                        foreach (Record rec in Records.Values)
                        {
                            if (rec.File == file)
                            {
                                cont = true;
                                break;
                            }
                        }

                        if (!cont)
                        {
                            Record record = OpenDragDoc(file, treeProject.Nodes["project"]);

                            // Associated with a file move the file to the location
                            record.File = file;

                            // Get the new empty file name the project form computed using
                            // the path determined by the open project.
                            string NEW_FILE = ProMan.AddFile(ref record);

                            string TEMP_NEW = Path.GetFileName(NEW_FILE);

                            string CURRENT_FILE = Path.GetFileName(record.File);

                            // Inform the user of the file rename as the result of moving the
                            // document to the project directory
                            if (CURRENT_FILE != TEMP_NEW)
                            {
                                UpdateStatusWindow("File " + CURRENT_FILE + " renamed to " + TEMP_NEW +
                                    " to prevent conflict." + nl, SuccessColor);
                            }

                            // Update the doc file path and the user interface.
                            record.File = NEW_FILE;
                            record.TabButton.Text = TEMP_NEW;
                            record.Node.Text = TEMP_NEW;
                        }
                    }
                }
                else if (targetNode.Parent == treeProject.Nodes["docs"])
                {
                    // A drop on a file under docs loads the files into the docs root.
                    foreach (string file in files)
                    {
                        bool cont = false;

                        foreach (Record rec in Records.Values)
                        {
                            if (rec.File == file)
                            {
                                cont = true;
                                break;
                            }
                        }

                        if (!cont)
                        {
                            Record record = OpenDragDoc(file, treeProject.Nodes["docs"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates a Record and a Scintilla editor for an existing file, reads the file into it,
        /// attaches the form's editor handlers, adds a tree node under parent and registers the
        /// record in Records. The record starts closed, with no tab shown, and saved. It is flagged
        /// as a project record only when parent is the project root. Callers that move the file
        /// into a project change its path afterwards through ProMan.AddFile.
        /// </summary>
        private Record OpenDragDoc(string file, TreeNode parent)
        {
            // throwTextChanged is cleared for the whole load and set back just before returning,
            // so code that checks it can tell these changes come from loading. If reading the file
            // throws, the flag stays false and the record is never added to Records.
            throwTextChanged = false;

            Record doc = new Record();

            Scintilla txt = new Scintilla();
            // The editor's Tag carries the record ID, the same value tree nodes carry, so editor
            // events can be traced back to the record.
            txt.Tag = doc.ID;
            txt.Height = Tabs.ContentHeight;
            txt.Width = Tabs.Width;

            // Only the file name is shown on the node; for example, C:\src\main.c appears as
            // main.c.
            string fileName = Path.GetFileName(file);

            // File must be set first, because the language in the next step is chosen from its
            // extension.
            doc.File = file;
            //Find language
            doc.setLangFromExt();
            //Set editor
            doc.setEditor(ref txt);
            //Set encoding
            doc.SetFileEncoding(file, DefaultEncoding);
            //Read the file
            txt.Text = File.ReadAllText(file, txt.Encoding);
            //Set the doc as unmodified
            doc.PreviousState = doc.CalculateHash();
            // The hash of the just-loaded text becomes the unmodified baseline, and the undo
            // buffer is emptied so undo cannot go back past the loaded text to an empty editor.
            doc.Editor.UndoRedo.EmptyUndoBuffer();

            //Property events
            txt.ZoomChanged += new EventHandler(txt_ZoomChanged);
            // These handlers are attached only after the text was loaded, so the initial load
            // never reaches txt_TextChanged or the other handlers through these subscriptions.
            txt.TextChanged += new EventHandler(txt_TextChanged);
            txt.CharAdded += new EventHandler<ScintillaNET.CharAddedEventArgs>(txt_CharAdded);
            txt.KeyDown += new KeyEventHandler(txt_KeyDown);
            txt.SelectionChanged += new EventHandler(txt_SelectionChanged);
            txt.DragEnter += new DragEventHandler(txt_DragEnter);
            txt.DragDrop += new DragEventHandler(txt_DragDrop);
            //Apply settings from settings page
            doc.ApplyEditorSettings();

            doc.Editor.ContextMenuStrip = contextMenuEditor;

            // The language-name image keys set below replace the numeric image indexes passed
            // here, so the node's icon follows the record's language.
            TreeNode node = new TreeNode(fileName, 1, 1);
            node.Tag = doc.ID;
            node.ImageKey = doc.Language.Name;
            node.SelectedImageKey = doc.Language.Name;
            node.ContextMenuStrip = menuNodes;

            //Add node to the treeview
            parent.Nodes.Add(node);
            //Give the documents node to the doc
            doc.setNode(ref node);
            //Update doc states
            doc.Open = false;
            // A freshly loaded record has no tab yet (Open false) and matches the file on disk
            // (Saved true).
            doc.Saved = true;
            //Add document to the "already open" register
            Records.Add(doc.ID, doc);

            if (Properties.Settings.Default.LineNumbers)
            {
                //Measure the width of the numbers
                int width;
                // The margin is sized to the digit count of the current line count plus padding
                // that grows with zoom. For example, 250 lines at zoom 0 gives the width of 250
                // plus 5 pixels, and at zoom 2 plus 15. The width is computed once, at load time.
                width = TextRenderer.MeasureText(txt.Lines.Count.ToString(), txt.Font).Width;
                //Add some space so that text doesn't go right up to the edge
                width += ((txt.Zoom + 1) * 5);
                //Work with SNC a little to draw the 
                //line number margin at the desired width
                txt.Margins[0].Width = width;
            }

            UpdateStatusWindow("File " + file + " added." + nl);

            // The parent is expanded so the newly added node is visible right away.
            parent.Expand();

            // Language names are compared in lower case, so ALGOL or Cobol also match. For these
            // two, the stream-comment prefix and suffix from the editor's lexing settings are
            // passed to findComments.
            String langName = doc.Language.Name.ToLower();
            if (langName == "algol" || langName == "cobol")
            {
                findComments(doc.Editor.Lexing.StreamCommentPrefix, doc.Editor.Lexing.StreamCommentSufix, doc);
            }

            // Only a node placed directly under the project root marks the record as part of the
            // project.
            if (treeProject.Nodes["project"] != null && parent == treeProject.Nodes["project"])
            {
                doc.IsProjectRecord = true;
            }
            throwTextChanged = true;

            return doc;
        }
        //Make sure it is sensible to add a node to the project
        private void menuNodes_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A selected root, or a node whose parent is the second root, index 1, already in the
            // project, disables Add to Project, as does a missing project root. With nothing
            // selected, the item keeps its previous state.
            if (treeProject.SelectedNode != null)
            {
                TreeNode node = treeProject.SelectedNode;
                if (node.Parent == null || node.Parent.Index == 1 || treeProject.Nodes["project"] == null)
                {
                    addToProjectToolStripMenuItem.Enabled = false;
                }
                else
                {
                    addToProjectToolStripMenuItem.Enabled = true;
                }

            }
        }

        #region Standard Menu and Buttons

        //Search for a match to the query. It will wrap :)
        private void toolSearch_Click(object sender, EventArgs e)
        {
            // Search runs only with a current record and at least one open record; otherwise the
            // click does nothing.
            if (currentRecord != null && OpenRecordCount() != 0)
            {
                string text = currentRecord.Editor.Text;
                // The toolbar text is used as a .NET regular expression, so characters such as .
                // or ( have regex meaning. Text that is not a valid pattern is reported in the
                // status window and nothing is searched.
                Regex regex;
                try
                {
                    regex = new Regex(toolSearchTxt.Text);
                }
                catch (ArgumentException ex)
                {
                    UpdateStatusWindow(ex.Message + nl, this.ErrorColor);
                    return;
                }

                bool found = false;

                // Matching starts at the caret and, if nothing is found from there, starts again
                // at 0. Example: in ab ab with the pattern ab and the caret at 4, the first call
                // fails and the second selects the characters from index 0 to index 2.
                Match match = regex.Match(text, currentRecord.Editor.Caret.Position);

                if (match.Success)
                {
                    currentRecord.Editor.Selection.Start = match.Index;
                    currentRecord.Editor.Selection.End = match.Index + match.Length;
                    // The unfocused selection color is set to the normal selection color, so the
                    // match stays highlighted while focus remains in the toolbar box.
                    currentRecord.Editor.Selection.BackColorUnfocused = currentRecord.Editor.Selection.BackColor;
                    currentRecord.Editor.Scrolling.ScrollToCaret();

                    found = true;
                }
                else
                {
                    match = regex.Match(text, 0);

                    if (match.Success)
                    {
                        currentRecord.Editor.Selection.Start = match.Index;
                        currentRecord.Editor.Selection.End = match.Index + match.Length;
                        currentRecord.Editor.Selection.BackColorUnfocused = currentRecord.Editor.Selection.BackColor;
                        currentRecord.Editor.Scrolling.ScrollToCaret();

                        found = true;
                    }
                }

                if (!found)
                {
                    // Reported only when both the forward search and the wrapped search fail.
                    UpdateStatusWindow("No match for " + toolSearchTxt.Text + " found in the current document." + nl, this.ErrorColor);
                }

            }
        }

        private void toolSearchTxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box is marked handled and runs the same code as clicking the
            // search button.
            if (e.KeyChar == (char)Keys.Enter)
            {
                e.Handled = true;
                toolSearch_Click(toolSearch, EventArgs.Empty);
            }
        }
        #endregion

        #region "Project Manager"
        /// <summary>
        /// Creates a new project. With no project root yet, a new ProjectManager is made. With a
        /// saved project, the existing manager is reused and the root is renamed and emptied. With
        /// an unsaved project, the user may save first, skip saving, or cancel, which changes
        /// nothing. The tree changes only when ProMan.Create is true after CreateProject.
        /// </summary>
        private void projectToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            if (treeProject.Nodes["project"] == null)
            {
                ProMan = new ProjectManager();
                ProMan.CreateProject();

                // Create tells whether CreateProject finished; it is reset to false after use, so
                // each later creation is judged on its own result.
                if (ProMan.Create == true)
                {
                    // Create toplevel project node

                    TreeNode project = new TreeNode("Project Files" + " (" + ProMan.Name + ")", 0, 0);
                    // The root is named project, the key every other handler uses to find it and
                    // to decide whether a project is loaded.
                    project.Name = "project";
                    treeProject.Nodes.Add(project);

                    ProMan.Create = false;

                    // Project commands are enabled only once a project root exists.
                    saveProjectToolStripMenuItem.Enabled = true;
                    closeProjectToolStripMenuItem.Enabled = true;
                    compileProjectToolStripMenuItem.Enabled = true;
                    buildProjectToolStripMenuItem.Enabled = true;
                    executeProjectToolStripMenuItem.Enabled = true;
                    buildSettingsToolStripMenuItem.Enabled = true;
                    mergeProjectToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem1.Enabled = true;
                }
            }
            else if (ProMan != null && ProMan.Saved)
            {
                // The same manager is reused, so only the root caption and its child nodes change;
                // the old files' tabs and records are closed with them.
                ProMan.CreateProject();

                if (ProMan.Create == true)
                {
                    treeProject.Nodes["project"].Text = "Project Files" + " (" + ProMan.Name + ")";
                    CloseProjectFiles();
                    treeProject.Nodes["project"].Nodes.Clear(); ;

                    ProMan.Create = false;

                    saveProjectToolStripMenuItem.Enabled = true;
                    closeProjectToolStripMenuItem.Enabled = true;
                    compileProjectToolStripMenuItem.Enabled = true;
                    buildProjectToolStripMenuItem.Enabled = true;
                    executeProjectToolStripMenuItem.Enabled = true;
                    buildSettingsToolStripMenuItem.Enabled = true;
                    mergeProjectToolStripMenuItem.Enabled = true;
                    propertiesToolStripMenuItem1.Enabled = true;
                }
            }
            else
            {
                // Prompt the user to save or not save the current project
                // before proceeding with the new project

                DialogResult result;

                // Cancel matches neither branch below, so the current project and tree remain
                // untouched.
                result = MessageBox.Show("Would you like to save your current project?", "Open New Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // After saving, the old root and its children are removed before CreateProject
                    // runs. If creation is then abandoned, the tree is left without a project root
                    // while ProMan is the new manager.
                    ProMan.SaveProject();

                    // Remove previous project representation
                    CloseProjectFiles();
                    treeProject.Nodes["project"].Nodes.Clear();
                    treeProject.Nodes["project"].Remove();

                    // Create a new project
                    ProMan = new ProjectManager();

                    ProMan.CreateProject();

                    if (ProMan.Create == true)
                    {
                        // Create toplevel project node

                        TreeNode project = new TreeNode("Project Files" + " (" + ProMan.Name + ")", 0, 0);
                        project.Name = "project";
                        treeProject.Nodes.Add(project);

                        ProMan.Create = false;

                        saveProjectToolStripMenuItem.Enabled = true;
                        closeProjectToolStripMenuItem.Enabled = true;
                        compileProjectToolStripMenuItem.Enabled = true;
                        buildProjectToolStripMenuItem.Enabled = true;
                        executeProjectToolStripMenuItem.Enabled = true;
                        buildSettingsToolStripMenuItem.Enabled = true;
                        mergeProjectToolStripMenuItem.Enabled = true;
                        propertiesToolStripMenuItem1.Enabled = true;
                    }
                }
                else if (result == DialogResult.No)
                {
                    // Remove previous project representation
                    CloseProjectFiles();
                    treeProject.Nodes["project"].Nodes.Clear();
                    // Same as the Yes path, but without saving the old project.
                    treeProject.Nodes["project"].Remove();

                    // Create a new project
                    ProMan = new ProjectManager();

                    ProMan.CreateProject();

                    if (ProMan.Create == true)
                    {
                        // Create toplevel project node

                        TreeNode project = new TreeNode("Project Files" + " (" + ProMan.Name + ")", 0, 0);
                        project.Name = "project";
                        treeProject.Nodes.Add(project);

                        ProMan.Create = false;

                        saveProjectToolStripMenuItem.Enabled = true;
                        closeProjectToolStripMenuItem.Enabled = true;
                        compileProjectToolStripMenuItem.Enabled = true;
                        buildProjectToolStripMenuItem.Enabled = true;
                        executeProjectToolStripMenuItem.Enabled = true;
                        buildSettingsToolStripMenuItem.Enabled = true;
                        mergeProjectToolStripMenuItem.Enabled = true;
                        propertiesToolStripMenuItem1.Enabled = true;
                    }
                }
            }

        }

        /// <summary>
        /// Closes every file of the open project: unsaved files are offered a save, their tabs
        /// are removed and their records leave Records.
        /// </summary>
        private void CloseProjectFiles()
        {
            // Iterate over file collection while removing files

            foreach (TreeNode node in treeProject.Nodes["project"].Nodes)
            {
                // Each project node's Tag gives the record to shut down. Unsaved files
                // are offered a Yes/No save, and No leaves their edits unsaved with no
                // further prompt.
                Record doc = Records[(int)node.Tag];

                // Ellicit save on the current files
                if (!doc.Saved)
                {
                    DialogResult result;
                    result = MessageBox.Show("Save file " + Path.GetFileName(doc.File) + "?", "Save File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result == DialogResult.Yes)
                    {
                        doc.Save();
                    }
                    else
                    {
                        // No drops the edits, so the tab's own prompt does not ask again.
                        doc.Saved = true;
                    }
                }

                // Locate and remove representation to tab

                if (doc.Open && doc == currentRecord)
                {
                    // When the current document's tab is removed, a neighbouring tab
                    // is selected. Removing the tab at index 3 selects index 2, and
                    // removing index 0 selects the new first tab. Nothing is selected
                    // if no tabs remain.
                    int index = Tabs.TabButtons.IndexOf(doc.TabButton);
                    Tabs.RemoveAt(index);

                    // Insure that if we open  tabs exist to recieve control
                    if (Tabs.TabCount > 0)
                    {
                        if (index == 0)
                        {
                            Tabs.SelectTab(0);
                        }
                        else
                        {
                            Tabs.SelectTab(index - 1);
                        }
                    }
                }
                else if (doc.Open)
                {
                    // Other open records are closed by the index stored in their tab
                    // button's Tag.
                    Tabs.RemoveAt((int)doc.TabButton.Tag);
                }
                // A tab whose removal was cancelled stays open and keeps its record.
                if (!doc.Open)
                    Records.Remove(doc.ID);
            }
        }

        /// <summary>
        /// Opens a project file chosen by the user. The current project, if any, must be saved, or
        /// the user must agree to drop it. Then each of its files may be saved, its open tabs are
        /// closed and its root is removed. After that, the new project is loaded and each listed
        /// file that still exists is loaded under a new project root.
        /// </summary>
        private void projectToolStripMenuItem2_Click(object sender, System.EventArgs e)
        {
            bool continu = false;

            // Allow the user to open a new project only if
            // there is no pending open project or they allow
            // the disposal of the pending open project

            if (treeProject.Nodes["project"] == null || (ProMan != null && ProMan.Saved))
            {
                // No prompt is needed when there is no project root or the project is already
                // saved.
                continu = true;
            }
            else
            {
                DialogResult result;

                result = MessageBox.Show("Would you like to save your current project?", "Open New Project", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    ProMan.SaveProject();
                    continu = true;
                }
                else if (result == DialogResult.No)
                {
                    continu = true;
                }

            }

            if (continu)
            {
                // The dialog starts in the configured project folder and lists only .empu files;
                // cancelling it leaves the current project in place.
                OpenFileDialog dialog = new OpenFileDialog();

                dialog.InitialDirectory = Properties.Settings.Default.ProjectPath;
                dialog.Title = "Open Project";
                dialog.Filter = "EMPU Project|*.empu";

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    if (treeProject.Nodes["project"] != null)
                    {

                        CloseProjectFiles();

                        // Clear representation of project 

                        treeProject.Nodes["project"].Nodes.Clear();
                        // Nodes are cleared only after every record was handled, and then the root
                        // itself is removed.
                        treeProject.Nodes["project"].Remove();
                    }

                    // Open new project

                    ProMan = new ProjectManager();

                    // OpenProject reports whether loading succeeded. On failure, the tree has no
                    // project root and the project menu items keep their previous state.
                    if (ProMan.OpenProject(dialog.FileName))
                    {
                        // The new root is created only after a successful open, with the same
                        // project name key the other handlers look up.
                        UpdateStatusWindow("Project " + ProMan.Name + " opened." + nl, SuccessColor);

                        TreeNode project = new TreeNode("Project Files" + " (" + ProMan.Name + ")", 0, 0);
                        project.Name = "project";
                        treeProject.Nodes.Add(project);

                        // Files listed in the project that no longer exist are reported and
                        // skipped. The rest are loaded closed under the project root, which also
                        // flags them as project records.
                        foreach (string file in ProMan.Files)
                        {
                            if (File.Exists(file))
                            {
                                OpenDragDoc(file, treeProject.Nodes["project"]);
                            }
                            else
                            {
                                UpdateStatusWindow("Error opening " + file + "." + nl + "File may have been removed or renamed." + nl, ErrorColor);
                            }
                        }

                        // Enable necessary project commands

                        saveProjectToolStripMenuItem.Enabled = true;
                        closeProjectToolStripMenuItem.Enabled = true;
                        compileProjectToolStripMenuItem.Enabled = true;
                        buildProjectToolStripMenuItem.Enabled = true;
                        executeProjectToolStripMenuItem.Enabled = true;
                        buildSettingsToolStripMenuItem.Enabled = true;
                        mergeProjectToolStripMenuItem.Enabled = true;

                        propertiesToolStripMenuItem1.Enabled = true;
                    }
                }
            }
        }

        // Open the project properties dialog

        private void propertiesToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // The dialog is handed the current manager. When it closes, prop_FormClosing copies
            // its ProMan back into the form and refreshes the root caption.
            ProjectProperties prop = new ProjectProperties();
            prop.FormClosing += new FormClosingEventHandler(prop_FormClosing);

            prop.ProMan = ProMan;
            prop.ShowDialog();
        }

        private void prop_FormClosing(object sender, FormClosingEventArgs e)
        {
            // This reads the project root by name, so it relies on a loaded project; the
            // Properties item is enabled only while that root exists.
            ProMan = ((ProjectProperties)sender).ProMan;
            treeProject.Nodes["project"].Text = "Project Files" + " (" + ProMan.Name + ")";
            // SavedInProperties is a one-shot flag: it is cleared after reporting, so a later
            // closing reports only a new save.
            if (ProMan.SavedInProperties)
            {
                ProMan.SavedInProperties = false;
                UpdateStatusWindow("Details of project " + ProMan.Name + " saved successfully." + nl, SuccessColor);
            }
        }

        /// <summary>
        /// Re-evaluated each time the Project menu opens, based only on whether the project root is
        /// in the tree; the save and close items are set by the File menu handler instead.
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
        // Save all the applicable projects

        private void saveProjectToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // A manager and the project root are both needed, as the loop below walks the root's
            // children; a creation abandoned after the old project closed leaves a manager without
            // a root. With SaveAllProFiles set, every project record is saved before the project
            // file itself. Only the result of SaveProject decides which status message appears.
            if (ProMan != null && treeProject.Nodes["project"] != null)
            {
                if (Properties.Settings.Default.SaveAllProFiles == true)
                {
                    Record doc;
                    foreach (TreeNode node in treeProject.Nodes["project"].Nodes)
                    {
                        doc = Records[(int)node.Tag];
                        doc.Save();
                    }
                }
                if (ProMan.SaveProject())
                {
                    UpdateStatusWindow("Project " + ProMan.Name + " saved successfully." + nl, SuccessColor);
                }
                else
                {
                    UpdateStatusWindow("An error occurred when saving project " + ProMan.Name + "." + nl, ErrorColor);
                }
            }
            else
            {
                UpdateStatusWindow("No active project." + nl, ErrorColor);
            }
        }

        #endregion
        /// <summary>
        /// Recomputes File menu states each time the menu opens. Project save and close need both a
        /// manager and a project root. Save, print and page setup need a current record and at
        /// least one open record.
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
            if (currentRecord == null || OpenRecordCount() == 0)
            {
                saveToolStripMenuItem.Enabled = false;
                saveAsToolStripMenuItem.Enabled = false;
                saveAllToolStripMenuItem.Enabled = false;
                printPreviewToolStripMenuItem.Enabled = false;
                pageSetupToolStripMenuItem.Enabled = false;
                printToolStripMenuItem.Enabled = false;
            }
            else
            {
                saveToolStripMenuItem.Enabled = true;
                saveAsToolStripMenuItem.Enabled = true;
                saveAllToolStripMenuItem.Enabled = true;
                printPreviewToolStripMenuItem.Enabled = true;
                pageSetupToolStripMenuItem.Enabled = true;
                printToolStripMenuItem.Enabled = true;
            }
        }

        /// <summary>
        /// The clicked recent-file item's Text is used as the full path. A record with that exact
        /// path is shown through OpenRecord; otherwise the file is opened with OpenDoc. A path that
        /// no longer exists is reported by its file name only.
        /// </summary>
        private void recentItem_Click(object sender, EventArgs e)
        {
            string file = ((ToolStripMenuItem)sender).Text;
            if (File.Exists(file))
            {
                bool found = false;
                foreach (Record rec in Records.Values)
                {
                    if (rec.File == file)
                    {
                        // The first record with a matching path wins, and the search stops there.
                        OpenRecord(rec.Node);
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    OpenDoc(file);
                }
            }
            else
            {
                UpdateStatusWindow("File " + Path.GetFileName(file) + " no longer exists at the specified location." + nl, this.ErrorColor);
            }
        }

        /// <summary>
        /// Moves the selected node into the project from the context menu. A root, or a node whose
        /// parent is at index 1 and so already a project file, is left alone.
        /// </summary>
        private void addToProjectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ProMan != null && treeProject.SelectedNode != null)
            {
                TreeNode node = treeProject.SelectedNode;
                if (node.Parent != null && node.Parent.Index != 1)
                {
                    TreeNode clone = (TreeNode)node.Clone();
                    Record doc = Records[(int)node.Tag];
                    // As in the drag handlers, the record is pointed at the clone before the
                    // original node is removed.
                    doc.setNode(ref clone);
                    treeProject.Nodes["project"].Nodes.Add(clone);
                    node.Remove();

                    // Get the new empty file name the project form computed using
                    // the path determined by the open project.
                    doc.File = ProMan.AddFile(ref doc);
                    // Unlike the drag handlers, the path from AddFile is assigned directly and no
                    // rename message is shown, even when the file name changed.
                    string TEMP_NEW = Path.GetFileName(doc.File);

                    // Update the doc file path and the user interface.
                    if (doc.TabButton != null)
                        doc.TabButton.Text = TEMP_NEW;
                    doc.Node.Text = TEMP_NEW;

                    treeProject.Nodes["project"].Expand();
                }
            }
        }
    }
}
