/*
 * Holds the main editor window's shared state and runs its start-up and shut-down. The constructor
 * keeps a command-line path only if that file exists, and it points the working directory at the
 * executable's folder. Load prepares the per-user config folder and error log, starts language
 * loading on a worker thread, and builds the tree with its Documents root. It then applies saved
 * settings, restores the previous session's files and project, and opens the command-line file.
 * FormClosing offers to save unsaved work, then writes window placement, recent files and
 * open-file lists back to the settings that Load reads next time.
 */
#region Using Directives

using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

using ScintillaNET;

#endregion

namespace EMPU
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Compared with the SwapMainLayout setting in ApplySettings. SwitchLayout is called only
        /// when the two differ, so this flag stands for the layout currently on screen.
        /// </summary>
        private bool layoutSwitched = false;
        /// <summary>
        /// The record whose editor is active. Load focuses its editor at the end when it is not
        /// null, and the closing handler refreshes the stats display from it after each successful
        /// save.
        /// </summary>
        private Record currentRecord;
        private Color darkFont = Color.FromArgb(20, 20, 20);
        private ImageList treeImages = new ImageList();
        /// <summary>
        /// Holds every record, keyed by its ID. The same ID is stored in the Tag of the record's
        /// tree node, tab button and editor, so handlers find the record behind a UI element with
        /// Records[(int)Tag].
        /// </summary>
        private Dictionary<int, Record> Records = new Dictionary<int, Record>();
        /// <summary>
        /// Appended to status messages so each one ends its own line.
        /// </summary>
        private string nl = Environment.NewLine;
        private Color ErrorColor = Color.Red;
        private Color SuccessColor = Color.Green;
        private bool isCompiling = false;
        /// <summary>
        /// Language definitions. cmd_FormClosing replaces an entry in place when its Name matches
        /// an edited language.
        /// </summary>
        private List<LanguageInfo> FileTypes = new List<LanguageInfo>();
        public ProjectManager ProMan;
        /// <summary>
        /// OpenDragDoc clears this while it loads a file's text and sets it back to true at its
        /// end, so text changes made during loading can be told apart from user edits.
        /// </summary>
        private bool throwTextChanged = true;
        /// <summary>
        /// Set from the DefaultEncoding setting index in ApplySettings. OpenDragDoc falls back to
        /// it when the file stream cannot seek.
        /// </summary>
        public Encoding DefaultEncoding;
        /// <summary>
        /// Set from the NewDocEnc setting index in ApplySettings, using the same index-to-encoding
        /// mapping as DefaultEncoding.
        /// </summary>
        public Encoding DefaultNewEncoding;
        /// <summary>
        /// Stays empty unless the constructor received the path of an existing file. Load opens
        /// that file after restoring the session.
        /// </summary>
        private string paramDoc = "";
        /// <summary>
        /// Per-user roaming config folder. Load creates it and copies the bundled languages.xml
        /// into it on first run.
        /// </summary>
        private string empuRoamDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EMPU\config";
        /// <summary>
        /// A single Settings dialog reused for the form's lifetime. Load subscribes to its
        /// FormClosing and gives it a reference back to this form.
        /// </summary>
        private Settings SetDialog = new Settings();
        /// <summary>
        /// After ApplySettings runs, this is the same collection object as the RecentFiles setting.
        /// FormClosing assigns it back before saving.
        /// </summary>
        public StringCollection recentFiles = new StringCollection();

        #region Designer Fields

        private IContainer components;
        private SplitContainer splitContainerMain;
        private SplitContainer splitContainerVert;
        private TabControl tabControlStat;
        private TabPage tabPageStatus;
        private TabPage tabPageCompiler;
        private MenuStrip menuStrip;
        private ToolStrip toolStrip;
        private TabPage tabPageNotes;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem projectToolStripMenuItem;
        private ToolStripMenuItem documentToolStripMenuItem;
        private ToolStripMenuItem buildToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripButton toolSave;
        private ToolStripButton toolSaveAll;
        private ToolStripButton toolNewProj;
        private ToolStripButton toolNewDoc;
        private ToolStripButton toolOpenFile;
        private ToolStripButton toolUndo;
        private ToolStripButton toolRedo;
        private SplitContainer splitContainerProject;
        private Label lblProjectTitle;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolCompile;
        private ToolStripButton toolBuildSol;
        private Panel panelMain;
        private TreeView treeProject;
        private ToolStripMenuItem switchLayoutToolStripMenuItem;
        private ContextMenuStrip menuNodes;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem openLocationToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem removeToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStrip toolStripTabs;
        private RichTextBox txtStatus;
        private TextBox txtNotes;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStrip toolStripStats;
        private ToolStripLabel lblEncode;
        private ToolStripLabel lblFType;
        private ToolStripLabel lblMode;
        private ToolStripLabel lblSel;
        private ToolStripLabel lblColumn;
        private ToolStripLabel lblLine;
        private ToolStripMenuItem newToolStripMenuItem;
        private ToolStripMenuItem documentToolStripMenuItem1;
        private ToolStripMenuItem projectToolStripMenuItem1;
        private ToolStripMenuItem openToolStripMenuItem1;
        private ToolStripMenuItem documentToolStripMenuItem2;
        private ToolStripMenuItem projectToolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripMenuItem saveAsToolStripMenuItem;
        private ToolStripMenuItem saveAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem4;
        private ToolStripMenuItem pageSetupToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem5;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem undoToolStripMenuItem;
        private ToolStripMenuItem redoToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem cutToolStripMenuItem1;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem pasteToolStripMenuItem;
        private ToolStripMenuItem deleteToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem7;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem replaceToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem projectWindowToolStripMenuItem;
        private ToolStripMenuItem encodingToolStripMenuItem;
        private ToolStripMenuItem lineEndingsToolStripMenuItem;
        private ToolStripMenuItem compileToolStripMenuItem;
        private ToolStripMenuItem buildToolStripMenuItem1;
        private ToolStripMenuItem executeToolStripMenuItem;
        private ToolStripMenuItem setCommandsToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem updateToolStripMenuItem;
        private ToolStripMenuItem messageWindowToolStripMenuItem;
        private ToolStripButton toolExecute;
        private ToolStripButton toolSearch;
        private ToolStripTextBox toolSearchTxt;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripTextBox toolJumpTxt;
        private ToolStripButton toolJump;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem languageToolStripMenuItem;
        private ToolStripMenuItem exportToHTMLToolStripMenuItem;
        private ToolStripMenuItem copyHTMLToClipboardToolStripMenuItem;
        private ToolStripMenuItem programmingToolStripMenuItem;
        private ToolStripMenuItem scriptingToolStripMenuItem;
        private ToolStripMenuItem markupToolStripMenuItem;
        private ToolStripMenuItem miscellaneousToolStripMenuItem;
        private ToolStripMenuItem aSCIIToolStripMenuItem;
        private ToolStripMenuItem uTF8ToolStripMenuItem;
        private ToolStripMenuItem uTF16BigEndianToolStripMenuItem;
        private ToolStripMenuItem uTF7ToolStripMenuItem;
        private ToolStripMenuItem uTF16LittleEndianToolStripMenuItem;
        private ToolStripMenuItem carriageReturnOnlyMacStyleToolStripMenuItem;
        private ToolStripMenuItem carriageReturnLineFeedWinToolStripMenuItem;
        private ToolStripMenuItem lineFeedOnlyUnixToolStripMenuItem;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem zoomInCtrlMouseWheelUpToolStripMenuItem;
        private ToolStripMenuItem zoomOutCtrlMouseWheelDownToolStripMenuItem;
        private ToolStripMenuItem restoreDefaultZoomToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ToolStripMenuItem lineWrappingToolStripMenuItem;
        private ToolStripMenuItem aNSIToolStripMenuItem;
        private ToolStripMenuItem uTF32LittleEndianToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem wordCountToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem preferencesToolStripMenuItem;
        private ToolStripMenuItem addToProjectToolStripMenuItem;
        private ToolStripMenuItem propertiesToolStripMenuItem1;
        private ToolStripMenuItem recentToolStripMenuItem;
        private ToolStripMenuItem saveProjectToolStripMenuItem;
        private ToolStripSeparator RecentSepTSMI;
        private ToolStripMenuItem ClearRecentTSMI;
        private ToolStripMenuItem mergeProjectToolStripMenuItem;
        private ToolStripMenuItem buildProjectToolStripMenuItem;
        private ToolStripMenuItem executeProjectToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem buildSettingsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem compileProjectToolStripMenuItem;
        private ToolStripMenuItem closeProjectToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem supportToolStripMenuItem;
        private ToolStripMenuItem clearErrorIndicatorsToolStripMenuItem;
        private ListView listCompile;
        private ColumnHeader columnHeader1;
        private ContextMenuStrip menuCompile;
        private ToolStripMenuItem copyToolStripMenuItem2;
        private ToolStripMenuItem copyAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem clearToolStripMenuItem;
        private ToolStripMenuItem foldAllToolStripMenuItem;
        private ToolStripMenuItem unfoldAllToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem17;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem stripTrailingSpacesToolStripMenuItem;
        private ToolStripMenuItem replaceTabsBySpacesToolStripMenuItem;
        private ToolStripMenuItem replaceSpacesByTabsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem19;
        private ToolStripMenuItem fullScreenToolStripMenuItem;
        private ToolStripMenuItem commentUncommentToolStripMenuItem;
        private ToolStripMenuItem toggleCommentToolStripMenuItem;
        private ToolStripMenuItem blockCommentToolStripMenuItem;
        private ToolStripMenuItem blockUncommentToolStripMenuItem;
        private ToolStripMenuItem streamCommentToolStripMenuItem;
        private ToolStripMenuItem streamUncommentToolStripMenuItem;
        private ToolStripMenuItem convertCaseToolStripMenuItem;
        private ToolStripMenuItem toUpperToolStripMenuItem;
        private ToolStripMenuItem toLowerToolStripMenuItem;
        private ToolStripMenuItem linesToolStripMenuItem;
        private ToolStripMenuItem duplicateLineToolStripMenuItem;
        private ToolStripMenuItem moveLineUpToolStripMenuItem;
        private ToolStripMenuItem moveLineDownToolStripMenuItem;
        private ToolStripMenuItem removeEmptyLinesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem20;
        private ToolStripMenuItem openCurrentDirTerminalToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem21;
        private ToolStripMenuItem convertToASCIIToolStripMenuItem;
        private ToolStripMenuItem convertToANSIToolStripMenuItem;
        private ToolStripMenuItem convertToUTF7ToolStripMenuItem;
        private ToolStripMenuItem convertToUTF8ToolStripMenuItem;
        private ToolStripMenuItem convertToUTF16BigEndianToolStripMenuItem;
        private ToolStripMenuItem convertToUTF16LittleEndianToolStripMenuItem;
        private ToolStripMenuItem convertToUTF32LittleEndianToolStripMenuItem;
        private ToolStripMenuItem showWhitespaceToolStripMenuItem;
        private ToolStripMenuItem readOnlyToolStripMenuItem;

        #endregion

        public frmMain(string arg)
        {
            InitializeComponent();
            // File.Exists returns false for a null, empty or missing path, so any such argument
            // leaves paramDoc empty and nothing extra is opened at start-up.
            if (File.Exists(arg))
            {
                paramDoc = arg;
            }
            // Relative paths such as config\languages.xml in Load resolve against this folder, so
            // the bundled config is found however the program was launched.
            Environment.CurrentDirectory = Path.GetDirectoryName(Application.ExecutablePath);
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Text = "E.M.P.U. - " + Application.ProductVersion;
            UpdateStatusWindow("Welcome to E.M.P.U. " + Application.ProductVersion + nl);
            // Tabs that overflow the strip are listed in a drop-down that opens below and to the
            // right of the overflow button.
            toolStripTabs.OverflowButton.DropDownDirection = ToolStripDropDownDirection.BelowRight;
            splitContainerProject.SplitterDistance = 18;

            //Create EMPU folder
            if (!Directory.Exists(empuRoamDir))
            {
                // CreateDirectory also creates the parent folder. The error log check below relies
                // on that parent existing.
                Directory.CreateDirectory(empuRoamDir);
            }

            //Copy Lanuages file
            if (!File.Exists(empuRoamDir + @"\languages.xml"))
            {
                // The file is copied only when absent, so a user's edited copy in the roaming
                // folder is never overwritten. The source path is relative to the executable
                // folder set in the constructor.
                File.Copy(@"config\languages.xml", empuRoamDir + @"\languages.xml");
            }

            if (!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EMPU\error_log.txt"))
            {
                // File.Create returns an open stream. It is closed at once so the log exists as an
                // empty file without staying locked.
                Stream log = File.Create(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\EMPU\error_log.txt");
                log.Close();
            }

            if (Properties.Settings.Default.ProjectPath == "")
            {
                // This default is held only in memory until Properties.Settings.Default.Save()
                // runs in FormClosing.
                Properties.Settings.Default.ProjectPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\EMPU\Projects";
            }
            // BuildLanguages runs on its own thread while Load carries on; Load does not wait for
            // it to finish.
            Thread BuildLangThrd = new Thread(delegate () { BuildLanguages(); });
            BuildLangThrd.Start();
            // Lets the form receive key events before the focused control does.
            KeyPreview = true;
            menuStrip.ForeColor = darkFont;
            treeImages.ColorDepth = ColorDepth.Depth32Bit;
            treeImages.ImageSize = new Size(20, 20);
            // Added in this order, these keys get indices 0, 1 and 2. The TreeNode constructors
            // here and in OpenDragDoc use those indices for the project root, file entries and the
            // Documents root. File nodes also set ImageKey to their language name.
            treeImages.Images.Add("project", Properties.Resources.EMPU);
            treeImages.Images.Add("generic", Properties.Resources.generic);
            treeImages.Images.Add("docs", Properties.Resources.openHS);
            treeProject.ImageList = treeImages;
            BuildImages();

            // The Documents root is added before any project root, so it is always Nodes[0] and a
            // project root, when present, is Nodes[1]. The drag-and-drop and context-menu code
            // depends on those positions.
            TreeNode docNode = new TreeNode("Documents", 2, 2);
            docNode.Name = "docs";
            treeProject.Nodes.Add(docNode);
            // Runs before the session restore, so encodings, layout and recent files are in place
            // when documents open.
            ApplySettings();

            if (Properties.Settings.Default.LoadPrevSession)
            {
                StringCollection PrevFiles = Properties.Settings.Default.PreviousFiles;
                StringCollection PrevProFiles = Properties.Settings.Default.PrevProOpenFiles;
                // A blank document is made only when there were no previous files. Otherwise each
                // saved path is reopened, and paths whose files are gone are reported in red
                // instead. With no previous files and LoadNewDoc off, nothing is opened.
                if (PrevFiles.Count == 0 && Properties.Settings.Default.LoadNewDoc)
                {
                    AddDoc();
                }
                else
                {
                    foreach (string s in PrevFiles)
                    {
                        if (File.Exists(s))
                        {
                            OpenDoc(s);
                        }
                        else
                        {
                            UpdateStatusWindow("File " + s + " from previous session no longer exists." + nl, ErrorColor);
                        }
                    }
                }

                if (!String.IsNullOrWhiteSpace(Properties.Settings.Default.PreviousProject))
                {
                    // The project's files are loaded as closed records under the project root, and
                    // only those whose path is in PrevProOpenFiles are then opened with
                    // OpenRecord. If OpenProject returns false, no project root is added.
                    ProMan = new ProjectManager();
                    if (ProMan.OpenProject(Properties.Settings.Default.PreviousProject))
                    {
                        UpdateStatusWindow("Project " + ProMan.Name + " opened." + nl, SuccessColor);
                        TreeNode proNode = new TreeNode("Project Files (" + ProMan.Name + ")", 0, 0);
                        proNode.Name = "project";
                        treeProject.Nodes.Add(proNode);

                        foreach (string s in ProMan.Files)
                        {
                            Record rec = OpenDragDoc(s, treeProject.Nodes["project"]);
                            // Uses an exact string comparison of rec.File against the paths saved
                            // by FormClosing.
                            if (PrevProFiles.Count > 0 && PrevProFiles.Contains(rec.File))
                            {
                                OpenRecord(rec.Node);
                            }
                        }
                    }
                }
            }
            else if (Properties.Settings.Default.LoadNewDoc)
            {
                AddDoc();
            }

            // Runs after the session restore, so a file passed on the command line is opened last.
            if (paramDoc != String.Empty)
            {
                OpenDoc(paramDoc);
                AddToRecent(paramDoc);
            }

            // Nodes[0] is the Documents root.
            treeProject.Nodes[0].Expand();
            SetDialog.FormClosing += new FormClosingEventHandler(SetDialog_FormClosing);
            SetDialog.main = this;

            // Puts keyboard focus in the active editor so typing can start at once.
            if (currentRecord != null)
            {
                currentRecord.Editor.TabIndex = 0;
                currentRecord.Editor.Focus();
            }
        }

        /// <summary>
        /// Open unsaved records are prompted one by one, and answering No leaves that record
        /// unsaved and moves on. A failed or canceled save cancels the close and returns at once,
        /// so the project prompt and the settings save below are skipped for that attempt.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            DialogResult result;
            foreach (Record r in Records.Values)
            {
                if (r.Open && !r.Saved)
                {
                    result = MessageBox.Show("Save file " + Path.GetFileName(r.File) + "?", "Save File", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        if (r.Save())
                        {
                            UpdateStatusWindow("File " + r.File + " saved successfully." + nl, SuccessColor);
                            DisplayStats(currentRecord);
                        }
                        else
                        {
                            // "Save Canceled" marks a user cancel, which is not reported as an
                            // error.
                            if (r.ErrorMessage != "Save Canceled")
                            {
                                UpdateStatusWindow("Error Saving " + r.File + " : " + r.ErrorMessage + nl, ErrorColor);
                            }
                            // The edits are not on disk, so the window stays open.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // The prompt appears only for a project that has a root node in the tree and unsaved
            // changes. A failed project save is reported but does not stop the window closing.
            if (ProMan != null && treeProject.Nodes["project"] != null && !ProMan.Saved)
            {
                DialogResult result2;
                result2 = MessageBox.Show("Save project " + ProMan.Name + "?", "Save Project", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result2 == DialogResult.Yes)
                {
                    if (ProMan.SaveProject())
                    {
                        UpdateStatusWindow("Project " + ProMan.Name + " saved successfully." + nl, SuccessColor);
                    }
                    else
                    {
                        UpdateStatusWindow("An error occurred  when saving project " + ProMan.Name + "." + nl, ErrorColor);
                    }
                }
            }

            // The project is remembered for next start only when session restore is on and its
            // file still exists. Otherwise the stored path is cleared, so Load skips it.
            if (ProMan != null && treeProject.Nodes["project"] != null && Properties.Settings.Default.LoadPrevSession && File.Exists(ProMan.Location))
            {
                Properties.Settings.Default.PreviousProject = ProMan.Location;
            }
            else
            {
                Properties.Settings.Default.PreviousProject = "";
            }
            if (Properties.Settings.Default.PreserveWinPos)
            {
                Properties.Settings.Default.WinPosition = Location;
            }
            if (Properties.Settings.Default.PreserveWinSize)
            {
                Properties.Settings.Default.WinSize = Size;
            }

            // Saved whether or not session restore is on.
            Properties.Settings.Default.RecentFiles = recentFiles;

            if (Properties.Settings.Default.LoadPrevSession)
            {
                // Only open records whose files still exist are kept, split into loose documents
                // and project files. Load reopens the first list with OpenDoc and uses the second
                // to decide which project files to open.
                StringCollection files = new StringCollection();
                StringCollection proFiles = new StringCollection();

                foreach (Record r in Records.Values)
                {
                    if (File.Exists(r.File))
                    {
                        if (r.Open && !r.IsProjectRecord)
                        {
                            files.Add(r.File);
                        }
                        else if (r.Open && r.IsProjectRecord)
                        {
                            proFiles.Add(r.File);
                        }
                    }
                }

                Properties.Settings.Default.PreviousFiles = files;
                Properties.Settings.Default.PrevProOpenFiles = proFiles;
            }

            // Persists every change above, including a ProjectPath default assigned in Load.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Pushes the saved settings onto the window and fields. Encoding indexes map as 0 ASCII, 1
        /// code page 1252, 2 UTF-7, 3 UTF-8, 4 UTF-16 big-endian, 5 UTF-16 little-endian and 6
        /// UTF-32 little-endian. An index outside 0 to 6 leaves the field unchanged.
        /// </summary>
        private void ApplySettings()
        {
            if (Properties.Settings.Default.PreserveWinPos)
            {
                Location = Properties.Settings.Default.WinPosition;
            }

            if (Properties.Settings.Default.PreserveWinSize)
            {
                Size = Properties.Settings.Default.WinSize;
            }
            switch (Properties.Settings.Default.DefaultEncoding)
            {
                case 0:
                    DefaultEncoding = Encoding.ASCII;
                    break;
                case 1:
                    DefaultEncoding = Encoding.GetEncoding(1252);
                    break;
                case 2:
                    DefaultEncoding = Encoding.UTF7;
                    break;
                case 3:
                    DefaultEncoding = Encoding.UTF8;
                    break;
                case 4:
                    DefaultEncoding = Encoding.BigEndianUnicode;
                    break;
                case 5:
                    DefaultEncoding = Encoding.Unicode;
                    break;
                case 6:
                    DefaultEncoding = Encoding.UTF32;
                    break;
            }
            // Same index mapping as above, applied to the setting for newly created documents.
            switch (Properties.Settings.Default.NewDocEnc)
            {
                case 0:
                    DefaultNewEncoding = Encoding.ASCII;
                    break;
                case 1:
                    DefaultNewEncoding = Encoding.GetEncoding(1252);
                    break;
                case 2:
                    DefaultNewEncoding = Encoding.UTF7;
                    break;
                case 3:
                    DefaultNewEncoding = Encoding.UTF8;
                    break;
                case 4:
                    DefaultNewEncoding = Encoding.BigEndianUnicode;
                    break;
                case 5:
                    DefaultNewEncoding = Encoding.Unicode;
                    break;
                case 6:
                    DefaultNewEncoding = Encoding.UTF32;
                    break;
            }
            toolStrip.Visible = Properties.Settings.Default.ToolbarVisible;
            // Icon size index 0, 1 or 2 gives 20, 24 or 28 pixel buttons. The exact type check
            // means only plain ToolStripButton items are resized, not separators, text boxes or
            // derived types. Any other index leaves sizes unchanged.
            switch (Properties.Settings.Default.ToolbarIconSize)
            {
                case 0:
                    foreach (ToolStripItem i in toolStrip.Items)
                    {
                        if (i.GetType() == typeof(ToolStripButton))
                        {
                            i.Size = new Size(20, 20);
                        }
                    }
                    toolStrip.Refresh();
                    break;
                case 1:
                    foreach (ToolStripItem i in toolStrip.Items)
                    {
                        if (i.GetType() == typeof(ToolStripButton))
                        {
                            i.Size = new Size(24, 24);
                        }
                    }
                    toolStrip.Refresh();
                    break;
                case 2:
                    foreach (ToolStripItem i in toolStrip.Items)
                    {
                        if (i.GetType() == typeof(ToolStripButton))
                        {
                            i.Size = new Size(28, 28);
                        }
                    }
                    toolStrip.Refresh();
                    break;
            }
            toolStripTabs.Visible = Properties.Settings.Default.ShowTabs;
            if (layoutSwitched != Properties.Settings.Default.SwapMainLayout)
            {
                SwitchLayout();
            }
            // Swapping the layout moves the document manager to the other panel of
            // splitContainerVert. So the panel that collapses when ShowDocMan is off depends on
            // SwapMainLayout.
            if (Properties.Settings.Default.SwapMainLayout)
            {
                splitContainerVert.Panel1Collapsed = !Properties.Settings.Default.ShowDocMan;
            }
            else
            {
                splitContainerVert.Panel2Collapsed = !Properties.Settings.Default.ShowDocMan;
            }
            splitContainerMain.Panel2Collapsed = !Properties.Settings.Default.ShowMsgWin;

            // Each saved path goes through AddToRecent. Then recentFiles is pointed at the
            // settings collection itself, so later changes to recentFiles change the collection
            // that FormClosing saves.
            if (Properties.Settings.Default.RecentFiles != null)
            {
                foreach (string s in Properties.Settings.Default.RecentFiles)
                {
                    AddToRecent(s);
                }
                recentFiles = Properties.Settings.Default.RecentFiles;
            }
        }

        /// <summary>
        /// Handles the WM_SHOWME message defined in NativeMethods. A path left in the temp file is
        /// opened if it names an existing file, and the temp file is deleted so it is not read
        /// again. The window is then restored and raised. Every message, this one included, is
        /// still passed to base.WndProc.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == NativeMethods.WM_SHOWME)
            {
                string pathFilePath = Path.GetTempPath() + @"\empu\sipath";
                if (File.Exists(pathFilePath))
                {
                    string path = File.ReadAllText(pathFilePath);
                    if (File.Exists(path))
                    {
                        OpenDoc(path);
                    }
                    File.Delete(pathFilePath);
                }
                if (WindowState == FormWindowState.Minimized)
                    WindowState = FormWindowState.Normal;
                // Setting TopMost to true and then back to its earlier value brings the window to
                // the front without leaving it pinned above other windows.
                bool top = TopMost;
                TopMost = true;
                TopMost = top;
            }
            base.WndProc(ref m);
        }

        #region Windows API
        /// <summary>
        /// Passed as nShow so the properties window is shown normally.
        /// </summary>
        private const int SW_SHOW = 5;
        private const uint SEE_MASK_INVOKEIDLIST = 12;

        /// <summary>
        /// Win32 ShellExecuteEx, called with the info block by reference.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Auto)]
        static extern bool ShellExecuteEx(ref SHELLEXECUTEINFO lpExecInfo);

        /// <summary>
        /// Opens the shell's properties dialog for Filename by running the "properties" verb.
        /// cbSize must hold the marshaled size of the structure for the call to accept it. Returns
        /// ShellExecuteEx's result, which is false when the call fails.
        /// </summary>
        public static bool ShowFileProperties(string Filename)
        {
            SHELLEXECUTEINFO info = new SHELLEXECUTEINFO();
            info.cbSize = Marshal.SizeOf(info);
            info.lpVerb = "properties";
            info.lpFile = Filename;
            info.nShow = SW_SHOW;
            info.fMask = SEE_MASK_INVOKEIDLIST;
            return ShellExecuteEx(ref info);
        }
        #endregion
    }
}
