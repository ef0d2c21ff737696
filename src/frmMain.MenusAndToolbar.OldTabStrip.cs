/*
 * Routes the main form's toolbar, project tree and menu commands to the editor in the shared
 * currentRecord and to the Records collection, and reports results through UpdateStatusWindow.
 * Most toolbar buttons call PerformClick on a menu item, so a toolbar button and its menu item run
 * one handler. BuildLanguages fills FileTypes from languages.xml and adds one menu item per
 * language, and each item's Click goes to language_Click, which finds the language by the item's
 * Name. BuildImages keys tree images by bitmap file name, and language_Click uses the language
 * Name as the node image key, so the two names must agree. Menu and image changes in those
 * builders go through Invoke so they run on the form's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using ScintillaNET;
using System.Drawing;

namespace EMPU
{
    partial class frmMain
    {
    #region Event Handlers
    private void toolStripTabs_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
        // The clicked item is cast to ToolStripSplitButton, so every item on toolStripTabs must be
        // one; any other item type makes the cast throw.
        setSelected((ToolStripSplitButton)e.ClickedItem);
    }

    private void switchLayoutToolStripMenuItem_Click(object sender, EventArgs e)
    {
        SwitchLayout();
    }

    /// <summary>
    /// PerformClick raises the menu item's Click event, so the toolbar runs exactly the menu
    /// handler, and a disabled menu item does nothing. Every toolbar handler from here to
    /// toolExecute_Click does the same, except toolNewDoc_Click, which calls AddDoc directly.
    /// </summary>
    private void toolNewProj_Click(object sender, EventArgs e)
    {
        //create a new project
        projectToolStripMenuItem1.PerformClick();
    }

    private void toolNewDoc_Click(object sender, EventArgs e)
    {
        //same as file | new document
        AddDoc();
    }

    private void toolOpenFile_Click(object sender, EventArgs e)
    {
        //same as file | Open Document File
        documentToolStripMenuItem2.PerformClick();
    }

    private void toolSave_Click(object sender, EventArgs e)
    {
        //save the current file
        saveToolStripMenuItem.PerformClick();
    }

    private void toolSaveAll_Click(object sender, EventArgs e)
    {
        //saveall
        saveAllToolStripMenuItem.PerformClick();
    }

    private void toolUndo_Click(object sender, EventArgs e)
    {
        //undo
        undoToolStripMenuItem.PerformClick();
    }

    private void toolRedo_Click(object sender, EventArgs e)
    {
        //redo
        redoToolStripMenuItem.PerformClick();
    }

    private void toolCompile_Click(object sender, EventArgs e)
    {
        //same as tool | compile src
        compileToolStripMenuItem.PerformClick();
    }

    private void toolBuildSol_Click(object sender, EventArgs e)
    {
        //same
        buildToolStripMenuItem1.PerformClick();
    }

    private void toolExecute_Click(object sender, EventArgs e)
    {
        //same
        executeToolStripMenuItem.PerformClick();
    }

    private void toolJump_Click(object sender, EventArgs e)
    {
        //goto lineNum
        if (toolJumpTxt.Text != "")
        {
            // The KeyPress filter lets only digits and backspace be typed, so typed text reaches
            // here as an unsigned number.
            int lineNum = Convert.ToInt32(toolJumpTxt.Text);

            // Accepts 1 through Lines.Count. With 10 lines, "10" maps to Lines[9], and "11" or "0"
            // goes to the error branch. Lines is zero-based, hence the lineNum - 1.
            if (lineNum < (currentRecord.Editor.Lines.Count + 1) && lineNum != 0)
            {
                // Setting CurrentPos to the line's start moves the caret there, and Focus hands
                // keyboard input back to the editor from the jump box.
                currentRecord.Editor.CurrentPos = currentRecord.Editor.Lines[lineNum - 1].StartPosition;
                currentRecord.Editor.Focus();
            }
            else
            {
                UpdateStatusWindow("Line out of range." + nl, ErrorColor);
            }
        }
    }

    /// <summary>
    /// Setting Handled to true drops the character before it reaches the box. Character code 8 is
    /// backspace, which is let through so entries can be erased.
    /// </summary>
    private void toolJumpTxt_KeyPress(object sender, KeyPressEventArgs e)
    {
        //kprestrict on jump to numbers only
        if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8)
        {
            e.Handled = true;
        }


    }

    /// <summary>
    /// Pressing Enter in the jump box runs the same path as clicking toolJump.
    /// </summary>
    private void toolJumpTxt_KeyDown(object sender, KeyEventArgs e)
    {
        //jump to code line#
        if (e.KeyCode == Keys.Return)
        {
            toolJump.PerformClick();
        }
    }

    private void treeProject_AfterSelect(object sender, TreeViewEventArgs e)
    {

    }

    private void treeProject_MouseDoubleClick(object sender, MouseEventArgs e)
    {
        //open the file into a tab
        if (treeProject.SelectedNode != null)
        {
            // do not allow double click on header nodes
            int index = treeProject.Nodes.IndexOf(treeProject.SelectedNode);
            // Nodes.IndexOf searches only the top-level nodes. The first two top-level nodes are
            // skipped, while a child node is not in that collection, so it gives -1 and is opened.
            if (index != 0 && index != 1)
            {
                OpenRecord(treeProject.SelectedNode);
            }
        }
    }

    #region TreeProject Methods
    private void treeProject_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
        //rename file
        if (treeProject.Nodes.IndexOf(e.Node) != 0)
        {
            // e.Label is null when the edit ends without a change, and blank names are refused.
            // Setting CancelEdit keeps the old label.
            if (!String.IsNullOrWhiteSpace(e.Label))
            {
                // The node's Tag must hold the int key of its Record in Records. DisplayStats then
                // refreshes the stats for that renamed record, which may not be currentRecord.
                Record rec = Records[(int)e.Node.Tag];
                rec.UpdateFileName(e.Label);

                DisplayStats(rec);
                // e.Node.Text still holds the old label during this event, so the message shows
                // both the old and the new name.
                UpdateStatusWindow("File " + e.Node.Text + " renamed to " + e.Label + nl, SuccessColor);
            }
            else
            {
                e.CancelEdit = true;
            }
        }
    }

    /// <summary>
    /// BeginEdit opens in-place label editing on the selected node, and the result is handled in
    /// treeProject_AfterLabelEdit.
    /// </summary>
    private void removeToolStripMenuItem_Click(object sender, EventArgs e)
    {
        //rename current node
        if (treeProject.SelectedNode != null)
            treeProject.SelectedNode.BeginEdit();
    }

    private void treeProject_MouseClick(object sender, MouseEventArgs e)
    {
        if (e.Button == MouseButtons.Right)
        {
            // Select the clicked node
            treeProject.SelectedNode = treeProject.GetNodeAt(e.X, e.Y);
        }
    }
    #endregion

    private void saveToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // A save happens only when there are unsaved edits or the path is not on disk. File.Exists
        // returns false for a null or empty path, so an unnamed document also goes to Save.
        if (!currentRecord.Saved || !File.Exists(currentRecord.File))
        {
            if (currentRecord.Save())
            {
                UpdateStatusWindow("File " + currentRecord.File + " saved successfully." + nl, SuccessColor);
                // Only a successful Save through this handler adds the file to the recent list.
                AddToRecent(currentRecord.File);
                DisplayStats(currentRecord);
            }
            else
            {
                // A cancelled save dialog is reported as "Save Canceled" in ErrorMessage and stays
                // silent. Any other message is shown as an error.
                if (currentRecord.ErrorMessage != "Save Canceled")
                {
                    UpdateStatusWindow("Error Saving " + currentRecord.File + " : " + currentRecord.ErrorMessage + nl, ErrorColor);
                }
            }
        }
    }

    private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // SaveAs runs whatever the Saved flag says, and its success path does not call
        // AddToRecent.
        if (currentRecord.SaveAs())
        {
            UpdateStatusWindow("File " + currentRecord.File + " saved successfully." + nl, SuccessColor);
            DisplayStats(currentRecord);
        }
        else
        {
            if (currentRecord.ErrorMessage != "Save Canceled")
            {
                UpdateStatusWindow("Error Saving " + currentRecord.File + " : " + currentRecord.ErrorMessage + nl, ErrorColor);
            }
        }
    }

    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Application.Exit();
    }

    private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // The document name for the print system is the file name plus a fixed suffix. It is set
        // before each preview so it follows the current record.
        currentRecord.Editor.Printing.PrintDocument.DocumentName = Path.GetFileName(currentRecord.File) + " - E.M.P.U.";
        currentRecord.Editor.Printing.PrintPreview();
    }

    private void pageSetupToolStripMenuItem_Click(object sender, EventArgs e)
    {
        currentRecord.Editor.Printing.ShowPageSetupDialog();
    }

    private void undoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // Undo runs only when the history allows it, but the saved-state check below runs either
        // way.
        if (currentRecord.Editor.UndoRedo.CanUndo)
        {
            currentRecord.Editor.UndoRedo.Undo();
        }

        // PreviousState is compared with the whole text. When undo brings the text back to it, the
        // tab drops its change marker, and for a record with a path Saved becomes true again.
        // Example: the button "main.c*" becomes "main.c".
        if (currentRecord.PreviousState == currentRecord.Editor.Text)
        {
            if (!String.IsNullOrWhiteSpace(currentRecord.File))
            {
                string fileName = Path.GetFileName(currentRecord.File);
                if (currentRecord.ToolButton.Text != fileName)
                {
                    currentRecord.ToolButton.Text = fileName;
                }
                currentRecord.Saved = true;
            }
            else
            {
                // Without a path, the button text is still reset to Path.GetFileName of File, but
                // Saved is left as it was.
                string fileName = Path.GetFileName(currentRecord.File);
                if (currentRecord.ToolButton.Text != fileName)
                {
                    currentRecord.ToolButton.Text = fileName;
                }
            }
        }
    }
    private void redoToolStripMenuItem_Click(object sender, EventArgs e)
    {
        if (currentRecord.Editor.UndoRedo.CanRedo)
        {
            currentRecord.Editor.UndoRedo.Redo();
        }

        // This mirrors undo. When redo leaves the text different from PreviousState, a "*" is
        // appended, and for a record with a path Saved is cleared.
        if (currentRecord.PreviousState != currentRecord.Editor.Text)
        {
            if (!String.IsNullOrWhiteSpace(currentRecord.File))
            {
                string fileName = Path.GetFileName(currentRecord.File);
                // The star is appended only when the text equals the bare file name, so it is
                // never doubled: "main.c" becomes "main.c*", and "main.c*" is left alone.
                // Path.GetFileName returns a name with no directory unchanged.
                if (currentRecord.ToolButton.Text == Path.GetFileName(fileName))
                {
                    currentRecord.ToolButton.Text += "*";
                }
                currentRecord.Saved = false;
            }
            else
            {
                string fileName = Path.GetFileName(currentRecord.File);
                if (currentRecord.ToolButton.Text == fileName)
                {
                    currentRecord.ToolButton.Text += "*";
                }
            }
        }
    }

    private void cutToolStripMenuItem1_Click(object sender, EventArgs e)
    {
        //cut text from the editor window
        if (currentRecord.Editor.Focused)
        {
            currentRecord.Editor.Clipboard.Cut();
        }
    }

    private void copyToolStripMenuItem1_Click(object sender, EventArgs e)
    {
        //copy text
        if (currentRecord.Editor.Focused)
        {
            // A selection is copied as it is. With nothing selected and the LineCopy setting on,
            // the current line is copied instead.
            if (currentRecord.Editor.Selection.Length > 0)
            {
                currentRecord.Editor.Clipboard.Copy();
            }
            else if (Properties.Settings.Default.LineCopy)
            {
                var lineExtents = currentRecord.Editor.Lines.Current.Range;
                // Leading whitespace is skipped by moving Start forward by the trimmed amount. For
                // the line "    foo", length 7 minus TrimStart length 3 moves Start by 4. A line
                // of only whitespace moves Start to End, so nothing is copied.
                lineExtents.Start += lineExtents.Text.Length - lineExtents.Text.TrimStart().Length;
                currentRecord.Editor.Clipboard.Copy(lineExtents.Start, lineExtents.End);
            }
        }
    }

    private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
    {
        //paste text from clipboard
        if (currentRecord.Editor.Focused)
        {
            currentRecord.Editor.Clipboard.Paste();
        }
    }

    private void deleteToolStripMenuItem1_Click(object sender, EventArgs e)
    {
        //delete selected text
        SendKeys.Send("{DEL}");
    }

    private void findToolStripMenuItem_Click(object sender, EventArgs e)
    {
        //find func
        currentRecord.Editor.FindReplace.Window.StartPosition = FormStartPosition.CenterParent;
        currentRecord.Editor.FindReplace.ShowFind();
    }

    private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
    {
        //same
        currentRecord.Editor.FindReplace.Window.StartPosition = FormStartPosition.CenterParent;
        currentRecord.Editor.FindReplace.ShowReplace();
    }
    private void projectWindowToolStripMenuItem_Click(object sender, EventArgs e)
    {
        // SwapMainLayout decides which side of splitContainerVert holds the project window, so the
        // panel on that side is toggled.
        if (Properties.Settings.Default.SwapMainLayout)
        {
            splitContainerVert.Panel1Collapsed = !splitContainerVert.Panel1Collapsed;
        }
        else
        {
            splitContainerVert.Panel2Collapsed = !splitContainerVert.Panel2Collapsed;
        }
        
        // ShowDocMan is flipped rather than read from the panel, so it matches the panel only if
        // the two agreed before the click.
        Properties.Settings.Default.ShowDocMan = !Properties.Settings.Default.ShowDocMan;
    }

    private void showMessageWindowToolStripMenuItem_Click(object sender, EventArgs e)
    {
        //toggle hide/unhide message window
        splitContainerMain.Panel2Collapsed = !splitContainerMain.Panel2Collapsed;
        Properties.Settings.Default.ShowMsgWin = !Properties.Settings.Default.ShowMsgWin;
    }

    private void documentToolStripMenuItem1_Click(object sender, EventArgs e)
    {
        AddDoc();
    }

    private void documentToolStripMenuItem2_Click(object sender, EventArgs e)
    {
        OpenFileDialog dlgOpen = new OpenFileDialog();

        dlgOpen.Title = "Open Document";
        if (DialogResult.OK == dlgOpen.ShowDialog())
        {
            bool isOpen = false;
            // Records is searched for an exact path string. A file that is already loaded is
            // brought up through OpenRecord instead of being loaded again, and only a new open is
            // added to the recent files.
            foreach (Record rec in Records.Values)
            {
                if (rec.File == dlgOpen.FileName)
                {
                    OpenRecord(rec.Node);
                    isOpen = true;
                    break;
                }
            }
            if (!isOpen)
            {
                AddToRecent(dlgOpen.FileName);
                OpenDoc(dlgOpen.FileName);
            }
        }
    }

    private void exportToHTMLToolStripMenuItem_Click(object sender, EventArgs e)
    {
        //save/export current file to html
        SaveFileDialog dlgSave = new SaveFileDialog();

        dlgSave.Filter = "HTML File|*.html";
        // The suggested name keeps the current file's base name with a .html extension, so
        // "main.c" becomes "main.html".
        dlgSave.FileName = Path.GetFileNameWithoutExtension(currentRecord.File) + ".html";

        if (dlgSave.ShowDialog() == DialogResult.OK)
        {
            string title = "Exported " + Path.GetFileName(currentRecord.File);
            FileStream stream = new FileStream(dlgSave.FileName, FileMode.Create);
            // The StreamWriter uses the editor's encoding. FileMode.Create overwrites an existing
            // file, and ExportToHTML closes the writer, which also closes the FileStream.
            ExportToHTML(currentRecord.Editor, new StreamWriter(stream, currentRecord.Editor.Encoding), title, true);
        }
    }

    /// <summary>
    /// Writes the editor content as an HTML page. It emits one CSS class per style, then the text,
    /// with each run of one style wrapped in a span of that class and each line break turned into
    /// &lt;br /&gt;. With allStyles true, all 128 style slots get a rule; otherwise only the styles
    /// found in the text do. The writer is closed at the end, so callers must not write to it
    /// afterwards.
    /// </summary>
    private void ExportToHTML(Scintilla editor, TextWriter writer, string title, bool allStyles)
    {
        int length = editor.NativeInterface.GetLength();
        bool[] stylesUsed = new bool[128];
        
        // Get used styles
        if (allStyles)
        {
            for (int i = 0; i < stylesUsed.Length; i++)
                stylesUsed[i] = true;
        }
        else
        {
            for (int i = 0; i < length; i++)
                stylesUsed[editor.Styles.GetStyleAt(i) & 127] = true;
        }
        
        writer.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">");
        writer.WriteLine("<html>");
        writer.WriteLine("<head>");
        writer.WriteLine("<title>{0}</title>", title);
        writer.WriteLine("<style type=\"text/css\">");
        writer.WriteLine();

        // Page
        writer.WriteLine("body {");
        // The default style's back colour becomes the page background, so areas outside the spans
        // match the editor.
        writer.WriteLine("background-color: {0};", Utilities.ColorToHtml(editor.Styles.Default.BackColor));
        // When the editor does not wrap lines, the page turns off wrapping too, so long lines stay
        // on one line.
        if (editor.LineWrapping.Mode == LineWrappingMode.None) 
            writer.WriteLine("white-space: nowrap;");
        writer.WriteLine("}");
        writer.WriteLine();
    
        // Styles
        for (int i = 0; i < stylesUsed.Length; i++)
        {
            if (stylesUsed[i])
            {
                Style style = editor.Styles[i];
                // In a format string, "{{" produces a literal brace, so style 5 writes "span.s5
                // {".
                writer.WriteLine("span.s{0} {{", i);
                writer.WriteLine("font-family: \"" + style.FontName + "\";");
                writer.WriteLine("font-size: {0}pt;", style.Size);
 
                if (style.Italic) writer.WriteLine("font-style: italic;");
                if (style.Bold) writer.WriteLine("font-weight: bold;");
                // Empty or Transparent colours write no colour property, so the span takes the
                // value it inherits.
                if (!style.ForeColor.IsEmpty && style.ForeColor != Color.Transparent)
                    writer.WriteLine("color: {0};", Utilities.ColorToHtml(style.ForeColor));
                if (!style.BackColor.IsEmpty && style.BackColor != Color.Transparent)
                    writer.WriteLine("background-color: {0};", Utilities.ColorToHtml(style.BackColor));
                
                writer.WriteLine("}");
                writer.WriteLine();
            }
        }

        writer.WriteLine("</style>");
        writer.WriteLine("</head>");

        writer.WriteLine("<body>");
        writer.WriteLine("<div style=\"float: left; white-space: pre; line-height: {0}px;\">", editor.Font.SizeInPoints);

        char c = '\0';
        // A value of -1 means no span is open. This is the state at the start and after each line
        // break.
        int lastStyleIndex = -1;
        for (int i = 0; i < length; i++)
        {
            c = (char)editor.NativeInterface.GetCharAt(i);
            int styleIndex = editor.Styles.GetStyleAt(i) & 127;
            
            // A span is opened whenever the style changes, and the previous one is closed first,
            // so each run of characters in one style becomes a single span.
            if (styleIndex != lastStyleIndex)
            {
                if (lastStyleIndex != -1)
                    writer.Write("</span>");
                writer.Write("<span class=\"s{0}\">", styleIndex);
                lastStyleIndex = styleIndex;
            }

            switch (c)
            {
                // NUL characters are dropped from the output.
                case '\0':
                    continue;
                case '\n':
                case '\r':
                    // A CR followed by an LF counts as one break, and i is moved past the LF.
                    // Example: "a\r\nb" in style 5 writes <span class="s5">a</span><br />, then a
                    // new <span class="s5"> for b.
                    if (c == '\r' && i < length - 1 && editor.NativeInterface.GetCharAt(i + 1) == '\n')
                        i++;    // Skip the LF
                    if (lastStyleIndex != -1) writer.Write("</span>");
                    writer.WriteLine("<br />");
                    // Resetting to -1 forces a fresh span on the next line even in the same style,
                    // because the last span was closed before the <br />.
                    lastStyleIndex = -1;
                    continue;
                // The three HTML-special characters are escaped, and quotes pass through, since
                // the text appears only as element content.
                case '<':
                    writer.Write("&lt;");
                    continue;
                case '>':
                    writer.Write("&gt;");
                    continue;
                case '&':
                    writer.Write("&amp;");
                    continue;
                default:
                    writer.Write(c);
                    continue;
            }
        }

        // Closes the last span when the text does not end with a line break.
        if (lastStyleIndex != -1) 
            writer.Write("</span>");
        
        writer.WriteLine("</div>");
        writer.WriteLine();
        writer.WriteLine("</body>");
        writer.WriteLine("</html>");

        writer.Close();
    }

    private void copyHTMLToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
    {
        StringBuilder htmlBuilder = new StringBuilder();
        using (StringWriter writer = new StringWriter(htmlBuilder))
        {
            // ExportToHTML closes the StringWriter, but htmlBuilder keeps its content. Only the
            // styles used in the text get CSS rules here.
            ExportToHTML(currentRecord.Editor, writer, "Untitled", false);
        }
        // SetText puts the markup on the clipboard as plain text, not in the clipboard's HTML
        // format.
        Clipboard.SetText(htmlBuilder.ToString());
    }

    private void wordCountToolStripMenuItem_Click(object sender, EventArgs e)
    {
        string range = "Range: \t\t";
        string lines = "Lines: \t\t";
        string words = "Words: \t\t";
        string chars = "Characters: \t";

        // With no selection, the whole document is counted.
        if (currentRecord.Editor.Selection.Length == 0)
        {
            range += "Whole Document" + nl;
            lines += currentRecord.Editor.Lines.Count + nl;
            // [\w]+ counts runs of letters, digits and underscores. "don't stop_now" gives "don",
            // "t" and "stop_now", which is 3 words.
            words += Regex.Matches(currentRecord.Editor.Text, @"[\w]+").Count + nl;
            // The character count is Text.Length in UTF-16 code units, and it includes line-ending
            // characters.
            chars += currentRecord.Editor.Text.Length + nl;
        }
        else
        {
            range += "Selection(" + currentRecord.Editor.Selection.Start + ", " + currentRecord.Editor.Selection.End + ")" + nl;
            lines += (1 + (currentRecord.Editor.Selection.Range.EndingLine.Number - currentRecord.Editor.Selection.Range.StartingLine.Number)) + nl;
            words += Regex.Matches(currentRecord.Editor.Selection.Text, @"[\w]+").Count + nl;
            chars += currentRecord.Editor.Selection.Text.Length + nl;
        }

        MessageBox.Show(range + lines + words + chars, "Word Count", MessageBoxButtons.OK);
    }
    #endregion
    }
}

#region Personal Methods
namespace EMPU
{
    partial class frmMain
    {
        /// <summary>
        /// Rebuilds FileTypes from languages.xml in the roaming directory and adds each language to
        /// one of four category submenus according to its Type. Any exception stops the loop, such
        /// as a missing file or a Language element that lacks one of the eight attributes.
        /// Languages read before that stay in FileTypes, and the message goes to the status window
        /// and the log.
        /// </summary>
        private void BuildLanguages()
        {
            try
            {
                FileTypes.Clear();

                XmlDocument xDoc = new XmlDocument();
                // A null XmlResolver keeps the loader from fetching external resources, such as a
                // DTD the file refers to.
                xDoc.XmlResolver = null;
                xDoc.Load(empuRoamDir + @"\languages.xml");

                // "//Language" selects every Language element at any depth.
                XmlNodeList xFileTypes = xDoc.SelectNodes("//Language");

                foreach (XmlNode xNode in xFileTypes)
                {
                    //fill fileTypes list
                    LanguageInfo newLang = new LanguageInfo();
                    newLang.Name = xNode.Attributes["Name"].Value;
                    newLang.Config = xNode.Attributes["Config"].Value;
                    newLang.Type = xNode.Attributes["Type"].Value;
                    newLang.Extension = xNode.Attributes["Extensions"].Value;
                    newLang.Compile = xNode.Attributes["Compile"].Value;
                    newLang.Build = xNode.Attributes["Build"].Value;
                    newLang.Execute = xNode.Attributes["Execute"].Value;
                    newLang.RegEx = xNode.Attributes["RegEx"].Value;
                    FileTypes.Add(newLang);

                    #region Build the Language Toolbar
                    // A Type other than the four cases still adds the language to FileTypes, but
                    // creates no menu item.
                    switch (newLang.Type)
                    {
                        case "Programming":
                            // Invoke waits until the delegate has run on the form's thread, so
                            // each item is added before the next language is read.
                            this.Invoke((MethodInvoker)delegate
                            {
                                ToolStripMenuItem tsb = new ToolStripMenuItem();
                                tsb.Text = newLang.Name;
                                tsb.Name = newLang.Name;

                                programmingToolStripMenuItem.DropDownItems.Add(tsb);
                                // The new item is found again by its Name, which is the language
                                // Name, and its Click is wired to language_Click, which matches
                                // that Name against FileTypes.
                                programmingToolStripMenuItem.DropDownItems[newLang.Name].Click += new EventHandler(language_Click);
                            });
                            break;
                        case "Scripting":
                            this.Invoke((MethodInvoker)delegate
                            {
                                ToolStripMenuItem tsb = new ToolStripMenuItem();
                                tsb.Text = newLang.Name;
                                tsb.Name = newLang.Name;

                                scriptingToolStripMenuItem.DropDownItems.Add(tsb);
                                scriptingToolStripMenuItem.DropDownItems[newLang.Name].Click += new EventHandler(language_Click);
                            });
                            break;
                        case "Markup":
                            this.Invoke((MethodInvoker)delegate
                            {
                                ToolStripMenuItem tsb = new ToolStripMenuItem();
                                tsb.Text = newLang.Name;
                                tsb.Name = newLang.Name;

                                markupToolStripMenuItem.DropDownItems.Add(tsb);
                                markupToolStripMenuItem.DropDownItems[newLang.Name].Click += new EventHandler(language_Click);
                            });
                            break;
                        case "Miscellaneous":
                            this.Invoke((MethodInvoker)delegate
                            {
                                ToolStripMenuItem tsb = new ToolStripMenuItem();
                                tsb.Text = newLang.Name;
                                tsb.Name = newLang.Name;

                                miscellaneousToolStripMenuItem.DropDownItems.Add(tsb);
                                miscellaneousToolStripMenuItem.DropDownItems[newLang.Name].Click += new EventHandler(language_Click);
                            });
                            break;
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // The error report also goes through Invoke, because the status window is a
                // control.
                this.Invoke((MethodInvoker)delegate
                {
                    UpdateStatusWindow(ex.Message + nl, ErrorColor);
                    Log.Write(ex.Message);
                });
            }
        }

        /// <summary>
        /// Loads each .bmp in config\images into treeImages, keyed by the file name without
        /// extension. The path is relative to the process working directory. That key is what
        /// language_Click sets as a node's image key. Bitmaps are created on the calling thread,
        /// and only the add runs through Invoke.
        /// </summary>
        private void BuildImages()
        {
            List<string> images = Directory.GetFiles(@"config\images", "*.bmp").ToList();

            foreach (var img in images)
            {
                Bitmap bmp = new Bitmap(img);
                string key = Path.GetFileNameWithoutExtension(img);
                this.Invoke((MethodInvoker)delegate
                {
                    treeImages.Images.Add(key, bmp);
                });
            }
        }

        private void language_Click(object sender, EventArgs e)
        {
            foreach (var lang in FileTypes)
            {
                // The sender's Name is the language Name set in BuildLanguages, and the first
                // FileTypes entry with that Name is applied.
                if (lang.Name == ((ToolStripMenuItem)sender).Name)
                {
                    currentRecord.Language = lang;
                    lblFType.Text = "Filetype: " + lang.Name;
                    // The language is assigned before ApplyEditorSettings so the editor is
                    // configured for it. The node icon then switches to the image keyed by the
                    // language Name.
                    currentRecord.ApplyEditorSettings();
                    currentRecord.Node.ImageKey = lang.Name;
                    currentRecord.Node.SelectedImageKey = lang.Name;
                    DisplayStats(currentRecord);
                    break;
                }
            }
        }

        /// <summary>
        /// Each click changes Zoom by 5, and Zoom 0 is the unzoomed size that the restore handler
        /// sets back.
        /// </summary>
        private void zoomInCtrlMouseWheelUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //make text bigger?
            currentRecord.Editor.Zoom = currentRecord.Editor.Zoom + 5;
        }

        private void zoomOutCtrlMouseWheelDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //make text samller?
            currentRecord.Editor.Zoom = currentRecord.Editor.Zoom - 5;
        }

        private void restoreDefaultZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //restore text to default size
            currentRecord.Editor.Zoom = 0;
        }

        /// <summary>
        /// The handlers from here to aNSIToolStripMenuItem_Click change only the record's encoding,
        /// the editor's code page and the label. Unlike the convertTo handlers, they leave the
        /// existing text unconverted.
        /// </summary>
        private void aSCIIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //set encoding to ASCII
            currentRecord.Encoding = Encoding.ASCII;
            // ASCII, UTF-8 and UTF-16 little-endian are set through Editor.Encoding. The other
            // handlers pass a code page number directly.
            currentRecord.Editor.Encoding = Encoding.ASCII;
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void uTF7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //set encoding to UTF-7
            currentRecord.Encoding = Encoding.UTF7;
            // 65000 is the code page of Encoding.UTF7, so the editor's code page matches the
            // record's encoding. The numbers in the later handlers match their encodings the same
            // way.
            currentRecord.Editor.NativeInterface.SetCodePage(65000);
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void uTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //set encoding to UTF-8
            currentRecord.Encoding = Encoding.UTF8;
            currentRecord.Editor.Encoding = Encoding.UTF8;
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void uTF16BigEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentRecord.Encoding = Encoding.BigEndianUnicode;
            currentRecord.Editor.NativeInterface.SetCodePage(1201);
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void uTF16LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentRecord.Encoding = Encoding.Unicode;
            currentRecord.Editor.Encoding = Encoding.Unicode;
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void uTF32LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentRecord.Encoding = Encoding.UTF32;
            currentRecord.Editor.NativeInterface.SetCodePage(12000);
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void aNSIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentRecord.Encoding = Encoding.GetEncoding(1252);
            currentRecord.Editor.NativeInterface.SetCodePage(1252);
            lblEncode.Text = "Encoding: " + currentRecord.Encoding.EncodingName;
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Sets the same document name as the preview before printing.
            currentRecord.Editor.Printing.PrintDocument.DocumentName = Path.GetFileName(currentRecord.File) + " - E.M.P.U.";
            currentRecord.Editor.Printing.Print();
        }

        /// <summary>
        /// Only the mode is set. No call here converts the line endings already in the text.
        /// </summary>
        private void carriageReturnOnlyMacStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //set eol to CR
            currentRecord.Editor.EndOfLine.Mode = EndOfLineMode.CR;
        }

        private void carriageReturnLineFeedWinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //set eol to CRLF
            currentRecord.Editor.EndOfLine.Mode = EndOfLineMode.Crlf;
        }

        private void lineFeedOnlyUnixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            //set eol to LF
            currentRecord.Editor.EndOfLine.Mode = EndOfLineMode.LF;
        }

        /// <summary>
        /// Refreshes the check marks each time the menu opens, so they follow whichever record is
        /// current.
        /// </summary>
        private void documentToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            //check line wrapping
            if (currentRecord.Editor.LineWrapping.Mode == LineWrappingMode.Word)
            {
                lineWrappingToolStripMenuItem.Checked = true;
            }
            else
            {
                lineWrappingToolStripMenuItem.Checked = false;
            }

            //check show whitespace
            if (currentRecord.Editor.Whitespace.Mode == WhitespaceMode.VisibleAlways)
            {
                showWhitespaceToolStripMenuItem.Checked = true;
            }
            else
            {
                showWhitespaceToolStripMenuItem.Checked = false;
            }

            //check read only
            if (currentRecord.Editor.IsReadOnly)
            {
                readOnlyToolStripMenuItem.Checked = true;
            }
            else
            {
                readOnlyToolStripMenuItem.Checked = false;
            }

            //check encode
            if (currentRecord.Encoding == Encoding.ASCII)
            {
                aSCIIToolStripMenuItem.Checked = true;
            }
            else
            {
                aSCIIToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Encoding == Encoding.GetEncoding(1252))
            {
                aNSIToolStripMenuItem.Checked = true;
            }
            else
            {
                aNSIToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Encoding == Encoding.BigEndianUnicode)
            {
                uTF16BigEndianToolStripMenuItem.Checked = true;
            }
            else
            {
                uTF16BigEndianToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Encoding == Encoding.Unicode)
            {
                uTF16LittleEndianToolStripMenuItem.Checked = true;
            }
            else
            {
                uTF16LittleEndianToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Encoding == Encoding.UTF7)
            {
                uTF7ToolStripMenuItem.Checked = true;
            }
            else
            {
                uTF7ToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Encoding == Encoding.UTF8)
            {
                uTF8ToolStripMenuItem.Checked = true;
            }
            else
            {
                uTF8ToolStripMenuItem.Checked = false;
            }

            //check file eol
            if (currentRecord.Editor.EndOfLine.Mode == EndOfLineMode.CR)
            {
                carriageReturnOnlyMacStyleToolStripMenuItem.Checked = true;
            }
            else
            {
                carriageReturnOnlyMacStyleToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Editor.EndOfLine.Mode == EndOfLineMode.Crlf)
            {
                carriageReturnLineFeedWinToolStripMenuItem.Checked = true;
            }
            else
            {
                carriageReturnLineFeedWinToolStripMenuItem.Checked = false;
            }

            if (currentRecord.Editor.EndOfLine.Mode == EndOfLineMode.LF)
            {
                lineFeedOnlyUnixToolStripMenuItem.Checked = true;
            }
            else
            {
                lineFeedOnlyUnixToolStripMenuItem.Checked = false;
            }
        }

        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Record rec in Records.Values)
            {
                // This is rec.Open && (!rec.Saved || !File.Exists(rec.File)). Closed records are
                // skipped, and an open record is saved when it has edits or its path is not on
                // disk.
                if ((rec.Open && !rec.Saved) || rec.Open && !File.Exists(rec.File))
                {
                    if (rec.Save())
                    {
                        UpdateStatusWindow("File " + rec.File + " saved successfully." + nl, SuccessColor);
                        DisplayStats(currentRecord);
                    }
                    else
                    {
                        // A cancelled save for one record is silent, and the loop goes on to the
                        // next record.
                        if (rec.ErrorMessage != "Save Canceled")
                        {
                            UpdateStatusWindow("Error Saving " + rec.File + " : " + rec.ErrorMessage + nl, ErrorColor);
                        }
                    }
                }
            }
        }

        private void languageToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Each top-level item is treated as a category submenu and each item inside it as a
            // language. Only the item whose Name equals currentRecord.Language.Name is checked,
            // across all categories.
            foreach (ToolStripMenuItem menu in languageToolStripMenuItem.DropDownItems)
            {
                foreach (ToolStripMenuItem tsItem in menu.DropDownItems)
                {
                    if (tsItem.Name == currentRecord.Language.Name)
                    {
                        tsItem.Checked = true;
                    }
                    else
                    {
                        tsItem.Checked = false;
                    }
                }
            }
        }

        private void compileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // isCompiling blocks a second compile while one is running. This handler sets it
            // before calling Compile and does not clear it.
            if (!isCompiling)
            {
                // The compile list is cleared only when a new compile may start.
                listCompile.Items.Clear();
                // An unnamed or edited document is saved first, so the compile command works on
                // the file on disk.
                if (String.IsNullOrWhiteSpace(currentRecord.File) || !currentRecord.Saved)
                {
                    currentRecord.Save();
                }

                // Saved is checked again after the save attempt, so a cancelled or failed save
                // stops here. That case and a blank Compile command both lead to the message
                // below.
                if (!String.IsNullOrWhiteSpace(currentRecord.Language.Compile) && currentRecord.Saved)
                {
                    //clear any indicators in the code
                    foreach (Line line in currentRecord.Editor.Lines)
                    {
                        // Indicator 0 is cleared on every line, so markers from an earlier compile
                        // do not remain.
                        line.Range.ClearIndicator(0);
                    }

                    isCompiling = true;
                    Compile(currentRecord);
                }
                else
                {
                    UpdateStatusWindow("File " + Path.GetFileName(currentRecord.File) + " has no compile command." + nl, ErrorColor);
                }
            }
            else
            {
                UpdateCompileWindow("Compilation already in progress." + nl, ErrorColor);
            }
        }
    }
}
#endregion
