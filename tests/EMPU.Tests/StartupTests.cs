/*
 * Checks that the main window, started on the shared UI thread, shows the versioned title, a
 * Documents root, one untitled tab and C# and Python among the languages, and that activation
 * hands the keyboard to the editor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace EMPU.Tests
{
    public class StartupTests
    {
        [Fact]
        public void MainWindowOpensWithTitleTreeUntitledTabAndLanguages()
        {
            Ui.Run(() =>
            {
                frmMain form = Ui.Start();
                try
                {
                    string version = typeof(frmMain).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
                    Assert.Equal("E.M.P.U. - " + version, form.Text);
                    TreeView tree = Ui.Field<TreeView>(form, "treeProject");
                    Assert.Equal("Documents", tree.Nodes[0].Text);
                    TabPanel tabs = Ui.Field<TabPanel>(form, "Tabs");
                    Assert.Equal(1, tabs.TabCount);
                    Assert.StartsWith("untitled", tabs.TabButtons[0].Text);
                    // Languages sit one level below the Language menu's own items, so both
                    // dropdown levels are flattened.
                    List<string> languages = form.languageToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>()
                        .SelectMany(c => c.DropDownItems.OfType<ToolStripMenuItem>()).Select(i => i.Text).ToList();
                    Assert.Contains("C#", languages);
                    Assert.Contains("Python", languages);
                    // Each activation (Mono's comes after Shown) gives the keyboard to the editor.
                    form.treeProject.Focus();
                    // 0x0006 is WM_ACTIVATE with wParam 1 (active), sent straight into WndProc so
                    // the test does not depend on the window manager.
                    Ui.Call(form, "WndProc", Message.Create(form.Handle, 0x0006, (IntPtr)1, IntPtr.Zero));
                    Assert.True(Ui.Current(form).Editor.Focused);
                }
                finally
                {
                    // Disposing in finally keeps a failed assertion from leaving this window open.
                    form.Dispose();
                }
            });
        }
    }
}
