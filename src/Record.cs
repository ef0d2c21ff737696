/*
 * Holds the state of one open document (its Scintilla editor, tree node, tab button, path,
 * language and encoding) and performs the file operations on it. Save first applies the optional
 * text cleanups chosen in the application settings, then writes through WriteToLocation, opening a
 * save dialog when there is no existing path. UpdateInfo then refreshes the button and node
 * captions and stores a hash of the text in PreviousState as the clean baseline. Language data
 * comes from the Language nodes of a languages.xml file: setLangFromExt fills the LanguageInfo,
 * and ApplyEditorSettings turns it and the user preferences into editor configuration. Most
 * failures are stored in ErrorMessage, while the XML loads and the encoding check let exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ScintillaNET;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Threading;
using System.Reflection;
using System.Drawing;

namespace EMPU
{
    /*<summary>Contains the tab button, scintilla, treenode, filepath and basic info about the open item</summary>
     */
    public class Record : IDisposable
    {
        /// <summary>
        /// The editor control that owns the document text; every save, hash and settings method
        /// reads or configures this object.
        /// </summary>
        private Scintilla editor;
        /// <summary>
        /// Starts at -1 in the default constructor, meaning no position has been assigned yet.
        /// </summary>
        private int index;
        private bool open;
        private TreeNode node;
        private String fileLocation;
        private String fileType;
        private Button btn;
        /// <summary>
        /// Save only writes when this is false or the file is missing, so edits must set it back to
        /// false for the next Save to reach the disk.
        /// </summary>
        private bool saved;
        /// <summary>
        /// Message of the most recent failure or cancel; successful operations do not clear it,
        /// except SaveAs.
        /// </summary>
        private String errorMessage;
        private Encoding encoding;
        /// <summary>
        /// Hash of the text at the last successful save, taken from CalculateHash inside
        /// UpdateInfo.
        /// </summary>
        private int previousState;
        /// <summary>
        /// Assigned once from GetId in the default constructor, so each record built that way
        /// carries a distinct value.
        /// </summary>
        private readonly int id;
        private LanguageInfo language;
        private bool isCompiling;
        private bool isProjectRecord;
        private List<string> ignoreList;
        public bool shouldSpellCheck;
        /// <summary>
        /// Sorted copy of the autocomplete list made by ApplyEditorSettings; it stays null if
        /// autocompletion was never enabled.
        /// </summary>
        public string[] baseAutoCom;

        /// <summary>
        /// Builds an empty record with its own new editor and node, UTF-8 encoding, a placeholder
        /// language named "None" and a fresh ID.
        /// </summary>
        public Record() : base()
        {
            editor = new Scintilla();
            index = -1;
            open = false;
            node = new TreeNode();
            fileLocation = "";
            saved = false;
            errorMessage = "";
            // Placeholder language until setLangFromExt or the Language setter replaces the
            // details; Save's dialog shows "Text" for the name "None".
            language = new LanguageInfo("None", "none", "", "", "", "", "");
            encoding = Encoding.UTF8;
            isCompiling = false;
            ignoreList = new List<string>();
            shouldSpellCheck = true;
            isProjectRecord = false;
            id = GetId();
        }

        /// <summary>
        /// Stores the caller's existing editor and node objects rather than copies, so later
        /// changes to those controls show up through this record; the other fields get the
        /// defaults of the constructor above.
        /// </summary>
        public Record(ref Scintilla s, int index, bool open, ref TreeNode node, String file) : this()
        {
            editor = s;
            this.index = index;
            this.open = open;
            this.node = node;
            this.fileLocation = file;
        }

        public Scintilla Editor
        {
            get
            {
                return editor;
            }
        }

        public bool IsProjectRecord
        {
            get
            {
                return isProjectRecord;
            }
            set
            {
                isProjectRecord = value;
            }
        }

        public int ID
        {
            get
            {
                return id;
            }
        }

        public bool IsCompiling
        {
            get
            {
                return isCompiling;
            }
            set
            {
                isCompiling = value;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return errorMessage;
            }
        }

        /*<summary>Gets or sets the language used in the attached tab</summary>
         */
        public LanguageInfo Language
        {
            get
            {
                return language;
            }
            set 
            {
                language = value;
            }
        }

        /// <summary>
        /// Used by WriteToLocation when encoding the text, so changing it changes the bytes written
        /// by the next save.
        /// </summary>
        public Encoding Encoding
        {
            get { return encoding; }
            set { encoding = value; }
        }

        /*<summary>Gets the end of line string used by the attached editor</summary>
         */
        public string LineEnding
        {
            get { return editor.EndOfLine.EolString; }
        }

        /*<summary>Returns status of having the file saved or not</summary>
         */
        public bool Saved
        {
            get
            {
                return saved;
            }
            set
            {
                saved = value;
            }
        }

        /*<summary>Changes the scintilla component to a different scintilla object</summary>
         */
        public void setEditor(ref Scintilla s)
        {
            editor = s;
        }

        /*<summary>Returns the treenode object of the record</summary>
         */
        public TreeNode Node
        {
            get
            {
                return node;
            }
        }

        public int PreviousState
        {
            get
            {
                return previousState;
            }
            set
            {
                previousState = value;
            }
        }

        public List<string> IgnoreList
        {
            get
            {
                return ignoreList;
            }
        } 

        /*<summary>Sets the treenode for the record</summary>
         */
        public void setNode(ref TreeNode n)
        {
            node = n;
        }

        /*<summary>Gets the Button component of this record</summary>
         */
        public Button TabButton
        {
            get
            {
                return btn;
            }
        }

        /*<summary>Sets the button component of this record</summary>
         */
        public void setTabButton(ref Button n)
        {
            btn = n;
        }

        /*<summary>Gets or sets the index of any open file</summary>
         */
        public int Index
        {
            get
            {
                return index;
            }
            set
            {
                index = value;
            }
        }

        /*<summary>Gets or sets the isOpen status of any item</summary>
         */
        public bool Open
        {
            get
            {
                return open;
            }
            set
            {
                open = value;
            }
        }

        /*<summary>Gets or sets the filePath of the item and updates the file type</summary>
         */
        public String File
        {
            get
            {
                return fileLocation;
            }
            // Looks up the file type before storing the path, so an exception from reading
            // languages.xml leaves the old path in place.
            set
            {
                fileType = Record.ExtString(Path.GetExtension(value));
                fileLocation = value;
            }
        }

        /*<summary>Saves the current file to fileLocation</summary>
         *<returns>Returns the status of having the file saved or not</returns>
         */
        private bool WriteToLocation()
        {
            bool success = false;

            try
            {
                // The false argument truncates an existing file instead of appending to it.
                using (StreamWriter sw = new StreamWriter(fileLocation, false, encoding))
                {
                    sw.Write(editor.Text);
                }
                success = true;
            }
            catch (Exception e)
            {
                
                errorMessage = e.Message;
            }
            return success;
        }     

        /*<summary>Updates the node and button with the name of the file</summary>
         */
        private void UpdateInfo()
        {
            string f = Path.GetFileName(fileLocation);
            // A record loaded into the tree but never shown has no tab button.
            if (btn != null && btn.Text != f)
            {
                btn.Text = f;
            }

            if (node.Text != f)
            {
                node.Text = f;
            }
            // Resets the clean baseline to the text just saved, so later hash comparisons reflect
            // only edits made after this save.
            previousState = CalculateHash();
        }

        /*<summary>Saves the file with the same fileName</summary>
         *If File dosent exist, It behaves like SaveAs
         *<returns>Boolean status of file saving</returns>
         */
        public bool Save()
        {
            if (Properties.Settings.Default.NewLineEOF)
            {
                // Looks at the last line only; if it holds any text, one end-of-line string in the
                // current mode is appended so the file ends with a line break.
                string s = editor.Lines[editor.Lines.Count - 1].Text;
                if (!string.IsNullOrEmpty(s))
                {
                    editor.AppendText(editor.EndOfLine.EolString);
                }
            }

            if (Properties.Settings.Default.ConsistLineEndings)
            {
                // Rewrites every line ending to the editor's current mode, which
                // ApplyEditorSettings set from the DefaultEOLChar setting.
                editor.EndOfLine.ConvertAllLines(editor.EndOfLine.Mode);
            }

            if (Properties.Settings.Default.StripTrailingSpace)
            {
                // Caret position and first visible line are saved because assigning Text below
                // replaces the whole document.
                int curPos = editor.Caret.Position;
                int topLine = editor.Lines.FirstVisible.Number;

                string out_text = "";
                char[] trimChars = { ' ', '\t', '\r', '\n'};
                string eol = editor.EndOfLine.EolString;
                for (int i = 0; i < editor.Lines.Count; i++)
                {
                    string text = editor.Lines[i].Text;
                    // Every line loses trailing spaces, tabs and line-break characters and gets
                    // exactly one EOL string back. For example, lines "a  ", "b\t" and an empty
                    // last line give "a\r\nb\r\n\r\n" in CRLF mode.
                    out_text = out_text + text.TrimEnd(trimChars) + eol;
                }
                // The final trim removes trailing blank lines and the last line break; for the
                // example above the result is "a\r\nb".
                out_text = out_text.TrimEnd(trimChars);
                editor.Text = out_text;
                editor.Selection.Start = curPos;
                editor.Selection.Length = 0;
                // Scrolls down by the old first visible line number to bring the view back near
                // where it was.
                editor.Scrolling.ScrollBy(0, topLine);
            }

            if (Properties.Settings.Default.ReplaceTabsWSpaces)
            {
                int curPos = editor.Caret.Position;
                string indString = "";
                // Builds a run of IndentWidth spaces; with a width of 4, every tab becomes four
                // spaces wherever it sits in the line.
                for (int i = 0; i < Properties.Settings.Default.IndentWidth; i++)
                {
                    indString += " ";
                }
                editor.Text = editor.Text.Replace("\t", indString);
                editor.Selection.Start = curPos;
                editor.Selection.Length = 0;
            }

            // Nothing is written when the record is already marked saved and its file exists; the
            // method then just returns true.
            if (!saved || !System.IO.File.Exists(fileLocation))
            {
                // An empty path or a path that is not on disk is handled like Save As, by asking
                // the user for a location.
                if (string.IsNullOrWhiteSpace(fileLocation) || !System.IO.File.Exists(fileLocation))
                {
                    SaveFileDialog s = new SaveFileDialog();
                    s.FileName = Path.GetFileName(fileLocation);
                    string langName = language.Name == "None" ? "Text" : language.Name;
                    // Builds a two-entry filter, for example "Python File|*.py|All Files|*.*" when
                    // the language is named Python with extension ".py".
                    s.Filter = langName + " File|*" + language.Extension + "|All Files|*.*";

                    if (s.ShowDialog() == DialogResult.OK)
                    {
                        fileLocation = s.FileName;
                        saved = false;

                        // The language is detected from the chosen extension before writing, so
                        // the record and its editor pick up the new file's language.
                        setLangFromExt();
                        ApplyEditorSettings();

                        if (WriteToLocation())
                        {
                            //Update the Data
                            fileType = ExtString(Path.GetExtension(fileLocation));
                            UpdateInfo();
                            saved = true;
                        }
                    }
                    else
                    {
                        // Cancelling the dialog marks the record unsaved and records "Save
                        // Canceled" so callers can tell a cancel apart from a write error.
                        saved = false;
                        errorMessage = "Save Canceled";
                    }
                }
                else if (WriteToLocation())
                {
                    fileType = ExtString(Path.GetExtension(fileLocation));
                    UpdateInfo();
                    saved = true;
                }
            }
            return saved;
        }

        /*<summary>Saves the file to a different file location</summary>
        *<returns>Boolean status of file saving or canceled</returns>
        */
        public bool SaveAs()
        {
            SaveFileDialog s = new SaveFileDialog();
            s.FileName = Path.GetFileName(fileLocation);
            string langName = language.Name == "None" ? "Text" : language.Name;
            s.Filter = langName + " File|*" + language.Extension + "|All Files|*.*";

            if (s.ShowDialog() == DialogResult.OK)
            {
                fileLocation = s.FileName;
                saved = false;
                if (WriteToLocation())
                {
                    saved = true;
                    errorMessage = "";
                    fileType = ExtString(Path.GetExtension(fileLocation));
                    UpdateInfo();
                }
            }
            else
            {
                errorMessage = "Save Canceled";
            }
            return saved;
        }

        /*<summary>Applys settings from My.Settings to Attached Editor</summary>
         */
        public void ApplyEditorSettings()
        {
            //Setup Basic Settings
            editor.Dock = DockStyle.Fill;
            editor.AllowDrop = true;
            editor.IsBraceMatching = true;
            // The stored caret width is offset by one, so a setting of 0 gives a caret one pixel
            // wide.
            editor.Caret.Width = Properties.Settings.Default.CaretWidth + 1;
            editor.Caret.BlinkRate = Properties.Settings.Default.CaretBlinkRate;
            editor.Indentation.IndentWidth = Properties.Settings.Default.IndentWidth;
            editor.Indentation.TabWidth = Properties.Settings.Default.IndentWidth;
            // An IndentType of 0 means indent with tabs; any other value means spaces.
            editor.Indentation.UseTabs = Properties.Settings.Default.IndentType == 0;
            editor.Folding.IsEnabled = true;

            //Get Folding settings
            switch (Properties.Settings.Default.FoldingType)
            {
                case "Arrow":
                    editor.Folding.MarkerScheme = FoldMarkerScheme.Arrow;
                    break;
                case "Box Tree":
                    editor.Folding.MarkerScheme = FoldMarkerScheme.BoxPlusMinus;
                    break;
                case "Circle Tree":
                    editor.Folding.MarkerScheme = FoldMarkerScheme.CirclePlusMinus;
                    break;
                case "Simple":
                    editor.Folding.MarkerScheme = FoldMarkerScheme.PlusMinus;
                    break;
                case "None":
                    editor.Folding.IsEnabled = false;
                    break;
                // Any unknown FoldingType string falls back to plus/minus markers with folding
                // left enabled.
                default:
                    editor.Folding.MarkerScheme = FoldMarkerScheme.PlusMinus;
                    break;
            }

            //Get LongLine settings
            if (Properties.Settings.Default.LongLineEnabled)
            {
                // A LongLineType of 0 shades the text past the edge column, and any other value
                // draws a vertical line; the colour and column below are set either way.
                editor.LongLines.EdgeMode = (Properties.Settings.Default.LongLineType == 0) ? EdgeMode.Background : EdgeMode.Line;
            }
            else
            {
                editor.LongLines.EdgeMode = EdgeMode.None;
            }
            editor.LongLines.EdgeColor = Properties.Settings.Default.LongLineColor;
            editor.LongLines.EdgeColumn = Properties.Settings.Default.LongLineCol;

            //Get LineNumber Settings
            if (Properties.Settings.Default.LineNumbers)
            {
                int tLines = editor.Lines.Count;
                // Sizes the line-number margin from the digit count of the current line count plus
                // a zoom-based padding. For 250 lines at zoom 0 it is the measured width of "250"
                // plus 5 pixels; the width is not recalculated as lines are added.
                int width = TextRenderer.MeasureText(tLines.ToString(), Properties.Settings.Default.EditorFont).Width + ((editor.Zoom + 1) * 5);
                editor.Margins[0].Width = width;
            }
            else
            {
                editor.Margins[0].Width = 0;
            }

            //Get Current Line Colorization
            if (Properties.Settings.Default.HighlightCurrentLine)
            {
                editor.Caret.HighlightCurrentLine = true;
                editor.Caret.CurrentLineBackgroundColor = Color.CornflowerBlue;
                editor.Caret.CurrentLineBackgroundAlpha = 60;
            }

            //Editor Text Wrapping
            editor.LineWrapping.Mode = Properties.Settings.Default.LineWrapping ? LineWrappingMode.Word : LineWrappingMode.None;

            //Editor Indention Settings
            editor.Indentation.SmartIndentType = Properties.Settings.Default.SmartIndentation ? SmartIndent.CPP : SmartIndent.None;

            //Set Editor Text Color
            editor.ForeColor = Properties.Settings.Default.EditorFontColor;



            //Set EOL Char
            switch (Properties.Settings.Default.DefaultEOLChar)
            {
                case 0:
                    editor.EndOfLine.Mode = EndOfLineMode.Crlf;
                    break;

                case 1:
                    editor.EndOfLine.Mode = EndOfLineMode.CR;
                    break;

                case 2:
                    editor.EndOfLine.Mode = EndOfLineMode.LF;
                    break;

                default:
                    editor.EndOfLine.Mode = EndOfLineMode.Crlf;
                    break;
            }


            //Set Indicators
            editor.Indicators[0].Color = Color.Red;
            editor.Indicators[1].Style = IndicatorStyle.Squiggle;
            editor.Indicators[1].Color = Color.Green;
            editor.Indicators[2].Style = IndicatorStyle.RoundBox;
            editor.Indicators[2].Color = Color.Green;

            //Setup Language Details
            LanguageConfig();

            editor.ConfigurationManager.Configure();
            // Set after Configure so the user's editor font replaces any fonts the language
            // configuration assigned to these styles.
            setFont(Properties.Settings.Default.EditorFont);

            editor.Lexing.Colorize();

            if (Properties.Settings.Default.Autocompletion)
            {
                editor.AutoComplete.AutoHide = true;
                editor.AutoComplete.List.Sort();
                editor.AutoComplete.IsCaseSensitive = false;
                // Snapshot of the sorted list taken after sorting, so baseAutoCom is in the same
                // order as the editor list at this moment.
                baseAutoCom = new string[editor.AutoComplete.List.Count];
                editor.AutoComplete.List.CopyTo(baseAutoCom);
                // When the fill-up characters are exactly ".([" the period is removed, so typing a
                // period no longer accepts the selected completion.
                if (editor.AutoComplete.FillUpCharacters == ".([") { editor.AutoComplete.FillUpCharacters = "(["; }
            }
            else
            {
                // Disabling autocompletion empties the list but leaves any earlier baseAutoCom
                // snapshot in place.
                editor.AutoComplete.List = new List<string>();
            }

            //Give Editor Margins
            editor.Margins[2].Width = 20;
            editor.Margins[4].Type = MarginType.Back;
            editor.Margins[4].Width = 5;
            editor.Styles.LineNumber.BackColor = Color.FromArgb(252, 252, 252);
            editor.Styles.LineNumber.ForeColor = Color.FromArgb(43, 145, 199);
            editor.BorderStyle = BorderStyle.Fixed3D;
        }

        /// <summary>
        /// Assigns one font to the control, the default style and a fixed set of style numbers, so
        /// text in those styles uses the user's chosen font.
        /// </summary>
        private void setFont(Font edFont)
        {
            editor.Font = edFont;
            editor.Styles.Default.Font = edFont;
            editor.Styles[0].Font = edFont;
            editor.Styles[1].Font = edFont;
            editor.Styles[2].Font = edFont;
            editor.Styles[3].Font = edFont;
            editor.Styles[4].Font = edFont;
            editor.Styles[5].Font = edFont;
            editor.Styles[6].Font = edFont;
            editor.Styles[7].Font = edFont;
            editor.Styles[8].Font = edFont;
            editor.Styles[9].Font = edFont;
            editor.Styles[10].Font = edFont;
            editor.Styles[11].Font = edFont;
            editor.Styles[12].Font = edFont;
            editor.Styles[14].Font = edFont;
            editor.Styles[15].Font = edFont;
            editor.Styles[16].Font = edFont;
            editor.Styles[19].Font = edFont;
            editor.Styles[32].Font = edFont;
            editor.Styles[33].Font = edFont;
            editor.Styles[35].Font = edFont;
            editor.Styles[34].Font = edFont;
            editor.Styles[38].Font = edFont;
            editor.Styles[36].Font = edFont;
            editor.Styles[32].Font = edFont;
            editor.Styles[37].Font = edFont;
            editor.Styles[39].Font = edFont;
            editor.Styles[127].Font = edFont;
        }

        /*<summary>Sets up Language configuration from the language config file</summary>
                 */
        private void LanguageConfig()
        {
            try
            {
                string custLoc = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config", language.Config + ".xml");
                if (System.IO.File.Exists(custLoc))
                {
                    editor.ConfigurationManager.CustomLocation = custLoc;
                }
                editor.ConfigurationManager.Language = language.Config;
                
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
            
        }

        /*<summary>Gets the language of the file from its extension</summary>
         */
        public void setLangFromExt()
        {
            string ext = Path.GetExtension(fileLocation);
            string xmlLoc = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EMPU", "config", "languages.xml");
            if (!string.IsNullOrWhiteSpace(ext))
            {
                XmlDocument x = new XmlDocument();
                x.Load(xmlLoc);
                XmlNodeList langNodes = x.SelectNodes("//Language");
                foreach (XmlNode n in langNodes)
                {
                    string[] extensions = n.Attributes["Extensions"].Value.Split(';');
                    // An exact, case-sensitive comparison against each listed entry: ".cs" matches
                    // an Extensions value of ".cs;.csx" but ".CS" does not.
                    if (extensions.Contains(ext))
                    {
                        language = new LanguageInfo();
                        language.Build = n.Attributes["Build"].Value;
                        language.Compile = n.Attributes["Compile"].Value;
                        language.Config = n.Attributes["Config"].Value;
                        language.Execute = n.Attributes["Execute"].Value;
                        language.Extension = n.Attributes["Extensions"].Value;
                        language.Name = n.Attributes["Name"].Value;
                        language.Type = n.Attributes["Type"].Value;
                        language.RegEx = n.Attributes["RegEx"].Value;
                        // The tree icon key is the language name, so the tree's image list must
                        // contain a key with that name for an icon to show.
                        node.ImageKey = language.Name;
                        node.SelectedImageKey = language.Name;
                        break;
                    }
                }
            }
            else
            {
                // A path with no extension is treated as plain text, which also gives the save
                // dialog a "*.txt" filter.
                language = new LanguageInfo("None", "none", "", "", "", "", "");
                language.Extension = ".txt";
            }
        }

        /*<summary>Changes the filename
         * <para>Changes everything only if file exists</para><para>Otherwise only the variable</para></summary>
         * <param name="file">The new filename for the current record</param>
         */
        public void UpdateFileName(string file)
        {
            try
            {
                if (System.IO.File.Exists(fileLocation))
                {
                    string newLoc = Path.Combine(Path.GetDirectoryName(fileLocation), file);
                    if (!System.IO.File.Exists(newLoc))
                    {
                        System.IO.File.Move(fileLocation, newLoc);
                    }
                    else
                    {
                        // On a name clash the number is raised until a free name is found: if
                        // "notes.txt" is taken, "notes(2).txt" is tried, then "notes(3).txt", and
                        // so on.
                        int count = 2;
                        string name = Path.GetFileNameWithoutExtension(newLoc);
                        string path = newLoc.Replace(Path.GetFileName(newLoc), "");
                        string extension = Path.GetExtension(newLoc);
                        while (System.IO.File.Exists(path + name + "(" + count + ")" + extension))
                        {
                            count++;
                        }
                        newLoc = path + name + "(" + count + ")" + extension;
                        System.IO.File.Move(fileLocation, newLoc);
                        // The name actually used is written back into file so the button, node and
                        // type below show the numbered name.
                        file = Path.GetFileName(newLoc);
                    }
                    fileLocation = newLoc;
                }
                else
                {
                    fileLocation = file;
                }
                fileType = Record.ExtString(Path.GetExtension(file));
                btn.Text = file;
                node.Text = file;
            }
            catch (Exception e)
            {
                errorMessage = e.Message;
            }
        }

        /*<summary>Converts from the file extension to the description stored in Languages.xml</summary>
         * <param name="ext">The file extension</param>
         * <returns>The file type as described in Languages.xml file</returns>
         */
        public static string ExtString(String ext)
        {
            string type = "";
            /*Find extension in languages.xml and return the up to date version*/

            string filePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "config", "languages.xml");

            XmlDocument x = new XmlDocument();
            x.Load(filePath);
            XmlNodeList langNodes = x.SelectNodes("//Language");
            foreach (XmlNode n in langNodes)
            {
                if (n.Attributes["Extensions"].Value.Split(';').Contains(ext))
                {
                    type = n.Attributes["Name"].Value;
                    break;
                }
            }

            return type;
        }

        /*<summary>Gets the unique identified from the Threading class</summary>
         * <returns>A unique identifier for the tab</returns>
         */
        public static int GetId()
        {
            return Interlocked.Increment(ref objID);
        }

        //Checks if a file is unicode or not
        /*<summary>Sets the Editor and Record's file encoding</summary>
         * <param name="file">File to get encoding from</param>
         *<param name="defEnc">The default encoding of the file</param>
         */
        public void SetFileEncoding(string file, Encoding defEnc)
        {
            FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (stream.CanSeek)
            {
                byte[] bom = new byte[4];
                // Bytes not filled by a short file stay zero from the new array, so an empty file
                // reads as four zeros and takes the branch for files without a mark.
                stream.Read(bom, 0, 4);

                // Analyze the BOM
                if (bom[0] == 0xef && bom[1] == 0xbb && bom[2] == 0xbf)
                {
                    encoding = Encoding.UTF8;
                    editor.Encoding = Encoding.UTF8;
                }
                else if (bom[0] == 0xff && bom[1] == 0xfe)
                {
                    encoding = Encoding.Unicode; //UTF-16LE
                    editor.Encoding = Encoding.Unicode;
                }
                else if (bom[0] == 0xfe && bom[1] == 0xff)
                {
                    encoding = Encoding.BigEndianUnicode; //UTF-16BE
                    // For this mark the editor gets a raw code page through the native interface
                    // instead of an Encoding object.
                    editor.NativeInterface.SetCodePage(1201);
                }
                else if (bom[0] == 0 && bom[1] == 0 && bom[2] == 0xfe && bom[3] == 0xff)
                {
                    encoding = new UTF32Encoding(true, true); //UTF-32BE
                    editor.NativeInterface.SetCodePage(12001);
                }
                else
                {
                    // No mark: read as UTF-8 (plain ASCII reads the same) and written back
                    // without a mark.
                    encoding = new UTF8Encoding(false);
                    editor.Encoding = Encoding.UTF8;
                }
            }
            else
            {
                encoding = defEnc;
                editor.NativeInterface.SetCodePage(defEnc.CodePage);
            }
            stream.Close();
            stream.Dispose();
        }

        /*<summary>Calculates a hash for the editor's text</summary>
         * <returns>An MD5 Digested hash for the editors contents</returns>
         */
        public int CalculateHash()
        {
            byte[] data = Encoding.UTF8.GetBytes(editor.Text);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hash = md5.ComputeHash(data);
            return BitConverter.ToInt32(hash, 0);
        }

        /*<summary>Disposes the scintilla and button</summary>
         */
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the editor and the tab button (a record never opened in a tab has none); the
        /// disposing flag is not checked, so both are disposed on every call.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            editor.Dispose();
            if (btn != null)
                btn.Dispose();
        }

        /// <summary>
        /// Counter behind GetId; it is static, so IDs are unique across all records, not per
        /// instance.
        /// </summary>
        private static int objID = int.MinValue;
    }
}
