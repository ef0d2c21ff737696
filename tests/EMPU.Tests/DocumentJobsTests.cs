/*
 * Tests that drive the main window frmMain through its menu items, its key handler and its modal
 * dialogs to check the document jobs: new, open, recent, save, reload, close, tab switching, print
 * preview and exit. Every test runs inside WithForm, which copies the four session settings,
 * starts a window with Ui.Start, runs the body, then disposes the window and writes the copies
 * back, so one test's session does not carry into the next. Dialogs are handled by callbacks
 * passed to Ui.OnDialog together with the action that opens them: PickFile types a path into the
 * file dialog, and Answer presses a message box button and records "caption: text" for later
 * asserts. Test files are written under one folder below Ui.Home.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EMPU.Tests
{
    /// <summary>
    /// Jobs 1-9 (new, open, recent, save, reload, close, switch tabs, print preview, exit) and the
    /// rules they rest on, driven through frmMain's menu items, keys and dialogs.
    /// </summary>
    public class DocumentJobsTests
    {
        /// <summary>
        /// Shared by every test in this class; MakeFile creates it on demand, and the tests use
        /// distinct file names so they do not collide inside it.
        /// </summary>
        private static readonly string Dir = Path.Combine(Ui.Home, "DocumentJobsTests");

        #region Helpers

        /// <summary>
        /// Creates the folder if needed and overwrites any file left from an earlier run, so each
        /// test starts from exactly the text it passes in.
        /// </summary>
        private static string MakeFile(string name, string text)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Starts the window, runs the body, disposes the window and puts back the session settings.</summary>
        private static void WithForm(Action<frmMain> body)
        {
            Ui.Run(() =>
            {
                Properties.Settings s = Properties.Settings.Default;
                // Copies are taken before Ui.Start because the window changes these lists while it
                // runs (opening adds to the recent list, closing stores the session); keeping only
                // references would let those changes alter the snapshot as well.
                StringCollection recent = Copy(s.RecentFiles), previous = Copy(s.PreviousFiles), proOpen = Copy(s.PrevProOpenFiles);
                string project = s.PreviousProject;
                frmMain form = Ui.Start();
                try
                {
                    body(form);
                }
                finally
                {
                    // The settings are put back after Dispose, so the snapshot wins over anything
                    // the window wrote while it lived or closed, even when the body throws.
                    form.Dispose();
                    s.RecentFiles = recent;
                    s.PreviousFiles = previous;
                    s.PrevProOpenFiles = proOpen;
                    s.PreviousProject = project;
                }
            });
        }

        /// <summary>WithForm with one setting changed for the test and put back afterwards.</summary>
        private static void WithSetting(string name, object value, Action<frmMain> body)
        {
            // The value is set before WithForm starts the window, so anything the window reads at
            // startup already sees it; the finally block puts the old value back even when an
            // assert fails.
            object old = Properties.Settings.Default[name];
            Properties.Settings.Default[name] = value;
            try
            {
                WithForm(body);
            }
            finally
            {
                Properties.Settings.Default[name] = old;
            }
        }

        /// <summary>
        /// Builds a separate collection holding the same strings, so that changing the live setting
        /// later leaves this copy untouched.
        /// </summary>
        private static StringCollection Copy(StringCollection list)
        {
            StringCollection copy = new StringCollection();
            copy.AddRange(list.Cast<string>().ToArray());
            return copy;
        }

        /// <summary>
        /// Reads frmMain's field named "Tabs" by name through Ui.Field.
        /// </summary>
        private static TabPanel Tabs(frmMain form) => Ui.Field<TabPanel>(form, "Tabs");

        /// <summary>
        /// Captions are returned in strip order and include the trailing "*" that marks an unsaved
        /// edit, so asserts can check the order and the dirty state together.
        /// </summary>
        private static string[] TabTexts(frmMain form) => Tabs(form).TabButtons.Select(b => b.Text).ToArray();

        /// <summary>
        /// Searches only the form's direct child buttons and clicks the first one whose caption
        /// equals any of the given texts; First throws when none matches, which fails the test.
        /// </summary>
        private static void Press(Form f, params string[] texts) => f.Controls.OfType<Button>().First(b => texts.Contains(b.Text)).PerformClick();

        /// <summary>Types a path into Mono's file dialog and presses Save or Open.</summary>
        private static bool PickFile(Form f, string path)
        {
            // Picks the box whose exact type is ComboBox with DropDown style; the file-type box is
            // a DropDownList, as SaveWritesOnlyChanges... reads it, so the style test tells the
            // two apart.
            f.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Press(f, "Save", "Open");
            return true;
        }

        /// <summary>Answers a message box with a button and notes "caption: text".</summary>
        private static Func<Form, bool> Answer(string button, List<string> seen)
        {
            return f =>
            {
                // Mono's message box keeps its message in the private field msgbox_text, so it is
                // read by name; the caption is noted first so an assert can check which box
                // appeared.
                seen.Add(f.Text + ": " + Ui.Field<string>(f, "msgbox_text"));
                Press(f, button);
                return true;
            };
        }

        /// <summary>File › Open › Document with the path chosen in the dialog.</summary>
        private static void Open(frmMain form, string path)
        {
            // The click opens the Open dialog, and the callback given to Ui.OnDialog types the
            // path into it and presses Open.
            Ui.OnDialog(f => PickFile(f, path), () => form.documentToolStripMenuItem2.PerformClick());
        }

        private static void CtrlKey(frmMain form, Keys key)
        {
            // Calls the form's own OnKeyDown through Ui.Call with Control added, so the form's key
            // handler runs without any real keyboard input.
            Ui.Call(form, "OnKeyDown", new KeyEventArgs(Keys.Control | key));
        }

        #endregion

        #region One test per job

        [Fact]
        public void NewDocumentMenuAddsFocusedUntitledTabAndNode()
        {
            WithForm(form =>
            {
                // The window starts with one untitled tab, so this click makes a second one at
                // index 1 and selects it.
                form.documentToolStripMenuItem1.PerformClick();
                Assert.Equal(new[] { "untitled", "untitled" }, TabTexts(form));
                Assert.Equal(1, Tabs(form).SelectedTab);
                // The new record's tab button and its node under "docs" are both at index 1, so
                // the strip and the tree list keep the same order here.
                Record rec = Ui.Current(form);
                Assert.Same(rec.TabButton, Tabs(form).TabButtons[1]);
                Assert.Same(rec.Node, form.treeProject.Nodes["docs"].Nodes[1]);
                // A new document counts as open and saved, so no "*" appears until it is edited.
                Assert.True(rec.Open && rec.Saved);
                Assert.Equal("Filetype: None", form.lblFType.Text);
                Assert.Equal("INS", form.lblMode.Text);
            });
        }

        [Fact]
        public void OpenDocumentDialogLoadsFileIntoTabWithLanguageAndRecent()
        {
            string path = MakeFile("open.cs", "class A { }");
            WithForm(form =>
            {
                // The .cs extension selects the C# language; the tab and the tree node show the
                // file name, while the recent menu shows the full path.
                Open(form, path);
                Record rec = Ui.Current(form);
                Assert.Equal(path, rec.File);
                Assert.Equal("class A { }", rec.Editor.Text);
                Assert.Equal("open.cs", rec.TabButton.Text);
                Assert.Equal("open.cs", rec.Node.Text);
                Assert.Equal("C#", rec.Language.Name);
                // The newest path is the first item of the recent drop-down.
                Assert.Equal(path, form.recentToolStripMenuItem.DropDownItems[0].Text);
                Assert.Contains("File " + path + " opened.", form.txtStatus.Text);
            });
        }

        [Fact]
        public void CommandLinePathsInSessionFileOpenAsTabsAtStart()
        {
            string a = MakeFile("arg1.txt", "one"), b = MakeFile("arg2.txt", "two");
            // At start the window reads this file under Ui.Roam, one path per line, and opens each
            // path as a tab in the given order; after reading it leaves the file empty, which the
            // last assert checks.
            string session = Path.Combine(Ui.Roam, "config", "paths.session");
            Directory.CreateDirectory(Path.GetDirectoryName(session));
            File.AppendAllLines(session, new[] { a, b });
            WithForm(form =>
            {
                Assert.Equal(new[] { "arg1.txt", "arg2.txt" }, TabTexts(form));
                Assert.Equal("two", Ui.Current(form).Editor.Text);
                // recentFiles keeps the newest path last, so after reversing, b (opened second)
                // comes before a; the menu shows the opposite order, newest first.
                Assert.Equal(new[] { b, a }, form.recentFiles.Cast<string>().Reverse().Take(2));
                Assert.Equal("", File.ReadAllText(session));
            });
        }

        [Fact]
        public void RecentMenuReopensClosedFileAndClearRecentEmptiesIt()
        {
            string a = MakeFile("recent1.txt", "r1"), b = MakeFile("recent2.txt", "r2");
            WithForm(form =>
            {
                Open(form, a);
                Open(form, b);
                ToolStripItemCollection items = form.recentToolStripMenuItem.DropDownItems;
                // Trace: opening a then b puts b first, and closing b's tab leaves only
                // recent1.txt; clicking item 0 reopens b as a new tab at the end and makes it
                // current.
                Assert.Equal(new[] { b, a }, items.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
                form.closeToolStripMenuItem.PerformClick();
                Assert.Equal(new[] { "recent1.txt" }, TabTexts(form));
                items[0].PerformClick();
                Assert.Equal(new[] { "recent1.txt", "recent2.txt" }, TabTexts(form));
                Assert.Equal(b, Ui.Current(form).File);
                form.ClearRecentTSMI.PerformClick();
                // After clearing, the drop-down still holds two items that are not file entries,
                // the same two that bring the count to 4 with a list length of 2 in
                // RecentListKeepsTheNewest....
                Assert.Equal(2, items.Count);
                Assert.Empty(form.recentFiles);
                Assert.Contains("Recent document list cleared.", form.txtStatus.Text);
            });
        }

        [Fact]
        public void SaveSaveAsAndSaveAllWriteFilesAndClearTheStar()
        {
            string a = MakeFile("save1.txt", "a"), b = MakeFile("save2.txt", "b"), c = Path.Combine(Dir, "saveas.txt");
            // With StripTrailingSpace on, saving "a" plus " x \t\n" writes "a x": the trailing
            // space and tab are dropped, and so is the empty last line.
            WithSetting("StripTrailingSpace", true, form =>
            {
                Open(form, a);
                Ui.Current(form).Editor.AppendText(" x \t\n");
                // The tab caption gains "*" on the first edit and loses it once the save succeeds.
                Assert.Equal("save1.txt*", Ui.Current(form).TabButton.Text);
                form.saveToolStripMenuItem.PerformClick();
                Assert.Equal("a x", File.ReadAllText(a));
                Assert.Equal("save1.txt", Ui.Current(form).TabButton.Text);

                form.documentToolStripMenuItem1.PerformClick();
                Ui.Current(form).Editor.AppendText("new");
                // An untitled tab has no path, so Save As shows the file dialog; after saving to c
                // the tab takes the new file's name.
                Ui.OnDialog(f => PickFile(f, c), () => form.saveAsToolStripMenuItem.PerformClick());
                Assert.Equal("new", File.ReadAllText(c));
                Assert.Equal("saveas.txt", Ui.Current(form).TabButton.Text);

                Open(form, b);
                Ui.Current(form).Editor.AppendText("2");
                Tabs(form).SelectTab(0);
                Ui.Current(form).Editor.AppendText("1");
                // Save All writes every modified document, not only the current one: save1 gets
                // "1" after its earlier stripped text, and save2 gets "2". The tab order shows
                // that new tabs were added at the end.
                form.saveAllToolStripMenuItem.PerformClick();
                Assert.Equal("a x1", File.ReadAllText(a));
                Assert.Equal("b2", File.ReadAllText(b));
                Assert.Equal(new[] { "save1.txt", "saveas.txt", "save2.txt" }, TabTexts(form));

                // Save As to a place that cannot be written reports the error, not a success.
                string bad = Path.Combine(Dir, new string('x', 300) + ".txt");
                Ui.OnDialog(f => PickFile(f, bad), () => form.saveAsToolStripMenuItem.PerformClick());
                Assert.Contains("Error Saving " + bad, form.txtStatus.Text);
                Assert.DoesNotContain(bad + " saved successfully", form.txtStatus.Text);
            });
        }

        [Fact]
        public void RestoreFileReloadsTheDiskTextAfterConfirming()
        {
            string a = MakeFile("restore.txt", "old");
            WithForm(form =>
            {
                Open(form, a);
                Ui.Current(form).Editor.AppendText(" edit");
                File.WriteAllText(a, "changed on disk");
                List<string> seen = new List<string>();
                // Reload first asks Yes/No with the caption "Reload File"; Yes replaces the editor
                // text with what is on disk now.
                Ui.OnDialog(Answer("Yes", seen), () => form.restoreFileToolStripMenuItem.PerformClick());
                Assert.StartsWith("Reload File: Are you sure you want to reload restore.txt?", seen.Single());
                Assert.Equal("changed on disk", Ui.Current(form).Editor.Text);
                Assert.Equal("restore.txt", Ui.Current(form).TabButton.Text);
                Assert.True(Ui.Current(form).Saved);
                // After a reload the undo history is empty, so Undo cannot bring back the
                // discarded edits, and the tab counts as saved again.
                Assert.False(Ui.Current(form).Editor.UndoRedo.CanUndo);
            });
        }

        [Fact]
        public void TabMenuCloseCloseAllButThisAndCloseAllRemoveTabsButKeepNodes()
        {
            string a = MakeFile("close1.txt", "1"), b = MakeFile("close2.txt", "2"), c = MakeFile("close3.txt", "3");
            WithForm(form =>
            {
                Open(form, a);
                Open(form, b);
                Open(form, c);
                Ui.Current(form).Editor.AppendText("x");
                List<string> seen = new List<string>();
                // Only close3 is edited, so closing it asks once; answering No discards the edit,
                // and the file on disk still holds "3".
                Ui.OnDialog(Answer("No", seen), () => form.closeToolStripMenuItem.PerformClick());
                Assert.StartsWith("Save File: Save file close3.txt", seen.Single());
                Assert.Equal(new[] { "close1.txt", "close2.txt" }, TabTexts(form));
                // After the last tab closes, the tab before it, close2, becomes current.
                Assert.Equal(b, Ui.Current(form).File);
                Assert.Equal("3", File.ReadAllText(c));

                Tabs(form).SelectTab(0);
                // The selected tab 0 is the one kept, and its editor takes the focus.
                form.closeAllButThisToolStripMenuItem.PerformClick();
                Assert.Equal(new[] { "close1.txt" }, TabTexts(form));
                Assert.True(Ui.Current(form).Editor.Focused);
                form.closeAllDocumentsToolStripMenuItem.PerformClick();
                Assert.Equal(0, Tabs(form).TabCount);
                Assert.True(form.ContainsFocus);
                // Closing tabs leaves the documents in the tree: all three nodes stay under
                // "docs", which is why OpenRecord can reopen one below.
                Assert.Equal(3, form.treeProject.Nodes["docs"].Nodes.Count);
                // With no tab left, a tab placed next to the current one simply comes first.
                Tabs(form).NewTabPlacement = TabPlacement.NextToCurrent;
                form.documentToolStripMenuItem1.PerformClick();
                Assert.Equal(new[] { "untitled" }, TabTexts(form));
                // A closed document reopened from the tree takes its own tab, here placed first.
                Tabs(form).NewTabPlacement = TabPlacement.Left;
                // OpenRecord is called by name with the first "docs" node, close1, whose tab was
                // closed; with Left placement its new tab goes before the untitled one.
                Ui.Call(form, "OpenRecord", form.treeProject.Nodes["docs"].Nodes[0]);
                Assert.Equal(new[] { "close1.txt", "untitled" }, TabTexts(form));
                Assert.Equal(a, Ui.Current(form).File);
                Assert.Same(Tabs(form).TabButtons[0], Ui.Current(form).TabButton);
            });
            // A tab added without content can be clicked and closed.
            Ui.Run(() =>
            {
                using (Form f = new Form())
                {
                    // A TabPanel used on its own, outside frmMain, to check a tab that has no
                    // record behind it.
                    TabPanel strip = new TabPanel();
                    f.Controls.Add(strip);
                    f.Show();
                    Button tab = strip.AddTab("empty");
                    tab.PerformClick();
                    Assert.Equal(0, strip.SelectedTab);
                    ((Button)tab.Controls[0]).PerformClick();
                    Assert.Equal(0, strip.TabCount);
                }
            });
        }

        [Fact]
        public void CtrlPageKeysAndCtrlDigitsSwitchTabs()
        {
            WithForm(form =>
            {
                form.documentToolStripMenuItem1.PerformClick();
                form.documentToolStripMenuItem1.PerformClick();
                TabPanel tabs = Tabs(form);
                // Trace with three tabs and the third one selected: PageUp wraps forward to 0;
                // PageDown wraps back to 2 and then steps to 1; D1 and NumPad3 pick tabs 0 and 2
                // by number; D9, past the three tabs, lands on the last; D0 goes to the first.
                int[] expected = { 0, 2, 1, 0, 2, 2, 0 };
                Keys[] keys = { Keys.PageUp, Keys.PageDown, Keys.PageDown, Keys.D1, Keys.NumPad3, Keys.D9, Keys.D0 };
                for (int i = 0; i < keys.Length; i++)
                {
                    CtrlKey(form, keys[i]);
                    Assert.Equal(expected[i], tabs.SelectedTab);
                    Assert.Same(tabs.TabButtons[expected[i]], Ui.Current(form).TabButton);
                }
                // With no tab left the keys do nothing.
                form.closeAllDocumentsToolStripMenuItem.PerformClick();
                CtrlKey(form, Keys.PageDown);
                CtrlKey(form, Keys.PageUp);
                // The keys must neither throw nor create a tab when the strip is empty.
                Assert.Equal(0, tabs.TabCount);
            });
            // Nor at a start without documents, where there is no current record.
            StringCollection files = Properties.Settings.Default.PreviousFiles;
            // Set outside WithSetting, so WithForm's snapshot already holds the empty list; the
            // outer finally puts back the real list afterwards.
            Properties.Settings.Default.PreviousFiles = new StringCollection();
            try
            {
                WithSetting("LoadNewDoc", false, form =>
                {
                    // With no previous files and LoadNewDoc off, the window starts with no
                    // document, so Ui.Current returns null.
                    Assert.Null(Ui.Current(form));
                    CtrlKey(form, Keys.PageDown);
                    CtrlKey(form, Keys.PageUp);
                    CtrlKey(form, Keys.D0);
                    Assert.Equal(0, Tabs(form).TabCount);
                });
            }
            finally
            {
                Properties.Settings.Default.PreviousFiles = files;
            }
        }

        [Fact]
        public void PrintPreviewShowsThePagesAndPageSetupOpens()
        {
            // 150 short lines are meant to fill more than one printed page.
            string a = MakeFile("print.txt", string.Join("\n", Enumerable.Range(1, 150).Select(i => "line " + i)));
            WithForm(form =>
            {
                Open(form, a);
                string title = null;
                int pages = 0;
                Ui.OnDialog(f =>
                {
                    title = f.Text;
                    // Pages are counted as the PictureBox controls inside the preview dialog's
                    // first control.
                    pages = f.Controls[0].Controls.OfType<PictureBox>().Count();
                    f.Close();
                    return true;
                }, () => form.printPreviewToolStripMenuItem.PerformClick());
                // The preview title is the file name followed by " - E.M.P.U.".
                Assert.Equal("print.txt - E.M.P.U.", title);
                Assert.True(pages >= 2, pages + " pages");
                // Setting DialogResult to Cancel ends the modal dialog without any change to the
                // page settings.
                Ui.OnDialog(f => { title = f.Text; f.DialogResult = DialogResult.Cancel; return true; }, () => form.pageSetupToolStripMenuItem.PerformClick());
                // Mono's PageSetupDialog needs an installed printer; without one it shows its
                // "No printers are installed." error box instead.
                Assert.Equal(PrinterSettings.InstalledPrinters.Count > 0 ? "Page Setup" : "Error", title);
            });
        }

        [Fact]
        public void ClosingTheWindowAsksForUnsavedDocumentsAndStoresTheSession()
        {
            string a = MakeFile("exit.txt", "e"), gone = MakeFile("gone.txt", "g");
            WithForm(form =>
            {
                Open(form, a);
                Open(form, gone);
                form.documentToolStripMenuItem1.PerformClick();
                Ui.Current(form).Editor.AppendText("unsaved");
                List<string> seen = new List<string>();
                // Only the edited untitled document is asked about, not the unchanged files;
                // Cancel stops the close, so the window is not disposed.
                Ui.OnDialog(Answer("Cancel", seen), () => form.Close());
                Assert.False(form.IsDisposed);
                // Yes, then Cancel in the save dialog: the edits are not on disk, so the window stays.
                Ui.OnDialog(f =>
                {
                    if (f.Text == "Save File")
                        return !Answer("Yes", seen)(f);
                    Press(f, "Cancel");
                    return true;
                }, () => form.Close());
                Assert.False(form.IsDisposed);
                Assert.Equal("unsaved", Ui.Current(form).Editor.Text);
                Ui.OnDialog(Answer("No", seen), () => form.Close());
                // The same question appeared three times, once for each of the three close
                // attempts.
                Assert.Equal(new[] { "Save File: Save file untitled?", "Save File: Save file untitled?", "Save File: Save file untitled?" }, seen);
                Assert.True(form.IsDisposed);
                // The stored session holds the file tabs in tab order; the untitled document has
                // no path and is not stored.
                Assert.Equal(new[] { a, gone }, Properties.Settings.Default.PreviousFiles.Cast<string>());
                Assert.Equal(new[] { a, gone }, Properties.Settings.Default.RecentFiles.Cast<string>().Skip(Properties.Settings.Default.RecentFiles.Count - 2));

                // The next start reopens the session and reports the file that has gone since.
                File.Delete(gone);
                // A second window started inside the body still sees the session stored by the
                // first one, because WithForm puts the snapshot back only afterwards.
                frmMain next = Ui.Start();
                try
                {
                    Assert.Equal(new[] { "exit.txt" }, TabTexts(next));
                    Assert.Contains("File " + gone + " from previous session no longer exists.", next.txtStatus.Text);
                    // A file of an unchanged project, edited, is asked about too.
                    string pro = MakeFile("exitpro.c", "int x;\n"), empu = MakeFile("exitpro.empu", "<EMPU Version=\"1.0\"><Details Name=\"P\" Version=\"1.0\" Company=\"\" Copyright=\"\" Author=\"\" />" +
                        "<Updates CreationDate=\"12/18/2026 20:00:00\" LastUpdated=\"12/18/2026 20:00:00\" /><Description /><Files><File Location=\"" + pro + "\" Compile=\"\" Build=\"\" Execute=\"\" /></Files></EMPU>");
                    // Sets the private field paramDoc to the project file and calls LoadParamDocs,
                    // which loads the project into the tree's "project" node, whose first child is
                    // the file listed in the project.
                    typeof(frmMain).GetField("paramDoc", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(next, empu);
                    Ui.Call(next, "LoadParamDocs");
                    Ui.Call(next, "OpenRecord", next.treeProject.Nodes["project"].Nodes[0]);
                    Assert.Equal(pro, Ui.Current(next).File);
                    Ui.Current(next).Editor.AppendText("int y;\n");
                    seen.Clear();
                    Ui.OnDialog(Answer("Cancel", seen), () => next.Close());
                    // The project itself is unchanged, yet its edited file is still asked about
                    // when the window closes.
                    Assert.Equal(new[] { "Save File: Save file exitpro.c?" }, seen);
                }
                finally
                {
                    next.Dispose();
                }
            });
            // Writes the settings as restored by WithForm to disk.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Rules the jobs rest on

        [Fact]
        public void OpenReusesOnlyAnEmptyUntitledAndBringsKnownPathsForward()
        {
            string a = MakeFile("rule1.txt", "1"), b = MakeFile("rule2.txt", "2");
            WithForm(form =>
            {
                Open(form, a);
                // The start's empty untitled tab is taken over by rule1, so only one tab exists.
                Assert.Equal(new[] { "rule1.txt" }, TabTexts(form));
                form.documentToolStripMenuItem1.PerformClick();
                Ui.Current(form).Editor.AppendText("typed");
                Open(form, b);
                // An untitled tab that holds typed text is not taken over, so rule2 gets a tab of
                // its own.
                Assert.Equal(new[] { "rule1.txt", "untitled*", "rule2.txt" }, TabTexts(form));
                Open(form, a);
                Assert.Equal(3, Tabs(form).TabCount);
                // Opening a path that already has a tab selects that tab and adds none.
                Assert.Equal(0, Tabs(form).SelectedTab);

                // The command-line path (OpenDoc) also brings back a file whose tab was closed,
                // and typing afterwards still updates the line-number margin.
                Tabs(form).SelectTab(2);
                form.closeToolStripMenuItem.PerformClick();
                // OpenDoc, called by name, selects a's existing tab and gives the closed b a new
                // tab at the end.
                Ui.Call(form, "OpenDoc", a);
                Ui.Call(form, "OpenDoc", b);
                Assert.Equal(new[] { "rule1.txt", "untitled*", "rule2.txt" }, TabTexts(form));
                Assert.Equal(b, Ui.Current(form).File);
                // Ui.Pump lets the window's pending work run first, so the margin width read next
                // is the settled one.
                Ui.Pump(300);
                int width = Ui.Current(form).Editor.Margins[0].Width;
                // 10000 more lines need five-digit line numbers, so the margin must widen.
                Ui.Current(form).Editor.AppendText(new string('\n', 10000));
                Assert.True(Ui.Current(form).Editor.Margins[0].Width > width);
            });
        }

        [Fact]
        public void RecentListKeepsTheNewestWithinItsLengthAndReportsMissingFiles()
        {
            string a = MakeFile("len1.txt", "1"), b = MakeFile("len2.txt", "2"), c = MakeFile("len3.txt", "3");
            WithSetting("RecentFileListLen", 2, form =>
            {
                // The list is cleared first so that only this test's files count toward the length
                // of 2.
                form.ClearRecentTSMI.PerformClick();
                Open(form, a);
                Open(form, b);
                Open(form, c);
                ToolStripItemCollection items = form.recentToolStripMenuItem.DropDownItems;
                Assert.Equal(new[] { c, b }, items.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
                Tabs(form).SelectTab(1);
                Ui.Current(form).Editor.AppendText("!");
                form.saveToolStripMenuItem.PerformClick();
                // Saving len2 moves it to the front: c, b becomes b, c.
                Assert.Equal(new[] { b, c }, items.Cast<ToolStripItem>().Take(2).Select(i => i.Text));
                // Two file entries plus the two fixed items.
                Assert.Equal(4, items.Count);
                File.Delete(c);
                items[1].PerformClick();
                // Clicking the entry of a deleted file reports the file name in the status and
                // opens no tab, so the count stays 3.
                Assert.Contains("File len3.txt no longer exists at the specified location.", form.txtStatus.Text);
                Assert.Equal(3, Tabs(form).TabCount);
            });
        }

        [Fact]
        public void SaveWritesOnlyChangesAsksForAMissingPathAndACancelIsSilent()
        {
            string a = MakeFile("rules.txt", "disk"), c = Path.Combine(Dir, "eof.txt");
            WithSetting("NewLineEOF", true, form =>
            {
                Open(form, a);
                // The document is not edited, so Save writes nothing and the change made on disk
                // survives.
                File.WriteAllText(a, "changed");
                form.saveToolStripMenuItem.PerformClick();
                Assert.Equal("changed", File.ReadAllText(a));

                form.documentToolStripMenuItem1.PerformClick();
                Ui.Current(form).Editor.AppendText("x");
                string[] filter = null;
                Ui.OnDialog(f =>
                {
                    // The file-type box is the DropDownList ComboBox; its item captions are read
                    // before the dialog is cancelled.
                    ComboBox types = f.Controls.OfType<ComboBox>().First(t => t.GetType() == typeof(ComboBox) && t.DropDownStyle == ComboBoxStyle.DropDownList);
                    filter = types.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    f.DialogResult = DialogResult.Cancel;
                    return true;
                }, () => form.saveToolStripMenuItem.PerformClick());
                Assert.Equal(new[] { "Text File", "All Files" }, filter);
                // A cancelled save dialog leaves the document dirty and puts no error in the
                // status.
                Assert.Equal("untitled*", Ui.Current(form).TabButton.Text);
                Assert.DoesNotContain("Error Saving", form.txtStatus.Text);

                Ui.OnDialog(f => PickFile(f, c), () => form.saveToolStripMenuItem.PerformClick());
                // With NewLineEOF on, the save adds the editor's end-of-line string after "x".
                Assert.Equal("x" + Ui.Current(form).Editor.EndOfLine.EolString, File.ReadAllText(c));
                Assert.Equal("eof.txt", Ui.Current(form).TabButton.Text);
                // The newly saved path goes to the front of the recent menu.
                Assert.Equal(c, form.recentToolStripMenuItem.DropDownItems[0].Text);
            });
        }

        [Fact]
        public void CloseCancelKeepsTheTabAndTheCloseButtonSavesOnYes()
        {
            string a = MakeFile("prompt.txt", "p");
            WithForm(form =>
            {
                Open(form, a);
                form.documentToolStripMenuItem1.PerformClick();
                Tabs(form).SelectTab(0);
                Ui.Current(form).Editor.AppendText("!");
                List<string> seen = new List<string>();
                // Cancel keeps the edited tab and its "*".
                Ui.OnDialog(Answer("Cancel", seen), () => form.closeToolStripMenuItem.PerformClick());
                Assert.Equal(new[] { "prompt.txt*", "untitled" }, TabTexts(form));
                // The tab's own close button asks the same Save File question; Yes writes "p!" to
                // disk before the tab goes.
                Ui.OnDialog(Answer("Yes", seen), () => ((Button)Ui.Current(form).TabButton.Controls[0]).PerformClick());
                Assert.Equal("Save File: Save file prompt.txt?", seen[1]);
                Assert.Equal("p!", File.ReadAllText(a));
                Assert.Equal(new[] { "untitled" }, TabTexts(form));
            });
        }

        [Fact]
        public void RestoreNeedsAFileOnDiskAndNoKeepsTheEdits()
        {
            string a = MakeFile("keep.txt", "disk");
            WithForm(form =>
            {
                // The start's untitled tab has no file, so Reload only reports that nothing was
                // found.
                form.restoreFileToolStripMenuItem.PerformClick();
                Assert.Contains("The file could not be found.", form.txtStatus.Text);
                Open(form, a);
                Ui.Current(form).Editor.AppendText(" mine");
                Ui.OnDialog(Answer("No", new List<string>()), () => form.restoreFileToolStripMenuItem.PerformClick());
                Assert.Equal("disk mine", Ui.Current(form).Editor.Text);
                // Answering No keeps the edits, and the tab stays marked unsaved.
                Assert.Equal("keep.txt*", Ui.Current(form).TabButton.Text);
            });
        }

        #endregion
    }
}
