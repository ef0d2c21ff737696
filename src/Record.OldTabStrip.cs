/*
 * Record ties one Scintilla editor to the file it edits, its tree node and its tool button, and
 * tracks the language, encoding, save state and last error for that file. Save first applies the
 * clean-ups enabled in the user settings to the editor text, then either writes to the known path
 * or asks for one with a SaveFileDialog. WriteToLocation does the actual write and records any
 * exception message in ErrorMessage instead of throwing, as do LanguageConfig and UpdateFileName.
 * Language data comes from languages.xml: setLangFromExt fills the LanguageInfo and node icons,
 * and ExtString maps an extension to a language name. ApplyEditorSettings pushes the settings into
 * the editor, calling LanguageConfig before ConfigurationManager.Configure and setFont before
 * Colorize.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.IO;

namespace EMPU
{
    public class Record
    {
        private ScintillaNET.Scintilla editor;
        /// <summary>
        /// Position of this record in the caller's collection; -1 until a caller assigns one.
        /// </summary>
        private int index;
        private bool open;
        private TreeNode node;
        private string fileLocation;
        private string fileType;
        private ToolStripSplitButton btn;
        private bool saved;
        /// <summary>
        /// Holds the message of the most recent failure; nothing in this class resets it to empty
        /// after a later success, so it can be stale.
        /// </summary>
        private string errorMessage;
        private Encoding encoding;
        /// <summary>
        /// Text as of the last successful Save that went through a write; SaveAs does not update
        /// it.
        /// </summary>
        private string previousState;
        private int id;
        private volatile List<String> previousSave;
        private volatile int[] version;
        /// <summary>
        /// Shared counter for all records; starting at Int32.MinValue gives the first record the ID
        /// Int32.MinValue + 1.
        /// </summary>
        private static int objID = Int32.MinValue;
        private LanguageInfo language;
        private bool isCompiling;
        private bool isProjectRecord = false;

        public Record()
        {
            this.editor = new ScintillaNET.Scintilla();
            this.index = -1;
            this.open = false;
            this.node = new TreeNode();
            this.fileLocation = "";
            this.saved = false;
            this.errorMessage = "";
            // Placeholder language until setLangFromExt or the Language setter replaces its
            // values.
            this.language = new LanguageInfo("None", "none", "", "", "", "", "");
            this.encoding = Encoding.UTF8;
            this.isCompiling = false;
            this.previousState = "";
            this.previousSave = new List<string>();
            this.version = new int[] { 1, 0, 0, 0 };
            this.isProjectRecord = false;
            // The ID is taken once per instance, so the chained constructor below still gets
            // exactly one ID.
            this.id = GetId();
        }

        /// <summary>
        /// Chains to the default constructor so every field gets its default and an ID before the
        /// given editor, node and path are stored. The path goes straight into the field, so
        /// fileType is not computed here.
        /// </summary>
        public Record(ref ScintillaNET.Scintilla s, int index, bool open, ref TreeNode node, string file) : this()
        {
            this.editor = s;
            this.index = index;
            this.open = open;
            this.node = node;
            this.fileLocation = file;
        }
        
        #region Getters/Setters
        public ScintillaNET.Scintilla Editor { get { return this.editor; } }
        public bool IsProjectRecord
        {
            get { return this.isProjectRecord; }
            set { this.isProjectRecord = value; }
        }
        public int ID
        {
            get { return this.id ; }
        }
        
        public bool IsCompiling
        {
            get { return this.isCompiling; }
            set { this.isCompiling = value; }
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
        }

        public LanguageInfo Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        public Encoding Encoding
        {
            get { return this.encoding; }
            set { this.encoding = value; }
        }

        public int[] Version
        {
            get { return version; }
        }

        public bool Saved
        {
            get { return this.saved; }
            set { this.saved = value; }
        }

        public void setEditor(ref ScintillaNET.Scintilla s)
        {
            this.editor = s;
        }

        public TreeNode Node
        {
            get { return this.node; }
        }

        public string PreviousState
        {
            get { return this.previousState; }
            set { this.previousState = value; }
        }
        public void setNode(ref TreeNode n)
        {
            this.node = n;
        }


        public ToolStripSplitButton ToolButton
        {
            get { return this.btn; }
        }

        public void setToolButton(ref ToolStripSplitButton n)
        {
            this.btn = n;
        }

        public int Index
        {
            get { return this.index; }
            set { this.index = value; }
        }

        public bool Open
        {
            get { return this.open; }
            set { this.open = value; }
        }

        /// <summary>
        /// Setting a path also recomputes fileType through ExtString, which reads languages.xml on
        /// every assignment.
        /// </summary>
        public string File
        {
            get { return this.fileLocation; }
            set
            {
                // fileType is computed first, so if ExtString throws, fileLocation keeps its old
                // value.
                this.fileType = ExtString(Path.GetExtension(value));

                this.fileLocation = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Overwrites the whole file at fileLocation with the editor text in the record's encoding.
        /// Returns false and stores the exception message when anything fails, for example a
        /// missing folder or a denied write.
        /// </summary>
        private bool WriteToLocation()
        {
            bool result = false;
            try
            {
                using (StreamWriter sw = new StreamWriter(this.fileLocation, false, this.encoding))
                {
                    sw.Write(this.editor.Text);
                }

                result = true;

            }
            catch (Exception Ex)
            {
                this.errorMessage = Ex.Message;
            }
            return result;
        }
        
        /// <summary>
        /// Requires btn to have been set through setToolButton; the button only gets the file name,
        /// not the full path.
        /// </summary>
        private void UpdateInfo()
        {
            string newName = Path.GetFileName(this.fileLocation);
            if (this.btn.Text != newName)
            {
                this.btn.Text = newName;
            }
        }

        /// <summary>
        /// Returns the saved flag. When the record is already marked saved and the file exists,
        /// nothing is written and true comes back, so callers must set Saved to false after an edit
        /// for a later Save to write.
        /// </summary>
        public bool Save()
        {
            if (Properties.Settings.Default.NewLineEOF)
            {
                // Appends one line break only when the last line has text; a document that already
                // ends in a line break has an empty last line and is left alone.
                string lastLineText = editor.Lines[editor.Lines.Count - 1].Text;
                if (!String.IsNullOrEmpty(lastLineText))
                {
                    editor.AppendText(editor.EndOfLine.EolString);
                }
            }

            if (Properties.Settings.Default.ConsistLineEndings)
            {
                // Rewrites every line ending to the editor's current mode, which
                // ApplyEditorSettings sets from DefaultEOLChar.
                editor.EndOfLine.ConvertAllLines(editor.EndOfLine.Mode);
            }

            if (Properties.Settings.Default.StripTrailingSpace)
            {
                // Replacing Text moves the caret, so its offset is kept and restored below as an
                // empty selection.
                int caretPos = editor.Caret.Position;
                string text = "";
                char[] trim = new char[] { ' ', '\t', '\r', '\n'};
                string eol = editor.EndOfLine.EolString;

                for (int i = 0; i < editor.Lines.Count; i++ )
                {
                    string lineText = editor.Lines[i].Text;
                    
                    // Example: lines "a  ", "b\t" and "" build "a"+eol+"b"+eol+eol, and the
                    // TrimEnd below cuts that to "a"+eol+"b".
                    text += lineText.TrimEnd(trim) + eol;
                }
                text = text.TrimEnd(trim);

                editor.Text = text;
                editor.Selection.Start = caretPos;
                editor.Selection.Length = 0;
            }
            
            if (Properties.Settings.Default.ReplaceTabsWSpaces)
            {

                int caretPos = editor.Caret.Position;
                
                string spaces = "";
                // Builds a run of IndentWidth spaces; with width 4, "\tx" becomes "    x". Every
                // tab is replaced, not only tabs used for indentation.
                for (int i = 0; i < Properties.Settings.Default.IndentWidth; i++)
                {
                    spaces += " ";
                }
                    editor.Text = editor.Text.Replace("\t", spaces);
                editor.Selection.Start = caretPos;
                editor.Selection.Length = 0;

            }

            if (!this.saved || !System.IO.File.Exists(this.fileLocation))
            {
                // No path yet, or the file at it is gone, so the user picks a location; otherwise
                // the branch below writes to the existing path.
                if (String.IsNullOrWhiteSpace(this.fileLocation) || !System.IO.File.Exists(this.fileLocation))
                {
                    SaveFileDialog SD = new SaveFileDialog();
                    SD.FileName = Path.GetFileName(this.fileLocation);
                    if (SD.ShowDialog() == DialogResult.OK)
                    {
                        this.fileLocation = SD.FileName;
                        // Cleared before writing so that a failed write leaves the record unsaved
                        // and Save returns false.
                        this.saved = false;
                        
                        // The language is chosen from the new extension before writing, so the
                        // node icon matches the chosen file.
                        setLangFromExt();
                        if (WriteToLocation())
                        {
                            this.fileType = ExtString(Path.GetExtension(this.fileLocation));
                            UpdateInfo();

                            // Only texts under 1,000,000,000 characters are copied into
                            // previousState.
                            if (this.editor.Text.Length < 1000000000)
                            {
                                this.previousState = this.editor.Text;
                                
                            }

                            this.saved = true;
                        }
                    }
                    else
                    {
                        // On cancel the saved flag is left as it was and only the message is
                        // recorded.
                        this.errorMessage = "Save Canceled";
                    }
                    

                }
                else
                {
                    if (WriteToLocation())
                    {
                        this.fileType = ExtString(Path.GetExtension(this.fileLocation));
                        UpdateInfo();

                        if (this.editor.Text.Length < 1000000000)
                        {
                            this.previousState = this.editor.Text;

                        }

                        this.saved = true;
                    }
                }
                
                
            }
            return this.saved;
        }

        /// <summary>
        /// Always shows the dialog, even when a path exists. It skips the clean-ups, setLangFromExt
        /// and previousState that Save handles, and on cancel returns the current saved value
        /// unchanged.
        /// </summary>
        public bool SaveAs()
        {
            SaveFileDialog SD = new SaveFileDialog();

            SD.FileName = Path.GetFileName(this.fileLocation);
            if (SD.ShowDialog() == DialogResult.OK)
            {
                this.fileLocation = SD.FileName;
                this.saved = false;
                if (WriteToLocation())
                {

                    this.saved = true;

                    this.fileType = ExtString(Path.GetExtension(this.fileLocation));
                    UpdateInfo();
                }
                else
                {
                    this.errorMessage = "Save Canceled";
                }
            }

            return this.saved;
        }
        
        /// <summary>
        /// Applies the user settings to the editor; call it after the language is set, since
        /// LanguageConfig reads the current LanguageInfo.
        /// </summary>
        public void ApplyEditorSettings()
        {
            this.editor.Dock = DockStyle.Fill;
            this.editor.AllowDrop = true;
            this.editor.IsBraceMatching = true;
            // The stored width is raised by one, so a setting of 1 gives a 2-pixel caret.
            this.editor.Caret.Width = Properties.Settings.Default.CaretWidth + 1;
            this.editor.Caret.BlinkRate = Properties.Settings.Default.CaretBlinkRate;
            this.editor.Indentation.IndentWidth = Properties.Settings.Default.IndentWidth;
            // IndentType 0 means tabs; any other value means spaces of IndentWidth.
            this.editor.Indentation.UseTabs = Properties.Settings.Default.IndentType == 0;
            this.editor.Folding.IsEnabled = true;

            // Names match the folding choices offered in Preferences; an unknown name falls back
            // to the plus/minus scheme, and "None" turns off the folding enabled just above.
            switch (Properties.Settings.Default.FoldingType)
            {
                case "Arrow":
                    this.editor.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.Arrow;
                    break;
                case "Box Tree":
                    this.editor.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.BoxPlusMinus;
                    break;
                case "Circle Tree":
                    this.editor.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.CirclePlusMinus;
                    break;
                case "Simple":
                    this.editor.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.PlusMinus;
                    break;
                case "None":
                    this.editor.Folding.IsEnabled = false;
                    break;
                default:
                    this.editor.Folding.MarkerScheme = ScintillaNET.FoldMarkerScheme.PlusMinus;
                    break;
            }

            if (Properties.Settings.Default.LongLineEnabled)
            {
                // LongLineType 0 shades the text past the edge column; any other value draws a
                // line there.
                this.editor.LongLines.EdgeMode = Properties.Settings.Default.LongLineType == 0 ? ScintillaNET.EdgeMode.Background : ScintillaNET.EdgeMode.Line;
            } else
            {
                this.editor.LongLines.EdgeMode = ScintillaNET.EdgeMode.None;
            } 
            this.editor.LongLines.EdgeColor = Properties.Settings.Default.LongLineColor;
            this.editor.LongLines.EdgeColumn = Properties.Settings.Default.LongLineCol;
            
            if (Properties.Settings.Default.LineNumbers)
            {
                int lineCount = editor.Lines.Count;
                // Width is the measured width of the line count text plus (Zoom + 1) * 5; at zoom
                // 0 a 250-line file gets the width of "250" plus 5 pixels.
                int width = TextRenderer.MeasureText(lineCount.ToString(), this.editor.Font).Width + ((editor.Zoom + 1) * 5);
                this.editor.Margins[0].Width = width;
                } else {
                this.editor.Margins[0].Width = 0;
                }

            if (Properties.Settings.Default.HighlightCurrentLine)
            {
                this.editor.Caret.HighlightCurrentLine = true;
                this.editor.Caret.CurrentLineBackgroundColor = Color.CornflowerBlue;
                this.editor.Caret.CurrentLineBackgroundAlpha = 60;
            }

            this.editor.LineWrapping.Mode = (Properties.Settings.Default.LineWrapping ? ScintillaNET.LineWrappingMode.Word : ScintillaNET.LineWrappingMode.None);
            this.editor.Indentation.SmartIndentType = (Properties.Settings.Default.SmartIndentation ? ScintillaNET.SmartIndent.CPP : ScintillaNET.SmartIndent.None);

            this.editor.ForeColor = Properties.Settings.Default.EditorFontColor;
            
            // 0 is CRLF, 1 is CR, 2 is LF, matching the order of the line-ending choices in
            // Preferences; any other value falls back to CRLF.
            switch (Properties.Settings.Default.DefaultEOLChar)
            {
                case 0:
                    this.editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.CrLf;
                    break;
                case 1:
                    this.editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.Cr;
                    break;
                case 2:
                    this.editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.Lf;
                    break;
                default:
                    this.editor.EndOfLine.Mode = ScintillaNET.EndOfLineMode.CrLf;
                    break;
            }
            // Sets the configuration location and language, which Configure on the next line
            // reads.
            LanguageConfig();

            this.editor.ConfigurationManager.Configure();
            
            
            // Applied after Configure, so the chosen font replaces any font the configuration set
            // on these styles, and Colorize then restyles the text.
            setFont(Properties.Settings.Default.EditorFont);
            this.editor.Lexing.Colorize();

            if (Properties.Settings.Default.Autocompletion)
            {
                this.editor.AutoComplete.AutoHide = true;
                this.editor.AutoComplete.List.Sort();
                this.editor.AutoComplete.IsCaseSensitive = false;
            }
            else
            {
                // With autocompletion off, the word list is replaced by an empty one.
                this.editor.AutoComplete.List = new List<string>();
            }
            this.editor.Margins[2].Width = 20;

            this.editor.Margins[4].Type = ScintillaNET.MarginType.Back;
            this.editor.Margins[4].Width = 5;

            this.editor.Styles.LineNumber.BackColor = Color.FromArgb(252, 252, 252);
            this.editor.Styles.LineNumber.ForeColor = Color.FromArgb(43, 145, 199);

            this.editor.BorderStyle = BorderStyle.Fixed3D;
            
        }

        /// <summary>
        /// Gives the default style and each listed style index the same font; styles not listed
        /// keep whatever font they already had.
        /// </summary>
        private void setFont(Font edFont) {
            this.editor.Font = edFont;
            this.editor.Styles.Default.Font = edFont;
            this.editor.Styles[0].Font = edFont;
            this.editor.Styles[1].Font = edFont;
            this.editor.Styles[2].Font = edFont;
            this.editor.Styles[3].Font = edFont;
            this.editor.Styles[4].Font = edFont;
            this.editor.Styles[5].Font = edFont;
            this.editor.Styles[6].Font = edFont;
            this.editor.Styles[7].Font = edFont;
            this.editor.Styles[8].Font = edFont;
            this.editor.Styles[9].Font = edFont;
            this.editor.Styles[10].Font = edFont;
            this.editor.Styles[11].Font = edFont;
            this.editor.Styles[12].Font = edFont;
            this.editor.Styles[14].Font = edFont;
            this.editor.Styles[15].Font = edFont;
            this.editor.Styles[16].Font = edFont;
            this.editor.Styles[19].Font = edFont;
            this.editor.Styles[32].Font = edFont;
            this.editor.Styles[33].Font = edFont;
            this.editor.Styles[35].Font = edFont;
            this.editor.Styles[34].Font = edFont;
            this.editor.Styles[38].Font = edFont;
            this.editor.Styles[36].Font = edFont;
            this.editor.Styles[32].Font = edFont;
            this.editor.Styles[37].Font = edFont;
            this.editor.Styles[39].Font = edFont;
            this.editor.Styles[127].Font = edFont;
        }

        /// <summary>
        /// Uses config\&lt;Config&gt;.xml, relative to the working directory, as a custom location
        /// only when that file exists; the language name is set either way, and any exception is
        /// recorded rather than thrown.
        /// </summary>
        private void LanguageConfig()
        {
            try
            {
                String conFile = @"config\" + language.Config + ".xml";
                if (System.IO.File.Exists(conFile))
                {

                    this.editor.ConfigurationManager.CustomLocation = conFile;

                }
                this.editor.ConfigurationManager.Language = this.language.Config;
            }
            catch (Exception Ex)
            {
                this.errorMessage = Ex.Message;
            }
        }

        /// <summary>
        /// Matches the extension, including its dot and case-sensitively, against each Language
        /// element's ';'-separated Extensions list, and copies the first match into the current
        /// LanguageInfo object. Example: "main.c" gives ".c", which matches a list of ".c;.h". With
        /// no match the language is left unchanged; a missing attribute or file throws, since
        /// nothing here catches.
        /// </summary>
        public void setLangFromExt()
        {
            string ext = Path.GetExtension(this.fileLocation);
            
            string app = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EMPU\config\languages.xml";
            if (!string.IsNullOrWhiteSpace(ext))
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(app);
                XmlNodeList nodeList = doc.SelectNodes("//Language");

                foreach (XmlNode langNode in nodeList)
                {
                    String[] values = langNode.Attributes["Extensions"].Value.Split(';');

                    // The first matching element wins, so the order in languages.xml decides
                    // between languages that share an extension.
                    if (values.Contains(ext))
                    {
                        this.language.Build = langNode.Attributes["Build"].Value;
                        this.language.Compile = langNode.Attributes["Compile"].Value;
                        this.language.Config = langNode.Attributes["Config"].Value;
                        this.language.Execute = langNode.Attributes["Execute"].Value;
                        this.language.Extension = langNode.Attributes["Extensions"].Value;
                        this.language.Name = langNode.Attributes["Name"].Value;
                        this.language.Type = langNode.Attributes["Type"].Value;
                        this.language.RegEx = langNode.Attributes["RegEx"].Value;
                        this.node.ImageKey = this.language.Name;
                        this.node.SelectedImageKey = this.language.Name;
                        break;
                    }
                }
            }
            else
            {
                // A path without an extension only resets the name and extension; the other
                // language fields keep their previous values.
                this.language.Name = "None";
                this.language.Extension = ".txt";
            }
        }

        /// <summary>
        /// Takes a bare file name. When the current file exists it is moved within its own folder,
        /// so "C:\src\a.c" with "b.c" becomes "C:\src\b.c"; otherwise the path simply becomes the
        /// name. If Move throws, the path and button stay unchanged and the message is recorded.
        /// </summary>
        public void UpdateFileName(string file)
        {
            try
            {

                if (System.IO.File.Exists(this.fileLocation))
                {

                    string newFileLocation = Path.GetDirectoryName(this.fileLocation) + "\\" + file;
                    System.IO.File.Move(this.fileLocation, newFileLocation);
                    this.fileLocation = newFileLocation;
                } else
                {
                    this.fileLocation = file;
                }
                
                this.fileType = ExtString(Path.GetExtension(file));
                btn.Text = file;
                  } catch (Exception Ex) {
                    this.errorMessage = Ex.Message;
                }

        }

        /// <summary>
        /// Returns the Name of the first language whose Extensions list contains ext exactly, or an
        /// empty string when none does. It reads config\languages.xml from the working directory on
        /// each call.
        /// </summary>
        public static string ExtString(string ext)
        {
            string result = "";
           
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load("config\\languages.xml");
            XmlNodeList nodeList = doc.SelectNodes("//Language");
            foreach (XmlNode langNode in nodeList)
            {
                
                if (langNode.Attributes["Extensions"].Value.Split(';').Contains(ext))
                {
                    result = langNode.Attributes["Name"].Value;

                    break;
                }
            }
            
            return result;
        }

        /// <summary>
        /// Interlocked.Increment makes concurrent constructions get distinct IDs; after 2^32
        /// records the counter wraps around.
        /// </summary>
        public static int GetId()
        {
            return Interlocked.Increment(ref objID);
        }
        #endregion
    }
}
