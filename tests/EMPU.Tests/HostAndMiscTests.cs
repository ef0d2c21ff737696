/*
 * Drives the main form through layout, language, spell-check, file-property, Open Location,
 * compiler-list and update scenarios. Each scenario runs inside Ui.WithForm or Ui.Run, clicks menu
 * items with PerformClick, and answers modal dialogs through Ui.OnDialog callbacks. Write puts
 * fixture files under Dir, and Repo finds the folder that holds stubs. WithWebHost starts a
 * python3 script and routes WebRequest traffic through it. Texts and ClickButton read and answer
 * dialogs. Any global state a test changes (settings, PATH, the default proxy, descriptor 1) is
 * put back in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace EMPU.Tests
{
    /// <summary>
    /// Layout, languages, spell check, and the jobs that reach the host: file properties, Open
    /// Location, Find a Compiler and the update check (through the stand-ins in stubs/).
    /// </summary>
    public class HostAndMiscTests
    {
        /// <summary>
        /// Fixture folder under Ui.Home. Write puts every file here, and the web-host tests serve
        /// it, or its "same" subfolder, as the root.
        /// </summary>
        private static readonly string Dir = Path.Combine(Ui.Home, "HostAndMiscTests");

        /// <summary>The repository root: the first folder above the test assembly that holds stubs/.</summary>
        private static string Repo
        {
            get
            {
                // Starts at the folder that holds the test assembly.
                string dir = Path.GetDirectoryName(typeof(HostAndMiscTests).Assembly.Location);
                // Climbs one parent per pass until a folder with stubs/bin is found. The loop has
                // no other exit, so stubs/bin must exist somewhere above the assembly.
                while (!Directory.Exists(Path.Combine(dir, "stubs", "bin")))
                    dir = Path.GetDirectoryName(dir);
                return dir;
            }
        }

        /// <summary>
        /// The name may hold subfolders, as in "lang/script.py". The folder is created first, any
        /// earlier file is overwritten, and the full path is returned.
        /// </summary>
        private static string Write(string name, string text)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>All texts of a form and its controls (a MessageBox keeps its text in a field).</summary>
        private static string Texts(Control c)
        {
            // Depth-first concatenation in which every text is followed by "|". Callers therefore
            // test the result with Contains instead of exact equality.
            string text = c.Text + "|";
            // Non-public instance field looked up by reflection. On control types without it, f is
            // null and only Text is used.
            FieldInfo f = c.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            if (f != null) text += f.GetValue(c) + "|";
            foreach (Control child in c.Controls) text += Texts(child);
            return text;
        }

        private static bool ClickButton(Form f, string text)
        {
            // Searches only the form's direct buttons and drops '&' mnemonic marks, so "&Yes"
            // matches "Yes". It returns false when nothing matches, which lets the OnDialog
            // callbacks chain it with &&.
            Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text.Replace("&", "") == text);
            b?.PerformClick();
            return b != null;
        }

        [Fact]
        public void LayoutSwitchFullscreenAndPanelToggles()
        {
            var set = Properties.Settings.Default;
            // Snapshot of the three settings that the switch and panel toggles change, so the
            // finally block can put them back for later tests.
            bool swap = set.SwapMainLayout, msg = set.ShowMsgWin, doc = set.ShowDocMan;
            Ui.WithForm(form =>
            {
                try
                {
                    Control tabs = Ui.Field<TabPanel>(form, "Tabs");
                    // Each side's parent is recorded before the switch, because a correct switch
                    // exchanges the two parents.
                    Control tabsSide = tabs.Parent, projectSide = form.splitContainerProject.Parent;
                    form.switchLayoutToolStripMenuItem.PerformClick();
                    Assert.Same(projectSide, tabs.Parent);
                    Assert.Same(tabsSide, form.splitContainerProject.Parent);
                    Assert.NotEqual(swap, set.SwapMainLayout);

                    // F11 is passed straight to ProcessCmdKey through Ui.Call as a built message
                    // with a zero lParam.
                    Message f11 = Message.Create(form.Handle, 0x100, (IntPtr)Keys.F11, IntPtr.Zero);
                    Ui.Call(form, "ProcessCmdKey", f11, Keys.F11);
                    Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                    // Xvfb has no window manager to maximize the window: WindowState stays Normal.
                    Assert.True(form.fullScreenToolStripMenuItem.Checked);
                    // Escape goes through OnKeyDown, not ProcessCmdKey, and leaving full screen
                    // restores the Sizable border.
                    Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Escape));
                    Assert.Equal(FormBorderStyle.Sizable, form.FormBorderStyle);
                    Assert.False(form.fullScreenToolStripMenuItem.Checked);

                    // Every click toggles its panel. This pair hides the message window and the
                    // Document Manager, and the next pair shows them again. The Pump lets the
                    // layout settle before the checks.
                    form.messageWindowToolStripMenuItem.PerformClick();
                    form.projectWindowToolStripMenuItem.PerformClick();
                    Ui.Pump(100);
                    Assert.True(form.splitContainerMain.Panel2Collapsed);
                    Assert.False(form.splitContainerProject.Visible);
                    Assert.True(tabs.Visible);
                    form.messageWindowToolStripMenuItem.PerformClick();
                    form.projectWindowToolStripMenuItem.PerformClick();
                    Ui.Pump(100);
                    Assert.False(form.splitContainerMain.Panel2Collapsed);
                    Assert.True(form.splitContainerProject.Visible);

                    // With the Document Manager hidden, the switch keeps it hidden and the tabs shown.
                    form.projectWindowToolStripMenuItem.PerformClick();
                    form.switchLayoutToolStripMenuItem.PerformClick();
                    Ui.Pump(100);
                    Assert.True(tabs.Visible);
                    Assert.False(form.splitContainerProject.Visible);
                }
                finally
                {
                    set.SwapMainLayout = swap;
                    set.ShowMsgWin = msg;
                    set.ShowDocMan = doc;
                }
            });
        }

        [Fact]
        public void LanguageMenuAndFileExtensionSetTheLanguage()
        {
            // The .py file is opened at the end, to show that opening takes the language from the
            // extension.
            string py = Write("lang/script.py", "print('hi')\n");
            Ui.WithForm(form =>
            {
                // Languages sit one level down, in submenus of the Language menu. The items are
                // flattened and Java is picked by Name.
                form.languageToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>()
                    .SelectMany(c => c.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Name == "Java").PerformClick();
                Assert.Equal("Java", Ui.Current(form).Language.Name);
                Assert.Equal("Filetype: Java", form.lblFType.Text);
                // The line comment prefix follows the language: Java gives "//", and Python gives
                // "#" further down.
                Assert.Equal("//", Ui.Current(form).Editor.Lexing.LineCommentPrefix);
                // Saved as a .c file (Save As takes the language from the extension), only this document changes.
                Ui.Current(form).File = Path.ChangeExtension(py, ".c");
                Ui.Current(form).setLangFromExt();
                Assert.Equal("C", Ui.Current(form).Language.Name);
                // Changing one document's language leaves the shared FileTypes list intact, so
                // Java is still in it.
                Assert.Contains(Ui.Field<List<LanguageInfo>>(form, "FileTypes"), l => l.Name == "Java");

                // OpenDoc is called by reflection, and the opened document becomes the current
                // one.
                Ui.Call(form, "OpenDoc", py);
                Assert.Equal(py, Ui.Current(form).File);
                Assert.Equal("Python", Ui.Current(form).Language.Name);
                Assert.Equal("Filetype: Python", form.lblFType.Text);
                Assert.Equal("#", Ui.Current(form).Editor.Lexing.LineCommentPrefix);
            });
        }

        [Fact]
        public void SpellCheckMarksTheMisspeltWordOffersSuggestionsAndClearsWhenOff()
        {
            Ui.WithForm(form =>
            {
                ScintillaNET.Scintilla editor = Ui.Current(form).Editor;
                // Only the double-quoted literal holds "wurld", twice. After "x = 'name';\n" (12
                // characters) and "y = \"" (5 characters), at is 17. Adding "wurld hello " (12
                // characters) makes again 29.
                string text = "x = 'name';\ny = \"wurld hello wurld\";\nz = 'text';\n";
                int at = text.IndexOf("wurld"), again = text.LastIndexOf("wurld");
                editor.Text = text;
                // Waiting on the second occurrence means the check has reached the end of the
                // string. Indicator 1 is the one that carries the marks here.
                Assert.True(Ui.PumpUntil(() => editor.NativeInterface.IndicatorValueAt(1, again) == 1), "no mark on the misspelt word");
                // Every offset is checked. Only 17 to 21 and 29 to 33 may be marked, so "hello"
                // and the single-quoted words must stay clear.
                for (int i = 0; i < text.Length; i++)
                    Assert.True((i >= at && i < at + 5 || i >= again && i < again + 5) == (editor.NativeInterface.IndicatorValueAt(1, i) == 1), "mark at " + i);

                // The caret goes inside the first "wurld", so the context menu is built for that
                // word.
                editor.Caret.Position = at + 2;
                form.contextMenuEditor.Show(editor, 10, 10);
                Ui.Pump(100);
                // The texts are read while the menu is open. They should include a suggestion plus
                // Ignore and Add entries that quote the word.
                string[] items = form.contextMenuEditor.Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray();
                form.contextMenuEditor.Close();
                Assert.Contains("world", items);
                Assert.Contains("Ignore \"wurld\"", items);
                Assert.Contains("Add \"wurld\" to Dictionary", items);

                // Turning Spell Check off clears the mark at once, with no pumping before the
                // check.
                form.spellCheckToolStripMenuItem.PerformClick();
                Assert.Equal(0, editor.NativeInterface.IndicatorValueAt(1, at));

                // On again the word is marked again; once ignored, the next check clears its mark.
                form.spellCheckToolStripMenuItem.PerformClick();
                Assert.True(Ui.PumpUntil(() => editor.NativeInterface.IndicatorValueAt(1, at) == 1), "no mark after Spell Check on");
                editor.Caret.Position = at + 2;
                form.contextMenuEditor.Show(editor, 10, 10);
                Ui.Pump(100);
                // The Ignore entry is found by its exact text. The mark is then expected to clear
                // on the following check, so the test polls for it.
                form.contextMenuEditor.Items.Cast<ToolStripItem>().First(i => i.Text == "Ignore \"wurld\"").PerformClick();
                form.contextMenuEditor.Close();
                Assert.True(Ui.PumpUntil(() => editor.NativeInterface.IndicatorValueAt(1, at) == 0), "the ignored word keeps its mark");
            });
        }

        [Fact]
        public void FilePropertiesOfExistingMissingAndUnsavedFiles()
        {
            string file = Write("props/a.txt", "abc");
            // The static call needs no form: it returns true for an existing file and false for a
            // missing path.
            Assert.True(frmMain.ShowFileProperties(file));
            Assert.False(frmMain.ShowFileProperties(file + ".missing"));
            Ui.WithForm(form =>
            {
                // Selecting the current document's node points Properties at the unsaved document,
                // which has no file on disk, so the status reports a missing file.
                Ui.Field<TreeView>(form, "treeProject").SelectedNode = Ui.Current(form).Node;
                form.propertiesToolStripMenuItem.PerformClick();
                Assert.Contains("The specified file does not exist.", form.txtStatus.Text);
            });
        }

        /// <summary>
        /// libc dup and dup2 copy file descriptors. The test uses them to swap this process's
        /// standard output, descriptor 1, for a file that a child process then inherits.
        /// </summary>
        [DllImport("libc")]
        private static extern int dup(int fd);

        [DllImport("libc")]
        private static extern int dup2(int from, int to);

        [Fact]
        public void OpenLocationListsTheFolderThroughExplorer()
        {
            string file = Write("location/shown.txt", "abc");
            Write("location/other.txt", "");
            string listing = Path.Combine(Dir, "listing.txt");
            string path = Environment.GetEnvironmentVariable("PATH");
            // stubs/bin goes to the front of PATH, so the explorer.exe that Open Location launches
            // is found there first. The old value is restored in finally.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(Repo, "stubs", "bin") + Path.PathSeparator + path);
            try
            {
                Ui.WithForm(form =>
                {
                    Ui.Call(form, "OpenDoc", file);
                    // explorer.exe prints the listing to the standard output it inherits: point it at a file.
                    using (FileStream output = new FileStream(listing, FileMode.Create))
                    {
                        // A copy of descriptor 1 is kept, then descriptor 1 is replaced by the
                        // listing file's descriptor for the click only. The finally block restores
                        // it even if the click throws.
                        int saved = dup(1);
                        dup2((int)output.SafeFileHandle.DangerousGetHandle(), 1);
                        try { form.openLocationToolStripMenuItem1.PerformClick(); }
                        finally { dup2(saved, 1); }
                    }
                    // The child runs on its own, so the file is polled. In the listing, the opened
                    // file's name must appear after "> ".
                    Assert.True(Ui.PumpUntil(() => File.ReadAllText(listing).Contains("shown.txt")), "no listing: " + File.ReadAllText(listing));
                    Assert.Contains("> shown.txt", File.ReadAllText(listing));
                });
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        /// <summary>Runs the body with stubs/webhost.py serving the root as the web proxy.</summary>
        private static void WithWebHost(string root, Action body)
        {
            // The script gets port 0 and the quoted root. It prints the port it listens on as its
            // first output line, which is read below.
            ProcessStartInfo start = new ProcessStartInfo("python3", "\"" + Path.Combine(Repo, "stubs", "webhost.py") + "\" 0 \"" + root + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            // The previous default proxy is kept. The finally block restores it and kills the host
            // even when the body throws.
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            using (Process host = Process.Start(start))
            {
                try
                {
                    // Mono reads http_proxy once, so the proxy is set for the requests directly.
                    WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + host.StandardOutput.ReadLine().Trim());
                    body();
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                    host.Kill();
                }
            }
        }

        [Fact]
        public void FindACompilerListsTheServedLanguagesAndShowsACompiler()
        {
            // Opens Find a Compiler with the host serving root, answers Yes to the cache prompt and returns what shows for C#.
            Func<string, string> show = root =>
            {
                string seen = null;
                // Each call gets a fresh host and a fresh form, so the two roots below do not
                // share state within the run.
                WithWebHost(root, () => Ui.WithForm(form =>
                {
                    Ui.OnDialog(f =>
                    {
                        // Any dialog other than FindCompiler is answered Yes. The trailing &&
                        // false makes the callback report it as not handled in every case.
                        if (!(f is FindCompiler)) return ClickButton(f, "Yes") && false;
                        ListBox langs = Ui.Field<ListBox>(f, "listLangs");
                        // While no languages are listed yet, false is returned and the
                        // FindCompiler dialog is left open.
                        if (langs.Items.Count == 0) return false;
                        langs.SelectedItem = "C#";
                        Ui.Pump(100);
                        // One string holds the language list joined by "|", then "#" and whether
                        // the compiler group is visible, then every text in the form.
                        seen = string.Join("|", langs.Items.Cast<string>()) + "#" + Ui.Field<GroupBox>(f, "groupCompilers").Visible + Texts(f);
                        Ui.Field<Button>(f, "btnClose").PerformClick();
                        return true;
                    }, () => form.findCompilersToolStripMenuItem.PerformClick());
                }));
                return seen;
            };
            // The stubs/www root serves the database. The list must begin C, C#, C++ in that
            // order, and the details of the C# compiler must show.
            string served = show(Path.Combine(Repo, "stubs", "www"));
            Assert.Contains("C|C#|C++|", served);
            Assert.Contains("Python", served);
            Assert.Contains("#True", served);
            Assert.Contains("Mono C# compiler (mcs)", served);
            Assert.Contains("https://www.mono-project.com/", served);
            Assert.Contains("2020-01-14", served);
            Assert.Contains("The C# compiler of the Mono runtime", served);
            Assert.Contains("mcs -target:library \"%f\"", served);
            Assert.Contains("mcs \"%f\" -out:\"%e\"", served);

            // A host without the database: the cached copy of the last download is offered and shown.
            Assert.Equal(served, show(Dir));
        }

        /// <summary>Clicks Help›Updates and answers the MessageBox with the button; returns its texts.</summary>
        private static string CheckUpdates(frmMain form, string button)
        {
            // The callback clicks the button, then stores the texts. The assignment in the
            // condition is never null, so the callback returns true only if the button was found.
            string seen = null;
            Ui.OnDialog(f => ClickButton(f, button) && (seen = Texts(f)) != null, () =>
            {
                form.updateToolStripMenuItem.PerformClick();
                // Waits until either a dialog has been answered or the status shows an error.
                Ui.PumpUntil(() => seen != null || form.txtStatus.Text.Contains("error"));
            });
            // When no dialog appeared, the status text is returned instead, which is where the
            // error message lands.
            return seen ?? form.txtStatus.Text;
        }

        [Fact]
        public void UpdatesOfferANewerVersionSayTheSameIsTheLatestAndReportErrors()
        {
            // The "same" root serves a version equal to ProductVersion and so reports the latest
            // version. The stubs/www root reports a newer one. Dir itself serves no version file
            // and produces the error.
            Write("same/updates.example/applications/empu/version_information", Application.ProductVersion);
            WithWebHost(Path.Combine(Repo, "stubs", "www"), () => Ui.WithForm(form =>
                Assert.Contains("A new version of EMPU (1.1.0.0) is available.", CheckUpdates(form, "No"))));
            WithWebHost(Path.Combine(Dir, "same"), () => Ui.WithForm(form =>
                Assert.Contains("You are using the latest version of EMPU", CheckUpdates(form, "OK"))));
            WithWebHost(Dir, () => Ui.WithForm(form =>
                Assert.Contains("An error occurred while checking for updates.", CheckUpdates(form, "OK"))));
        }

        [Fact]
        public void StartupUpdateCheckOffersANewerVersion()
        {
            string seen = null;
            // Turned on so that Ui.Start runs the check during startup. It is set back to false in
            // finally.
            Properties.Settings.Default.CheckUpdatesOnStart = true;
            try
            {
                WithWebHost(Path.Combine(Repo, "stubs", "www"), () => Ui.Run(() =>
                {
                    frmMain form = null;
                    // The handler wraps Ui.Start, so it is already in place when the startup check
                    // shows its dialog. The form is created here and disposed after the wait.
                    Ui.OnDialog(f => ClickButton(f, "No") && (seen = Texts(f)) != null, () =>
                    {
                        form = Ui.Start();
                        Ui.PumpUntil(() => seen != null);
                    });
                    form.Dispose();
                }));
            }
            finally
            {
                Properties.Settings.Default.CheckUpdatesOnStart = false;
            }
            // Checked after the settings are reset, once the UI run has finished.
            Assert.Contains("A new version of EMPU (1.1.0.0) is available.", seen);
        }
    }
}
