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

        private static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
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
            f.DialogResult = result;
            return true;
        }

        /// <summary>File › New › Project, filling the CreateProject dialog; returns the .empu path.</summary>
        private static string CreateProject(frmMain form, string location, string name)
        {
            Ui.OnDialog(f =>
            {
                if (!(f is CreateProject))
                {
                    return false;
                }
                Ui.Field<TextBox>(f, "txtName").Text = name;
                Ui.Field<TextBox>(f, "txtDir").Text = name;
                Ui.Field<TextBox>(f, "txtLocation").Text = location;
                Ui.Field<Button>(f, "btnOK").PerformClick();
                return true;
            }, () => form.projectToolStripMenuItem1.PerformClick());
            return Path.Combine(location, name, name + ".empu");
        }

        /// <summary>Opens a file as a document and returns its record.</summary>
        private static Record Open(frmMain form, string file)
        {
            Ui.Call(form, "OpenDoc", file);
            return Ui.Field<System.Collections.Generic.Dictionary<int, Record>>(form, "Records").Values.Single(r => r.File == file);
        }

        /// <summary>Document Manager right-click › Add to Project on the record's node.</summary>
        private static void AddToProject(frmMain form, Record rec)
        {
            form.treeProject.SelectedNode = rec.Node;
            form.menuNodes.Show(form.treeProject, 0, 0);
            form.addToProjectToolStripMenuItem.PerformClick();
            form.menuNodes.Close();
        }

        private static TreeNode ProjectNode(frmMain form)
        {
            return form.treeProject.Nodes["project"];
        }

        private static ProjectManager ProMan(frmMain form)
        {
            return Ui.Field<ProjectManager>(form, "ProMan");
        }

        private static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                Ui.Pump(100);
            }
        }

        /// <summary>Runs a test on a started main window, restoring the project folder setting.</summary>
        private static void WithForm(Action<frmMain> test)
        {
            Ui.Run(() =>
            {
                string projectPath = Properties.Settings.Default.ProjectPath;
                frmMain form = Ui.Start();
                try
                {
                    test(form);
                }
                finally
                {
                    form.Dispose();
                    Properties.Settings.Default.ProjectPath = projectPath;
                }
            });
        }

        [Fact]
        public void ProjectIsCreatedSavedClosedAndOpened()
        {
            WithForm(form =>
            {
                string dir = NewDir("lifecycle");
                string empu = CreateProject(form, dir, "Demo");
                Assert.Equal("Project Files (Demo)", ProjectNode(form).Text);
                Assert.Contains("Name=\"Demo\"", File.ReadAllText(empu));

                string source = Path.Combine(NewDir("lifecycle-src"), "main.c");
                File.WriteAllText(source, "int main(void) { return 0; }\n");
                Record rec = Open(form, source);
                AddToProject(form, rec);
                string copy = Path.Combine(dir, "Demo", "main.c");
                Assert.Equal(copy, rec.File);

                // Save Project saves the project's files too (SaveAllProFiles is on by default).
                rec.Editor.Text = "int main(void) { return 1; }\n";
                form.saveProjectToolStripMenuItem.PerformClick();
                Assert.Equal("int main(void) { return 1; }\n", File.ReadAllText(copy));
                Assert.Contains("Project Demo saved successfully.", form.txtStatus.Text);

                // Mono: removing a tab whose editor has the focus throws in ContainerControl.
                // RemoveFromValidationChain (it reads the tab panel's chain, not the form's); the user
                // has clicked elsewhere anyway.
                form.treeProject.Focus();
                form.closeProjectToolStripMenuItem.PerformClick();
                Assert.Null(ProjectNode(form));
                Assert.Null(ProMan(form));
                Assert.DoesNotContain(rec, Ui.Field<System.Collections.Generic.Dictionary<int, Record>>(form, "Records").Values);

                // File › Open › Project: type the path into the (Mono) file dialog and press Open.
                Ui.OnDialog(f =>
                {
                    ComboBox name = Find<ComboBox>(f, c => c.GetType() == typeof(ComboBox) && c.Text == "");
                    if (name == null)
                    {
                        return false;
                    }
                    name.Text = empu;
                    Find<Button>(f, b => b.Text == "Open").PerformClick();
                    return true;
                }, () => form.projectToolStripMenuItem2.PerformClick());
                Assert.Equal("Project Files (Demo)", ProjectNode(form).Text);
                Assert.Equal("main.c", ProjectNode(form).Nodes.Cast<TreeNode>().Single().Text);
                Assert.Equal(new[] { copy }, ProMan(form).Files);
            });
        }
    }
}
