/*
 * Implements the main window's menu commands for the active document, which is held in
 * currentRecord; other open files are in the Records dictionary, keyed by the integer stored in
 * each project tree node's Tag. At load, BuildLanguages reads languages.xml into the shared
 * FileTypes list and adds one menu item per language under its category. BuildImages loads bitmaps
 * whose file names become tree image keys, so a language's Name selects both its menu entry and
 * its icon. The other handlers change or report the current record's editor, run its compile,
 * build or execute commands, or copy it out as styled HTML. Results are reported through
 * UpdateStatusWindow or UpdateCompileWindow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

using System.Diagnostics;
using System.Runtime.CompilerServices;
using ScintillaNET;

using System.Text.RegularExpressions;
using EMPU.Properties;
using System.Xml;
using System.Drawing.Printing;

namespace EMPU
{
    public partial class frmMain : Form
    {
        #region Export
        /// <summary>
        /// Writes the editor's text as a standalone HTML 4.01 page to the writer and then closes
        /// the writer, so callers must not use it afterwards. It makes two passes over the text:
        /// one to collect the styles in use, so that each gets one CSS class named s plus the style
        /// number, and one to write the characters inside spans of those classes. A status message
        /// is posted when the page is complete.
        /// </summary>
        private void ExportToHTML(Scintilla editor, TextWriter writer, string title, bool allStyles)
        {
            // The length is read once and used as the bound for both passes over the text.
            int editorLength = editor.NativeInterface.GetLength();

            // Create an array (indexable by style number) to track styles used in the document.
            // If we use all styles then just initialize the array to true, otherwise call
            // GetStyleAt for every position in the document to determine which styles are actually used.
            bool[] usedStyles = new bool[0x80];
            if (allStyles)
            {
                for (int i = 0; i < usedStyles.Length; i++)
                {
                    usedStyles[i] = true;
                }
            }
            else
            {
                for (int i = 0; i < editorLength; i++)
                {
                    // Masking with 0x7F keeps the index within the 128-entry array even if the
                    // style byte has its high bit set.
                    usedStyles[editor.Styles.GetStyleAt(i) & 0x7F] = true;
                }
            }

            // Begin writing our HTML
            writer.WriteLine("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\" \"http://www.w3.org/TR/html4/loose.dtd\">");
            writer.WriteLine("<html>");
            writer.WriteLine("<head>");
            writer.WriteLine("<title>{0}</title>", title);
            writer.WriteLine("<style type=\"text/css\">");

            // Write the styles.
            writer.WriteLine();
            writer.WriteLine("body {"); // Define the body style based off the default style.
            writer.WriteLine("background-color: {0};", Utilities.ColorToHtml(editor.Styles.Default.BackColor));
            // With wrapping off, nowrap keeps long lines from wrapping in the browser, matching
            // what the editor shows.
            if (editor.LineWrapping.Mode == LineWrappingMode.None)
            {
                writer.WriteLine("white-space: nowrap;");
            }
            writer.WriteLine("}");
            writer.WriteLine();

            for (int i = 0; i < usedStyles.Length; i++)
            {
                if (usedStyles[i])
                {
                    Style style = editor.Styles[i];
                    // The doubled braces are a literal brace in String.Format, so style 5 produces
                    // "span.s5 {".
                    writer.WriteLine("span.s{0} {{", i);
                    writer.WriteLine("font-family: \"" + style.FontName + "\";");
                    writer.WriteLine("font-size: {0}pt;", style.Size);
                    if (style.Italic)
                    {
                        writer.WriteLine("font-style: italic;");
                    }
                    if (style.Bold)
                    {
                        writer.WriteLine("font-weight: bold;");
                    }

                    // If any color is undefined then don't add it.
                    if (!style.ForeColor.IsEmpty && style.ForeColor != Color.Transparent)
                    {
                        writer.WriteLine("color: {0};", Utilities.ColorToHtml(style.ForeColor));
                    }
                    if (!style.BackColor.IsEmpty && style.BackColor != Color.Transparent)
                    {
                        writer.WriteLine("background-color: {0};", Utilities.ColorToHtml(style.BackColor));
                    }

                    
                    writer.WriteLine("}");
                    writer.WriteLine();
                }
            }

            writer.WriteLine("</style>");
            writer.WriteLine("</head>");

            writer.WriteLine("<body>");

            // Write the lines.
            writer.WriteLine("<div style=\"float: left; white-space: pre; line-height: {0}px;\">", editor.Font.SizeInPoints);
            // lastStyle of -1 means no span is open; it is set at the start and after each line
            // break.
            char c = '\0';
            int lastStyle = -1;
            for (int i = 0; i < editorLength; i++)
            {
                c = (char)editor.NativeInterface.GetCharAt(i);
                // As in the first pass, the high bit is masked off, so the span class names a
                // style whose rule was written.
                int style = editor.Styles.GetStyleAt(i) & 0x7F;

                // Is this a new style?
                if (style != lastStyle)
                {
                    // A span is closed only when one is open, so the first character and the first
                    // character after a line break start a new span without writing a stray
                    // closing tag.
                    if (lastStyle != -1)
                    {
                        writer.Write("</span>");
                    }
                    writer.Write("<span class=\"s{0}\">", style);
                    lastStyle = style;
                }

                switch (c)
                {
                    // Null characters are dropped from the output.
                    case '\0':
                        break;
                    case '\n':
                    case '\r':
                        // For a CR followed by LF, the index skips the LF so that a CRLF pair
                        // produces one <br /> instead of two.
                        if (c == '\r' && i < editorLength - 1 && editor.NativeInterface.GetCharAt(i + 1) == '\n')
                        {
                            i++;
                        }
                        // The span is closed before each <br />, so every line's spans stay
                        // balanced and the next character opens a new span.
                        if (lastStyle != -1)
                        {
                            writer.Write("</span>");
                        }
                        writer.WriteLine("<br />");
                        lastStyle = -1;
                        break;
                    // The three characters that are markup in HTML are escaped; all others are
                    // written unchanged.
                    case '<':
                        writer.Write("&lt;");
                        break;
                    case '>':
                        writer.Write("&gt;");
                        break;
                    case '&':
                        writer.Write("&amp;");
                        break;
                    default:
                        writer.Write(c);
                        break;
                }
            }
            // Closes the last span when the text does not end with a line break.
            if (lastStyle != -1)
            {
                writer.Write("</span>");
            }
            writer.WriteLine("</div>");
            writer.WriteLine();

            // End the body and html elements.
            writer.WriteLine("</body>");
            writer.WriteLine("</html>");

            // Closing a StringWriter leaves its StringBuilder readable, which is how the clipboard
            // handler still gets the text.
            writer.Close();
            UpdateStatusWindow("Export to HTML successful." + nl, SuccessColor);
        }

        /// <summary>
        /// Builds the HTML in memory rather than in a file and puts it on the clipboard as plain
        /// text. Passing false means CSS is written only for styles that occur in the text.
        /// </summary>
        private void copyHTMLToClipboardToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            using (StringWriter stringWriter = new StringWriter(sb))
            {
                ExportToHTML(this.currentRecord.Editor, stringWriter, "Untitled", false);
            }
            Clipboard.SetText(sb.ToString());
        }
        #endregion
        #region Word Count
        /// <summary>
        /// Shows the line, word and character counts for the selection, or for the whole text when
        /// nothing is selected.
        /// </summary>
        private void wordCountToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string range = "Range: \t\t";
            string lines = "Lines: \t\t";
            string words = "Words: \t\t";
            string characters = "Characters: \t";
            if (this.currentRecord.Editor.Selection.Length == 0)
            {               
                range += "Whole Document" + nl;
                lines += currentRecord.Editor.Lines.Count + nl;
                // Counts runs of word characters. For "a, b" the runs "a" and "b" give 2.
                words += Regex.Matches(this.currentRecord.Editor.Text, @"[\w]+").Count + nl;
                characters += this.currentRecord.Editor.Text.Length + nl;
            }
            else
            {
                range += "Selection(" + currentRecord.Editor.Selection.Start + 
                    ", " + currentRecord.Editor.Selection.End + ")" + nl;
                lines += (1 + (currentRecord.Editor.Selection.Range.EndingLine.Number - currentRecord.Editor.Selection.Range.StartingLine.Number)) + nl;
                words += Regex.Matches(currentRecord.Editor.Selection.Text, @"[\w]+").Count + nl;
                characters += currentRecord.Editor.Selection.Text.Length + nl;
            }
            MessageBox.Show(range + lines + words + characters, "Word Count", MessageBoxButtons.OK);
        }
        #endregion

        #region  Build Language
        /// <summary>
        /// Rebuilds FileTypes from the Language elements in languages.xml in the roaming data
        /// directory. It also adds a menu item for each one under the submenu that matches its Type
        /// attribute. Every attribute read here must be present: a missing one makes Attributes
        /// return null and throws. The catch then stops the load partway, leaving the languages
        /// read so far in FileTypes. Menu changes go through Invoke, which runs them on the thread
        /// that owns the form.
        /// </summary>
        private void BuildLanguages()
        {
            try
            {
                // Clearing first means a reload does not duplicate entries in FileTypes. Menu
                // items added by an earlier call are not removed here.
                FileTypes.Clear();
                XmlDocument doc = new XmlDocument();
                doc.Load(Path.Combine(empuRoamDir, "languages.xml"));
                XmlNodeList nodelist = doc.SelectNodes(@"//Language");
                foreach (XmlNode node in nodelist)
                {
                    // These delegates are declared inside the loop, so each is null on every pass.
                    // Each lambda therefore captures the info of the current language.
                    Action addProg = null, addScript = null, addMarkup = null, addMisc = null;
                    ToolStripMenuItem tsi;

                    LanguageInfo info = new LanguageInfo();
                    info.Name = node.Attributes["Name"].Value;
                    info.Config = node.Attributes["Config"].Value;
                    info.Type = node.Attributes["Type"].Value;
                    info.Extension = node.Attributes["Extensions"].Value;
                    info.Compile = node.Attributes["Compile"].Value;
                    info.Build = node.Attributes["Build"].Value;
                    info.Execute = node.Attributes["Execute"].Value;
                    info.RegEx = node.Attributes["RegEx"].Value;
                    FileTypes.Add(info);

                    // A Type other than the four listed keeps the language in FileTypes but adds
                    // no menu item for it.
                    switch (info.Type)
                    {
                        case "Programming":
                            if (addProg == null)
                            {
                                addProg = () =>
                                {
                                     tsi = new ToolStripMenuItem();
                                     tsi.Text = info.Name;
                                     tsi.Name = info.Name;
                                     programmingToolStripMenuItem.DropDownItems.Add(tsi);
                                     // The item's Name is the language name. language_Click
                                     // matches this name against FileTypes, and the item is looked
                                     // up by that key to attach the handler.
                                     programmingToolStripMenuItem.DropDownItems[info.Name].Click += new EventHandler(language_Click);
                                };
                            }
                            Invoke(addProg);
                            break;
                        case "Scripting":
                            if (addScript == null)
                            {
                                addScript = () =>
                                {
                                     tsi = new ToolStripMenuItem();
                                     tsi.Text = info.Name;
                                     tsi.Name = info.Name;
                                     scriptingToolStripMenuItem.DropDownItems.Add(tsi);
                                     scriptingToolStripMenuItem.DropDownItems[info.Name].Click += new EventHandler(language_Click);
                                 };
                            }
                            Invoke(addScript);
                            break;
                        case "Markup":
                            if (addMarkup == null)
                            {
                                addMarkup = () =>
                                {
                                     tsi = new ToolStripMenuItem();
                                     tsi.Text = info.Name;
                                     tsi.Name = info.Name;
                                     markupToolStripMenuItem.DropDownItems.Add(tsi);
                                     markupToolStripMenuItem.DropDownItems[info.Name].Click += new EventHandler(language_Click);
                                 };
                            }
                            Invoke(addMarkup);
                            break;
                        case "Miscellaneous":
                            if (addMisc == null)
                            {
                                addMisc = () =>
                                {
                                     tsi = new ToolStripMenuItem();
                                     tsi.Text = info.Name;
                                     tsi.Name = info.Name;
                                     miscellaneousToolStripMenuItem.DropDownItems.Add(tsi);
                                     miscellaneousToolStripMenuItem.DropDownItems[info.Name].Click += new EventHandler(language_Click);
                                 };
                            }
                            Invoke(addMisc);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Reports the failure on the UI thread.
                this.Invoke(new Action(() =>
                {
                    this.UpdateStatusWindow(ex.Message + nl, this.ErrorColor);
                }));
                Log.Write(ex.Message);
            }
        }

        /// <summary>
        /// Loads every .bmp in config\images into the tree's image list, keyed by file name without
        /// extension. For example, "Python.bmp" becomes the key "Python", which language_Click sets
        /// as the node's image when a language of that Name is chosen. Directory.GetFiles throws if
        /// the folder is missing.
        /// </summary>
        private void BuildImages()
        {
            string[] files = Directory.GetFiles(Path.Combine("config", "images"), "*.bmp");
            foreach (string file in files)
            {
                Bitmap bmp = new Bitmap(file);
                string key = Path.GetFileNameWithoutExtension(file);
                // You can use filenames as keys.
                this.Invoke(new Action(() =>
                {
                    // The Add runs on the UI thread through Invoke, and each lambda captures that
                    // pass's own key and bitmap.
                    treeImages.Images.Add(key, bmp);
                }));
            }
        }
        #endregion

        #region Document
        #region Zoom
        /// <summary>
        /// Finds the language whose Name equals the clicked item's Name, makes it the current
        /// record's language and reapplies the editor settings. It then updates the status label
        /// and the tree node icon and stops at the first match. A name not in FileTypes changes
        /// nothing.
        /// </summary>
        private void language_Click(object sender, EventArgs e)
        {
            foreach (LanguageInfo info in FileTypes)
            {
                if (info.Name == ((ToolStripMenuItem)sender).Name)
                {
                    currentRecord.Language = info;
                    lblFType.Text = "Filetype: " + info.Name;
                    currentRecord.ApplyEditorSettings();
                    currentRecord.Node.ImageKey = info.Name;
                    currentRecord.Node.SelectedImageKey = info.Name;
                    DisplayStats(currentRecord);
                    string lower = info.Name.ToLower();
                    // Only for these two languages, comment regions are then found from the
                    // lexer's stream comment prefix and suffix.
                    if ((lower == "algol") || (lower == "cobol"))
                    {
                        findComments(currentRecord.Editor.Lexing.StreamCommentPrefix, currentRecord.Editor.Lexing.StreamCommentSufix, currentRecord);
                    }
                    break;
                }
            }
        }
        private void zoomInCtrlMouseWheelUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Each step changes the zoom by 5; the zoom step of the Ctrl+mouse wheel named in the
            // menu text is not set here.
            this.currentRecord.Editor.Zoom += 5;
        }

        private void zoomOutCtrlMouseWheelDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Editor.Zoom -= 5;
        }

        private void restoreDefaultZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Zero is the editor's unscaled size.
            this.currentRecord.Editor.Zoom = 0;
        }
        #endregion
        #region Encoding
        /// <summary>
        /// Each encoding handler keeps the chosen Encoding on the record and sets the editor to
        /// match. The record's Encoding is what the Encoding menu reads back to set its check
        /// marks. Some handlers set the editor's Encoding property; others set the matching code
        /// page number directly.
        /// </summary>
        private void aSCIIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            currentRecord.Encoding = Encoding.ASCII;
            currentRecord.Editor.Encoding = Encoding.ASCII;
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void uTF7ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Encoding = Encoding.UTF7;
            // 65000 is the Windows code page identifier for UTF-7.
            this.currentRecord.Editor.NativeInterface.SetCodePage(65000);
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void uTF8ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Encoding = Encoding.UTF8;
            this.currentRecord.Editor.Encoding = Encoding.UTF8;
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void uTF8WithoutBOMToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The false argument means no byte order mark. This instance shares UTF-8's code page
            // but is a different object from Encoding.UTF8, which is how the menu later tells the
            // two options apart.
            UTF8Encoding UTF8WithoutBOM = new UTF8Encoding(false);
            this.currentRecord.Encoding = UTF8WithoutBOM;
            this.currentRecord.Editor.NativeInterface.SetCodePage(UTF8WithoutBOM.CodePage);
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void uTF16BigEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Encoding = Encoding.BigEndianUnicode;
            // 1201 is the code page identifier for UTF-16 big endian.
            this.currentRecord.Editor.NativeInterface.SetCodePage(1201);
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void uTF16LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Encoding = Encoding.Unicode;
            this.currentRecord.Editor.Encoding = Encoding.Unicode;
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void uTF32LittleEndianToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Encoding = Encoding.UTF32;
            // 12000 is the code page identifier for UTF-32 little endian.
            this.currentRecord.Editor.NativeInterface.SetCodePage(12000);
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }

        private void aNSIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // 1252 is the Windows Western European code page, used here for ANSI.
            this.currentRecord.Encoding = Encoding.GetEncoding(1252);
            this.currentRecord.Editor.NativeInterface.SetCodePage(1252);
            lblEncode.Text = "Encoding: " + this.currentRecord.Encoding.EncodingName;
        }
        #endregion
        #region Print
        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Printing needs an open document; with none, the command does nothing.
            if ((currentRecord != null) && (OpenRecordCount() > 0))
            {
                // Naming the print document before printing makes the print job show the file
                // name.
                currentRecord.Editor.Printing.PrintDocument.DocumentName = Path.GetFileName(currentRecord.File) + " - E.M.P.U.";
                currentRecord.Editor.Printing.Print();
            }
        }
        #endregion
        #region End of Lines
        /// <summary>
        /// These handlers set the line ending the editor uses from now on. Setting the mode does
        /// not convert the line endings already in the text.
        /// </summary>
        private void carriageReturnOnlyMacStyleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.CR;
        }

        private void carriageReturnLineFeedWinToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.Crlf;
        }

        private void lineFeedOnlyUnixToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.currentRecord.Editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.LF;
        }
        #endregion
        #region Document Menu Opening
        /// <summary>
        /// Refreshes the Document menu just before it opens. With no open document, every item is
        /// disabled and the method returns early, before any check state reads currentRecord.
        /// Otherwise each toggle and each encoding and line-ending option is checked to match the
        /// current editor and record.
        /// </summary>
        private void documentToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Make sure there is something to manipulate
            if(currentRecord == null || OpenRecordCount() == 0)
            {
                this.wordCountToolStripMenuItem1.Enabled = false;
                this.lineWrappingToolStripMenuItem.Enabled = false;
                this.showWhitespaceToolStripMenuItem.Enabled = false;
                this.readOnlyToolStripMenuItem.Enabled = false;
                this.lineEndingsToolStripMenuItem.Enabled = false;
                this.encodingToolStripMenuItem.Enabled = false;
                this.exportToolStripMenuItem.Enabled = false;
                this.foldAllToolStripMenuItem.Enabled = false;
                this.unfoldAllToolStripMenuItem.Enabled = false;
                this.stripTrailingSpacesToolStripMenuItem.Enabled = false;
                this.replaceSpacesByTabsToolStripMenuItem.Enabled = false;
                this.replaceTabsBySpacesToolStripMenuItem.Enabled = false;
                this.clearErrorIndicatorsToolStripMenuItem.Enabled = false;
                this.backspaceUnindentToolStripMenuItem.Enabled = false;
                this.showIndentationGuidesToolStripMenuItem.Enabled = false;
                this.spellCheckToolStripMenuItem.Enabled = false;
                return;
            }
            else
            {
                this.wordCountToolStripMenuItem1.Enabled = true;
                this.lineWrappingToolStripMenuItem.Enabled = true;
                this.showWhitespaceToolStripMenuItem.Enabled = true;
                this.readOnlyToolStripMenuItem.Enabled = true;
                this.lineEndingsToolStripMenuItem.Enabled = true;
                this.encodingToolStripMenuItem.Enabled = true;
                this.exportToolStripMenuItem.Enabled = true;
                this.foldAllToolStripMenuItem.Enabled = true;
                this.unfoldAllToolStripMenuItem.Enabled = true;
                this.stripTrailingSpacesToolStripMenuItem.Enabled = true;
                this.replaceSpacesByTabsToolStripMenuItem.Enabled = true;
                this.replaceTabsBySpacesToolStripMenuItem.Enabled = true;
                this.clearErrorIndicatorsToolStripMenuItem.Enabled = true;
                this.backspaceUnindentToolStripMenuItem.Enabled = true;
                this.showIndentationGuidesToolStripMenuItem.Enabled = true;
                this.spellCheckToolStripMenuItem.Enabled = true;
            }

            // Line Wrappings
            if (this.currentRecord.Editor.LineWrapping.Mode == LineWrappingMode.Word)
            {
                this.lineWrappingToolStripMenuItem.Checked = true;
            }
            else
            {
                this.lineWrappingToolStripMenuItem.Checked = false;
            }

            // Show Whitespace
            if (this.currentRecord.Editor.Whitespace.Mode == WhitespaceMode.VisibleAlways)
            {
                this.showWhitespaceToolStripMenuItem.Checked = true;
            }
            else
            {
                showWhitespaceToolStripMenuItem.Checked = false;
            }

            if(this.currentRecord.Editor.Indentation.ShowGuides == true)
            {
                this.showIndentationGuidesToolStripMenuItem.Checked = true;
            }
            else
            {
                this.showIndentationGuidesToolStripMenuItem.Checked = false;
            }

            if(this.currentRecord.Editor.Indentation.BackspaceUnindents == true)
            {
                this.backspaceUnindentToolStripMenuItem.Checked = true;
            }
            else
            {
                this.backspaceUnindentToolStripMenuItem.Checked = false;
            }

            if (this.currentRecord.shouldSpellCheck == true)
            {
                this.spellCheckToolStripMenuItem.Checked = true;
            }
            else
            {
                this.spellCheckToolStripMenuItem.Checked = false;
            }

            // The checks are recomputed from the editor on every opening, so they always show the
            // active document.
            if (this.currentRecord.Editor.IsReadOnly)
            {
                readOnlyToolStripMenuItem.Checked = true;
            }
            else
            {
                readOnlyToolStripMenuItem.Checked = false;
            }

            // Dropdown Encoding
            Encoding encoding = this.currentRecord.Encoding;
            // The encoding is compared by object reference, so a choice is checked only when the
            // record holds the same instance the menu handler assigned.
            if(encoding == Encoding.ASCII)
            {
                this.aSCIIToolStripMenuItem.Checked = true;
            }
            else
            {
                this.aSCIIToolStripMenuItem.Checked = false;
            }

            if (encoding == Encoding.GetEncoding(1252))
            {
                this.aNSIToolStripMenuItem.Checked = true;
            }
            else
            {
                this.aNSIToolStripMenuItem.Checked = false;
            }

            if(encoding == Encoding.BigEndianUnicode)
            {
                this.uTF16BigEndianToolStripMenuItem.Checked = true;         
            }
            else
            {
                this.uTF16BigEndianToolStripMenuItem.Checked = false;               
            }

            if(encoding == Encoding.Unicode)
            {
                this.uTF16LittleEndianToolStripMenuItem.Checked = true;
            }
            else
            {
                this.uTF16LittleEndianToolStripMenuItem.Checked = false;
            }

            if(encoding == Encoding.UTF7)
            {
                this.uTF7ToolStripMenuItem.Checked = true;
            }
            else
            {
                this.uTF7ToolStripMenuItem.Checked = false;
            }

            if(encoding == Encoding.UTF8)
            {
                this.uTF8ToolStripMenuItem.Checked = true;
            }
            else
            {
                this.uTF8ToolStripMenuItem.Checked = false;
            }

            // An encoding with UTF-8's code page that is not the Encoding.UTF8 instance is taken
            // to be UTF-8 without a byte order mark.
            if(encoding.CodePage == UTF8Encoding.UTF8.CodePage
                && encoding != UTF8Encoding.UTF8)
            {
                this.uTF8WithoutBOMToolStripMenuItem.Checked = true;
            }
            else
            {
                this.uTF8WithoutBOMToolStripMenuItem.Checked = false;
            }

            // Exactly one of the three line-ending items is checked, because the editor holds a
            // single mode.
            if (this.currentRecord.Editor.EndOfLine.Mode == EndOfLineMode.CR)
            {
                carriageReturnOnlyMacStyleToolStripMenuItem.Checked = true;
            }
            else
            {
                carriageReturnOnlyMacStyleToolStripMenuItem.Checked = false;
            }

            if (this.currentRecord.Editor.EndOfLine.Mode == EndOfLineMode.Crlf)
            {
                carriageReturnLineFeedWinToolStripMenuItem.Checked = true;
            }
            else
            {
                carriageReturnLineFeedWinToolStripMenuItem.Checked = false;
            }

            if (this.currentRecord.Editor.EndOfLine.Mode == EndOfLineMode.LF)
            {
                lineFeedOnlyUnixToolStripMenuItem.Checked = true;
            }
            else
            {
                lineFeedOnlyUnixToolStripMenuItem.Checked = false;
            }
        }
        #endregion
        #endregion
        #region File
        /// <summary>
        /// Saves every open record that has unsaved changes or whose file no longer exists on disk.
        /// A record that is not open is skipped even when it has changes.
        /// </summary>
        private void saveAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (Record r in Records.Values)
            {
                if ((r.Open && !r.Saved) || (r.Open && !File.Exists(r.File)))
                {
                    // Save returns false on failure or cancel, and ErrorMessage then says why.
                    if (r.Save())
                    {
                        this.UpdateStatusWindow("File " + r.File + " saved successfully." + nl, this.SuccessColor);
                        // The statistics shown are those of the current record, whichever record
                        // was just saved.
                        DisplayStats(currentRecord);
                    }
                    else if(r.ErrorMessage != "Save Canceled") // Don't update on a canceled save 
                    {
                        this.UpdateStatusWindow("Error Saving " + r.File + " : " + r.ErrorMessage + nl, ErrorColor);
                    }
                }
            }
        }
        #endregion
        #region Language
        /// <summary>
        /// Enables the four language category submenus only when a document is open. It then checks
        /// the one language item whose Name equals the current record's language name. The two
        /// nested foreach casts assume every item under the Language menu and its submenus is a
        /// ToolStripMenuItem; any other kind of item would throw.
        /// </summary>
        private void languageToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            if(currentRecord == null || OpenRecordCount() == 0)
            {
               this.programmingToolStripMenuItem.Enabled = false;
               this.scriptingToolStripMenuItem.Enabled = false;
               this.markupToolStripMenuItem.Enabled = false;
               this.miscellaneousToolStripMenuItem.Enabled = false;
               return;
            }
            else
            {
                this.programmingToolStripMenuItem.Enabled = true;
                this.scriptingToolStripMenuItem.Enabled = true;
                this.markupToolStripMenuItem.Enabled = true;
                this.miscellaneousToolStripMenuItem.Enabled = true;
            }

            foreach (ToolStripMenuItem tsi in languageToolStripMenuItem.DropDownItems)
            {
                foreach (ToolStripMenuItem langTsi in tsi.DropDownItems)
                {
                    if (langTsi.Name == currentRecord.Language.Name)
                    {
                        langTsi.Checked = true;
                    }
                    else
                    {
                        langTsi.Checked = false;
                    }
                }
            }
        }
        #endregion
        #region Program
        /// <summary>
        /// Runs the current language's compile command on the current file. The file is saved first
        /// when it has no name or unsaved changes. The command runs only when the record is saved
        /// afterwards, so a cancelled save stops it. The isCompiling flag allows only one compile
        /// or build at a time.
        /// </summary>
        private void compileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((currentRecord != null) && (OpenRecordCount() > 0))
            {
                if (!isCompiling)
                {
                    this.listCompile.Items.Clear();
                    if (string.IsNullOrWhiteSpace(currentRecord.File) || (!currentRecord.Saved))
                    {
                        currentRecord.Save();
                    }
                    if (!string.IsNullOrWhiteSpace(currentRecord.Language.Compile) && (currentRecord.Saved))
                    {
                        foreach (ScintillaNET.Line line in currentRecord.Editor.Lines)
                        {
                            // Clears indicator 0 on every line before a new run, so error marks
                            // from the last run do not remain.
                            line.Range.ClearIndicator(0);
                        }
                        Compile(currentRecord);
                    }
                    else if (string.IsNullOrWhiteSpace(currentRecord.Language.Compile))
                    {
                        this.UpdateStatusWindow("File " + Path.GetFileName(currentRecord.File) + " has no compile command." + nl, this.ErrorColor);
                    }
                }
                else
                {
                    this.UpdateCompileWindow("Compilation already in progress." + nl, ErrorColor);
                }
            }
        }

        /// <summary>
        /// Works like the compile handler but uses the language's Build command and calls Build. It
        /// shares the isCompiling guard, so a build cannot start during a compile.
        /// </summary>
        private void buildToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if ((currentRecord != null) && (OpenRecordCount() > 0))
            {
                if (!this.isCompiling)
                {
                    this.listCompile.Items.Clear();
                    if (string.IsNullOrWhiteSpace(currentRecord.File) || (!currentRecord.Saved))
                    {
                        currentRecord.Save();
                    }
                    if (!string.IsNullOrWhiteSpace(currentRecord.Language.Build) && (currentRecord.Saved)) 
                    {
                        foreach (ScintillaNET.Line line in currentRecord.Editor.Lines)
                        {
                            line.Range.ClearIndicator(0);
                        }
                        Build(currentRecord);
                    }
                    else if (string.IsNullOrWhiteSpace(currentRecord.Language.Build))
                    {
                        this.UpdateStatusWindow("File " + Path.GetFileName(currentRecord.File) + " has no build command." + nl, this.ErrorColor);
                    }
                }
                else
                {
                    this.UpdateCompileWindow("Compilation already in progress.", ErrorColor);
                }
            }
        }

        /// <summary>
        /// Writes the language's Execute command into a batch file named empu_run.bat in the file's
        /// folder. It then starts that batch file with the file's folder as working directory, so
        /// bare file names in the command resolve there. Any error from writing the file or
        /// starting the process is shown in the compile window and logged.
        /// </summary>
        private void executeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((currentRecord != null) && (OpenRecordCount() > 0))
            {
                if (!string.IsNullOrWhiteSpace(currentRecord.Language.Execute))
                {
                    try
                    {
                        string contents = "@echo off\n";
                        string bat_file = Path.Combine(Path.GetDirectoryName(currentRecord.File), "empu_run.bat");
                        // Without %f, the command gets %e replaced by the file name without
                        // extension. Pause keeps the window open, and del "%~f0" deletes the batch
                        // file itself before it exits. For example, "java %e" on Main.java gives
                        // "java Main".
                        if (!currentRecord.Language.Execute.Contains("%f"))
                        {
                            contents += currentRecord.Language.Execute.Replace("%e", Path.GetFileNameWithoutExtension(currentRecord.File)) + "\npause\ndel \"%~f0\"&exit";
                        }
                        else
                        {
                            // An HTML file whose command is exactly %f is opened in the browser
                            // from settings, using the full path.
                            if ((currentRecord.Language.Name.ToLower() == "html") && (currentRecord.Language.Execute == "%f"))
                            {
                                contents = "\"" + Properties.Settings.Default.Browser + "\" \"" + currentRecord.File + "\"";
                            }
                            else
                            {
                                // Otherwise %f becomes the file's name without its folder, for
                                // example "python %f" on a.py gives "python a.py". This content
                                // has no @echo off, pause or self-delete.
                                contents = currentRecord.Language.Execute.Replace("%f", Path.GetFileName(currentRecord.File));
                            }
                        }

                        File.WriteAllText(bat_file, contents);
                        Process run = new Process { StartInfo = { FileName = bat_file, WorkingDirectory = Path.GetDirectoryName(this.currentRecord.File) } };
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
                    this.UpdateStatusWindow("The current file has no execute command." + nl, this.ErrorColor);
                }
            }
        }
        #endregion
        #region Settings
        private void lineWrappingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.currentRecord.Editor.LineWrapping.Mode == LineWrappingMode.Word)
            {
                this.currentRecord.Editor.LineWrapping.Mode = LineWrappingMode.None;
            }
            else
            {
                this.currentRecord.Editor.LineWrapping.Mode = LineWrappingMode.Word;
            }
        }

        private void wordCountToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            string range = "Range: \t\t";
            string lines = "Lines: \t\t";
            string words = "Words: \t\t";
            string characters = "Characters: \t";
            if (this.currentRecord.Editor.Selection.Length == 0)
            {
                range += "Whole Document" + nl;
                lines += currentRecord.Editor.Lines.Count + nl;
                words += Regex.Matches(currentRecord.Editor.Text, @"[\w]+").Count + nl;
                characters += currentRecord.Editor.Text.Length + nl;
            }
            else
            {
                range += "Selection(" + currentRecord.Editor.Selection.Start +
                    ", " + currentRecord.Editor.Selection.End + ")" + nl;
                lines += (1 + (currentRecord.Editor.Selection.Range.EndingLine.Number - 
                    currentRecord.Editor.Selection.Range.StartingLine.Number)) + nl;
                words += Regex.Matches(currentRecord.Editor.Selection.Text, @"[\w]+").Count + nl;
                characters += currentRecord.Editor.Selection.Text.Length + nl;
            }
            MessageBox.Show(range + lines + words + characters, "Word Count", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Opens the command editor for the current language as a modal dialog. Its result is
        /// applied in cmd_FormClosing, which is attached before the dialog is shown.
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
        /// Runs only when the dialog reports Saved. The edited language replaces the entry with the
        /// same Name in FileTypes, so the change applies to files given that language later. Its
        /// compile, build and execute commands are also copied onto every other record whose
        /// language has the same name.
        /// </summary>
        private void cmd_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (((Commands)(sender)).Saved)
            {
                this.currentRecord.Language = ((Commands)(sender)).Language;
                for (int i = 0; i < FileTypes.Count; i++)
                {
                    if (FileTypes[i].Name == this.currentRecord.Language.Name)
                    {
                        FileTypes[i] = this.currentRecord.Language;
                        break;
                    }
                }

                foreach (Record r in Records.Values)
                {
                    if (r != currentRecord && r.Language.Name == this.currentRecord.Language.Name)
                    {
                        r.Language.Build = this.currentRecord.Language.Build;
                        r.Language.Compile = this.currentRecord.Language.Compile;
                        r.Language.Execute = this.currentRecord.Language.Execute;
                    }
                }
            }
        }
        #endregion
        #region Project
        /// <summary>
        /// Opens Explorer with the selected tree node's file highlighted by the /select switch. The
        /// node's Tag must be an int key present in Records, or the lookup throws.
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
                this.UpdateStatusWindow("The specified file does not exist." + nl, this.ErrorColor);
            }
        }

        /// <summary>
        /// Shows the file properties for the selected node's file, using the same Tag lookup, and
        /// only when the file exists.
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
                this.UpdateStatusWindow("The specified file does not exist." + nl, this.ErrorColor);
            }
        }
        #endregion
        #region Help
        /// <summary>
        /// Shows the About box modally.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            About about = new About();
            about.ShowDialog();
        }
        #endregion
    }
}
