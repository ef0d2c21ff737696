/*
 * Drives each dialog of the main window end to end. WithMain starts a main window through Ui and
 * disposes it afterwards. Through clicks a menu item and passes the dialog of the expected type to
 * a callback, which fills controls looked up by name and clicks a button; the test then checks the
 * window, the reloaded settings or the written XML. Project tests first write a project file with
 * WriteProject, each in its own folder, and OpenProject loads it through private members of
 * frmMain reached by reflection.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace EMPU.Tests
{
    /// <summary>
    /// One test per dialog that frmMain opens: the dialog is reached through its menu item, edited
    /// and confirmed, and the effect is checked in the main window, the settings or the files.
    /// </summary>
    public class DialogTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true searches all nested children, and Single throws when no
            // control or more than one control has that name, so a renamed or duplicated control
            // fails the test here rather than later.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Runs edit on the dialog of type T that the menu item opens.</summary>
        private static void Through<T>(ToolStripMenuItem item, Action<T> edit) where T : Form
        {
            // The handler passed to Ui.OnDialog declines forms of any other type by returning
            // false, and seen records whether a form of type T came through at all, so a menu item
            // that opens nothing fails the assert below with the type's name.
            bool seen = false;
            Ui.OnDialog(f =>
            {
                if (!(f is T))
                {
                    return false;
                }
                seen = true;
                edit((T)f);
                return true;
            }, () => item.PerformClick());
            Assert.True(seen, typeof(T).Name + " did not open");
        }

        /// <summary>
        /// Writes a project file with the given files (created empty) in a new folder and opens it
        /// in the window as a project given on the command line.
        /// </summary>
        private static string OpenProject(frmMain form, string name, params string[] files)
        {
            string project = WriteProject(name, files);
            // paramDoc and LoadParamDocs are private and looked up by name, so renaming either
            // breaks this helper only at run time: GetField then gives null and SetValue throws a
            // NullReferenceException.
            typeof(frmMain).GetField("paramDoc", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, project);
            Ui.Call(form, "LoadParamDocs");
            // The Project menu's DropDownOpening handler is called directly, with the form as
            // sender, before the menu item is clicked.
            Ui.Call(form, "projectToolStripMenuItem_DropDownOpening", form, EventArgs.Empty);
            Ui.Pump();
            return project;
        }

        private static string WriteProject(string name, params string[] files)
        {
            // A new GUID folder ("N" gives 32 hex digits without hyphens) for every call keeps
            // projects apart, so in the merge test the other project's util.c starts out in a
            // different folder from the base project.
            string dir = Path.Combine(Ui.Home, "projects", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string entries = "";
            foreach (string f in files)
            {
                // Every listed file gets the same one-line C program.
                File.WriteAllText(Path.Combine(dir, f), "int main() { return 0; }\n");
                // Location holds the absolute path, and the three command attributes are the ones
                // the build-settings test expects to see joined with '^' in FileCommands.
                entries += "<File Location=\"" + Path.Combine(dir, f) + "\" Compile=\"gcc -c %f\" Build=\"gcc %f -o %e\" Execute=\"%e\" />";
            }
            // DateTime.Now.ToString() follows the current culture, so both dates are written in
            // the machine's own format.
            string now = DateTime.Now.ToString();
            string project = Path.Combine(dir, name + ".empu");
            File.WriteAllText(project, "<EMPU Version=\"1.0\"><Details Name=\"" + name + "\" Version=\"1.0\" Company=\"\" Copyright=\"\" Author=\"\" />" +
                "<Updates CreationDate=\"" + now + "\" LastUpdated=\"" + now + "\" /><Description>d</Description><Files>" + entries + "</Files></EMPU>");
            return project;
        }

        private static XmlDocument Load(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            return doc;
        }

        /// <summary>Runs the test on the UI thread with a started main window, closed afterwards.</summary>
        private static void WithMain(Action<frmMain> test)
        {
            Ui.Run(() =>
            {
                frmMain form = Ui.Start();
                try
                {
                    test(form);
                }
                finally
                {
                    // Disposing in finally closes the window even when an assertion inside test
                    // throws.
                    form.Dispose();
                }
            });
        }

        [Fact]
        public void PreferencesLineNumbersOffHidesTheMarginAndIsSaved()
        {
            WithMain(form =>
            {
                try
                {
                    Record rec = Ui.Field<Record>(form, "currentRecord");
                    // Margin 0 must start out visible; otherwise the width check after the dialog
                    // would prove nothing.
                    Assert.True(rec.Editor.Margins[0].Width > 0);

                    Through<Settings>(form.preferencesToolStripMenuItem, d =>
                    {
                        Assert.True(Find<CheckBox>(d, "chkLineNumbers").Checked);
                        Find<CheckBox>(d, "chkLineNumbers").Checked = false;
                        Find<Button>(d, "btnOK").PerformClick();
                    });

                    Assert.Equal(0, rec.Editor.Margins[0].Width);
                    // Reload reads the persisted settings again, so the next assert checks that OK
                    // saved the value rather than only changing it in memory.
                    Properties.Settings.Default.Reload();
                    Assert.False(Properties.Settings.Default.LineNumbers);
                }
                finally
                {
                    // The default is put back and saved even when an assert fails, because the
                    // changed setting persists beyond this test.
                    Properties.Settings.Default.LineNumbers = true;
                    Properties.Settings.Default.Save();
                }
            });
        }

        [Fact]
        public void SetBuildCommandsChangesTheLanguageAndLanguagesXml()
        {
            WithMain(form =>
            {
                Record rec = Ui.Field<Record>(form, "currentRecord");
                string name = rec.Language.Name;

                Through<Commands>(form.setCommandsToolStripMenuItem, d =>
                {
                    Find<TextBox>(d, "txtCompile").Text = "cc -c %f";
                    Find<Button>(d, "btnSave").PerformClick();
                });

                Assert.Equal("cc -c %f", rec.Language.Compile);
                XmlDocument doc = Load(Path.Combine(Ui.Roam, "config", "languages.xml"));
                // XPathLiteral turns the language name into an XPath string literal. If no
                // Language element matches, SelectSingleNode gives null and GetAttribute below
                // throws.
                XmlElement lang = (XmlElement)doc.SelectSingleNode("//Language[@Name=" + LanguageInfo.XPathLiteral(name) + "]");
                Assert.Equal("cc -c %f", lang.GetAttribute("Compile"));
            });
        }

        [Fact]
        public void AboutShowsTheProductAndVersionAndCloses()
        {
            WithMain(form =>
            {
                string texts = "";
                About about = null;
                Through<About>(form.aboutToolStripMenuItem, d =>
                {
                    about = d;
                    // Only the dialog's direct child controls are read; the text of controls
                    // nested in panels or group boxes is not collected.
                    texts = string.Join("\n", d.Controls.Cast<Control>().Select(c => c.Text));
                    ((Button)d.AcceptButton).PerformClick();
                });

                Assert.Contains("E.M.P.U.", texts);
                Assert.Contains(Application.ProductVersion, texts);
                // The dialog is kept in about so that after Through returns it can be checked to
                // be hidden.
                Assert.False(about.Visible);
            });
        }

        [Fact]
        public void ProjectPropertiesRenamesTheProjectNodeAndFile()
        {
            WithMain(form =>
            {
                string project = OpenProject(form, "Demo", "main.c");

                Through<ProjectProperties>(form.propertiesToolStripMenuItem1, d =>
                {
                    Assert.Equal("Demo", Find<TextBox>(d, "txtName").Text);
                    Find<TextBox>(d, "txtName").Text = "Renamed";
                    Find<TextBox>(d, "txtCopyright").Text = "(c) me";
                    Find<Button>(d, "btnSave").PerformClick();
                });

                // The project node is looked up by its key "project" in the tree, and its text
                // carries the new name.
                Assert.Equal("Project Files (Renamed)", form.treeProject.Nodes["project"].Text);
                XmlElement details = Load(project).DocumentElement["Details"];
                Assert.Equal("Renamed", details.GetAttribute("Name"));
                Assert.Equal("(c) me", details.GetAttribute("Copyright"));
                ProjectManager reopened = new ProjectManager();
                Assert.True(reopened.OpenProject(project));
                Assert.Equal("(c) me", reopened.Copyright);
                Assert.False(form.ProMan.SavedInProperties);
            });
        }

        [Fact]
        public void MergeProjectAddsTheOtherProjectsFiles()
        {
            WithMain(form =>
            {
                string project = OpenProject(form, "Base", "main.c");
                string other = WriteProject("Other", "util.c");

                Through<MergeProject>(form.mergeProjectToolStripMenuItem, d =>
                {
                    Find<TextBox>(d, "txtProject").Text = other;
                    Find<Button>(d, "btnOK").PerformClick();
                });

                // The merged file is expected in the base project's folder, not in the other
                // project's, and it must exist there as a file.
                string merged = Path.Combine(Path.GetDirectoryName(project), "util.c");
                Assert.Contains(merged, form.ProMan.Files);
                Assert.True(File.Exists(merged));
                // Two child nodes means main.c from Base plus util.c from Other.
                Assert.Equal(2, form.treeProject.Nodes["project"].Nodes.Count);
            });
        }

        [Fact]
        public void BuildSettingsSetsThePrimaryFileAndItsCommands()
        {
            WithMain(form =>
            {
                string project = OpenProject(form, "Two", "a.c", "b.c");

                Through<ProjectBuildSettings>(form.buildSettingsToolStripMenuItem, d =>
                {
                    // Index 1 is b.c, the second file written by WriteProject.
                    Find<ListBox>(d, "listFiles").SelectedIndex = 1;
                    Find<TextBox>(d, "txtExecute").Text = "./b";
                    Find<Button>(d, "btnPrimary").PerformClick();
                    Find<Button>(d, "btnSave").PerformClick();
                });

                Assert.Equal("b.c", Path.GetFileName(form.ProMan.Files[0]));
                // Worked through: b.c keeps Compile "gcc -c %f" and Build "gcc %f -o %e" from
                // WriteProject, and its Execute becomes "./b" from the dialog; joined with '^'
                // they give this string, found at index 0 because b.c became the primary file.
                Assert.Equal("gcc -c %f^gcc %f -o %e^./b", form.ProMan.FileCommands[0]);
                XmlElement first = (XmlElement)Load(project).DocumentElement["Files"].FirstChild;
                Assert.Equal("b.c", Path.GetFileName(first.GetAttribute("Location")));
                Assert.Equal("./b", first.GetAttribute("Execute"));
            });
        }
    }
}
