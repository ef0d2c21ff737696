/*
 * Drives a started main window through its menus, Document Manager tree, dialogs and compile
 * message list, then checks the files on disk, the project records and the status text that
 * result. Each test runs inside WithForm, which starts the form, runs the test and disposes it
 * while putting the ProjectPath setting back. Helpers such as CreateProject, OpenProject,
 * AddNewFile and Rename each perform one user action, and the tests chain them, so later steps
 * depend on the project and records left by earlier ones. Private members like Records, ProMan and
 * OpenDoc are reached by their names as strings, and each test works in its own folder recreated
 * by NewDir.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ScintillaNET;
using Xunit;

namespace EMPU.Tests
{
    /// <summary>Projects, the Document Manager, compiling and the message window (jobs 25, 26, 29, 32).</summary>
    public class ProjectBuildTests
    {
        /// <summary>
        /// Gives a test an empty folder under Ui.Home/ProjectBuildTests. An existing folder of that
        /// name is first deleted with all its contents, so files from an earlier run cannot change
        /// the outcome. A second call with the same name wipes what the first left, which is what
        /// happens each time AddNewFile asks for "outside".
        /// </summary>
        private static string NewDir(string name)
        {
            string dir = Path.Combine(Ui.Home, "ProjectBuildTests", name);
            if (Directory.Exists(dir))
            {
                Directory.Delete(dir, true);
            }
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Searches the control tree depth first and returns the first match in Controls order, or
        /// null when nothing matches. OpenProject relies on that null to tell the file dialog apart
        /// from other forms.
        /// </summary>
        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                // A matching control is returned without searching its own children; otherwise the
                // search goes into this child's subtree before moving on to the next sibling.
                T found = c is T t && match(t) ? t : Find(c, match);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>Answers the next message box with the given result.</summary>
        private static bool Answer(Form f, DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result. Returning true lets
            // the call serve directly as the result of a dialog lambda.
            f.DialogResult = result;
            return true;
        }

        /// <summary>File › New › Project, filling the CreateProject dialog; returns the .empu path.</summary>
        private static string CreateProject(frmMain form, string location, string name)
        {
            // The && short-circuits, so Fill runs only on a CreateProject form. The returned path
            // is location/name/name.empu because Fill also puts the name in txtDir; for "Demo"
            // under dir that gives dir/Demo/Demo.empu.
            Ui.OnDialog(f => f is CreateProject && Fill(f, location, name), () => form.projectToolStripMenuItem1.PerformClick());
            return Path.Combine(location, name, name + ".empu");
        }

        private static bool Fill(Form create, string location, string name)
        {
            // Fill always returns true after pressing OK, so it can be the final step of a dialog
            // lambda, as in NewProjectOverAnUnsavedOneAsksAndSavesItFirst.
            Ui.Field<TextBox>(create, "txtName").Text = name;
            Ui.Field<TextBox>(create, "txtDir").Text = name;
            Ui.Field<TextBox>(create, "txtLocation").Text = location;
            Ui.Field<Button>(create, "btnOK").PerformClick();
            return true;
        }

        /// <summary>File › Open › Project: types the path into the (Mono) file dialog and presses Open.</summary>
        private static void OpenProject(frmMain form, string empu)
        {
            Ui.OnDialog(f =>
            {
                // The file-name box is recognised as an exact ComboBox, not a subclass, whose text
                // is still empty. A form without one is not treated as the file dialog: false is
                // returned and nothing is typed.
                ComboBox name = Find<ComboBox>(f, c => c.GetType() == typeof(ComboBox) && c.Text == "");
                if (name == null)
                {
                    return false;
                }
                name.Text = empu;
                Find<Button>(f, b => b.Text == "Open").PerformClick();
                return true;
            }, () => form.projectToolStripMenuItem2.PerformClick());
        }

        /// <summary>Writes a project file that lists the given files.</summary>
        private static string WriteProject(string folder, string name, params string[] files)
        {
            string empu = Path.Combine(folder, name + ".empu");
            // Builds a minimal project document: an EMPU root with Details, Updates, an empty
            // Description and a Files list holding one File element per path, each with empty
            // Compile, Build and Execute attributes. With no paths, Files is empty, as for the
            // Third project. The dates use DateTime.Now in the current culture's format.
            File.WriteAllText(empu, "<EMPU Version=\"1.0\"><Details Name=\"" + name + "\" Version=\"1.0\" Company=\"\" Copyright=\"\" Author=\"\" />"
                + "<Updates CreationDate=\"" + DateTime.Now + "\" LastUpdated=\"" + DateTime.Now + "\" /><Description /><Files>"
                + string.Concat(files.Select(f => "<File Location=\"" + f + "\" Compile=\"\" Build=\"\" Execute=\"\" />")) + "</Files></EMPU>");
            return empu;
        }

        /// <summary>Opens a file as a document and returns its record.</summary>
        private static Record Open(frmMain form, string file)
        {
            // OpenDoc is invoked by name, and the record is then found by its File path. Single
            // throws if no record, or more than one, has that path.
            Ui.Call(form, "OpenDoc", file);
            return Records(form).Values.Single(r => r.File == file);
        }

        /// <summary>Writes a file outside the project, opens it and adds it to the project.</summary>
        private static Record AddNewFile(frmMain form, string name, string text)
        {
            // The source is written outside the project so that adding it has to copy it. The
            // tests then expect rec.File to point at the copy inside the project folder.
            string source = Path.Combine(NewDir("outside"), name);
            File.WriteAllText(source, text);
            Record rec = Open(form, source);
            AddToProject(form, rec);
            return rec;
        }

        /// <summary>Document Manager right-click › Add to Project on the record's node.</summary>
        private static void AddToProject(frmMain form, Record rec)
        {
            // The selected node decides what the menu acts on. Showing the menu before clicking
            // matters: opening it over a root node disables Add to Project, so the item states
            // follow the selection.
            form.treeProject.SelectedNode = rec.Node;
            form.menuNodes.Show(form.treeProject, 0, 0);
            form.addToProjectToolStripMenuItem.PerformClick();
            form.menuNodes.Close();
        }

        /// <summary>Document Manager right-click › Rename, typing the new name.</summary>
        private static void Rename(frmMain form, TreeNode node, string name)
        {
            // removeToolStripMenuItem is the item clicked here to start the label edit. The tree
            // then holds one editing TextBox, which Single requires, and EndEdit(false) commits
            // the typed name instead of cancelling it.
            form.treeProject.SelectedNode = node;
            form.removeToolStripMenuItem.PerformClick();
            form.treeProject.Controls.OfType<TextBox>().Single().Text = name;
            node.EndEdit(false);
        }

        private static TreeNode ProjectNode(frmMain form)
        {
            // Returns null when no node has the key "project", which the tests use to check that
            // no project is open.
            return form.treeProject.Nodes["project"];
        }

        private static System.Collections.Generic.Dictionary<int, Record> Records(frmMain form)
        {
            // Records maps a record ID to its Record. The tests look records up by File or by ID
            // and check removals through Values.
            return Ui.Field<System.Collections.Generic.Dictionary<int, Record>>(form, "Records");
        }

        private static ProjectManager ProMan(frmMain form)
        {
            // ProMan is null once Close Project has run, as the lifecycle test asserts.
            return Ui.Field<ProjectManager>(form, "ProMan");
        }

        /// <summary>Runs a test on a started main window, restoring the project folder setting.</summary>
        private static void WithForm(Action<frmMain> test)
        {
            Ui.Run(() =>
            {
                // The setting is read before the form starts and written back in finally.
                // CreateProjectSuggestsAFreeNameAndRefusesAnExistingFolder changes ProjectPath,
                // and without this its value would carry into later tests.
                string projectPath = Properties.Settings.Default.ProjectPath;
                frmMain form = Ui.Start();
                try
                {
                    test(form);
                }
                finally
                {
                    // Disposal runs even when an assertion throws, so a failing test does not
                    // leave its window behind for the next one.
                    form.Dispose();
                    Properties.Settings.Default.ProjectPath = projectPath;
                }
            });
        }

        /// <summary>
        /// Takes one project through its whole life: create it, add a file that is copied into the
        /// project folder, save, close, reopen, compile, replace it with a new project, and close
        /// it with an edited file.
        /// </summary>
        [Fact]
        public void ProjectIsCreatedSavedClosedAndOpened()
        {
            WithForm(form =>
            {
                string dir = NewDir("lifecycle");
                string empu = CreateProject(form, dir, "Demo");
                // The node label is "Project Files (" plus the project name plus ")"; for Demo
                // that gives "Project Files (Demo)".
                Assert.Equal("Project Files (Demo)", ProjectNode(form).Text);
                Assert.Contains("Name=\"Demo\"", File.ReadAllText(empu));

                Record rec = AddNewFile(form, "main.c", "int main(void) { return 0; }\n");
                string copy = Path.Combine(dir, "Demo", "main.c");
                // After the add, the record points at the copy dir/Demo/main.c, not at the outside
                // source.
                Assert.Equal(copy, rec.File);

                // Save Project saves the project's files too (SaveAllProFiles is on by default).
                rec.Editor.Text = "int main(void) { return 1; }\n";
                form.saveProjectToolStripMenuItem.PerformClick();
                Assert.Equal("int main(void) { return 1; }\n", File.ReadAllText(copy));
                Assert.Contains("Project Demo saved successfully.", form.txtStatus.Text);

                form.closeProjectToolStripMenuItem.PerformClick();
                // Closing removes the project node, the ProjectManager and the records of the
                // project's files, in that order of checks.
                Assert.Null(ProjectNode(form));
                Assert.Null(ProMan(form));
                Assert.DoesNotContain(rec, Records(form).Values);

                // Reopening rebuilds the tree from the .empu file. The single main.c child node
                // and the Files list show that the file was saved into the project.
                OpenProject(form, empu);
                Assert.Equal("Project Files (Demo)", ProjectNode(form).Text);
                Assert.Equal("main.c", ProjectNode(form).Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal(new[] { copy }, ProMan(form).Files);

                // Project › Compile Project compiles the project's files.
                Assert.Equal("Compilation finished successfully", RunCompiler(form, form.compileProjectToolStripMenuItem).Text);

                // New Project over the saved project closes its files' records.
                Record reopened = Records(form).Values.Single(r => r.File == copy);
                // The returned path is ignored; only the effect on Records is checked.
                CreateProject(form, dir, "Next");
                Assert.DoesNotContain(reopened, Records(form).Values);

                // Close Project over an edited file: Cancel on its tab's prompt keeps the tab with its record.
                Record late = AddNewFile(form, "late.c", "int late;\n");
                late.Editor.Text = "int later;\n";
                Ui.OnDialog(f => Answer(f, DialogResult.Cancel), () => form.closeProjectToolStripMenuItem.PerformClick());
                Assert.Null(ProjectNode(form));
                // Records is indexed by ID, so Assert.Same checks that the very same object is
                // still there, not just an equal one.
                Assert.Same(late, Records(form)[late.ID]);
                TabPanel tabs = Ui.Field<TabPanel>(form, "Tabs");
                // Removing the tab directly raises a prompt, answered No; after that the record is
                // no longer Open.
                Ui.OnDialog(f => Answer(f, DialogResult.No), () => tabs.RemoveAt(tabs.TabButtons.IndexOf(late.TabButton)));
                Assert.False(late.Open);
            });
        }

        /// <summary>
        /// Opening a second project must drop the first project's tabs and records, load the files
        /// that exist, and report the missing one in the status text.
        /// </summary>
        [Fact]
        public void OpeningAProjectClosesTheOldOnesTabsAndReportsMissingFiles()
        {
            WithForm(form =>
            {
                CreateProject(form, NewDir("reopen"), "Old");
                Record old = AddNewFile(form, "old.c", "int old;\n");
                string folder = NewDir("reopen-other");
                string kept = Path.Combine(folder, "kept.c");
                File.WriteAllText(kept, "int kept;\n");
                // No file is written for missing.c, so the New project lists a path that the open
                // cannot find.
                string missing = Path.Combine(folder, "missing.c");

                OpenProject(form, WriteProject(folder, "New", kept, missing));
                Assert.DoesNotContain(old.TabButton, Ui.Field<TabPanel>(form, "Tabs").TabButtons);
                Assert.DoesNotContain(old, Records(form).Values);
                Assert.Equal("Project Files (New)", ProjectNode(form).Text);
                // Only kept.c gets a node. For the missing path the status reads "Error opening "
                // plus the path plus a full stop.
                Assert.Equal("kept.c", ProjectNode(form).Nodes.Cast<TreeNode>().Single().Text);
                Assert.Contains("Error opening " + missing + ".", form.txtStatus.Text);

                // Adding a file whose project path is listed but missing keeps one entry, with its commands.
                AddNewFile(form, "missing.c", "int missing;\n");
                // AddNewFile copies missing.c into folder, the New project's folder, giving the
                // same path as the entry already listed. Files keeps the .empu order, kept then
                // missing.
                Assert.Equal(new[] { kept, missing }, ProMan(form).Files);
                Assert.Equal(2, ProMan(form).FileCommands.Count);

                // A .empu argument over an unsaved project: Yes saves it and opens the new one, with SaveAllProFiles off too.
                Rename(form, ProjectNode(form).Nodes[0], "kept2.c");
                bool saveAll = Properties.Settings.Default.SaveAllProFiles;
                Properties.Settings.Default.SaveAllProFiles = false;
                try
                {
                    // paramDoc is a private instance field, so it is set through reflection.
                    // LoadParamDocs then takes the Third project file as the document to open.
                    typeof(frmMain).GetField("paramDoc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, WriteProject(NewDir("reopen-third"), "Third"));
                    // The lambda answers Yes on each form it sees but returns false rather than
                    // true.
                    Ui.OnDialog(f => { Answer(f, DialogResult.Yes); return false; }, () => Ui.Call(form, "LoadParamDocs"));
                }
                finally
                {
                    // Restored in finally so the off value cannot reach later tests.
                    Properties.Settings.Default.SaveAllProFiles = saveAll;
                }
                // New.empu holds the renamed path even with SaveAllProFiles off, so the project
                // file itself is saved whatever that setting is.
                Assert.Contains(Path.Combine(folder, "kept2.c"), File.ReadAllText(Path.Combine(folder, "New.empu")));
                Assert.Equal("Project Files (Third)", ProjectNode(form).Text);
            });
        }

        /// <summary>
        /// The dialog proposes the first unused default name and refuses targets that already
        /// exist, without creating or overwriting anything.
        /// </summary>
        [Fact]
        public void CreateProjectSuggestsAFreeNameAndRefusesAnExistingFolder()
        {
            WithForm(form =>
            {
                string dir = NewDir("create");
                // An existing "New Project" folder makes that name taken, so the suggestion
                // becomes "New Project(2)". The same numbering appears later as a(2).txt and
                // other(2).c.
                Directory.CreateDirectory(Path.Combine(dir, "New Project"));
                Properties.Settings.Default.ProjectPath = dir;
                string suggested = null;
                string refused = null;
                Ui.OnDialog(f =>
                {
                    suggested = Ui.Field<TextBox>(f, "txtName").Text;
                    Ui.Field<TextBox>(f, "txtDir").Text = "New Project";
                    // The inner lambda catches the message box raised by OK, keeps its caption
                    // ("EMPU") and closes it with OK. Cancel then closes the dialog with no
                    // project made.
                    Ui.OnDialog(box => { refused = box.Text; return Answer(box, DialogResult.OK); }, () => Ui.Field<Button>(f, "btnOK").PerformClick());
                    Ui.Field<Button>(f, "btnCancel").PerformClick();
                    return true;
                }, () => form.projectToolStripMenuItem1.PerformClick());
                Assert.Equal("New Project(2)", suggested);
                Assert.Equal("EMPU", refused);
                Assert.Null(ProjectNode(form));
                // Only the pre-made folder exists, so the refused OK created no folder.
                Assert.Single(Directory.GetDirectories(dir));

                // Without its own folder, an existing project file is refused, not overwritten, and a folder named as the
                // directory box does not block.
                string kept = WriteProject(dir, "Kept", Path.Combine(dir, "a.c"));
                string keptText = File.ReadAllText(kept);
                refused = null;
                Ui.OnDialog(f =>
                {
                    // With chkDir cleared, the .empu goes straight into the location, as
                    // dir/Kept.empu, which WriteProject has already made.
                    Ui.Field<CheckBox>(f, "chkDir").Checked = false;
                    Ui.Field<TextBox>(f, "txtName").Text = "Kept";
                    Ui.OnDialog(box => { refused = box.Text; return Answer(box, DialogResult.OK); }, () => Ui.Field<Button>(f, "btnOK").PerformClick());
                    Ui.Field<TextBox>(f, "txtName").Text = "Flat";
                    Ui.Field<TextBox>(f, "txtDir").Text = "New Project";
                    // This second OK, for Flat, succeeds even though txtDir still names the
                    // existing folder, and the file is written as dir/Flat.empu.
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    return true;
                }, () => form.projectToolStripMenuItem1.PerformClick());
                Assert.Equal("EMPU", refused);
                // Identical text shows that Kept.empu was not rewritten.
                Assert.Equal(keptText, File.ReadAllText(kept));
                Assert.Equal("Project Files (Flat)", ProjectNode(form).Text);
                Assert.True(File.Exists(Path.Combine(dir, "Flat.empu")));
            });
        }

        /// <summary>
        /// Starting a new project while the current one has unsaved changes asks first. Cancel
        /// keeps it, Yes saves it before the new project is made, and No discards it.
        /// </summary>
        [Fact]
        public void NewProjectOverAnUnsavedOneAsksAndSavesItFirst()
        {
            WithForm(form =>
            {
                string dir = NewDir("unsaved");
                string first = CreateProject(form, dir, "First");
                Record rec = AddNewFile(form, "x.c", "int x;\n");
                Rename(form, rec.Node, "y.c");
                // The rename is the change that clears Saved.
                Assert.False(ProMan(form).Saved);

                // Cancel on the save question stops New Project before the CreateProject dialog,
                // so First stays open.
                Ui.OnDialog(f => Answer(f, DialogResult.Cancel), () => form.projectToolStripMenuItem1.PerformClick());
                Assert.Equal("Project Files (First)", ProjectNode(form).Text);

                // One lambda handles both the save question and the CreateProject dialog, telling
                // them apart by type.
                Ui.OnDialog(f =>
                {
                    if (!(f is CreateProject))
                    {
                        Answer(f, DialogResult.Yes); // "Would you like to save your current project?"
                        return false;
                    }
                    return Fill(f, dir, "Second");
                }, () => form.projectToolStripMenuItem1.PerformClick());
                // First.empu holds the renamed y.c path, so Yes saved the project before it was
                // closed.
                Assert.Contains(Path.Combine(dir, "First", "y.c"), File.ReadAllText(first));
                Assert.Equal("Project Files (Second)", ProjectNode(form).Text);
                // The new project starts with no file nodes, and the old project's record is gone.
                Assert.Empty(ProjectNode(form).Nodes);
                Assert.DoesNotContain(rec, Records(form).Values);
                Assert.True(File.Exists(Path.Combine(dir, "Second", "Second.empu")));

                // No, then Cancel on the new project's dialog: Save Project (its shortcut) finds no project.
                Rename(form, AddNewFile(form, "z.c", "int z;\n").Node, "w.c");
                Ui.OnDialog(f =>
                {
                    if (!(f is CreateProject))
                    {
                        Answer(f, DialogResult.No);
                        return false;
                    }
                    Ui.Field<Button>(f, "btnCancel").PerformClick();
                    return true;
                }, () => form.projectToolStripMenuItem1.PerformClick());
                // No discarded the old project and Cancel made no new one, so no project node is
                // left. Save Project then only reports this in the status text.
                Assert.Null(ProjectNode(form));
                form.saveProjectToolStripMenuItem.PerformClick();
                Assert.Contains("No active project.", form.txtStatus.Text);
            });
        }

        /// <summary>
        /// Covers adding, renaming and deleting a project file, plus the copy and delete actions on
        /// a dropped document that never had a tab.
        /// </summary>
        [Fact]
        public void DocumentManagerAddsRenamesAndRemovesAProjectFile()
        {
            WithForm(form =>
            {
                string dir = NewDir("docman");
                string empu = CreateProject(form, dir, "Docs");
                Record rec = AddNewFile(form, "notes.txt", "some notes");
                string copy = Path.Combine(dir, "Docs", "notes.txt");
                // The record's node now sits under the project node, and the outside original
                // stays where it was next to the copy.
                Assert.Same(ProjectNode(form), rec.Node.Parent);
                Assert.Equal("some notes", File.ReadAllText(copy));
                Assert.True(File.Exists(Path.Combine(Ui.Home, "ProjectBuildTests", "outside", "notes.txt")));
                Assert.Contains(copy, File.ReadAllText(empu));

                // Rename: the menu item starts the label edit; ending it renames the file.
                Rename(form, rec.Node, "renamed.txt");
                string renamed = Path.Combine(dir, "Docs", "renamed.txt");
                // Rename with nothing selected, and the menu opened over a selected root, do nothing.
                form.treeProject.SelectedNode = null;
                form.removeToolStripMenuItem.PerformClick();
                // With the docs root selected when the menu opens, Add to Project is disabled.
                form.treeProject.SelectedNode = form.treeProject.Nodes["docs"];
                form.menuNodes.Show(form.treeProject, 0, 0);
                Assert.False(form.addToProjectToolStripMenuItem.Enabled);
                form.menuNodes.Close();
                Assert.Equal("renamed.txt", rec.Node.Text);
                Assert.False(File.Exists(copy));
                Assert.Equal("some notes", File.ReadAllText(renamed));
                Assert.Equal(new[] { renamed }, ProMan(form).Files);

                // Remove: a project file is deleted after the Yes answer.
                form.treeProject.SelectedNode = rec.Node;
                // The Yes answer deletes the file from disk, and the Files list and the .empu file
                // lose it too.
                Ui.OnDialog(f => Answer(f, DialogResult.Yes), () => form.deleteToolStripMenuItem.PerformClick());
                Assert.False(File.Exists(renamed));
                // (Mono's TreeNodeCollection.Remove leaves a child node in place, so the node stays.)
                Assert.DoesNotContain(rec, Records(form).Values);
                Assert.Empty(ProMan(form).Files);
                Assert.DoesNotContain("renamed.txt", File.ReadAllText(empu));

                // A document dropped on the tree and never opened in a tab is added, copied as text and file, and removed.
                string source = Path.Combine(NewDir("dropped"), "dropped.txt");
                File.WriteAllText(source, "dropped");
                // OpenDragDoc is called directly with the docs node as target. It returns the new
                // record, which has never been opened in a tab.
                Record dropped = (Record)Ui.Call(form, "OpenDragDoc", source, form.treeProject.Nodes["docs"]);
                AddToProject(form, dropped);
                Assert.Same(ProjectNode(form), dropped.Node.Parent);
                form.treeProject.SelectedNode = dropped.Node;
                // Copy puts the node's path on the clipboard twice over: as text and as a one-item
                // file drop list.
                form.copyToolStripMenuItem.PerformClick();
                Assert.Equal(dropped.File, Clipboard.GetText());
                Assert.Equal(new[] { dropped.File }, Clipboard.GetFileDropList().Cast<string>());
                Ui.OnDialog(f => Answer(f, DialogResult.Yes), () => form.deleteToolStripMenuItem.PerformClick());
                Assert.False(File.Exists(dropped.File));
                Assert.DoesNotContain(dropped, Records(form).Values);
            });
        }

        /// <summary>Drops a Document Manager node on another, as a drag inside the tree does.</summary>
        private static void Drop(frmMain form, TreeNode dragged, TreeNode target)
        {
            // The point lies 2 pixels inside the target's bounds and is turned into screen
            // coordinates, the kind DragEventArgs carries.
            System.Drawing.Point p = form.treeProject.PointToScreen(new System.Drawing.Point(target.Bounds.X + 2, target.Bounds.Y + 2));
            // The node is stored under a format named by the full TreeNode type name.
            DataObject data = new DataObject("System.Windows.Forms.TreeNode", dragged);
            // The key state is 0, and Move is both the allowed and the current effect.
            Ui.Call(form, "treeProject_DragDrop", form.treeProject, new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        /// <summary>
        /// Dragging a document onto the project copies it in under a free name. Dragging it back to
        /// Documents asks first, and Yes deletes the project copy.
        /// </summary>
        [Fact]
        public void DraggingANodeMovesItsFileIntoAndOutOfTheProject()
        {
            WithForm(form =>
            {
                string dir = NewDir("drag");
                string empu = CreateProject(form, dir, "Drag");
                string folder = NewDir("drag-src");
                // a.txt already exists in the project folder, so the dropped copy must take the
                // next free name, a(2).txt.
                File.WriteAllText(Path.Combine(dir, "Drag", "a.txt"), "taken");
                string source = Path.Combine(folder, "a.txt");
                File.WriteAllText(source, "dragged text");
                Record rec = Open(form, source);

                Drop(form, rec.Node, ProjectNode(form));
                string copy = Path.Combine(dir, "Drag", "a(2).txt");
                Assert.Same(ProjectNode(form), rec.Node.Parent);
                Assert.Equal(copy, rec.File);
                Assert.Equal("a(2).txt", rec.Node.Text);
                Assert.Equal("dragged text", File.ReadAllText(copy));
                Assert.Contains("renamed to a(2).txt to prevent conflict", form.txtStatus.Text);

                // Back to Documents: No keeps it in the project, Yes deletes the project copy.
                Ui.OnDialog(f => Answer(f, DialogResult.No), () => Drop(form, rec.Node, form.treeProject.Nodes["docs"]));
                Assert.Same(ProjectNode(form), rec.Node.Parent);
                // Yes moves the node back under docs, deletes a(2).txt, and takes it out of both
                // Files and the .empu file.
                Ui.OnDialog(f => Answer(f, DialogResult.Yes), () => Drop(form, rec.Node, form.treeProject.Nodes["docs"]));
                Assert.Same(form.treeProject.Nodes["docs"], rec.Node.Parent);
                Assert.False(File.Exists(copy));
                Assert.Empty(ProMan(form).Files);
                Assert.DoesNotContain("a(2).txt", File.ReadAllText(empu));
            });
        }

        /// <summary>
        /// Merging copies another project's files into this one. Replace mode overwrites with newer
        /// ones, and a plain merge over an existing name adds a numbered copy.
        /// </summary>
        [Fact]
        public void MergeProjectCopiesTheOtherProjectsFilesAndReplacesOlderOnes()
        {
            WithForm(form =>
            {
                string empu = CreateProject(form, NewDir("merge"), "Main");
                string other = NewDir("merge-other");
                string source = Path.Combine(other, "other.c");
                File.WriteAllText(source, "int other = 1;\n");
                string otherEmpu = WriteProject(other, "Other", source);
                // merge runs the Merge Project dialog with the given replace flag. For any other
                // form the lambda returns false and leaves it alone.
                Action<bool> merge = replace => Ui.OnDialog(f =>
                {
                    if (!(f is MergeProject))
                    {
                        return false;
                    }
                    Ui.Field<TextBox>(f, "txtProject").Text = otherEmpu;
                    Ui.Field<CheckBox>(f, "chkReplace").Checked = replace;
                    Ui.Field<Button>(f, "btnOK").PerformClick();
                    if (f.Visible)
                    {
                        Ui.Field<Button>(f, "btnCancel").PerformClick(); // the merge threw: fail now, not on timeout
                    }
                    return true;
                }, () => form.mergeProjectToolStripMenuItem.PerformClick());

                merge(false);
                // Merged files are copied next to Main.empu, into the merge/Main folder.
                string copy = Path.Combine(Path.GetDirectoryName(empu), "other.c");
                Assert.Equal("int other = 1;\n", File.ReadAllText(copy));
                Assert.Equal(new[] { copy }, ProMan(form).Files);
                Assert.Contains(copy, File.ReadAllText(empu));
                Assert.Equal("other.c", ProjectNode(form).Nodes.Cast<TreeNode>().Single().Text);

                // Replace mode: a newer file of the other project replaces the project's copy.
                File.WriteAllText(source, "int other = 2;\n");
                // The write time is moved a minute ahead so the source is clearly newer than the
                // copy made moments before.
                File.SetLastWriteTime(source, DateTime.Now.AddMinutes(1));
                merge(true);
                Assert.Contains("int other = 2;", File.ReadAllText(copy));
                // Replace overwrote the existing copy, so there is still one node.
                Assert.Single(ProjectNode(form).Nodes);

                // A plain merge over a file of the same name adds a renamed copy, shown under its own name.
                merge(false);
                Assert.Equal("other(2).c", ProjectNode(form).Nodes.Cast<TreeNode>().Last().Text);
            });
        }

        /// <summary>Clicks Build › Compile or Build and pumps until the run's last message arrives.</summary>
        private static ListViewItem RunCompiler(frmMain form, ToolStripMenuItem item)
        {
            // An item counts as the last message of a run when it has a Tag, as the gcc error item
            // does, or ends in "finished successfully", or starts with "You may need".
            item.PerformClick();
            Func<ListViewItem> last = () => form.listCompile.Items.Cast<ListViewItem>()
                .LastOrDefault(i => i.Tag != null || i.Text.EndsWith("finished successfully") || i.Text.StartsWith("You may need"));
            // Waits up to 30000 ms for such an item, then reads it again to return it.
            Ui.PumpUntil(() => last() != null, 30000);
            return last();
        }

        /// <summary>
        /// Runs gcc through the Compile, Build and Build Project menus and checks the listed
        /// errors, the indicators and the double-click jump, as well as handling of long output, a
        /// missing compiler and success.
        /// </summary>
        [Fact]
        public void CompileListsGccErrorsWithTheirLineAndSucceedsOnGoodCode()
        {
            WithForm(form =>
            {
                string dir = NewDir("gcc-compile");
                string bad = Path.Combine(dir, "bad.c");
                // The name missing is undeclared on the file's third line, so gcc reports bad.c:3:
                // together with an "undeclared" message.
                File.WriteAllText(bad, "int main(void)\n{\n    return missing;\n}\n");
                Record rec = Open(form, bad);

                ListViewItem error = RunCompiler(form, form.compileToolStripMenuItem);
                Assert.Contains("bad.c:3:", error.Text);
                Assert.Contains(form.listCompile.Items.Cast<ListViewItem>(), i => i.Text.Contains("undeclared"));
                // Lines is zero-based, so Lines[2] is the third line. Adding 4 skips its four
                // spaces of indent to land on "return".
                int code = rec.Editor.Lines[2].StartPosition + 4;
                // Indicator 0 has the value 1 at that position, marking the error in the editor.
                Assert.Equal(1, rec.Editor.NativeInterface.IndicatorValueAt(0, code));

                // Double-clicking the message puts the caret on the error's line.
                rec.Editor.CurrentPos = 0;
                error.Selected = true;
                // OnDoubleClick is invoked by name on the selected error item.
                Ui.Call(form.listCompile, "OnDoubleClick", EventArgs.Empty);
                Assert.Equal(rec.Editor.Lines[2].StartPosition, rec.Editor.CurrentPos);

                form.clearErrorIndicatorsToolStripMenuItem.PerformClick();
                Assert.Equal(0, rec.Editor.NativeInterface.IndicatorValueAt(0, code));

                // Messages past the pipe's 64 KiB are read while the compiler runs, not after it exits.
                string big = Path.Combine(dir, "big.c");
                File.WriteAllText(big, "int main(void)\n{\n    int x = 0;\n" + string.Concat(Enumerable.Range(0, 80).Select(i => "    x += undeclared_" + new string('n', 250) + i + ";\n")) + "    return x;\n}\n");
                Open(form, big);
                RunCompiler(form, form.compileToolStripMenuItem);
                Assert.Contains(form.listCompile.Items.Cast<ListViewItem>(), i => i.Text.Contains("big.c:83:"));

                string good = Path.Combine(dir, "good.c");
                File.WriteAllText(good, "int main(void)\n{\n    return 0;\n}\n");
                Record goodRec = Open(form, good);
                Assert.Equal("Compilation finished successfully", RunCompiler(form, form.compileToolStripMenuItem).Text);
                // Compile leaves good.o next to the source, and Build leaves good.exe.
                Assert.True(File.Exists(Path.Combine(dir, "good.o")));
                Assert.Equal("Build finished successfully", RunCompiler(form, form.buildToolStripMenuItem1).Text);
                Assert.True(File.Exists(Path.Combine(dir, "good.exe")));

                // The command is changed to one naming a program that does not exist, so the run
                // ends with the PATH hint instead of an error or a success item.
                goodRec.Language.Compile = "no-such-compiler \"%f\"";
                Assert.Equal("You may need to add its location to the PATH environment variable.", RunCompiler(form, form.compileToolStripMenuItem).Text);

                // Build Project builds the project's files one after the other.
                string folder = NewDir("gcc-project");
                foreach (string name in new[] { "one.c", "two.c" })
                {
                    File.WriteAllText(Path.Combine(folder, name), "int main(void) { return 0; }\n");
                }
                OpenProject(form, WriteProject(folder, "Both", Path.Combine(folder, "one.c"), Path.Combine(folder, "two.c")));
                form.buildProjectToolStripMenuItem.PerformClick();
                // Two success lines are awaited because each project file gets its own build.
                Ui.PumpUntil(() => form.listCompile.Items.Cast<ListViewItem>().Count(i => i.Text == "Build finished successfully") == 2, 30000);
                // Lines starting with gcc are filtered out, so only the per-file headings and
                // results are compared, in order, with one.c first.
                Assert.Equal(new[] { "Building one.c", "Build finished successfully", "Building two.c", "Build finished successfully" },
                    form.listCompile.Items.Cast<ListViewItem>().Select(i => i.Text).Where(t => !t.StartsWith("gcc")));
            });
        }

        /// <summary>
        /// Copy All and Clear act on whichever message tab is selected: index 0 is the status text
        /// and index 1 the compile list.
        /// </summary>
        [Fact]
        public void MessageWindowCopiesAllAndClearsTheSelectedTab()
        {
            WithForm(form =>
            {
                form.UpdateStatusWindow("first status line" + Environment.NewLine);
                form.tabControlStat.SelectedIndex = 0;
                form.copyAllToolStripMenuItem.PerformClick();
                Assert.Equal(form.txtStatus.Text, Clipboard.GetText());
                Assert.Contains("first status line", Clipboard.GetText());
                form.clearToolStripMenuItem.PerformClick();
                Assert.Equal("", form.txtStatus.Text);

                form.UpdateCompileWindow("one");
                form.UpdateCompileWindow("two");
                form.tabControlStat.SelectedIndex = 1;
                form.copyAllToolStripMenuItem.PerformClick();
                // Each compile item is copied followed by a newline, the last one included.
                Assert.Equal("one" + Environment.NewLine + "two" + Environment.NewLine, Clipboard.GetText());
                form.clearToolStripMenuItem.PerformClick();
                Assert.Empty(form.listCompile.Items);
            });
        }
    }
}
