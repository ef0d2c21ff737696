/*
 * Implements the main form's handlers for closing or removing project documents, opening
 * documents, applying preferences, keeping the recent-file list, merging another project, checking
 * for updates, and building or compiling documents. Records are looked up by the integer ID stored
 * in each tree node's Tag, and the same Record object links its editor, tab button and tree node,
 * so closing one removes all of them together. Project changes go through ProMan, which is saved
 * right after a file is removed and handed new files when a project is merged. Build and Compile
 * run the configured command on a worker thread, read its output, mark error lines in the editor,
 * and marshal every control update back with Invoke or BeginInvoke. isCompiling is set on the UI
 * thread before a worker starts and cleared on the worker's exit paths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Media;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml;

namespace EMPU {
    public partial class frmMain : Form {
        /// <summary>
        /// Handles closing the selected document or removing it from the project.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e) {
            // The node's Tag must hold a boxed int record ID, because the cast unboxes it and the
            // value is used as the key into Records.
            Record rec = Records[(int)treeProject.SelectedNode.Tag];
            // close decides whether the record is torn down after the prompts. deleteFromFile is
            // set only in the project-removal branch, so a file on disk is deleted only when the
            // user confirms removal from the project.
            bool close = false, deleteFromFile = false;

            // Ask if they want to save the opened file if it is not saved
            if (!rec.Saved && treeProject.SelectedNode.Parent == treeProject.Nodes["docs"]) {
                string msg = "Save file " + rec.ToolButton.Text + "?", cap = "Save File";
                // Yes saves first, No closes without saving, and Cancel leaves close false so the
                // document stays open.
                var res = MessageBox.Show(msg, cap, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (res == DialogResult.Yes) {
                    // Save reports success as a bool, and a false result leads to a second prompt
                    // instead of silently dropping the edits.
                    if (rec.Save()) {
                        // If saved, update the status window, set the saved flag flag, and close the tab
                        UpdateStatusWindow("File " + rec.File + " saved successfully." + nl, SuccessColor);
                        close = true;
                    } else {
                        // Otherwise, ask if they would like to close without saving
                        var res2 = MessageBox.Show("There was an problem saving the file. Would you like to cose the file without saving?", "Error Saving", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question);
                        // Answering No here keeps the unsaved document open.
                        if (res2 == DialogResult.Yes) {
                            // Close the tab
                            close = true;
                        }
                    }
                } else if (res == DialogResult.No) {
                    // If they say no to saving, close the tab anyway
                    close = true;
                }
            } else if (rec.Saved && treeProject.SelectedNode.Parent == treeProject.Nodes["docs"]) {
                // The file is fine to be closed if it's already saved
                close = true;
            } else {
                // The selected item is the project file
                // Ask if they want to remove the file from the project
                string msg = "Remove file " + rec.ToolButton.Text + " from project?" + nl +
                    "Note, this will delete the file from the project directory.";
                // Nodes whose parent is not "docs" reach this branch, and they are treated as
                // project files whose removal also deletes the file on disk.
                string cap = "Remove File";
                var res = MessageBox.Show(msg, cap, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // No leaves both flags false, so the record is kept as it is.
                if (res == DialogResult.Yes) {
                    // Remove file and close documents window
                    close = true;
                    deleteFromFile = true;
                }
            }

            // If the close flag is set, close the tab
            if (close) {
                // Get the tab index
                int index = toolStripTabs.Items.IndexOf(rec.ToolButton);

                // Store whether the file is currently open and whether its the current one (for reselecting the next open tab after the closing one)
                bool open = rec.Open;
                // The check compares references, so only the exact Record object that is current
                // counts.
                bool sel = (rec == currentRecord);

                // Check to remove the file from the project project
                if (treeProject.Nodes["project"] != null && rec.Node.Parent == treeProject.Nodes["project"]) {
                    // The project is marked unsaved and saved at once, so its file list no longer
                    // names the file before the file itself is deleted.
                    ProMan.RemoveFile(rec.File);
                    ProMan.Saved = false;
                    ProMan.SaveProject();
                    if (deleteFromFile) File.Delete(rec.File);
                }

                // Remove the objects from their lists
                rec.Open = false;
                panelMain.Controls.Remove(rec.Editor);
                toolStripTabs.Items.Remove(rec.ToolButton);
                treeProject.Nodes.Remove(rec.Node);
                Records.Remove(rec.ID);

                // If there are still things in the list, open the next
                if (toolStripTabs.Items.Count > 0) {
                    // Only do it tough if this was the current document
                    if (sel) {
                        // And only if it was open
                        if (open) {
                            // Worked example: closing the tab at index 2 of [a, b, c, d] leaves
                            // [a, b, d] and selects Items[1] (b), the tab to its left. Closing
                            // index 0 selects the new Items[0], which was the tab to its right.
                            if (index == 0) // If this is the first item in the list, select the next
                                setSelected((ToolStripSplitButton)toolStripTabs.Items[0]);
                            else
                                setSelected((ToolStripSplitButton)toolStripTabs.Items[index - 1]); // Select the previous
                        }
                    }
                }
                // rec.File is still readable here although the record has left every collection.
                UpdateStatusWindow("File " + rec.File + " removed." + nl);
            } // Closing statements
        }

        /// <summary>
        /// Handles opening the selected file.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void openToolStripMenuItem_Click(object sender, EventArgs e) {
            if (treeProject.SelectedNode != null) {
                // The index is taken among the root nodes only. A child node is not in that
                // collection, so IndexOf gives -1 and the node is opened. Only the two root
                // folders at indexes 0 and 1 are skipped.
                int index = treeProject.Nodes.IndexOf(treeProject.SelectedNode);
                if (index != 0 && index != 1) { // Don't open these directories
                    OpenRecord(treeProject.SelectedNode); // Open the document
                }
            }
        }

        /// <summary>
        /// Handles display of the Preferences window.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void preferencesToolStripMenuItem_Click(object sender, EventArgs e) {
            // The dialog is modal, so this call returns only after the preferences window has
            // closed.
            SetDialog.ShowDialog();
        }

        // -----------Methods-----------

        /// <summary>
        /// Applies changes in the Preferenes window if the applied flag is set.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        void SetDialog_FormClosing(object sender, FormClosingEventArgs e) {
            // The flag is cleared before the settings are applied, so a later close without Apply
            // does not apply them again.
            if (SetDialog.applied) {
                SetDialog.applied = false;
                if (Properties.Settings.Default.ToolbarVisible) {
                    // A split container at the same client point as the toolbar means the toolbar
                    // was hidden, so the container is pushed down to y 54 to make room before the
                    // toolbar is shown.
                    if (this.PointToClient(splitContainerMain.Location) == this.PointToClient(toolStrip.Location))
                        splitContainerMain.Location = new Point(0, 54);
                    toolStrip.Visible = true;
                } else if (!Properties.Settings.Default.ToolbarVisible) {
                    // Hiding the toolbar moves the container up into the toolbar's place, unless
                    // it is there already.
                    if (this.PointToClient(splitContainerMain.Location) != this.PointToClient(toolStrip.Location))
                        splitContainerMain.Location = toolStrip.Location;
                    toolStrip.Visible = false;
                }
                // Icon size setting 0, 1 or 2 gives square buttons of 20, 24 or 28 pixels. Any
                // other value leaves the sizes unchanged. GetType equality matches ToolStripButton
                // exactly, so items of derived types keep their size.
                switch (Properties.Settings.Default.ToolbarIconSize) {
                    case 0:
                        foreach (ToolStripItem i in toolStrip.Items)
                            if (i.GetType() == typeof(ToolStripButton))
                                i.Size = new Size(20, 20);
                        toolStrip.Refresh();
                        break;
                    case 1:
                        foreach (ToolStripItem i in toolStrip.Items)
                            if (i.GetType() == typeof(ToolStripButton))
                                i.Size = new Size(24, 24);
                        toolStrip.Refresh();
                        break;
                    case 2:
                        foreach (ToolStripItem i in toolStrip.Items)
                            if (i.GetType() == typeof(ToolStripButton))
                                i.Size = new Size(28, 28);
                        toolStrip.Refresh();
                        break;
                }
                // This uses the same position test as the toolbar, with panelMain offset to y 21
                // below the tab strip when the tabs are shown.
                if (Properties.Settings.Default.ShowTabs) {
                    if (this.PointToClient(panelMain.Location) == this.PointToClient(toolStripTabs.Location))
                        panelMain.Location = new Point(0, 21);
                    toolStripTabs.Visible = true;
                } else if (!Properties.Settings.Default.ShowTabs) {
                    if (this.PointToClient(panelMain.Location) != this.PointToClient(toolStripTabs.Location))
                        panelMain.Location = toolStripTabs.Location;
                    toolStripTabs.Visible = false;
                }
                // layoutSwitched records the arrangement currently on screen, and SwitchLayout is
                // called only when it differs from the setting. After a swap the project window
                // sits in Panel1 instead of Panel2, which is why the collapsed panel depends on
                // SwapMainLayout.
                if (layoutSwitched != Properties.Settings.Default.SwapMainLayout) SwitchLayout();
                if (Properties.Settings.Default.SwapMainLayout) {
                    splitContainerVert.Panel1Collapsed = !Properties.Settings.Default.ShowDocMan;
                } else {
                    splitContainerVert.Panel2Collapsed = !Properties.Settings.Default.ShowDocMan;
                }

                splitContainerMain.Panel2Collapsed = !Properties.Settings.Default.ShowMsgWin;

                // Every record reapplies the editor settings, including records whose tabs are not
                // visible.
                foreach (Record r in Records.Values) r.ApplyEditorSettings();
            }
        }

        /// <summary>
        /// Adds a file to the recent file list.
        /// </summary>
        /// <param name="file">File to add.</param>
        private void AddToRecent(string file) {
            // recentFiles keeps the oldest entry at index 0 and the newest at the end. The menu is
            // the reverse, with the newest item inserted at the top.
            if (recentFiles.Contains(file)) {
                // Re-add file if the file already exists
                recentFiles.Remove(file);
                recentFiles.Add(file);
                // RemoveByKey finds the menu item by its Name, which is set to the file path on
                // every insert, so the old entry is removed before it is re-added at the top.
                recentToolStripMenuItem.DropDownItems.RemoveByKey(file);
                ToolStripMenuItem i = new ToolStripMenuItem(file, null, recentItem_Click);
                i.Name = file;
                recentToolStripMenuItem.DropDownItems.Insert(0, i);
            } else if (recentFiles.Count < Properties.Settings.Default.RecentFileListLen) {
                // Just add the file normally
                recentFiles.Add(file);
                ToolStripMenuItem i = new ToolStripMenuItem(file, null, recentItem_Click);
                i.Name = file;
                recentToolStripMenuItem.DropDownItems.Insert(0, i);
            } else {
                // Or push off the first file and add a new one
                recentToolStripMenuItem.DropDownItems.RemoveAt(Properties.Settings.Default.RecentFileListLen - 1);
                recentFiles.RemoveAt(0);
                recentFiles.Add(file);
                ToolStripMenuItem i = new ToolStripMenuItem(file, null, recentItem_Click);
                i.Name = file;
                recentToolStripMenuItem.DropDownItems.Insert(0, i);
            }
        }

        /// <summary>
        /// Clears the recent files list.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void clearRecentToolStripMenuItem_Click(object sender, EventArgs e) {
            // Clearing the list always reports success in the status window.
            ClearRecentFilesList();
            UpdateStatusWindow("Recent document list cleared." + nl, SuccessColor);
        }

        /// <summary>
        /// Clears the recent files list.
        /// </summary>
        public void ClearRecentFilesList() {
            recentFiles.Clear();
            // Recent entries sit above the first separator in the dropdown, so items are removed
            // from the top until a separator reaches index 0. The separator and everything below
            // it stay in place.
            while (recentToolStripMenuItem.DropDownItems[0].GetType() != typeof(ToolStripSeparator))
                recentToolStripMenuItem.DropDownItems.RemoveAt(0);
        }

        /// <summary>
        /// Handles the opening of the Project merge dialog.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void mergeProjectToolStripMenuItem_Click(object sender, EventArgs e) {
            // A new dialog is created each time, and the closing handler is attached before
            // ShowDialog so the merge runs when the dialog closes.
            MergeProject mp = new MergeProject();
            mp.FormClosing += merge_FormClosing;
            mp.ShowDialog();
        }

        /// <summary>
        /// Handles actually merging the project, if everything is fine.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void merge_FormClosing(object sender, FormClosingEventArgs e) {
            MergeProject mp = (MergeProject)sender;
            // Merging happens only when the dialog chose a project path and a project is currently
            // loaded under the "project" root node.
            if (!string.IsNullOrWhiteSpace(mp.project) && treeProject.Nodes["project"] != null) {
                XmlDocument xmldoc = new XmlDocument();
                List<string> files = new List<string>();
                // Each incoming file is mapped to the current project's folder by its file name
                // alone, so files from different folders with the same name map to the same
                // target.
                string folder = Path.GetDirectoryName(ProMan.Location);
                string newpath = "";
                xmldoc.Load(mp.project);
                // The file list is the Location attribute of each child of the Files element under
                // the merged project's root.
                foreach (XmlNode node in xmldoc.DocumentElement["Files"].ChildNodes)
                    files.Add(node.Attributes["Location"].Value);
                // In replace mode, a name that already exists in the project folder updates the
                // matching open record from the incoming file. Other files are opened and added.
                // Without replace, every file is added through AddFile.
                if (mp.replace) {
                    foreach (string file in files) {
                        newpath = folder + "\\" + Path.GetFileName(file);
                        if (File.Exists(newpath)) {
                            // Only a record whose path exactly equals the target path is updated,
                            // so an existing target file with no open record is left untouched.
                            foreach (Record rec in Records.Values) {
                                if (rec.File == newpath) {
                                    // The incoming file replaces the record's text only when it
                                    // was written more recently than the file the record points
                                    // to.
                                    if (File.GetLastWriteTime(rec.File) < File.GetLastWriteTime(file)) {
                                        // Figure out the character encoding
                                        FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
                                        if (fs.CanSeek) {
                                            byte[] bom = new byte[4];
                                            // A file shorter than four bytes leaves the unread
                                            // bytes at zero, so it falls to the no-mark UTF-8
                                            // branch unless its bytes already match a mark.
                                            fs.Read(bom, 0, 4);
                                            if (bom[0] == 0xEF && bom[1] == 0xBB && bom[2] == 0xBF) {
                                                rec.Encoding = Encoding.UTF8; // UTF8
                                                rec.Editor.Encoding = Encoding.UTF8;
                                            } else if (bom[0] == 0xFF && bom[1] == 0xFE) {
                                                rec.Encoding = Encoding.Unicode; // UCS-2, LE byte order
                                                rec.Editor.Encoding = Encoding.Unicode;
                                            } else if (bom[0] == 0xFE && bom[1] == 0xFF) {
                                                rec.Encoding = Encoding.BigEndianUnicode; // UCS-2, BE byte order
                                                rec.Editor.Encoding = Encoding.UTF8; // ScintillaNET doesn't support big endian encodings
                                            } else if (bom[0] == 0x00 && bom[1] == 0x00 && bom[2] == 0xFE && bom[3] == 0xFF) {
                                                rec.Encoding = new UTF32Encoding(true, true); // UTF-32, BE byte order
                                                rec.Editor.Encoding = Encoding.Unicode;
                                            } else {
                                                rec.Encoding = new UTF8Encoding(false); // No mark: UTF-8, which reads ASCII the same
                                                rec.Editor.Encoding = Encoding.UTF8;
                                            }
                                        } else {
                                            // File is console input or output, or something like that
                                            rec.Encoding = Encoding.GetEncoding(1252); // Western(windows)
                                            // When the stream cannot seek, the editor gets code
                                            // page 1252 through the native interface instead of an
                                            // Encoding object.
                                            rec.Editor.NativeInterface.SetCodePage(1252);
                                        }
                                        fs.Close();
                                        // The reloaded text also becomes PreviousState, so the
                                        // baseline matches the new content. The record is then
                                        // marked unsaved and saved, which writes the merged text
                                        // to the record's own path in the project folder.
                                        rec.Editor.Text = File.ReadAllText(file, rec.Encoding);
                                        rec.PreviousState = rec.Editor.Text;
                                        rec.Saved = false;
                                        rec.Save();
                                    }
                                }
                            }
                        } else {
                            // OpenDragDoc puts the file under the project node. AddFile takes the
                            // record by ref and returns the path the record should use, and the
                            // node label follows that path.
                            Record r = OpenDragDoc(file, treeProject.Nodes["project"]);
                            r.File = ProMan.AddFile(ref r);
                            r.Node.Text = Path.GetFileName(r.File);
                        }
                    }
                } else {
                    foreach (string file in files) {
                        newpath = folder + "\\" + Path.GetFileName(file);
                        // newpath is computed in this loop but only the incoming path is passed
                        // on.
                        Record r = OpenDragDoc(file, treeProject.Nodes["project"]);
                        r.File = ProMan.AddFile(ref r);
                        r.Node.Text = Path.GetFileName(r.File);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the view of the View menu. Sets check marks for the main window layout,
        /// project window visibility, and message window visibility.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e) {
            // The check marks are refreshed from the settings each time the menu opens, so changes
            // made in Preferences are reflected.
            switchLayoutToolStripMenuItem.Checked = Properties.Settings.Default.SwapMainLayout;
            messageWindowToolStripMenuItem.Checked = Properties.Settings.Default.ShowMsgWin;
            projectWindowToolStripMenuItem.Checked = Properties.Settings.Default.ShowDocMan;
        }

        /// <summary>
        /// Handles checking for updates.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void updateToolStripMenuItem_Click(object sender, EventArgs e) {
            // Any failure, whether from the network or from reading the reply, is caught, reported
            // in the status window and logged.
            try {
                WebClient web = new WebClient();
                web.Headers.Add("user-agent", "empu-client");
                Stream stream = web.OpenRead("http://www.updates.example/empu/version_information");
                StreamReader sr = new StreamReader(stream);
                string str = sr.ReadToEnd();
                // The reply is split on '^', and only the first field is used as the latest
                // version.
                string[] vers = str.Split('^');
                Version latest, current;
                // When both strings parse as Version, the numeric parts are compared. Otherwise a
                // plain string CompareTo is used. Example: "1.10.0" against "1.9.0" is newer as a
                // Version, but the string comparison would rank it lower because '1' sorts before
                // '9'.
                bool newer = Version.TryParse(vers[0].Trim(), out latest) && Version.TryParse(Application.ProductVersion, out current)
                    ? latest > current : vers[0].CompareTo(Application.ProductVersion) > 0;
                if (newer) {
                    DialogResult dlgres = MessageBox.Show("A new version of EMPU (" + vers[0] + ") is available." + nl +
                        "Would you like to visit the website to download it?", "EMPU Update", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (dlgres == DialogResult.Yes) Process.Start("http://updates.example/software/empu/");
                } else MessageBox.Show("You are using the latest version of EMPU", "EMPU Update", MessageBoxButtons.OK, MessageBoxIcon.Information);
            } catch (Exception ex) {
                UpdateStatusWindow("An error occurred while checking for updates. Please try again later.", ErrorColor);
                Log.Write(ex.Message);
            }
        }

        /// <summary>
        /// Shows the build settings dialog.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void buildSettingsToolStripMenuItem_Click(object sender, EventArgs e) {
            // The dialog gets the same project manager in its initializer, so any settings it
            // changes apply to the loaded project.
            new ProjectBuildSettings { ProMan = ProMan }.ShowDialog();
        }

        // ----------Methods----------

        /// <summary>
        /// Starts a new thread to handle a build command.
        /// </summary>
        /// <param name="rec">Document record to build.</param>
        void Build(Record rec) {
            // isCompiling is set on the UI thread before the worker starts. The worker clears it
            // on its timeout, success, error and exception paths.
            isCompiling = true;
            string filename = Path.GetFileName(rec.File);
            UpdateCompileWindow("Building " + filename, Color.FromArgb(38, 125, 189));
            // The echoed command substitutes only the file name for %f, while the worker
            // substitutes the full path.
            UpdateCompileWindow(rec.Language.Build.Replace("%f", filename) + " (Directory: " + Path.GetDirectoryName(rec.File) + ")",
                Color.FromArgb(38, 125, 189));
            Thread th = new Thread(delegate() {
                // %f becomes the full path and %e becomes the base name plus ".exe". Example: "gcc
                // %f -o %e" for C:\src\app.c gives "gcc C:\src\app.c -o app.exe".
                string cmd = rec.Language.Build.Replace("%f", rec.File);
                cmd = cmd.Replace("%e", Path.GetFileNameWithoutExtension(rec.File) + ".exe");
                ProcessStartInfo info = new ProcessStartInfo();
                info.RedirectStandardError = true;
                info.RedirectStandardOutput = true;
                info.WorkingDirectory = Path.GetDirectoryName(rec.File);
                // UseShellExecute must be false for the standard output and error streams to be
                // redirected.
                info.UseShellExecute = false;
                info.ErrorDialog = true;
                info.CreateNoWindow = true;
                bool exists = false;
                bool dotexe = false;
                string cmdnoargs = "";
                string quote = "";
                // A command starting with a quote takes every character up to the matching quote
                // as the program. Example: "\"C:\Tools\cc\" %f" gives C:\Tools\cc. If only cc.exe
                // exists there, dotexe adds the extension.
                if (cmd[0] == '"' || cmd[0] == '\'') {
                    quote = cmd[0].ToString();
                    for (int i = 1; i < cmd.Length; i++) {
                        if (cmd[i].ToString() == quote) break;
                        cmdnoargs += cmd[i].ToString();
                    }
                    if (File.Exists(cmdnoargs))
                        exists = true;
                    else if (File.Exists(cmdnoargs + ".exe")) {
                        exists = true;
                        dotexe = true;
                    } else {
                        // Each PATH folder is scanned for a file whose full name or extensionless
                        // name equals the program name. exists only selects the error message in
                        // the catch below; it never prevents the launch attempt.
                        foreach (string p in Environment.GetEnvironmentVariable("Path").Split(';'))
                            if (exists) break;
                            else if (Directory.Exists(p)) {
                                foreach (string f in Directory.GetFiles(p))
                                    if (Path.GetFileName(f) == cmdnoargs || Path.GetFileNameWithoutExtension(f) == cmdnoargs) {
                                        exists = true;
                                        break;
                                    }
                            }
                    }
                } else {
                    // An unquoted command takes its first space-separated token as the program, so
                    // "gcc C:\src\app.c -o app.exe" gives "gcc".
                    cmdnoargs = cmd.Split(' ')[0];
                    foreach (string p in Environment.GetEnvironmentVariable("Path").Split(';'))
                        if (exists) break;
                        else if (Directory.Exists(p)) {
                            foreach (string f in Directory.GetFiles(p))
                                if (Path.GetFileName(f) == cmdnoargs || Path.GetFileNameWithoutExtension(f) == cmdnoargs) {
                                    exists = true;
                                    break;
                                }
                        }
                }
                try {
                    info.FileName = dotexe ? cmdnoargs + ".exe" : cmdnoargs;
                    // The arguments are the command with the program text, and its quotes if any,
                    // removed. For the gcc example this leaves " C:\src\app.c -o app.exe".
                    info.Arguments = cmd.Replace(quote + cmdnoargs + quote, "");
                    if (Properties.Settings.Default.AutoSwitchMsgWin)
                        BeginInvoke(new Action(() => { tabControlStat.SelectedTab = tabControlStat.TabPages[1]; }));
                    Process p2 = Process.Start(info);
                    // Both streams start draining before the wait, so a process that fills one
                    // pipe cannot block while waiting for the other to be read.
                    Task<string> outText = p2.StandardOutput.ReadToEndAsync();
                    Task<string> errText = p2.StandardError.ReadToEndAsync();

                    // The process gets 20000 ms. On timeout only a message is shown, and none of
                    // the output is parsed.
                    if (!p2.WaitForExit(20000)) {
                        Invoke(new Action(() => {
                            UpdateCompileWindow("Error: The build process timed out : " + filename, ErrorColor);
                        }));
                        isCompiling = false;
                        return;
                    }
                    // Non-blank stdout lines are posted in order. Each lambda captures its own
                    // line variable, declared inside the loop.
                    StringReader outReader = new StringReader(outText.Result);
                    while (outReader.Peek() != -1) {
                        string line = outReader.ReadLine();
                        if (!string.IsNullOrWhiteSpace(line)) {
                            BeginInvoke(new Action(() => { UpdateCompileWindow(line); }));
                        }
                    }
                    // Each stderr line is paired with a line number. errorline is not reset, so a
                    // line without a match inherits the number of the last matched line, and lines
                    // before any match get 0.
                    List<KeyValuePair<int, string>> errors = new List<KeyValuePair<int, string>>();
                    int errorline = 0;

                    // Parse Errors/Warnings
                    StringReader errReader = new StringReader(errText.Result);
                    while (errReader.Peek() != -1) {
                        string line = errReader.ReadLine();
                        // Group 1 of the language's pattern must capture the line number. Example:
                        // ":(\d+):" on "app.c:12: error" gives "12", which marks editor line index
                        // 11.
                        if (!string.IsNullOrWhiteSpace(rec.Language.RegEx) && !string.IsNullOrWhiteSpace(line)) {
                            string numb = "";
                            try {
                                numb = new Regex(rec.Language.RegEx).Match(line).Groups[1].Value;
                            } catch {
                                Invoke(new Action(() => { UpdateCompileWindow("Regular expression for finding error line was not in the correct format.", ErrorColor); }));
                            }
                            if (!string.IsNullOrWhiteSpace(numb)) {
                                errorline = Convert.ToInt32(numb);
                                if (errorline != 0) {
                                    Invoke(new Action(() => {
                                        ScintillaNET.Range rng = rec.Editor.Lines[errorline - 1].Range;
                                        // The range start skips leading whitespace, so the red
                                        // indicator begins at the first visible character.
                                        // Example: "    x = 1;" has length 10 and trimmed length
                                        // 6, so the start moves 4.
                                        rng.Start += rng.Text.Length - rng.Text.TrimStart().Length;
                                        rec.Editor.Indicators[0].Color = Color.Red;
                                        rng.SetIndicator(0);
                                    }));
                                }
                            }
                        }
                        // Every non-blank stderr line is kept, matched or not, so any stderr
                        // output sends the result down the error branch.
                        if (!string.IsNullOrWhiteSpace(line)) {
                            errors.Add(new KeyValuePair<int, string>(errorline, line));
                        }
                    }
                    // Success means stderr had no non-blank line; the process exit code is not
                    // read.
                    if (errors.Count == 0) {
                        BeginInvoke(new Action(() => {
                            UpdateCompileWindow("Build finished successfully", SuccessColor);
                            if (Properties.Settings.Default.CompFinishBeep)
                                SystemSounds.Asterisk.Play();
                            isCompiling = false;
                        }));
                    } else
                        BeginInvoke(new Action(() => {
                            // Each message is passed with its line number (0 when none was found)
                            // and the record, so the compile window can relate the entry to that
                            // document.
                            foreach (KeyValuePair<int, string> err in errors)
                                UpdateCompileWindow(err.Value, ErrorColor, err.Key, rec);
                            if (Properties.Settings.Default.CompErrBeep)
                                SystemSounds.Exclamation.Play();
                            isCompiling = false;
                        }));
                } catch (Exception ex) {
                    // A failed launch of a program that was not found by the path checks gets the
                    // not-found hint. Any other exception shows its message and is logged.
                    if (!exists) {
                        BeginInvoke(new Action(() => {
                            isCompiling = false;
                            UpdateCompileWindow("The compiler you specified could not be found.", ErrorColor);
                            UpdateCompileWindow("You may need to add its location to the PATH environment variable.", ErrorColor);
                        }));
                    } else {
                        BeginInvoke(new Action(() => {
                            isCompiling = false;
                            UpdateCompileWindow(ex.Message, ErrorColor);
                            Log.Write(ex.Message);
                        }));
                    }
                }
            });
            // The thread is started after the UI lines are written, so the echoed command always
            // appears before any process output.
            th.Start();
        }

        /// <summary>
        /// Starts a new thread to handle a compile command.
        /// </summary>
        /// <param name="rec">Document record to compile.</param>
        void Compile(Record rec) {
            // Compile follows the same steps as Build but uses the language's Compile command, its
            // own messages and Color.Green for success, so a change to one method usually needs
            // the same change in the other.
            isCompiling = true;
            string filename = Path.GetFileName(rec.File);
            UpdateCompileWindow("Compiling " + filename, Color.FromArgb(38, 125, 189));
            UpdateCompileWindow(rec.Language.Compile.Replace("%f", filename) + " (Directory: " + Path.GetDirectoryName(rec.File) + ")",
                Color.FromArgb(38, 125, 189));
            Thread th = new Thread(delegate() {
                // Placeholders work as in Build: %f is the full path and %e is the base name plus
                // ".exe".
                string cmd = rec.Language.Compile.Replace("%f", rec.File);
                cmd = cmd.Replace("%e", Path.GetFileNameWithoutExtension(rec.File) + ".exe");
                ProcessStartInfo info = new ProcessStartInfo();
                info.RedirectStandardError = true;
                info.RedirectStandardOutput = true;
                info.WorkingDirectory = Path.GetDirectoryName(rec.File);
                info.UseShellExecute = false;
                info.ErrorDialog = true;
                info.CreateNoWindow = true;
                bool exists = false;
                bool dotexe = false;
                string cmdnoargs = "";
                string quote = "";
                if (cmd[0] == '"' || cmd[0] == '\'') {
                    quote = cmd[0].ToString();
                    for (int i = 1; i < cmd.Length; i++) {
                        if (cmd[i].ToString() == quote) break;
                        cmdnoargs += cmd[i].ToString();
                    }
                    if (File.Exists(cmdnoargs))
                        exists = true;
                    else if (File.Exists(cmdnoargs + ".exe")) {
                        exists = true;
                        dotexe = true;
                    } else {
                        foreach (string p in Environment.GetEnvironmentVariable("Path").Split(';'))
                            if (exists) break;
                            else if (Directory.Exists(p)) {
                                foreach (string f in Directory.GetFiles(p))
                                    if (Path.GetFileName(f) == cmdnoargs || Path.GetFileNameWithoutExtension(f) == cmdnoargs) {
                                        exists = true;
                                        break;
                                    }
                            }
                    }
                } else {
                    cmdnoargs = cmd.Split(' ')[0];
                    foreach (string p in Environment.GetEnvironmentVariable("Path").Split(';'))
                        if (exists) break;
                        else if (Directory.Exists(p)) {
                            foreach (string f in Directory.GetFiles(p))
                                if (Path.GetFileName(f) == cmdnoargs || Path.GetFileNameWithoutExtension(f) == cmdnoargs) {
                                    exists = true;
                                    break;
                                }
                        }
                }
                try {
                    info.FileName = dotexe ? cmdnoargs + ".exe" : cmdnoargs;
                    // As in Build, the arguments are the command with the program part and its
                    // quotes removed.
                    info.Arguments = cmd.Replace(quote + cmdnoargs + quote, "");
                    if (Properties.Settings.Default.AutoSwitchMsgWin)
                        BeginInvoke(new Action(() => { tabControlStat.SelectedTab = tabControlStat.TabPages[1]; }));
                    Process p2 = Process.Start(info);
                    Task<string> outText = p2.StandardOutput.ReadToEndAsync();
                    Task<string> errText = p2.StandardError.ReadToEndAsync();

                    // The same 20000 ms limit applies. Output is not parsed after a timeout.
                    if (!p2.WaitForExit(20000)) {
                        Invoke(new Action(() => {
                            UpdateCompileWindow("Error: The compilation process timed out : " + filename, ErrorColor);
                        }));
                        isCompiling = false;
                        return;
                    }
                    StringReader outReader = new StringReader(outText.Result);
                    while (outReader.Peek() != -1) {
                        string line = outReader.ReadLine();
                        if (!string.IsNullOrWhiteSpace(line)) {
                            BeginInvoke(new Action(() => { UpdateCompileWindow(line); }));
                        }
                    }

                    List<KeyValuePair<int, string>> errors = new List<KeyValuePair<int, string>>();
                    int errorline = 0;

                    // Parse Errors/Warnings
                    StringReader errReader = new StringReader(errText.Result);
                    while (errReader.Peek() != -1) {
                        string line = errReader.ReadLine();
                        if (!string.IsNullOrWhiteSpace(rec.Language.RegEx) && !string.IsNullOrWhiteSpace(line)) {
                            string numb = "";
                            try {
                                // As in Build, group 1 of the pattern must capture the line
                                // number.
                                numb = new Regex(rec.Language.RegEx).Match(line).Groups[1].Value;
                            } catch {
                                Invoke(new Action(() => { UpdateCompileWindow("Regular expression for finding error line was not in the correct format.", ErrorColor); }));
                            }
                            if (!string.IsNullOrWhiteSpace(numb)) {
                                errorline = Convert.ToInt32(numb);
                                if (errorline != 0) {
                                    Invoke(new Action(() => {
                                        ScintillaNET.Range rng = rec.Editor.Lines[errorline - 1].Range;
                                        rng.Start += rng.Text.Length - rng.Text.TrimStart().Length;
                                        rec.Editor.Indicators[0].Color = Color.Red;
                                        rng.SetIndicator(0);
                                    }));
                                }
                            }
                        }
                        if (!string.IsNullOrWhiteSpace(line)) {
                            errors.Add(new KeyValuePair<int, string>(errorline, line));
                        }
                    }
                    if (errors.Count == 0) {
                        BeginInvoke(new Action(() => {
                            // Success is decided only by the absence of non-blank stderr lines, as
                            // in Build.
                            UpdateCompileWindow("Compilation finished successfully", Color.Green);
                            if (Properties.Settings.Default.CompFinishBeep)
                                SystemSounds.Asterisk.Play();
                            isCompiling = false;
                        }));
                    } else
                        BeginInvoke(new Action(() => {
                            foreach (KeyValuePair<int, string> err in errors)
                                UpdateCompileWindow(err.Value, ErrorColor, err.Key, rec);
                            if (Properties.Settings.Default.CompErrBeep)
                                SystemSounds.Exclamation.Play();
                            isCompiling = false;
                        }));
                } catch (Exception ex) {
                    if (!exists) {
                        BeginInvoke(new Action(() => {
                            isCompiling = false;
                            UpdateCompileWindow("The compiler you specified could not be found.", ErrorColor);
                            UpdateCompileWindow("You may need to add its location to the PATH environment variable.", ErrorColor);
                        }));
                    } else {
                        BeginInvoke(new Action(() => {
                            isCompiling = false;
                            UpdateCompileWindow(ex.Message, ErrorColor);
                            Log.Write(ex.Message);
                        }));
                    }
                }
            });
            th.Start();
        }

        /// <summary>
        /// Builds the current project.
        /// </summary>
        /// <param name="sender">Object passed the event.</param>
        /// <param name="e">Event handler.</param>
        private void buildProjectToolStripMenuItem_Click(object sender, EventArgs e) {
            // The compile list is cleared once, and then each project file that has an open record
            // is built. Project files with no matching record are skipped silently.
            listCompile.Items.Clear();
            foreach (string f in ProMan.Files) {
                foreach (Record r in Records.Values) {
                    if (r.File == f) {
                        // An unsaved record is saved first, so the build command reads the current
                        // text from disk.
                        if (string.IsNullOrWhiteSpace(r.File) || !r.Saved) r.Save();
                        // Each Build starts its own thread, so several project files can build at
                        // once while sharing the single isCompiling flag.
                        if (!string.IsNullOrWhiteSpace(r.Language.Build)) Build(r);
                        else
                            UpdateStatusWindow("File " + Path.GetFileName(r.File) + " has no build command." + nl, ErrorColor);
                    }
                }
            }
        }
    }
}
