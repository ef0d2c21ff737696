/*
 * Tests for frmMain's editing jobs: each test takes the window's current editor through
 * Ui.WithForm and Ui.Current, drives it with menu clicks, simulated keys, drops and dialogs, and
 * asserts on the editor text, the clipboard, the status labels or the files written. Click opens
 * the item's top-level menu first, so the menu's opening handlers run before the item is clicked.
 * Key and Type raise the protected OnKeyDown and OnKeyPress of the RichTextBox found among the
 * Scintilla control's children, so the input goes through the same handlers as real typing.
 * Settings a test changes are put back in finally blocks, and files are written under unique names
 * in an EditJobsTests folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ScintillaNET;
using Xunit;

namespace EMPU.Tests
{
    /// <summary>
    /// The editing jobs (10-14, 16, 18-21, 24, 34) run through frmMain's own menu items on the current document.
    /// </summary>
    public class EditJobsTests
    {
        #region Helpers

        /// <summary>Starts the main window, runs the body on its current editor, and closes the window.</summary>
        private static void WithEditor(Action<frmMain, Scintilla> body)
        {
            // The editor is taken from the record that is current at start; a test that opens
            // another document reaches it through Ui.Current.
            Ui.WithForm(form => body(form, Ui.Current(form).Editor));
        }

        /// <summary>Opens the item's top menu as a user would (its DropDownOpening runs), then clicks the item.</summary>
        private static void Click(ToolStripMenuItem item)
        {
            ToolStripMenuItem top = item;
            // Climbs OwnerItem links until the owner is no longer a ToolStripMenuItem, which gives
            // the top-level menu.
            while (top.OwnerItem is ToolStripMenuItem owner)
            {
                top = owner;
            }
            // Showing and hiding the drop-down runs its opening handlers, so the item's enabled
            // and checked states are brought up to date before the click.
            top.ShowDropDown();
            top.HideDropDown();
            item.PerformClick();
        }

        /// <summary>Sends keys to the editor's surface: a Keys value as a key press, a string as typed characters.</summary>
        private static void Key(Scintilla editor, Keys key)
        {
            // Only KeyDown is raised; no KeyUp and no KeyPress follow.
            Raise(editor, "OnKeyDown", new KeyEventArgs(key));
        }

        private static void Type(Scintilla editor, string text)
        {
            foreach (char c in text)
            {
                // Each character is its own KeyPress, so text arrives one character at a time, as
                // typing does.
                Raise(editor, "OnKeyPress", new KeyPressEventArgs(c));
            }
        }

        private static void Raise(Scintilla editor, string method, EventArgs args)
        {
            Control view = editor.Controls.OfType<RichTextBox>().First();
            // Control's non-public method is looked up by name and invoked on the view; Invoke on
            // a virtual method dispatches to the view's override.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { args });
        }

        /// <summary>The message of a MessageBox (Mono draws it from a field of its form).</summary>
        private static string MessageOf(Form box)
        {
            return Ui.Field<string>(box, "msgbox_text");
        }

        /// <summary>Fills in a Save dialog's file name and presses its Save button.</summary>
        private static bool SaveAs(Form dialog, string path)
        {
            // The name box is the ComboBox whose current text already ends with the path's
            // extension; if none matches, nothing is typed and false is returned.
            Control name = All(dialog).OfType<ComboBox>().FirstOrDefault(c => c.Text.EndsWith(Path.GetExtension(path)));
            if (name == null)
            {
                return false;
            }
            name.Text = path;
            return Press(dialog, "Save");
        }

        /// <summary>
        /// Yields every descendant depth-first, each parent before its children.
        /// </summary>
        private static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            foreach (Control child in c.Controls)
            {
                yield return child;
                foreach (Control d in All(child))
                {
                    yield return d;
                }
            }
        }

        /// <summary>Puts text in the editor and selects from start to end.</summary>
        private static void Put(Scintilla ed, string text, int start, int end)
        {
            // Text is set first, because setting it changes what positions exist; Start is then
            // set before End.
            ed.Text = text;
            ed.Selection.Start = start;
            ed.Selection.End = end;
        }

        private static bool Press(Form dialog, string button)
        {
            // "&" marks are removed so that a caption such as "&Save" matches "Save"; returns
            // false when no button matches.
            Button b = All(dialog).OfType<Button>().FirstOrDefault(c => c.Text.Replace("&", "") == button);
            b?.PerformClick();
            return b != null;
        }

        private static void SetLanguage(frmMain form, string name)
        {
            // Language items sit two levels below the language menu, so the nested lists are
            // flattened before matching the name.
            ToolStripMenuItem item = form.languageToolStripMenuItem.DropDownItems.OfType<ToolStripMenuItem>()
                .SelectMany(c => c.DropDownItems.OfType<ToolStripMenuItem>()).First(i => i.Text == name);
            Click(item);
        }

        private static string NewPath(string name)
        {
            string dir = Path.Combine(Ui.Home, "EditJobsTests");
            Directory.CreateDirectory(dir);
            // A new Guid per call keeps every file unique across tests and across runs.
            string path = Path.Combine(dir, Guid.NewGuid().ToString("N") + "-" + name);
            return path;
        }

        #endregion

        #region Jobs

        [Fact]
        public void UndoRedoRestoresTextAndDropsTheStarAtTheSavedState()
        {
            WithEditor((form, ed) =>
            {
                Record rec = Ui.Current(form);
                string name = rec.TabButton.Text;
                // Typing "abc" marks the tab; undoing it returns to the saved (empty) state, which
                // clears the mark and sets Saved again.
                Type(ed, "abc");
                Assert.EndsWith("*", rec.TabButton.Text);
                Click(form.undoToolStripMenuItem);
                Assert.Equal("", ed.Text);
                Assert.Equal(name, rec.TabButton.Text);
                Assert.True(rec.Saved);
                Click(form.redoToolStripMenuItem);
                Assert.Equal("abc", ed.Text);
                Assert.EndsWith("*", rec.TabButton.Text);
            });
        }

        [Fact]
        public void ClipboardCutCopyPasteSelectAllAndLineCopy()
        {
            WithEditor((form, ed) =>
            {
                ed.Text = "one two\r\n    three";
                ed.Focus();
                Ui.Pump(50);
                Assert.True(ed.Focused);
                // A selection made in the view across a line end (as Shift+Down makes) copies as shown.
                ed.Controls.OfType<RichTextBox>().First().Select(0, 9);
                Click(form.copyToolStripMenuItem1);
                Assert.Equal("one two\r\n ", Clipboard.GetText());
                ed.Selection.Start = 0;
                ed.Selection.End = 4;
                // Cutting the selection 0-4 removes "one " from the text and puts it on the
                // clipboard.
                Click(form.cutToolStripMenuItem1);
                Assert.Equal("two\r\n    three", ed.Text);
                Assert.Equal("one ", Clipboard.GetText());
                ed.CurrentPos = ed.TextLength;
                Click(form.pasteToolStripMenuItem);
                Assert.Equal("two\r\n    threeone ", ed.Text);
                // No selection: Copy takes the caret line from its first non-blank.
                Click(form.copyToolStripMenuItem1);
                Assert.Equal("threeone ", Clipboard.GetText());
                form.selectAllToolStripMenuItem.PerformClick();
                Assert.Equal(ed.TextLength, ed.Selection.Length);
                Click(form.copyToolStripMenuItem1);
                Assert.Equal(ed.Text, Clipboard.GetText());
                // Delete takes the character after the caret.
                ed.CurrentPos = 1;
                // The caret at 1 in "two..." deletes the "w".
                Click(form.deleteToolStripMenuItem1);
                Assert.Equal("to\r\n    threeone ", ed.Text);
                // A drop puts its text at the point; only the editor's own selection dropped leaves its place.
                Action<string, int> drop = (text, at) =>
                {
                    RichTextBox view = ed.Controls.OfType<RichTextBox>().First();
                    System.Drawing.Point p = view.PointToScreen(view.GetPositionFromCharIndex(at));
                    // The drop point is the screen position of character index at, moved one pixel
                    // inside it.
                    Raise(ed, "OnDragDrop", new DragEventArgs(new DataObject(DataFormats.Text, text), 0, p.X + 1, p.Y + 1, DragDropEffects.Copy, DragDropEffects.Copy));
                };
                Put(ed, "abc def", 0, 3);
                drop("XY", 4);
                // "XY" differs from the selection "abc", so it is inserted at 4 and the selected
                // text stays where it is.
                Assert.Equal("abc XYdef", ed.Text);
                Put(ed, "abc XYdef", 0, 3);
                drop("abc", 5);
                // Trace: "abc" equals the editor's selection, so it leaves positions 0-3 and lands
                // at position 5 of "abc XYdef", between X and Y, giving " XabcYdef".
                Assert.Equal(" XabcYdef", ed.Text);
            });
        }

        [Fact]
        public void TransformCaseLinesCommentsAndWhitespace()
        {
            WithEditor((form, ed) =>
            {
                Put(ed, "abc def", 4, 7);
                Click(form.toUpperToolStripMenuItem);
                Assert.Equal("abc DEF", ed.Text);

                ed.Text = "a\r\nb\r\n\r\n  \r\nc";
                ed.CurrentPos = 0;
                Click(form.duplicateLineToolStripMenuItem);
                Assert.Equal("a\r\na\r\nb\r\n\r\n  \r\nc", ed.Text);
                ed.CurrentPos = ed.Lines[2].StartPosition;
                Click(form.moveLineUpToolStripMenuItem);
                Assert.Equal("a\r\nb\r\na\r\n\r\n  \r\nc", ed.Text);
                ed.CurrentPos = 0;
                Click(form.moveLineDownToolStripMenuItem);
                Assert.Equal("b\r\na\r\na\r\n\r\n  \r\nc", ed.Text);
                // The line holding only spaces counts as empty and is removed with the truly empty
                // one.
                Click(form.removeEmptyLinesToolStripMenuItem);
                Assert.Equal("b\r\na\r\na\r\nc", ed.Text);
                // The last line, with no line end, is copied onto a new line.
                ed.CurrentPos = ed.TextLength;
                Click(form.duplicateLineToolStripMenuItem);
                Assert.Equal("b\r\na\r\na\r\nc\r\nc", ed.Text);

                SetLanguage(form, "C#");
                ed.Text = "int x;";
                ed.CurrentPos = 2;
                // For C# the comment marker is "//"; the asserts leave the spacing between the
                // marker and the code open.
                Click(form.toggleCommentToolStripMenuItem);
                Assert.StartsWith("//", ed.Text);
                Assert.EndsWith("int x;", ed.Text);
                // Uncommenting takes the leading prefix alone.
                Put(ed, "// s = \"http://x\";\r\nint y;", 0, 5);
                Click(form.toggleCommentToolStripMenuItem);
                // Only the leading "//" is removed; the "//" inside the string literal and the
                // second line stay unchanged.
                Assert.Equal(" s = \"http://x\";\r\nint y;", ed.Text);

                ed.Text = "a  \r\n\tb\t\r\n";
                Click(form.stripTrailingSpacesToolStripMenuItem);
                // Trailing spaces and tabs go, and so does the final empty line with its line end;
                // the leading tab stays.
                Assert.Equal("a\r\n\tb", ed.Text);
                Click(form.replaceTabsBySpacesToolStripMenuItem);
                // A tab becomes IndentWidth spaces.
                Assert.Equal("a\r\n" + new string(' ', ed.Indentation.IndentWidth) + "b", ed.Text);
                // An indent width of 0 means the tab width.
                ed.Indentation.IndentWidth = 0;
                ed.Text = "\tb";
                Click(form.replaceTabsBySpacesToolStripMenuItem);
                Assert.Equal(new string(' ', ed.Indentation.TabWidth) + "b", ed.Text);
                Click(form.replaceSpacesByTabsToolStripMenuItem);
                // Spaces back to tabs turns the TabWidth run of spaces into one tab again.
                Assert.Equal("\tb", ed.Text);

                // Lines ending otherwise than the editor's mode move whole; Ctrl+D duplicates in the mode.
                ed.Text = "L1\nL2\nL3";
                ed.CurrentPos = ed.Lines[1].StartPosition;
                Click(form.moveLineUpToolStripMenuItem);
                // The lines keep their "\n" endings when moved.
                Assert.Equal("L2\nL1\nL3", ed.Text);
                Key(ed, Keys.Control | Keys.D);
                // Ctrl+D duplicates the caret line ("L2") and ends the copy with "\r\n", the
                // editor's mode, while the other lines keep "\n".
                Assert.Equal("L2\r\nL2\nL1\nL3", ed.Text);
            });
        }

        [Fact]
        public void InsertDateAndColourCode()
        {
            WithEditor((form, ed) =>
            {
                string format = Properties.Settings.Default.DateTimeFormat;
                try
                {
                    // A format with "|" makes the inserted text show that the setting is used; it
                    // goes in at the caret, between the brackets.
                    Properties.Settings.Default.DateTimeFormat = "yyyy|MM";
                    ed.Text = "[]";
                    ed.CurrentPos = 1;
                    Click(form.dateToolStripMenuItem);
                    Assert.Equal("[" + DateTime.Now.ToString("yyyy|MM") + "]", ed.Text);
                }
                finally
                {
                    Properties.Settings.Default.DateTimeFormat = format;
                }
                Put(ed, "color: X;", 7, 8);
                Ui.OnDialog(f => Press(f, "OK"), () => Click(form.colorCodeToolStripMenuItem));
                // The selected "X" is replaced by the colour chosen in the dialog, written as "#"
                // and six upper-case hex digits.
                Assert.Matches("^color: #[0-9A-F]{6};$", ed.Text);
            });
        }

        [Fact]
        public void FindReplaceSearchBoxAndJumpToLine()
        {
            WithEditor((form, ed) =>
            {
                ed.Text = "a cat\r\na dog\r\nbird";
                Click(form.replaceToolStripMenuItem);
                Form window = ed.FindReplace.Window;
                Assert.True(window.Visible);
                TextBox[] boxes = All(window).OfType<TextBox>().ToArray();
                // The first text box of the window is the search text and the second the
                // replacement.
                boxes[0].Text = "a";
                boxes[1].Text = "b";
                All(window).OfType<Button>().First(b => b.Text == "Replace All").PerformClick();
                // Replace All changes every "a": "a cat" becomes "b cbt" and "a dog" becomes "b
                // dog"; "bird" has no "a".
                Assert.Equal("b cbt\r\nb dog\r\nbird", ed.Text);
                window.Hide();

                ed.CurrentPos = 3;
                form.toolSearchTxt.Text = "d[a-z]g";
                // The toolbar search reads its text as a pattern and searches from the caret at 3,
                // so "dog" is found.
                form.toolSearch.PerformClick();
                Assert.Equal("dog", ed.Selection.Text);
                form.toolSearchTxt.Text = "b\\w+d";
                form.toolSearchTxt.Focus();
                // Enter, raised as a KeyPress of '\r' on the box's inner TextBox, runs the search
                // as the button does.
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form.toolSearchTxt.TextBox, new object[] { new KeyPressEventArgs('\r') });
                Assert.Equal("bird", ed.Selection.Text);
                // Text that is no pattern is reported, and the selection stays.
                form.toolSearchTxt.Text = "d(og";
                // "d(og" has an unclosed group, so it is no valid pattern.
                form.toolSearch.PerformClick();
                Assert.Equal("bird", ed.Selection.Text);
                Assert.Contains("d(og", form.txtStatus.Text);
                // The toolbar's boxes show at their full widths.
                Assert.Equal(238, form.toolSearchTxt.TextBox.Width);
                Assert.Equal(90, form.toolJumpTxt.TextBox.Width);

                form.toolJumpTxt.Text = "2";
                form.toolJump.PerformClick();
                Assert.Equal(ed.Lines[1].StartPosition, ed.CurrentPos);
            });
        }

        [Fact]
        public void ZoomInOutAndRestore()
        {
            WithEditor((form, ed) =>
            {
                Click(form.zoomInCtrlMouseWheelUpToolStripMenuItem);
                // Each step changes Zoom by 5 here: one step in gives 5, and two steps out give
                // -5.
                Assert.Equal(5, ed.Zoom);
                Click(form.zoomOutCtrlMouseWheelDownToolStripMenuItem);
                Click(form.zoomOutCtrlMouseWheelDownToolStripMenuItem);
                Assert.Equal(-5, ed.Zoom);
                Click(form.restoreDefaultZoomToolStripMenuItem);
                Assert.Equal(0, ed.Zoom);
            });
        }

        [Fact]
        public void WordCountCountsWords()
        {
            WithEditor((form, ed) =>
            {
                ed.Text = "hello big world";
                string message = null;
                Ui.OnDialog(f =>
                {
                    message = MessageOf(f);
                    f.Close();
                    return true;
                }, () => Click(form.wordCountToolStripMenuItem1));
                // 3 words, and 15 characters with the two spaces counted.
                Assert.Contains("Words: \t\t3", message);
                Assert.Contains("Characters: \t15", message);
            });
        }

        [Fact]
        public void DocumentOptionsToggleAndShowTheirChecks()
        {
            WithEditor((form, ed) =>
            {
                Func<ToolStripMenuItem, bool> check = item =>
                {
                    // Checked is read while the Document menu is open, which is when its checks
                    // are shown.
                    form.documentToolStripMenuItem.ShowDropDown();
                    bool c = item.Checked;
                    form.documentToolStripMenuItem.HideDropDown();
                    return c;
                };
                bool wrap = check(form.lineWrappingToolStripMenuItem);
                Click(form.lineWrappingToolStripMenuItem);
                Assert.Equal(!wrap, check(form.lineWrappingToolStripMenuItem));
                // Line wrapping on means Word mode.
                Assert.Equal(!wrap, ed.LineWrapping.Mode == LineWrappingMode.Word);

                bool white = check(form.showWhitespaceToolStripMenuItem);
                Click(form.showWhitespaceToolStripMenuItem);
                Assert.Equal(!white, check(form.showWhitespaceToolStripMenuItem));

                Type(ed, "ab");
                Click(form.readOnlyToolStripMenuItem);
                Assert.True(check(form.readOnlyToolStripMenuItem));
                Assert.Equal("RO", form.lblMode.Text);
                // In read-only mode neither typing nor Backspace changes the text, and the mode
                // label reads RO.
                Type(ed, "x");
                Key(ed, Keys.Back);
                Assert.Equal("ab", ed.Text);
                Click(form.readOnlyToolStripMenuItem);
                Assert.False(check(form.readOnlyToolStripMenuItem));
                Assert.Equal("INS", form.lblMode.Text);
                Type(ed, "c");
                Assert.Equal("abc", ed.Text);
            });
        }

        [Fact]
        public void LineEndingsAndEncodingMenus()
        {
            string path = NewPath("eol.txt");
            File.WriteAllText(path, "");
            bool consist = Properties.Settings.Default.ConsistLineEndings;
            try
            {
                // The setting is set before the window starts and restored afterwards, even if an
                // assert fails.
                Properties.Settings.Default.ConsistLineEndings = true;
                WithEditor((form, ed) =>
                {
                    // The empty untitled tab is taken over by the opened file, so ed is that
                    // file's editor and rec.File is the path.
                    Ui.Call(form, "OpenDoc", path);
                    Record rec = Ui.Current(form);
                    Assert.Equal(path, rec.File);
                    ed.Text = "a\r\nb\r\n";
                    Click(form.lineFeedOnlyUnixToolStripMenuItem);
                    Click(form.uTF16LittleEndianToolStripMenuItem);
                    // Choosing UTF-16 LE sets the record's encoding to Encoding.Unicode and shows
                    // its EncodingName in the status bar.
                    Assert.Same(Encoding.Unicode, rec.Encoding);
                    Assert.Equal("Encoding: " + Encoding.Unicode.EncodingName, form.lblEncode.Text);
                    Click(form.uTF8WithoutBOMToolStripMenuItem);
                    Assert.Empty(rec.Encoding.GetPreamble());
                    Click(form.saveToolStripMenuItem);
                });
                // The saved bytes show both choices: "\n" line ends and UTF-8 without a byte order
                // mark, which is plain ASCII here.
                Assert.Equal(Encoding.ASCII.GetBytes("a\nb\n"), File.ReadAllBytes(path));
            }
            finally
            {
                Properties.Settings.Default.ConsistLineEndings = consist;
            }

            // A file without a byte order mark is read as UTF-8 and saved without one.
            string plain = NewPath("plain.txt");
            File.WriteAllBytes(plain, Encoding.UTF8.GetBytes("café\n"));
            WithEditor((form, ed) =>
            {
                Ui.Call(form, "OpenDoc", plain);
                Assert.Equal("café\n", Ui.Current(form).Editor.Text);
                Ui.Current(form).Editor.AppendText("è");
                Click(form.saveToolStripMenuItem);
            });
            // Both the read "café" and the added "è" come out as UTF-8 bytes, with no byte order
            // mark in front.
            Assert.Equal(Encoding.UTF8.GetBytes("café\nè"), File.ReadAllBytes(plain));
        }

        [Fact]
        public void ExportHtmlColoursCSharpAndRtfKeepsTheWholeText()
        {
            string html = NewPath("x.html");
            string rtf = NewPath("x.rtf");
            string text = "int x = 5; // end";
            WithEditor((form, ed) =>
            {
                // The first Save of a Python document as .cs gives the editor C#'s styles.
                SetLanguage(form, "Python");
                ed.Text = text;
                // The record's File is set to a new .cs path before the first Save.
                string cs = Ui.Current(form).File = NewPath("x.cs");
                Ui.OnDialog(f => SaveAs(f, cs), () => Click(form.saveToolStripMenuItem));
                // SaveAs finds each dialog's name box by the extension of the path it is given,
                // here .html and then .rtf.
                Ui.OnDialog(f => SaveAs(f, html), () => Click(form.exportToHTMLToolStripMenuItem));
                Ui.OnDialog(f => SaveAs(f, rtf), () => Click(form.exportToRTFToolStripMenuItem));
                Click(form.copyHTMLToClipboardToolStripMenuItem);
                Assert.Contains(">int</span>", Clipboard.GetText());
                // Under Mono, SelectAll selects nothing in a text that ends with a line break.
                ed.AppendText("\n");
                Click(form.copyRTFToClipboardToolStripMenuItem);
                Assert.Equal(text, Clipboard.GetText().TrimEnd('\n'));
                // The RTF flavour on the clipboard holds the code as well.
                Assert.Contains("int", (string)Clipboard.GetData(DataFormats.Rtf));
                using (RichTextBox box = new RichTextBox())
                {
                    // Loading the exported file back shows the text survived whole.
                    box.LoadFile(rtf);
                    Assert.Equal(text, box.Text.TrimEnd('\n'));
                }
            });
            string page = File.ReadAllText(html);
            Match keyword = Regex.Match(page, "<span class=\"s(\\d+)\">int</span>");
            Match comment = Regex.Match(page, "<span class=\"s(\\d+)\">// end</span>");
            Assert.True(keyword.Success && comment.Success, page);
            // The keyword and the comment use different style classes, and the keyword's class has
            // a CSS rule with a colour.
            Assert.NotEqual(keyword.Groups[1].Value, comment.Groups[1].Value);
            Assert.Matches("span.s" + keyword.Groups[1].Value + " \\{[^}]*color: #", page);
        }

        [Fact]
        public void AutocompleteShowsAKnownVariable()
        {
            WithEditor((form, ed) =>
            {
                SetLanguage(form, "C#");
                Type(ed, "int counter = 1;");
                // Ui.Pump gives the window time for its pending work before the next input.
                Ui.Pump(300);
                Key(ed, Keys.Enter);
                Ui.Pump(300);
                Type(ed, "cou");
                Assert.Contains(ed.Controls.OfType<ListBox>(), b => b.Visible);
                // The list box appears after "cou", with the declared "counter" selected.
                Assert.Equal("counter", ed.AutoComplete.SelectedText);
                Key(ed, Keys.Enter);
                // Enter accepts the entry and completes the word in the text.
                Assert.EndsWith("counter", ed.Text);
            });
        }

        [Fact]
        public void StatusBarShowsLineColumnSelectionAndInsertMode()
        {
            WithEditor((form, ed) =>
            {
                Put(ed, "ab\r\ncdef", 5, 7);
                Assert.Equal("Line: 2/2", form.lblLine.Text);
                Assert.Equal("Column: 3", form.lblColumn.Text);
                Assert.Equal("Sel: 2", form.lblSel.Text);
                Key(ed, Keys.Insert);
                Assert.Equal("OVR", form.lblMode.Text);
                // Insert toggles OverType, and the mode label follows it.
                Assert.True(ed.OverType);
                Key(ed, Keys.Insert);
                Assert.Equal("INS", form.lblMode.Text);
            });
        }

        #endregion

        #region Rules the jobs rest on

        [Fact]
        public void CrLfCrAndLfEachEndALine()
        {
            WithEditor((form, ed) =>
            {
                ed.Text = "a\r\n\rb\n\nc";
                form.toolJumpTxt.Text = "3";
                form.toolJump.PerformClick();
                Assert.Equal("Line: 3/5", form.lblLine.Text);
                Assert.Equal("Column: 0", form.lblColumn.Text);
                Assert.Equal('b', ed.Text[ed.CurrentPos]);
                form.toolJumpTxt.Text = "6";
                form.toolJump.PerformClick();
                Assert.Contains("Line out of range.", form.txtStatus.Text);
                // Each kept line brings its own ending.
                Click(form.removeEmptyLinesToolStripMenuItem);
                // Each remaining line keeps the ending it had: "\r\n" after a and "\n" after b.
                Assert.Equal("a\r\nb\nc", ed.Text);
            });
        }

        [Fact]
        public void PositionsPastTheTextClamp()
        {
            WithEditor((form, ed) =>
            {
                ed.Text = "ab   \r\n\t\r\n";
                ed.CurrentPos = ed.TextLength;
                // The old caret offset lies past the trimmed text.
                Click(form.stripTrailingSpacesToolStripMenuItem);
                Assert.Equal("ab", ed.Text);
                // Trace: the caret was at 10 and the text shrinks to 2 characters, so the caret is
                // placed at 2 and the column reads 2.
                Assert.Equal(2, ed.CurrentPos);
                Assert.Equal("Column: 2", form.lblColumn.Text);
                // The context menu reads the character after the caret's word, here the end.
                form.contextMenuEditor.Show(ed, new System.Drawing.Point(1, 1));
                form.contextMenuEditor.Close();
                // The caret's old line number lies past the remaining lines.
                ed.Text = "a\r\n\r\n \r\n";
                ed.CurrentPos = ed.TextLength;
                Click(form.removeEmptyLinesToolStripMenuItem);
                Assert.Equal("a\r\n", ed.Text);
                Assert.Equal("Line: 1/2", form.lblLine.Text);
            });
        }

        [Fact]
        public void EditMenuUndoesTheProgramsOwnEdits()
        {
            WithEditor((form, ed) =>
            {
                Record rec = Ui.Current(form);
                string name = rec.TabButton.Text;
                SetLanguage(form, "C#");
                Put(ed, "int x;\n\ty;", 0, 3);
                // Upper case, tabs to spaces and the comment toggle are each undone by a single
                // Undo, in reverse order.
                Click(form.toUpperToolStripMenuItem);
                Click(form.replaceTabsBySpacesToolStripMenuItem);
                ed.CurrentPos = 0;
                Click(form.toggleCommentToolStripMenuItem);
                Assert.Matches("^//.*INT x;\n    y;$", ed.Text);
                Click(form.undoToolStripMenuItem);
                Assert.Equal("INT x;\n    y;", ed.Text);
                Click(form.undoToolStripMenuItem);
                Assert.Equal("INT x;\n\ty;", ed.Text);
                Click(form.undoToolStripMenuItem);
                Assert.Equal("int x;\n\ty;", ed.Text);
                // Setting the text by Put is an undo step of its own, so the third Undo still
                // leaves the tab dirty and the fourth returns to the saved, empty text.
                Assert.EndsWith("*", rec.TabButton.Text);
                Click(form.undoToolStripMenuItem);
                Assert.Equal("", ed.Text);
                Assert.Equal(name, rec.TabButton.Text);
                Click(form.redoToolStripMenuItem);
                // The two Redos bring back the text and then the upper case.
                Click(form.redoToolStripMenuItem);
                Assert.Equal("INT x;\n\ty;", ed.Text);
            });
        }

        [Fact]
        public void SpellingMarksMoveWithTheText()
        {
            WithEditor((form, ed) =>
            {
                ed.Text = "s = \"wrold\";";
                Func<int, string> menuAt = pos =>
                {
                    ed.CurrentPos = pos;
                    form.contextMenuEditor.Show(ed, new System.Drawing.Point(1, 1));
                    form.contextMenuEditor.Close();
                    return string.Join("|", form.contextMenuEditor.Items.OfType<ToolStripItem>().Select(i => i.Text));
                };
                DateTime end = DateTime.Now.AddSeconds(5);
                // Waits up to 5 seconds for indicator 1 at position 6, which lies inside "wrold".
                while (ed.NativeInterface.IndicatorValueAt(1, 6) != 1 && DateTime.Now < end)
                {
                    Ui.Pump(100);
                }
                // The context menu, shown with the caret on the word, offers to ignore it.
                Assert.Contains("Ignore \"wrold\"", menuAt(6));
                // Typed text before the mark moves it; the check has not run again yet.
                ed.CurrentPos = 0;
                Type(ed, "xyz ");
                // Trace: "xyz " adds 4 characters before the word, so it now spans 9-13; position
                // 12 is inside it, and 6 is not.
                Assert.Contains("Ignore \"wrold\"", menuAt(12));
                Assert.DoesNotContain("Ignore", menuAt(6));
                // Deleting inside the word keeps the rest marked.
                ed.CurrentPos = 11;
                Key(ed, Keys.Back);
                // Backspace at 11 removes "r" at 10, leaving "wold" at 9-12, which is still
                // marked.
                Assert.Contains("Ignore \"wold\"", menuAt(11));
            });
        }

        #endregion
    }
}
